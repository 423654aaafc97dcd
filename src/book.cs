using UnityEngine;

public class book : MonoBehaviour
{
    public int level;
    public float Skill_1_Damage_LVL_2;
    public float Skill_1_Damage_LVL_3;
    public float Skill_1_Damage_LVL_4;
    public float Skill_1_Damage_LVL_5;
    public float exp;
    public float expToLevel;

    /// <summary>
    /// Experience adds up; at expToLevel the book goes up one level.
    /// </summary>
    public void bookExp(float x)
    {
        exp += x;
        if (exp >= expToLevel)
        {
            exp -= expToLevel;
            level++;
        }
    }
}
