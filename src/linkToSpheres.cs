/*
 * Holds four public references to sphere objects and no behaviour.
 */
using UnityEngine;

public class linkToSpheres : MonoBehaviour
{
    public GameObject sphere_1;
    public GameObject sphere_2;
    public GameObject sphere_3;
    public GameObject sphere_4;
}
