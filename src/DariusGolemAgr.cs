/*
 * When a Guney-tagged collider enters, starts the linked enemy's dialogue, but only while its agr
 * flag is false.
 */
using UnityEngine;

public class DariusGolemAgr : MonoBehaviour
{
    public GameObject enemy;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Guney")
        {
            if (!enemy.GetComponent<DariusGolemCont>().agr)
            {
                enemy.GetComponent<DariusGolemCont>().startDialogue();
            }
        }
    }
}
