/*
 * Holds an aggro flag that start sets and nothing here clears.
 */
using UnityEngine;

public class BatriderCont : MonoBehaviour
{
    public bool agr;

    public void start()
    {
        agr = true;
    }
}
