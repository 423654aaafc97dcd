using UnityEngine;

public class Familiar : MonoBehaviour
{
    public float damage;
    public int level;
    public float exp;
    public float expToLevel;

    /// <summary>
    /// Experience adds up; at expToLevel the familiar goes up one level.
    /// </summary>
    public void famExp(float x)
    {
        exp += x;
        if (exp >= expToLevel)
        {
            exp -= expToLevel;
            level++;
        }
    }
}
