/*
 * Attack, damage and aggression flags; dmgOn() only sets DamageTaken true.
 */
using UnityEngine;

public class mermanCont : MonoBehaviour
{
    public bool agr;
    public bool attack;
    public bool attack_2;
    public bool DamageTaken;

    public void dmgOn()
    {
        DamageTaken = true;
    }
}
