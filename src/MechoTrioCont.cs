/*
 * Holds public damage and cooldown flags and a sound clip, with no behaviour.
 */
using UnityEngine;

public class MechoTrioCont : MonoBehaviour
{
    public bool DamageTaken;
    public bool cooldown;
    public AudioClip RobotDmgTaken;
}
