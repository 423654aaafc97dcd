/*
 * Builds a main menu and a small room out of plain GameObjects, steps it frame by frame and prints
 * the figures the game's scripts set. Main first sets up the hero, a boar with its bestiary
 * entries, gold and a save point. It then drives a fight by sending trigger messages through Touch
 * and stepping time with Frames, and ends by saving and showing the menu again. The static ground
 * and groundCheck fields are shared by Main and Frames. Texts and Prefab fill the scripts' Text
 * fields, so their code has objects to write into.
 */
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Plays the engine's part for one short run; every figure printed is one the scripts set.</summary>
public static class Program
{
    /// <summary>
    /// Main sets this and groundCheck before Frames runs, and every Frames step uses both.
    /// </summary>
    static GameObject ground;
    static boarGroundCheck groundCheck;

    static void Main()
    {
        // English makes each EnemyBestiary choose EngStateText, and the invariant culture prints
        // numbers with a dot, so the output reads the same on any machine.
        Application.systemLanguage = SystemLanguage.English;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // The first menu is shown before any save exists, then removed so its objects do not sit
        // among the room's.
        MainMenu("Main menu, no save yet");
        Unload();

        // The hero
        GameObject hero = New("Guney", null, "Guney");
        // The hero is tagged Guney above, the tag GetEnquip checks on contact.
        hero.AddComponent<Rigidbody2D>();
        hero.AddComponent<Animator>();
        hero.AddComponent<AudioSource>();
        hero.AddComponent<BoxCollider2D>();
        hero.AddComponent<EnemyKills>();
        hero.AddComponent<GuneyMagic>();
        GuneyController controller = hero.AddComponent<GuneyController>();
        controller.textSpawn = New("textSpawn", hero.transform);
        controller.text = Prefab("damageText");
        controller.textHeal = Prefab("healText");
        controller.textPoison = Prefab("poisonText");
        GuneyStats heroStats = hero.AddComponent<GuneyStats>();
        // The chained assignments start the hero at full health, with damage equal to its base of
        // 25.
        heroStats.health = heroStats.maxHealth = 100f;
        heroStats.MainDamage = heroStats.damage = 25f;
        // GuneyStats treats damageResist as the percent of damage that gets through, so 50 lets
        // half of a hit through.
        heroStats.damageResist = 50f;
        heroStats.itemIndicator = New("itemIndicator").AddComponent<Text>();
        Statistics statistics = New("Statistics").AddComponent<Statistics>();
        Texts(statistics);
        heroStats.StatisticsScript = statistics.gameObject;
        heroStats.nextRoomObjects = New("nextRoomObjects");
        heroStats.nextRoomObjects.AddComponent<ObjectDestroyed>().destrEffect = New("destrEffect", New("Effects").transform);
        // The sword is tagged Weapon, the tag DestroyWalls checks for.
        Weapon weapon = Part<Weapon>("Sword", hero.transform, "Weapon");
        weapon.hero = hero;

        // A hungry boar 30 to his right on the ground, with its bestiary entries
        GameObject boar = New("Boar", null, "Enemy");
        // The boar stands 30 units to the hero's right at ground height.
        boar.transform.position = new Vector3(30f, 0f, 0f);
        boar.AddComponent<Animator>();
        Rigidbody2D body = boar.AddComponent<Rigidbody2D>();
        boar.AddComponent<BoxCollider2D>();
        enemyDamageTaken taken = boar.AddComponent<enemyDamageTaken>();
        EnemyStats boarStats = boar.AddComponent<EnemyStats>();
        boarStats.hero = hero;
        // EnemyKills counts id 8 as hungryBoarKills, which the run prints after the kill.
        boarStats.enemyID = 8;
        boarStats.Health = 50f;
        boarStats.damage = 40f;
        boarStats.ResistCol = 80f;
        boarStats.ResistRub = 120f;
        boarStats.DamageTakenSpeed = 30f;
        boarStats.DamageTakenHeight = 20f;
        boarStats.canv = New("Canvas", boar.transform).AddComponent<Canvas>();
        boarStats.textSpawn = New("TextSpawn", boarStats.canv.transform).transform;
        boarStats.text = Prefab("boarDamageText");
        boarStats.bestiaryButton = New("BoarButton").AddComponent<Button>();
        EnemyBestiary entry = boarStats.bestiaryButton.gameObject.AddComponent<EnemyBestiary>();
        entry.stateName = "Boar";
        entry.buttonText = New("BoarButtonText").AddComponent<Text>();
        // boarStats.text was set just above, so Texts leaves it alone and fills only the Text
        // fields still empty. Each of those gets an EnemyBestiary named Boar followed by the
        // field's name.
        Texts(boarStats, "Boar");
        boarCont cont = boar.AddComponent<boarCont>();
        cont.agrSpeed = 10f;
        cont.cooldownDuration = 1f;
        cont.expForKill = 25f;
        boarAgr agrZone = Part<boarAgr>("boarAgr", boar.transform);
        agrZone.enemy = boar;
        // Stored in the static field so each Frames step can re-send the ground contact.
        groundCheck = Part<boarGroundCheck>("boarGroundCheck", boar.transform);
        groundCheck.enemy = boar;
        // The Ground tag and collider are what Touch hands to the ground check each frame.
        ground = New("Ground", null, "Ground");
        ground.AddComponent<BoxCollider2D>();

        // Gold and a save point
        GetGold gold = Part<GetGold>("Gold");
        gold.getGold = 50;
        gold.sizeENG = 40f;
        SavePoint savePoint = New("SavePoint").AddComponent<SavePoint>();
        savePoint.pointNumber = 1;
        savePoint.sceneNumber = 3;
        savePoint.Guney = hero;

        Frames(1);
        Say("\nThe room: hero at " + (Vector2)hero.transform.position + ", boar at " + (Vector2)boar.transform.position + ", boar agr " + cont.agr);
        Touch(agrZone.gameObject, "OnTriggerEnter2D", hero);
        Say("The hero enters the boar's aggro zone: agr " + cont.agr);
        // Steps until the boar's body gets an x velocity, that is, until it leaps, or until 499
        // frames pass. Every 25th frame prints the time as i / 50, so 25 frames read as 0.5 s.
        for (int i = 1; body.velocity.x == 0f && i < 500; i++)
        {
            Frames(1);
            if (i % 25 == 0)
            {
                // The cooldown flag picks which phase is printed.
                Say("  " + i / 50f + " s: boar at " + (Vector2)boar.transform.position + (cont.cooldown ? ", chasing" : ", winding up"));
            }
        }
        Say("The boar leaps with attack " + (cont.attack_1 ? 1 : 2) + ": velocity " + body.velocity);

        // The boar is moved 1.5 to the hero's right for the landing, and Touch sends
        // OnTriggerStay2D to both of them.
        boar.transform.position = hero.transform.position + new Vector3(1.5f, 0f, 0f);
        Touch(boar, "OnTriggerStay2D", hero);
        Say("It lands on the hero: hero health " + heroStats.health + ", knocked back at " + hero.GetComponent<Rigidbody2D>().velocity);

        // Two swings, Stab then Chopping. Each sets attack and type before the sword's trigger,
        // then clears attack and steps one frame, printing damageTaken before and after.
        foreach (GuneyController.AttackType type in new[] { GuneyController.AttackType.Stab, GuneyController.AttackType.Chopping })
        {
            controller.attack = true;
            controller.type = type;
            Touch(weapon.gameObject, "OnTriggerEnter2D", boar);
            Say("Sword " + type + ": boar health " + boarStats.Health + ", damageTaken " + taken.damageTaken);
            controller.attack = false;
            Frames(1);
            Say("  swing over: damageTaken " + taken.damageTaken);
        }

        // The statistics page shows its figures when opened.
        statistics.UpdateStats();
        Say("The boar is dead: " + boar.GetComponent<Animator>().GetBool("Dead") + "; hero Exp " + heroStats.Exp + ", hungry boar kills " + hero.GetComponent<EnemyKills>().hungryBoarKills);
        Say("Statistics: enemies killed " + statistics.TextEnemiesKilled.text + ", found " + statistics.TextEnemiesFound.text + ", play time " + statistics.timeText.text);

        // The gold is moved onto the hero so the positions agree with the contact that follows.
        gold.transform.position = hero.transform.position;
        Touch(gold.gameObject, "OnTriggerEnter2D", hero);
        Say("Gold picked up: \"" + heroStats.itemIndicator.text + "\", hero gold " + heroStats.gold + ", gold earned " + statistics.GoldEarned);

        // PlayerPrefs.GetInt gives 0 for any key the save did not write.
        savePoint.save();
        Say("Saved at point " + PlayerPrefs.GetInt("LoadPosition") + " of scene " + PlayerPrefs.GetInt("LoadScene"));
        // The room is removed and a fresh menu is built, so the menu's texts are read after the
        // save.
        Unload();
        MainMenu("\nMain menu again");
    }

    static void Say(string line)
    {
        System.Console.WriteLine(line);
    }

    static void MainMenu(string title)
    {
        // Texts runs before the frame, so every Text the menu's fields point to exists; one
        // Engine.Frame then runs before the texts are read.
        loadLocation menu = New("MainMenu").AddComponent<loadLocation>();
        Texts(menu);
        menu.remAdButton = New("remAdButton").AddComponent<Button>();
        Engine.Frame();
        Say(title + ": gold " + menu.goldText.text + ", level " + menu.levelText.text + ", exp " + menu.expText.text + ", location " + menu.locText.text + ", time " + menu.timeText.text);
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            // Each step re-sends the ground contact first, so the boar's ground check sees the
            // ground on every frame.
            Touch(groundCheck.gameObject, "OnTriggerStay2D", ground);
            Engine.Frame();
        }
    }

    /// <summary>Sends the trigger to both objects with the other's collider.</summary>
    static void Touch(GameObject a, string message, GameObject b)
    {
        // Each side receives the other's Collider2D; an object without one passes null.
        a.SendMessage(message, b.GetComponent<Collider2D>());
        b.SendMessage(message, a.GetComponent<Collider2D>());
    }

    /// <summary>Leaves the loaded scene, as loading another does.</summary>
    static void Unload()
    {
        // Destroying a root object takes its children with it, so only roots are listed.
        foreach (Transform t in Object.FindObjectsOfType<Transform>().Where(t => t.parent == null))
        {
            Object.Destroy(t.gameObject);
        }
    }

    static GameObject New(string name, Transform parent = null, string tag = "Untagged")
    {
        var go = new GameObject(name);
        go.tag = tag;
        go.transform.SetParent(parent);
        return go;
    }

    /// <summary>An object with a collider and the script.</summary>
    static T Part<T>(string name, Transform parent = null, string tag = "Untagged") where T : Component, new()
    {
        GameObject go = New(name, parent, tag);
        // Every Part carries a BoxCollider2D, which is what Touch passes to the other side.
        go.AddComponent<BoxCollider2D>();
        return go.AddComponent<T>();
    }

    static Text Prefab(string name)
    {
        return Engine.ToPrefab(New(name)).AddComponent<Text>();
    }

    /// <summary>Gives each empty Text field a Text, with a bestiary entry for an enemy's.</summary>
    static void Texts(MonoBehaviour script, string enemy = null)
    {
        // Only public fields of type Text that are still null are filled, so a Text assigned
        // before the call is kept.
        foreach (FieldInfo field in script.GetType().GetFields().Where(f => f.FieldType == typeof(Text) && f.GetValue(script) == null))
        {
            Text text = New(field.Name).AddComponent<Text>();
            field.SetValue(script, text);
            if (enemy != null)
            {
                // With an enemy name, each new Text also gets a bestiary entry whose stateName is
                // that name followed by the field name.
                text.gameObject.AddComponent<EnemyBestiary>().stateName = enemy + field.Name;
            }
        }
    }
}
