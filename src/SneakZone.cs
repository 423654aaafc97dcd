/*
 * Sets GuneyController's sneakZone and sneak flags to true on every physics step a collider tagged
 * Guney stays inside this trigger, and clears both when it leaves.
 */
using UnityEngine;

public class SneakZone : MonoBehaviour
{
    // ЗОНА СОКРЫТИЯ
    public GameObject Guney;

    void OnTriggerStay2D(Collider2D col) {
        //В ЗОНЕ - КРАДЁШЬСЯ
        if (col.tag == "Guney") {
            Guney.GetComponent<GuneyController>().sneakZone = true;
            Guney.GetComponent<GuneyController>().sneak = true;
        }
    }

    void OnTriggerExit2D(Collider2D colExit) {
        //ВЫПАЛА ИЗ ДЖУНГЛЕЙ - ТОПАЕШЬ
        if (colExit.tag == "Guney") {
            Guney.GetComponent<GuneyController>().sneakZone = false;
            Guney.GetComponent<GuneyController>().sneak = false;
        }
    }
}
