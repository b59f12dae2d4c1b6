/*
 * Declares platform-invoke getters and setters for the detail and coarse input pins of a native
 * inverse Haar instance. Pins cross as raw handles, and each call takes the native instance handle
 * first.
 */
namespace Ixvotix.SignalLab.LocalImports {
    class InverseHaar
    {
        [System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
        public static extern System.IntPtr SLHaar_o_TSLInverseHaar_o_GetProperty_o_DetailInputPin(System.IntPtr _Instance );
        [System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
        public static extern void SLHaar_o_TSLInverseHaar_o_SetProperty_o_DetailInputPin(System.IntPtr _Instance, System.IntPtr _Value);
        [System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
        public static extern System.IntPtr SLHaar_o_TSLInverseHaar_o_GetProperty_o_CoarseInputPin(System.IntPtr _Instance );
        [System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
        public static extern void SLHaar_o_TSLInverseHaar_o_SetProperty_o_CoarseInputPin(System.IntPtr _Instance, System.IntPtr _Value);
        public InverseHaar(){}
    }
}
