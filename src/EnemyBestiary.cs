using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One entry of the bestiary (a button or a text), saved under stateName.
/// </summary>
public class EnemyBestiary : MonoBehaviour
{
    public string stateName;
    public bool IsOpen;
    public string stateText;
    public string EngStateText;
    public Text buttonText;

    /// <summary>
    /// A saved entry opens again: a button becomes pressable with its name, a text shows its saved
    /// percent or else its own text.
    /// </summary>
    public void loadBedstiary()
    {
        if (PlayerPrefs.HasKey(stateName))
        {
            IsOpen = true;
            string state = EngStateText;
            if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
            {
                state = stateText;
            }
            if (GetComponent<Button>())
            {
                GetComponent<Button>().interactable = true;
                buttonText.text = state;
            }
            if (GetComponent<Text>())
            {
                if (PlayerPrefs.HasKey(stateName + "P"))
                {
                    GetComponent<Text>().text = PlayerPrefs.GetFloat(stateName + "P") + "%";
                }
                else
                {
                    GetComponent<Text>().text = state;
                }
            }
        }
    }
}
