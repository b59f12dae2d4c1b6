/*
 * Handler signature taking a sender and ComplexBufferGenEventArgs.
 */
namespace Ixvotix.SignalLab
{
    public delegate void ComplexBufferGenEvent(object Sender, ComplexBufferGenEventArgs Args);
}
