/*
 * Holds the bat's aggro flag, which attack sets and nothing here clears.
 */
using UnityEngine;

public class Bat : MonoBehaviour
{
    public bool agr;

    public void attack()
    {
        agr = true;
    }
}
