/*
 * Handler signature taking a sender and FrequencyEventArgs.
 */
namespace Ixvotix.SignalLab
{
    public delegate void FrequencyEvent(object Sender, FrequencyEventArgs Args);
}
