using UnityEngine;

/// <summary>
/// One hit per swing: damageTaken clears once the hero's attack is over, FamiliarDmgTaken when the
/// familiar's weapon leaves the enemy.
/// </summary>
public class enemyDamageTaken : MonoBehaviour
{
    public bool damageTaken;
    public bool FamiliarDmgTaken;

    void Update()
    {
        if (damageTaken && !GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().attack)
        {
            damageTaken = false;
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Weapon" && col.GetComponent<Weapon>().Familiar)
        {
            FamiliarDmgTaken = false;
        }
    }
}
