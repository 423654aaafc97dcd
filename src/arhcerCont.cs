/*
 * One flag, agr; lowercase start() is no Unity hook and only sets it.
 */
using UnityEngine;

public class arhcerCont : MonoBehaviour
{
    public bool agr;

    public void start()
    {
        agr = true;
    }
}
