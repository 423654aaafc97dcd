/*
 * Drives a turret that, while alive, faces Guney, slides sideways along the camera's right axis
 * and fires a missile every MissileSpawnCycle seconds. Touching a Finish-tagged trigger flips the
 * slide direction, with a two-second cooldown. When its own health or Darius's drops to zero, dead
 * runs once. It plays the destroy sound, lowers Darius's gun count, awards experience and kill
 * statistics, and unlocks the bestiary entry. After that, oneDead stops all behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class iceGun : MonoBehaviour
{
    public GameObject Guney;
    public GameObject Darius;
    public GameObject missile;
    public Transform missileSpawn;

    private float timer;
    public float MissileSpawnCycle;
    public bool left;
    private float rotateTimer;

    private bool oneDead;

    public float expForKill;

    private void Update()
    {
        // Either death ends this gun, so killing Darius also finishes it and still awards its
        // experience.
        if (GetComponent<EnemyStats>().Health <= 0 || Darius.GetComponent<EnemyStats>().Health <= 0)
        {
            if (!oneDead)
            {
                dead();
            }
        }
        if (!oneDead)
        {
            transform.LookAt(Guney.transform);
            if (left)
            {
                // Moves 6 units per second left or right relative to the camera, whatever way the
                // turret faces.
                transform.position -= Guney.GetComponent<GuneyController>().cam.transform.right * 6 * Time.deltaTime;
            }
            if (!left)
            {
                transform.position += Guney.GetComponent<GuneyController>().cam.transform.right * 6 * Time.deltaTime;
            }

            timer += Time.deltaTime;
            if (timer >= MissileSpawnCycle)
            {
                // Missiles are parented under the parent of the destroy effect in Guney's
                // next-room objects, and each one gets the Guney reference.
                GameObject missileIns = Instantiate(missile, missileSpawn.position, missileSpawn.rotation, Guney.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                missileIns.GetComponent<Arrow>().Guney = Guney;
                timer = 0;
            }

            if(rotateTimer > 0)
            {
                rotateTimer -= Time.deltaTime;
            }
        }
    }

    private void dead()
    {
        GetComponent<Animator>().enabled = true;
        Darius.GetComponent<DariusCont>().gunsNumber--;
        Guney.GetComponent<GuneyController>().play(missile.GetComponent<Arrow>().destroySound);

        GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().Exp += expForKill;
        GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled++;

        // EnemiesFound counts up only on the first kill, because IsOpen is set to true at the end
        // of this method.
        if (!GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen)
        {
            GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound++;
        }

        GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
        GetComponent<EnemyStats>().killsText.text = "" + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().iceGun;

        GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;
        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        if (Application.systemLanguage != SystemLanguage.Russian)
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;

        oneDead = true;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "Finish")
        {
            // The two checks run in order, but the first one sets rotateTimer to 2, so the second
            // fails and one contact flips the direction only once.
            if(!left && rotateTimer <= 0)
            {
                left = true;
                rotateTimer = 2;
            }
            if (left && rotateTimer <= 0)
            {
                left = false;
                rotateTimer = 2;
            }
        }
    }
}
