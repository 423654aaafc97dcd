/*
 * Checks how the hero takes damage from enemy missiles, debuff missiles, explosive missiles,
 * spikes, ceiling spikes and barriers, and how the guard after a hit works. The constructor
 * attaches DamageTaken to the hero and runs one frame. Hit places a missile at height 1 and the
 * given x, then sends it as a trigger stay. Debuff does the same with a zero-damage ice missile,
 * fixed debuff numbers and one flag turned on by reflection. Status checks the texts, the single
 * status icon, the active panel and the 3 s timer that a debuff leaves.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DamageTakenTests
{
    GameObject hero;
    GuneyController c;
    GuneyStats s;

    public DamageTakenTests()
    {
        World.Reset();
        hero = World.Hero();
        hero.AddComponent<DamageTaken>().Guney = hero;
        c = hero.GetComponent<GuneyController>();
        s = hero.GetComponent<GuneyStats>();
        World.Frames(1);
    }

    /// <summary>
    /// Label reads the newest damage text, and Velocity reads the knockback. Both are checked right
    /// after each touch.
    /// </summary>
    Arrow Hit(Arrow.DamageType type, float percent, float x, Arrow.Type kind = Arrow.Type.Simple)
    {
        Arrow a = World.Missile("EnemyMissile", kind, type, percent, new Vector3(x, 1f, 0f));
        World.Touch(hero, "OnTriggerStay2D", a.gameObject);
        return a;
    }

    Arrow Debuff(string flag)
    {
        c.DamageTaken = false;
        Arrow a = World.Missile("EnemyMissile", Arrow.Type.Simple, Arrow.DamageType.ice, 0f, Vector3.zero);
        a.debuffDuration = 3f;
        a.poisonDamagePercent = 5f;
        a.cursedManaBurnPercent = 6f;
        a.weaknessPercent = 50f;
        typeof(Arrow).GetField(flag).SetValue(a, true);
        World.Touch(hero, "OnTriggerStay2D", a.gameObject);
        return a;
    }

    string Label() { return World.Spawned<Text>("damageText").Last().text; }

    Vector2 Velocity() { return hero.GetComponent<Rigidbody2D>().velocity; }

    void Status(string text, string statusText, string prefab)
    {
        Assert.Equal(text, s.debuffTextStatus.text);
        Assert.Equal(statusText, s.debuffStatusText.text);
        Assert.Single(World.Spawned<Text>(prefab));
        Assert.True(s.debuffStatus.activeSelf);
        Assert.Equal(3f, s.debuffTime);
    }

    [Fact]
    public void Missile_hit_scales_by_resist_labels_knocks_back_and_is_destroyed()
    {
        Arrow a = Hit(Arrow.DamageType.physical, 20f, -3f);
        // The expected numbers fit damage equal to percent times resist over 100. Physical 20 with
        // damageResist 50 costs 10, and fire 20 with magicResist 80 costs 16.
        Assert.Equal(90f, s.health);
        Assert.Equal("-10", Label());
        Assert.Equal(new Vector2(20f, 10f), Velocity());
        Assert.True(c.DamageTaken);
        // A destroyed Unity object compares as false, so this checks the missile removed itself.
        Assert.False(a);
        Assert.StartsWith("damageTaken_", hero.GetComponent<AudioSource>().playedOnce[0].name);
    }

    [Fact]
    public void Hit_ignored_while_guarded_or_UnDamage_and_guard_clears_after_one_second()
    {
        Hit(Arrow.DamageType.physical, 20f, -3f);
        Arrow a = Hit(Arrow.DamageType.fire, 20f, 3f);
        // The hit sets DamageTaken for 0.5 s, followed by DamageTakenCooldown for another 0.5 s. A
        // touch during either has no effect, and DTC is back at 0 at the end.
        Engine.Frame(0.49f);
        Assert.True(c.DamageTaken);
        Engine.Frame(0.02f);
        Assert.False(c.DamageTaken);
        Assert.True(c.DamageTakenCooldown);
        World.Touch(hero, "OnTriggerStay2D", a.gameObject);
        Engine.Frame(0.48f);
        Assert.True(c.DamageTakenCooldown);
        Engine.Frame(0.02f);
        Assert.False(c.DamageTakenCooldown);
        Assert.Equal(0f, c.DTC);
        // UnDamage blocks the hit and leaves the missile alive. Once it is cleared, the same fire
        // missile costs 16 and pushes the hero left.
        c.UnDamage = true;
        World.Touch(hero, "OnTriggerStay2D", a.gameObject);
        Assert.True(a);
        Assert.Equal(90f, s.health);
        c.UnDamage = false;
        World.Touch(hero, "OnTriggerStay2D", a.gameObject);
        Assert.Equal(74f, s.health);
        Assert.Equal("-16", Label());
        Assert.Equal(new Vector2(-20f, 10f), Velocity());
    }

    [Fact]
    public void Debuff_missiles_set_one_debuff_with_its_texts_unless_Immun()
    {
        // Immun blocks shackling, so speed stays 10 and no status shows.
        s.Immun = true;
        Debuff("shackling");
        Assert.False(s.shackling);
        Assert.Equal(10f, c.speed);
        Assert.False(s.debuffStatus.activeSelf);
        s.Immun = false;
        Debuff("poison");
        Assert.True(s.poison);
        Assert.Equal(5f, s.poisonDamagePercent);
        Status("Poisoned", "Poison", "poisonStatus");
        // Each new debuff clears the one before it, so only one is active at a time.
        Debuff("cursed");
        Assert.False(s.poison);
        Assert.Equal(6f, s.cursedManaBurnPercent);
        Status("Cursed", "Cursed", "cursedStatus");
        Debuff("weakness");
        Assert.False(s.cursed);
        // Weakness at 50 percent halves damage, 20 to 10. It raises both resists by half: 50 to 75
        // and 80 to 120. Replacing it with shackling restores them and halves speed from 10 to 5.
        // A second shackling does not halve speed again.
        Assert.Equal(new[] { 10f, 75f, 120f }, new[] { s.damage, s.damageResist, s.magicResist });
        Status("Weakness", "Weak", "weaknessStatus");
        Debuff("shackling");
        Assert.Equal(new[] { 20f, 50f, 80f }, new[] { s.damage, s.damageResist, s.magicResist });
        Assert.Equal(5f, c.speed);
        Status("Shackling", "Shackling", "shacklingStatus");
        Debuff("shackling");
        Assert.Equal(5f, c.speed);
    }

    [Fact]
    public void Explosive_missile_spawns_its_effect_with_the_hero_and_hurts_nothing_itself()
    {
        GameObject fx = World.Prefab("Explosion");
        fx.AddComponent<Arrow>();
        // While DamageTakenCooldown is set, the explosive missile does nothing. Once it is
        // cleared, the missile spawns its effect under Effects at its own position, with the hero
        // as Guney, and destroys itself. It costs no health and sets no guard.
        c.DamageTakenCooldown = true;
        Arrow a = World.Missile("EnemyMissile", Arrow.Type.Explosive, Arrow.DamageType.fire, 20f, new Vector3(2f, 1f, 0f));
        a.ExplosiveEffect = fx;
        World.Touch(hero, "OnTriggerStay2D", a.gameObject);
        Assert.Empty(World.Spawned<Arrow>("Explosion"));
        c.DamageTakenCooldown = false;
        World.Touch(hero, "OnTriggerStay2D", a.gameObject);
        Arrow e = Assert.Single(World.Spawned<Arrow>("Explosion"));
        Assert.Same(hero, e.Guney);
        Assert.Equal("Effects", e.transform.parent.name);
        Assert.Equal(new Vector3(2f, 1f, 0f), e.transform.position);
        Assert.False(a);
        Assert.Equal(100f, s.health);
        Assert.False(c.DamageTaken);
    }

    [Fact]
    public void Spikes_ceiling_spikes_and_barrier_each_hurt_by_their_rule()
    {
        GameObject spikes = World.New("Spikes", "Spikes");
        spikes.transform.position = new Vector3(-1f, 0f, 0f);
        spikes.AddComponent<BoxCollider2D>();
        ObjectDestroyed od = spikes.AddComponent<ObjectDestroyed>();
        od.LifeTime = 30f;
        od.spikesSound = World.Clip("spikes");
        // The spikes cost 15, knock the hero to (-60, 40) and play their own sound instead of a
        // damageTaken clip.
        World.Touch(hero, "OnTriggerStay2D", spikes);
        Assert.Equal(85f, s.health, 3);
        Assert.Equal("-15", Label());
        Assert.Equal(new Vector2(-60f, 40f), Velocity());
        Assert.Equal("spikes", hero.GetComponent<AudioSource>().playedOnce[0].name);
        // After spikes, the guard lasts 0.75 s instead of 0.5.
        Engine.Frame(0.74f);
        Assert.True(c.DamageTaken);
        Engine.Frame(0.02f);
        Assert.False(c.DamageTaken);
        // This extra half second lets the cooldown run out before the ceiling spikes touch.
        Engine.Frame(0.5f);

        GameObject ceiling = World.New("Ceiling", "CeilingSpikes");
        ceiling.transform.position = new Vector3(-1f, 5f, 0f);
        ceiling.AddComponent<BoxCollider2D>();
        ceiling.AddComponent<CeilingSpikes>().damage = 40f;
        // Ceiling spikes with damage 40 cost 20, knock the hero to (60, 20) and are destroyed.
        World.Touch(hero, "OnTriggerStay2D", ceiling);
        Assert.Equal(65f, s.health, 3);
        Assert.Equal("-20", Label());
        Assert.Equal(new Vector2(60f, 20f), Velocity());
        Assert.False(ceiling);
        Assert.True(c.DamageTaken);

        GameObject barrier = World.New("Barrier", "Barrier");
        barrier.AddComponent<BoxCollider2D>();
        barrier.AddComponent<ObjectDestroyed>().TimerOn = true;
        // The barrier reacts to a trigger enter and costs 50, even though DamageTaken is still set
        // from the ceiling hit. SkillPassTheBarrier makes it harmless.
        World.Touch(hero, "OnTriggerEnter2D", barrier);
        Assert.Equal(15f, s.health, 3);
        Assert.Equal("-50", Label());
        Assert.Equal(new Vector2(60f, 40f), Velocity());
        c.SkillPassTheBarrier = true;
        World.Touch(hero, "OnTriggerEnter2D", barrier);
        Assert.Equal(15f, s.health, 3);
    }
}
