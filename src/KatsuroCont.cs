/*
 * Holds the run speed, hit and cooldown flags and hit sound for other scripts to use.
 */
using UnityEngine;

public class KatsuroCont : MonoBehaviour
{
    public float runSpeed;
    public bool DamageTaken;
    public bool cooldown;
    public AudioClip dmgTakenSound;
}
