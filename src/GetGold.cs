/*
 * A one-time 2D trigger pickup: an object tagged Guney that enters it gets getGold added to its
 * gold and to its GoldEarned statistic, hears the gold sound and sees a localized label, and then
 * the pickup is either deactivated or destroyed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GetGold : MonoBehaviour
{
    /// <summary>
    /// Amount credited both to GuneyStats gold and to the Statistics GoldEarned counter; for
    /// example, 50 adds 50 to each.
    /// </summary>
    public int getGold;
    public float sizeRUS;
    public float sizeENG;
    /// <summary>
    /// Set after the first payout so that later trigger contacts are ignored, even if a deactivated
    /// pickup is re-enabled.
    /// </summary>
    bool one;
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Guney" && !one)
        {
            col.GetComponent<GuneyStats>().gold = col.GetComponent<GuneyStats>().gold + getGold;
            col.GetComponent<GuneyStats>().StatisticsScript.GetComponent<Statistics>().GoldEarned = col.GetComponent<GuneyStats>().StatisticsScript.GetComponent<Statistics>().GoldEarned + getGold;
            col.GetComponent<GuneyController>().play(col.GetComponent<GuneyController>().getGoldSound);
            // Russian, Ukrainian and Belarusian systems get the Russian label with sizeRUS; every
            // other language gets the English label with sizeENG.
            if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
            {
                col.GetComponent<GuneyStats>().itemIndic(getGold + " Золота", sizeRUS);
            }
            else
            {
                col.GetComponent<GuneyStats>().itemIndic(getGold + " Gold", sizeENG);
            }
            // A pickup that carries plotsObjects has that component's isTrue set and is only
            // deactivated, so it stays in the scene instead of being destroyed.
            if (gameObject.GetComponent<plotsObjects>())
            {
                gameObject.GetComponent<plotsObjects>().isTrue = true;
                gameObject.SetActive(false);
            }
            if (!gameObject.GetComponent<plotsObjects>())
            {
                Destroy(gameObject);
            }
            one = true;
        }
    }
}
