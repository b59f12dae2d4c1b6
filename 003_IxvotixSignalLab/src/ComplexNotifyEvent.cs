/*
 * Callback signature for events reporting a sender and complex-valued arguments.
 */
namespace Ixvotix.SignalLab
{
    public delegate void ComplexNotifyEvent(object Sender, ComplexNotifyEventArgs Args);
}
