/*
 * Starts the KnightCont on enemy when an object tagged Guney enters this trigger, but only if that
 * knight is not yet aggroed.
 */
using UnityEngine;

public class KnightAgr : MonoBehaviour
{

    public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {


        if (col.tag == "Guney" && !enemy.GetComponent<KnightCont>().agr)
        {
            enemy.GetComponent<KnightCont>().start();
        }
    }
}
