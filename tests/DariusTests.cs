/*
 * Covers the pieces of the Darius fight. Ice guns aim at the hero, strafe, shoot and turn at
 * walls. A thorn spawner drops thorns as it moves, an axe reverses after a wall, and a golem's
 * zone starts a dialogue. Each test gets a new world and hero. Finish makes a wall with the Finish
 * tag, which the guns, spawner and axe react to.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DariusTests
{
    readonly GameObject hero;
    public DariusTests() { World.Reset(); hero = World.Hero(); }

    static GameObject Finish()
    {
        GameObject wall = World.New("Wall", "Finish");
        wall.AddComponent<BoxCollider2D>();
        return wall;
    }

    static void Enter(GameObject target, GameObject other) { World.Touch(target, "OnTriggerEnter2D", other); }

    /// <summary>
    /// Builds a gun enemy at (-3, 4) with its Animator off, a Muzzle child as spawn point and the
    /// given firing cycle, tied to the shared Darius.
    /// </summary>
    iceGun Gun(GameObject darius, GameObject missile, float cycle)
    {
        GameObject go = World.Enemy(hero, "IceGun", 30);
        go.transform.position = new Vector3(-3f, 4f, 0f);
        go.GetComponent<Animator>().enabled = false;
        iceGun gun = go.AddComponent<iceGun>();
        gun.Guney = hero;
        gun.Darius = darius;
        gun.missile = missile;
        gun.missileSpawn = World.New("Muzzle", "Untagged", go.transform).transform;
        gun.MissileSpawnCycle = cycle;
        gun.expForKill = 30f;
        return gun;
    }

    [Fact]
    public void Ice_guns_aim_strafe_fire_turn_at_walls_and_die_once()
    {
        GameObject darius = World.Enemy(hero, "Darius", 43);
        DariusCont cont = darius.AddComponent<DariusCont>();
        cont.gunsNumber = 2;
        GameObject missile = World.Prefab("IceMissile");
        AudioClip boom = missile.AddComponent<Arrow>().destroySound = World.Clip("iceBreak");
        // One gun fires every 0.05 s and the other every 1 s, so within the test's frames only the
        // first is expected to shoot.
        iceGun gun = Gun(darius, missile, 0.05f), other = Gun(darius, missile, 1f);
        EnemyStats es = gun.GetComponent<EnemyStats>();
        other.GetComponent<EnemyStats>().bestiaryButton = es.bestiaryButton;
        other.GetComponent<EnemyStats>().killsText = es.killsText;
        GuneyStats stats = hero.GetComponent<GuneyStats>();
        Statistics statistics = stats.StatisticsScript.GetComponent<Statistics>();

        World.Frames(1);
        // The z axis matches the direction from (-3, 4) to a hero at the origin, (3, -4) / 5. The
        // gun has also strafed 0.12 right in that frame.
        Vector3 aim = gun.transform.rotation * new Vector3(0f, 0f, 1f);
        Assert.Equal(0.6f, aim.x, 3);
        Assert.Equal(-0.8f, aim.y, 3);
        Assert.Equal(-2.88f, gun.transform.position.x, 3);
        Assert.Empty(World.Spawned<Arrow>("IceMissile"));
        World.Frames(2);
        Arrow shot = Assert.Single(World.Spawned<Arrow>("IceMissile"));
        Assert.Equal(hero, shot.Guney);
        Assert.Equal("Effects", shot.transform.parent.name);
        Assert.Equal(gun.missileSpawn.position, shot.transform.position);

        // Two walls in a row turn the gun only once, so it now moves 0.12 left. Another wall after
        // 2.1 s turns it again, and left is false.
        Enter(gun.gameObject, Finish());
        Enter(gun.gameObject, Finish());
        float x = gun.transform.position.x;
        World.Frames(1);
        Assert.Equal(x - 0.12f, gun.transform.position.x, 3);
        World.Run(2.1f);
        Enter(gun.gameObject, Finish());
        Assert.False(gun.left);

        // The dead gun lowers gunsNumber, turns its Animator back on, counts a kill and unlocks
        // its bestiary page.
        es.Health = 0f;
        World.Frames(2);
        Assert.Equal(1, cont.gunsNumber);
        Assert.True(gun.GetComponent<Animator>().enabled);
        Assert.Equal("1", es.killsText.text);
        Assert.True(es.bestiaryButton.interactable);
        Assert.Equal("IceGunEN", es.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text);
        Vector3 at = gun.transform.position;
        int shots = World.Spawned<Arrow>("IceMissile").Length;

        // Killing Darius finishes the remaining gun. That gives 60 experience, matching the two
        // guns at 30 each. EnemiesFound stays 1 because the guns share one bestiary button. The
        // dead gun neither moves nor shoots again.
        darius.GetComponent<EnemyStats>().Health = 0f;
        World.Frames(5);
        Assert.Equal(0, cont.gunsNumber);
        Assert.Equal(60f, stats.Exp);
        Assert.Equal(2, statistics.EnemiesKilled);
        Assert.Equal(1, statistics.EnemiesFound);
        Assert.Equal(2, hero.GetComponent<EnemyKills>().iceGun);
        Assert.Equal(2, hero.GetComponent<AudioSource>().playedOnce.Count(c => c == boom));
        Assert.Equal(at, gun.transform.position);
        Assert.Equal(shots, World.Spawned<Arrow>("IceMissile").Length);
    }

    [Fact]
    public void Thorn_spawner_drops_a_thorn_each_cycle_until_it_hits_a_wall()
    {
        GameObject thorn = World.Prefab("Thorn");
        thorn.AddComponent<Arrow>();
        iceThornsDarius spawner = World.New("Thorns").AddComponent<iceThornsDarius>();
        spawner.Guney = hero;
        spawner.thorn = thorn;
        spawner.speed = 5f;
        spawner.thornSpawnCycle = 0.1f;
        spawner.thornSpawn = World.Clip("thorn");

        // The first thorn appears on the first frame at the spawner's starting point, the origin.
        // The spawner then moves 0.1 each frame at speed 5.
        World.Frames(1);
        Arrow first = Assert.Single(World.Spawned<Arrow>("Thorn"));
        Assert.Equal(Vector3.zero, first.transform.position);
        Assert.Equal(hero, first.Guney);
        Assert.Equal("Effects", first.transform.parent.name);
        Assert.Equal(0.1f, spawner.transform.position.x, 3);
        // With a 0.1 s cycle there is no new thorn for the next four frames, and the second thorn,
        // with its sound, appears within two more.
        World.Frames(4);
        Assert.Single(World.Spawned<Arrow>("Thorn"));
        World.Frames(2);
        Assert.Equal(2, World.Spawned<Arrow>("Thorn").Length);
        Assert.Equal(2, hero.GetComponent<AudioSource>().playedOnce.Count(c => c == spawner.thornSpawn));

        // Hitting a wall destroys the spawner, so no more thorns appear.
        Enter(spawner.gameObject, Finish());
        World.Frames(10);
        Assert.False(spawner.gameObject);
        Assert.Equal(2, World.Spawned<Arrow>("Thorn").Length);
    }

    [Fact]
    public void Darius_axe_flies_on_then_turns_back_once_after_a_wall()
    {
        GameObject axe = World.New("Axe");
        Arrow arrow = axe.AddComponent<Arrow>();
        arrow.speed = 18f;
        DariusAxe turn = axe.AddComponent<DariusAxe>();
        // The axe keeps speed 18 until it hits a wall. It slows to 9, then flies back at -18 and
        // disables DariusAxe, so it turns only once.
        World.Frames(3);
        Assert.Equal(18f, arrow.speed);
        Enter(axe, Finish());
        World.Frames(2);
        Assert.Equal(9f, arrow.speed);
        World.Frames(6);
        Assert.Equal(-18f, arrow.speed);
        Assert.False(turn.enabled);
    }

    [Fact]
    public void Golem_dialogue_starts_once_when_the_hero_enters()
    {
        GameObject golem = World.Enemy(hero, "DariusGolem", 44);
        DariusGolemCont cont = golem.AddComponent<DariusGolemCont>();
        cont.Dialogue = World.New("Dialogue");
        cont.Dialogue.SetActive(false);
        GameObject zone = World.New("GolemAgr");
        zone.AddComponent<DariusGolemAgr>().enemy = golem;
        GuneyController guney = hero.GetComponent<GuneyController>();
        World.Frames(1);

        // A non-hero entering the zone does nothing. When the hero enters, the dialogue opens, agr
        // is set, control is taken and the hero's velocity drops to zero. A second entry does not
        // reopen the dialogue or take control again.
        Enter(zone, Finish());
        Assert.False(cont.Dialogue.activeSelf);
        hero.GetComponent<Rigidbody2D>().velocity = new Vector2(5f, 1f);
        Enter(zone, hero);
        Assert.True(cont.Dialogue.activeSelf && cont.agr);
        Assert.False(guney.ControlOn);
        Assert.Equal(Vector2.zero, hero.GetComponent<Rigidbody2D>().velocity);

        cont.Dialogue.SetActive(false);
        guney.ControlOn = true;
        Enter(zone, hero);
        Assert.False(cont.Dialogue.activeSelf);
        Assert.True(guney.ControlOn);
    }
}
