using UnityEngine;
using UnityEngine.SceneManagement;

public class enableUI : MonoBehaviour
{
    // ЗАВИСИМЫЕ ЗОНЫ, А ИМЕННО ТАБЛИЧКИ И ТД (они начинают работать только тогда, когда персонаж внутри триггера)
    public GameObject ui;

    /// <summary>
    /// Both animator flags are set as a pair so the Hide and UnHide states never hold at the same
    /// time.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col) {
        if (col.tag == "Guney") {
            ui.GetComponent<Animator>().SetBool("UnHide", true);
            ui.GetComponent<Animator>().SetBool("Hide", false);
        }
    }

    void OnTriggerExit2D(Collider2D col) {
        if (col.tag == "Guney") {
           ui.GetComponent<Animator>().SetBool("UnHide", false);
            ui.GetComponent<Animator>().SetBool("Hide", true);
        }
    }
}
