/*
 * Drives KnightCont, the knight enemy, through aggro, chasing, its three attacks, stun, death
 * rewards and its random heart drop. Knight builds one knight with its colliders, bones, sounds
 * and a trophy set to drop with certainty on the second kill. Scene adds ground, a feet trigger
 * and an aggro trigger, then brings the knight into a chase before handing the parts to the tests.
 * Tests move the hero, fake ground contact through trigger calls and advance frames, reading
 * position, velocity, animator bools and the hero's rewards.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class KnightTests
{
    public KnightTests() { World.Reset(); }

    static KnightCont Knight(GameObject hero)
    {
        var c = World.Enemy(hero, "Knight", 37).AddComponent<KnightCont>();
        c.agrSpeed = 5; c.cooldownDuration = 1; c.DamageTakenTime = .5f; c.expForKill = 11;
        c.weaponCollider = World.New("Blade"); c.weaponCollider_2 = World.New("Boot");
        c.sword = World.New("SwordBone", "Untagged", c.transform).transform;
        c.bedro = World.New("Thigh", "Untagged", c.transform).transform;
        c.deadSound = World.Clip("die");
        // With two kills needed and a 100 percent chance, the first death drops no trophy and the
        // second drops exactly one.
        c.needKillsToTrophy = 2; c.percentToDropTrophy = 100;
        c.trophy = World.Prefab("Helm"); c.trophy.AddComponent<GetEnquip>();
        c.trophyScript = World.New("HelmItem");
        return c;
    }

    static (GameObject, KnightCont, GameObject, GameObject) Scene()
    {
        var hero = World.Hero(); hero.transform.position = new Vector3(30, 0);
        var c = Knight(hero);
        var ground = World.New("Ground", "Ground"); ground.AddComponent<BoxCollider2D>();
        var feet = World.New("Feet"); feet.AddComponent<KnightGroundCheck>().enemy = c.gameObject;
        var agr = World.New("KnightAgr"); agr.AddComponent<KnightAgr>().enemy = c.gameObject;
        // Before the aggro trigger fires the knight stays at x 0 although the hero stands at 30.
        World.Frames(5);
        Assert.Equal(0f, c.transform.position.x);
        World.Touch(agr, "OnTriggerEnter2D", hero);
        World.Frames(10);
        // Ten frames of chase move the knight to about x 1, checked to 3 decimals.
        Assert.Equal(1f, c.transform.position.x, 3);
        return (hero, c, ground, feet);
    }

    [Fact]
    public void Knight_aggro_chases_then_makes_all_three_attacks_at_random()
    {
        var (hero, c, ground, feet) = Scene();
        Assert.True(c.GetComponent<Animator>().GetBool("Run"));
        hero.transform.position = new Vector3(-7, 0);
        // With the hero moved behind it and the feet off the ground, the knight enters cooldown
        // with the Jump flag and does not move sideways.
        World.Touch(feet, "OnTriggerExit2D", ground);
        World.Run(2);
        Assert.True(c.cooldown && c.GetComponent<Animator>().GetBool("Jump"));
        Assert.Equal(1f, c.transform.position.x, 3);
        World.Touch(feet, "OnTriggerStay2D", ground);
        var rb = c.GetComponent<Rigidbody2D>();
        var moves = new System.Collections.Generic.HashSet<string>();
        // Each attack shows up as a one-off non-zero velocity. It is recorded with which weapon
        // collider is on, then zeroed so it is not counted twice. An upward push lifts the feet
        // off the ground until they land again 25 frames later.
        for (int f = 0, air = 0; f < 6000; f++)
        {
            World.Frames(1);
            if (--air == 0) World.Touch(feet, "OnTriggerStay2D", ground);
            var v = rb.velocity;
            if (v.x == 0) continue;
            moves.Add(v.x + " " + v.y + " " + c.weaponCollider.activeSelf + " " + c.weaponCollider_2.activeSelf);
            rb.velocity = Vector2.zero;
            if (v.y > 0) { World.Touch(feet, "OnTriggerExit2D", ground); air = 25; }
        }
        // Five distinct pushes are expected, four with the blade collider and one with the boot.
        // They are sorted ordinally because a HashSet has no fixed order.
        Assert.Equal(new[] { "-16 -40 True False", "-24 60 True False", "-42 0 True False", "-54 0 True False", "-64 10 False True" },
            moves.OrderBy(s => s, System.StringComparer.Ordinal));
    }

    [Fact]
    public void Knight_stun_halts_the_chase_then_cuts_the_cooldown()
    {
        var (hero, c, _, _) = Scene();
        c.cooldownDuration = 3;
        c.DamageTaken = true;
        World.Frames(20);
        // While stunned the knight holds at x 1 and does not chase.
        Assert.Equal(1f, c.transform.position.x, 3);
        Assert.True(c.GetComponent<Animator>().GetBool("DamageTaken"));
        World.Frames(6);
        Assert.False(c.DamageTaken);
        // A stun in attack 1's second cycle sends the next attack 1 through both cycles again.
        c.cooldown = false; c.attack_1 = true;
        World.Run(1.5f);
        c.DamageTaken = true;
        World.Run(0.6f);
        c.cooldown = false; c.attack_1 = true;
        World.Run(1.3f);
        Assert.True(c.attack_1);
        c.attack_1 = false; c.cooldown = true;
        hero.transform.position = new Vector3(-7, 0);
        World.Frames(10);
        // Even with cooldownDuration 3, one of the three attacks has begun within 10 frames of the
        // cooldown being set.
        Assert.True(c.attack_1 || c.attack_2 || c.attack_3);
    }

    [Fact]
    public void Knight_death_rewards_once_and_trophy_from_the_needed_kill()
    {
        var hero = World.Hero();
        var c = Knight(hero); var s = c.GetComponent<EnemyStats>();
        c.DamageTaken = true; s.Health = 0;
        World.Frames(1);
        // The colliders are forced on after death to show that the dead knight turns them off
        // again.
        c.weaponCollider.SetActive(true); c.weaponCollider_2.SetActive(true);
        World.Frames(10);
        var st = hero.GetComponent<GuneyStats>().StatisticsScript.GetComponent<Statistics>();
        var page = s.bestiaryButton.GetComponent<EnemyBestiary>();
        Assert.False(c.weaponCollider.activeSelf || c.weaponCollider_2.activeSelf);
        // Ten more frames still pay out once: 11 experience and a single kill. No heart drops,
        // because the hero's health of 100 is above the top band in Hearts, and no trophy drops on
        // a first kill.
        Assert.Equal(11f, hero.GetComponent<GuneyStats>().Exp);
        Assert.Equal(new[] { 1, 1, 1, 0 }, new[] { st.EnemiesKilled, st.EnemiesFound, hero.GetComponent<EnemyKills>().knight, st.EquipmentsDropped });
        Assert.Equal("1", s.killsText.text);
        Assert.True(s.bestiaryButton.interactable && page.IsOpen && s.killsText.GetComponent<EnemyBestiary>().IsOpen);
        Assert.Equal("KnightEN", page.buttonText.text);
        Assert.Single(hero.GetComponent<AudioSource>().playedOnce, c.deadSound);
        Assert.True(c.GetComponent<Animator>().GetBool("Dead"));
        Assert.False(c.GetComponent<Animator>().GetBool("DamageTaken"));
        Assert.Empty(World.Spawned<GetHeart>("Heart"));
        Assert.Empty(World.Spawned<GetEnquip>("Helm"));

        var c2 = Knight(hero); var s2 = c2.GetComponent<EnemyStats>();
        // The second knight shares the already open bestiary button, so EnemiesFound stays 1 while
        // kills reach 2. Starting it by hand with no cooldown shows a dead knight never sets an
        // attack flag.
        s2.bestiaryButton = s.bestiaryButton; s2.Health = 0;
        c2.cooldownDuration = 0; c2.start();
        World.Frames(10);
        Assert.DoesNotContain(new[] { "Attack1_1", "Attack_2", "Attack3_1" }, c2.GetComponent<Animator>().GetBool);
        Assert.Equal(new[] { 2, 1, 1 }, new[] { st.EnemiesKilled, st.EnemiesFound, st.EquipmentsDropped });
        Assert.Equal(22f, hero.GetComponent<GuneyStats>().Exp);
        // This second kill spawns the trophy, and the trophy's GetEnquip holds this knight's
        // trophyScript.
        Assert.Same(c2.trophyScript, World.Spawned<GetEnquip>("Helm").Single().itemScript);
        Assert.Equal("trophyTextEN", s2.trophyText.text);
    }

    static int Hearts(float health)
    {
        World.Reset();
        var hero = World.Hero(); hero.GetComponent<GuneyStats>().health = health;
        // A thousand knights die in one frame, so the heart count estimates the drop chance at
        // this health.
        for (int n = 0; n < 1000; n++) Knight(hero).GetComponent<EnemyStats>().Health = 0;
        World.Frames(1);
        return World.Spawned<GetHeart>("Heart").Length;
    }

    [Fact]
    public void Knight_heart_chance_follows_the_heros_health_band()
    {
        // Health 76 never drops a heart. At 75, 50 and 25 the accepted ranges mean roughly 10 to
        // 22, 29 to 43 and 54 to 68 percent of kills, leaving room for randomness.
        Assert.Equal(0, Hearts(76));
        Assert.InRange(Hearts(75), 100, 220);
        Assert.InRange(Hearts(50), 290, 430);
        Assert.InRange(Hearts(25), 540, 680);
    }
}
