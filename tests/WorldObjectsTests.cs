/*
 * Tests what world objects do when the hero's weapon strikes them or the hero walks into them:
 * walls, decorations, levers, missiles, gold, hearts and equipment trophies. The constructor
 * resets World, builds the hero and a Sword tagged Weapon, runs one frame and caches GuneyStats
 * and Statistics. Hit sends the weapon a trigger entry carrying the target's collider, so the
 * weapon decides from the target's tag. Take sends the pickup a trigger entry carrying the hero's
 * collider. The assertions read gold, health, counters, indicator text, played sounds and whether
 * objects still exist.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldObjectsTests
{
    readonly GameObject hero, weapon;
    readonly GuneyStats stats;
    readonly Statistics statistics;

    public WorldObjectsTests()
    {
        World.Reset();
        hero = World.Hero();
        weapon = Thing("Sword", "Weapon");
        weapon.AddComponent<Weapon>().hero = hero;
        // The frame runs before the stats are cached, so the hero's and the weapon's components
        // have had their first frame.
        World.Frames(1);
        stats = hero.GetComponent<GuneyStats>();
        statistics = stats.StatisticsScript.GetComponent<Statistics>();
    }

    /// <summary>
    /// Without this collider, World.Touch would pass no Collider2D for the object.
    /// </summary>
    static GameObject Thing(string name, string tag = "Untagged")
    {
        GameObject go = World.New(name, tag);
        go.AddComponent<BoxCollider2D>();
        return go;
    }

    void Hit(GameObject target) { World.Touch(weapon, "OnTriggerEnter2D", target); }

    void Take(GameObject pickup) { World.Touch(pickup, "OnTriggerEnter2D", hero); }

    [Fact]
    public void Weapon_breaks_wall_and_decor_pulls_lever_and_knocks_down_missiles()
    {
        DestroyWalls wall = Thing("Wall", "DestroyWall").AddComponent<DestroyWalls>();
        wall.stages = 1;
        GameObject decor = Thing("Vase", "Decor");
        decor.AddComponent<decorDestr>().Guney = hero;
        Lever lever = Thing("Lever", "Lever").AddComponent<Lever>();
        lever.door = World.New("Door");
        Arrow missile = Thing("Missile", "EnemyMissile").AddComponent<Arrow>();
        missile.destroyedWeapons = true;
        missile.Guney = hero;
        missile.destroySound = World.Clip("crack");
        Arrow tough = Thing("Missile", "EnemyMissile").AddComponent<Arrow>();

        // The decor is hit twice, yet DecorationBroken must stay at 1. The tough missile lacks
        // destroyedWeapons, so it must survive.
        foreach (GameObject target in new[] { wall.gameObject, decor, lever.gameObject, missile.gameObject, tough.gameObject, decor })
        {
            Hit(target);
        }
        Assert.False(wall);
        Assert.False(decor);
        Assert.Equal(1, statistics.DecorationBroken);
        Assert.True(lever.on);
        Assert.False(lever.door.activeSelf);
        Assert.False(missile);
        // Only the breakable missile's destroySound may reach the hero's AudioSource. None of the
        // other hits may play anything.
        Assert.Equal(missile.destroySound, hero.GetComponent<AudioSource>().playedOnce.Single());
        Assert.True(tough);
    }

    [Fact]
    public void Wall_breaks_only_at_its_last_stage_once_per_swing_and_not_by_hammer_or_familiar()
    {
        DestroyWalls wall = Thing("Wall", "DestroyWall").AddComponent<DestroyWalls>();
        wall.stages = 2;
        Weapon w = weapon.GetComponent<Weapon>();
        // With stages = 2, two hits in one swing count as one stage. An exit by the hero does not
        // start a new swing, so stage_destr is still 1 after the third hit.
        Hit(wall.gameObject);
        Hit(wall.gameObject);
        World.Touch(wall.gameObject, "OnTriggerExit2D", hero);
        Hit(wall.gameObject);
        Assert.Equal(1, wall.stage_destr);
        Assert.True(wall);

        // Only the weapon's exit ends the swing. After it, hits with IceHammer or Familiar set
        // must still count nothing.
        World.Touch(wall.gameObject, "OnTriggerExit2D", weapon);
        w.IceHammer = true;
        Hit(wall.gameObject);
        w.IceHammer = false;
        w.Familiar = true;
        Hit(wall.gameObject);
        Assert.Equal(1, wall.stage_destr);
        w.Familiar = false;
        // A plain hit reaches stage 2, which equals stages, and the wall is destroyed.
        Hit(wall.gameObject);
        Assert.Equal(2, wall.stage_destr);
        Assert.False(wall);
    }

    [Fact]
    public void One_use_lever_opens_its_door_only_once()
    {
        GameObject lever = Thing("Lever", "Lever");
        LeverOne one = lever.AddComponent<LeverOne>();
        one.door = World.New("Gate");
        Hit(lever);
        Assert.True(one.on);
        Assert.False(one.door.activeSelf);
        one.door.SetActive(true);
        Hit(lever);
        Assert.True(one.door.activeSelf);
    }

    [Fact]
    public void Gold_is_taken_once_and_a_plot_gold_is_hidden_and_marked()
    {
        GetGold coins = Thing("Gold").AddComponent<GetGold>();
        coins.getGold = 25;
        coins.sizeENG = 30f;
        Take(coins.gameObject);
        Take(coins.gameObject);
        // Taking the pickup twice adds 25 only once: 0 + 25.
        Assert.Equal(25, stats.gold);
        Assert.Equal(25, statistics.GoldEarned);
        Assert.Equal("25 Gold", stats.itemIndicator.text);
        Assert.Equal(30, stats.itemIndicator.fontSize);
        Assert.Equal(hero.GetComponent<GuneyController>().getGoldSound, hero.GetComponent<AudioSource>().playedOnce.Single());
        Assert.False(coins);

        Application.systemLanguage = SystemLanguage.Ukrainian;
        GetGold plot = Thing("PlotGold").AddComponent<GetGold>();
        plot.getGold = 10;
        plotsObjects mark = plot.gameObject.AddComponent<plotsObjects>();
        Take(plot.gameObject);
        Assert.Equal(35, stats.gold);
        // Under Ukrainian the label uses the local word for gold. The gold total is 25 + 10 = 35.
        Assert.Equal("10 Золота", stats.itemIndicator.text);
        Assert.True(mark.isTrue);
        // A plot object is marked and deactivated, not destroyed, so the object still exists.
        Assert.False(plot.gameObject.activeSelf);
        Assert.True(plot);
    }

    [Fact]
    public void Heart_heals_twelve_percent_but_is_left_at_full_health()
    {
        // A copy is used so that taking it never touches the prefab itself.
        GameObject heart = Object.Instantiate(hero.GetComponent<GuneyController>().heart);
        Take(heart);
        // At 100 of 100 health the heart stays and spawns no heal text.
        Assert.True(heart);
        Assert.Equal(100f, stats.health);
        Assert.Empty(World.Spawned<Text>("healText"));

        stats.health = 50f;
        Take(heart);
        Take(heart);
        // 12% of maxHealth 100 is 12, so 50 becomes 62. The second take in the same test must not
        // heal again.
        Assert.Equal(62f, stats.health);
        Text label = Assert.Single(World.Spawned<Text>("healText"));
        Assert.Equal("+12", label.text);
        Assert.Equal(hero.GetComponent<GuneyController>().getHeart, hero.GetComponent<AudioSource>().playedOnce.Single());
        Assert.False(heart);

        stats.maxHealth = 125f;
        stats.health = 120f;
        Take(Object.Instantiate(hero.GetComponent<GuneyController>().heart));
        // 12% of 125 is 15, and 120 + 15 = 135 is capped at maxHealth 125.
        Assert.Equal(125f, stats.health);
    }

    [Fact]
    public void Trophy_opens_its_equipment_once_and_adds_to_its_number()
    {
        Enquipment item = World.New("Axe").AddComponent<Enquipment>();
        GameObject[] trophies = { Thing("Trophy"), Thing("Trophy") };
        foreach (GameObject trophy in trophies)
        {
            trophy.AddComponent<GetEnquip>().itemScript = item.gameObject;
        }
        Take(trophies[0]);
        // Taking the trophy twice opens the item once, with number 1.
        Take(trophies[0]);
        Assert.True(item.isOpen);
        Assert.Equal(1, item.number);
        Assert.Equal(1, statistics.EquipmentsOpen);
        Assert.False(trophies[0]);
        Take(trophies[1]);
        Assert.Equal(2, item.number);
        // The second trophy raises number to 2, but the item was already open, so EquipmentsOpen
        // stays 1.
        Assert.Equal(1, statistics.EquipmentsOpen);
    }
}
