/*
 * Trigger handler for a weapon hitbox that reacts to what it touches. Destructible walls advance
 * one destruction stage, Decor is destroyed, levers are activated, and enemy missiles flagged
 * destroyedWeapons are removed.
 */
using UnityEngine;

public class Weapon : MonoBehaviour
{
    // ОРУЖИЕ
    //ПАРАМЕТРЫ
    public GameObject hero;
    public bool IceHammer; //ЛЕДЯНОЙ МОЛОТ (не разрушает стены)
    public bool Familiar;
    public AudioClip FamiliarDamageSound;
    void OnTriggerEnter2D(Collider2D col) {
        //ЕСЛИ РАЗРУШАЕМЫЕ СТЕНЫ - РАЗРУШАЕМ
        if (col.tag == "DestroyWall" && !col.GetComponent<DestroyWalls>().damageTaken && !IceHammer && !Familiar) {
            col.GetComponent<DestroyWalls>().damageTaken = true;
            col.GetComponent<DestroyWalls>().stage_destr++;
            col.GetComponent<DestroyWalls>().destr();
        }
        //ЕСЛИ ЭТО ДЕКОР - РАЗРУШИТЬ
        if (col.tag == "Decor") {
            col.GetComponent<decorDestr>().destr();
        }
        //ЕСЛИ РАБОТАЕТ ПЕРЕКЛЮЧАТЕЛЬ
        if (col.tag == "Lever") {
            // A lever may carry Lever, LeverOne or both, and each component present is triggered.
            if (col.GetComponent<Lever>()) {
                col.GetComponent<Lever>().leverActive(true);
            }
            if (col.GetComponent<LeverOne>()) {
                col.GetComponent<LeverOne>().leverActive();
            }
        }
        if (col.tag == "EnemyMissile" && col.GetComponent<Arrow>().destroyedWeapons) {
            col.GetComponent<Arrow>().Destr();
        }
    }
}
