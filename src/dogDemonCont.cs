using UnityEngine;

public class dogDemonCont : MonoBehaviour
{
    public bool agr;
    public float agrSpeed;
    public bool DamageTaken;
    public float percentToDmg;
    public AudioClip dmgTakenSound;

    /// <summary>
    /// Turns to face the hero, as the boar does: left when the hero is to the left.
    /// </summary>
    public void rot()
    {
        if (GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x >= 0)
        {
            transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        }
        else
        {
            transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        }
    }
}
