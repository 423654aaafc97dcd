/*
 * Exercises EnemyStats as the place where an enemy takes and deals damage. Weapons, missiles,
 * explosions and poison arrive through OnTriggerEnter2D on the enemy and are scaled by the
 * matching resist. Each hit spawns a damage Text, plays sounds on the hero's AudioSource and stirs
 * the enemy's controller, while OnTriggerStay2D with the hero hurts the hero. Every fact starts
 * from a fresh world with one hero and one "Croc" enemy at x=2. Several facts walk many controller
 * types by name through reflection and measure stagger rates statistically.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EnemyStatsTests
{
    readonly GameObject hero, enemy;
    readonly GuneyController gc;
    readonly EnemyStats es;

    public EnemyStatsTests()
    {
        World.Reset();
        hero = World.Hero();
        gc = hero.GetComponent<GuneyController>();
        enemy = Foe("Croc");
        es = enemy.GetComponent<EnemyStats>();
    }

    /// <summary>
    /// Every enemy from Foe sits at x=2, to the right of the missiles at x=1; the knockback and
    /// facing asserts rely on this.
    /// </summary>
    GameObject Foe(string name)
    {
        GameObject e = World.Enemy(hero, name, 1);
        e.transform.position = new Vector3(2f, 0f, 0f);
        return e;
    }

    /// <summary>
    /// Builds a "Weapon"-tagged trigger tied to the hero; the ice and familiar flags pick which
    /// damage rule the enemy applies.
    /// </summary>
    GameObject Weapon(bool ice = false, bool familiar = false)
    {
        GameObject w = World.New("Weapon", "Weapon");
        w.AddComponent<BoxCollider2D>();
        Weapon c = w.AddComponent<Weapon>();
        c.hero = hero;
        c.IceHammer = ice;
        c.Familiar = familiar;
        c.FamiliarDamageSound = World.Clip("fam");
        return w;
    }

    Arrow Missile(Arrow.Type type, Arrow.DamageType damageType, float percent) => World.Missile("Missle", type, damageType, percent, new Vector3(1f, 1f, 0f));
    /// <summary>
    /// Fires OnTriggerEnter2D on the enemy, or on target when given, with the other object as the
    /// collider.
    /// </summary>
    void Hit(GameObject other, GameObject target = null) => World.Touch(target ?? enemy, "OnTriggerEnter2D", other);
    void Stay() => World.Touch(enemy, "OnTriggerStay2D", hero);
    Text Last => World.Spawned<Text>("CrocDamageText").Last();
    /// <summary>
    /// Clip names in play order; a null clip shows as null.
    /// </summary>
    string[] Played => hero.GetComponent<AudioSource>().playedOnce.Select(c => c?.name).ToArray();
    /// <summary>
    /// Dropping attack for one frame before raising it again with a new type re-arms the
    /// once-per-swing hit.
    /// </summary>
    void Swing(GuneyController.AttackType type) { gc.attack = false; World.Frames(1); gc.attack = true; gc.type = type; }

    [Fact]
    public void Melee_hit_by_attack_type_against_resist_once_per_swing_and_staggers()
    {
        crocoCont croc = enemy.AddComponent<crocoCont>();
        croc.dmgTakenSound = World.Clip("crocHurt");
        es.ResistCol = 150f;
        es.ResistRub = 50f;
        GameObject sword = Weapon();
        World.Frames(1);
        // gc.attack is still false, so this sword touch deals nothing.
        Hit(sword);
        Assert.Equal(100f, es.Health);
        gc.attack = true;
        // Damage follows the resist percentage: the default swing against ResistCol 150 deals 30,
        // and Chopping against ResistRub 50 deals 10.
        Hit(sword);
        Assert.Equal(70f, es.Health);
        Assert.Equal("-30", Last.text);
        Assert.Equal("150%", es.ResistColText.text);
        Assert.True(es.ResistColText.GetComponent<EnemyBestiary>().IsOpen);
        Assert.True(croc.agr && croc.DamageTaken);
        // The stagger pushes the enemy at 15 along +x.
        Assert.Equal(new Vector2(15f, 0f), enemy.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(new[] { "weaponDamage", "crocHurt" }, Played);
        World.Frames(1);
        // The same swing a frame later does not hit again; only Swing re-arms it.
        Hit(sword);
        Assert.Equal(70f, es.Health);
        Swing(GuneyController.AttackType.Chopping);
        Hit(sword);
        Assert.Equal(60f, es.Health);
        Assert.Equal("-10", Last.text);
        Assert.Equal("50%", es.ResistRubText.text);
        Swing(GuneyController.AttackType.Punch);
        // Punch deals 20 and adds the KickDownDamage sound.
        Hit(sword);
        Assert.Equal(40f, es.Health);
        Assert.Equal("-20", Last.text);
        Assert.Contains("KickDownDamage", Played);
    }

    [Fact]
    public void Dead_enemy_is_not_hit_again_and_hurts_no_one()
    {
        es.Health = 0f;
        gc.attack = true;
        Arrow a = Missile(Arrow.Type.none, Arrow.DamageType.pure, 100f);
        // Weapon, missile and contact all skip a dead enemy: health stays 0, no text clones
        // appear, the missile survives and the hero keeps 100 health.
        Hit(Weapon());
        Hit(a.gameObject);
        Stay();
        Assert.Equal(0f, es.Health);
        Assert.True(a);
        Assert.Equal(100f, hero.GetComponent<GuneyStats>().health);
        Assert.DoesNotContain(Object.FindObjectsOfType<Text>(), t => t.name.EndsWith("(Clone)"));
    }

    [Fact]
    public void Ice_hammer_by_book_level_and_familiar_flat_damage_give_experience()
    {
        GuneyStats st = hero.GetComponent<GuneyStats>();
        book b = World.New("IceBook").AddComponent<book>();
        b.level = 3;
        b.Skill_1_Damage_LVL_3 = 1.5f;
        b.Skill_1_Damage_LVL_5 = 3f;
        b.expToLevel = 1000f;
        hero.GetComponent<GuneyMagic>().IceSkills = st.AdditionalWeapon = b.gameObject;
        es.ResistIce = 50f;
        GameObject hammer = Weapon(ice: true);
        // At book level 3 the multiplier is 1.5, and against ResistIce 50% the hit deals 15. The
        // second touch in the same swing is ignored, and the book gains exp equal to the damage.
        Hit(hammer);
        Hit(hammer);
        Assert.Equal(85f, es.Health);
        Assert.Equal("-15", Last.text);
        Assert.Equal("50%", es.ResistIceText.text);
        Assert.Equal(15f, b.exp);
        World.Frames(1);
        // Level 5 uses the 3.0 multiplier, giving 30 damage (85 to 55), and adds no experience.
        b.level = 5;
        float exp = b.exp;
        Hit(hammer);
        Assert.Equal(55f, es.Health);
        Assert.Equal(exp, b.exp);

        Familiar f = World.New("Familiar").AddComponent<Familiar>();
        f.damage = 7f;
        f.level = 1;
        f.expToLevel = 10f;
        st.AdditionalWeapon = f.gameObject;
        GameObject fam = Weapon(familiar: true);
        // Familiar hits deal the flat damage 7, and only once until OnTriggerExit2D re-arms them.
        Hit(fam);
        Hit(fam);
        Assert.Equal(48f, es.Health);
        Assert.Equal("-7", Last.text);
        Assert.Equal(es.textSpawn.position.y + 1.2f, Last.transform.position.y, 3);
        Assert.Equal(7f, f.exp);
        World.Touch(enemy, "OnTriggerExit2D", fam);
        Hit(fam);
        Assert.Equal(41f, es.Health);
        // Exp 7+7=14 passes expToLevel 10, which gives level 2 with 4 left over.
        Assert.Equal((2, 4f), (f.level, f.exp));
        Assert.Equal("fam", Played.Last());
    }

    [Fact]
    public void Missile_hits_each_element_against_its_resist_and_gives_book_experience()
    {
        book b = World.New("Book").AddComponent<book>();
        b.expToLevel = 1000f;
        hero.GetComponent<GuneyStats>().AdditionalWeapon = b.gameObject;
        string[] res = { "Col", "Fire", "Ice", "Lightning", "Wind", "Stone", "Light", "Dark" };
        es.Health = 200f;
        // The first eight types get resist 10×(i+1)% and take 3×(i+1) at 150 percent; for example,
        // i=2 has 30% and takes 9. The ninth type, with no resist set here, takes 30. Each missile
        // is destroyed after its hit and plays its own damageSound.
        for (int i = 0; i < 9; i++)
        {
            float health = es.Health, dmg = i < 8 ? 3f * (i + 1) : 30f;
            if (i < 8) typeof(EnemyStats).GetField("Resist" + res[i]).SetValue(es, 10f * (i + 1));
            Arrow a = Missile(Arrow.Type.none, (Arrow.DamageType)i, 150f);
            a.damageSound = World.Clip("hit" + i);
            Hit(a.gameObject);
            Assert.Equal(health - dmg, es.Health, 3);
            Assert.Equal("-" + dmg, Last.text);
            if (i < 8) Assert.Equal(10 * (i + 1) + "%", ((Text)typeof(EnemyStats).GetField("Resist" + res[i] + "Text").GetValue(es)).text);
            Assert.False(a);
            Assert.Equal("hit" + i, Played.Last());
        }
        // 105 is the sum of the damage for i=1..7 (6+9+…+24), so the first and last types give the
        // book no experience.
        Assert.Equal(105f, b.exp, 3);
        // Fire resist is still 20% from the loop, so this explosive Simple fire arrow at 100
        // percent deals 4. It gives no experience and is not destroyed.
        Arrow fire = Missile(Arrow.Type.Simple, Arrow.DamageType.fire, 100f);
        fire.explosiveArrow = true;
        Hit(fire.gameObject);
        Assert.Equal(200f - 108f - 30f - 4f, es.Health, 3);
        Assert.Equal(105f, b.exp, 3);
        Assert.True(fire);
    }

    [Fact]
    public void Explosive_missile_spawns_explosion_with_its_figures_NoText_deals_no_damage()
    {
        Arrow boom = World.Prefab("Explosion").AddComponent<Arrow>();
        Arrow a = Missile(Arrow.Type.Explosive, Arrow.DamageType.fire, 150f);
        a.NoText = true;
        a.ExplosiveEffect = boom.gameObject;
        a.textXPosition = 5f;
        // With NoText, the Explosive type deals no damage and spawns no text. It spawns one
        // Explosion under "Effects" at the missile's x, carrying the hero, percent and text
        // offsets, and the missile itself is destroyed.
        Hit(a.gameObject);
        Assert.Equal(100f, es.Health);
        Assert.Empty(World.Spawned<Text>("CrocDamageText"));
        Arrow e = World.Spawned<Arrow>("Explosion").Single();
        Assert.Equal((hero, 150f, 5f, 10f), (e.Guney, e.damagePercent, e.textXPosition, e.textYPosition));
        Assert.Equal(("Effects", 1f), (e.transform.parent.name, e.transform.position.x));
        Assert.False(a);
    }

    [Fact]
    public void Poison_arrow_ticks_five_times_and_slows_until_it_ends_missile_aggro_without_stagger()
    {
        crocoCont croc = enemy.AddComponent<crocoCont>();
        croc.agrSpeed = 4f;
        World.Frames(1);
        Arrow a = Missile(Arrow.Type.none, Arrow.DamageType.physical, 100f);
        a.poisonArrow = true;
        // A physical hit at 100 percent deals 20 on impact and sets aggro without stagger or
        // knockback. It also cuts agrSpeed to 70%, from 4 to 2.8.
        Hit(a.gameObject);
        Assert.Equal(80f, es.Health);
        Assert.Equal(2.8f, croc.agrSpeed, 3);
        Assert.True(croc.agr);
        Assert.False(croc.DamageTaken);
        Assert.Equal(Vector2.zero, enemy.GetComponent<Rigidbody2D>().velocity);
        // Within 2 s there are five ticks of 2, each with a poisonText and a poisonDamage sound,
        // taking health to 70; agrSpeed then returns to 4.
        World.Run(2f);
        Assert.Equal(70f, es.Health, 3);
        Assert.Equal(Enumerable.Repeat("-2", 5), World.Spawned<Text>("poisonText").Select(t => t.text));
        Assert.Equal(5, Played.Count(n => n == "poisonDamage"));
        Assert.Equal(4f, croc.agrSpeed);
    }

    [Fact]
    public void Enemy_contact_hurts_hero_once_per_guard_and_shield_passes_percentBlock()
    {
        GuneyStats st = hero.GetComponent<GuneyStats>();
        // Two stays in a row hurt once, for 20 damage with a (-30,20) knockback; the guard clears
        // within 1.1 s.
        Stay();
        Stay();
        Assert.Equal(80f, st.health);
        Assert.Equal("-20", World.Spawned<Text>("damageText").Single().text);
        Assert.Equal(new Vector2(-30f, 20f), hero.GetComponent<Rigidbody2D>().velocity);
        World.Run(1.1f);
        // A sliding hero takes no contact damage.
        gc.slide = true;
        Stay();
        Assert.Equal(80f, st.health);
        gc.slide = false;
        Stay();
        Assert.Equal(60f, st.health);
        World.Run(1.1f);
        GameObject shield = World.New("Shield", "Shield", hero.transform);
        shield.transform.position = new Vector3(1f, 0f, 0f);
        shield.AddComponent<BoxCollider2D>();
        ShieldBlock sb = shield.AddComponent<ShieldBlock>();
        sb.Guney = hero;
        sb.percentBlock = 30f;
        // percentBlock 30 lets 30% of the 20 through, so 6 damage lands and the knockback is
        // halved; the second touch is ignored.
        Hit(shield);
        Hit(shield);
        Assert.Equal(54f, st.health, 3);
        Assert.Equal("-6", World.Spawned<Text>("damageText").Last().text);
        Assert.Equal(new Vector2(-15f, 10f), hero.GetComponent<Rigidbody2D>().velocity);
        Assert.Contains("shieldBlock", Played);
        hero.GetComponent<AudioSource>().playedOnce.Clear();
        // Clearing gc.DamageTaken before each contact lets 100 hits land, and across them the hurt
        // sound is picked among three clips.
        for (int n = 0; n < 100; n++) { gc.DamageTaken = false; Stay(); }
        Assert.Equal(new[] { "damageTaken_1", "damageTaken_2", "damageTaken_3" }, Played.Distinct().OrderBy(s => s));
    }

    [Fact]
    public void Aggro_from_a_hit_reaches_each_controller_kind_and_livRoseAgr()
    {
        Arrow a = Missile(Arrow.Type.Simple, Arrow.DamageType.pure, 0f);
        a.NoText = true;
        // A Simple pure missile at 0 percent with NoText still aggroes every listed controller
        // kind.
        foreach (string kind in new[] { "crocoCont", "spikedCont", "livRoseCont", "venelteyCont", "boarCont", "swordCont", "arhcerCont", "magCont", "Bat", "SoaringCont", "demonBombCont", "dogDemonCont", "morayCont", "mermanCont", "MacropusCOnt", "WingedDemonCont", "GoonCont", "SorceressCont", "BatriderCont", "stoneGolemCont", "ScoutCont", "archmageCont", "alchCont", "SorcererCont", "KnightCont", "archdemonCont", "ShooterCont", "spearCont" })
        {
            dynamic c = Add(kind, out GameObject e);
            Hit(a.gameObject, e);
            Assert.True(c.agr, kind);
            // archmageCont and alchCont also enter cooldown, and dogDemonCont turns to face the
            // missile at negative x.
            if (kind == "archmageCont" || kind == "alchCont") Assert.True(c.cooldown, kind);
            if (kind == "dogDemonCont") Assert.Equal(-1f, e.transform.right.x, 3);
        }
        livRoseCont rose = World.New("Rose").AddComponent<livRoseCont>();
        livRoseAgr zone = World.New("RoseZone").AddComponent<livRoseAgr>();
        zone.enemy = rose.gameObject;
        // The rose zone ignores missiles and wakes the rose only when the hero enters.
        Hit(a.gameObject, zone.gameObject);
        Assert.False(rose.agr);
        Hit(hero, zone.gameObject);
        Assert.True(rose.agr);
    }

    /// <summary>
    /// Finds the type by name in the game assembly and calls AddComponent&lt;T&gt; through
    /// reflection on a fresh Foe.
    /// </summary>
    object Add(string kind, out GameObject e)
    {
        e = Foe(kind);
        return typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(typeof(EnemyStats).Assembly.GetType(kind)).Invoke(e, null);
    }

    [Fact]
    public void Stagger_chance_per_controller_never_mid_attack_nor_from_missiles()
    {
        // gc.attack stays true so every sword touch is a valid hit, while the missile checks that
        // missiles never stagger.
        gc.attack = true;
        GameObject sword = Weapon();
        Arrow a = Missile(Arrow.Type.Simple, Arrow.DamageType.pure, 0f);
        a.NoText = true;
        foreach (var (kind, chances, field, value) in new (string, int, string, object)[] {
            ("GoonCont", 51, "agr", true), ("KnightCont", 40, "agr", true), ("TreantaurController", 50, "cooldown", true),
            ("stoneGolemCont", 40, "agr", true), ("KatsuroCont", 55, "cooldown", true), ("MechoTrioCont", 35, "cooldown", true),
            ("archdemonCont", 40, "agr", true), ("ShooterCont", 40, "agr", true), ("DariusGolemCont", 40, "cooldown", true),
            ("dogDemonCont", 21, "percentToDmg", 20f), ("GoonCont", 0, "attack", true), ("KnightCont", 0, "attack_3", true),
            ("TreantaurController", 0, "cooldown", false), ("ShooterCont", 0, "attack_2", true), ("archdemonCont", 0, "attack_1", true) })
        {
            object c = Add(kind, out GameObject e);
            var dt = c.GetType().GetField("DamageTaken");
            c.GetType().GetField("cooldown")?.SetValue(c, true);
            c.GetType().GetField(field).SetValue(c, value);
            // Health 1e6 keeps the enemy alive through 4000 hits.
            e.GetComponent<EnemyStats>().Health = 1e6f;
            int staggers = 0;
            for (int n = 0; n < 2000; n++)
            {
                Hit(a.gameObject, e);
                Assert.False((bool)dt.GetValue(c), kind);
                // Clearing damageTaken lets the sword hit right after the missile count.
                e.GetComponent<enemyDamageTaken>().damageTaken = false;
                Hit(sword, e);
                if ((bool)dt.GetValue(c)) staggers++;
                dt.SetValue(c, false);
            }
            // With 2000 trials, the measured rate must land within ±0.06 of chances/101; for
            // example, 51 gives about 0.505.
            Assert.InRange(staggers / 2000f, chances / 101f - 0.06f, chances / 101f + 0.06f);
            if (chances == 0) Assert.Equal(0, staggers);
        }
    }
}
