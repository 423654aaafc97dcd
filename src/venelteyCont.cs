/*
 * One flag, agr; lowercase start() only sets it and is no lifecycle hook.
 */
using UnityEngine;

public class venelteyCont : MonoBehaviour
{
    public bool agr;

    public void start()
    {
        agr = true;
    }
}
