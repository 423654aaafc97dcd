/*
 * A heart pickup that heals an object tagged Guney once on contact, shows a floating heal number,
 * plays a sound and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GetHeart : MonoBehaviour
{
    bool one;
    void OnTriggerEnter2D(Collider2D col)
    {
        // A player at or above maxHealth passes through without using up the heart.
        if (col.tag == "Guney" && !one && col.GetComponent<GuneyStats>().health < col.GetComponent<GuneyStats>().maxHealth)
        {
            // The gain is maxHealth / 100 * 12. With maxHealth 200 that is 2 * 12 = 24, and the
            // label shows +24.
            col.GetComponent<GuneyStats>().health = col.GetComponent<GuneyStats>().health + (col.GetComponent<GuneyStats>().maxHealth / 100 * 12f);
            col.GetComponent<GuneyStats>().UpdateStats();
            Text healText = Instantiate(col.GetComponent<GuneyController>().textHeal, col.GetComponent<GuneyController>().textSpawn.transform.position, Quaternion.identity, col.GetComponent<GuneyController>().textSpawn.transform.parent);
            healText.text = "+" + Mathf.RoundToInt(col.GetComponent<GuneyStats>().maxHealth / 100 * 12);
            col.GetComponent<GuneyController>().play(col.GetComponent<GuneyController>().getHeart);
            Destroy(gameObject);
            one = true;
        }
    }
}
