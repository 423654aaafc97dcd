/*
 * Aggression, speed, damage and cooldown state plus a sound clip, with no methods.
 */
using UnityEngine;

public class archmageCont : MonoBehaviour
{
    public bool agr;
    public float agrSpeed;
    public bool DamageTaken;
    public bool cooldown;
    public AudioClip dmgTakenSound;
}
