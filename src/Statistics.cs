/*
 * Keeps play statistics and total play time. Start loads them from PlayerPrefs, Update advances
 * the clock each frame, UpdateStats writes them into the UI Text fields as plain counts or
 * count/total, and saveStatistics writes them back. Keys match between load and save except for
 * two fields. Map loads as the sum of nine per-location loc_N_allMap values but saves to Stat_5.
 * StudiedBooks is neither loaded nor saved here. The clock is three floats, and only seconds
 * carries a fraction.
 */
using UnityEngine;
using UnityEngine.UI;


public class Statistics : MonoBehaviour
{
    // СТАТИСТИКА
    // количество убитых противников
    public int EnemiesKilled;
    public Text TextEnemiesKilled;
    //количество обнаруженных противников
    public int EnemiesFound;
    public Text TextEnemiesFound;
    //количество убитых боссов
    public int BossesKilled;
    public Text TextBossesKilled;
    //процент исследования каждой локации
    public int Map;
    public Text TextMap;
    //собранное количество денег
    public int GoldEarned;
    public Text TextGoldEarned;
    //открытое снаряжение
    public int EquipmentsOpen;
    public Text TextEquipmentsOpen;
    // выбивания снаряжения
    public int EquipmentsDropped;
    public Text TextEquipmentsDropped;
    //открытые предметы
    public int ItemsOpen;
    public Text TextItemsOpen;
    //выбитые предметы
    public int ItemsDropped;
    public Text TextItemsDropped;
    //изученные навыки
    public int SkillsStudied;
    public Text TextSkillsStudied;
    //выполненные квесты
    public int QuestsCompleted;
    public Text TextQuestsCompleted;
    //уничтоженные декорации
    public int DecorationBroken;
    public Text TextDecorationBroken;
    //найденные секреты
    public int SecretsFound;
    public Text TextSecretsFound;
    //изучение книжить
    public int StudiedBooks;
    public Text TextStudiedBooks;
    //улучшение материбля
    public int FamiliarsUpgraded;
    public Text TextFamiliarsUpgraded;    
    //изучение лаборатории для создания зелий
    public int MakingPotions;
    public Text TextMakingPotions;
    //изучение кузничной
    public int MakingWeapons;
    public Text TextMakingWeapons;
    //ВРЕМЯ ИГРЫ
    public Text timeText;
    /// <summary>
    /// hours and minutes only change in whole steps in Update, so they stay whole numbers as long
    /// as the loaded values were.
    /// </summary>
    public float hours;
    public float minutes;
    public float seconds;
    /// <summary>
    /// Two-digit, zero-padded pieces that UpdateStats builds and joins into timeText.
    /// </summary>
    private string h,m,s;

    void Start() {
        //ПРИСВОЕНИЕ ДОСТИЖЕНИЙ
        EnemiesKilled = PlayerPrefs.GetInt("Stat_2");
        EnemiesFound = PlayerPrefs.GetInt("Stat_3");
        BossesKilled = PlayerPrefs.GetInt("Stat_4");
        // The nine location values are summed, and UpdateStats displays the total against 9.
        Map = PlayerPrefs.GetInt("loc_1_allMap") + PlayerPrefs.GetInt("loc_2_allMap") + PlayerPrefs.GetInt("loc_3_allMap") + PlayerPrefs.GetInt("loc_4_allMap") + PlayerPrefs.GetInt("loc_5_allMap") + PlayerPrefs.GetInt("loc_6_allMap") + PlayerPrefs.GetInt("loc_7_allMap") + PlayerPrefs.GetInt("loc_8_allMap") + PlayerPrefs.GetInt("loc_9_allMap");
        GoldEarned = PlayerPrefs.GetInt("Stat_6");
        EquipmentsOpen = PlayerPrefs.GetInt("Stat_7");
        EquipmentsDropped = PlayerPrefs.GetInt("Stat_8");
        ItemsOpen = PlayerPrefs.GetInt("Stat_9");
        ItemsDropped = PlayerPrefs.GetInt("Stat_10");
        SkillsStudied = PlayerPrefs.GetInt("Stat_11");
        QuestsCompleted = PlayerPrefs.GetInt("Stat_12");
        DecorationBroken = PlayerPrefs.GetInt("Stat_13");
        SecretsFound = PlayerPrefs.GetInt("Stat_14");
        FamiliarsUpgraded = PlayerPrefs.GetInt("Stat_16");
        MakingPotions = PlayerPrefs.GetInt("Stat_17");
        MakingWeapons = PlayerPrefs.GetInt("Stat_18");
        // Missing keys read as 0, so a fresh profile starts every counter and the clock at zero.
        hours = PlayerPrefs.GetFloat("Time1");
        minutes = PlayerPrefs.GetFloat("Time2");
        seconds = PlayerPrefs.GetFloat("Time3");
    }

    void Update() {
        //ОБНОВЛЕНИЕ ТАЙМЕРА
        seconds += Time.deltaTime;
        // On rollover seconds resets to exactly 0 and drops the overshoot. For example, 59.98 plus
        // 0.05 gives 60.03, which becomes 0 and loses 0.03.
        if (seconds >= 60) {
            seconds = 0;
            minutes++;
        }
        // Checked right after the seconds rollover, so 59:59.99 rolls over to the next hour within
        // a single Update.
        if (minutes >= 60) {
            minutes = 0;
            hours++;
        }
    }

    //ОБНОВЛЕНИЕ ДОСТИЖЕНИЙ
    public void UpdateStats() {
        // RoundToInt rounds rather than truncates, with halves going to even. Seconds 59.6
        // displays as 60, and 9.5 rounds to 10, so it gets no leading zero.
        if (Mathf.RoundToInt(hours) < 10) {
            h = "0" + Mathf.RoundToInt(hours);
        }
        else {
            h = "" + Mathf.RoundToInt(hours);
        }
        if (Mathf.RoundToInt(minutes) < 10) {
            m = "0" + Mathf.RoundToInt(minutes);
        }
        else {
            m = "" + Mathf.RoundToInt(minutes);
        }
        if (Mathf.RoundToInt(seconds) < 10) {
            s = "0" + Mathf.RoundToInt(seconds);
        }
        else {
            s = "" + Mathf.RoundToInt(seconds);
        }
        // Example: hours 1, minutes 5 and seconds 7.2 display as 01 : 05 : 07.
        timeText.text = h + " : " + m + " : " + s;
        TextEnemiesKilled.text = "" + EnemiesKilled;
        // Some counters get a fixed total appended. For example, 12 enemies found displays as
        // 12/47.
        TextEnemiesFound.text = "" + EnemiesFound + "/47";
        TextBossesKilled.text = "" + BossesKilled + "/11";
        TextMap.text = "" + Map + "/9";
        TextGoldEarned.text = ""+GoldEarned;
        TextEquipmentsOpen.text = ""+EquipmentsOpen + "/92";
        TextEquipmentsDropped.text = "" + EquipmentsDropped;
        TextItemsOpen.text = ""+ItemsOpen + "/49";
        TextItemsDropped.text = "" + ItemsDropped;
        TextSkillsStudied.text = "" + SkillsStudied + "/5";
        TextQuestsCompleted.text = "" + QuestsCompleted + "/11";
        TextDecorationBroken.text = "" + DecorationBroken;
        TextSecretsFound.text = ""+SecretsFound;
        TextStudiedBooks.text = ""+StudiedBooks + "/7";
        TextFamiliarsUpgraded.text = ""+FamiliarsUpgraded + "/4";
        TextMakingPotions.text = ""+MakingPotions;
        TextMakingWeapons.text = "" + MakingWeapons;
    }

    //СОХРАНЕНИЕ ДОСТИЖЕНИЙ
    public void saveStatistics() {
        // Time is stored as floats, so fractional seconds survive a save and reload.
        PlayerPrefs.SetFloat("Time1", hours);
        PlayerPrefs.SetFloat("Time2", minutes);
        PlayerPrefs.SetFloat("Time3", seconds);
        PlayerPrefs.SetInt("Stat_2", EnemiesKilled);
        PlayerPrefs.SetInt("Stat_3", EnemiesFound);
        PlayerPrefs.SetInt("Stat_4", BossesKilled);
        // Start rebuilds Map from the loc_N_allMap keys rather than reading Stat_5, so the value
        // saved here never feeds back into Map.
        PlayerPrefs.SetInt("Stat_5", Map);
        PlayerPrefs.SetInt("Stat_6", GoldEarned);
        PlayerPrefs.SetInt("Stat_7", EquipmentsOpen);
        PlayerPrefs.SetInt("Stat_8", EquipmentsDropped);
        PlayerPrefs.SetInt("Stat_9", ItemsOpen);
        PlayerPrefs.SetInt("Stat_10", ItemsDropped);
        PlayerPrefs.SetInt("Stat_11", SkillsStudied);
        PlayerPrefs.SetInt("Stat_12", QuestsCompleted);
        PlayerPrefs.SetInt("Stat_13", DecorationBroken);
        PlayerPrefs.SetInt("Stat_14", SecretsFound);
        PlayerPrefs.SetInt("Stat_16", FamiliarsUpgraded);
        PlayerPrefs.SetInt("Stat_17", MakingPotions);
        PlayerPrefs.SetInt("Stat_18", MakingWeapons);
    }
}
