/*
 * Tests the small trigger scripts: the secret, sneak and sign zones, the looping sound, the
 * self-destroying link, the English text swap and the settings switches. Each test builds objects
 * through World, runs frames and sends trigger messages by hand, then reads back what the scripts
 * changed on the hero, the animator, the audio, PlayerPrefs or QualitySettings. The constructor
 * gives every test a fresh scene and a new hero, so no state is carried from one test to the next.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SmallTriggersTests
{
    readonly GameObject hero;
    /// <summary>
    /// xUnit builds a new instance for each test, so Reset clears the scene, prefs and language
    /// before each hero is made.
    /// </summary>
    public SmallTriggersTests() { World.Reset(); hero = World.Hero(); }

    /// <summary>
    /// The collider matters when the zone is the one touching, as the boar is, because World.Touch
    /// hands over the toucher's Collider2D.
    /// </summary>
    static GameObject Zone(string name, string tag = "Untagged")
    {
        GameObject go = World.New(name, tag);
        go.AddComponent<BoxCollider2D>();
        return go;
    }

    [Fact]
    public void Secret_sneak_zone_and_sign_answer_the_hero_only()
    {
        // One frame runs before the hero's components are read, so they have had their first
        // frame.
        World.Frames(1);
        Statistics statistics = hero.GetComponent<GuneyStats>().StatisticsScript.GetComponent<Statistics>();
        GuneyController guney = hero.GetComponent<GuneyController>();
        GameObject secret = Zone("Secret"), sneak = Zone("Bushes"), sign = Zone("Sign"), boar = Zone("Boar", "Enemy");
        secret.AddComponent<secretFound>().secretID = 3;
        sneak.AddComponent<SneakZone>().Guney = hero;
        Animator ui = World.New("SignText").AddComponent<Animator>();
        sign.AddComponent<enableUI>().ui = ui.gameObject;

        // The boar is tagged Enemy and touches first, and its exits below come before the asserts,
        // so those asserts also prove that non-hero touches change nothing.
        World.Touch(secret, "OnTriggerEnter2D", boar);
        World.Touch(secret, "OnTriggerEnter2D", hero);
        World.Touch(sneak, "OnTriggerStay2D", hero);
        World.Touch(sign, "OnTriggerEnter2D", hero);
        World.Touch(sneak, "OnTriggerExit2D", boar);
        World.Touch(sign, "OnTriggerExit2D", boar);
        Assert.Equal(1, statistics.SecretsFound);
        Assert.True(guney.sneakZone && guney.sneak);
        Assert.True(ui.GetBool("UnHide"));
        Assert.False(ui.GetBool("Hide"));

        // A second hero entry must not count the same secret again; SecretsFound stays at 1.
        World.Touch(secret, "OnTriggerEnter2D", hero);
        World.Touch(sneak, "OnTriggerExit2D", hero);
        World.Touch(sign, "OnTriggerExit2D", hero);
        Assert.Equal(1, statistics.SecretsFound);
        Assert.False(guney.sneakZone || guney.sneak);
        Assert.False(ui.GetBool("UnHide"));
        Assert.True(ui.GetBool("Hide"));
    }

    [Fact]
    public void Sound_cycle_plays_at_start_and_each_cycle_and_a_link_destroys_only_itself()
    {
        SoundCycle cycle = World.New("Waterfall").AddComponent<SoundCycle>();
        cycle.Guney = hero;
        cycle.sound = World.Clip("water");
        cycle.soundCycle = 0.1f;
        // The test reads this same reference after later frames and expects it to grow.
        var played = hero.GetComponent<AudioSource>().playedOnce;
        // At 0.02 s a frame, the first play comes in frame one. Five frames (0.10 s) still give
        // one play. Seven frames (0.14 s) give two, once the 0.1 s cycle has passed.
        World.Frames(1);
        Assert.Single(played);
        World.Frames(4);
        Assert.Single(played);
        World.Frames(2);
        Assert.Equal(new[] { cycle.sound, cycle.sound }, played);

        GameObject sphere = World.New("Sphere");
        GameObject look = World.New("SphereLook", "Untagged", sphere.transform);
        look.AddComponent<linkToScripts>().enemyScript = World.New("SphereMissile", "Untagged", sphere.transform);
        look.SendMessage("destr");
        // A destroyed Unity object converts to false. The parent and the sibling it links to must
        // still convert to true.
        Assert.False(look);
        Assert.True(sphere && look.GetComponent<linkToScripts>().enemyScript);
    }

    [Fact]
    public void English_text_replaces_the_scene_text_unless_russian_ukrainian_or_belarusian()
    {
        // Each pass makes its own Text, so objects left from earlier passes do not affect its
        // check.
        foreach (SystemLanguage language in new[] { SystemLanguage.English, SystemLanguage.Russian, SystemLanguage.Ukrainian, SystemLanguage.Belarusian })
        {
            Application.systemLanguage = language;
            Text text = World.Text("SignText");
            text.text = "Привет";
            text.gameObject.AddComponent<EnglishText>().englishText = "Hello";
            World.Frames(1);
            Assert.Equal(language == SystemLanguage.English ? "Hello" : "Привет", text.text);
        }
    }

    /// <summary>
    /// The menu's own AudioSource is the sound source, and musicObj's AudioSource is the music. The
    /// four objects are the on and off indicators.
    /// </summary>
    static soundChange Switches()
    {
        GameObject menu = World.New("Settings");
        menu.AddComponent<AudioSource>();
        soundChange s = menu.AddComponent<soundChange>();
        s.musicObj = World.New("Music");
        s.musicObj.AddComponent<AudioSource>();
        s.soundTrue = World.New("soundOn");
        s.soundFalse = World.New("soundOff");
        s.musicTrue = World.New("musicOn");
        s.musicFalse = World.New("musicOff");
        return s;
    }

    /// <summary>
    /// Order: sound on, sound off, music on, music off.
    /// </summary>
    static bool[] Shown(soundChange s)
    {
        return new[] { s.soundTrue.activeSelf, s.soundFalse.activeSelf, s.musicTrue.activeSelf, s.musicFalse.activeSelf };
    }

    [Fact]
    public void Switches_turn_sound_music_and_quality_and_the_next_scene_wakes_as_saved()
    {
        // timeScale and both mutes start wrong, so the first frame must reset them and save 1 for
        // sound and music into the empty prefs.
        Time.timeScale = 0f;
        soundChange s = Switches();
        AudioSource sound = s.GetComponent<AudioSource>(), music = s.musicObj.GetComponent<AudioSource>();
        sound.mute = music.mute = true;
        World.Frames(1);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.False(sound.mute || music.mute);
        Assert.Equal(new[] { true, false, true, false }, Shown(s));

        s.soundOff();
        s.musicOff();
        s.LowQuality();
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        s.DefaultQuality();
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        // A second menu is built after the off state was saved and stands for the next scene.
        // After its first frame it must wake muted, like the first menu.
        soundChange next = Switches();
        World.Frames(1);
        foreach (soundChange c in new[] { s, next })
        {
            Assert.True(c.GetComponent<AudioSource>().mute && c.musicObj.GetComponent<AudioSource>().mute);
            Assert.Equal(new[] { false, true, false, true }, Shown(c));
        }
    }
}
