/*
 * Checks that bestiary progress survives a save and a fresh scene. A first boar scene records a
 * find, a resist value, a trophy page and kills, and a save point writes them to PlayerPrefs. A
 * second boar built from scratch must then read them back. The constructor resets the world for
 * each test, and Boar runs one frame so the enemy's startup has already happened.
 */
using UnityEngine;
using Xunit;

public class BestiaryTests
{
    public BestiaryTests() { World.Reset(); }

    static EnemyStats Boar(out GameObject hero)
    {
        hero = World.Hero();
        EnemyStats es = World.Enemy(hero, "Boar", 8).GetComponent<EnemyStats>();
        World.Frames(1);
        return es;
    }

    [Fact]
    public void Bestiary_saved_at_a_save_point_comes_back_in_a_new_scene()
    {
        EnemyStats es = Boar(out GameObject hero);
        Assert.False(es.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen);
        es.ResistCol = 150f;
        hero.GetComponent<GuneyController>().attack = true;
        GameObject sword = World.New("Sword", "Weapon");
        sword.AddComponent<BoxCollider2D>();
        sword.AddComponent<Weapon>();
        World.Touch(es.gameObject, "OnTriggerEnter2D", sword);
        hero.GetComponent<EnemyKills>().plusKills(8);
        hero.GetComponent<EnemyKills>().plusKills(8);
        hero.GetComponent<EnemyKills>().plusKills(9);
        es.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        es.trophyText.GetComponent<EnemyBestiary>().IsOpen = true;
        SavePoint point = World.New("SavePoint").AddComponent<SavePoint>();
        point.Guney = hero;
        point.save();
        // Both kills of id 8 are saved, but the single id 9 kill is not. Only pages set open get
        // keys, so the trophy page, the collision resist text and its value are written, while
        // nothing is written for the untouched rub resist.
        Assert.Equal((1, 2, 1, 150f), (PlayerPrefs.GetInt("Boar"), PlayerPrefs.GetInt("enemy_8_kills"), PlayerPrefs.GetInt("BoartrophyText"), PlayerPrefs.GetFloat("BoarResistColTextP")));
        Assert.False(PlayerPrefs.HasKey("enemy_9_kills") || PlayerPrefs.HasKey("BoartrophyTextP") || PlayerPrefs.HasKey("BoarResistRubText"));

        Object.Destroy(hero);
        Object.Destroy(es.gameObject);
        es = Boar(out hero);
        Assert.Equal((2, 0), (hero.GetComponent<EnemyKills>().hungryBoarKills, hero.GetComponent<EnemyKills>().TreantaurKills));
        EnemyBestiary button = es.bestiaryButton.GetComponent<EnemyBestiary>();
        Assert.True(button.IsOpen);
        // The loaded page already reads as open, but the button stays disabled until enemyLoad
        // runs.
        Assert.False(es.bestiaryButton.interactable);
        es.enemyLoad();
        Assert.True(es.bestiaryButton.interactable);
        Assert.Equal(("BoarEN", "150%", "trophyTextEN", ""), (button.buttonText.text, es.ResistColText.text, es.trophyText.text, es.ResistRubText.text));
        Assert.False(es.ResistRubText.GetComponent<EnemyBestiary>().IsOpen);
        // With Belarusian as the system language, the texts are expected to switch to their RU
        // variants, while the resist percentage stays the same.
        Application.systemLanguage = SystemLanguage.Belarusian;
        es.enemyLoad();
        Assert.Equal(("BoarRU", "150%", "trophyTextRU"), (button.buttonText.text, es.ResistColText.text, es.trophyText.text));
    }
}
