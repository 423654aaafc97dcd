using UnityEngine;

public class secretFound : MonoBehaviour
{
    // СЕКРЕТЫ
    public int secretID;

    void OnTriggerEnter2D(Collider2D col) {
        // Only counts while no "secret" + secretID key exists in PlayerPrefs; nothing here writes
        // that key, so each entry into the trigger adds one until something else sets it.
        if (col.tag == "Guney" && !(PlayerPrefs.HasKey("secret" + secretID))) {
            col.GetComponent<GuneyStats>().StatisticsScript.GetComponent<Statistics>().SecretsFound ++;
        }
    }
}
