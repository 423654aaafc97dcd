/*
 * Golem state flags and a dialogue start. startDialogue shows Dialogue, takes control away from
 * the EnemyStats hero, stops his current action and then sets agr.
 */
using UnityEngine;

public class DariusGolemCont : MonoBehaviour
{
    public bool agr;
    public float runSpeed;
    public bool DamageTaken;
    public bool cooldown;
    public AudioClip dmgTakenSound;
    public GameObject Dialogue;

    public void startDialogue()
    {
        Dialogue.SetActive(true);
        GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().ControlOn = false;
        GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().stopAction();
        agr = true;
    }
}
