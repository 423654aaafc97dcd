/*
 * Keeps the hero's figures and recomputes damage, damageResist and magicResist from their bases
 * plus running bonus totals. Start loads gold, Exp, level and maxExp from PlayerPrefs where they
 * are saved, then records the starting resistances as bases. Update runs the buff and debuff
 * timers and mana regeneration. The three Upd methods take bonus changes; buffOff, debuffOff and
 * UpdateStats recompute through them with negative or zero changes. Weakness is applied on top of
 * each recompute, so it takes effect at the next Upd call after it is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuneyStats : MonoBehaviour
{
    //ХАРАКТЕРИСТИКИ
    public float health;
    public float maxHealth;
    public float mana;
    public float maxMana;
    public float manaRegen;
    public float MainDamage; //базовый урон
    public float damage;
    public float damageResist; //процент урона, проходящего сквозь броню
    public float magicResist; //процент магического урона, проходящего сквозь защиту
    public float Exp;
    /// <summary>
    /// 100 is used until a saved MaxExp replaces it in Start.
    /// </summary>
    public float maxExp = 100;
    public int level;
    public int gold;
    public bool Immun;
    public bool bossBattle;
    public bool bossRush;
    /// <summary>
    /// Running totals of every bonus passed in so far. A buff is removed by passing its negatives,
    /// so each removal must match an earlier addition.
    /// </summary>
    float damageBonus;
    float armorBonus;
    float magResBonus;
    float baseDamageResist;
    float baseMagicResist;

    //БАФФ
    public bool buff;
    public float buffDamage;
    public float buffArmor;
    public float buffMagResist;
    public float buffManaRegen;
    public float buffTime;
    public GameObject buffStatus;
    public Text buffStatusText;

    //ДЕБАФФЫ
    public bool poison;
    public float poisonDamagePercent;
    public bool cursed;
    public float cursedManaBurnPercent;
    public bool weakness;
    public float weaknessPercent;
    public bool shackling;
    public float debuffTime;
    public GameObject debuffStatus;
    public Text debuffStatusText;
    public Text debuffTextStatus;
    public Text poisonText;
    public Text cursedText;
    public Text weaknessText;
    public Text shacklingText;

    //ОБЪЕКТЫ
    public GameObject StatisticsScript;
    public GameObject nextRoomObjects;
    public GameObject MainWeapon;
    public GameObject AdditionalWeapon;
    public Text itemIndicator;

    //ОТКРЫТЫЕ ОПИСАНИЯ
    public GameObject EnquipmentOpenDesctiption;
    public GameObject ItemOpenDescription;
    public GameObject enemyOpenDescription;
    public GameObject forgeOpenDescription;
    public GameObject alchOpenDescription;
    public GameObject shopOpenDescription;

    void Start()
    {
        if (PlayerPrefs.HasKey("Gold"))
        {
            gold = PlayerPrefs.GetInt("Gold");
        }
        if (PlayerPrefs.HasKey("Exp"))
        {
            Exp = PlayerPrefs.GetFloat("Exp");
        }
        if (PlayerPrefs.HasKey("Level"))
        {
            level = PlayerPrefs.GetInt("Level");
        }
        if (PlayerPrefs.HasKey("MaxExp"))
        {
            maxExp = PlayerPrefs.GetFloat("MaxExp");
        }
        // The bases are taken from the values the fields hold when Start runs; an armorUpd or
        // magResUpd call before Start would work from bases of 0.
        baseDamageResist = damageResist;
        baseMagicResist = magicResist;
    }

    /// <summary>
    /// The buff runs down and is taken off at 0; a debuff runs down, poison drains health and a
    /// curse burns mana each second, and all end at 0; mana regenerates up to its maximum.
    /// </summary>
    void Update()
    {
        if (buff)
        {
            buffTime -= Time.deltaTime;
            if (buffTime <= 0)
            {
                buffOff();
            }
        }
        if (poison || cursed || weakness || shackling)
        {
            debuffTime -= Time.deltaTime;
            if (poison)
            {
                // With maxHealth 100 and poisonDamagePercent 5, poison removes 5 health a second,
                // or 0.1 in a 0.02 s frame.
                health -= maxHealth / 100 * poisonDamagePercent * Time.deltaTime;
            }
            if (cursed)
            {
                mana -= maxMana / 100 * cursedManaBurnPercent * Time.deltaTime;
                // Mana is floored at 0, so the curse cannot push it negative.
                if (mana < 0)
                {
                    mana = 0;
                }
            }
            // Passing true also hides the debuff status object.
            if (debuffTime <= 0)
            {
                debuffOff(true);
            }
        }
        // Regeneration runs only below the maximum and is capped there; mana 99.9 of 100 with
        // regen 10 over 0.02 s would reach 100.1 and is set to 100.
        if (mana < maxMana)
        {
            mana += manaRegen * Time.deltaTime;
            if (mana > maxMana)
            {
                mana = maxMana;
            }
        }
    }

    public void damageUpd(float a, float b, float c)
    {
        // With MainDamage 25 and a total bonus of 10, damage is 35; weakness 20 then gives 35 - 7
        // = 28. The bonus accumulates, but weakness is applied afresh on each call, so a call with
        // zeros reapplies it without stacking.
        damageBonus += a + b + c;
        damage = MainDamage + damageBonus;
        if (weakness)
        {
            damage -= damage / 100 * weaknessPercent;
        }
    }

    /// <summary>
    /// Armour lowers the percent of damage that gets through.
    /// </summary>
    public void armorUpd(float a, float b, float c)
    {
        armorBonus += a + b + c;
        // A bonus lowers damageResist because it is the share that gets through. For example, base
        // 50 with an armour bonus of 10 gives 40, and weakness 20 raises that by a fifth to 48.
        damageResist = baseDamageResist - armorBonus;
        if (weakness)
        {
            damageResist += damageResist / 100 * weaknessPercent;
        }
    }

    public void magResUpd(float a, float b, float c)
    {
        magResBonus += a + b + c;
        // Works like armour: base 30 with a bonus of 5 gives 25, and weakness 20 raises it to 30.
        magicResist = baseMagicResist - magResBonus;
        if (weakness)
        {
            magicResist += magicResist / 100 * weaknessPercent;
        }
    }

    public void buffOff()
    {
        // The buff's amounts are subtracted from the totals they were added to, so they must not
        // change while the buff is on, or a remainder is left behind.
        damageUpd(0, -buffDamage, 0);
        armorUpd(0, -buffArmor, 0);
        magResUpd(0, -buffMagResist, 0);
        // Mana regeneration is restored the same way, by taking back exactly buffManaRegen.
        manaRegen = manaRegen - buffManaRegen;
        buff = false;
        buffTime = 0;
        buffStatus.SetActive(false);
    }

    public void debuffOff(bool hideStatus = false)
    {
        if (shackling)
        {
            // Doubling restores the original speed only if shackling had halved it.
            GetComponent<GuneyController>().speed = GetComponent<GuneyController>().speed * 2;
        }
        poison = false;
        cursed = false;
        weakness = false;
        shackling = false;
        debuffTime = 0;
        // With weakness now cleared, UpdateStats recomputes damage and both resistances without
        // it.
        UpdateStats();
        if (hideStatus)
        {
            debuffStatus.SetActive(false);
        }
    }

    public void UpdateStats()
    {
        // Health and mana are clamped to their maximums before the recompute, for example after a
        // maximum drops.
        if (health > maxHealth)
        {
            health = maxHealth;
        }
        if (mana > maxMana)
        {
            mana = maxMana;
        }
        damageUpd(0, 0, 0);
        armorUpd(0, 0, 0);
        magResUpd(0, 0, 0);
    }

    public void itemIndic(string note, float size)
    {
        itemIndicator.text = note;
        // The font size is rounded to the nearest whole number; for example, 40.6 becomes 41.
        itemIndicator.fontSize = Mathf.RoundToInt(size);
    }
}
