/*
 * Checks GoonCont: chasing and swinging at the hero, losing the ground through GoonGround,
 * stagger, one-time death rewards with a trophy on the needed kill, and heart drops that follow
 * the hero's health. Goon() builds a configured goon; Hearts() kills a thousand of them in a fresh
 * world and counts the hearts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GoonTests
{
    public GoonTests() { World.Reset(); }

    static GoonCont Goon(GameObject hero)
    {
        var c = World.Enemy(hero, "Goon", 23).AddComponent<GoonCont>();
        c.agrSpeed = 5; c.attackRange = 5; c.attackHeight = 3; c.attackCooldown = 3; c.DamageTakenTime = .5f; c.expForKill = 9;
        c.weapColl = World.New("Club");
        c.weapCollPos = World.New("Hand", "Untagged", c.transform).transform;
        c.weapCollPos.localPosition = new Vector3(1, 2);
        c.attackCycle = World.Clip("swish"); c.attackEnd = World.Clip("thud"); c.deadSound = World.Clip("die");
        // The trophy drops at 100% once 2 kills are reached.
        c.needKillsToTrophy = 2; c.percentToDropTrophy = 100;
        c.trophy = World.Prefab("Sword"); c.trophy.AddComponent<GetEnquip>();
        c.trophyScript = World.New("SwordItem");
        return c;
    }

    [Fact]
    public void Goon_chases_swings_in_reach_and_stagger_cuts_its_cooldown()
    {
        var hero = World.Hero(); hero.transform.position = new Vector3(20, 0);
        var c = Goon(hero); var anim = c.GetComponent<Animator>();
        var ground = World.New("Ground", "Ground"); ground.AddComponent<BoxCollider2D>();
        var feet = World.New("Feet"); feet.AddComponent<GoonGround>().Enemy = c.gameObject;
        c.agr = true;
        // Ten frames at agrSpeed 5 toward the hero at x=20 move the goon to x=1 with Run on.
        World.Frames(10);
        Assert.Equal(1f, c.transform.position.x, 3);
        Assert.True(anim.GetBool("Run"));
        c.agrSpeed = 0; hero.transform.position = new Vector3(4, 0);
        World.Frames(10);
        Assert.True(c.attack && anim.GetBool("Attack"));
        // A hand at local (1,2) on a goon at x=1 puts the club at (2,2).
        Assert.Equal(new Vector3(2, 2).ToString(), c.weapColl.transform.position.ToString());
        // Leaving the ground stops the attack, and standing on it again restarts it.
        World.Touch(feet, "OnTriggerExit2D", ground);
        World.Frames(1);
        Assert.False(c.attack);
        World.Touch(feet, "OnTriggerStay2D", ground);
        World.Frames(1);
        Assert.True(c.attack);
        var played = hero.GetComponent<AudioSource>().playedOnce;
        // Over 3.3 s with a 3 s cooldown there are 4 swish sounds and 1 thud, and then the attack
        // ends.
        World.Run(3.3f);
        Assert.False(c.attack);
        Assert.Equal(4, played.Count(a => a == c.attackCycle));
        Assert.Single(played, c.attackEnd);
        // Staggered with the hero behind it, the goon has not turned after 0.4 s. It is out of
        // stagger and attack by 0.6 s and attacks again by 0.9 s, well before the 3 s cooldown.
        c.DamageTaken = true; hero.transform.position = new Vector3(-2, 0);
        World.Run(.4f);
        Assert.Equal(1f, c.transform.right.x, 3);
        World.Run(.2f);
        Assert.False(c.attack || c.DamageTaken || anim.GetBool("DamageTaken"));
        World.Run(.3f);
        Assert.True(c.attack);
    }

    [Fact]
    public void Goon_death_rewards_once_and_trophy_from_the_needed_kill()
    {
        var hero = World.Hero();
        var c = Goon(hero); var s = c.GetComponent<EnemyStats>();
        // Killed while aggro and staggered: the club is hidden and the rewards are given once over
        // 11 frames.
        c.agr = true; c.DamageTaken = true; s.Health = 0;
        World.Frames(1);
        c.weapColl.SetActive(true);
        World.Frames(10);
        var st = hero.GetComponent<GuneyStats>().StatisticsScript.GetComponent<Statistics>();
        var page = s.bestiaryButton.GetComponent<EnemyBestiary>();
        Assert.False(c.weapColl.activeSelf);
        Assert.Equal(9f, hero.GetComponent<GuneyStats>().Exp);
        // The first kill drops no trophy because needKillsToTrophy is 2, and no heart at the
        // hero's starting health.
        Assert.Equal(new[] { 1, 1, 1, 0 }, new[] { st.EnemiesKilled, st.EnemiesFound, hero.GetComponent<EnemyKills>().goon, st.EquipmentsDropped });
        Assert.Equal("|     1", s.killsText.text);
        Assert.True(s.bestiaryButton.interactable && page.IsOpen && s.killsText.GetComponent<EnemyBestiary>().IsOpen);
        Assert.Equal("GoonEN", page.buttonText.text);
        Assert.Single(hero.GetComponent<AudioSource>().playedOnce, c.deadSound);
        Assert.True(c.GetComponent<Animator>().GetBool("Dead"));
        Assert.False(c.GetComponent<Animator>().GetBool("DamageTaken"));
        Assert.Empty(World.Spawned<GetHeart>("Heart"));
        Assert.Empty(World.Spawned<GetEnquip>("Sword"));

        var c2 = Goon(hero); var s2 = c2.GetComponent<EnemyStats>();
        // The second goon shares the bestiary button, so found stays 1 while killed reaches 2, and
        // this kill drops the trophy carrying trophyScript.
        s2.bestiaryButton = s.bestiaryButton; s2.Health = 0; c2.agr = true;
        World.Frames(10);
        // Dead before its first frame, this goon never runs or attacks.
        Assert.False(c2.GetComponent<Animator>().GetBool("Attack") || c2.GetComponent<Animator>().GetBool("Run"));
        Assert.Equal(new[] { 2, 1, 1 }, new[] { st.EnemiesKilled, st.EnemiesFound, st.EquipmentsDropped });
        Assert.Equal(18f, hero.GetComponent<GuneyStats>().Exp);
        Assert.Same(c2.trophyScript, World.Spawned<GetEnquip>("Sword").Single().itemScript);
        Assert.Equal("trophyTextEN", s2.trophyText.text);
    }

    /// <summary>
    /// Sets the hero's health, kills 1000 goons in one frame and counts the hearts.
    /// </summary>
    static int Hearts(float health)
    {
        World.Reset();
        var hero = World.Hero(); hero.GetComponent<GuneyStats>().health = health;
        for (int n = 0; n < 1000; n++) Goon(hero).GetComponent<EnemyStats>().Health = 0;
        World.Frames(1);
        return World.Spawned<GetHeart>("Heart").Length;
    }

    [Fact]
    public void Goon_heart_chance_follows_the_heros_health_band()
    {
        // Health 76 gives no hearts; at 75, 50 and 25 the counts lie near 16%, 36% and 61%.
        Assert.Equal(0, Hearts(76));
        Assert.InRange(Hearts(75), 100, 220);
        Assert.InRange(Hearts(50), 290, 430);
        Assert.InRange(Hearts(25), 540, 680);
    }
}
