/*
 * Declares the handler signature for bin-mask opportunity events.
 */
namespace Ixvotix.SignalLab
{
    public delegate void BinMaskOpportunityEvent(object Sender, BinMaskOpportunityEventArgs Args);
}
