/*
 * Handler signature taking a sender and ProcessComplexNotifyArgs.
 */
namespace Ixvotix.SignalLab
{
    public delegate void ProcessComplexNotify(object Sender, ProcessComplexNotifyArgs Args);
}
