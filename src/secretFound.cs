using UnityEngine;

public class secretFound : MonoBehaviour
{
    // СЕКРЕТЫ
    public int secretID;

    void OnTriggerEnter2D(Collider2D col) {
        // Only counts while no "secret" + secretID key exists in PlayerPrefs; the first entry
        // writes that key, so each secret counts once.
        if (col.tag == "Guney" && !(PlayerPrefs.HasKey("secret" + secretID))) {
            col.GetComponent<GuneyStats>().StatisticsScript.GetComponent<Statistics>().SecretsFound ++;
            PlayerPrefs.SetInt("secret" + secretID, 1);
        }
    }
}
