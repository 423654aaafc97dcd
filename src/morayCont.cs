/*
 * One aggression flag and a move speed, with no behaviour.
 */
using UnityEngine;

public class morayCont : MonoBehaviour
{
    public bool agr;
    public float moveObjSpeed;
}
