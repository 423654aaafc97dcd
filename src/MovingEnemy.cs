/*
 * Exposes one public speed value and has no behaviour of its own.
 */
using UnityEngine;

public class MovingEnemy : MonoBehaviour
{
    public float speed;
}
