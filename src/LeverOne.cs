using UnityEngine;

public class LeverOne : MonoBehaviour
{
    // ОДНОРАЗОВЫЙ ПЕРЕКЛЮЧАТЕЛЬ
    public bool on;
    public GameObject door; //то, что открывает рычаг

    public void leverActive()
    {
        // Only the first call acts; the door is never shown again.
        if (!on)
        {
            on = true;
            door.SetActive(false);
        }
    }
}
