/*
 * Holds an enemy object reference; destr() destroys this object.
 */
using UnityEngine;

public class linkToScripts : MonoBehaviour {
    public GameObject enemyScript;
    public void destr()
    {
        Destroy(gameObject);
    }

}
