/*
 * Aggression flag, speed and damage flag, with no behaviour.
 */
using UnityEngine;

public class stoneGolemCont : MonoBehaviour
{
    public bool agr;
    public float agrSpeed;
    public bool DamageTaken;
}
