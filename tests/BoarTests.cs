/*
 * Drives a boar enemy through chasing, leaping, dying and dropping loot. Boar fixes speed,
 * cooldown and experience, and sets a trophy that drops at 100 percent once two kills are reached.
 * That leaves only the leap choice and the heart drop to chance. The tests step the world by
 * frames or seconds and send trigger messages with World.Touch to the aggro zone and the ground
 * check.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BoarTests
{
    public BoarTests() { World.Reset(); }

    static boarCont Boar(GameObject hero)
    {
        var c = World.Enemy(hero, "Boar").AddComponent<boarCont>();
        c.agrSpeed = 5; c.cooldownDuration = 1; c.expForKill = 7;
        c.attackSound = World.Clip("leap"); c.deadSound = World.Clip("die");
        c.needKillsToTrophy = 2; c.percentToDropTrophy = 100;
        c.trophy = World.Prefab("Tusk"); c.trophy.AddComponent<GetEnquip>();
        c.trophyScript = World.New("TuskItem");
        return c;
    }

    [Fact]
    public void Boar_aggro_chases_then_leaps_both_ways_at_random_first_until_landing()
    {
        var hero = World.Hero(); hero.transform.position = new Vector3(30, 0);
        var c = Boar(hero);
        var agr = World.New("BoarAgr"); agr.AddComponent<boarAgr>().enemy = c.gameObject;
        var ground = World.New("Ground", "Ground"); ground.AddComponent<BoxCollider2D>();
        var feet = World.New("Feet"); feet.AddComponent<boarGroundCheck>().enemy = c.gameObject;
        World.Frames(5);
        // Until the aggro zone has seen the hero, the boar does not move.
        Assert.Equal(0f, c.transform.position.x);
        World.Touch(agr, "OnTriggerEnter2D", hero);
        World.Frames(10);
        // At agrSpeed 5, ten frames of chasing toward the hero at x 30 are expected to cover
        // exactly one unit.
        Assert.Equal(1f, c.transform.position.x, 3);
        Assert.True(c.GetComponent<Animator>().GetBool("Run"));
        // The boar stops chasing and the hero moves behind it to x -8. The feet then leave the
        // ground, so the next leap shows whether the boar turns toward the hero.
        c.agrSpeed = 0; hero.transform.position = new Vector3(-8, 0);
        World.Touch(feet, "OnTriggerExit2D", ground);
        World.Run(2);
        Assert.True(c.cooldown && c.GetComponent<Animator>().GetBool("Jump"));
        // A right.x of -1 means the boar now faces left, toward the hero.
        Assert.Equal(-1f, c.transform.right.x, 3);
        World.Touch(feet, "OnTriggerStay2D", ground);
        var rb = c.GetComponent<Rigidbody2D>();
        var played = hero.GetComponent<AudioSource>().playedOnce;
        var leaps = new System.Collections.Generic.HashSet<string>();
        // Any frame with horizontal velocity counts as a leap. Its velocity and sound count are
        // recorded, then the velocity and sounds are cleared. The feet leave the ground for 50
        // frames and land again, so the next leap can start. The set keeps one entry per distinct
        // kind of leap.
        for (int f = 0; f < 3000; f++)
        {
            World.Frames(1);
            if (rb.velocity.x == 0) continue;
            string leap = rb.velocity.x + " " + rb.velocity.y + " " + played.Count;
            rb.velocity = Vector2.zero; played.Clear();
            World.Touch(feet, "OnTriggerExit2D", ground);
            World.Frames(50);
            leaps.Add(leap + " " + (c.attack_1 || c.attack_2));
            World.Touch(feet, "OnTriggerStay2D", ground);
        }
        // Two kinds must appear. One is an attacking leap of (-72, 50) with two sounds and an
        // attack flag set. The other is a flatter leap of (-90, 18) with one sound and no attack
        // flag.
        Assert.Equal(new[] { "-72 50 2 True", "-90 18 1 False" }, leaps.OrderBy(s => s));
    }

    [Fact]
    public void Boar_death_rewards_once_and_trophy_from_the_needed_kill()
    {
        var hero = World.Hero();
        var c = Boar(hero); var s = c.GetComponent<EnemyStats>();
        // The boar's start runs by hand before health drops to zero, so its setup is done before
        // death is handled.
        c.start(); s.Health = 0;
        World.Frames(10);
        var st = hero.GetComponent<GuneyStats>().StatisticsScript.GetComponent<Statistics>();
        var page = s.bestiaryButton.GetComponent<EnemyBestiary>();
        Assert.Equal(7f, hero.GetComponent<GuneyStats>().Exp);
        // On the first kill nothing is dropped, because the trophy needs two kills.
        Assert.Equal(new[] { 1, 1, 1, 0 }, new[] { st.EnemiesKilled, st.EnemiesFound, hero.GetComponent<EnemyKills>().hungryBoarKills, st.EquipmentsDropped });
        Assert.Equal("|     1", s.killsText.text);
        Assert.True(s.bestiaryButton.interactable && page.IsOpen && s.killsText.GetComponent<EnemyBestiary>().IsOpen);
        Assert.Equal("BoarEN", page.buttonText.text);
        Assert.Single(hero.GetComponent<AudioSource>().playedOnce, c.deadSound);
        Assert.True(c.GetComponent<Animator>().GetBool("Dead"));
        Assert.False(c.GetComponent<Animator>().GetBool("Run"));
        Assert.Empty(World.Spawned<GetHeart>("Heart"));
        Assert.Empty(World.Spawned<GetEnquip>("Tusk"));

        var c2 = Boar(hero); var s2 = c2.GetComponent<EnemyStats>();
        // Because the first boar's bestiary button is reused, EnemiesFound is expected to stay at
        // 1.
        s2.bestiaryButton = s.bestiaryButton; s2.Health = 0;
        World.Frames(10);
        Assert.Equal(new[] { 2, 1, 1 }, new[] { st.EnemiesKilled, st.EnemiesFound, st.EquipmentsDropped });
        Assert.Equal(14f, hero.GetComponent<GuneyStats>().Exp);
        // The second kill reaches needKillsToTrophy, so at 100 percent exactly one tusk drops,
        // carrying this boar's trophyScript.
        Assert.Same(c2.trophyScript, World.Spawned<GetEnquip>("Tusk").Single().itemScript);
        Assert.Equal("trophyTextEN", s2.trophyText.text);
    }

    static int Hearts(float health)
    {
        // Each call starts a new world, kills 1000 boars at the given hero health and counts the
        // hearts that appear after one frame.
        World.Reset();
        var hero = World.Hero(); hero.GetComponent<GuneyStats>().health = health;
        for (int n = 0; n < 1000; n++) Boar(hero).GetComponent<EnemyStats>().Health = 0;
        World.Frames(1);
        return World.Spawned<GetHeart>("Heart").Length;
    }

    [Fact]
    public void Boar_heart_chance_follows_the_heros_health_band()
    {
        // At 76 health no hearts drop. At 75, 50 and 25 health the counts must fall in windows
        // that rise as health falls, wide enough to absorb random variation.
        Assert.Equal(0, Hearts(76));
        Assert.InRange(Hearts(75), 100, 220);
        Assert.InRange(Hearts(50), 290, 430);
        Assert.InRange(Hearts(25), 540, 680);
    }
}
