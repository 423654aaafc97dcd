/*
 * A wall that breaks once stage_destr reaches stages; damageTaken clears when a Weapon-tagged
 * collider leaves.
 */
using UnityEngine;

public class DestroyWalls : MonoBehaviour
{
    // РАЗРУШАЕМАЯ СТЕНА
    public bool damageTaken;
    public int stage_destr;
    public int stages; //сколько ударов выдерживает

    public void destr()
    {
        // The >= test means a count that has passed stages still destroys the wall.
        if (stage_destr >= stages)
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Weapon")
        {
            damageTaken = false;
        }
    }
}
