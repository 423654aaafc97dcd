/*
 * Two public flags, agr and cooldown, with no behaviour of its own.
 */
using UnityEngine;

public class alchCont : MonoBehaviour
{
    public bool agr;
    public bool cooldown;
}
