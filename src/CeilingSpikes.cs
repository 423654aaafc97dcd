/*
 * Holds the spikes' damage value; destr removes the spikes' object.
 */
using UnityEngine;

public class CeilingSpikes : MonoBehaviour
{
    public float damage;

    public void destr()
    {
        Destroy(gameObject);
    }
}
