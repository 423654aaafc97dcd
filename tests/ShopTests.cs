/*
 * Tests ShopScript buying and selling items and equipment, and EnquipDescrip switching description
 * panels. Shop builds a panel that carries both components, with its gold, count and button texts.
 * The description call must come first, since it fills the prices and turns the buttons on or off
 * from the hero's gold. Buying and selling then change gold, the item's count and open state, and
 * Statistics counters.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    public ShopTests() { World.Reset(); }

    static ShopScript Shop(GameObject hero, GameObject item, bool equip, int price)
    {
        GameObject panel = World.New("shopPanel");
        panel.AddComponent<EnquipDescrip>().Guney = hero;
        ShopScript shop = panel.AddComponent<ShopScript>();
        shop.Equip = equip;
        shop.price = price;
        shop.ItemScript = item;
        shop.currentGold = World.Text("gold");
        // Gold text starts hidden so the test can see the description reveal it.
        shop.currentGold.gameObject.SetActive(false);
        shop.number = World.Text("number");
        shop.BuyButton = World.New("buy").AddComponent<Button>();
        shop.buyText = World.Text("buyText");
        shop.SellButton = World.New("sell").AddComponent<Button>();
        shop.sellText = World.Text("sellText");
        return shop;
    }

    [Fact]
    public void Shop_describes_buys_and_sells_an_item_with_buttons_by_gold()
    {
        GameObject hero = World.Hero();
        GuneyStats stats = hero.GetComponent<GuneyStats>();
        Statistics statistics = stats.StatisticsScript.GetComponent<Statistics>();
        itemScript item = ItemTests.Item(hero, itemScript.ItemType.healPotion, 0);
        ShopScript shop = Shop(hero, item.gameObject, false, 40);
        GameObject old = World.New("oldPanel");
        stats.shopOpenDescription = old;
        World.Frames(1);
        stats.gold = 100;
        // The description hides the panel stored in shopOpenDescription and registers this one
        // instead. It shows the buy price of 40 and half of it, 20, as the sell price.
        shop.GetComponent<EnquipDescrip>().shopItemDescrip();
        Assert.Equal("(You have 100$)", shop.currentGold.text);
        Assert.Equal("Buy for $40", shop.buyText.text);
        Assert.Equal("Sell for $20", shop.sellText.text);
        Assert.Equal("0", shop.number.text);
        Assert.True(shop.BuyButton.interactable && shop.currentGold.gameObject.activeSelf);
        // With a count of 0 there is nothing to sell, so the sell button stays off.
        Assert.False(shop.SellButton.interactable || old.activeSelf);
        Assert.Same(shop.gameObject, stats.shopOpenDescription);

        shop.buy();
        shop.buy();
        // Two buys cost 80 of the 100 gold. The first opens the item and counts once in ItemsOpen,
        // and with 20 left a third buy is refused.
        Assert.Equal(20, stats.gold);
        Assert.Equal(2, item.number);
        Assert.Equal("2", shop.number.text);
        Assert.True(item.isOpen && item.Icon.gameObject.activeSelf && shop.SellButton.interactable);
        Assert.Equal(1, statistics.ItemsOpen);
        Assert.False(shop.BuyButton.interactable);

        shop.sell();
        // Selling pays half price: 20 plus 20 gives 40, counted as earned gold. This refreshes the
        // gold text and turns buying back on.
        Assert.Equal(40, stats.gold);
        Assert.Equal(1, item.number);
        Assert.Equal(20, statistics.GoldEarned);
        Assert.True(shop.BuyButton.interactable);
        Assert.Equal("(You have 40$)", shop.currentGold.text);
    }

    [Fact]
    public void Selling_the_last_equipped_piece_takes_it_off_in_Russian()
    {
        Application.systemLanguage = SystemLanguage.Russian;
        GameObject hero = World.Hero();
        GuneyStats stats = hero.GetComponent<GuneyStats>();
        GameObject sword = World.New("sword");
        Enquipment piece = sword.AddComponent<Enquipment>();
        piece.Guney = hero;
        piece.Object_1 = World.New("blade");
        ShopScript shop = Shop(hero, sword, true, 30);
        World.Frames(1);
        shop.descr();
        // Prices are the same rule for equipment, 30 and 15, in Russian text; with 0 gold buying
        // is off.
        Assert.Equal("(У вас 0$)", shop.currentGold.text);
        Assert.Equal("Купить за $30", shop.buyText.text);
        Assert.Equal("Продать за $15", shop.sellText.text);
        Assert.False(shop.BuyButton.interactable);
        stats.gold = 30;
        // Gold exactly equal to the price is enough: 30 buys the piece, opens it and counts one
        // opened equipment.
        shop.buy();
        Assert.Equal(1, stats.StatisticsScript.GetComponent<Statistics>().EquipmentsOpen);
        Assert.True(piece.isOpen);
        piece.number = 2;
        piece.Enquip = true;
        stats.MainWeapon = sword;
        shop.sell();
        // Selling one of two equipped pieces leaves it equipped and its blade shown.
        Assert.True(piece.Enquip && piece.Object_1.activeSelf && shop.SellButton.interactable);
        shop.sell();
        Assert.Equal(30, stats.gold);
        Assert.Equal("0", shop.number.text);
        // Selling the last piece unequips it, hides its blade, clears MainWeapon and disables
        // selling; gold is back to 30 after two sales of 15.
        Assert.False(piece.Enquip || piece.Object_1.activeSelf || shop.SellButton.interactable);
        Assert.Null(stats.MainWeapon);
    }

    [Fact]
    public void Description_panels_keep_one_open_per_kind_and_forge_ones_show_the_count()
    {
        GameObject hero = World.Hero();
        GuneyStats stats = hero.GetComponent<GuneyStats>();
        itemScript item = ItemTests.Item(hero, itemScript.ItemType.healPotion, 3);
        // Each kind is a method name invoked by SendMessage, paired with the GuneyStats field that
        // holds that kind's open panel. Names are used exactly as the code spells them.
        string[] kinds = { "desrip", "ItemDescrip", "enemyDescrip", "forgeItemDescrip", "alchItemDescrip" };
        string[] slots = { "EnquipmentOpenDesctiption", "ItemOpenDescription", "enemyOpenDescription", "forgeOpenDescription", "alchOpenDescription" };
        var last = new GameObject[5];
        for (int k = 0; k < 5; k++)
        {
            GameObject first = null;
            for (int n = 0; n < 2; n++)
            {
                GameObject panel = World.New("panel");
                panel.SetActive(false);
                panel.AddComponent<EnquipDescrip>().Guney = hero;
                ForgeItem forge = panel.AddComponent<ForgeItem>();
                forge.ItemScript = item.gameObject;
                forge.number = World.Text("count");
                panel.SendMessage(kinds[k]);
                Assert.True(panel.activeSelf);
                Assert.Same(panel, typeof(GuneyStats).GetField(slots[k]).GetValue(stats));
                // Only the forge and alchemy kinds, indexes 3 and 4, write the item's count of 3;
                // the others leave it empty.
                Assert.Equal(k > 2 ? "3" : "", forge.number.text);
                first ??= panel;
                last[k] = panel;
            }
            // Opening a second panel of a kind hides the first of that kind.
            Assert.False(first.activeSelf);
        }
        // Panels of different kinds do not close each other, so the last of each kind is still
        // open.
        Assert.All(last, p => Assert.True(p.activeSelf));
    }
}
