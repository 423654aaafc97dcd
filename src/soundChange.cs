/*
 * Restores and toggles the mute state of sound and music. Awake applies the saved values, treating
 * a missing key as on, and resets Time.timeScale to 1. Each toggle writes 1 or 0 to PlayerPrefs,
 * mutes or unmutes the AudioSource on this object (sound) or on musicObj (music), swaps the paired
 * on and off indicator objects, and saves at once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class soundChange : MonoBehaviour
{
    private void Awake()
    {
        if (!PlayerPrefs.HasKey("sound"))
        {
            soundOn();
        }
        // A saved value other than 0 triggers neither call, so the indicators keep whatever state
        // the scene gave them.
        if (PlayerPrefs.HasKey("sound") && PlayerPrefs.GetInt("sound") == 0)
        {
            soundOff();
        }
        if (!PlayerPrefs.HasKey("music"))
        {
            musicOn();
        }
        if (PlayerPrefs.HasKey("music") && PlayerPrefs.GetInt("music") == 0)
        {
            musicOff();
        }
        PlayerPrefs.Save();
        // Time.timeScale is set to 1 whenever this component wakes, whatever value was in effect
        // before.
        Time.timeScale = 1;
    }

    public GameObject musicObj;

    public GameObject soundTrue;
    public GameObject soundFalse;

    public GameObject musicTrue;
    public GameObject musicFalse;
    public void soundOff()
    {
        PlayerPrefs.SetInt("sound", 0);
        GetComponent<AudioSource>().mute = true;
        soundTrue.SetActive(false);
        soundFalse.SetActive(true);
        PlayerPrefs.Save();
    }
    public void soundOn()
    {
        PlayerPrefs.SetInt("sound", 1);
        GetComponent<AudioSource>().mute = false;
        soundTrue.SetActive(true);
        soundFalse.SetActive(false);
        PlayerPrefs.Save();
    }
    public void musicOff()
    {
        PlayerPrefs.SetInt("music", 0);
        musicObj.GetComponent<AudioSource>().mute = true;
        musicTrue.SetActive(false);
        musicFalse.SetActive(true);
        PlayerPrefs.Save();
    }
    public void musicOn()
    {
        PlayerPrefs.SetInt("music", 1);
        musicObj.GetComponent<AudioSource>().mute = false;
        musicTrue.SetActive(true);
        musicFalse.SetActive(false);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Uses the same quality indices as loadLocation: 1 here and 0 in LowQuality.
    /// </summary>
    public void DefaultQuality()
    {
        QualitySettings.SetQualityLevel(1);
    }
    public void LowQuality()
    {
        QualitySettings.SetQualityLevel(0);
    }
}
