/*
 * Keeps one kill counter per enemy kind in memory. Start loads the counters from PlayerPrefs, and
 * plusKills raises them one at a time. The id given to plusKills and the number in each
 * "enemy_N_kills" key follow the same numbering, 1 to 47; for example, id 8 reads enemy_8_kills
 * into hungryBoarKills. This class only reads those keys and never writes them.
 */
using UnityEngine;

/// <summary>
/// Kill counters of the bestiary, numbered by enemyID as EnemyStats.enemySave saves them.
/// </summary>
public class EnemyKills : MonoBehaviour
{
    /// <summary>
    /// The field order matches the id order used by Start and plusKills. A new enemy needs a field,
    /// a Start line and a case, all with the same number.
    /// </summary>
    public int crorosatyrKills;
    public int batkills;
    public int spikedDinosaurKills;
    public int killerFishKills;
    public int livingRoseKills;
    public int evilTulip;
    public int forestDragonKills;
    public int hungryBoarKills;
    public int TreantaurKills;
    public int demonSword;
    public int demonArcher;
    public int demonMage;
    public int soaringDemon;
    public int demonBomb;
    public int dogDemon;
    public int varmac;
    public int medusa;
    public int zing;
    public int moray;
    public int demon_merman;
    public int macropus;
    public int wingedDemon;
    public int goon;
    public int katsuro;
    public int grokor;
    public int snake;
    public int sorceress;
    public int batrider;
    public int stoneGolem;
    public int iceGun;
    public int scout;
    public int rider;
    public int archmage;
    public int dakhag;
    public int alchemist;
    public int sorcerer;
    public int knight;
    public int Robot;
    public int Jetpack;
    public int Aircraft;
    public int archdemon;
    public int shooter;
    public int darius;
    public int dariusGolem;
    public int garamon;
    public int spearman;
    public int mDragon;

    /// <summary>
    /// PlayerPrefs.GetInt gives 0 for a key never saved, so a fresh game starts every counter at
    /// zero. If plusKills runs on this object before Start, Start replaces that increment with the
    /// saved value.
    /// </summary>
    void Start()
    {
        crorosatyrKills = PlayerPrefs.GetInt("enemy_1_kills");
        batkills = PlayerPrefs.GetInt("enemy_2_kills");
        spikedDinosaurKills = PlayerPrefs.GetInt("enemy_3_kills");
        killerFishKills = PlayerPrefs.GetInt("enemy_4_kills");
        livingRoseKills = PlayerPrefs.GetInt("enemy_5_kills");
        evilTulip = PlayerPrefs.GetInt("enemy_6_kills");
        forestDragonKills = PlayerPrefs.GetInt("enemy_7_kills");
        // Id 8 is the hungry boar's counter, the one the example run prints after its boar with
        // enemyID 8 dies.
        hungryBoarKills = PlayerPrefs.GetInt("enemy_8_kills");
        TreantaurKills = PlayerPrefs.GetInt("enemy_9_kills");
        demonSword = PlayerPrefs.GetInt("enemy_10_kills");
        demonArcher = PlayerPrefs.GetInt("enemy_11_kills");
        demonMage = PlayerPrefs.GetInt("enemy_12_kills");
        soaringDemon = PlayerPrefs.GetInt("enemy_13_kills");
        demonBomb = PlayerPrefs.GetInt("enemy_14_kills");
        dogDemon = PlayerPrefs.GetInt("enemy_15_kills");
        varmac = PlayerPrefs.GetInt("enemy_16_kills");
        medusa = PlayerPrefs.GetInt("enemy_17_kills");
        zing = PlayerPrefs.GetInt("enemy_18_kills");
        moray = PlayerPrefs.GetInt("enemy_19_kills");
        demon_merman = PlayerPrefs.GetInt("enemy_20_kills");
        macropus = PlayerPrefs.GetInt("enemy_21_kills");
        wingedDemon = PlayerPrefs.GetInt("enemy_22_kills");
        goon = PlayerPrefs.GetInt("enemy_23_kills");
        katsuro = PlayerPrefs.GetInt("enemy_24_kills");
        grokor = PlayerPrefs.GetInt("enemy_25_kills");
        snake = PlayerPrefs.GetInt("enemy_26_kills");
        sorceress = PlayerPrefs.GetInt("enemy_27_kills");
        batrider = PlayerPrefs.GetInt("enemy_28_kills");
        stoneGolem = PlayerPrefs.GetInt("enemy_29_kills");
        iceGun = PlayerPrefs.GetInt("enemy_30_kills");
        scout = PlayerPrefs.GetInt("enemy_31_kills");
        rider = PlayerPrefs.GetInt("enemy_32_kills");
        archmage = PlayerPrefs.GetInt("enemy_33_kills");
        dakhag = PlayerPrefs.GetInt("enemy_34_kills");
        alchemist = PlayerPrefs.GetInt("enemy_35_kills");
        sorcerer = PlayerPrefs.GetInt("enemy_36_kills");
        knight = PlayerPrefs.GetInt("enemy_37_kills");
        Robot = PlayerPrefs.GetInt("enemy_38_kills");
        Jetpack = PlayerPrefs.GetInt("enemy_39_kills");
        Aircraft = PlayerPrefs.GetInt("enemy_40_kills");
        archdemon = PlayerPrefs.GetInt("enemy_41_kills");
        shooter = PlayerPrefs.GetInt("enemy_42_kills");
        darius = PlayerPrefs.GetInt("enemy_43_kills");
        dariusGolem = PlayerPrefs.GetInt("enemy_44_kills");
        garamon = PlayerPrefs.GetInt("enemy_45_kills");
        spearman = PlayerPrefs.GetInt("enemy_46_kills");
        // 47 is the last id that both Start and plusKills know.
        mDragon = PlayerPrefs.GetInt("enemy_47_kills");
    }

    /// <summary>
    /// Adds one to the counter whose case matches id. An id outside 1 to 47, such as 0 or 48,
    /// matches no case and changes nothing. Repeated calls each add one, so one death reported
    /// twice counts twice.
    /// </summary>
    public void plusKills(int id)
    {
        // Each case adds exactly one, so a counter would need more than 2,147,483,647 kills to
        // overflow.
        switch (id)
        {
            case 1: crorosatyrKills++; break;
            case 2: batkills++; break;
            case 3: spikedDinosaurKills++; break;
            case 4: killerFishKills++; break;
            case 5: livingRoseKills++; break;
            case 6: evilTulip++; break;
            case 7: forestDragonKills++; break;
            case 8: hungryBoarKills++; break;
            case 9: TreantaurKills++; break;
            case 10: demonSword++; break;
            case 11: demonArcher++; break;
            case 12: demonMage++; break;
            case 13: soaringDemon++; break;
            case 14: demonBomb++; break;
            case 15: dogDemon++; break;
            case 16: varmac++; break;
            case 17: medusa++; break;
            case 18: zing++; break;
            case 19: moray++; break;
            case 20: demon_merman++; break;
            case 21: macropus++; break;
            case 22: wingedDemon++; break;
            case 23: goon++; break;
            case 24: katsuro++; break;
            case 25: grokor++; break;
            case 26: snake++; break;
            case 27: sorceress++; break;
            case 28: batrider++; break;
            case 29: stoneGolem++; break;
            case 30: iceGun++; break;
            case 31: scout++; break;
            case 32: rider++; break;
            case 33: archmage++; break;
            case 34: dakhag++; break;
            case 35: alchemist++; break;
            case 36: sorcerer++; break;
            case 37: knight++; break;
            case 38: Robot++; break;
            case 39: Jetpack++; break;
            case 40: Aircraft++; break;
            case 41: archdemon++; break;
            case 42: shooter++; break;
            case 43: darius++; break;
            case 44: dariusGolem++; break;
            case 45: garamon++; break;
            case 46: spearman++; break;
            case 47: mDragon++; break;
        }
    }
}
