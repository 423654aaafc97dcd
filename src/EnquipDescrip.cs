/*
 * Shows the description panel this component sits on and stores it in a slot on Guney's
 * GuneyStats, hiding whatever panel that slot held before, so within one slot opening a
 * description closes the last one opened. Each public method has its own slot: equipment, item,
 * enemy, forge, alchemy and shop. The forge and alchemy variants first call descr on a ForgeItem
 * on the same object, and the shop variant calls descr on a ShopScript and also activates its
 * currentGold object.
 */
using UnityEngine;

public class EnquipDescrip : MonoBehaviour
{
    // ОПИСАНИЕ ПРЕДМЕТА
    public GameObject Guney;
    
    public void desrip() {
        //ОТКРЫТИЕ ОПИСАНИЯ СНАРЯЖЕНИЯ (предыдущее открытое описание скрывается)
        if (Guney.GetComponent<GuneyStats>().EnquipmentOpenDesctiption != null) {
            Guney.GetComponent<GuneyStats>().EnquipmentOpenDesctiption.SetActive(false);
        }
        // Activation comes after hiding the previous panel, so reopening the panel that is already
        // open hides it and then shows it again, leaving it visible.
        gameObject.SetActive(true);
        Guney.GetComponent<GuneyStats>().EnquipmentOpenDesctiption = gameObject;
    }
    public void ItemDescrip() {
        if (Guney.GetComponent<GuneyStats>().ItemOpenDescription != null) {
            Guney.GetComponent<GuneyStats>().ItemOpenDescription.SetActive(false);
        }
        gameObject.SetActive(true);
        Guney.GetComponent<GuneyStats>().ItemOpenDescription = gameObject;
    }

    public void enemyDescrip() {
        if (Guney.GetComponent<GuneyStats>().enemyOpenDescription != null) {
            Guney.GetComponent<GuneyStats>().enemyOpenDescription.SetActive(false);
        }
        gameObject.SetActive(true);
        Guney.GetComponent<GuneyStats>().enemyOpenDescription = gameObject;
    }

    public void forgeItemDescrip() {
        // The description is filled in before the panel is shown and before the slot check runs.
        // alchItemDescrip also expects a ForgeItem, not a separate component, on the same object.
        GetComponent<ForgeItem>().descr();
        if (Guney.GetComponent<GuneyStats>().forgeOpenDescription != null) {
            Guney.GetComponent<GuneyStats>().forgeOpenDescription.SetActive(false);
        }
        gameObject.SetActive(true);
        Guney.GetComponent<GuneyStats>().forgeOpenDescription = gameObject;
    }
    public void alchItemDescrip() {
        GetComponent<ForgeItem>().descr();
        if (Guney.GetComponent<GuneyStats>().alchOpenDescription != null) {
            Guney.GetComponent<GuneyStats>().alchOpenDescription.SetActive(false);
        }
        gameObject.SetActive(true);
        Guney.GetComponent<GuneyStats>().alchOpenDescription = gameObject;
    }

    public void shopItemDescrip() {
        GetComponent<ShopScript>().descr();
        GetComponent<ShopScript>().currentGold.gameObject.SetActive(true);
        if (Guney.GetComponent<GuneyStats>().shopOpenDescription != null) {
            Guney.GetComponent<GuneyStats>().shopOpenDescription.SetActive(false);
        }
        gameObject.SetActive(true);
        Guney.GetComponent<GuneyStats>().shopOpenDescription = gameObject;
    }
}
