using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the objects a scene holds, joined as the scene joins them, and plays the engine's part:
/// frames through the stand-in's loop and triggers sent where two objects touch.
/// </summary>
public static class World
{
    /// <summary>A fresh start: empty scene, no saved prefs, English, no menu listening to the store.</summary>
    public static void Reset()
    {
        Engine.Clear();
        Application.systemLanguage = SystemLanguage.English;
        foreach (string name in new[] { "OnPurchaseConsumable", "OnPurchaseNonConsumable" })
        {
            typeof(purchaseManager).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        }
    }

    public static void Frames(int count, float seconds = 0.02f)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(seconds);
        }
    }

    /// <summary>Runs frames of 0.02 s until that much time has passed.</summary>
    public static void Run(float seconds)
    {
        Frames(Mathf.RoundToInt(seconds / 0.02f));
    }

    /// <summary>Sends a trigger message to target, as the engine does when other's collider touches it.</summary>
    public static void Touch(GameObject target, string message, GameObject other)
    {
        target.SendMessage(message, other.GetComponent<Collider2D>());
    }

    public static GameObject New(string name, string tag = "Untagged", Transform parent = null)
    {
        var go = new GameObject(name);
        go.tag = tag;
        go.transform.SetParent(parent);
        return go;
    }

    public static Text Text(string name, Transform parent = null)
    {
        return New(name, "Untagged", parent).AddComponent<Text>();
    }

    public static Text TextPrefab(string name)
    {
        Text text = Text(name);
        Engine.ToPrefab(text.gameObject);
        return text;
    }

    public static GameObject Prefab(string name, string tag = "Untagged")
    {
        return Engine.ToPrefab(New(name, tag));
    }

    public static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    /// <summary>
    /// The hero: tagged "Guney", with his controller, stats, kills, magic, body, animator, audio and
    /// collider, his text prefabs and textSpawn under a canvas, a Statistics object with its texts,
    /// the room's nextRoomObjects whose destrEffect has a parent, and his status objects.
    /// </summary>
    public static GameObject Hero()
    {
        GameObject hero = New("Guney", "Guney");
        hero.AddComponent<Rigidbody2D>();
        hero.AddComponent<Animator>();
        hero.AddComponent<AudioSource>();
        hero.AddComponent<BoxCollider2D>();
        hero.AddComponent<EnemyKills>();
        hero.AddComponent<GuneyMagic>();
        GuneyController controller = hero.AddComponent<GuneyController>();
        GuneyStats stats = hero.AddComponent<GuneyStats>();

        GameObject canvas = New("HeroCanvas", "Untagged", hero.transform);
        canvas.AddComponent<Canvas>();
        controller.textSpawn = New("textSpawn", "Untagged", canvas.transform);
        controller.textSpawn.transform.localPosition = new Vector3(0f, 2f, 0f);
        controller.text = TextPrefab("damageText");
        controller.textHeal = TextPrefab("healText");
        controller.textPoison = TextPrefab("poisonText");
        controller.cam = New("Camera");
        controller.control = New("Control");
        controller.heart = Prefab("Heart");
        controller.heart.AddComponent<CircleCollider2D>();
        controller.heart.AddComponent<GetHeart>();
        controller.ControlOn = true;
        controller.speed = 10f;
        controller.rotateRight = true;
        controller.KickDownDamage = Clip("KickDownDamage");
        controller.KickDownSound = Clip("KickDownSound");
        controller.damageTakenSound_1 = Clip("damageTaken_1");
        controller.damageTakenSound_2 = Clip("damageTaken_2");
        controller.damageTakenSound_3 = Clip("damageTaken_3");
        controller.getGoldSound = Clip("getGold");
        controller.getHeart = Clip("getHeart");
        controller.poisonDamage = Clip("poisonDamage");
        controller.shieldBlock = Clip("shieldBlock");
        controller.weaponDamageSound = Clip("weaponDamage");

        stats.health = 100f;
        stats.maxHealth = 100f;
        stats.mana = 50f;
        stats.maxMana = 50f;
        stats.MainDamage = 20f;
        stats.damage = 20f;
        stats.damageResist = 50f;
        stats.magicResist = 80f;
        stats.StatisticsScript = StatisticsObject();
        stats.nextRoomObjects = New("nextRoomObjects");
        GameObject effects = New("Effects");
        stats.nextRoomObjects.AddComponent<ObjectDestroyed>().destrEffect = New("destrEffect", "Untagged", effects.transform);
        stats.buffStatus = New("buffStatus");
        stats.buffStatusText = Text("buffStatusText");
        stats.debuffStatus = New("debuffStatus");
        stats.debuffStatus.SetActive(false);
        stats.debuffStatusText = Text("debuffStatusText");
        stats.debuffTextStatus = Text("debuffTextStatus");
        stats.poisonText = TextPrefab("poisonStatus");
        stats.cursedText = TextPrefab("cursedStatus");
        stats.weaknessText = TextPrefab("weaknessStatus");
        stats.shacklingText = TextPrefab("shacklingStatus");
        stats.itemIndicator = Text("itemIndicator");
        return hero;
    }

    /// <summary>The Statistics object with a Text for each figure.</summary>
    public static GameObject StatisticsObject()
    {
        GameObject go = New("Statistics");
        Statistics statistics = go.AddComponent<Statistics>();
        foreach (FieldInfo field in typeof(Statistics).GetFields())
        {
            if (field.FieldType == typeof(Text))
            {
                field.SetValue(statistics, Text(field.Name));
            }
        }
        return go;
    }

    /// <summary>The copies of a prefab that the scripts spawned, oldest first.</summary>
    public static T[] Spawned<T>(string prefabName) where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectsOfType<T>().Where(o => o.name == prefabName + "(Clone)").ToArray();
    }

    /// <summary>
    /// An enemy as EnemyStats needs it: its bestiary button and texts (each an EnemyBestiary), its
    /// canvas, damage text prefab and textSpawn, enemyDamageTaken, Animator and Rigidbody2D.
    /// </summary>
    public static GameObject Enemy(GameObject hero, string name, int enemyID = 8)
    {
        GameObject enemy = New(name, "Enemy");
        enemy.AddComponent<Animator>();
        enemy.AddComponent<Rigidbody2D>();
        enemy.AddComponent<BoxCollider2D>();
        enemy.AddComponent<enemyDamageTaken>();
        EnemyStats stats = enemy.AddComponent<EnemyStats>();
        stats.hero = hero;
        stats.enemyID = enemyID;
        stats.Health = 100f;
        stats.damage = 40f;
        stats.DamageTakenSpeed = 30f;
        stats.DamageTakenHeight = 20f;
        stats.EnemyDamageTakenSpeed = 15f;
        GameObject canvas = New(name + "Canvas", "Untagged", enemy.transform);
        stats.canv = canvas.AddComponent<Canvas>();
        stats.textSpawn = New(name + "TextSpawn", "Untagged", canvas.transform).transform;
        stats.text = TextPrefab(name + "DamageText");
        Text buttonText = Text(name + "ButtonText");
        stats.bestiaryButton = New(name + "Button").AddComponent<Button>();
        stats.bestiaryButton.interactable = false;
        Bestiary(stats.bestiaryButton.gameObject, name, name + "RU", name + "EN").buttonText = buttonText;
        foreach (FieldInfo field in typeof(EnemyStats).GetFields())
        {
            if (field.FieldType == typeof(Text) && field.Name != "text")
            {
                Text text = Text(name + field.Name);
                Bestiary(text.gameObject, name + field.Name, field.Name + "RU", field.Name + "EN");
                field.SetValue(stats, text);
            }
        }
        return enemy;
    }

    static EnemyBestiary Bestiary(GameObject go, string stateName, string stateText, string engStateText)
    {
        EnemyBestiary bestiary = go.AddComponent<EnemyBestiary>();
        bestiary.stateName = stateName;
        bestiary.stateText = stateText;
        bestiary.EngStateText = engStateText;
        return bestiary;
    }

    /// <summary>A missile with its collider and Arrow.</summary>
    public static Arrow Missile(string tag, Arrow.Type type, Arrow.DamageType damageType, float damagePercent, Vector3 position)
    {
        GameObject go = New("Missile", tag);
        go.transform.position = position;
        go.AddComponent<CircleCollider2D>();
        Arrow arrow = go.AddComponent<Arrow>();
        arrow.type = type;
        arrow.damageType = damageType;
        arrow.damagePercent = damagePercent;
        arrow.textXPosition = 20f;
        arrow.textYPosition = 10f;
        return arrow;
    }
}
