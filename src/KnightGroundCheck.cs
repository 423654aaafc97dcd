/*
 * Sets the linked enemy's KnightCont.OnGround while this trigger touches a Ground-tagged collider,
 * and clears it on exit.
 */
using UnityEngine;

public class KnightGroundCheck : MonoBehaviour {
    public GameObject enemy;
	void OnTriggerStay2D (Collider2D col) {
        if(col.tag == "Ground")
        {
            enemy.GetComponent<KnightCont>().OnGround = true;
        }
    }
    void OnTriggerExit2D (Collider2D col)
    {
        if (col.tag == "Ground")
        {
            enemy.GetComponent<KnightCont>().OnGround = false;
        }
    }
}
