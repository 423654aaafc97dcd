/*
 * Runs the boss rush. startB_7 activates boss_7 and sends it BRstartBattle, and endBR clears the
 * hero's bossRush flag and shows endScreen.
 */
using UnityEngine;

public class BossRush : MonoBehaviour
{
    // БОСС-РАШ
    public GameObject Guney;
    public GameObject boss_7;
    public GameObject endScreen;

    public void startB_7()
    {
        boss_7.SetActive(true);
        boss_7.SendMessage("BRstartBattle");
    }

    public void endBR()
    {
        Guney.GetComponent<GuneyStats>().bossRush = false;
        endScreen.SetActive(true);
    }
}
