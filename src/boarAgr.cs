/*
 * Calls start() on the enemy's boarCont when an object tagged Guney enters, unless agr is already
 * set.
 */
using UnityEngine;

public class boarAgr : MonoBehaviour
{

    public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Guney" && !enemy.GetComponent<boarCont>().agr)
        {
            enemy.GetComponent<boarCont>().start();
        }
    }
}
