/*
 * Handles enemy missiles hitting Guney's shield. Update enables the BoxCollider2D only while
 * GuneyController reports shield as true and attackAnim is at least 0.5, so triggers only arrive
 * in that state. OnTriggerEnter2D sorts hits three ways. A blockable non-explosive missile is
 * either absorbed or lets through only its excess over limitMissileBlock. A noShield missile
 * always deals percentBlock percent of its damage. An explosive missile spawns its ExplosiveEffect
 * and is destroyed. Damaging hits lower health, spawn a floating damage number, set DamageTaken,
 * play the block sound plus a random hurt sound, and push Guney away from the missile.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShieldBlock : MonoBehaviour
{
    //ПАРАМЕТРЫ
    public GameObject Guney;
    public float percentBlock; //процент урона, проходящего сквозь щит
    public float limitMissileBlock; //предел блокирования
    /// <summary>
    /// A field, so it keeps its value between hits. It is 0 until the first physical or fire
    /// missile arrives.
    /// </summary>
    private float dmg;

    void Update() {
        //ТОЛЬКО ПРИ ЗАЩИТЕ И МАХЕ
        if (Guney.GetComponent<GuneyController>().shield && (Guney.GetComponent<GuneyController>().attackAnim >= 0.5f)) {
            GetComponent<BoxCollider2D>().enabled = true;
        }
        else {
            GetComponent<BoxCollider2D>().enabled = false;
        }
    }


    void OnTriggerEnter2D(Collider2D col) {
        //ЕСЛИ ПОПАЛ НЕВЗРЫВНОЙ СНАРЯД
        if (col.tag == "EnemyMissile" && !Guney.GetComponent<GuneyController>().Dead && !Guney.GetComponent<GuneyController>().DamageTaken && !Guney.GetComponent<GuneyController>().DamageTakenCooldown && col.GetComponent<Arrow>().type != Arrow.Type.Explosive) {
            if (!col.GetComponent<Arrow>().noShield) {
                if (col.GetComponent<Arrow>().damageType == Arrow.DamageType.physical) {
                    // damagePercent is a percentage of the resist stat. For example, damagePercent
                    // 50 with damageResist 40 gives dmg = 0.5 * 40 = 20.
                    dmg = col.GetComponent<Arrow>().damagePercent/100f * Guney.GetComponent<GuneyStats>().damageResist;
                }
                if (col.GetComponent<Arrow>().damageType == Arrow.DamageType.fire) {
                    dmg = col.GetComponent<Arrow>().damagePercent/100f * Guney.GetComponent<GuneyStats>().magicResist;
                }
                // The two checks are exclusive. With limitMissileBlock 15, dmg 10 is fully
                // absorbed: the missile is destroyed and only the block sound plays. dmg 20 goes
                // through the other branch instead.
                if (dmg <= limitMissileBlock) {
                    col.GetComponent<Arrow>().Destr();
                    Guney.GetComponent<GuneyController>().play(Guney.GetComponent<GuneyController>().shieldBlock);
                }
                if (dmg > limitMissileBlock) {
                    // Only the part above the limit gets through. With dmg 20 and a limit of 15,
                    // health drops by 5. The text shows the rounded value, so 5.4 displays as -5.
                    Guney.GetComponent<GuneyStats>().health -= dmg - limitMissileBlock;
                    Text dmgText = Instantiate(Guney.GetComponent<GuneyController>().text, Guney.GetComponent<GuneyController>().textSpawn.transform.position, Quaternion.identity, Guney.GetComponent<GuneyController>().textSpawn.transform.parent);
                    dmgText.text = "-" + Mathf.RoundToInt(dmg - limitMissileBlock);
                    Guney.GetComponent<GuneyController>().DamageTaken = true;
                    col.GetComponent<Arrow>().Destr();
                    Guney.GetComponent<GuneyController>().play(Guney.GetComponent<GuneyController>().shieldBlock);
                    // The integer overload of Random.Range excludes the upper bound, so soundIndex
                    // is 1, 2 or 3, and exactly one hurt sound plays.
                    int soundIndex = Random.Range(1, 4);
                    if (soundIndex == 1) {
                        Guney.GetComponent<GuneyController>().play(Guney.GetComponent<GuneyController>().damageTakenSound_1);
                    }
                    if (soundIndex == 2) {
                        Guney.GetComponent<GuneyController>().play(Guney.GetComponent<GuneyController>().damageTakenSound_2);
                    }
                    if (soundIndex == 3) {
                        Guney.GetComponent<GuneyController>().play(Guney.GetComponent<GuneyController>().damageTakenSound_3);
                    }
                    // Knockback direction: if Guney is right of the missile or level with it, he
                    // is pushed right, otherwise left. The missile's textXPosition and
                    // textYPosition, halved, set the velocity.
                    float difference = Guney.transform.position.x - col.transform.position.x;
                    if (difference >= 0) {
                        Guney.GetComponent<Rigidbody2D>().velocity = new Vector2(col.GetComponent<Arrow>().textXPosition/2, col.GetComponent<Arrow>().textYPosition/2);
                    }
                    if (difference < 0) {
                        Guney.GetComponent<Rigidbody2D>().velocity = new Vector2(-col.GetComponent<Arrow>().textXPosition/2, col.GetComponent<Arrow>().textYPosition/2);
                    }
                }
            }
            // noShield missiles skip limitMissileBlock entirely and are never absorbed. With dmg
            // 20 and percentBlock 25, health drops by 20/100*25 = 5.
            if (col.GetComponent<Arrow>().noShield) {
               if (col.GetComponent<Arrow>().damageType == Arrow.DamageType.physical) {
                   dmg = col.GetComponent<Arrow>().damagePercent/100f * Guney.GetComponent<GuneyStats>().damageResist;
               }
                if (col.GetComponent<Arrow>().damageType == Arrow.DamageType.fire) {
                    dmg = col.GetComponent<Arrow>().damagePercent/100f * Guney.GetComponent<GuneyStats>().magicResist;
                }
                // If damageType is neither physical nor fire, dmg keeps the value left by the
                // previous hit.
                Guney.GetComponent<GuneyStats>().health -= dmg/100f * percentBlock;
                Text dmgText = Instantiate(Guney.GetComponent<GuneyController>().text, Guney.GetComponent<GuneyController>().textSpawn.transform.position, Quaternion.identity, Guney.GetComponent<GuneyController>().textSpawn.transform.parent);
                dmgText.text = "-" + Mathf.RoundToInt(dmg/100f * percentBlock);
                
                float difference = Guney.transform.position.x - col.transform.position.x;
                if (difference >= 0) {
                    Guney.GetComponent<Rigidbody2D>().velocity = new Vector2(col.GetComponent<Arrow>().textXPosition/2, col.GetComponent<Arrow>().textYPosition/2);
                }
                if (difference < 0) {
                    Guney.GetComponent<Rigidbody2D>().velocity = new Vector2(-col.GetComponent<Arrow>().textXPosition/2, col.GetComponent<Arrow>().textYPosition/2);
                }
                Guney.GetComponent<GuneyController>().play(Guney.GetComponent<GuneyController>().shieldBlock);
                int soundIndex = Random.Range(1, 4);
                if (soundIndex == 1) {
                    Guney.GetComponent<GuneyController>().play(Guney.GetComponent<GuneyController>().damageTakenSound_1);
                }
                if (soundIndex == 2) {
                    Guney.GetComponent<GuneyController>().play(Guney.GetComponent<GuneyController>().damageTakenSound_2);
                }
                if (soundIndex == 3) {
                    Guney.GetComponent<GuneyController>().play(Guney.GetComponent<GuneyController>().damageTakenSound_3);
                }
                // While DamageTaken stays true, both branches' entry checks reject further
                // missiles hitting the shield.
                Guney.GetComponent<GuneyController>().DamageTaken = true;
            }
        }
        // Explosive missiles never hurt Guney directly here. The effect is parented beside the
        // destrEffect object in nextRoomObjects and is handed the Guney reference before the
        // missile is destroyed.
        if (col.tag == "EnemyMissile" && !Guney.GetComponent<GuneyController>().Dead && col.GetComponent<Arrow>().type == Arrow.Type.Explosive && !Guney.GetComponent<GuneyController>().DamageTaken && !Guney.GetComponent<GuneyController>().DamageTakenCooldown) {
            GameObject e = Instantiate(col.GetComponent<Arrow>().ExplosiveEffect, col.transform.position, Quaternion.identity, Guney.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            e.GetComponent<Arrow>().Guney = Guney;
            col.GetComponent<Arrow>().Destr();
        }
    }
}
