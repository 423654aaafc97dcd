/*
 * Drives one shop entry whose ItemScript object holds either an Enquipment component (Equip true)
 * or an itemScript component. descr shows the owned count, the player's gold and the localized buy
 * and sell prices, and enables each button from those values. buy and sell change the count and
 * GuneyStats gold, then call descr again to redraw. descr must run before buy or sell, because it
 * is what caches the GuneyStats reference in Guney.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShopScript : MonoBehaviour
{
    public bool Equip;
    /// <summary>
    /// Buying costs the full price. Selling returns price / 2 with integer division, so a price of
    /// 25 sells for 12.
    /// </summary>
    public int price;
    public Text currentGold;
    public Text number;
    public GameObject ItemScript;
    public Button BuyButton;
    public Text buyText;
    public Button SellButton;
    public Text sellText;
    /// <summary>
    /// Cached by descr from the item's Guney object, and null until descr has run once.
    /// </summary>
    GuneyStats Guney;
    public void descr()
    {
        if (Equip)
        {
            Guney = ItemScript.GetComponent<Enquipment>().Guney.GetComponent<GuneyStats>();
            // Sell is enabled only while at least one copy is owned.
            if (ItemScript.GetComponent<Enquipment>().number >= 1)
            {
                SellButton.interactable = true;
            }
            if (ItemScript.GetComponent<Enquipment>().number <= 0)
            {
                SellButton.interactable = false;
            }
            number.text = "" + ItemScript.GetComponent<Enquipment>().number;
        }
        if (!Equip)
        {
            Guney = ItemScript.GetComponent<itemScript>().Guney.GetComponent<GuneyStats>();
            if (ItemScript.GetComponent<itemScript>().number >= 1)
            {
                SellButton.interactable = true;
            }
            if (ItemScript.GetComponent<itemScript>().number <= 0)
            {
                SellButton.interactable = false;
            }
            number.text = "" + ItemScript.GetComponent<itemScript>().number;
        }
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            currentGold.text = "(У вас " + Guney.gold + "$)";
            buyText.text = "Купить за $" + price;
            sellText.text = "Продать за $" + (price/2);
        }
        else
        {
            currentGold.text = "(You have " + Guney.gold + "$)";
            buyText.text = "Buy for $" + price;
            sellText.text = "Sell for $" + (price / 2);
        }

        // Buy is enabled when gold is equal to or more than the price; for example, 100 gold
        // allows a price of 100.
        if (Guney.gold >= price)
        {
            BuyButton.interactable = true;
        }
        if (Guney.gold < price)
        {
            BuyButton.interactable = false;
        }
    }
    /// <summary>
    /// Refreshes only the owned-count label, leaving prices and buttons as they are.
    /// </summary>
    public void updNumber()
    {
        if (Equip)
        {
            number.text = "" + ItemScript.GetComponent<Enquipment>().number;
        }
        if (!Equip)
        {
            number.text = "" + ItemScript.GetComponent<itemScript>().number;
        }
    }
    public void buy()
    {
        if (Equip)
        {
            // Only a purchase made while the equipment is not yet open counts toward
            // EquipmentsOpen.
            if(!ItemScript.GetComponent<Enquipment>().isOpen)
            {
                ItemScript.GetComponent<Enquipment>().Guney.GetComponent<GuneyStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsOpen++;
            }
            ItemScript.GetComponent<Enquipment>().open();
            ItemScript.GetComponent<Enquipment>().number = ItemScript.GetComponent<Enquipment>().number + 1;
        }
        if (!Equip)
        {
            // itemScript.open sets isOpen, so ItemsOpen grows only on the first purchase of this
            // item.
            if (!ItemScript.GetComponent<itemScript>().isOpen)
            {
                ItemScript.GetComponent<itemScript>().Guney.GetComponent<GuneyStats>().StatisticsScript.GetComponent<Statistics>().ItemsOpen++;
            }
            ItemScript.GetComponent<itemScript>().open();
            ItemScript.GetComponent<itemScript>().number = ItemScript.GetComponent<itemScript>().number + 1;
        }
        // Gold is deducted after the count changes, and descr then re-evaluates both buttons
        // against the new totals.
        Guney.gold = Guney.gold - price;
        descr();
    }
    public void sell()
    {
        if (Equip)
        {
            // Each sale also adds price / 2 to the GoldEarned statistic.
            ItemScript.GetComponent<Enquipment>().number = ItemScript.GetComponent<Enquipment>().number - 1;
            ItemScript.GetComponent<Enquipment>().Guney.GetComponent<GuneyStats>().StatisticsScript.GetComponent<Statistics>().GoldEarned = ItemScript.GetComponent<Enquipment>().Guney.GetComponent<GuneyStats>().StatisticsScript.GetComponent<Statistics>().GoldEarned + (price/2);
            // When the last owned copy of an equipped item is sold, UnEnquip is called.
            if(ItemScript.GetComponent<Enquipment>().Enquip && ItemScript.GetComponent<Enquipment>().number <= 0)
            {
                ItemScript.GetComponent<Enquipment>().UnEnquip();
            }
        }
        if (!Equip)
        {
            ItemScript.GetComponent<itemScript>().number = ItemScript.GetComponent<itemScript>().number - 1;
            ItemScript.GetComponent<itemScript>().Guney.GetComponent<GuneyStats>().StatisticsScript.GetComponent<Statistics>().GoldEarned = ItemScript.GetComponent<itemScript>().Guney.GetComponent<GuneyStats>().StatisticsScript.GetComponent<Statistics>().GoldEarned + (price/2);
        }
        Guney.gold = Guney.gold + (price/2);
        descr();
    }
}
