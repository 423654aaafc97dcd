/*
 * Three attack flags plus damage and aggression state; lowercase start() is no lifecycle hook and
 * only sets agr.
 */
using UnityEngine;

public class archdemonCont : MonoBehaviour
{
    public bool agr;
    public float agrSpeed;
    public bool DamageTaken;
    public bool attack_1;
    public bool attack_2;
    public bool attack_3;
    public AudioClip dmgTakenSound;

    public void start()
    {
        agr = true;
    }
}
