/*
 * Holds a reference to the IceSkills object for other scripts to use.
 */
using UnityEngine;

public class GuneyMagic : MonoBehaviour
{
    public GameObject IceSkills;
}
