/*
 * Handler signature taking a sender and ProcessIntegerNotifyArgs.
 */
namespace Ixvotix.SignalLab
{
    public delegate void ProcessIntegerNotify(object Sender, ProcessIntegerNotifyArgs Args);
}
