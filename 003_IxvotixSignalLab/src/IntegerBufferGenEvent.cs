/*
 * Handler signature taking a sender and IntegerBufferGenEventArgs.
 */
namespace Ixvotix.SignalLab
{
    public delegate void IntegerBufferGenEvent(object Sender, IntegerBufferGenEventArgs Args);
}
