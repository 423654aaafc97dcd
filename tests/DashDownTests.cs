/*
 * Checks the hero's downward dash against an enemy's DashDownZone trigger. The hit counts only
 * while the controller's dash state is set, lands once at half of MainDamage, turns the attack
 * state into a bounce, and does nothing to a dead enemy.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DashDownTests
{
    public DashDownTests() { World.Reset(); }

    [Fact]
    public void Dash_down_hits_enemy_once_for_half_main_damage_and_bounces_hero()
    {
        GameObject hero = World.Hero();
        GuneyController gc = hero.GetComponent<GuneyController>();
        Animator anim = hero.GetComponent<Animator>();
        EnemyStats es = World.Enemy(hero, "Croc").GetComponent<EnemyStats>();
        GameObject zone = World.New("Zone", "DashDownZone", es.transform);
        zone.AddComponent<BoxCollider2D>();
        zone.AddComponent<linkToScripts>().enemyScript = es.gameObject;
        GameObject feet = World.New("Feet", "Untagged", hero.transform);
        feet.AddComponent<dashDown>().Guney = hero;
        hero.GetComponent<GuneyStats>().MainDamage = 30f;
        // Before the dash flags are set, touching the zone leaves health at 100.
        World.Touch(feet, "OnTriggerEnter2D", zone);
        Assert.Equal(100f, es.Health);

        gc.dashDown = gc.Jump_1 = gc.cooldownAttackBool = true;
        gc.attackAnim = gc.cooldownAttackTimer = 0.4f;
        anim.SetBool("dashDown", true);
        anim.SetFloat("AttackType", 2f);
        // Two touches give one hit: MainDamage 30 halved is 15, so 100 becomes 85, because the
        // first hit clears dashDown before the second touch.
        World.Touch(feet, "OnTriggerEnter2D", zone);
        World.Touch(feet, "OnTriggerEnter2D", zone);
        Assert.Equal(85f, es.Health);
        Text t = World.Spawned<Text>("damageText").Single();
        Assert.Equal("-15", t.text);
        Assert.Same(es.textSpawn.parent, t.transform.parent);
        Assert.Equal("KickDownDamage", hero.GetComponent<AudioSource>().playedOnce.Single().name);
        // Bounce: dash, jump and attack cooldown state are cleared and JumpAcceleration is set.
        Assert.Equal((false, false, true, false, 0f, 0f), (gc.dashDown, gc.Jump_1, gc.JumpAcceleration, gc.cooldownAttackBool, gc.attackAnim, gc.cooldownAttackTimer));
        Assert.Equal((false, true, 0f), (anim.GetBool("dashDown"), anim.GetBool("Jumping"), anim.GetFloat("AttackType")));

        es.Health = 0f;
        gc.dashDown = true;
        // With health 0 the touch changes nothing, not even dashDown.
        World.Touch(feet, "OnTriggerEnter2D", zone);
        Assert.Equal(0f, es.Health);
        Assert.True(gc.dashDown);
    }
}
