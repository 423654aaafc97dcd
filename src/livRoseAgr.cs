/*
 * When a Guney-tagged collider enters, calls start() on the linked livRoseCont unless agr is
 * already set.
 */
using UnityEngine;

public class livRoseAgr : MonoBehaviour {
    public GameObject enemy;
	void OnTriggerEnter2D (Collider2D col) {
        if (col.tag == "Guney" && enemy.GetComponent<livRoseCont>().agr == false)
        {
            enemy.GetComponent<livRoseCont>().start();
        }
    }
}
