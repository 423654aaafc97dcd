/*
 * Drives the boss GaramonCont through its whole life. It covers dialogue into battle, attacks
 * drawn from pools tied to health stages, the stage thresholds, and the death cutscene through
 * story, credits and a scene load. It also covers the boss-rush path, where death ends the rush
 * with no rewards. Boss() builds a fresh world for each call: it fills every GameObject, Transform
 * and AudioClip field by reflection, then wires the attack prefabs, BossRush and the health bar.
 * The facts then advance frames or seconds and read flags, animator bools, spawns and stats.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GaramonTests
{
    GameObject hero;
    EnemyStats es;
    GuneyController ctl;
    GuneyStats St => hero.GetComponent<GuneyStats>();
    Statistics Sx => St.StatisticsScript.GetComponent<Statistics>();
    /// <summary>
    /// Counts how often the clip was played once on the hero's source.
    /// </summary>
    int Played(AudioClip c) => hero.GetComponent<AudioSource>().playedOnce.Count(p => p == c);
    static bool On(GameObject o, string b) => o.GetComponent<Animator>().GetBool(b);

    // Garamon (id 45, 300 health); GameObject fields hidden objects or prefabs; it is boss 7.
    GaramonCont Boss()
    {
        // Each call resets the world, dropping any earlier boss and hero.
        World.Reset();
        hero = World.Hero();
        (ctl = hero.GetComponent<GuneyController>()).camFollowObject = World.New("camFollow");
        GameObject e = World.Enemy(hero, "Garamon", 45);
        (es = e.GetComponent<EnemyStats>()).Health = 300;
        e.AddComponent<CapsuleCollider2D>().enabled = false;
        var g = e.AddComponent<GaramonCont>();
        foreach (var f in typeof(GaramonCont).GetFields().Where(f => f.DeclaringType == typeof(GaramonCont)))
        {
            // Each GameObject field gets an inactive object with an Animator and an AudioSource,
            // so animator bools and sounds on any of them work.
            if (f.FieldType == typeof(GameObject)) { var o = World.New(f.Name); o.AddComponent<Animator>(); o.AddComponent<AudioSource>(); o.SetActive(false); f.SetValue(g, o); }
            if (f.FieldType == typeof(Transform)) f.SetValue(g, World.New(f.Name).transform);
            if (f.FieldType == typeof(AudioClip)) f.SetValue(g, World.Clip(f.Name));
        }
        // sphere_1 carries a disabled core Arrow and collider linked through linkToScripts;
        // spawned copies are expected to enable it and set Guney.
        var core = World.New("core", "Untagged", g.sphere_1.transform);
        core.AddComponent<Arrow>().enabled = false;
        core.AddComponent<CircleCollider2D>().enabled = false;
        g.sphere_1.AddComponent<linkToScripts>().enemyScript = core;
        g.fireball.AddComponent<GaramonFireball>();
        // These four become prefabs that the attacks instantiate; they are made active first so
        // their copies start active.
        foreach (var p in new[] { g.sphere_1, g.firePilliar, g.sphere_2, g.fireball }) { p.SetActive(true); p.AddComponent<Arrow>(); Engine.ToPrefab(p); }
        g.control.SetActive(true); g.cont.SetActive(true); g.BlackBack.SetActive(true);
        var link = g.sphere_2_Spawner.gameObject.AddComponent<linkToSpheres>();
        link.sphere_1 = link.sphere_2 = link.sphere_3 = link.sphere_4 = World.New("guide");
        link.gameObject.SetActive(false);
        g.shield.AddComponent<CircleCollider2D>();
        g.staff_8.AddComponent<Enquipment>();
        g.save_4.AddComponent<SavePoint>().Guney = hero;
        var br = g.brObj.AddComponent<BossRush>();
        br.Guney = hero; br.boss_7 = e; br.endScreen = World.New("endScreen");
        br.endScreen.SetActive(false);
        g.HealthBar = World.New("bar").AddComponent<Slider>();
        g.HealthText = World.Text("hp");
        // The stage 1 range of 100..110 is long enough that no attack starts by itself; each later
        // stage has its own range, 10 wide.
        g.cooldownMinDuration = 100; g.cooldownMaxDuration = 110;
        g.cd_Min_Stage_2 = 2; g.cd_Max_Stage_2 = 12; g.cd_Min_Stage_3 = 30; g.cd_Max_Stage_3 = 40; g.cd_Min_Stage_4 = 4; g.cd_Max_Stage_4 = 14;
        g.expForKill = 70;
        return g;
    }

    [Fact]
    public void Garamon_dialogue_battle_story_death_cutscene_and_menu()
    {
        var g = Boss(); var music = g.musicObj.GetComponent<AudioSource>();
        // The hero stands at x=20; startDialogue turns the hero to face left and takes away
        // control.
        hero.transform.position = new Vector3(20, 0);
        g.startDialogue();
        Assert.False(ctl.ControlOn || g.control.activeSelf || hero.transform.right.x > 0);
        Assert.True(g.Dialogue.activeSelf && g.colliders.activeSelf);
        World.Run(1.02f);
        Assert.True(g.Guney_1.activeSelf);
        var line = World.New("line");
        g.di(line);
        g.startBattle();
        Assert.True(g.barObject.activeSelf && St.bossBattle && g.agr && g.GetComponent<CapsuleCollider2D>().enabled);
        Assert.True(!line.activeSelf && On(g.Dialogue, "Hide") && music.clip == g.bossMusic);
        World.Run(1.02f);
        Assert.True(ctl.ControlOn && g.control.activeSelf && g.cooldown && !g.Dialogue.activeSelf);

        // Boss death with a weak hero: health is refilled to 100 and mana to 50, time slows to
        // 0.2, exp 70 comes from expForKill, and one boss kill is recorded.
        St.health = 10; St.mana = 1; es.Health = 0;
        World.Frames(1);
        Assert.True(g.whiteObj.activeSelf && ctl.UnDamage && ctl.UnDead && !ctl.ControlOn && !g.control.activeSelf);
        Assert.False(g.barObject.activeSelf || St.bossBattle || g.musicObj.activeSelf || !es.bestiaryButton.interactable);
        Assert.Equal((0.2f, 100f, 50f, 70f, 1, 1, "1"), (Time.timeScale, St.health, St.mana, St.Exp, Sx.BossesKilled, Sx.EnemiesFound, es.killsText.text));
        // Slow motion ends within 4 s, and the camera reaches camPos within 6 more.
        World.Run(4);
        Assert.Equal(1f, Time.timeScale);
        g.camPos.position = new Vector3(50, 5);
        World.Run(6);
        Assert.Equal(g.camPos.position, ctl.cam.transform.position);
        Assert.True(!ctl.camFollowX && On(g.BlackBack, "UnHide") && g.dialogueObject.activeSelf && g.dialogue_1.activeSelf && music.clip == g.menuMusic);

        g.Soldier_1.transform.rotation = g.demon.transform.rotation = Quaternion.Euler(0, 180, 0);
        g.soldPoint_1.position = g.demPoint.position = new Vector3(-5, 0);
        // Soldier and demon walk to their points at x=-5 within a second; their walk animations
        // stop and bossMusic plays.
        g.SoldierMove_1();
        g.DemonWalk(true);
        World.Run(1);
        Assert.InRange(g.Soldier_1.transform.position.x, -5.21f, -4.99f);
        Assert.InRange(g.demon.transform.position.x, -5.35f, -4.99f);
        Assert.False(On(g.Soldier_6, "Walk") || On(g.demon, "Walk") || music.clip != g.bossMusic);

        // The first finish opens staff_8 as equipment 1; after 4.1 s the titles music plays and
        // BossRush is saved in PlayerPrefs.
        g.endDialogue(false);
        var staff = g.staff_8.GetComponent<Enquipment>();
        Assert.Equal((true, 1, 1, true), (staff.isOpen, staff.number, Sx.EquipmentsOpen, On(g.dialogueObject, "Hide")));
        World.Run(4.1f);
        Assert.True(g.staffMessage.activeSelf && !g.contEnd.activeSelf && music.clip == g.titlesMusic && PlayerPrefs.HasKey("BossRush"));
        SceneManager.LoadScene(5);
        // ld keeps scene 5 until at least 7.4 s, then loads scene 0 by 7.6 s.
        g.ld();
        World.Run(7.4f);
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
        World.Run(0.2f);
        Assert.Equal((0, 70f, 1, 1), (SceneManager.GetActiveScene().buildIndex, St.Exp, hero.GetComponent<EnemyKills>().garamon, Played(g.deadSound)));
        Assert.False(g.brObj.GetComponent<BossRush>().endScreen.activeSelf);
    }

    [Fact]
    public void Garamon_later_finish_saves_and_walks_off_without_staff()
    {
        var g = Boss();
        // With BossRush already set, endDialogue(true) sends the hero and soldier walking to
        // positive x, saves Exp 70 and gives no staff.
        PlayerPrefs.SetInt("BossRush", 1);
        g.agr = true; es.Health = 0;
        World.Frames(1);
        g.endDialogue(true);
        World.Run(8);
        Assert.True(g.GuneyDi.transform.position.x > 0 && g.Soldier_1.transform.position.x > 0);
        Assert.True(g.contEnd.activeSelf && g.bb.activeSelf && !g.cont.activeSelf && !g.BlackBack.activeSelf && !g.staffMessage.activeSelf);
        Assert.Equal((70f, 0, 0), (PlayerPrefs.GetFloat("Exp"), g.staff_8.GetComponent<Enquipment>().number, Sx.EquipmentsOpen));
    }

    [Fact]
    public void Garamon_attack_drawn_from_stage_pool_runs_its_course()
    {
        // Attacks 1..5 are named by the prefab each spawns; attack 3, the shield, spawns none.
        string[] names = { "", "sphere_1", "firePilliar", "", "sphere_2", "fireball" };
        // Pools per stage: full health allows 1, 3 and 5; at 200 attack 2 joins; at 150 attack 4
        // joins.
        foreach (var (hp, pool) in new[] { (300f, new[] { 1, 3, 5 }), (200f, new[] { 1, 2, 3, 5 }), (150f, new[] { 1, 2, 3, 4, 5 }) })
        {
            var seen = new bool[6];
            for (int i = 0; i < 60; i++)
            {
                var g = Boss();
                World.Frames(1);
                es.Health = hp; g.agr = true;
                // Three frames let the stage settle before cooldown is forced on; the next frame
                // must pick an attack and clear cooldown.
                World.Frames(3);
                g.cooldown = true;
                World.Frames(1);
                // k names the attack by its visible sign, checked from 5 down to 1.
                int k = g.attack_5 ? 5 : g.sphere_2_Spawner.gameObject.activeSelf ? 4 : g.shield.activeSelf ? 3 : On(g.gameObject, "Attack_2") ? 2 : On(g.gameObject, "Attack_1") ? 1 : 0;
                Assert.Contains(k, pool);
                Assert.False(g.cooldown);
                bool first = !seen[k];
                seen[k] = true;
                // Each attack's full course runs only on its first draw at 150 health, for 6 s,
                // after which cooldown is back on.
                if (!first || hp != 150) continue;
                World.Run(6);
                Assert.True(g.cooldown);
                // Expected spawns: 5 spheres, 9 pillars, 28 second spheres and 4 fireballs.
                Assert.Equal(new[] { 0, 5, 9, 0, 28, 4 }[k], World.Spawned<Transform>(names[k]).Length);
                if (k == 1) Assert.All(World.Spawned<linkToScripts>("sphere_1"), s => { var a = s.enemyScript.GetComponent<Arrow>(); Assert.True(a.enabled && a.Guney == hero); });
                // The pillars stand 18 apart, from -72 to 72.
                if (k == 2) Assert.Equal(new float[] { -72, -54, -36, -18, 0, 18, 36, 54, 72 }, World.Spawned<Transform>("firePilliar").Select(p => p.position.x).OrderBy(x => x));
                if (k == 3) Assert.True(!g.shield.activeSelf && g.shield.GetComponent<CircleCollider2D>().enabled);
                if (k == 5) Assert.All(World.Spawned<GaramonFireball>("fireball"), f => Assert.True(f.flameSpawn == g.flameSpawn && f.Guney == hero));
            }
            // 60 draws must cover every attack in the pool.
            Assert.Equal(pool.Length, seen.Count(s => s));
        }
    }

    [Fact]
    public void Garamon_stages_in_order_at_two_thirds_half_quarter()
    {
        var g = Boss(); g.agr = true;
        World.Frames(1);
        // 201 is still stage 1 (min 100); 200 enters stage 2 (min 2), 150 stage 3 (min 30) and 75
        // stage 4 (min 4). Going back to 300 keeps stage 4. The max is always min+10, and the text
        // reads health/300.
        float[] hp = { 201, 200, 151, 150, 76, 75, 300 }, min = { 100, 2, 2, 30, 30, 4, 4 };
        for (int i = 0; i < hp.Length; i++)
        {
            es.Health = hp[i];
            World.Frames(1);
            Assert.Equal((min[i], min[i] + 10, hp[i] + "/300"), (g.cooldownMinDuration, g.cooldownMaxDuration, g.HealthText.text));
        }
    }

    [Fact]
    public void Garamon_rush_start_and_death_end_the_rush_once_no_rewards()
    {
        var g = Boss(); var br = g.brObj.GetComponent<BossRush>();
        St.bossRush = g.bossRush = true;
        g.gameObject.SetActive(false);
        // startB_7 activates the hidden boss straight into battle, with aggro and cooldown set.
        br.startB_7();
        Assert.True(g.gameObject.activeSelf && g.barObject.activeSelf && g.agr && g.cooldown && g.GetComponent<CapsuleCollider2D>().enabled);
        World.Frames(1);
        es.Health = 0;
        // A rush death shows the end screen and plays the dead sound once, but records no exp,
        // kill or bestiary count.
        World.Run(1);
        Assert.True(br.endScreen.activeSelf && ctl.UnDamage && On(g.gameObject, "Dead"));
        Assert.False(St.bossRush || g.barObject.activeSelf || g.whiteObj.activeSelf);
        Assert.Equal((1f, 0f, 0, 0, "", 1), (Time.timeScale, St.Exp, Sx.BossesKilled, hero.GetComponent<EnemyKills>().garamon, es.killsText.text, Played(g.deadSound)));
    }
}
