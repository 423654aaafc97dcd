/*
 * Runs a boss encounter from its opening dialogue, through a timed attack loop, to a post-death
 * cutscene and ending screen. startBattle (or BRstartBattle in boss-rush mode) switches on agr.
 * Update then alternates a cooldown phase, in which the boss moves and picks a random attack, with
 * one attack phase at a time; each attack sets cooldown again when it finishes. FixedUpdate moves
 * eightCenter and the cutscene actors, while RotRdy and ShieldRotRdy slow eightCenter, flip its
 * direction toward the hero and speed it back up. Health from the EnemyStats component drives the
 * health bar and the stage that widens the attack pool, and at zero it calls Dead or BRDead, which
 * set oneDead and hand Update over to the post-death timers. The public cutscene methods such as
 * SoldierMove_1, DemonWalk and endDialogue are not called anywhere in this class.
 */
using UnityEngine;
using UnityEngine.UI;

public class GaramonCont : MonoBehaviour
{
    /// <summary>
    /// Gates the whole battle section of Update. Only startBattle and BRstartBattle set it and
    /// nothing here clears it, so after death it is oneDead that stops the battle logic.
    /// </summary>
    public bool agr;
    /// <summary>
    /// Hero x minus eightCenter x, refreshed by every turning block; a positive value means the
    /// hero is to the right. RotRdy and ShieldRotRdy read the last stored value to choose the new
    /// direction.
    /// </summary>
    public float rangeToGuney;
    /// <summary>
    /// True while eightCenter is turned 180 degrees. A turn is requested when the hero is on the
    /// side opposite this direction, for example rotateLeft true while rangeToGuney is positive.
    /// </summary>
    public bool rotateLeft;
    public float Speed;
    /// <summary>
    /// Speed as set in the inspector, captured in Start. RotRdy ramps Speed back up to this value,
    /// and the end of attack 3 falls back to it after a shield turn has pushed Speed to 40.
    /// </summary>
    private float StartSpeed;
    public GameObject eightCenter;
    /// <summary>
    /// rotateTimer, rotateReady and rotateStage are shared by RotRdy and ShieldRotRdy. A turn
    /// started in one phase therefore carries on in the next phase with whichever of the two
    /// methods that phase calls.
    /// </summary>
    private float rotateTimer;
    private bool rotateReady;
    private int rotateStage;

    /// <summary>
    /// Elapsed time of the current attack. Each attack compares it with its own thresholds and
    /// resets it when done, and the cooldown block also zeroes it when it picks an attack, so every
    /// attack starts counting from 0.
    /// </summary>
    public float actionTimer;
    private bool attack_1;
    public GameObject sphere_1;
    public Transform sphere_1_Spawn;
    /// <summary>
    /// Number of attack-1 spheres launched so far, from 0 to 5. It also gates turning and movement
    /// during attack 1, which only begin once the first sphere has gone.
    /// </summary>
    private int spheres_Spawning;
    public Transform lookatObj;
    /// <summary>
    /// Set once the five attack-1 spheres exist, so the spawn step runs once per attack. s1 to s5
    /// hold those spheres until the next attack 1 replaces the references.
    /// </summary>
    private bool spheresInst;
    private GameObject s1;
    private GameObject s2;
    private GameObject s3;
    private GameObject s4;
    private GameObject s5;

    private bool attack_2;
    public GameObject firePilliar;
    public Transform pilliarSpawn;
    private bool pilliarInst;
    /// <summary>
    /// Counts time between 0.75 s and 4.6 s of attack 2 and replays pillCycle each time it reaches
    /// pilliarSoundCycle. With a cycle of 0.5 s that is 3.85 / 0.5, so seven plays.
    /// </summary>
    private float pillSoundTimer;
    public float pilliarSoundCycle;

    private bool attack_3;
    public GameObject shield;
    public Transform shieldPosition;

    private bool attack_4;
    public GameObject sphere_2;
    public Transform sphere_2_Spawner;
    /// <summary>
    /// Volleys fired so far in attack 4. The attack ends at 7 volleys of four spheres, 28 spheres
    /// in all.
    /// </summary>
    private int spheres_2_Number;
    private float sphSpawnTimer;

    public bool attack_5;
    public GameObject fireball;
    public Transform fbSpawn;
    public Transform flameSpawn;
    /// <summary>
    /// Fireballs fired so far in attack 5, plus one extra count used as a short tail; the attack
    /// ends when it reaches 5.
    /// </summary>
    private int fbNumber;

    [Header("Звуки")]
    public AudioClip shieldActive;
    /// <summary>
    /// Each of these clips is played through the hero controller's play method rather than an
    /// AudioSource on the boss.
    /// </summary>
    public AudioClip blueSphSpawn,blueSphCast,pillDelay,pillCycle,deadSound;

    /// <summary>
    /// True during the gap between attacks. While set, the boss moves, turns toward the hero and
    /// waits cooldownDuration before rolling the next attack.
    /// </summary>
    public bool cooldown;
    private float cooldownTimer;
    /// <summary>
    /// Length of the current gap, drawn with the float overload of Random.Range, which can return
    /// either end of the range.
    /// </summary>
    private float cooldownDuration;
    /// <summary>
    /// The stage changes in Update overwrite this pair with each new stage's cd_Min and cd_Max
    /// values, so the inspector values here only apply during stage 1.
    /// </summary>
    public float cooldownMinDuration;
    public float cooldownMaxDuration;

    /// <summary>
    /// Battle stage from 1 to 4. Health thresholds advance it and nothing lowers it; it selects the
    /// attack pool in the cooldown block.
    /// </summary>
    private int stage=1;

    /// <summary>
    /// Switched on by startDialogue and not changed anywhere else in this class.
    /// </summary>
    public GameObject colliders;

    public GameObject barObject;
    public Slider HealthBar;
    public Text HealthText;
    /// <summary>
    /// Starting health from EnemyStats, read in Start. It sets the slider range and the three stage
    /// thresholds.
    /// </summary>
    private float maxHealth;

    /// <summary>
    /// Set by Dead or BRDead. It stops the battle section and the boss movement in FixedUpdate and
    /// enables the post-death section of Update, so each death handler runs only once.
    /// </summary>
    private bool oneDead;
    public float expForKill;
    public GameObject Trophy;
    /// <summary>
    /// deadTime drives the slow-motion recovery after Dead. dTimer is the step timer for that
    /// recovery and later the cutscene clock, and cutsceneStep counts the cutscene steps already
    /// fired.
    /// </summary>
    private bool deadTime;
    private float dTimer;
    private int cutsceneStep;
    public GameObject whiteObj;

    /// <summary>
    /// dialogueOn and dialogueOff each wait one second on the shared dialogueTimer. The first shows
    /// Guney_1 after startDialogue; the second hides the dialogue and opens the fight after
    /// startBattle.
    /// </summary>
    private bool dialogueOn;
    private float dialogueTimer;
    public GameObject Dialogue;
    public GameObject Guney_1;
    public GameObject thisDialog;
    public GameObject control;
    private bool dialogueOff;

    [Header("STAGE_2")]
    private float health_Stage_2;
    public float cd_Max_Stage_2;
    public float cd_Min_Stage_2;
    [Header("STAGE_3")]
    private float health_Stage_3;
    public float cd_Max_Stage_3;
    public float cd_Min_Stage_3;
    [Header("STAGE_4")]
    private float health_Stage_4;
    public float cd_Max_Stage_4;
    public float cd_Min_Stage_4;

    /// <summary>
    /// The single music player. Every music change switches it off, swaps the clip and switches it
    /// back on.
    /// </summary>
    public GameObject musicObj;
    public AudioClip bossMusic, locMusic, menuMusic, titlesMusic;

    public GameObject BlackBack;
    public Transform camPos;
    public GameObject dialogueObject;
    public GameObject dialogue_1;
    public GameObject GuneyDi, DariusDi, TofureDi, demon;
    public GameObject Soldier_1, Soldier_2, Soldier_3, Soldier_4, Soldier_5, Soldier_6;
    public Transform soldPoint_1;
    /// <summary>
    /// Signed x distance from Soldier_1 to soldPoint_1; demRang is the same measure from the demon
    /// to demPoint. The soldMove and demMove flags make FixedUpdate walk those actors.
    /// </summary>
    private float soldRang;
    private bool soldMove_1,soldMove_2, demMove_1, demMove_2;
    private float demRang;
    public Transform demPoint;
    /// <summary>
    /// Set when the slow-motion recovery ends; it keeps the timed cutscene steps running on dTimer.
    /// </summary>
    private bool afterDead;

    public GameObject SkipButton;

    /// <summary>
    /// end and endTimer run the fade-out and ending screen after endDialogue, and load with
    /// loadTimer delays the qMenu call after ld.
    /// </summary>
    private bool end;
    private float endTimer;
    public GameObject staffMessage;
    public GameObject staff_8, save_4, contEnd, cont, bb;

    private bool load;
    private float loadTimer;

    /// <summary>
    /// Boss-rush mode: at zero health BRDead runs instead of Dead, which skips the rewards and the
    /// cutscene.
    /// </summary>
    public bool bossRush;
    public GameObject brObj;
    private void Start()
    {
        maxHealth = GetComponent<EnemyStats>().Health;
        HealthBar.maxValue = maxHealth;
        StartSpeed = Speed;
        // Thresholds are fractions of starting health. With 300 health, stage 2 begins at 200,
        // stage 3 at 150 and stage 4 at 75.
        health_Stage_2 = maxHealth / 1.5f;
        health_Stage_3 = maxHealth / 2;
        health_Stage_4 = maxHealth / 4;
    }
    void Update()
    {
        #region oneDead
        #region deadTime
        // Post-death section, which runs only after Dead or BRDead. BRDead starts none of these
        // timers, so in boss-rush mode nothing here acts unless other objects call the public
        // cutscene methods or ld.
        if (oneDead) {
            // Dead leaves Time.timeScale at 0.2, and this raises it by 0.1 each time dTimer, which
            // counts scaled time, passes 0.2 s. Going from 0.2 to 1 takes eight steps, each
            // lasting 0.2 divided by the current scale in real time: 1 s at 0.2, 0.5 s at 0.4 and
            // so on, roughly 3.7 real seconds in total.
            if (deadTime) {
                dTimer += Time.deltaTime;
                if (dTimer >= 0.2 && Time.timeScale < 1) {
                    Time.timeScale += 0.1f;
                    dTimer = 0; 
                }
                // Clamps the scale to exactly 1 in case the float steps overshoot, then sets
                // BlackBack's Hide flag and hands over to the cutscene steps.
                if (Time.timeScale >= 1) {
                    Time.timeScale = 1;
                    deadTime = false;
                    // dTimer is reused by the afterDead sequence, so it must restart at zero here
                    // or the cutscene steps would fire early.
                    dTimer = 0;
                    BlackBack.GetComponent<Animator>().SetBool("Hide", true);
                    BlackBack.GetComponent<Animator>().SetBool("UnHide", false);
                    afterDead = true;
                }
            }
            #endregion
            if (afterDead) {
                dTimer += Time.deltaTime;
                // cutsceneStep gates each cutscene step so that it fires once. The steps must keep
                // their increasing thresholds, 1.7, 2.7, 4.7 and 5.5 seconds after time returns to
                // normal.
                if (dTimer >= 1.7 && cutsceneStep == 0) {
                    // Detaches the camera from the hero on both axes, then snaps both the follow
                    // target and the camera to camPos, so the cutscene is framed from a fixed
                    // point.
                    GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().camFollowX = false;
                    GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().camFollowY = false;
                    GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().camFollowObject.transform.position = camPos.position;
                    GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position = GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().camFollowObject.transform.position;
                    cutsceneStep++; }
                if (dTimer >= 2.7 && cutsceneStep == 1) {
                    BlackBack.GetComponent<Animator>().SetBool("Hide", false);
                    BlackBack.GetComponent<Animator>().SetBool("UnHide", true);
                    // Dead already switched musicObj off, so this re-enables it with menuMusic as
                    // the clip.
                    musicObj.GetComponent<AudioSource>().clip = menuMusic;
                    musicObj.SetActive(true);
                    cutsceneStep++;
                }
                if (dTimer >= 4.7 && cutsceneStep == 2) {
                    dialogueObject.SetActive(true);
                    cutsceneStep++;   }
                // If the dialogue was already ended, for example by skipping, before 5.5 s, the
                // first line is never shown and cutsceneStep stays at 3.
                if (dTimer >= 5.5 && cutsceneStep == 3 && !end) {
                    dialogue_1.SetActive(true);
                    cutsceneStep++;
                }
            }
            #region aftDead
            // Only Soldier_1's position is checked. Once it is left of soldPoint_1 (soldRang above
            // 0), all six soldiers stop walking on the same frame, wherever each of them is.
            if (soldMove_1) {
                soldRang = soldPoint_1.position.x - Soldier_1.transform.position.x;
                if (soldRang > 0) {
                    soldMove_1 = false;
                    Soldier_1.GetComponent<Animator>().SetBool("Walk", false);
                    Soldier_2.GetComponent<Animator>().SetBool("Walk", false);
                    Soldier_3.GetComponent<Animator>().SetBool("Walk", false);
                    Soldier_4.GetComponent<Animator>().SetBool("Walk", false);
                    Soldier_5.GetComponent<Animator>().SetBool("Walk", false);
                    Soldier_6.GetComponent<Animator>().SetBool("Walk", false);
                    
                }
            }
            // demMove_1 stops the same way once the demon is left of demPoint. demMove_2, set by
            // DemonWalk(false), is not checked here.
            if (demMove_1) {
                demRang = demPoint.position.x - demon.transform.position.x;
                if (demRang > 0) {
                    demMove_1 = false;
                    demon.GetComponent<Animator>().SetBool("Walk", false);
                }
            }
            // From 0.5 s the Hide flag is set again on every frame until the 4 s step, which runs
            // only once because it clears end.
            if (end) {
                endTimer += Time.deltaTime;
                if (endTimer >= 0.5) {
                    BlackBack.GetComponent<Animator>().SetBool("Hide", true);
                    BlackBack.GetComponent<Animator>().SetBool("UnHide", false);
                }
                if (endTimer >= 4) {
                    // The BossRush key is tested before it is written below. The first completion
                    // therefore shows staffMessage, and a run where the key already exists saves
                    // at save_4 and shows contEnd and bb instead.
                    if (!PlayerPrefs.HasKey("BossRush"))
                    {
                        staffMessage.SetActive(true);
                    }
                    else
                    {
                        save_4.GetComponent<SavePoint>().save();
                        contEnd.SetActive(true);
                        cont.SetActive(false);
                        bb.SetActive(true);
                        BlackBack.SetActive(false);
                    }
                    PlayerPrefs.SetInt("BossRush", 1);
                    musicObj.SetActive(false);
                    musicObj.GetComponent<AudioSource>().clip = titlesMusic;
                    musicObj.SetActive(true);
                    end = false;
                }
            }
            // Once 7.5 s have passed since ld set load, qMenu is called on the hero's controller.
            // load and loadTimer are not reset here, so the call repeats on each later frame.
            if (load) {
                loadTimer += Time.deltaTime;
                if (loadTimer >= 7.5) {
                    GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().qMenu();
                }
            }
            #endregion
        }
        #endregion

        #region survive
        if (agr && !oneDead)
        {
            // The bar and text are refreshed every frame, with both numbers in the text rounded to
            // whole values.
            HealthBar.value = GetComponent<EnemyStats>().Health;
            HealthText.text = Mathf.RoundToInt(GetComponent<EnemyStats>().Health) + "/" + Mathf.RoundToInt(maxHealth);
            #region stages
            #region DEAD
            // Dead waits while the hero's Dead flag is set; as soon as it clears with boss health
            // still at or below 0, Dead fires on that frame.
            if (GetComponent<EnemyStats>().Health <= 0 && !bossRush&& !GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().Dead)
            {
                Dead();
            }
            if (GetComponent<EnemyStats>().Health <= 0 && bossRush)
            {
                BRDead();
            }
            #endregion
            // The three stage checks run in order within the same frame, so a large hit can skip a
            // stage. Health falling from 300 to 100 passes both the stage 2 and stage 3 checks at
            // once and leaves stage 3's cooldown range in force.
            if (GetComponent<EnemyStats>().Health <= health_Stage_2&&stage==1)
            {
                cooldownMinDuration = cd_Min_Stage_2;
                cooldownMaxDuration = cd_Max_Stage_2;
                stage++;
            }
            if (GetComponent<EnemyStats>().Health <= health_Stage_3 && stage == 2)
            {
                cooldownMinDuration = cd_Min_Stage_3;
                cooldownMaxDuration = cd_Max_Stage_3;
                stage++;
            }
            if (GetComponent<EnemyStats>().Health <= health_Stage_4 && stage == 3)
            {
                cooldownMinDuration = cd_Min_Stage_4;
                cooldownMaxDuration = cd_Max_Stage_4;
                stage++;
            }
            #endregion
            #region attack_1
            // Attack 1 summons five spheres, then launches them one by one toward the hero every
            // 0.4 s from 1.0 s, in the order s3, s2, s1, s4, s5 (from left to right). The attack
            // ends at 3 s.
            if (attack_1)
            {
                // The boss holds still and does not turn until the first sphere is launched. From
                // then on it faces the hero each frame and, through RotRdy, reverses eightCenter
                // when the hero is behind its direction of travel.
                if (spheres_Spawning > 0)
                {
                    if (rotateReady)
                    {
                        RotRdy();
                    }
                    rangeToGuney = GetComponent<EnemyStats>().hero.transform.position.x - eightCenter.transform.position.x;
                    if (rangeToGuney > 0 && rotateLeft && !rotateReady)
                    {
                        rotateReady = true;
                    }
                    if (rangeToGuney < 0 && !rotateLeft && !rotateReady)
                    {
                        rotateReady = true;
                    }
                    // transform only mirrors the boss itself to face the hero; the travel
                    // direction is eightCenter's rotation, which only RotRdy and ShieldRotRdy
                    // change. When rangeToGuney is exactly 0, neither branch runs and both facing
                    // and turn request stay as they were.
                    if (rangeToGuney > 0)
                    {
                        transform.rotation = Quaternion.Euler(0, 0, 0);
                    }
                    if (rangeToGuney < 0)
                    {
                        transform.rotation = Quaternion.Euler(0, 180, 0);
                    }
                }
                actionTimer += Time.deltaTime;
                if (actionTimer >= 0.4f && !spheresInst)
                {
                    // The spheres are placed around sphere_1_Spawn with x offsets of 0, -9, -19,
                    // +9 and +19, the outer ones lower. All are parented to the parent of
                    // destrEffect on the hero's nextRoomObjects, and each sphere's Arrow gets the
                    // hero as its Guney.
                    s1 = Instantiate(sphere_1, new Vector2(sphere_1_Spawn.transform.position.x, sphere_1_Spawn.transform.position.y), sphere_1.transform.rotation, GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    s1.GetComponent<linkToScripts>().enemyScript.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
                    s2 = Instantiate(sphere_1, new Vector2(sphere_1_Spawn.transform.position.x - 9, sphere_1_Spawn.transform.position.y - 0.75f), sphere_1.transform.rotation, GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    s2.GetComponent<linkToScripts>().enemyScript.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
                    s3 = Instantiate(sphere_1, new Vector2(sphere_1_Spawn.transform.position.x - 19, sphere_1_Spawn.transform.position.y - 2), sphere_1.transform.rotation, GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    s3.GetComponent<linkToScripts>().enemyScript.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
                    s4 = Instantiate(sphere_1, new Vector2(sphere_1_Spawn.transform.position.x + 9, sphere_1_Spawn.transform.position.y - 0.75f), sphere_1.transform.rotation, GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    s4.GetComponent<linkToScripts>().enemyScript.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
                    s5 = Instantiate(sphere_1, new Vector2(sphere_1_Spawn.transform.position.x + 19, sphere_1_Spawn.transform.position.y - 2), sphere_1.transform.rotation, GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    s5.GetComponent<linkToScripts>().enemyScript.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
                    GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(blueSphSpawn);
                    spheresInst = true;
                }
                // Launch step: lookatObj is moved onto the sphere and pointed at the hero with
                // LookAt, then the sphere copies that rotation before its Arrow and collider are
                // enabled. This first launch also returns the boss animator to Idle and sets
                // eightCenter's animator Speed to 0.
                if (actionTimer > 1f && spheres_Spawning == 0)
                {
                    lookatObj.position = s3.transform.position;
                    lookatObj.LookAt(GetComponent<EnemyStats>().hero.transform);
                    s3.transform.rotation = lookatObj.rotation;
                    s3.GetComponent<linkToScripts>().enemyScript.GetComponent<Arrow>().enabled = true;
                    s3.GetComponent<linkToScripts>().enemyScript.GetComponent<CircleCollider2D>().enabled = true;
                    spheres_Spawning++;
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                    eightCenter.GetComponent<Animator>().SetFloat("Speed", 0);
                    GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(blueSphCast);
                }
                // Each later launch repeats that step 0.4 s after the previous one.
                // spheres_Spawning both orders the launches and makes each one fire only once.
                if (actionTimer > 1.4f && spheres_Spawning == 1)
                {
                    lookatObj.position = s2.transform.position;
                    lookatObj.LookAt(GetComponent<EnemyStats>().hero.transform);
                    s2.transform.rotation = lookatObj.rotation;
                    s2.GetComponent<linkToScripts>().enemyScript.GetComponent<Arrow>().enabled = true;
                    s2.GetComponent<linkToScripts>().enemyScript.GetComponent<CircleCollider2D>().enabled = true;
                    GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(blueSphCast);
                    spheres_Spawning++;
                }
                if (actionTimer > 1.8f && spheres_Spawning == 2)
                {
                    lookatObj.position = s1.transform.position;
                    lookatObj.LookAt(GetComponent<EnemyStats>().hero.transform);
                    s1.transform.rotation = lookatObj.rotation;
                    s1.GetComponent<linkToScripts>().enemyScript.GetComponent<Arrow>().enabled = true;
                    s1.GetComponent<linkToScripts>().enemyScript.GetComponent<CircleCollider2D>().enabled = true;
                    GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(blueSphCast);
                    spheres_Spawning++;
                }
                if (actionTimer > 2.2f && spheres_Spawning == 3)
                {
                    lookatObj.position = s4.transform.position;
                    lookatObj.LookAt(GetComponent<EnemyStats>().hero.transform);
                    s4.transform.rotation = lookatObj.rotation;
                    s4.GetComponent<linkToScripts>().enemyScript.GetComponent<Arrow>().enabled = true;
                    s4.GetComponent<linkToScripts>().enemyScript.GetComponent<CircleCollider2D>().enabled = true;
                    GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(blueSphCast);
                    spheres_Spawning++;
                }
                if (actionTimer > 2.6f && spheres_Spawning == 4)
                {
                    lookatObj.position = s5.transform.position;
                    lookatObj.LookAt(GetComponent<EnemyStats>().hero.transform);
                    s5.transform.rotation = lookatObj.rotation;
                    s5.GetComponent<linkToScripts>().enemyScript.GetComponent<Arrow>().enabled = true;
                    s5.GetComponent<linkToScripts>().enemyScript.GetComponent<CircleCollider2D>().enabled = true;
                    GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(blueSphCast);
                    spheres_Spawning++;
                }
                // Ending at 3 s, 0.4 s after the last launch, clears the counters and flags and
                // returns to cooldown.
                if (actionTimer >= 3f)
                {
                    spheres_Spawning = 0;
                    attack_1 = false;
                    spheresInst = false;
                    actionTimer = 0f;
                    cooldown = true;
                }
            }
            #endregion
            #region attack_2
            if (attack_2)
            {
                actionTimer += Time.deltaTime;
                if (actionTimer >= 0.5f && !pilliarInst)
                {
                    // At 0.5 s nine pillars appear at pilliarSpawn's height, 18 units apart from
                    // the boss's x minus 72 to x plus 72, each with the hero as its Arrow target.
                    GameObject p1 = Instantiate(firePilliar, new Vector2(transform.position.x, pilliarSpawn.transform.position.y), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    p1.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
                    GameObject p2 = Instantiate(firePilliar, new Vector2(transform.position.x+18, pilliarSpawn.transform.position.y), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    p2.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
                    GameObject p3 = Instantiate(firePilliar, new Vector2(transform.position.x - 18, pilliarSpawn.transform.position.y), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    p3.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
                    GameObject p4 = Instantiate(firePilliar, new Vector2(transform.position.x + 36, pilliarSpawn.transform.position.y), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    p4.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
                    GameObject p5 = Instantiate(firePilliar, new Vector2(transform.position.x - 36, pilliarSpawn.transform.position.y), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    p5.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
                    GameObject p6 = Instantiate(firePilliar, new Vector2(transform.position.x + 54, pilliarSpawn.transform.position.y), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    p6.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
                    GameObject p7 = Instantiate(firePilliar, new Vector2(transform.position.x - 54, pilliarSpawn.transform.position.y), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    p7.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
                    GameObject p8 = Instantiate(firePilliar, new Vector2(transform.position.x + 72, pilliarSpawn.transform.position.y), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    p8.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
                    GameObject p9 = Instantiate(firePilliar, new Vector2(transform.position.x - 72, pilliarSpawn.transform.position.y), Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    p9.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
                    pilliarInst = true;
                }
                if (actionTimer >= 0.75f && actionTimer < 4.6f)
                {
                    pillSoundTimer += Time.deltaTime;
                    if (pillSoundTimer >= pilliarSoundCycle)
                    {
                        GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(pillCycle);
                        pillSoundTimer = 0;
                    }
                }
                // From 1 s the attack animation ends and, until 5 s, the boss turns toward the
                // hero every frame; FixedUpdate also lets it move from this point while the
                // pillars remain.
                if (actionTimer >= 1f)
                {
                    eightCenter.GetComponent<Animator>().SetFloat("Speed", 0);
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                    if (rotateReady)
                    {
                        RotRdy();
                    }
                    rangeToGuney = GetComponent<EnemyStats>().hero.transform.position.x - eightCenter.transform.position.x;
                    if (rangeToGuney > 0 && rotateLeft && !rotateReady)
                    {
                        rotateReady = true;
                    }
                    if (rangeToGuney < 0 && !rotateLeft && !rotateReady)
                    {
                        rotateReady = true;
                    }
                    if (rangeToGuney > 0)
                    {
                        transform.rotation = Quaternion.Euler(0, 0, 0);
                    }
                    if (rangeToGuney < 0)
                    {
                        transform.rotation = Quaternion.Euler(0, 180, 0);
                    }
                }
                // At 5 s the attack clears its flag and timers and hands over to cooldown.
                if (actionTimer >= 5f)
                {
                    pilliarInst = false;
                    actionTimer = 0;
                    pillSoundTimer = 0;
                    attack_2 = false;
                    cooldown = true;
                }
            }
            #endregion
            #region attack_3
            // The cooldown block activates the shield with its collider off. Here the shield is
            // kept on shieldPosition every frame, and its collider switches on once actionTimer
            // reaches 0.4 s. The boss keeps moving through FixedUpdate and turns with
            // ShieldRotRdy, which ramps Speed up to 40 rather than StartSpeed.
            if (attack_3)
            {
                shield.transform.position = shieldPosition.position;
                if (rotateReady)
                {
                    ShieldRotRdy();
                }
                if (actionTimer >= 0.4)
                {
                    shield.GetComponent<CircleCollider2D>().enabled = true;
                }
                rangeToGuney = GetComponent<EnemyStats>().hero.transform.position.x - eightCenter.transform.position.x;
                if (rangeToGuney > 0 && rotateLeft && !rotateReady)
                {
                    rotateReady = true;
                }
                if (rangeToGuney < 0 && !rotateLeft && !rotateReady)
                {
                    rotateReady = true;
                }
                if (rangeToGuney > 0)
                {
                    transform.rotation = Quaternion.Euler(0, 0, 0);
                }
                if (rangeToGuney < 0)
                {
                    transform.rotation = Quaternion.Euler(0, 180, 0);
                }
                actionTimer += Time.deltaTime;
                if (actionTimer >= 5f)
                {
                    eightCenter.GetComponent<Animator>().SetFloat("Speed", 0);
                    shield.SetActive(false);
                    attack_3 = false;
                    actionTimer = 0f;
                    // A shield turn leaves Speed at 40, so this restores StartSpeed when it is
                    // lower. A turn still in progress carries on through RotRdy in cooldown, using
                    // the shared rotateStage.
                    if (Speed > StartSpeed)
                    {
                        Speed = StartSpeed;
                    }
                    cooldown = true;
                }
            }
            #endregion
            #region attack_4
            if (attack_4)
            {
                // FixedUpdate has no case for attack 4, so the boss stays put. The spawner is kept
                // on sphere_1_Spawn, and after a 0.25 s wind-up it fires a volley every 0.24 s:
                // the first at about 0.49 s, the seventh at about 1.93 s.
                sphere_2_Spawner.position = sphere_1_Spawn.position;
                actionTimer += Time.deltaTime;
                if (actionTimer >= 0.25f)
                {
                    sphSpawnTimer+=Time.deltaTime;
                    if (sphSpawnTimer >= 0.24f && spheres_2_Number < 7)
                    {
                        // Each volley is four spheres at the spawner's position, each copying the
                        // rotation of one of the four objects linked on the spawner's
                        // linkToSpheres.
                        GameObject sph1 = Instantiate(sphere_2, sphere_2_Spawner.position, sphere_2_Spawner.GetComponent<linkToSpheres>().sphere_1.transform.rotation, GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        sph1.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
                        GameObject sph2 = Instantiate(sphere_2, sphere_2_Spawner.position, sphere_2_Spawner.GetComponent<linkToSpheres>().sphere_2.transform.rotation, GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        sph2.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
                        GameObject sph3 = Instantiate(sphere_2, sphere_2_Spawner.position, sphere_2_Spawner.GetComponent<linkToSpheres>().sphere_3.transform.rotation, GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        sph3.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
                        GameObject sph4 = Instantiate(sphere_2, sphere_2_Spawner.position, sphere_2_Spawner.GetComponent<linkToSpheres>().sphere_4.transform.rotation, GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                        sph4.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
                        sphSpawnTimer = 0;
                        GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().magicBallSound);
                        spheres_2_Number++;
                    }
                }
                // After the seventh volley the spawner is hidden and all counters are reset before
                // cooldown.
                if (spheres_2_Number >= 7)
                {
                    GetComponent<Animator>().SetBool("Attack_3", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                    eightCenter.GetComponent<Animator>().SetFloat("Speed", 0);
                    attack_4 = false;
                    sphere_2_Spawner.gameObject.SetActive(false);
                    actionTimer = 0f;
                    sphSpawnTimer = 0f;
                    spheres_2_Number = 0;
                    cooldown = true;
                }
            }
            #endregion
            #region attack_5
            // Four fireballs fire 1.2 s apart, because actionTimer is reset on each shot. After
            // the fourth, fbNumber is 4, and the first check adds one more once 0.3 s pass, making
            // 5 and ending the attack about 5.1 s after it began. FixedUpdate moves the boss at a
            // quarter of Speed meanwhile.
            if (attack_5)
            {
                actionTimer += Time.deltaTime;
                if (actionTimer >= 0.3 && fbNumber>=4)
                {
                    fbNumber++;
                }
                if (actionTimer >= 1.2f && fbNumber < 4)
                {
                    // Each fireball is given the hero and flameSpawn, and blueSphCast is reused as
                    // the shot sound.
                    GameObject fb1 = Instantiate(fireball, fbSpawn.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                    fb1.GetComponent<GaramonFireball>().Guney = GetComponent<EnemyStats>().hero;
                    fb1.GetComponent<GaramonFireball>().flameSpawn = flameSpawn;
                    GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(blueSphCast);
                    fbNumber++;
                    actionTimer = 0;
                }
                if (rotateReady)
                {
                    RotRdy();
                }
                rangeToGuney = GetComponent<EnemyStats>().hero.transform.position.x - eightCenter.transform.position.x;
                if (rangeToGuney > 0 && rotateLeft && !rotateReady)
                {
                    rotateReady = true;
                }
                if (rangeToGuney < 0 && !rotateLeft && !rotateReady)
                {
                    rotateReady = true;
                }
                if (rangeToGuney > 0)
                {
                    transform.rotation = Quaternion.Euler(0, 0, 0);
                }
                if (rangeToGuney < 0)
                {
                    transform.rotation = Quaternion.Euler(0, 180, 0);
                }
                if(fbNumber>=5)
                {
                    actionTimer = 0;
                    fbNumber = 0;
                    attack_5 = false;
                    eightCenter.GetComponent<Animator>().SetFloat("Speed", 0);
                    GetComponent<Animator>().SetBool("red", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                    cooldown = true;
                }
            }
            #endregion
            // Between attacks the boss turns toward the hero as above and moves at full Speed.
            // Once cooldownTimer reaches cooldownDuration, it rolls the next attack.
            if (cooldown)
            {
                if (rotateReady)
                {
                    RotRdy();
                }
                rangeToGuney = GetComponent<EnemyStats>().hero.transform.position.x - eightCenter.transform.position.x;
                if (rangeToGuney > 0 && rotateLeft && !rotateReady)
                {
                    rotateReady = true;
                }
                if (rangeToGuney < 0 && !rotateLeft && !rotateReady)
                {
                    rotateReady = true;
                }
                if (rangeToGuney > 0)
                {
                    transform.rotation = Quaternion.Euler(0, 0, 0);
                }
                if (rangeToGuney < 0)
                {
                    transform.rotation = Quaternion.Euler(0, 180, 0);
                }
                cooldownTimer += Time.deltaTime;
                if (cooldownTimer >= cooldownDuration)
                {
                    if (stage == 1)
                    {
                        // The int overload of Random.Range excludes its upper bound, so stage 1
                        // rolls 1 to 3. That gives attack 1, the shield (attack 3) or the
                        // fireballs (attack 5), one chance in three each.
                        int randomAttack = Random.Range(1, 4);
                        if (randomAttack == 1)
                        {
                            attack_1 = true;
                            GetComponent<Animator>().SetBool("Attack_1", true);
                            GetComponent<Animator>().SetBool("Idle", false);
                            eightCenter.GetComponent<Animator>().SetFloat("Speed", -1f);
                        }
                        if (randomAttack == 2)
                        {
                            // The shield starts with its collider off; attack 3 turns the collider
                            // on after 0.4 s.
                            attack_3 = true;
                            shield.GetComponent<CircleCollider2D>().enabled = false;
                            shield.transform.position = shieldPosition.position;
                            shield.SetActive(true);
                            GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(shieldActive);
                            eightCenter.GetComponent<Animator>().SetFloat("Speed", 1f);
                        }
                        if (randomAttack == 3)
                        {
                            attack_5 = true;
                            eightCenter.GetComponent<Animator>().SetFloat("Speed", -0.5f);
                            GetComponent<Animator>().SetBool("red", true);
                            GetComponent<Animator>().SetBool("Idle", false);
                        }
                    }
                    if (stage == 2)
                    {
                        // Stage 2 rolls 1 to 4 and adds the pillars (attack 2); a roll of 4 meets
                        // the >= 4 test and selects the fireballs.
                        int randomAttack = Random.Range(1, 5);
                        if (randomAttack == 1)
                        {
                            attack_1 = true;
                            GetComponent<Animator>().SetBool("Attack_1", true);
                            GetComponent<Animator>().SetBool("Idle", false);
                            eightCenter.GetComponent<Animator>().SetFloat("Speed", -1f);
                        }
                        if (randomAttack == 2)
                        {
                            attack_2 = true;
                            GetComponent<Animator>().SetBool("Attack_2", true);
                            GetComponent<Animator>().SetBool("Idle", false);
                            GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(pillDelay);
                            eightCenter.GetComponent<Animator>().SetFloat("Speed", -1f);
                        }
                        if (randomAttack == 3)
                        {
                            attack_3 = true;
                            shield.GetComponent<CircleCollider2D>().enabled = false;
                            shield.transform.position = shieldPosition.position;
                            shield.SetActive(true);
                            GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(shieldActive);
                            eightCenter.GetComponent<Animator>().SetFloat("Speed", 1f);
                        }
                        if (randomAttack >= 4)
                        {
                            attack_5 = true;
                            eightCenter.GetComponent<Animator>().SetFloat("Speed", -0.5f);
                            GetComponent<Animator>().SetBool("red", true);
                            GetComponent<Animator>().SetBool("Idle", false);
                        }
                    }
                    // Stages 3 and 4 share one pool of all five attacks, rolled 1 to 5, and only
                    // here can attack 4 be picked. Stage 4 differs only through its cooldown
                    // range.
                    if (stage >= 3)
                    {
                        int randomAttack = Random.Range(1, 6);
                        if (randomAttack == 1)
                        {
                            attack_1 = true;
                            GetComponent<Animator>().SetBool("Attack_1", true);
                            GetComponent<Animator>().SetBool("Idle", false);
                            eightCenter.GetComponent<Animator>().SetFloat("Speed", -1f);
                        }
                        if (randomAttack == 2)
                        {
                            attack_2 = true;
                            GetComponent<Animator>().SetBool("Attack_2", true);
                            GetComponent<Animator>().SetBool("Idle", false);
                            GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(pillDelay);
                            eightCenter.GetComponent<Animator>().SetFloat("Speed", -1f);
                        }
                        if (randomAttack == 3)
                        {
                            attack_3 = true;
                            shield.GetComponent<CircleCollider2D>().enabled = false;
                            shield.transform.position = shieldPosition.position;
                            shield.SetActive(true);
                            GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(shieldActive);
                            eightCenter.GetComponent<Animator>().SetFloat("Speed", 1f);
                        }
                        if (randomAttack == 4)
                        {
                            attack_4 = true;
                            sphere_2_Spawner.position = sphere_1_Spawn.position;
                            sphere_2_Spawner.gameObject.SetActive(true);
                            eightCenter.GetComponent<Animator>().SetFloat("Speed", -1f);
                            GetComponent<Animator>().SetBool("Attack_3", true);
                            GetComponent<Animator>().SetBool("Idle", false);
                        }
                        if (randomAttack == 5)
                        {
                            attack_5 = true;
                            eightCenter.GetComponent<Animator>().SetFloat("Speed", -0.5f);
                            GetComponent<Animator>().SetBool("red", true);
                            GetComponent<Animator>().SetBool("Idle", false);
                        }
                    }
                    // The gap after the attack just picked is drawn here, with the range in force
                    // now. A stage reached during that attack only affects the gaps after it.
                    cooldownDuration = Random.Range(cooldownMinDuration, cooldownMaxDuration);
                    actionTimer = 0f;
                    cooldownTimer = 0f;
                    cooldown = false;
                }
            }
        }
        #endregion
        // startDialogue does not reset dialogueTimer, so this one-second wait counts from whatever
        // value it holds then, which is 0 on the first run.
        if (dialogueOn)
        {
            dialogueTimer += Time.deltaTime;
            if (dialogueTimer >= 1f)
            {
                Guney_1.SetActive(true);
                dialogueOn = false;
            }
        }
        // One second after startBattle, the dialogue panel is hidden, control returns to the hero
        // and cooldown starts from -1.3. The first attack therefore comes 1.3 s plus
        // cooldownDuration later.
        if (dialogueOff)
        {
            dialogueTimer += Time.deltaTime;
            if (dialogueTimer>=1f)
            {
                Dialogue.SetActive(false);
                GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().ControlOn = true;
                control.SetActive(true);
                dialogueOff = false;
                cooldownTimer = -1.3f;
                cooldown = true;
            }
        }
    }
    private void FixedUpdate()
    {
        if (!oneDead)
        {
            // eightCenter travels along its own right axis, which RotRdy and ShieldRotRdy flip.
            // The cases below decide when each phase moves it; attack 4 and the openings of
            // attacks 1 and 2 stand still.
            if (cooldown || attack_3)
            {
                eightCenter.transform.position += eightCenter.transform.right * Speed * Time.fixedDeltaTime;
            }
            if (attack_1&&spheres_Spawning>0)
            {
                eightCenter.transform.position += eightCenter.transform.right * Speed * Time.fixedDeltaTime;
            }
            if (attack_2&&actionTimer>=1f)
            {
                eightCenter.transform.position += eightCenter.transform.right * Speed * Time.fixedDeltaTime;
            }
            if (attack_5)
            {
                eightCenter.transform.position += eightCenter.transform.right * (Speed/4) * Time.fixedDeltaTime;
            }
        }
        // Inside FixedUpdate Time.deltaTime returns the fixed time step, so these actors move 10
        // units per second (the demon 17) in scaled game time.
        if (soldMove_1)
        {
            Soldier_1.transform.position += Soldier_1.transform.right * 10f * Time.deltaTime;
            Soldier_2.transform.position += Soldier_2.transform.right * 10f * Time.deltaTime;
            Soldier_3.transform.position += Soldier_3.transform.right * 10f * Time.deltaTime;
            Soldier_4.transform.position += Soldier_4.transform.right * 10f * Time.deltaTime;
            Soldier_5.transform.position += Soldier_5.transform.right * 10f * Time.deltaTime;
            Soldier_6.transform.position += Soldier_6.transform.right * 10f * Time.deltaTime;
        }
        if (soldMove_2)
        {
            Soldier_1.transform.position += Soldier_1.transform.right * 10f * Time.deltaTime;
            Soldier_2.transform.position += Soldier_2.transform.right * 10f * Time.deltaTime;
            Soldier_3.transform.position += Soldier_3.transform.right * 10f * Time.deltaTime;
            Soldier_4.transform.position += Soldier_4.transform.right * 10f * Time.deltaTime;
            Soldier_5.transform.position += Soldier_5.transform.right * 10f * Time.deltaTime;
            Soldier_6.transform.position += Soldier_6.transform.right * 10f * Time.deltaTime;
            GuneyDi.transform.position += GuneyDi.transform.right * 10f * Time.deltaTime;
            DariusDi.transform.position += DariusDi.transform.right * 10f * Time.deltaTime;
        }
        if (demMove_1||demMove_2)
        {
            demon.transform.position += demon.transform.right * 17f * Time.deltaTime;
        }
    }
    #region Procedures

    /// <summary>
    /// Handles the normal death in one pass. It stops every attack animation, hides the bar, shield
    /// and sphere spawner, rewards the hero and opens the bestiary entry. It then freezes and heals
    /// the hero and starts the slow-motion recovery that Update turns into the cutscene. Setting
    /// oneDead last keeps Update from calling it again.
    /// </summary>
    void Dead()
    {
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Dead", true);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack_3", false);
        GetComponent<Animator>().SetBool("red", false);
        barObject.SetActive(false);
        shield.SetActive(false);
        sphere_2_Spawner.gameObject.SetActive(false);
        eightCenter.GetComponent<Animator>().SetFloat("Speed", -1f);
        eightCenter.GetComponent<Animator>().SetBool("Dead", true);
        GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().Exp += expForKill;
        // EnemiesFound and BossesKilled are only counted while the bestiary entry is still closed.
        // The entry is opened further down, so they count only on the first kill.
        if (!GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen)
        {
            GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound++;
            GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().StatisticsScript.GetComponent<Statistics>().BossesKilled++;
        }
        GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
        // The kills text shows the garamon count from the hero's EnemyKills after plusKills has
        // added this kill.
        GetComponent<EnemyStats>().killsText.text = "" + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().garamon;
        GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;
        GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().Dead = false;
        musicObj.SetActive(false);
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;
        // A Russian system language gets stateText; any other language gets EngStateText.
        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        if (Application.systemLanguage != SystemLanguage.Russian)
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().ControlOn = false;
        GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().stopAction();
        control.SetActive(false);
        GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().bossBattle = false;
        // Health and mana are refilled to their maximums, and the two flags below are set on the
        // hero controller, before the slow motion starts.
        GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().health = GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().maxHealth;
        GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().mana = GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().maxMana;
        GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().UnDamage = true;
        GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().UnDead = true;
        whiteObj.SetActive(true);
        deadTime = true;
        // Time.timeScale is global, so the whole game runs at a fifth of normal speed until
        // Update's deadTime block ramps it back to 1.
        Time.timeScale = 0.2f;
        GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(deadSound);
        oneDead = true;
    }

    /// <summary>
    /// Boss-rush death: the same animator and object shutdown as Dead, plus setting UnDamage and
    /// UnDead on the hero. It gives no rewards, leaves time scale, music and hero control alone,
    /// and calls endBR on brObj's BossRush.
    /// </summary>
    void BRDead()
    {
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Dead", true);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack_3", false);
        GetComponent<Animator>().SetBool("red", false);
        barObject.SetActive(false);
        shield.SetActive(false);
        sphere_2_Spawner.gameObject.SetActive(false);
        eightCenter.GetComponent<Animator>().SetFloat("Speed", -1f);
        eightCenter.GetComponent<Animator>().SetBool("Dead", true);
        GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().UnDamage = true;
        GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().UnDead = true;
        brObj.GetComponent<BossRush>().endBR();
        GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(deadSound);
        oneDead = true;
    }

    /// <summary>
    /// Stops the hero, turns it to face the boss, hides the control object and shows the dialogue;
    /// one second later Update shows Guney_1. colliders is also switched on here, before the fight
    /// starts.
    /// </summary>
    public void startDialogue()
    {
        GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().ControlOn = false;
        GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().stopAction();
        // A positive rangeTog means the hero stands right of the boss, so it is turned 180 degrees
        // to face left. At exactly 0 its rotation is kept.
        float rangeTog=GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
        if (rangeTog>0)
        {
            GetComponent<EnemyStats>().hero.transform.rotation = Quaternion.Euler(0, 180, 0);
        }
        if (rangeTog<0)
        {
            GetComponent<EnemyStats>().hero.transform.rotation = Quaternion.Euler(0, 0, 0);
        }
        control.SetActive(false);
        Dialogue.SetActive(true);
        dialogueOn = true;
        colliders.SetActive(true);
    }
    /// <summary>
    /// Stores the dialogue object that startBattle hides. If di is never called, thisDialog keeps
    /// its inspector value, and startBattle skips hiding it when that is null.
    /// </summary>
    public void di(GameObject thisDialogue)
    {
        thisDialog = thisDialogue;
    }
    /// <summary>
    /// Starts the normal fight: shows the bar, flags the hero as in a boss battle, draws the first
    /// gap, switches to bossMusic, and enables the boss collider and eightCenter's animator. The
    /// first attack waits for the dialogueOff step in Update, which sets cooldown.
    /// </summary>
    public void startBattle()
    {
        barObject.SetActive(true);
        GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().bossBattle = true;
        cooldownDuration = Random.Range(cooldownMinDuration, cooldownMaxDuration);
        if (thisDialog!=null)
        {
            thisDialog.SetActive(false);
        }
        dialogueTimer = 0;
        dialogueOff = true;
        Dialogue.GetComponent<Animator>().SetBool("Hide", true);
        musicObj.SetActive(false);
        musicObj.GetComponent<AudioSource>().clip = bossMusic;
        musicObj.SetActive(true);
        agr = true;
        GetComponent<CapsuleCollider2D>().enabled = true;
        eightCenter.GetComponent<Animator>().enabled = true;
    }

    /// <summary>
    /// Boss-rush start, with no dialogue, music change or bossBattle flag. Cooldown is set at once,
    /// so the first attack comes after cooldownDuration alone.
    /// </summary>
    public void BRstartBattle()
    {
        barObject.SetActive(true);
        agr = true;
        cooldownDuration = Random.Range(cooldownMinDuration, cooldownMaxDuration);
        cooldown = true;
        GetComponent<CapsuleCollider2D>().enabled = true;
        eightCenter.GetComponent<Animator>().enabled = true;
    }

    /// <summary>
    /// Turns eightCenter in two stages. Stage 0 lowers Speed by 2.5 every 0.1 s until it is at most
    /// 4, then points eightCenter toward the hero using the stored rangeToGuney and sets
    /// rotateLeft. Stage 1 raises Speed the same way until it reaches StartSpeed, clamps it and
    /// clears rotateReady. With StartSpeed 14 the sequence is 14, 11.5, 9, 6.5, 4, turn, 6.5, 9,
    /// 11.5, 14, about 0.8 s.
    /// </summary>
    void RotRdy()
    {
        rotateTimer += Time.deltaTime;
        if (rotateTimer > 0.1f && rotateStage == 0)
        {
            Speed -= 2.5f;
            rotateTimer = 0;
        }
        if (rotateTimer > 0.1f && rotateStage == 1)
        {
            Speed += 2.5f;
            rotateTimer = 0;
        }
        if (Speed <= 4f && rotateStage == 0)
        {
            if (rangeToGuney > 0)
            {
                eightCenter.transform.rotation = Quaternion.Euler(0, 0, 0);
                rotateLeft = false;
            }
            if (rangeToGuney < 0)
            {
                eightCenter.transform.rotation = Quaternion.Euler(0, 180, 0);
                rotateLeft = true;
            }
            rotateTimer = 0;
            rotateStage = 1;
        }
        if (Speed >= StartSpeed && rotateStage == 1)
        {
            rotateReady = false;
            Speed = StartSpeed;
            rotateTimer = 0;
            rotateStage = 0;
        }
    }

    /// <summary>
    /// The same two-stage turn with steps of 7, a floor of 9 and a ceiling of 40 instead of
    /// StartSpeed. From 40 the sequence is 33, 26, 19, 12, 5, turn, 12, 19, 26, 33, 40. Starting
    /// below 40, the ramp still ends at 40, and the end of attack 3 then restores StartSpeed.
    /// </summary>
    void ShieldRotRdy()
    {
        rotateTimer += Time.deltaTime;
        if (rotateTimer > 0.1f && rotateStage == 0)
        {
            Speed -= 7f;
            rotateTimer = 0;
        }
        if (rotateTimer > 0.1f && rotateStage == 1)
        {
            Speed += 7f;
            rotateTimer = 0;
        }
        if (Speed <= 9f && rotateStage == 0)
        {
            if (rangeToGuney > 0)
            {
                eightCenter.transform.rotation = Quaternion.Euler(0, 0, 0);
                rotateLeft = false;
            }
            if (rangeToGuney < 0)
            {
                eightCenter.transform.rotation = Quaternion.Euler(0, 180, 0);
                rotateLeft = true;
            }
            rotateTimer = 0;
            rotateStage = 1;
        }
        if (Speed >= 40f && rotateStage == 1)
        {
            rotateReady = false;
            Speed = 40f;
            rotateTimer = 0;
            rotateStage = 0;
        }
    }

    /// <summary>
    /// Sets soldMove_1 so FixedUpdate walks all six soldiers until Update sees Soldier_1 pass left
    /// of soldPoint_1. It also turns GuneyDi and DariusDi to rotation 0 and restarts the music with
    /// bossMusic.
    /// </summary>
    public void SoldierMove_1()
    {
        soldMove_1 = true;
        Soldier_1.GetComponent<Animator>().SetBool("Walk", true);
        Soldier_2.GetComponent<Animator>().SetBool("Walk", true);
        Soldier_3.GetComponent<Animator>().SetBool("Walk", true);
        Soldier_4.GetComponent<Animator>().SetBool("Walk", true);
        Soldier_5.GetComponent<Animator>().SetBool("Walk", true);
        Soldier_6.GetComponent<Animator>().SetBool("Walk", true);
        GuneyDi.transform.rotation = Quaternion.Euler(0, 0, 0);
        DariusDi.transform.rotation = Quaternion.Euler(0, 0, 0);
        musicObj.SetActive(false);
        musicObj.GetComponent<AudioSource>().clip = bossMusic;
        musicObj.SetActive(true);
    }

    /// <summary>
    /// true sets the Weap flag and turns TofureDi 180 degrees; false clears the flag and turns it
    /// back to rotation 0.
    /// </summary>
    public void TofurWeap(bool Equip)
    {
        if (Equip)
        {
            TofureDi.GetComponent<Animator>().SetBool("Weap", true);
            TofureDi.transform.rotation = Quaternion.Euler(0, 180, 0);
        }
        if (!Equip)
        {
            TofureDi.GetComponent<Animator>().SetBool("Weap", false);
            TofureDi.transform.rotation = Quaternion.Euler(0, 0, 0);
        }
    }

    /// <summary>
    /// true selects rotation 0 for DariusDi; false selects 180 degrees.
    /// </summary>
    public void DariusRotate(bool right)
    {
        if (right)
        {
            DariusDi.transform.rotation = Quaternion.Euler(0, 0, 0);
        }
        if (!right)
        {
            DariusDi.transform.rotation = Quaternion.Euler(0, 180, 0);
        }
    }

    /// <summary>
    /// true starts demMove_1, which Update stops at demPoint. false clears demMove_1, faces the
    /// demon to rotation 0 and starts demMove_2. The Walk flag is set in both cases.
    /// </summary>
    public void DemonWalk(bool forward)
    {
        if (forward)
        {
            demMove_1 = true;
        }
        if (!forward)
        {
            demMove_1 = false;
            demon.transform.rotation = Quaternion.Euler(0, 0, 0);
            demMove_2 = true;
        }
        demon.GetComponent<Animator>().SetBool("Walk", true);
    }

    /// <summary>
    /// Ends the cutscene dialogue. walkOff sends the soldiers and both characters walking off.
    /// Either way it sets 'end', so Update fades out and shows the ending screen.
    /// </summary>
    public void endDialogue(bool walkOff)
    {
        // The walk-off branch clears soldMove_1 and sets soldMove_2, so FixedUpdate moves the
        // soldiers together with GuneyDi and DariusDi. Only the first three soldiers are turned to
        // rotation 0 here.
        if (walkOff)
        {
            soldMove_1 = false;
            GuneyDi.GetComponent<Animator>().enabled = true;
            DariusDi.GetComponent<Animator>().enabled = true;
            DariusDi.transform.rotation = Quaternion.Euler(0, 0, 0);
            Soldier_1.transform.rotation = Quaternion.Euler(0, 0, 0);
            Soldier_2.transform.rotation = Quaternion.Euler(0, 0, 0);
            Soldier_3.transform.rotation = Quaternion.Euler(0, 0, 0);
            Soldier_1.GetComponent<Animator>().SetBool("Walk", true);
            Soldier_2.GetComponent<Animator>().SetBool("Walk", true);
            Soldier_3.GetComponent<Animator>().SetBool("Walk", true);
            Soldier_4.GetComponent<Animator>().SetBool("Walk", true);
            Soldier_5.GetComponent<Animator>().SetBool("Walk", true);
            Soldier_6.GetComponent<Animator>().SetBool("Walk", true);
            dialogueObject.GetComponent<Animator>().SetBool("Hide", true);
            soldMove_2 = true;
            end = true;
            SkipButton.SetActive(false);
        }
        if (!walkOff)
        {
            dialogueObject.GetComponent<Animator>().SetBool("Hide", true);
            end = true;
            SkipButton.SetActive(false);
        }
        // While the BossRush key is absent, which is until the ending's 4 s step writes it,
        // staff_8 is opened and its number raised. EquipmentsOpen is counted only when staff_8 was
        // not already open.
        if (!PlayerPrefs.HasKey("BossRush"))
        {
            if (!staff_8.GetComponent<Enquipment>().isOpen)
            {
                GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsOpen++;
            }
            staff_8.GetComponent<Enquipment>().open();
            staff_8.GetComponent<Enquipment>().number++;
        }
    }
    /// <summary>
    /// Starts the 7.5 s countdown to qMenu. That countdown lives in Update's post-death section, so
    /// it only advances once oneDead is set.
    /// </summary>
    public void ld()
    {
        load = true;
    }
    #endregion
}
