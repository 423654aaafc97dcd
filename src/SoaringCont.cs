/*
 * Aggression, speed and damage state; dmgOn() only sets DamageTaken, which nothing here clears.
 */
using UnityEngine;

public class SoaringCont : MonoBehaviour
{
    public bool agr;
    public float moveObjSpeed;
    public bool DamageTaken;

    public void dmgOn()
    {
        DamageTaken = true;
    }
}
