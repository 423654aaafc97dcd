/*
 * Holds the hero reference and a flame spawn point for other scripts to use.
 */
using UnityEngine;

public class GaramonFireball : MonoBehaviour
{
    public GameObject Guney;
    public Transform flameSpawn;
}
