/*
 * Aggression, speed, dash and damage state; lowercase start() is no Unity hook and only sets agr.
 */
using UnityEngine;

public class spearCont : MonoBehaviour
{
    public bool agr;
    public float agrSpeed;
    public bool DamageTaken;
    public bool dash;
    public AudioClip dmgTakenSound;

    public void start()
    {
        agr = true;
    }
}
