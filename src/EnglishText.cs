/*
 * Replaces the attached Text's content with englishText unless the system language is Russian,
 * Ukrainian or Belarusian, in which case the existing text stays.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EnglishText : MonoBehaviour
{
    //ТЕКСТ НА АНГЛИЙСКОМ (подставляется, если язык системы не русский, украинский или белорусский)
    [TextArea]
    public string englishText;
    private bool one;


    void Start() {
        // one is only set once the text has been replaced, so Start does nothing if translate
        // already ran successfully.
        if (!one) {
            translate();
        }
    }

    public void translate() {
        if (Application.systemLanguage != SystemLanguage.Russian && Application.systemLanguage != SystemLanguage.Ukrainian && Application.systemLanguage != SystemLanguage.Belarusian) {
            GetComponent<Text>().text = englishText;
            one = true;
        }
    }


 }
