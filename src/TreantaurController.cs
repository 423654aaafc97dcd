/*
 * Public walk speed, damage and cooldown flags and a sound clip, with no behaviour.
 */
using UnityEngine;

public class TreantaurController : MonoBehaviour
{
    public float walkSpeed;
    public bool DamageTaken;
    public bool cooldown;
    public AudioClip dmgTakenSound;
}
