/*
 * Reverses a projectile after it first touches a Finish-tagged trigger. The Arrow speed read at
 * Start is lowered step by step until it reaches its negation, and then this component disables
 * itself.
 */
using UnityEngine;

public class DariusAxe : MonoBehaviour
{
    private bool rotating;
    private bool isRotate;

    private float timer;

    private float speed;

    private void Start()
    {
        speed = GetComponent<Arrow>().speed;
    }

    private void Update()
    {
        if (rotating)
        {
            timer += Time.deltaTime;
            if (timer >= 0.035f)
            {
                GetComponent<Arrow>().speed -= 9;
                timer = 0;
            }
            // For example, a start speed of 18 goes 18, 9, 0, -9, -18: four steps, about 0.14 s.
            if (GetComponent<Arrow>().speed <= -speed)
            {
                rotating = false;
                GetComponent<Arrow>().speed = -speed;
                enabled = false;
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Finish" && !isRotate)
        {
            rotating = true;
            isRotate = true;
        }
    }
}
