/*
 * A dropped trophy. When a Guney-tagged collider enters, it counts a first find in Statistics,
 * opens the Enquipment, adds one to its number and then removes itself.
 */
using UnityEngine;

public class GetEnquip : MonoBehaviour
{
    // ВЫПАВШИЙ ТРОФЕЙ
    public GameObject itemScript;
    /// <summary>
    /// Destroy only takes effect at the end of the frame, so this flag keeps a second enter in the
    /// same frame from counting twice.
    /// </summary>
    bool one;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Guney" && !one)
        {
            if (!itemScript.GetComponent<Enquipment>().isOpen)
            {
                col.GetComponent<GuneyStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsOpen++;
            }
            itemScript.GetComponent<Enquipment>().open();
            itemScript.GetComponent<Enquipment>().number = itemScript.GetComponent<Enquipment>().number + 1;
            Destroy(gameObject);
            one = true;
        }
    }
}
