/*
 * Tests ShieldBlock, which takes missiles that touch the hero's shield before they reach the hero.
 * The constructor puts a collider and a block with percentBlock 30 and limitMissileBlock 10 on a
 * child of the hero. Hit spawns an enemy missile at a given x and sends it into the shield's
 * trigger. Tests read health, the last damage label, knockback, the DamageTaken flag and whether
 * the missile was destroyed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShieldBlockTests
{
    GameObject hero;
    GameObject shield;
    GuneyController c;
    GuneyStats s;

    public ShieldBlockTests()
    {
        World.Reset();
        hero = World.Hero();
        c = hero.GetComponent<GuneyController>();
        s = hero.GetComponent<GuneyStats>();
        shield = World.New("Shield", "Shield", hero.transform);
        shield.AddComponent<BoxCollider2D>();
        ShieldBlock block = shield.AddComponent<ShieldBlock>();
        block.Guney = hero;
        block.percentBlock = 30f;
        block.limitMissileBlock = 10f;
        World.Frames(1);
    }

    Arrow Hit(float percent, float x, Arrow.DamageType type = Arrow.DamageType.physical, Arrow.Type kind = Arrow.Type.Simple, bool noShield = false)
    {
        // x sets which side the missile comes from: -3 knocks the hero toward +x and 3 toward -x.
        Arrow a = World.Missile("EnemyMissile", kind, type, percent, new Vector3(x, 0f, 0f));
        a.noShield = noShield;
        a.ExplosiveEffect = World.Prefab("Explosion");
        a.ExplosiveEffect.AddComponent<Arrow>();
        World.Touch(shield, "OnTriggerEnter2D", a.gameObject);
        return a;
    }

    string Label() { return World.Spawned<Text>("damageText").Last().text; }

    [Fact]
    public void Shield_absorbs_a_missile_up_to_its_limit_and_lets_the_excess_through()
    {
        Arrow a = Hit(20f, -3f);
        // A destroyed Unity object converts to false, so this checks that the shield consumed the
        // missile.
        Assert.False(a);
        Assert.Equal(100f, s.health);
        // A 20 percent missile is fully blocked: no health lost, only the block sound, no label
        // and no hurt state.
        Assert.Equal("shieldBlock", hero.GetComponent<AudioSource>().playedOnce.Single().name);
        Assert.Empty(World.Spawned<Text>("damageText"));
        Assert.False(c.DamageTaken);

        a = Hit(50f, -3f);
        Assert.False(a);
        // A 50 percent missile costs 15 health, labelled "-15", and knocks the hero back at (10,
        // 5).
        Assert.Equal(85f, s.health);
        Assert.Equal("-15", Label());
        Assert.Equal(new Vector2(10f, 5f), hero.GetComponent<Rigidbody2D>().velocity);
        Assert.True(c.DamageTaken);
        // While DamageTaken is still set, a further missile is neither consumed nor harmful.
        Assert.True(Hit(50f, -3f));
        Assert.Equal(85f, s.health);
    }

    [Fact]
    public void Shield_collider_is_on_only_while_shielding_past_half_the_swing()
    {
        BoxCollider2D box = shield.GetComponent<BoxCollider2D>();
        c.shield = true;
        c.attackAnim = 0.49f;
        // The collider is enabled only while shielding with attackAnim at least 0.5; 0.49 is not
        // enough.
        Engine.Frame();
        Assert.False(box.enabled);
        c.attackAnim = 0.5f;
        Engine.Frame();
        Assert.True(box.enabled);
        c.shield = false;
        Engine.Frame();
        Assert.False(box.enabled);
    }

    [Fact]
    public void Shield_piercing_missile_passes_percentBlock_and_explosive_spawns_its_effect()
    {
        // With noShield set, a 50 percent fire missile reaches the hero for 12, with knockback to
        // the -x side.
        Hit(50f, 3f, Arrow.DamageType.fire, Arrow.Type.Simple, true);
        Assert.Equal(88f, s.health, 3);
        Assert.Equal("-12", Label());
        Assert.Equal(new Vector2(-10f, 5f), hero.GetComponent<Rigidbody2D>().velocity);
        Assert.True(c.DamageTaken);

        // The hurt flag is cleared so that only the explosion's handling is measured.
        c.DamageTaken = false;
        Arrow a = Hit(50f, 3f, Arrow.DamageType.fire, Arrow.Type.Explosive);
        Arrow e = Assert.Single(World.Spawned<Arrow>("Explosion"));
        Assert.Same(hero, e.Guney);
        Assert.Equal("Effects", e.transform.parent.name);
        Assert.False(a);
        // The explosive missile is destroyed and its effect spawns once, owned by the hero under
        // "Effects", with no health lost.
        Assert.Equal(88f, s.health, 3);
    }
}
