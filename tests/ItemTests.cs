/*
 * Exercises itemScript, the hero's consumable items: potions, buffs, cures, teleport and restoring
 * from a save. The Item helper builds a locked item with every UI part it touches, and each test
 * wires extra fields before calling useItem or Upd. A frame is run first wherever Start must read
 * the hero's stats or PlayerPrefs. Results are read back from GuneyStats, the item's count and
 * buttons, PlayerPrefs and the active scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;
using T = itemScript.ItemType;

public class ItemTests
{
    public ItemTests() { World.Reset(); }

    /// <summary>A locked item of the hero's inventory, with its use button.</summary>
    internal static itemScript Item(GameObject hero, T type, int number = 1)
    {
        itemScript item = World.New("item").AddComponent<itemScript>();
        item.Guney = hero;
        item.itemType = type;
        item.number = number;
        // The name is the prefix of this item's PlayerPrefs keys: the restore test sets
        // "ElixirOpen" and "ElixirNumber" for it, and an item renamed "Tonic" picks neither up.
        item.itemName = "Elixir";
        item.ButtonInEnquipment = World.New("slot").AddComponent<Button>();
        // The slot button and the icon start off, so the restore test can see Start turn them on
        // for an opened item.
        item.ButtonInEnquipment.interactable = false;
        item.Icon = World.New("icon").AddComponent<Image>();
        item.Icon.gameObject.SetActive(false);
        item.LockIcon = World.New("lock").AddComponent<Image>();
        item.UseButton = World.New("use").AddComponent<Button>();
        item.TextOfNumber = World.Text("number");
        item.buffTextStatus = World.Text("buffText");
        item.potionUse = World.Clip("potion");
        return item;
    }

    [Fact]
    public void Heal_and_mana_potions_restore_up_to_max_and_are_kept_at_full()
    {
        GameObject hero = World.Hero();
        GuneyStats stats = hero.GetComponent<GuneyStats>();
        itemScript heal = Item(hero, T.healPotion, 2);
        heal.healing = 30f;
        World.Frames(1);
        stats.health = 50f;
        // 50 plus healing 30 gives 80, the count drops from 2 to 1, and the use button stays on
        // while one is left.
        heal.useItem();
        Assert.Equal(80f, stats.health);
        Assert.Equal("1", heal.TextOfNumber.text);
        Assert.True(heal.UseButton.interactable);
        // 80 plus 30 is capped at 100, and the last potion turns the use button off.
        heal.useItem();
        Assert.Equal(100f, stats.health);
        Assert.Equal(0, heal.number);
        Assert.False(heal.UseButton.interactable);
        heal.number = 1;
        // At full health the potion is refused: the count stays 1 and no third sound plays.
        heal.useItem();
        Assert.Equal(1, heal.number);
        Assert.Equal(2, hero.GetComponent<AudioSource>().playedOnce.Count);

        itemScript mana = Item(hero, T.manaPotion);
        // allRestore fills mana from 10 to the 50 maximum without any healing value, and a second
        // use at full mana is refused.
        mana.allRestore = true;
        stats.mana = 10f;
        mana.useItem();
        Assert.Equal(50f, stats.mana);
        Assert.Equal(0, mana.number);
        mana.number = 1;
        mana.useItem();
        Assert.Equal(1, mana.number);
    }

    [Fact]
    public void Buff_potion_raises_stats_once_and_ends_with_its_time()
    {
        GameObject hero = World.Hero();
        GuneyStats stats = hero.GetComponent<GuneyStats>();
        itemScript buff = Item(hero, T.buffPotion, 2);
        buff.buffDamage = 10f;
        buff.buffArmor = 5f;
        buff.buffTime = 1f;
        buff.buffTextENG = "Might";
        stats.buffStatus.SetActive(false);
        World.Frames(1);
        // The second use does not stack: damage goes once from 20 to 30 and damageResist once from
        // 50 to 45. The hero's status text reads "Armor" while the item's own text takes
        // buffTextENG.
        buff.useItem();
        buff.useItem();
        Assert.Equal(30f, stats.damage);
        Assert.Equal(45f, stats.damageResist);
        Assert.Equal("Armor", stats.buffStatusText.text);
        Assert.Equal("Might", buff.buffTextStatus.text);
        Assert.True(stats.buffStatus.activeSelf);
        // Time is measured from the use: at 0.9 seconds the buff holds, and by 1.1 it has passed
        // buffTime 1 and every value comes back.
        World.Run(0.9f);
        Assert.True(stats.buff);
        World.Run(0.2f);
        Assert.False(stats.buff);
        Assert.Equal(20f, stats.damage);
        Assert.Equal(50f, stats.damageResist);
        Assert.False(stats.buffStatus.activeSelf);
    }

    [Fact]
    public void Each_cure_ends_only_its_own_debuff()
    {
        GameObject hero = World.Hero();
        GuneyStats stats = hero.GetComponent<GuneyStats>();
        string[] debuffs = { "poison", "cursed", "weakness", "shackling" };
        for (int i = 0; i < 4; i++)
        {
            // The four cure types are consecutive enum values from antipoison, in the order of the
            // debuffs array. other is the next debuff round the array.
            itemScript cure = Item(hero, T.antipoison + i);
            var other = typeof(GuneyStats).GetField(debuffs[(i + 1) % 4]);
            var own = typeof(GuneyStats).GetField(debuffs[i]);
            other.SetValue(stats, true);
            stats.debuffStatus.SetActive(true);
            // With only the neighbouring debuff set, the cure is refused and its count stays 1.
            cure.useItem();
            Assert.Equal(1, cure.number);
            own.SetValue(stats, true);
            // With its own debuff set the cure is spent, both flags read false afterwards, and the
            // debuff icon is hidden.
            cure.useItem();
            Assert.Equal(0, cure.number);
            Assert.False((bool)own.GetValue(stats) || (bool)other.GetValue(stats));
            Assert.False(stats.debuffStatus.activeSelf);
        }
    }

    [Fact]
    public void Teleport_saves_then_loads_its_scene_and_is_refused_in_boss_fights()
    {
        GameObject hero = World.Hero();
        GuneyStats stats = hero.GetComponent<GuneyStats>();
        GuneyController controller = hero.GetComponent<GuneyController>();
        itemScript telep = Item(hero, T.teleport);
        telep.savePoint = World.New("savePoint");
        telep.savePoint.AddComponent<SavePoint>().Guney = hero;
        telep.sceneNumber = 5;
        telep.pointNumber = 3;
        telep.GuneyMenu = World.New("menu");
        telep.telepObj = World.New("telep");
        telep.telepObj.SetActive(false);
        stats.MainWeapon = World.New("sword");
        GameObject blade = World.New("blade");
        stats.MainWeapon.AddComponent<Enquipment>().Object_1 = blade;
        World.Frames(1);
        stats.gold = 70;
        // With no boss fight and gold loaded, Upd turns the use button on; either bossBattle or
        // bossRush makes it turn the button back off.
        telep.Upd();
        Assert.True(telep.UseButton.interactable);
        foreach (bool battle in new[] { true, false })
        {
            stats.bossBattle = battle;
            stats.bossRush = !battle;
            telep.UseButton.interactable = true;
            telep.Upd();
            Assert.False(telep.UseButton.interactable);
        }

        // useItem runs with bossRush still true from the loop's last pass and still goes ahead. It
        // saves the scene, point and gold, hides the menu, controls and weapon blade, and makes
        // the hero undamageable.
        telep.useItem();
        Assert.Equal(5, PlayerPrefs.GetInt("LoadScene"));
        Assert.Equal(3, PlayerPrefs.GetInt("LoadPosition"));
        Assert.Equal(70, PlayerPrefs.GetInt("Gold"));
        Assert.False(telep.GuneyMenu.activeSelf || controller.control.activeSelf || controller.ControlOn || blade.activeSelf);
        Assert.True(controller.UnDamage && telep.telepObj.activeSelf);
        // The scene change waits one frame, and teleportaion is clear once the new scene is
        // active.
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        World.Frames(1);
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
        Assert.False(controller.teleportaion);
    }

    [Fact]
    public void Start_restores_an_item_opened_in_a_save()
    {
        GameObject hero = World.Hero();
        PlayerPrefs.SetInt("ElixirOpen", 1);
        PlayerPrefs.SetInt("ElixirNumber", 4);
        itemScript item = Item(hero, T.healPotion);
        itemScript locked = Item(hero, T.manaPotion);
        locked.itemName = "Tonic";
        World.Frames(1);
        Assert.True(item.isOpen && item.ButtonInEnquipment.interactable && item.Icon.gameObject.activeSelf);
        Assert.False(item.LockIcon.gameObject.activeSelf);
        Assert.Equal(4, item.number);
        // "Tonic" has no saved keys, so it stays locked with its slot and icon off.
        Assert.False(locked.isOpen || locked.ButtonInEnquipment.interactable || locked.Icon.gameObject.activeSelf);
    }
}
