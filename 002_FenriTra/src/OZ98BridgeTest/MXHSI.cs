/*
 * Declares a class holding a regulator driver field, with an empty constructor.
 */
using FenriTra;

namespace OZ98BridgeTest
{
    class MXHSI
    {
        MAX77533 vreg;
        
        public MXHSI() {
                      
        }
    }
}
