/*
 * Twelve operation codes, 0 through 11, including bitwise and shifts.
 */
using Vcl;
namespace Ixvotix.SignalLab{
public enum IntApplyOperation
{
	Add= 0,
	Subtract= 1,
	SubtractConst= 2,
	Multiply= 3,
	Divide= 4,
	DivideConst= 5,
	And= 6,
	Or= 7,
	Xor= 8,
	LShift= 9,
	RShift= 10,
	Set= 11,
}
}
