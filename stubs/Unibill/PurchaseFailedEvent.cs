// Stand-in for the Unibill billing plug-in (billing service): a failed purchase.
namespace Unibill
{
    public class PurchaseFailedEvent
    {
        internal PurchaseFailedEvent(PurchaseFailureReason reason)
        {
            Reason = reason;
        }

        public PurchaseFailureReason Reason { get; private set; }
    }
}
