/*
 * Seven signal shapes, numbered 0 through 6, from Tone onward.
 */
using Vcl;
namespace Ixvotix.SignalLab{
public enum SignalType
{
	Tone= 0,
	Triangle= 1,
	Square= 2,
	Dc= 3,
	Jaehne= 4,
	SawToothUp= 5,
	SawToothDown= 6,
}
}
