/*
 * Covers the main menu, loadLocation, with the Statistics screen, the purchase manager and save
 * points, all talking through PlayerPrefs. Menu builds a fresh menu and runs a frame so Start
 * fills its texts from whatever is saved at that moment. Shown joins gold, level, experience,
 * location and time, separated by "|". Tests write PlayerPrefs, build or save, and compare the
 * shown text, the saved keys or the active scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    public MenuTests() { World.Reset(); }

    static loadLocation Menu()
    {
        loadLocation menu = World.New("menu").AddComponent<loadLocation>();
        menu.goldText = World.Text("gold");
        menu.levelText = World.Text("level");
        menu.expText = World.Text("exp");
        menu.locText = World.Text("loc");
        menu.timeText = World.Text("time");
        menu.remAdButton = World.New("remAd").AddComponent<Button>();
        World.Frames(1);
        return menu;
    }

    static string Shown(loadLocation m)
    {
        return string.Join("|", m.goldText.text, m.levelText.text, m.expText.text, m.locText.text, m.timeText.text);
    }

    [Fact]
    public void Statistics_load_run_the_clock_show_and_save()
    {
        // Every key from 2 to 18 except 5 and 15 is saved with its own number, so each shown
        // figure can be traced to its key.
        int[] keys = { 2, 3, 4, 6, 7, 8, 9, 10, 11, 12, 13, 14, 16, 17, 18 };
        foreach (int k in keys)
        {
            PlayerPrefs.SetInt("Stat_" + k, k);
        }
        PlayerPrefs.SetInt("loc_1_allMap", 1);
        PlayerPrefs.SetInt("loc_9_allMap", 1);
        PlayerPrefs.SetFloat("Time1", 1f);
        PlayerPrefs.SetFloat("Time2", 59f);
        // Time1 to Time3 are hours, minutes and seconds. The half-second frame takes 59.5 seconds
        // to 60, rolling over into 60 minutes and then into 2 hours, which shows as "02 : 00 :
        // 00".
        PlayerPrefs.SetFloat("Time3", 59.5f);
        Statistics st = World.StatisticsObject().GetComponent<Statistics>();
        World.Frames(1, 0.5f);
        st.UpdateStats();
        // The texts are the public Text fields of Statistics, read by reflection.
        var texts = typeof(Statistics).GetFields().Where(f => f.FieldType == typeof(Text)).Select(f => ((Text)f.GetValue(st)).text);
        // Stat 5 is not read from its key: two of the nine loc_N_allMap flags give "2/9".
        Assert.Equal("2,3/47,4/11,2/9,6,7/92,8,9/49,10,11/5,12/11,13,14,0/7,16/4,17,18,02 : 00 : 00", string.Join(",", texts));
        World.Frames(1, 1.4f);
        PlayerPrefs.DeleteAll();
        // Saving after DeleteAll writes everything from memory: each loaded key, Stat_5 as the
        // counted 2, 2 hours, and the 1.4 seconds run since the rollover.
        st.saveStatistics();
        Assert.All(keys, k => Assert.Equal(k, PlayerPrefs.GetInt("Stat_" + k)));
        Assert.Equal(2, PlayerPrefs.GetInt("Stat_5"));
        Assert.Equal(2f, PlayerPrefs.GetFloat("Time1"));
        Assert.Equal(1.4f, PlayerPrefs.GetFloat("Time3"), 3);
    }

    [Fact]
    public void Menu_shows_no_save_and_each_saved_location_in_English_and_Russian()
    {
        // With nothing saved the menu shows zeros, an experience cap of 100 and the first
        // location.
        Assert.Equal("0|0|0/100|Stone tops|0 : 00 : 00", Shown(Menu()));
        Application.systemLanguage = SystemLanguage.Russian;
        Assert.Equal("Каменные вершины", Menu().locText.text);
        PlayerPrefs.SetInt("Gold", 500);
        PlayerPrefs.SetInt("Level", 4);
        PlayerPrefs.SetFloat("Exp", 30f);
        PlayerPrefs.SetFloat("MaxExp", 150f);
        PlayerPrefs.SetFloat("Time1", 12f);
        PlayerPrefs.SetFloat("Time2", 3f);
        PlayerPrefs.SetFloat("Time3", 9f);
        string[] en = { "Stone tops", "Shelter", "Live forest", "Port", "Castle of demons", "Hills", "Winter zone", "Desert", "Volcanic zone" };
        string[] ru = { "Каменные вершины", "Убежище", "Живой лес", "Порт", "Замок демонов", "Холмы", "Зимняя зона", "Пустыня", "Вулканическая зона" };
        for (int scene = 1; scene <= 9; scene++)
        {
            PlayerPrefs.SetInt("LoadScene", scene);
            Application.systemLanguage = SystemLanguage.English;
            Assert.Equal("500|4|30/150|" + en[scene - 1] + "|12 : 03 : 09", Shown(Menu()));
            Application.systemLanguage = SystemLanguage.Ukrainian;
            // Both Russian and Ukrainian show the Russian names; scene 1 to 9 picks the name at
            // index scene minus 1.
            Assert.Equal(ru[scene - 1], Menu().locText.text);
        }
    }

    [Fact]
    public void Menu_loads_starts_anew_keeping_settings_and_runs_its_buttons()
    {
        loadLocation menu = Menu();
        // With no LoadScene key, loading starts build index 1 and sets the "Prolog" key; once
        // LoadScene is saved, that scene loads.
        menu.loadLoc();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.True(PlayerPrefs.HasKey("Prolog"));
        PlayerPrefs.SetInt("LoadScene", 6);
        menu.loadLoc();
        Assert.Equal(6, SceneManager.GetActiveScene().buildIndex);

        string[] kept = { "sound", "music", "BossRush", "RemAd", "DonGold", "Gold" };
        int[] values = { 0, 1, 1, 1, 300, 900 };
        for (int i = 0; i < kept.Length; i++)
        {
            PlayerPrefs.SetInt(kept[i], values[i]);
        }
        PlayerPrefs.SetInt("Level", 5);
        menu.NEWGAME();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        // A new game returns to scene 0 and clears the save, but keeps some settings: sound only
        // when 0, music only when 0, BossRush only when 1. RemAd and DonGold survive, and Gold
        // restarts at the DonGold 300 rather than 900.
        Assert.Equal("0,-1,1,1,300,300", string.Join(",", kept.Select(k => PlayerPrefs.GetInt(k, -1))));
        Assert.False(PlayerPrefs.HasKey("Level") || PlayerPrefs.HasKey("LoadScene"));
        PlayerPrefs.SetInt("sound", 1);
        PlayerPrefs.SetInt("music", 0);
        PlayerPrefs.SetInt("BossRush", 0);
        menu.NEWGAME();
        Assert.False(PlayerPrefs.HasKey("sound") || PlayerPrefs.HasKey("BossRush"));
        Assert.Equal(0, PlayerPrefs.GetInt("music", -1));

        menu.LowQuality();
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        menu.DefaultQuality();
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        // The four link buttons open their pages in call order, checked by a substring of each
        // address.
        menu.q();
        Assert.True(Application.quitAsked);
        menu.moreGames();
        menu.privPolic();
        menu.vk();
        menu.yt();
        string[] links = { "developer", "privacy", "vk.com", "youtube" };
        for (int i = 0; i < links.Length; i++)
        {
            Assert.Contains(links[i], Application.urlsAsked[i]);
        }
    }

    [Fact]
    public void Purchases_change_nothing_unpaid_and_pay_gold_or_remove_ads_when_paid()
    {
        PlayerPrefs.SetInt("Gold", 50);
        loadLocation menu = Menu();
        purchaseManager shop = World.New("purchases").AddComponent<purchaseManager>();
        // Until Store.SetPays(true) no purchase completes, so gold, keys and the ad button stay as
        // they were.
        shop.BuyConsumable("gold_1");
        shop.BuyNonConsumable("remove_ads");
        Assert.Equal(50, PlayerPrefs.GetInt("Gold"));
        Assert.Equal("50", menu.goldText.text);
        Assert.False(PlayerPrefs.HasKey("DonGold") || PlayerPrefs.HasKey("RemAd"));
        Assert.True(menu.remAdButton.interactable);

        UnityEngine.Purchasing.Store.SetPays(true);
        shop.BuyConsumable("gold_1");
        // A paid gold_1 adds 100000 to both Gold and DonGold and refreshes the live menu's gold
        // text.
        Assert.Equal(100050, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(100000, PlayerPrefs.GetInt("DonGold"));
        Assert.Equal("100050", menu.goldText.text);
        Assert.True(menu.remAdButton.interactable);
        shop.BuyNonConsumable("remove_ads");
        Assert.False(menu.remAdButton.interactable);
        Assert.Equal(1, PlayerPrefs.GetInt("RemAd"));
        // RemAd is saved, so a menu built later also starts with the button off.
        Assert.False(Menu().remAdButton.interactable);

        menu.NEWGAME();
        foreach (Transform t in Object.FindObjectsOfType<Transform>())
        {
            if (t.gameObject != shop.gameObject)
            {
                Object.Destroy(t.gameObject);
            }
        }
        // After a new game, Gold restarts at the 100000 in DonGold. The purchase then updates the
        // menu built after the others were destroyed.
        menu = Menu();
        Assert.Equal("100000", menu.goldText.text);
        shop.BuyConsumable("gold_1");
        Assert.Equal(200000, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(200000, PlayerPrefs.GetInt("DonGold"));
        Assert.Equal("200000", menu.goldText.text);
    }

    [Fact]
    public void Save_point_saves_what_the_main_menu_then_shows()
    {
        GameObject hero = World.Hero();
        GuneyStats stats = hero.GetComponent<GuneyStats>();
        GameObject boar = World.Enemy(hero, "Boar", 8);
        // Scene 4 is saved and later shown as "Port"; point 2 becomes LoadPosition.
        SavePoint point = World.New("savePoint").AddComponent<SavePoint>();
        point.Guney = hero;
        point.sceneNumber = 4;
        point.pointNumber = 2;
        World.Frames(1);
        stats.gold = 250;
        stats.Exp = 40f;
        stats.level = 3;
        stats.maxExp = 200f;
        hero.GetComponent<EnemyKills>().hungryBoarKills = 2;
        boar.GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        Statistics st = stats.StatisticsScript.GetComponent<Statistics>();
        st.EnemiesKilled = 5;
        st.minutes = 7f;
        string[] names = { "Elixir", "Tonic", "Scroll" };
        GameObject itemMenu = World.New("itemMenu");
        for (int i = 0; i < names.Length; i++)
        {
            itemScript item = ItemTests.Item(hero, itemScript.ItemType.healPotion, i + 2);
            item.itemName = names[i];
            item.isOpen = i < 2;
            item.transform.SetParent(itemMenu.transform);
        }
        World.Frames(1);
        // The item menu is hidden before saving, yet its items are still saved.
        itemMenu.SetActive(false);
        point.save();
        Assert.Equal(2, PlayerPrefs.GetInt("LoadPosition"));
        Assert.Equal(5, PlayerPrefs.GetInt("Stat_2"));
        // hungryBoarKills is stored under the id 8 the boar was made with, and its open bestiary
        // page under "Boar".
        Assert.Equal(2, PlayerPrefs.GetInt("enemy_8_kills"));
        Assert.Equal(1, PlayerPrefs.GetInt("Boar"));
        Assert.Equal("250|3|40/200|Port|00 : 07 : 00", Shown(Menu()));

        foreach (Transform t in Object.FindObjectsOfType<Transform>(true))
        {
            Object.Destroy(t.gameObject);
        }
        // Items are rebuilt empty after the old objects are destroyed, so only Start and the saved
        // keys can set them.
        itemScript[] loaded = names.Select(n => ItemTests.Item(hero, itemScript.ItemType.healPotion, 0)).ToArray();
        for (int i = 0; i < names.Length; i++)
        {
            loaded[i].itemName = names[i];
        }
        World.Frames(1);
        // The two open items come back with 2 and 3, and the locked Scroll stays locked at 0
        // rather than its 4.
        Assert.Equal("True 2,True 3,False 0", string.Join(",", loaded.Select(item => item.isOpen + " " + item.number)));
        Assert.False(loaded[2].ButtonInEnquipment.interactable);
    }
}
