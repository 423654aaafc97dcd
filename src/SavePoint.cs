/*
 * Writes a save slot to PlayerPrefs: save() stores the scene and point numbers and the gold, Exp,
 * level and maxExp read from Guney's GuneyStats. It then has the Statistics object reached through
 * Guney save itself and calls enemySave on each EnemyStats of an active object. Last it marks
 * opened items, including those on inactive objects, and flushes PlayerPrefs.
 */
using UnityEngine;

public class SavePoint : MonoBehaviour
{
    // ТОЧКА СОХРАНЕНИЯ
    public int pointNumber;
    public int sceneNumber;
    public GameObject Guney;

    public void save()
    {
        PlayerPrefs.SetInt("LoadScene", sceneNumber);
        PlayerPrefs.SetInt("LoadPosition", pointNumber);
        PlayerPrefs.SetInt("Gold", Guney.GetComponent<GuneyStats>().gold);
        PlayerPrefs.SetFloat("Exp", Guney.GetComponent<GuneyStats>().Exp);
        PlayerPrefs.SetInt("Level", Guney.GetComponent<GuneyStats>().level);
        PlayerPrefs.SetFloat("MaxExp", Guney.GetComponent<GuneyStats>().maxExp);
        Guney.GetComponent<GuneyStats>().StatisticsScript.GetComponent<Statistics>().saveStatistics();
        foreach (EnemyStats enemy in FindObjectsOfType<EnemyStats>())
        {
            enemy.enemySave();
        }
        foreach (itemScript item in FindObjectsOfType<itemScript>(true))
        {
            // A closed item writes nothing, so any Open and Number keys saved for that name
            // earlier stay as they were.
            if (item.isOpen)
            {
                PlayerPrefs.SetInt(item.itemName + "Open", 1);
                PlayerPrefs.SetInt(item.itemName + "Number", item.number);
            }
        }
        PlayerPrefs.Save();
    }
}
