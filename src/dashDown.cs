/*
 * Lets the player's downward dash hit an enemy. When this trigger enters an enemy's DashDownZone
 * during a dash, half of MainDamage comes off the enemy's Health and a damage label appears at the
 * enemy's textSpawn. The dash then ends and the player is put back into the jumping state.
 */
using UnityEngine;
using UnityEngine.UI;

public class dashDown : MonoBehaviour
{
    public GameObject Guney;
    private void OnTriggerEnter2D(Collider2D col)
    {
        // The zone reaches the enemy's stats through linkToScripts.enemyScript, and enemies at
        // zero or less Health are ignored.
        if (col.tag == "DashDownZone" && Guney.GetComponent<GuneyController>().dashDown == true && col.GetComponent<linkToScripts>().enemyScript.GetComponent<EnemyStats>().Health > 0)
        {
            // A dash-down hit deals half of MainDamage. The label rounds the same half to the
            // nearest even integer, as Unity does, so MainDamage 25 shows "-12".
            col.GetComponent<linkToScripts>().enemyScript.GetComponent<EnemyStats>().Health -= Guney.GetComponent<GuneyStats>().MainDamage / 2;
            Text damageIncomeText = Instantiate(Guney.GetComponent<GuneyController>().text, col.GetComponent<linkToScripts>().enemyScript.GetComponent<EnemyStats>().textSpawn.transform.position,
                Quaternion.identity, col.GetComponent<linkToScripts>().enemyScript.GetComponent<EnemyStats>().textSpawn.transform.parent);
            damageIncomeText.text = "-" + Mathf.RoundToInt(Guney.GetComponent<GuneyStats>().MainDamage / 2);
            Guney.GetComponent<GuneyController>().play(Guney.GetComponent<GuneyController>().KickDownDamage);
            // Clearing dashDown means one dash can hit only one zone. The attack timer, flag and
            // AttackType are then reset, and the animator is left with Jumping as its only active
            // movement state.
            Guney.GetComponent<GuneyController>().dashDown = false;
            Guney.GetComponent<Animator>().SetBool("dashDown", false);
            Guney.GetComponent<GuneyController>().Jump_1 = false;
            Guney.GetComponent<GuneyController>().JumpAcceleration = true;

            Guney.GetComponent<GuneyController>().cooldownAttackTimer = 0.0f;
            Guney.GetComponent<GuneyController>().cooldownAttackBool = false;
            Guney.GetComponent<GuneyController>().attackAnim = 0.0f;
            Guney.GetComponent<Animator>().SetFloat("AttackType", 0.0f);
            Guney.GetComponent<Animator>().SetBool("Idle", false);
            Guney.GetComponent<Animator>().SetBool("Jump", false);
            Guney.GetComponent<Animator>().SetBool("Sneak", false);
            Guney.GetComponent<Animator>().SetBool("Jumping", true);
        }
    }
}
