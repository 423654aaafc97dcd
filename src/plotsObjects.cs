/*
 * Carries one public flag, isTrue, and no behaviour of its own.
 */
using UnityEngine;

public class plotsObjects : MonoBehaviour
{
    public bool isTrue;
}
