/*
 * Holds a lifetime, a timer flag, an effect object and a sound clip, with no methods.
 */
using UnityEngine;

public class ObjectDestroyed : MonoBehaviour
{
    public float LifeTime;
    public bool TimerOn;
    public GameObject destrEffect;
    public AudioClip spikesSound;
}
