/*
 * Drives a boar that, once start() is called, alternates a chase phase with one of two leaping
 * attacks. Update is a per-frame state machine: during cooldown the boar faces and runs at the
 * hero until it is in range and the timer has expired, then picks attack_1 or attack_2. Each
 * attack runs a timeline on attackTimer and sets one leap velocity on the Rigidbody2D. FixedUpdate
 * walks the boar only during cooldown, and boarGroundCheck supplies OnGround. dead() runs once at
 * zero Health and pays out rewards much like GoonCont.
 */
using UnityEngine;
using UnityEngine.UI;

public class boarCont : MonoBehaviour
{

    //Агр и передвижение
    public bool agr;
    public float agrSpeed;
    /// <summary>
    /// Signed offsets from the boar to the hero, positive when the hero is right or above; they are
    /// updated only during cooldown.
    /// </summary>
    float rangeToGuney;
    float heightToGuney;
    
    //Атака
    [Header("Атака")]
    float attackTimer;
    /// <summary>
    /// High leap attack. At most one of the two attacks is set, because only the cooldown branch
    /// starts one, and it clears cooldown when it does.
    /// </summary>
    public bool attack_1;
    /// <summary>
    /// Low, fast leap attack; it shares attackTimer and jumpOne with attack_1.
    /// </summary>
    public bool attack_2;
    /// <summary>
    /// Makes each leap's velocity and sounds fire once per attack.
    /// </summary>
    bool jumpOne;
    /// <summary>
    /// Chase phase; it is both the time between attacks and the only state in which the boar walks
    /// or turns.
    /// </summary>
    public bool cooldown;
    public float cooldownDuration;
    /// <summary>
    /// Keeps counting past cooldownDuration while the hero is out of reach, so an attack starts on
    /// the first frame the hero comes in range.
    /// </summary>
    float cooldownTimer;

    //Смерть
    [Header("Смерть")]
    public float expForKill;
    bool oneDead;

    //Sound
    public AudioClip attackSound;
    public AudioClip deadSound;

    //Дроп
    [Header("Приз")]
    public int needKillsToTrophy;
    public float percentToDropTrophy;
    public GameObject trophy;
    public GameObject trophyScript;

    float rotateTimer;
    /// <summary>
    /// Mirrors the last facing set during cooldown; the leap direction reads it.
    /// </summary>
    bool rotateLeft;

    Rigidbody2D rb;


    [Header("Прочее")]
    public bool OnGround = true;
    bool rotateReady = true;











    // Start is called before the first frame update
    void Start()
    {

        // Cached once here, since every leap sets velocity on it.
        rb = GetComponent<Rigidbody2D>();




    }

    // Update is called once per frame
    void Update()
    {
        if (!oneDead)
        {
            // dead() runs once; oneDead then stops every branch below.
            if (GetComponent<EnemyStats>().Health <= 0) { dead(); } //Смерть

            #region AgrovСheck

            // The turn gate counts in every live frame, but only the cooldown branch uses
            // rotateReady.
            if (!rotateReady)
            {
                rotateTimer += Time.deltaTime;
                if (rotateTimer > 0.5f)
                {
                    rotateReady = true;
                    rotateTimer = 0;
                }
            }
            #endregion



            #region Атака 1
            if (attack_1)
            {
                attackTimer += Time.deltaTime;

                // The wind-up animation is switched on in this 0.15 s window, after 0.75 s of
                // standing still.
                if (attackTimer >= 0.75f && attackTimer < 0.9f)
                {
                    GetComponent<Animator>().SetBool("Attack_1", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                }

                // Leap at 1.65 s: a velocity of 72 sideways toward the facing and 50 upward, set
                // once, with two sounds.
                if (attackTimer >= 1.65f && !jumpOne)
                {
                    if (rotateLeft)
                    {
                        rb.velocity = new Vector2(-72f, 50f);
                    }
                    if (!rotateLeft)
                    {
                        rb.velocity = new Vector2(72f, 50f);
                    }
                    GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(attackSound);
                    // Also plays the hero's KickDownSound from GuneyController.
                    GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().KickDownSound);
                    jumpOne = true; //SOUND
                }

                if (attackTimer >= 1.85f)
                {
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Jump", true);
                }

                // The attack ends only after 2.05 s and once the boar is grounded, so a long fall
                // delays the next cooldown.
                if (attackTimer >= 2.05f && OnGround)
                {
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Jump", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                    attack_1 = false; attackTimer = 0; jumpOne = false;
                    cooldown = true;
                }
            }
            #endregion

            #region Атака 2
            if (attack_2)
            {
                attackTimer += Time.deltaTime;

                if (attackTimer >= 0.75f && attackTimer < 0.9f)
                {
                    GetComponent<Animator>().SetBool("Attack_2", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                }

                // Flatter leap at 1.55 s: 90 sideways and 18 upward.
                if (attackTimer >= 1.55f && !jumpOne)
                {
                    if (rotateLeft)
                    {
                        rb.velocity = new Vector2(-90f, 18f);
                    }
                    if (!rotateLeft)
                    {
                        rb.velocity = new Vector2(90f, 18f);
                    }
                    GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(attackSound); jumpOne = true; //SOUND
                }

                if (attackTimer >= 1.75f)
                {
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Jump", true);
                }

                if (attackTimer >= 2.05f)
                {
                    GetComponent<Animator>().SetBool("Jump", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                }

                // Unlike attack_1, this attack ends at 2.25 s whether or not the boar has landed.
                if (attackTimer >= 2.25f)
                {
                    attack_2 = false; attackTimer = 0; jumpOne = false;
                    cooldown = true;
                }
            }
            #endregion

            #region Cooldown
            // Each frame re-aims the boar at most every 0.5 s, advances the timer, animates the
            // run or jump, and tests whether an attack can start.
            if (cooldown)
            {
                rangeToGuney = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x; //Расстояние до Гуни по Х
                heightToGuney = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y; //Расстояние до Гуни по Y

                // Y 180 faces left and sets rotateLeft, so both the walk and the next leap follow
                // this facing.
                if (rangeToGuney > 0 && rotateReady)
                { transform.rotation = Quaternion.Euler(0f, 0f, 0f); rotateLeft = false; rotateReady = false; }
                if (rangeToGuney < 0 && rotateReady)
                { transform.rotation = Quaternion.Euler(0f, 180f, 0f); rotateLeft = true; rotateReady = false; }

                cooldownTimer += Time.deltaTime;

                if (OnGround)
                {
                    GetComponent<Animator>().SetBool("Run", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Jump", false);
                }
                if (!OnGround)
                {
                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Jump", true);
                }

                // The trigger box is 16 units either side, height above -4 and below 15, on the
                // ground, with the timer expired. For example, the hero 10 units right and 3 up
                // passes.
                if (rangeToGuney >= -16 && rangeToGuney <= 16 && OnGround && cooldownTimer >= cooldownDuration && heightToGuney > -4 && heightToGuney < 15)
                {
                    // With int bounds the max is exclusive, so rnd is 1 or 2.
                    int rnd = Random.Range(1, 3);
                    if (rnd == 1)
                    {
                        attack_1 = true;
                    }
                    if (rnd == 2)
                    {
                        attack_2 = true;
                    }

                    cooldown = false;
                    cooldownTimer = 0;

                    GetComponent<Animator>().SetBool("Run", false);
                    GetComponent<Animator>().SetBool("Idle", true);
                    GetComponent<Animator>().SetBool("Jump", false);

                }
            }
            #endregion
        }
    }

    void FixedUpdate()
    {
        // Walking happens only in cooldown; leaps come from rb.velocity set in Update.
        if (!oneDead && cooldown)
        {
            transform.position += transform.right * agrSpeed * Time.fixedDeltaTime;
        }
    }

    /// <summary>
    /// Entry point used by boarAgr; before it is called, the boar neither moves nor attacks.
    /// </summary>
    public void start()
    {
        cooldown = true;
        // Presets the timer 0.3 s short of cooldownDuration, so the first attack can come about
        // 0.3 s after aggro if the hero is in range.
        cooldownTimer = cooldownDuration - 0.3f;
        // Update does not read agr; boarAgr checks it so that a second entry does not restart the
        // cooldown.
        agr = true;
    }

    /// <summary>
    /// Stops the animations, then grants rewards in the same order as GoonCont.dead, counting boar
    /// kills instead.
    /// </summary>
    void dead()
    {
        GetComponent<Animator>().SetBool("Dead", true);
        GetComponent<Animator>().SetBool("Jump", false);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Run", false);
        // Of the attacks only attack_1 is cleared, and cooldown so that no attack starts later in
        // this frame; oneDead stops Update anyway, so neither attack branch runs again.
        attack_1 = false;
        cooldown = false;

        GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(deadSound);

        GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().Exp += expForKill;

        GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled++;
        if (!GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen)
        { GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound++; }

        // plusKills runs first, so the label and the trophy check read hungryBoarKills after it.
        GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
        GetComponent<EnemyStats>().killsText.text = "|     " + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().hungryBoarKills;
        GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true; //Теперь при нажатии на пробивную таблицу монстриков открывается страничка с кабанами

        #region Открытие странички в пробивной таблице
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;

        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
        { GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText; }
        else
        { GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText; }

        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        #endregion



        #region Сердечки
        //С увеличением кол-во хп, шанс выпадения уменьшается
        //Таблица:
        //  1. От 75% до 50%: Шанс 15%
        //  2. От 50% до 25%: Шанс 35%
        //  3. От 25% и менее: Шанс 60%
        float randomHeal = Random.Range(0, 100);
        // Same bands as the goon: a roll of 0 to 99 is tested against 15, 35 or 60, and nothing
        // drops above 75 percent.
        float healthPercent = GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().health * 100 / GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().maxHealth;
        if (healthPercent <= 75 && healthPercent > 50)
        {
            if (randomHeal <= 15)
            {
                Instantiate(GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().heart,
                   transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            }
        }
        if (healthPercent <= 50 && healthPercent > 25)
        {
            if (randomHeal <= 35)
            {
                Instantiate(GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().heart,
                   transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            }
        }
        if (healthPercent <= 25)
        {
            if (randomHeal <= 60)
            {
                Instantiate(GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().heart,
                   transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            }
        }
        #endregion

        #region Приз
        // Trophy chance opens after needKillsToTrophy boar kills; for example, percentToDropTrophy
        // 20 accepts rolls 0 to 19.
        if (GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().hungryBoarKills >= needKillsToTrophy)
        {
            float rndTrophy = Random.Range(0, 100);
            if (rndTrophy < percentToDropTrophy)
            {
                GameObject trophyBorn = Instantiate(trophy, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);

                trophyBorn.GetComponent<GetEnquip>().itemScript = trophyScript;

                GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsDropped++;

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
        #endregion
        // Set last so that Update never calls dead() again.
        oneDead = true;
    }
}
