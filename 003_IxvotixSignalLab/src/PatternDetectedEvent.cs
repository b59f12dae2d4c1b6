/*
 * Handler signature taking a sender and PatternDetectedEventArgs.
 */
namespace Ixvotix.SignalLab
{
    public delegate void PatternDetectedEvent(object Sender, PatternDetectedEventArgs Args);
}
