/*
 * Seven operation codes, 0 through 6, matching the complex variant's numbering.
 */
using Vcl;
namespace Ixvotix.SignalLab{
public enum RealApplyOperation
{
	Add= 0,
	Subtract= 1,
	SubtractConst= 2,
	Multiply= 3,
	Divide= 4,
	DivideConst= 5,
	Set= 6,
}
}
