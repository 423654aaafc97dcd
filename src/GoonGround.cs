/*
 * Keeps the enemy's GoonCont.OnGround in step with contact between this trigger and colliders
 * tagged Ground, if the enemy has that component.
 */
using UnityEngine;

public class GoonGround : MonoBehaviour
{
    public GameObject Enemy;
    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Ground" && Enemy.GetComponent<GoonCont>()) { Enemy.GetComponent<GoonCont>().OnGround = true; }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Ground" && Enemy.GetComponent<GoonCont>()) { Enemy.GetComponent<GoonCont>().OnGround = false; }
    }
}
