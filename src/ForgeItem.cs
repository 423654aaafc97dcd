/*
 * Shows an item count in number: from the Enquipment on ItemScript when Equip is set, otherwise
 * from its itemScript.
 */
using UnityEngine;
using UnityEngine.UI;

public class ForgeItem : MonoBehaviour
{
    // ПРЕДМЕТ КУЗНИЦЫ И ЛАБОРАТОРИИ
    public bool Equip;
    public GameObject ItemScript;
    public Text number;

    public void descr()
    {
        if (Equip)
        {
            number.text = "" + ItemScript.GetComponent<Enquipment>().number;
        }
        if (!Equip)
        {
            number.text = "" + ItemScript.GetComponent<itemScript>().number;
        }
    }
}
