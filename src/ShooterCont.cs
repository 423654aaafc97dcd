/*
 * Attack, damage and aggression state; lowercase start() is not Unity's Start and only sets agr
 * true.
 */
using UnityEngine;

public class ShooterCont : MonoBehaviour
{
    public bool agr;
    public float agrSpeed;
    public bool DamageTaken;
    public bool attack_1;
    public bool attack_2;
    public AudioClip dmgTakenSound;

    public void start()
    {
        agr = true;
    }
}
