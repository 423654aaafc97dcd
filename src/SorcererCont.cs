/*
 * Aggression flag and speed; lowercase start() only sets agr and is no lifecycle hook.
 */
using UnityEngine;

public class SorcererCont : MonoBehaviour
{
    public bool agr;
    public float moveObjSpeed;

    public void start()
    {
        agr = true;
    }
}
