/*
 * Runs a melee enemy as a set of flag-driven states: cooldown (face and chase the hero), three
 * timed attacks, hit-stun and death. Update advances whichever attack flag is set, using the
 * shared attackTimer and one-shot bools. Every attack ends by setting cooldown. Once
 * cooldownDuration has elapsed, cooldown picks a random next attack if the hero is close and
 * roughly level. FixedUpdate moves the knight toward the hero only during cooldown without
 * hit-stun, reading the offsets Update last computed. start() turns on cooldown to begin this
 * loop, and dead() runs once when Health reaches zero to hand out rewards and drops.
 */
using UnityEngine;
using UnityEngine.UI;

public class KnightCont : MonoBehaviour {
    /// <summary>
    /// Set true by start() together with cooldown.
    /// </summary>
    public bool agr;
    /// <summary>
    /// Chase speed in world units per second along transform.right, applied in FixedUpdate.
    /// </summary>
    public float agrSpeed;
    private Rigidbody2D rb;
    /// <summary>
    /// Hero position minus knight position on x and y; positive range means the hero is to the
    /// right. Update refreshes them and FixedUpdate reads the latest values.
    /// </summary>
    public float rangeToGuney, heightToGuney;

    [Header("Прочее")]
    public bool OnGround = true;
    
    /// <summary>
    /// Limits turning during cooldown to once per 0.5 s, counted by rotateTimer.
    /// </summary>
    private bool rotateReady=true;
    [Header("Атака")]
    private float attackTimer;
    public bool attack_1;
    public GameObject weaponCollider;
    public Transform sword;
    /// <summary>
    /// Attack 1 progress: 0 is the full first swing cycle, 1 is the shortened second cycle, 2 is
    /// the 0.35 s recovery.
    /// </summary>
    private int attack_1_Stage;
    /// <summary>
    /// One-shot guards so each timed event in an attack 1 cycle fires only once; they are cleared
    /// between cycles.
    /// </summary>
    private bool at_1_one, at_1_1_one, at_1_2_one;

    public bool attack_2;
    public GameObject weaponCollider_2;
    public Transform bedro;
    private bool at_2_one;
    
    public bool attack_3;
    /// <summary>
    /// at_3_end marks the landing, after which the timer restarts for a 0.4 s recovery.
    /// </summary>
    private bool at_3_one, at_3_dive, at_3_end;

    /// <summary>
    /// Idle/chase state between attacks; start(), the end of each attack and the end of hit-stun
    /// all set it.
    /// </summary>
    public bool cooldown;
    public float cooldownDuration;
    private float cooldownTimer;
    /// <summary>
    /// True when rotated 180° on y; it picks the sign of every dash velocity.
    /// </summary>
    private bool rotateLeft;
    /// <summary>
    /// While true, Update holds the knight in hit-stun for DamageTakenTime seconds and cancels any
    /// attack.
    /// </summary>
    public bool DamageTaken;
    public float DamageTakenTime;
    private float dmgTimer;
    [Header("Смерть")]
    public float expForKill;
    /// <summary>
    /// Set at the end of dead(); it stops all of Update's logic and FixedUpdate's movement.
    /// </summary>
    private bool oneDead;
    private float rotateTimer;

    public AudioClip attackSound, jumpSound, dmgTakenSound, deadSound;

    [Header("Приз")]
    public int needKillsToTrophy;
    /// <summary>
    /// Percent chance out of 100, checked against an integer roll from 0 to 99.
    /// </summary>
    public float percentToDropTrophy;
    public GameObject trophy;
    public GameObject trophyScript;



    void Start () {
        rb = GetComponent<Rigidbody2D>();
	}
	void Update () {

        if (oneDead)
        {
            // After death the weapon colliders are forced off every frame.
            weaponCollider.SetActive(false);
            weaponCollider_2.SetActive(false);
        }
        if (!oneDead)
        {           
            // Death is checked before the attack blocks, but oneDead is only set at the end of
            // dead(), so the rest of this frame still runs with the flags dead() cleared.
            if (GetComponent<EnemyStats>().Health <= 0)
            {
                dead();
            }
            if (!rotateReady)
            {
                // Re-arms turning 0.5 s after the last cooldown turn.
                rotateTimer += Time.deltaTime;
                if (rotateTimer > 0.5f)
                {
                    rotateReady = true;
                    rotateTimer = 0;
                }
            }

            //Атака №1
            if (attack_1)
            {
                // Stage 0 timeline: at 0.45 s, dash at 54 with the collider on; at 0.7 s, face the
                // hero and switch to Attack1_2; at 1.2 s, dash at 42; at 1.4 s, restart as stage
                // 1. Example: 1.4 + 0.7 + 0.35 s makes the whole attack last 2.45 s.
                attackTimer += Time.deltaTime;
                // The sword collider follows the animated sword transform every frame of the
                // attack.
                weaponCollider.transform.position = sword.position;
                weaponCollider.transform.rotation = sword.rotation;

                if (attack_1_Stage <= 1)
                {
                    // This first dash also fires in stage 1, because the guards are cleared when
                    // stage 0 ends.
                    if (attackTimer >= 0.45f && at_1_one == false)
                    {
                        weaponCollider.SetActive(true);
                        if (rotateLeft)
                            rb.velocity = new Vector2(-54, 0);
                        if (!rotateLeft)
                            rb.velocity = new Vector2(54, 0);
                        GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(attackSound);
                        at_1_one = true;
                    }
                    // In stage 1 the swing stops at 0.7 s: animations go to Idle, the stage
                    // becomes 2 and the timer restarts for recovery.
                    if (attackTimer >= 0.7f && attack_1_Stage == 1)
                    {
                        attack_1_Stage = 2;
                        attackTimer = 0;
                        GetComponent<Animator>().SetBool("Attack1_1", false);
                        GetComponent<Animator>().SetBool("Attack1_2", false);
                        GetComponent<Animator>().SetBool("Idle", true);
                        // A dash is stopped only on the ground; in the air the knight keeps its
                        // momentum.
                        if (OnGround)
                            rb.velocity = Vector2.zero;
                    }                  
                    // The "< 1" checks limit this block and the next two to the first cycle.
                    if (attackTimer >= 0.7f && at_1_1_one == false && attack_1_Stage < 1)
                    {
                        rangeToGuney = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                        // When the range is exactly 0, neither branch runs and the current facing
                        // is kept.
                        if (rangeToGuney > 0)
                        {
                            transform.rotation = Quaternion.Euler(0, 0, 0);
                            rotateLeft = false;
                        }
                        if (rangeToGuney < 0)
                        {
                            transform.rotation = Quaternion.Euler(0, 180, 0);
                            rotateLeft = true;
                        }

                        GetComponent<Animator>().SetBool("Attack1_1", false);
                        GetComponent<Animator>().SetBool("Attack1_2", true);
                        at_1_1_one = true;
                        if (OnGround)
                            rb.velocity = Vector2.zero;
                    }
                    if (attackTimer >= 1.2f && at_1_2_one == false && attack_1_Stage < 1)
                    {
                        if (rotateLeft)
                            rb.velocity = new Vector2(-42, 0);
                        if (!rotateLeft)
                            rb.velocity = new Vector2(42, 0);
                        GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().swipeAxeSound);
                        at_1_2_one = true;
                    }
                    // End of the first cycle: face the hero, restart the Attack1_1 animation and
                    // clear the guards so stage 1 repeats the 0.45 s dash.
                    if (attackTimer >= 1.4f && attack_1_Stage < 1)
                    {
                        rangeToGuney = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                        if (rangeToGuney > 0)
                        {
                            transform.rotation = Quaternion.Euler(0, 0, 0);
                            rotateLeft = false;
                        }
                        if (rangeToGuney < 0)
                        {
                            transform.rotation = Quaternion.Euler(0, 180, 0);
                            rotateLeft = true;
                        }
                        GetComponent<Animator>().SetBool("Attack1_1", true);
                        GetComponent<Animator>().SetBool("Attack1_2", false);
                        if (OnGround)
                            rb.velocity = Vector2.zero;
                        attackTimer = 0;
                    
                        at_1_one = false;
                        at_1_1_one = false;
                        at_1_2_one = false;
                        attack_1_Stage++;
                    }
                }
                
                // After 0.35 s of recovery, clears all attack 1 state, hides the collider and
                // returns to cooldown.
                if (attack_1_Stage >= 2 && attackTimer >= 0.35f)
                {
                    attack_1 = false;
                    attack_1_Stage = 0;
                    attackTimer = 0;
                    weaponCollider.SetActive(false);
                    GetComponent<Animator>().SetBool("Attack1_1", false);
                    GetComponent<Animator>().SetBool("Attack1_2", false);
                    at_1_one = false;
                    at_1_1_one = false;
                    at_1_2_one = false;
                    cooldown = true;                    
                }
            }

            //Атака №2
            if (attack_2)
            {
                // Timeline: lunge at (±64, 10) at 0.8 s, collider off at 1.35 s, Idle animation at
                // 1.55 s, back to cooldown at 1.7 s.
                attackTimer += Time.deltaTime;
                if (attackTimer >= 0.8f && at_2_one == false)
                {
                    if (rotateLeft)
                        rb.velocity = new Vector2(-64, 10);
                    if (!rotateLeft)
                        rb.velocity = new Vector2(64, 10);
                    GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(jumpSound);
                    at_2_one = true;
                }
                // The leg collider is active from the attack's first frame, not only after the
                // lunge. Between 1.3 and 1.35 s it stays on but no longer follows bedro.
                if (attackTimer < 1.3f)
                {
                    weaponCollider_2.SetActive(true);
                    weaponCollider_2.transform.position = bedro.position;
                    weaponCollider_2.transform.rotation = bedro.rotation;
                }
                if (attackTimer >= 1.35f)
                {
                    weaponCollider_2.SetActive(false);
                    if (OnGround)
                        rb.velocity = Vector2.zero;
                }
                if(attackTimer >= 1.55f)
                {
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }
                if (attackTimer >= 1.7f)
                {
                    attack_2 = false;
                    attackTimer = 0;
                    at_2_one = false;
                    cooldown = true;
                }
            }

            //Атака №3
            if (attack_3)
            {
                // Timeline: jump at (±24, 60) with the collider on at 0.78 s, dive at (±16, -40)
                // at 1.1 s, then recover 0.4 s after landing.
                attackTimer += Time.deltaTime;
                weaponCollider.transform.position = sword.position;
                weaponCollider.transform.rotation = sword.rotation;
                if (attackTimer >= 0.78f && at_3_one == false)
                {
                    if (rotateLeft)
                        rb.velocity = new Vector2(-24, 60);
                    if (!rotateLeft)
                        rb.velocity = new Vector2(24, 60);
                    GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(jumpSound);
                    weaponCollider.SetActive(true);
                    at_3_one = true;
                }
                if (attackTimer >= 1.1f && at_3_dive == false)
                {
                    if (rotateLeft)
                        rb.velocity = new Vector2(-16, -40);
                    if (!rotateLeft)
                        rb.velocity = new Vector2(16, -40);
                    GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(attackSound);
                    at_3_dive = true;
                    GetComponent<Animator>().SetBool("Attack3_1", false);
                    GetComponent<Animator>().SetBool("Attack3_2", true);
                }
                // From 0.9 s, any grounded frame counts as the landing. Because the timer then
                // restarts and the attack ends at 0.4 s, a dive that has not fired by then is
                // skipped.
                if (attackTimer >= 0.9f && OnGround && at_3_end == false)
                {
                    weaponCollider.SetActive(false);
                    at_3_end = true;
                    attackTimer = 0;                  
                }
                if(at_3_end && attackTimer >= 0.4f)
                {
                    attack_3 = false;
                    attackTimer = 0;
                    at_3_one = false;
                    at_3_end = false;
                    at_3_dive = false;
                    cooldown = true;
                    GetComponent<Animator>().SetBool("Attack3_1", false);
                    GetComponent<Animator>().SetBool("Attack3_2", false);
                }
            }

            //Кулдаун
            if (cooldown)
            {                
                // Recomputed every cooldown frame; FixedUpdate's chase reads these values.
                rangeToGuney = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
                heightToGuney = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;
                // Turning obeys rotateReady, so during cooldown the knight can change facing at
                // most once per 0.5 s.
                if (rangeToGuney > 0 && rotateReady)
                {
                    transform.rotation = Quaternion.Euler(0, 0, 0);
                    rotateLeft = false;
                    rotateReady = false;
                }
                if (rangeToGuney < 0 && rotateReady)
                {
                    transform.rotation = Quaternion.Euler(0, 180, 0);
                    rotateLeft = true;
                    rotateReady = false;
                }
                weaponCollider.SetActive(false);
                weaponCollider_2.SetActive(false);
                cooldownTimer += Time.deltaTime;
                // Beyond 10 units horizontally, the Run or Jump animation plays depending on
                // OnGround; FixedUpdate moves the knight in this same case.
                if (rangeToGuney < -10 || rangeToGuney > 10)
                {
                    if (OnGround)
                    {
                        GetComponent<Animator>().SetBool("Run", true);
                        GetComponent<Animator>().SetBool("Idle", false);
                        GetComponent<Animator>().SetBool("Jump", false);
                    }
                    if (OnGround == false)
                    {
                        GetComponent<Animator>().SetBool("Run", false);
                        GetComponent<Animator>().SetBool("Idle", false);
                        GetComponent<Animator>().SetBool("Jump", true);
                    }
                }
                if (rangeToGuney >= -10 && rangeToGuney <= 10)
                {
                    // Within 10 units but more than 4 below or 12 above, the knight keeps running,
                    // matching FixedUpdate's movement; otherwise it idles.
                    if (OnGround && (heightToGuney < -4 || heightToGuney > 12))
                    {
                        GetComponent<Animator>().SetBool("Run", true);
                        GetComponent<Animator>().SetBool("Idle", false);
                        GetComponent<Animator>().SetBool("Jump", false);
                    }else if(OnGround)
                    {
                        GetComponent<Animator>().SetBool("Idle", true);
                        GetComponent<Animator>().SetBool("Run", false);
                        GetComponent<Animator>().SetBool("Jump", false);
                    }
                    if (OnGround == false)
                    {
                        GetComponent<Animator>().SetBool("Idle", false);
                        GetComponent<Animator>().SetBool("Run", false);
                        GetComponent<Animator>().SetBool("Jump", true);
                    }
                }
                // The attack window (|range| ≤ 13) is wider than the chase cutoff (10). Example:
                // hero 12 units right and 2 up, with the cooldown elapsed, triggers an attack even
                // while the knight is running.
                if (rangeToGuney >= -13 && rangeToGuney <= 13 && OnGround && cooldownTimer >= cooldownDuration && heightToGuney > -4 && heightToGuney < 12)
                {
                    // The integer Range excludes its max, so this returns 1, 2 or 3 with equal
                    // odds, one value per attack.
                    int chance = Random.Range(1, 4);
                    if (chance == 1)
                    {
                        attack_1 = true;
                        GetComponent<Animator>().SetBool("Attack1_1", true);
                    }
                    if (chance == 2)
                    {
                        attack_2 = true;
                        GetComponent<Animator>().SetBool("Attack_2", true);
                    }
                    if (chance == 3)
                    {
                        attack_3 = true;
                        GetComponent<Animator>().SetBool("Attack3_1", true);
                    }
                    cooldown = false;
                    // Resetting the timer makes the next cooldown wait the full cooldownDuration.
                    cooldownTimer = 0;
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Jump", false);
                }
            }

            //Взятие урона
            if (DamageTaken)
            {
                // Runs every stun frame. Cooldown is not cleared here, so the cooldown block above
                // may still pick an attack, but this block cancels it later in the same frame.
                GetComponent<Animator>().SetBool("DamageTaken", true);
                GetComponent<Animator>().SetBool("Jump", false);
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Attack1_1", false);
                GetComponent<Animator>().SetBool("Attack1_2", false);
                GetComponent<Animator>().SetBool("Attack_2", false);
                GetComponent<Animator>().SetBool("Attack3_1", false);
                GetComponent<Animator>().SetBool("Attack3_2", false);
                GetComponent<Animator>().SetBool("Run", false);
                attack_1 = false;
                attack_2 = false;
                attack_3 = false;
                attack_1_Stage = 0;
                at_1_one = false;
                at_1_1_one = false;
                at_1_2_one = false;
                at_2_one = false;
                at_3_one = false;
                at_3_end = false;
                at_3_dive = false;
                attackTimer = 0;
                weaponCollider.SetActive(false);
                weaponCollider_2.SetActive(false);
                // dmgTimer counts the stun length and is reset when the stun ends.
                dmgTimer += Time.deltaTime;
                if (dmgTimer >= DamageTakenTime)
                {
                    dmgTimer = 0;
                    DamageTaken = false;
                    GetComponent<Animator>().SetBool("DamageTaken", false);
                    // Lets the knight attack 0.15 s after recovering if it is in range. Example: a
                    // duration of 1.0 starts the timer at 0.85.
                    cooldownTimer = cooldownDuration - 0.15f;
                    cooldown = true;
                }
            }
        }
    }
    void FixedUpdate()
    {
        // Movement stops permanently once dead() has set oneDead.
        if (!oneDead)
        {
            // No chase during attacks or hit-stun; the range values come from Update's cooldown
            // block.
            if (cooldown == true && DamageTaken == false)
            {
                if (rangeToGuney < -10 || rangeToGuney > 10)
                {

                    // transform.right follows the facing rotation, so the 180° y turn walks left.
                    // Example: agrSpeed 5 at a 0.02 s step moves the knight 0.1 units.
                    transform.position += transform.right * agrSpeed * Time.fixedDeltaTime;
                }
                if (rangeToGuney >= -10 && rangeToGuney <= 10)
                {
                    if(heightToGuney < -4 || heightToGuney > 12)
                        transform.position += transform.right * agrSpeed * Time.fixedDeltaTime;
                }             
            }
        }
    }
    /// <summary>
    /// Enters cooldown, from which Update's cooldown block faces the hero and chooses attacks.
    /// </summary>
    public void start()
    {
        cooldown = true;
        agr = true;
    }
    /// <summary>
    /// Called once: Update calls it only while oneDead is false, and it sets oneDead before
    /// returning.
    /// </summary>
    private void dead()
    {
        // Clearing every other animator bool keeps Dead from being overridden by a movement or
        // attack state.
        GetComponent<Animator>().SetBool("Dead", true);
        GetComponent<Animator>().SetBool("Jump", false);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Attack1_1", false);
        GetComponent<Animator>().SetBool("Attack1_2", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack3_1", false);
        GetComponent<Animator>().SetBool("Attack3_2", false);
        GetComponent<Animator>().SetBool("DamageTaken", false);
        GetComponent<Animator>().SetBool("Run", false);
        attack_1 = false;
        attack_2 = false;
        attack_3 = false;
        cooldown = false;
        DamageTaken = false;
        weaponCollider.SetActive(false);
        weaponCollider_2.SetActive(false);
        GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(deadSound);
        GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().Exp += expForKill;
        GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled++;
        // EnemiesFound grows only while the bestiary entry is still closed; the entry is opened
        // below, so later kills do not add to it.
        if (GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen == false)
        {
            GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound++;
        }
        GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
        // The label shows the hero's knight counter, read after plusKills runs.
        GetComponent<EnemyStats>().killsText.text = "" + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().knight;
        GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;
        // Russian, Ukrainian and Belarusian system languages get stateText; all other languages
        // get EngStateText.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        }
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        // The heal roll is an integer 0..99 stored as a float, and the hero's health is taken as a
        // percent.
        // Example: 30 of 80 health is 37.5%, which falls into the 50–25 band and drops a heart
        // when the roll is 35 or less.
        float randomHeal = Random.Range(0, 100);
        float healthPercent = GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().health * 100 / GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().maxHealth;
        // The three health bands do not overlap, so at most one heart drops, and none drops above
        // 75%. A roll of 15 or less matches 16 of the 100 possible rolls.
        if (healthPercent <= 75 && healthPercent > 50 && randomHeal <= 15)
        {
            // Spawned hearts and trophies are parented to the parent of the destrEffect object of
            // the hero's nextRoomObjects.
            Instantiate(GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }
        if (healthPercent <= 50 && healthPercent > 25 && randomHeal <= 35)
        {
            Instantiate(GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }
        if (healthPercent <= 25 && randomHeal <= 60)
        {
            Instantiate(GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().heart, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
        }
        // No trophy can drop until the hero's knight kill count reaches needKillsToTrophy. A
        // percentToDropTrophy of 100 or more means every roll drops one.
        if (GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().knight >= needKillsToTrophy)
        {
            float drop = Random.Range(0, 100);
            if (drop < percentToDropTrophy)
            {
                GameObject trophyBorn = Instantiate(trophy, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
                // The spawned pickup is given trophyScript as its item script.
                trophyBorn.GetComponent<GetEnquip>().itemScript = trophyScript;
                GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsDropped++;
                // Like the bestiary button above, Russian, Ukrainian and Belarusian pick the
                // localized trophy text.
                if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                {
                    GetComponent<EnemyStats>().trophyText.text = GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().stateText;
                }
                if (Application.systemLanguage != SystemLanguage.Russian && Application.systemLanguage != SystemLanguage.Ukrainian && Application.systemLanguage != SystemLanguage.Belarusian)
                {
                    GetComponent<EnemyStats>().trophyText.text = GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().EngStateText;
                }
                GetComponent<EnemyStats>().trophyText.GetComponent<EnemyBestiary>().IsOpen = true;
            }
        }
        // Set last so the rest of this frame still runs with the cleared state.
        oneDead = true;
    }
}
