/*
 * An equipment entry. open marks it found, and UnEnquip clears Enquip, hides Object_1 and empties
 * the hero's MainWeapon slot only when this object is the one held there.
 */
using UnityEngine;

public class Enquipment : MonoBehaviour
{
    // СНАРЯЖЕНИЕ
    public GameObject Guney;
    public bool isOpen;
    public int number;
    public bool Enquip;
    public GameObject Object_1;

    public void open()
    {
        isOpen = true;
    }

    public void UnEnquip()
    {
        Enquip = false;
        Object_1.SetActive(false);
        if (Guney.GetComponent<GuneyStats>().MainWeapon == gameObject)
        {
            Guney.GetComponent<GuneyStats>().MainWeapon = null;
        }
    }
}
