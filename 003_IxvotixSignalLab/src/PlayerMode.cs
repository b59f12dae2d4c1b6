/*
 * Three player modes: Stop 0, Repeat 1, Zero 2.
 */
using Vcl;
namespace Ixvotix.SignalLab{
public enum PlayerMode
{
	Stop= 0,
	Repeat= 1,
	Zero= 2,
}
}
