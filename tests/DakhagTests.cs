/*
 * Exercises the Dakhag boss: its opening, each attack, stage changes by health, death rewards, and
 * the boss-rush path that starts the next boss. Boss rebuilds the world and uses reflection to
 * fill every GameObject field with an inactive object carrying an Animator and AudioSource. It
 * fills every AudioClip field with a clip of the field's name. Long spike and cooldown times keep
 * the boss from acting on its own, so tests start attacks by setting its flags. Played counts how
 * often a clip reached the hero's AudioSource.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DakhagTests
{
    /// <summary>
    /// Counts BRstartBattle messages, so a test can check the next boss was started exactly once.
    /// </summary>
    class NextBoss : MonoBehaviour { public int starts; void BRstartBattle() { starts++; } }

    GameObject hero, next;
    EnemyStats es;
    GuneyStats St => hero.GetComponent<GuneyStats>();
    int Played(AudioClip c) => hero.GetComponent<AudioSource>().playedOnce.Count(p => p == c);

    // Dakhag (id 34, 300 health) at x 20; GameObject fields are hidden objects or prefabs.
    DakhagCont Boss()
    {
        World.Reset();
        hero = World.Hero();
        hero.GetComponent<GuneyController>().magicBallSound = World.Clip("ball");
        GameObject e = World.Enemy(hero, "Dakhag", 34);
        (es = e.GetComponent<EnemyStats>()).Health = 300;
        e.transform.position = new Vector3(20, 0);
        var d = e.AddComponent<DakhagCont>();
        // Only fields declared on DakhagCont itself are filled, not inherited ones.
        foreach (var f in typeof(DakhagCont).GetFields().Where(f => f.DeclaringType == typeof(DakhagCont)))
        {
            if (f.FieldType == typeof(GameObject)) { var o = World.New(f.Name); o.AddComponent<Animator>(); o.AddComponent<AudioSource>(); o.SetActive(false); f.SetValue(d, o); }
            if (f.FieldType == typeof(AudioClip)) f.SetValue(d, World.Clip(f.Name));
        }
        // The three projectiles become active and get an Arrow before being turned into prefabs,
        // so every spawned copy has an Arrow that World.Spawned can find.
        foreach (var p in new[] { d.snowball, d.missile, d.spikesMissile }) { p.SetActive(true); p.AddComponent<Arrow>(); Engine.ToPrefab(p); }
        d.snowball.AddComponent<Rigidbody2D>();
        d.spikesMissile.AddComponent<spikesMissile>();
        d.spieksMissileSpawn = World.New("spawn").transform;
        d.HealthBar = World.New("bar").AddComponent<Slider>();
        d.HealthText = World.Text("hp");
        d.plot.AddComponent<plotsObjects>();
        d.LShakePoint.transform.position = new Vector3(-30, 0);
        d.RShakePoint.transform.position = new Vector3(30, 0);
        d.brObj.AddComponent<BossRush>().boss_7 = next = World.New("boss7");
        next.AddComponent<NextBoss>();
        next.SetActive(false);
        // Times of 100 put spikes and the next attack far beyond any run length in these tests,
        // unless a test lowers them.
        d.minSpikeSpawn = d.maxSpikeSpawn = d.cooldownMinDuration = 100;
        d.cooldownMaxDuration = 110;
        // Each stage has its own minimum and a range 10 wide, as at the base of 100 to 110. The
        // stage test can then read the active stage straight from cooldownMinDuration.
        d.cd_Min_Stage_2 = 2; d.cd_Max_Stage_2 = 12; d.cd_Min_Stage_3 = 3; d.cd_Max_Stage_3 = 13; d.cd_Min_Stage_4 = 4; d.cd_Max_Stage_4 = 14;
        d.expForKill = 50;
        return d;
    }

    [Fact]
    public void Dakhag_fight_opening_leap_punches_missiles_spikes_story_death()
    {
        var d = Boss(); var a = d.GetComponent<Animator>(); var ctl = hero.GetComponent<GuneyController>();
        var sx = St.StatisticsScript.GetComponent<Statistics>();
        // A spike time of 0.51 lets spikes spawn within the opening run.
        d.minSpikeSpawn = d.maxSpikeSpawn = 0.51f;
        d.startBattle();
        Assert.True(d.colliders.activeSelf && d.barObject.activeSelf && St.bossBattle && d.musicObj.GetComponent<AudioSource>().clip == d.bossMusic);
        Assert.Equal(1, Played(d.startSound));
        // By 1.74 s the opening landing has shaken the camera and turned on both colliders. It has
        // also spawned three spikes aimed at the hero, each with a magic ball sound.
        World.Run(1.74f);
        Assert.True(ctl.camShake && d.coll_1.activeSelf && d.coll_2.activeSelf);
        var spikes = World.Spawned<spikesMissile>("spikesMissile");
        Assert.All(spikes, s => Assert.Equal(hero, s.Guney));
        Assert.Equal((1, 3, 3), (Played(d.landing), spikes.Length, Played(ctl.magicBallSound)));
        World.Run(0.6f);
        Assert.True(d.cooldown && !d.start);
        // The expected run speed is rangeToGuney divided by 1.8, minus 7. For example, a range of
        // 18 gives 3.
        Assert.Equal(-7 + d.rangeToGuney / 1.8f, d.runSpeed);

        hero.transform.position = new Vector3(5, 0);
        // Setting attack_1 with actionTimer 0 skips the random pick. One second later the boss is
        // in its second attack and stands at the hero's x of 5.
        d.cooldown = false; d.attack_1 = true; d.actionTimer = 0;
        World.Run(1);
        Assert.True(d.attack_2 && a.GetBool("Attack_1_2") && d.transform.position.x == 5);
        World.Run(1.1f);
        Assert.True(d.cooldown && a.GetBool("Idle") && !d.attack_2);
        Assert.Equal((2, 4), (Played(d.landing), World.Spawned<spikesMissile>("spikesMissile").Length));

        hero.transform.position = new Vector3(15, 0);
        d.cooldown = false; d.punches = true;
        // The punch sequence adds four landings (six in all) and ends within one unit of the hero
        // at x 15.
        World.Run(4);
        Assert.True(d.cooldown && !d.punches);
        Assert.Equal(6, Played(d.landing));
        Assert.InRange(d.transform.position.x, 14, 16);

        d.cooldown = false; d.missiles = true;
        // The missile volley spawns 27 missiles. Each targets the hero and points level or
        // downward.
        World.Run(3.4f);
        Assert.True(d.cooldown && !d.missiles);
        var ms = World.Spawned<Arrow>("missile");
        Assert.Equal(27, ms.Length);
        Assert.All(ms, m => Assert.True(m.Guney == hero && m.transform.right.y < 0.001f));

        // Health and mana are set low before the kill, so the refill to 100 health and 50 mana on
        // death can be seen.
        St.health = 10; St.mana = 1; es.Health = 0;
        World.Run(1);
        Assert.True(a.GetBool("Dead") && d.plot.GetComponent<plotsObjects>().isTrue && d.colliders.GetComponent<Animator>().GetBool("Up"));
        Assert.False(d.barObject.activeSelf || d.coll_1.activeSelf || St.bossBattle || next.activeSelf);
        Assert.True(d.musicObj.GetComponent<AudioSource>().clip == d.locMusic && es.bestiaryButton.interactable && es.killsText.GetComponent<EnemyBestiary>().IsOpen);
        Assert.Equal((50f, 1, 1, 1, 1), (St.Exp, sx.BossesKilled, sx.EnemiesFound, sx.EquipmentsDropped, Played(d.deadSound)));
        Assert.Equal((100f, 50f, "1", "DakhagEN"), (St.health, St.mana, es.killsText.text, es.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text));
    }

    [Fact]
    public void Dakhag_cooldown_picks_each_attack_shakes_drop_snowballs()
    {
        // Builds 150 fresh bosses. A first frame with zero cooldown times sets them up, then the
        // times go back to 100 and cooldown is forced. The next frame must pick exactly one attack
        // and clear cooldown. By the end, each of the four attacks must have been picked at least
        // once.
        var seen = new int[4];
        for (int i = 0; i < 150; i++)
        {
            var d = Boss();
            d.cooldownMinDuration = d.cooldownMaxDuration = 0;
            World.Frames(1);
            d.cooldownMinDuration = d.cooldownMaxDuration = 100;
            d.agr = d.cooldown = true;
            World.Frames(1);
            var picked = new[] { d.attack_1, d.punches, d.GetComponent<Animator>().GetBool("shake_1"), d.missiles };
            Assert.Single(picked, true);
            Assert.False(d.cooldown);
            int k = System.Array.IndexOf(picked, true);
            // Only the first time the shake is picked is it played through to check the snowballs.
            if (seen[k]++ > 0 || k != 2) continue;
            World.Run(2.5f);
            Assert.True(d.cooldown && d.GetComponent<Animator>().GetBool("Idle"));
            Assert.Equal(2, Played(d.landing));
            var balls = World.Spawned<Rigidbody2D>("snowball");
            Assert.Equal(20, balls.Length);
            for (int j = 0; j < 20; j++)
            {
                // The snowballs form two sets of ten. Their heights are 18, 21 and so on up to 45,
                // set by j % 10, and they fall at -1. The first ten move right and the next ten
                // move left, at 10 to 44.
                Assert.Equal((18f + 3 * (j % 10), -1f, hero), (balls[j].transform.position.y, balls[j].velocity.y, balls[j].GetComponent<Arrow>().Guney));
                Assert.InRange(j < 10 ? balls[j].velocity.x : -balls[j].velocity.x, 10, 44);
            }
        }
        Assert.DoesNotContain(0, seen);
    }

    [Fact]
    public void Dakhag_stages_in_order_at_two_thirds_half_quarter()
    {
        var d = Boss(); d.agr = true;
        World.Frames(1);
        // Health steps across the thresholds. At 201 the base minimum of 100 stays; at 200 it
        // becomes stage 2 (2), at 150 stage 3 (3) and at 75 stage 4 (4). Healing back to 300 keeps
        // the stage 4 times. The bar text follows as health/300.
        float[] hp = { 201, 200, 151, 150, 76, 75, 300 }, min = { 100, 2, 2, 3, 3, 4, 4 };
        for (int i = 0; i < hp.Length; i++)
        {
            es.Health = hp[i];
            World.Frames(1);
            Assert.Equal((min[i], min[i] + 10, hp[i] + "/300"), (d.cooldownMinDuration, d.cooldownMaxDuration, d.HealthText.text));
        }
        // A new boss whose health drops straight to 50 must still end with the stage 4 minimum.
        d = Boss(); d.agr = true;
        World.Frames(1);
        es.Health = 50;
        World.Frames(1);
        Assert.Equal(4f, d.cooldownMinDuration);
    }

    [Fact]
    public void Dakhag_rush_start_and_death_start_boss_7_once_no_rewards()
    {
        var d = Boss();
        // In boss rush the arena colliders, bossBattle flag and music are left alone. Death then
        // activates boss 7 and sends it BRstartBattle once, with no experience, boss count, kill
        // count or bestiary unlock.
        d.bossRush = true;
        d.BRstartBattle();
        Assert.True(d.barObject.activeSelf && d.agr && d.start && d.musicObj.GetComponent<AudioSource>().clip == null);
        Assert.False(d.colliders.activeSelf || St.bossBattle);
        World.Run(2.4f);
        Assert.True(d.coll_1.activeSelf && d.cooldown);
        es.Health = 0;
        World.Run(1);
        Assert.True(next.activeSelf && d.GetComponent<Animator>().GetBool("Dead"));
        Assert.False(d.barObject.activeSelf || d.coll_1.activeSelf || d.plot.GetComponent<plotsObjects>().isTrue || es.bestiaryButton.interactable);
        Assert.Equal((1, 1, 1), (next.GetComponent<NextBoss>().starts, Played(d.startSound), Played(d.deadSound)));
        Assert.Equal((0f, 0, 0), (St.Exp, St.StatisticsScript.GetComponent<Statistics>().BossesKilled, hero.GetComponent<EnemyKills>().dakhag));
    }
}
