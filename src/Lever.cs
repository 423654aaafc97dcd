using UnityEngine;

public class Lever : MonoBehaviour
{
    // ПЕРЕКЛЮЧАТЕЛЬ
    public bool on;
    public GameObject door; //то, что открывает рычаг

    public void leverActive(bool on)
    {
        // The door shows while the lever is off and hides while it is on.
        this.on = on;
        door.SetActive(!on);
    }
}
