/*
 * Handler signature taking a sender and TriggerEventArgs.
 */
namespace Ixvotix.SignalLab
{
    public delegate void TriggerEvent(object Sender, TriggerEventArgs Args);
}
