// Stand-in for the Unibill billing plug-in (billing service): why a purchase failed.
namespace Unibill
{
    public enum PurchaseFailureReason
    {
        BillingUnavailable,
        DuplicateTransaction,
        ExistingPurchasePending,
        ItemAlreadyOwned,
        ItemDoesNotExist,
        ItemUnavailable,
        PaymentDeclined,
        Unknown,
    }
}
