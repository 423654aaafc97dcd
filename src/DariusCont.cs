/*
 * Holds a single count, gunsNumber, for other scripts to read or set.
 */
using UnityEngine;

public class DariusCont : MonoBehaviour
{
    public int gunsNumber;
}
