// Stand-in for the Unibill billing plug-in (billing service): answers unpaid; nothing is ever bought.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The biller. Every purchase is declined and restoring finds nothing: no payment can be made
/// here, so no item is ever owned.
/// </summary>
public static class Unibiller
{
    public static event Action<UnibillState> onBillerReady;
    public static event Action<PurchasableItem> onPurchaseComplete;
    public static event Action<Unibill.PurchaseFailedEvent> onPurchaseFailed;
    public static event Action<bool> onTransactionsRestored;

    /// <summary>The store's catalogue: the game's one product.</summary>
    private static readonly Dictionary<string, PurchasableItem> catalogue = new Dictionary<string, PurchasableItem>
    {
        { "unlockEverything", new PurchasableItem("unlockEverything") },
    };

    public static void Initialise()
    {
        if (onBillerReady != null)
        {
            onBillerReady(UnibillState.SUCCESS);
        }
    }

    /// <summary>The item with that id, or null when the store does not sell it.</summary>
    public static PurchasableItem GetPurchasableItemById(string id)
    {
        PurchasableItem item;
        catalogue.TryGetValue(id, out item);
        return item;
    }

    public static void initiatePurchase(string id)
    {
        Decline(GetPurchasableItemById(id), id);
    }

    public static void initiatePurchase(PurchasableItem item)
    {
        Decline(item, item == null ? null : item.Id);
    }

    /// <summary>Answers unpaid: the payment is declined, or the item is not sold.</summary>
    private static void Decline(PurchasableItem item, string id)
    {
        Unibill.PurchaseFailureReason reason = item == null
            ? Unibill.PurchaseFailureReason.ItemDoesNotExist
            : Unibill.PurchaseFailureReason.PaymentDeclined;
        Debug.Log("Billing: purchase of " + id + " failed: " + reason);
        if (onPurchaseFailed != null)
        {
            onPurchaseFailed(new Unibill.PurchaseFailedEvent(reason));
        }
    }

    /// <summary>Restores nothing: no purchase was ever completed.</summary>
    public static void restoreTransactions()
    {
        Debug.Log("Billing: restored 0 purchases");
        if (onTransactionsRestored != null)
        {
            onTransactionsRestored(true);
        }
    }

    /// <summary>
    /// ONLY TESTS CALL THIS, from their own code: it completes a purchase of the item as if it had
    /// been paid. Nothing in the game, the start program, its commands, settings, files or the
    /// environment calls it.
    /// </summary>
    public static void CompletePurchaseForTest(string id)
    {
        PurchasableItem item = GetPurchasableItemById(id);
        if (item == null)
        {
            throw new ArgumentException("No such item: " + id);
        }
        if (onPurchaseComplete != null)
        {
            onPurchaseComplete(item);
        }
    }
}
