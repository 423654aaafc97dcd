/*
 * Sets boarCont.OnGround on enemy while this trigger touches a collider tagged Ground, and clears
 * it when that contact ends.
 */
using UnityEngine;

public class boarGroundCheck : MonoBehaviour
{

    public GameObject enemy;

    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Ground") { enemy.GetComponent<boarCont>().OnGround = true; }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Ground") { enemy.GetComponent<boarCont>().OnGround = false; }
    }
}
