/*
 * Aggression flag and speed; lowercase start() only switches agr on.
 */
using UnityEngine;

public class spikedCont : MonoBehaviour
{
    public bool agr;
    public float agrSpeed;

    public void start()
    {
        agr = true;
    }
}
