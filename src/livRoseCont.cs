/*
 * Aggression, speed and damage state; lowercase start() only sets agr true.
 */
using UnityEngine;

public class livRoseCont : MonoBehaviour
{
    public bool agr;
    public float agrSpeed;
    public bool DamageTaken;

    public void start()
    {
        agr = true;
    }
}
