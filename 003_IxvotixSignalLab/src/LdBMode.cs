/*
 * Two mode values: Power is 0, Amplitude is 1.
 */
using Vcl;
namespace Ixvotix.SignalLab{
public enum LdBMode
{
	Power= 0,
	Amplitude= 1,
}
}
