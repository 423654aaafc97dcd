/*
 * Aggression, speed, damage flag and clip; lowercase start() only sets agr.
 */
using UnityEngine;

public class swordCont : MonoBehaviour
{
    public bool agr;
    public float agrSpeed;
    public bool DamageTaken;
    public AudioClip dmgTakenSound;

    public void start()
    {
        agr = true;
    }
}
