/*
 * State flags and a sound clip; lowercase start() is no Unity lifecycle hook and only sets agr.
 */
using UnityEngine;

public class ScoutCont : MonoBehaviour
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
