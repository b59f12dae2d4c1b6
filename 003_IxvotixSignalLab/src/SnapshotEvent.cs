/*
 * Handler signature taking a sender and SnapshotEventArgs.
 */
namespace Ixvotix.SignalLab
{
    public delegate void SnapshotEvent(object Sender, SnapshotEventArgs Args);
}
