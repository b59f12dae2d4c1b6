/*
 * Declares the handler signature for noise-statistics notify events.
 */
namespace Ixvotix.SignalLab
{
    public delegate void NoiseStatsNotifyEvent(object Sender, NoiseStatsNotifyEventArgs Args);
}
