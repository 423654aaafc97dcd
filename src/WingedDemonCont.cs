/*
 * Carries one public flag, agr, and no behaviour of its own.
 */
using UnityEngine;

public class WingedDemonCont : MonoBehaviour
{
    public bool agr;
}
