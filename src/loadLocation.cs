/*
 * Drives a menu screen. Start fills in gold, level, experience, last location name and play time
 * from PlayerPrefs, and subscribes to the purchaseManager purchase events. A non-consumable
 * purchase stores an ad-removal flag, and a consumable one adds bought gold to both Gold and
 * DonGold. Buttons call the public methods to continue from the saved scene, start a new game,
 * quit, change quality or open external pages. NEWGAME wipes PlayerPrefs but carries over the
 * sound, music, boss-rush and ad-removal settings and the bought gold.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;

public class loadLocation : MonoBehaviour
{
    public Text goldText;
    public Text levelText;
    public Text expText;
    public Text locText;
    public Text timeText;
    public Button remAdButton;
    string h;
    string m;
    string s;
    void Start()
    {
        purchaseManager.OnPurchaseNonConsumable += PurchaseManager_OnPurchaseNonConsumable;
        purchaseManager.OnPurchaseConsumable += PurchaseManager_OnPurchaseConsumable;
        // Ad removal depends on whether RemAd exists, not on its value.
        if (PlayerPrefs.HasKey("RemAd"))
        {
            remAdButton.interactable = false;
        }
        if (PlayerPrefs.HasKey("Gold"))
        {
            goldText.text = "" + PlayerPrefs.GetInt("Gold");
        }
        else
            goldText.text = "0";

        if (PlayerPrefs.HasKey("Level"))
        {
            levelText.text = "" + PlayerPrefs.GetInt("Level");
        }
        else
            levelText.text = "0";

        if (PlayerPrefs.HasKey("Exp"))
        {
            // Experience shows as saved Exp / MaxExp floats; without Exp it falls back to 0/100.
            expText.text = PlayerPrefs.GetFloat("Exp") + "/" + PlayerPrefs.GetFloat("MaxExp");
        }
        else
            expText.text = "0/100";

        // LoadScene holds a scene index. Indices 1 through 9 each map to a localized location
        // name, any other saved value leaves locText unchanged, and with no saved scene the name
        // for index 1 is shown.
        if (PlayerPrefs.HasKey("LoadScene"))
        {
            if(PlayerPrefs.GetInt("LoadScene") == 1)
            {
                if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                {
                    locText.text = "Каменные вершины";
                }
                else
                    locText.text = "Stone tops";
            }
            if (PlayerPrefs.GetInt("LoadScene") == 2)
            {
                if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                {
                    locText.text = "Убежище";
                }
                else
                    locText.text = "Shelter";
            }
            if (PlayerPrefs.GetInt("LoadScene") == 3)
            {
                if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                {
                    locText.text = "Живой лес";
                }
                else
                    locText.text = "Live forest";
            }
            if (PlayerPrefs.GetInt("LoadScene") == 4)
            {
                if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                {
                    locText.text = "Порт";
                }
                else
                    locText.text = "Port";
            }
            if (PlayerPrefs.GetInt("LoadScene") == 5)
            {
                if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                {
                    locText.text = "Замок демонов";
                }
                else
                    locText.text = "Castle of demons";
            }
            if (PlayerPrefs.GetInt("LoadScene") == 6)
            {
                if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                {
                    locText.text = "Холмы";
                }
                else
                    locText.text = "Hills";
            }
            if (PlayerPrefs.GetInt("LoadScene") == 7)
            {
                if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                {
                    locText.text = "Зимняя зона";
                }
                else
                    locText.text = "Winter zone";
            }
            if (PlayerPrefs.GetInt("LoadScene") == 8)
            {
                if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                {
                    locText.text = "Пустыня";
                }
                else
                    locText.text = "Desert";
            }
            if (PlayerPrefs.GetInt("LoadScene") == 9)
            {
                if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                {
                    locText.text = "Вулканическая зона";
                }
                else
                    locText.text = "Volcanic zone";
            }
        }
        else
        {
            if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
            {
                locText.text = "Каменные вершины";
            }
            else
                locText.text = "Stone tops";
        }
        // Time1, Time2 and Time3 are rounded and zero-padded below 10; for example, 1.6, 5 and
        // 42.3 become 02 : 05 : 42. Only Time1 is checked for presence.
        if (PlayerPrefs.HasKey("Time1"))
        {
            if (Mathf.RoundToInt(PlayerPrefs.GetFloat("Time1")) < 10)
            {
                h = "0" + Mathf.RoundToInt(PlayerPrefs.GetFloat("Time1"));
            }
            else
                h = "" + Mathf.RoundToInt(PlayerPrefs.GetFloat("Time1"));

            if (Mathf.RoundToInt(PlayerPrefs.GetFloat("Time2")) < 10)
            {
                m = "0" + Mathf.RoundToInt(PlayerPrefs.GetFloat("Time2"));
            }
            else
                m = "" + Mathf.RoundToInt(PlayerPrefs.GetFloat("Time2"));

            if (Mathf.RoundToInt(PlayerPrefs.GetFloat("Time3")) < 10)
            {
                s = "0" + Mathf.RoundToInt(PlayerPrefs.GetFloat("Time3"));
            }
            else
                s = "" + Mathf.RoundToInt(PlayerPrefs.GetFloat("Time3"));

            timeText.text = h + " : " + m + " : " + s;
        }
        else
            timeText.text = "0 : 00 : 00";
    }
    private void PurchaseManager_OnPurchaseNonConsumable(PurchaseEventArgs args)
    {
        // Unity's bool conversion is false once this component is destroyed, so an event raised
        // after the menu is gone returns before it touches remAdButton.
        if (!this)
            return;
        Debug.Log("NonCons: " + args.purchasedProduct.definition.id);
        // Any non-consumable purchase sets RemAd, whatever the product id.
        PlayerPrefs.SetInt("RemAd", 1);
        remAdButton.interactable = false;
        PlayerPrefs.Save();
    }
    private void PurchaseManager_OnPurchaseConsumable(PurchaseEventArgs args)
    {
        if (!this)
            return;
        // gold_1 adds 100000 and gold_2 adds 300000 to both DonGold and Gold. Other ids change
        // nothing before the Save call.
        if (args.purchasedProduct.definition.id == "gold_1")
        {
            // DonGold keeps the running total of bought gold so that NEWGAME can restore it.
            int DonGold = PlayerPrefs.GetInt("DonGold");
            DonGold = DonGold + 100000;
            PlayerPrefs.SetInt("DonGold", DonGold);
            int gold = PlayerPrefs.GetInt("Gold");
            gold = gold + 100000;
            PlayerPrefs.SetInt("Gold", gold);
            goldText.text = "" + PlayerPrefs.GetInt("Gold");
            Debug.Log(PlayerPrefs.GetInt("Gold"));
        }
        if (args.purchasedProduct.definition.id == "gold_2")
        {
            int DonGold = PlayerPrefs.GetInt("DonGold");
            DonGold = DonGold + 300000;
            PlayerPrefs.SetInt("DonGold", DonGold);
            int gold = PlayerPrefs.GetInt("Gold");
            gold = gold + 300000;
            PlayerPrefs.SetInt("Gold", gold);
            goldText.text = "" + PlayerPrefs.GetInt("Gold");
            Debug.Log(PlayerPrefs.GetInt("Gold"));
        }

        PlayerPrefs.Save();
    }
    public void loadLoc()
    {
        // A saved LoadScene index is loaded directly; without one, Prolog is set to 0 and scene 1
        // is loaded.
        if (PlayerPrefs.HasKey("LoadScene"))
        {
            SceneManager.LoadScene(PlayerPrefs.GetInt("LoadScene"));
        }
        if (!PlayerPrefs.HasKey("LoadScene"))
        {
            PlayerPrefs.SetInt("Prolog", 0);
            SceneManager.LoadScene(1);
        }
    }
    /// <summary>
    /// Application.Quit has no effect inside the editor.
    /// </summary>
    public void q()
    {
        Application.Quit();
    }

    /// <summary>
    /// Quality indices follow the order of levels in the project's quality settings: 1 here and 0
    /// for LowQuality.
    /// </summary>
    public void DefaultQuality()
    {
        QualitySettings.SetQualityLevel(1);
    }
    public void LowQuality()
    {
        QualitySettings.SetQualityLevel(0);
    }
    /// <summary>
    /// This and the other link methods only hand a fixed address to Application.OpenURL.
    /// </summary>
    public void moreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
    }
    public void privPolic()
    {
        Application.OpenURL("https://www.freeprivacypolicy.com/privacy/view/PRIVACY_POLICY_ID");
    }
    public void NEWGAME()
	{
	// Settings worth keeping are read into locals before DeleteAll and written back after it,
	// because DeleteAll clears every key, including these.
	bool sound = true;
	bool music = true;
	bool bossRush = false;
	int donGold = PlayerPrefs.GetInt("DonGold");
	bool RemAdState = false;
	if (PlayerPrefs.HasKey("RemAd")){
	    RemAdState = true;
	}
	// GetInt returns 0 for a missing key, so an absent sound or music entry is also written back
	// as 0.
	if (PlayerPrefs.GetInt("sound") == 0){
		sound = false;
	}
	if (PlayerPrefs.GetInt("music") == 0){
		music = false;
	}
	if (PlayerPrefs.GetInt("BossRush") == 1)
	{
            bossRush = true;
	}
        PlayerPrefs.DeleteAll();
	if (!sound){
		PlayerPrefs.SetInt("sound", 0);
	}
	if (!music){
		PlayerPrefs.SetInt("music", 0);
	}
	if (bossRush)
	{
            PlayerPrefs.SetInt("BossRush", 1);
	}
	if (RemAdState){
	    PlayerPrefs.SetInt("RemAd", 1);
	}
        PlayerPrefs.SetInt("DonGold", donGold);
	// Gold restarts at the bought total, so purchased gold survives a new game, and then scene 0
	// is loaded.
	PlayerPrefs.SetInt("Gold", donGold);
        SceneManager.LoadScene(0);
    }
    public void vk()
    {
        Application.OpenURL("https://vk.com/samplestudio");
    }
    public void yt()
    {
        Application.OpenURL("https://www.youtube.com/channel/YOUTUBE_CHANNEL_ID");
    }
}
