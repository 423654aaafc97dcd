/*
 * Checks timed debuffs on the hero: each lands from a missile, acts once per second, and ends when
 * debuffTime runs out. The constructor resets the world and gives the hero a DamageTaken relay
 * pointing back at itself. It then runs one frame so the components start before any hit. Tests
 * advance time with World.Frames or Engine.Frame and read health, mana, stats and speed on either
 * side of the 2 second limit.
 */
using UnityEngine;
using Xunit;

public class GuneyStatsTests
{
    GameObject hero;
    GuneyController c;
    GuneyStats s;

    public GuneyStatsTests()
    {
        World.Reset();
        hero = World.Hero();
        hero.AddComponent<DamageTaken>().Guney = hero;
        c = hero.GetComponent<GuneyController>();
        s = hero.GetComponent<GuneyStats>();
        World.Frames(1);
    }

    /// <summary>
    /// The flag string is set by reflection, so it must match a public Arrow field name exactly.
    /// Every missile carries all four debuff strengths and a 2 second duration, and the flag alone
    /// decides which one applies.
    /// </summary>
    void Hit(string flag)
    {
        Arrow a = World.Missile("EnemyMissile", Arrow.Type.Simple, Arrow.DamageType.ice, 0f, Vector3.zero);
        a.debuffDuration = 2f;
        a.poisonDamagePercent = 10f;
        a.cursedManaBurnPercent = 20f;
        a.weaknessPercent = 50f;
        typeof(Arrow).GetField(flag).SetValue(a, true);
        World.Touch(hero, "OnTriggerStay2D", a.gameObject);
        Assert.True(s.debuffStatus.activeSelf);
    }

    [Fact]
    public void Poison_drains_health_and_curse_burns_mana_each_second_until_debuffTime_runs_out()
    {
        Hit("poison");
        // Two half-second frames make one second: 10 percent poison takes health from 100 to 90
        // and debuffTime from 2 to 1.
        World.Frames(2, 0.5f);
        Assert.Equal(90f, s.health);
        Assert.Equal(1f, s.debuffTime);
        World.Frames(2, 0.5f);
        Assert.Equal(80f, s.health);
        Assert.False(s.poison);
        Assert.False(s.debuffStatus.activeSelf);
        World.Frames(2, 0.5f);
        Assert.Equal(80f, s.health);

        Hit("cursed");
        // Mana is set after the hit, and each second then burns 10, so 15 falls to 5 and then
        // stops at 0 rather than -5.
        s.mana = 15f;
        World.Frames(2, 0.5f);
        Assert.Equal(5f, s.mana);
        World.Frames(2, 0.5f);
        Assert.Equal(0f, s.mana);
        Assert.False(s.cursed);
        Assert.Equal(0f, s.debuffTime);
    }

    [Fact]
    public void Weakness_and_shackling_hold_until_debuffTime_runs_out_then_stats_and_speed_return()
    {
        Hit("weakness");
        // At 1.9 seconds the debuff still holds, with damage at 10 and resists at 75 and 120. The
        // next 0.2 seconds pass the 2 second limit and bring back 20, 50 and 80.
        Engine.Frame(1.9f);
        Assert.Equal(new[] { 10f, 75f, 120f }, new[] { s.damage, s.damageResist, s.magicResist });
        Engine.Frame(0.2f);
        Assert.False(s.weakness);
        Assert.Equal(new[] { 20f, 50f, 80f }, new[] { s.damage, s.damageResist, s.magicResist });
        Assert.False(s.debuffStatus.activeSelf);

        Engine.Frame(1f);
        Hit("shackling");
        Engine.Frame(1.9f);
        // Shackling halves speed from 10 to 5 until the same limit passes.
        Assert.Equal(5f, c.speed);
        Engine.Frame(0.2f);
        Assert.False(s.shackling);
        Assert.Equal(10f, c.speed);
    }
}
