/*
 * Routes purchases to static events. Each Buy method passes the product id to
 * Store.InitiatePurchase and raises its own event, consumable or non-consumable, only when the
 * result is non-null and the event has subscribers. Because the events are static, a subscriber
 * stays attached until it removes itself, whichever instance made the purchase.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class purchaseManager : MonoBehaviour
{
    // ПОКУПКИ
    public delegate void OnSuccessConsumable(PurchaseEventArgs args);
    public static event OnSuccessConsumable OnPurchaseConsumable;
    public delegate void OnSuccessNonConsumable(PurchaseEventArgs args);
    public static event OnSuccessNonConsumable OnPurchaseNonConsumable;

    /// <summary>
    /// Asks the store; only a paid purchase is handed on.
    /// </summary>
    public void BuyConsumable(string id)
    {
        PurchaseEventArgs args = Store.InitiatePurchase(id);
        if (args != null && OnPurchaseConsumable != null)
        {
            OnPurchaseConsumable(args);
        }
    }

    public void BuyNonConsumable(string id)
    {
        PurchaseEventArgs args = Store.InitiatePurchase(id);
        if (args != null && OnPurchaseNonConsumable != null)
        {
            OnPurchaseNonConsumable(args);
        }
    }
}
