/*
 * Holds one public reference, Guney, and no behaviour of its own.
 */
using UnityEngine;

public class spikesMissile : MonoBehaviour
{
    public GameObject Guney;
}
