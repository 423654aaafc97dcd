/*
 * Drives a melee enemy that, once agr is set, walks toward the hero held by EnemyStats, swings
 * when close, recoils when hit and pays out rewards when it dies. Update runs as a per-frame state
 * machine over the flags attack, cdAttack and DamageTaken, each with its own timer, and copies the
 * current state into Animator bools. FixedUpdate only moves the body forward along its facing.
 * GoonGround writes OnGround from outside, and nothing in this class sets agr or DamageTaken to
 * true. dead() runs once, when EnemyStats.Health reaches zero, and after that oneDead freezes all
 * behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoonCont : MonoBehaviour
{
    //Агр и передвижение
    public bool agr;
    public float agrSpeed;
    /// <summary>
    /// Signed horizontal offset, hero minus self, recomputed on each chase frame: a positive value
    /// means the hero is to the right.
    /// </summary>
    float rangeToGuney;
    /// <summary>
    /// Signed vertical offset, hero minus self; a positive value means the hero is higher.
    /// </summary>
    public float heightToGuney;
    public bool OnGround = true;
    /// <summary>
    /// Turn gate: each facing update clears it, and it is set again after 0.5 s of chasing, so the
    /// goon re-aims at most about twice a second.
    /// </summary>
    bool rotateReady = true;

    //Атака
    [Header("Атака")]
    public bool attack;
    /// <summary>
    /// Seconds since the current swing began; the whole swing timeline in Update is measured
    /// against it.
    /// </summary>
    float attackTimer;
    /// <summary>
    /// Horizontal reach on either side: a swing can start only while rangeToGuney lies strictly
    /// between -attackRange and attackRange. For example, with attackRange 10 and the hero 8 units
    /// to the left, -8 &gt; -10 passes.
    /// </summary>
    public float attackRange;
    /// <summary>
    /// Vertical reach on either side, checked the same way as attackRange; the goon must also be on
    /// the ground and out of cooldown.
    /// </summary>
    public float attackHeight;
    public GameObject weapColl;
    public Transform weapCollPos;
    float cdAttackTimer;
    /// <summary>
    /// True during the pause after a finished swing; while it is set, no new swing can start.
    /// </summary>
    bool cdAttack;
    public float attackCooldown;
    public bool DamageTaken;
    public float DamageTakenTime;
    /// <summary>
    /// Seconds spent in the current hit recoil, compared against DamageTakenTime.
    /// </summary>
    float dmgTimer;

    //Смерть
    [Header("Смерть")]
    public float expForKill;
    /// <summary>
    /// Set as the last step of dead(); every later Update and FixedUpdate then skips the AI.
    /// </summary>
    bool oneDead;

    //Sound
    public AudioClip attackCycle;
    /// <summary>
    /// Time since the last loop sound, so the loop repeats at a fixed interval.
    /// </summary>
    float attackCycleTimer;
    bool attackEndPlayed;
    public AudioClip attackEnd;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;

    //Дроп
    [Header("Приз")]
    public int needKillsToTrophy;
    public float percentToDropTrophy;
    public GameObject trophy;
    public GameObject trophyScript;

    float rotateTimer;

    private void Update()
    {
        // The weapon object copies the pose of weapCollPos every frame, after death as well.
        weapColl.transform.position = weapCollPos.position; //Моделька оружия
        weapColl.transform.rotation = weapCollPos.rotation;


        if (oneDead) { weapColl.SetActive(false); } //Чтобы оружие не колило после смерти

        if (!oneDead)
        {
            // dead() runs within this frame. The rest of this block still runs once more, but
            // dead() has already cleared agr, attack and DamageTaken.
            if (GetComponent<EnemyStats>().Health <= 0) { dead(); } //Смерть

            // Chase branch: it runs only while the goon is aggroed and neither swinging nor
            // recoiling, so turning and range checks pause during those states.
            if (agr && !attack && !DamageTaken)
            {
                #region Анимация и поворот

                if (!rotateReady)
                {
                    // The turn timer advances only while chasing, so time spent swinging or
                    // recoiling does not count toward the 0.5 s.
                    rotateTimer += Time.deltaTime;
                    if (rotateTimer > 0.5f)
                    {
                        rotateReady = true;
                        rotateTimer = 0;
                    }
                }

                rangeToGuney = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x; //Расстояние до Гуни по Х
                heightToGuney = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y; //Расстояние до Гуни по Y

                // Y 0 faces right and Y 180 faces left. FixedUpdate moves along transform.right,
                // so a flip also reverses the walking direction. At an offset of exactly 0 neither
                // branch fires.
                if (rangeToGuney > 0 && rotateReady)
                { transform.rotation = Quaternion.Euler(0f, 0f, 0f); rotateReady = false; }
                if (rangeToGuney < 0 && rotateReady)
                { transform.rotation = Quaternion.Euler(0f, 180f, 0f); rotateReady = false; }
                

                // OnGround picks between the run and jump animations; GoonGround keeps it current.
                if (OnGround)
                {
                    GetComponent<Animator>().SetBool("Run", true);
                    GetComponent<Animator>().SetBool("Jump", false);
                    GetComponent<Animator>().SetBool("Idle", false);

                }
                if (!OnGround)
                {
                    GetComponent<Animator>().SetBool("Jump", true);
                    GetComponent<Animator>().SetBool("Idle", false);
                    GetComponent<Animator>().SetBool("Run", false);
                }
                #endregion

                //Проверка возможности атаковать по расстоянию
                if (rangeToGuney < attackRange && rangeToGuney > -attackRange && heightToGuney < attackHeight && heightToGuney > -attackHeight && OnGround && !cdAttack)
                { attack = true; }
            }

            #region Когда атакует
            // A swing lasts 3.3 s in all and holds the goon still, because FixedUpdate needs
            // attack to be false before it moves.
            if (attack)
            {
                GetComponent<Animator>().SetBool("Attack", true);
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Run", false);
                

                attackTimer += Time.deltaTime;

                // After 1 s the animation returns to idle, but the swing keeps running until 3.3
                // s, so the goon stands idle until then.
                if (attackTimer >= 1.0f) { GetComponent<Animator>().SetBool("Attack", false); GetComponent<Animator>().SetBool("Idle", true); }
                
                // The loop sound repeats every 0.24 s between 0.42 s and 1.5 s. Starting from a
                // zero timer, the first play comes at about 0.66 s. Sounds play through the hero's
                // GuneyController.
                if (attackTimer >= 0.42f && attackTimer < 1.5f)
                {
                    attackCycleTimer += Time.deltaTime; //SOUND
                    if (attackCycleTimer >= 0.24f)
                    {
                        GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(attackCycle); attackCycleTimer = 0;
                    }
                }
                // attackEndPlayed keeps the end sound to a single play per swing; it is reset when
                // the swing finishes or a hit stops it.
                if (attackTimer >= 1.8f && !attackEndPlayed)
                {
                    GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(attackEnd); attackEndPlayed = true; } //SOUND

                
                // At 3.3 s every swing field resets and the cooldown begins.
                if (attackTimer >= 3.3f)
                {
                    attackTimer = 0f; attack = false; attackEndPlayed = false; attackCycleTimer = 0;
                    cdAttack = true;
                }


                // Leaving the ground cancels the swing without setting cdAttack, so the goon can
                // swing again as soon as it lands in range.
                if (!OnGround)
                {
                    GetComponent<Animator>().SetBool("Attack", false);
                    attackTimer = 0f; attack = false;
                }

            }

            // The cooldown counts in every live frame, whether or not the goon is chasing.
            if (cdAttack)
            {
                cdAttackTimer += Time.deltaTime;
                if (cdAttackTimer >= attackCooldown)
                {
                    cdAttackTimer = 0f;
                    cdAttack = false;
                }
            }
            #endregion

            #region Когда Гоона бьюют
            // Hit recoil overrides every other animation and drops any swing back to its start
            // each frame, so a recoiling goon never finishes a strike. FixedUpdate does not check
            // DamageTaken, so an aggroed goon keeps moving.
            if (DamageTaken)
            {
                GetComponent<Animator>().SetBool("DamageTaken", true);
                GetComponent<Animator>().SetBool("Jump", false);
                GetComponent<Animator>().SetBool("Idle", false);
                GetComponent<Animator>().SetBool("Attack", false);
                GetComponent<Animator>().SetBool("Run", false);
                attack = false;
                attackTimer = 0f; attackEndPlayed = false;

                dmgTimer += Time.deltaTime;

                if (dmgTimer >= DamageTakenTime)
                {
                    dmgTimer = 0f; DamageTaken = false;
                    GetComponent<Animator>().SetBool("DamageTaken", false);
                    // Leaves the cooldown timer 0.3 s short of its limit. With attackCooldown 2
                    // the timer becomes 1.7, so the running cooldown, or the next one to start,
                    // ends about 0.3 s later.
                    cdAttackTimer = attackCooldown - 0.3f;
                }
            }
            #endregion
        }
    }

    void FixedUpdate()
    {
        //Очень простой алгоритм ИИ. Просто идёт к Гуни, пока может
        if (!oneDead && agr && !attack)
        {
            // Moves the transform directly, for example 0.1 units per step with agrSpeed 5 and a
            // fixedDeltaTime of 0.02.
            transform.position += transform.right * agrSpeed * Time.fixedDeltaTime;
        }
    }
    
    /// <summary>
    /// Clears every live flag, then grants experience and statistics, opens the bestiary entry, and
    /// may drop a heart and a trophy. All drops spawn at the goon's position.
    /// </summary>
    void dead()
    {
        #region Устранение неполадок
        GetComponent<Animator>().SetBool("Dead", true);
        GetComponent<Animator>().SetBool("Jump", false);
        GetComponent<Animator>().SetBool("Idle", false);
        GetComponent<Animator>().SetBool("Attack", false);
        GetComponent<Animator>().SetBool("Run", false);
        attack = false;
        agr = false; DamageTaken = false;
        // Disabled here as well as in Update, so the weapon stops at once.
        weapColl.SetActive(false); //Чтобы оружие больше не колило Гуни
        #endregion

        #region Начисление очков опыта и подсчет убийств
        GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(deadSound);

        GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().Exp += expForKill;

        GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().StatisticsScript.GetComponent<Statistics>().EnemiesKilled++;
        if (!GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen)
        { GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound++; }

        // plusKills runs before goon is read, so both the label and the trophy check see the count
        // after this call.
        GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);
        GetComponent<EnemyStats>().killsText.text = "|     " + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().goon;
        GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true; //Теперь при нажатии на пробивную таблицу монстриков открывается страничка с Гоонами

        #region Открытие странички в пробивной таблице
        GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;

        // Russian, Belarusian and Ukrainian systems get stateText; any other language gets
        // EngStateText.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
        { GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText; }
        else
        { GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText; }

        GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        #endregion
        #endregion

        #region Сердечки
        //С увеличением кол-во хп, шанс выпадения уменьшается
        //Таблица:
        //  1. От 75% до 50%: Шанс 15%
        //  2. От 50% до 25%: Шанс 35%
        //  3. От 25% и менее: Шанс 60%
        float randomHeal = Random.Range(0, 100);
        // The hero's health as a percentage of maxHealth; for example, 30 of 100 gives 30, which
        // falls in the second band.
        float healthPercent = GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().health * 100 / GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().maxHealth;
        // Above 75 percent no band matches and no heart drops. Random.Range with int bounds gives
        // a whole number from 0 to 99, and a roll of 20 at 30 percent health passes the 35 test.
        if (healthPercent <= 75 && healthPercent > 50)
        {
            if (randomHeal <= 15)
            {
                // Hearts are parented to the same object as destrEffect of nextRoomObjects'
                // ObjectDestroyed.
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

        #region Приз (меч для гоонов)
        // Trophies become possible only once the goon kill count reaches needKillsToTrophy.
        if (GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().goon >= needKillsToTrophy)
        {
            float rndTrophy = Random.Range(0, 100);
            // The roll is 0 to 99, so percentToDropTrophy 20 accepts rolls 0 to 19.
            if (rndTrophy < percentToDropTrophy)
            {
                GameObject trophyBorn = Instantiate(trophy, transform.position, Quaternion.identity, GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);

                // Tells the spawned pickup which item object it grants.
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


        // Set last, so the Update guard never calls dead() twice.
        oneDead = true;
    }
}
