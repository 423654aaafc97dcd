/*
 * Holds the hero's state flags, camera, teleport, object and sound references. Update runs three
 * per-frame tasks from flags other code sets: the hit timer after DamageTaken, camera shake while
 * camShake and camShakeTimer last, and a scene load when teleportaion is set with telepScene. play
 * sends a one-shot clip through the hero's AudioSource, which is how Arrow plays its destroy
 * sound. stopAction and qMenu act at once when called.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GuneyController : MonoBehaviour
{
    //СОСТОЯНИЯ
    public bool ControlOn;
    public bool DamageTaken;
    public bool DamageTakenCooldown;
    public float DTC;
    public bool Dead;
    public bool UnDamage;
    public bool UnDead;
    public bool SkillPassTheBarrier;
    public bool attack;
    public float attackAnim;
    public enum AttackType { Stab, Chopping, Punch }
    public AttackType type;
    public bool cooldownAttackBool;
    public float cooldownAttackTimer;
    public bool shield;
    public bool slide;
    public bool sneak;
    public bool sneakZone;
    public bool dashDown;
    public bool Jump_1;
    public bool JumpAcceleration;
    public bool rotateRight;
    public float speed;

    //КАМЕРА
    public GameObject cam;
    public GameObject camFollowObject;
    public bool camFollowX;
    public bool camFollowY;
    public bool camShake;
    public float camShakeTimer;
    Vector3 camStand;
    bool camShaking;

    //ТЕЛЕПОРТ
    public bool teleportaion;
    public int telepScene;

    //ОБЪЕКТЫ
    public GameObject control;
    public GameObject heart;
    public GameObject textSpawn;
    public Text text;
    public Text textHeal;
    public Text textPoison;

    //ЗВУКИ
    public AudioClip KickDownDamage;
    public AudioClip KickDownSound;
    public AudioClip damageTakenSound_1;
    public AudioClip damageTakenSound_2;
    public AudioClip damageTakenSound_3;
    public AudioClip getGoldSound;
    public AudioClip getHeart;
    public AudioClip magicBallSound;
    public AudioClip poisonDamage;
    public AudioClip shieldBlock;
    public AudioClip swipeAxeSound;
    public AudioClip weaponDamageSound;

    /// <summary>
    /// After a hit DTC counts up: at 0.5 s DamageTaken clears and the cooldown starts, at 1 s the
    /// cooldown clears. Spikes set DTC to -0.25, so their hit lasts longer.
    /// </summary>
    void Update()
    {
        if (DamageTaken || DamageTakenCooldown)
        {
            // At 50 frames a second DTC gains 0.02 per frame. It reaches 0.5 after 25 frames, when
            // the hit turns into cooldown, and 1 after 50 frames, when it resets to 0. Both checks
            // run in the same frame, so one long frame can clear both states at once.
            DTC += Time.deltaTime;
            if (DamageTaken && DTC >= 0.5f)
            {
                DamageTaken = false;
                DamageTakenCooldown = true;
            }
            if (DamageTakenCooldown && DTC >= 1f)
            {
                DamageTakenCooldown = false;
                DTC = 0;
            }
        }

        //ТРЯСКА КАМЕРЫ
        if (camShake)
        {
            // camStand is captured only on the first shaking frame, so every offset is taken from
            // the resting position rather than the last shaken one, and the camera can be put back
            // exactly at the end.
            if (!camShaking)
            {
                camStand = cam.transform.position;
                camShaking = true;
            }
            camShakeTimer -= Time.deltaTime;
            // Each frame picks a fresh offset of up to 0.3 in x and y; z keeps camStand's value,
            // so the camera's depth never changes.
            cam.transform.position = new Vector3(camStand.x + Random.Range(-0.3f, 0.3f), camStand.y + Random.Range(-0.3f, 0.3f), camStand.z);
            if (camShakeTimer <= 0)
            {
                cam.transform.position = camStand;
                camShakeTimer = 0;
                camShaking = false;
                camShake = false;
            }
        }

        // The flag is cleared before the load so the load is requested only once.
        if (teleportaion)
        {
            teleportaion = false;
            SceneManager.LoadScene(telepScene);
        }
    }

    public void play(AudioClip clip)
    {
        // PlayOneShot lets clips overlap on the single AudioSource the hero object must carry.
        GetComponent<AudioSource>().PlayOneShot(clip);
    }

    /// <summary>
    /// Ends whatever the hero is doing and leaves him standing.
    /// </summary>
    public void stopAction()
    {
        attack = false;
        dashDown = false;
        slide = false;
        shield = false;
        Jump_1 = false;
        JumpAcceleration = false;
        cooldownAttackBool = false;
        attackAnim = 0;
        cooldownAttackTimer = 0;
        // Zeroing the body's velocity stops the hero's movement as well as his action flags.
        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        GetComponent<Animator>().SetBool("Jump", false);
        GetComponent<Animator>().SetBool("Jumping", false);
        GetComponent<Animator>().SetBool("dashDown", false);
        GetComponent<Animator>().SetBool("Sneak", false);
        GetComponent<Animator>().SetFloat("AttackType", 0.0f);
        GetComponent<Animator>().SetBool("Idle", true);
    }

    public void qMenu()
    {
        // Time.timeScale carries across scene loads, so it is set back to 1 before scene 0 loads,
        // whatever value it held.
        Time.timeScale = 1;
        SceneManager.LoadScene(0);
    }
}
