/*
 * Drives a boss enemy as a frame-timed state machine. A set of bool flags selects the current
 * phase, one shared actionTimer paces the steps inside it, and each phase ends by setting
 * cooldown, after which a random roll picks the next attack. Update does nothing until startBattle
 * or BRstartBattle sets agr. It then mirrors EnemyStats health into the UI bar, moves through four
 * cooldown stages as health falls, and calls Dead or BRDead once health reaches zero. Update
 * writes rangeToGuney and runSpeed, and FixedUpdate reads them to move the boss horizontally.
 * Spike projectiles spawn on their own random timer, and instMissiles fires the radial volleys of
 * the missile attack.
 */
using UnityEngine;
using UnityEngine.UI;

public class DakhagCont : MonoBehaviour {

	/// <summary>
	/// Gate for the whole of Update. Only startBattle and BRstartBattle set it, so nothing in
	/// Update runs before one of them is called.
	/// </summary>
	public bool agr;
	/// <summary>
	/// Signed horizontal gap, target x minus boss x, so a positive value means the target is to the
	/// right. Update writes it and FixedUpdate reads it; the target is the hero or one of the slam
	/// points, depending on the phase.
	/// </summary>
	public float rangeToGuney;
	/// <summary>
	/// One timer shared by every phase. Each phase either resets it when it hands over or relies on
	/// the cooldown roll to zero it. Two phases active in the same frame both add that frame's
	/// delta to it.
	/// </summary>
	public float actionTimer;
	/// <summary>
	/// Signed speed that FixedUpdate applies along transform.right. It keeps its last value when
	/// rangeToGuney is exactly zero, because neither sign branch fires.
	/// </summary>
	public float runSpeed;
	/// <summary>
	/// Intro phase. It is true from a start method until actionTimer reaches 2.3 seconds, then it
	/// hands over to cooldown.
	/// </summary>
	public bool start;
	/// <summary>
	/// One-shot guard for the intro landing. Nothing here clears it, so the landing shake, sound
	/// and collider activation happen once per instance.
	/// </summary>
	bool shakeIsTrue;

	/// <summary>
	/// attack_1 is the leap and attack_2 the landing that follows it; attack_1 hands straight over
	/// to attack_2.
	/// </summary>
	public bool attack_1,attack_2;
	/// <summary>
	/// Limits the attack_2 landing shake to one per attack; it is cleared when attack_2 ends.
	/// </summary>
	bool attack_1_Shake;

	/// <summary>
	/// Punch phase: the boss closes in on the hero and plays two punch rounds before returning to
	/// cooldown.
	/// </summary>
	public bool punches;
	/// <summary>
	/// rdy_1 marks a punch round in progress. shake_1 and shake_2 guard the round's two landing
	/// shakes so each fires once per round.
	/// </summary>
	bool rdy_1,shake_1,shake_2;
	/// <summary>
	/// Completed punch rounds in the current punch phase, from 0 to 2. Reaching 2 ends the phase
	/// and sets it back to 0.
	/// </summary>
	int punchesNumber;
	/// <summary>
	/// False while approaching the hero, true while a round plays. While true, rangeToGuney is not
	/// refreshed, so FixedUpdate keeps seeing the in-range value from the start of the round and
	/// the boss stands still.
	/// </summary>
	bool punchesDelay;

	public bool shakes;

	/// <summary>
	/// rdyLShake is the run toward LShakePoint. LShake is the slam there that drops snowballs,
	/// after which control passes to the right-side pair.
	/// </summary>
	bool rdyLShake;
	bool LShake;
	/// <summary>
	/// Target of the left run; only its x position is read.
	/// </summary>
	public GameObject LShakePoint;

	/// <summary>
	/// Mirror of the left pair: run to RShakePoint, slam, then go to cooldown.
	/// </summary>
	bool rdyRShake;
	bool RShake;
	public GameObject RShakePoint;

	/// <summary>
	/// One-shot guard for the snowball burst, shared by LShake and RShake. Each slam clears it at
	/// its end so the next slam can fire again.
	/// </summary>
	bool snowShakeIsTrue;

	/// <summary>
	/// Prefab for the slam barrage. Each spawned copy must carry a Rigidbody2D and an Arrow
	/// component, since both are set right after spawning.
	/// </summary>
	public GameObject snowball;

	/// <summary>
	/// Prefab for the periodic spike projectile; it must carry a spikesMissile component. The spawn
	/// transform below is also the origin of every missile volley.
	/// </summary>
	public GameObject spikesMissile;
	public Transform spieksMissileSpawn;
	/// <summary>
	/// Seconds since the last spike. It is reset to zero on each spawn and pauses, without
	/// resetting, during the leap, landing and missile phases.
	/// </summary>
	float spawnTimer;
	public float minSpikeSpawn;
	public float maxSpikeSpawn;
	/// <summary>
	/// Current spike interval. It is rolled with the float Random.Range between minSpikeSpawn and
	/// maxSpikeSpawn in Start and again after every spike.
	/// </summary>
	float spawnCycle;

	/// <summary>
	/// Missile phase: six timed volleys fired while chasing the hero, then cooldown.
	/// </summary>
	public bool missiles;
	public GameObject missile;
	/// <summary>
	/// Volleys already fired in this phase, from 0 to 6. instMissiles increments it, which is what
	/// keeps each time threshold in Update from firing twice.
	/// </summary>
	int missilesNumber;

	/// <summary>
	/// Waiting phase between attacks. The boss drifts toward the hero and, once cooldownDuration
	/// has passed, rolls the next attack.
	/// </summary>
	public bool cooldown;
	float cooldownTimer;
	/// <summary>
	/// Rolled in Start and after each attack choice. A stage change therefore only affects the
	/// waits after the one already running.
	/// </summary>
	float cooldownDuration;
	/// <summary>
	/// The inspector values serve as the stage 1 limits. Update overwrites them with the cd_ values
	/// of each later stage as health falls.
	/// </summary>
	public float cooldownMinDuration,cooldownMaxDuration;

	/// <summary>
	/// Health stage, from 1 to 4. It only increases, and each step copies that stage's cooldown
	/// limits.
	/// </summary>
	int stage = 1;

	/// <summary>
	/// Activated by startBattle; on a normal death its Animator receives "Up".
	/// </summary>
	public GameObject colliders;

	public GameObject barObject;
	public Slider HealthBar;
    public Text HealthText;
	/// <summary>
	/// Health read from EnemyStats in Start. The bar maximum and all three stage thresholds are
	/// derived from it.
	/// </summary>
	float maxHealth;
	/// <summary>
	/// Set at the end of Dead and BRDead. It stops both Update and FixedUpdate, so a death handler
	/// runs only once.
	/// </summary>
	bool oneDead;

    /// <summary>
    /// Experience added to the hero in Dead; BRDead adds none.
    /// </summary>
    public float expForKill;

	/// <summary>
	/// Its plotsObjects.isTrue is set on a normal death only.
	/// </summary>
	public GameObject plot;

	[Header("ЗВУКИ")]
	public AudioClip startSound;
	public AudioClip landing;
	public AudioClip fly;
	/// <summary>
	/// Limits each attack half to one fly sound. It is reset when attack_1 hands over and again
	/// when attack_2 ends.
	/// </summary>
	bool flyPlayed;
	/// <summary>
	/// Guards the two fly sounds of a punch round; both are cleared when the round ends.
	/// </summary>
	bool pun1,pun2;
	public AudioClip deadSound;

	/// <summary>
	/// Extra colliders switched on at the intro landing and off in both death handlers.
	/// </summary>
	public GameObject coll_1,coll_2;



	[Header("STAGE_2")]
    
	float health_Stage_2;
	/// <summary>
	/// Cooldown limits copied into cooldownMinDuration and cooldownMaxDuration once health falls to
	/// or below health_Stage_2. Stages 3 and 4 below follow the same pattern with their own
	/// thresholds.
	/// </summary>
	public float cd_Max_Stage_2;
	public float cd_Min_Stage_2;

	[Header("STAGE_3")]

	float health_Stage_3;
	public float cd_Max_Stage_3;
	public float cd_Min_Stage_3;

	[Header("STAGE_4")]

	float health_Stage_4;
	public float cd_Max_Stage_4;
	public float cd_Min_Stage_4;
	/// <summary>
	/// Holds the AudioSource whose clip is swapped to bossMusic in startBattle and to locMusic in
	/// Dead.
	/// </summary>
	public GameObject musicObj;
	public AudioClip bossMusic;
	public AudioClip locMusic;

	/// <summary>
	/// Chooses the death handler: BRDead when true, Dead otherwise.
	/// </summary>
	public bool bossRush;
	/// <summary>
	/// Holds the BossRush component that BRDead notifies.
	/// </summary>
	public GameObject brObj;

	// Use this for initialization
	void Start () {
		// Stage thresholds are fractions of starting health. With 300 health, stage 2 begins at
		// 200 or less, stage 3 at 150 and stage 4 at 75.
		maxHealth = GetComponent<EnemyStats>().Health;
		HealthBar.maxValue = maxHealth;
		// The first cooldown and the first spike interval are rolled here from the inspector
		// values. The float Random.Range can return either end of its range.
		cooldownDuration = Random.Range(cooldownMinDuration,cooldownMaxDuration);
		spawnCycle = Random.Range(minSpikeSpawn,maxSpikeSpawn);

		health_Stage_2 = maxHealth / 1.5f;
		health_Stage_3 = maxHealth / 2;
		health_Stage_4 = maxHealth / 4;
	}
	
	// Update is called once per frame
	void Update () {

		// Runs only after a start method sets agr and before death sets oneDead. The text shows
		// health rounded to whole numbers, so 149.6 of 300 reads "150/300".
		if(agr && !oneDead)
		{
			HealthBar.value = GetComponent<EnemyStats>().Health;
            HealthText.text = Mathf.RoundToInt(GetComponent<EnemyStats>().Health) + "/" + Mathf.RoundToInt(maxHealth);
			// The stage checks run in order within one frame. A single hit that takes health from
			// above two thirds to a quarter or less advances the stage from 1 to 4 in one frame
			// and leaves the stage 4 limits in place.
			if(GetComponent<EnemyStats>().Health <= health_Stage_2 && stage == 1)
			{
				cooldownMinDuration = cd_Min_Stage_2;
				cooldownMaxDuration = cd_Max_Stage_2;
				stage += 1;
			}
			if(GetComponent<EnemyStats>().Health <= health_Stage_3 && stage == 2)
			{
				cooldownMinDuration = cd_Min_Stage_3;
				cooldownMaxDuration = cd_Max_Stage_3;
				stage += 1;
			}
			if(GetComponent<EnemyStats>().Health <= health_Stage_4 && stage == 3)
			{
				cooldownMinDuration = cd_Min_Stage_4;
				cooldownMaxDuration = cd_Max_Stage_4;
				stage += 1;
			}

			// At zero or less, exactly one handler runs, chosen by bossRush. The rest of this
			// frame still executes, and oneDead stops the frames after it.
			if(GetComponent<EnemyStats>().Health <= 0 && !bossRush)
			{
				Dead();
			}

			if(GetComponent<EnemyStats>().Health <= 0 && bossRush)
			{
				BRDead();
			}



			
			// Intro: at 1.73 s the landing shake, sound and extra colliders fire once, and at 2.3
			// s the boss enters cooldown. actionTimer is not reset here; the cooldown roll later
			// zeroes it.
			if(start)
			{
				actionTimer += Time.deltaTime;
				if(actionTimer >= 1.73 && shakeIsTrue == false)
				{
				    // Camera shake is requested through the hero's GuneyController: the duration
				    // is set first, then the flag.
				    GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().camShakeTimer = 0.6f;
					GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().camShake = true;
					shakeIsTrue = true;
					GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(landing);
					coll_1.SetActive(true);
					coll_2.SetActive(true);
				}
				if(actionTimer >= 2.3)
				{
					start = false;
					cooldown = true;
				}
			}


			// Leap: fly sound at 0.32 s. At 0.9 s the boss snaps to the hero's x while keeping its
			// own y, switches to the landing animation and hands over to attack_2 with the timer
			// reset. The attack_2 block below runs in the same Update, so it already adds this
			// frame's delta.
			if(attack_1)
			{
				actionTimer += Time.deltaTime;
				if(actionTimer > 0.32f && flyPlayed == false)
				{
					GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(fly);
					flyPlayed = true;
				}
				if(actionTimer > 0.9f)
				{
					attack_1 = false;
					GetComponent<Animator>().SetBool("Attack_1",false);
					GetComponent<Animator>().SetBool("Attack_1_2",true);
					transform.position = new Vector2(GetComponent<EnemyStats>().hero.transform.position.x,transform.position.y);
					attack_2 = true;
					flyPlayed = false;
					actionTimer = 0;
				}
			}


			// Landing: fly sound at 0.05 s, camera shake with landing sound at 0.28 s, then idle
			// and cooldown at 1.1 s. FixedUpdate does not move the boss in either half of this
			// attack.
			if(attack_2)
			{
				actionTimer += Time.deltaTime;
				if(actionTimer > 0.05f && flyPlayed == false)
				{
					GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(fly);
					flyPlayed = true;
				}
				if(actionTimer > 0.28f && attack_1_Shake == false)
				{
					GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().camShakeTimer = 0.5f;
					GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().camShake = true;
					GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(landing);
					attack_1_Shake = true;
				}
				if(actionTimer >= 1.1f)
				{
					attack_2 = false;
					attack_1_Shake = false;
					flyPlayed = false;
					GetComponent<Animator>().SetBool("Attack_1_2",false);
					GetComponent<Animator>().SetBool("Idle",true);
					cooldown = true;
				}
			}

			// While approaching, the boss runs at 35 toward the hero. A round starts only after at
			// least 0.4 s of approach and once the gap is within 1 unit either way. That is also
			// FixedUpdate's dead zone, so the boss stops there.
			if(punches)
			{
				if(punchesDelay == false)
				{
					rangeToGuney = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
					if(rangeToGuney > 0)
					{
						runSpeed = 35f;
					}
					if(rangeToGuney < 0)
					{
						runSpeed = -35f;
					}
					actionTimer += Time.deltaTime;
					// punchesNumber <= 1 allows only rounds 0 and 1. The timer resets here so the
					// round's timings start from zero.
					if(actionTimer >= 0.4f && rangeToGuney <= 1 && rangeToGuney >= -1 && punchesNumber <= 1)
					{
						rdy_1 = true;
						punchesDelay = true;
						GetComponent<Animator>().SetBool("rdyPunch",false);
						GetComponent<Animator>().SetBool("Punches",true);
						actionTimer = 0f;
					}
				}
				// Round timings from zero: fly sound at once, first shake at 0.22 s, second fly
				// sound at 0.74 s, second shake at 0.96 s, round over at 1.5 s. Two rounds make
				// the phase last at least 3 s plus approach time.
				if(punchesDelay == true && rdy_1 == true)
				{
					actionTimer += Time.deltaTime;
					GetComponent<Animator>().SetBool("rdyPunch",false);
					if(pun1 == false)
					{
						GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(fly);
						pun1 = true;
					}
					if(actionTimer >= 0.22f && shake_1 == false)
					{
						GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().camShakeTimer = 0.5f;
						GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().camShake = true;
						GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(landing);
						shake_1 = true;
					}
					if(actionTimer >= 0.74f && pun2 == false)
					{
						GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(fly);
						pun2 = true;
					}
					if(actionTimer >= 0.96f && shake_2 == false)
					{
						GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().camShakeTimer = 0.5f;
						GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().camShake = true;
						GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(landing);
						shake_2 = true;
					}
					// Each finished round returns to the approach step with its guards cleared.
					// After the second round the phase ends in idle and cooldown.
					if(actionTimer >= 1.5f)
					{
						rdy_1 = false;
						punchesDelay = false;
						GetComponent<Animator>().SetBool("rdyPunch",true);
						GetComponent<Animator>().SetBool("Punches",false);
						shake_1 = false;
						shake_2 = false;
						pun1 = false;
						pun2 = false;
						punchesNumber += 1;
						if(punchesNumber >= 2)
						{
							punches = false;
							rdy_1 = false;

							GetComponent<Animator>().SetBool("Idle",true);

							GetComponent<Animator>().SetBool("rdyPunch",false);
							GetComponent<Animator>().SetBool("Punches",false);
							punchesNumber = 0;
							actionTimer = 0f;
							cooldown = true;
						}
						
						actionTimer = 0f;
					}
				}
			}

			// Runs toward the left slam point at 57. FixedUpdate moves the boss in this phase with
			// no dead zone.
			if(rdyLShake)
			{
				rangeToGuney = LShakePoint.transform.position.x - transform.position.x;
				if(rangeToGuney > 0)
				{
					runSpeed = 57f;
				}

				if(rangeToGuney < 0)
				{
					runSpeed = -57f;
				}
				// This check has no upper bound: any position at or left of 14 units past the point
				// triggers the slam.
				if(rangeToGuney >= -14)
				{
					GetComponent<Animator>().SetBool("shake_1",false);
					GetComponent<Animator>().SetBool("shake_2",true);
					rdyLShake = false;
					LShake = true;
				}
			}

			// The burst fires at 0.13 s. Ten snowballs spawn above the camera at heights 18 to 45
			// in steps of 3. The integer Random.Range excludes its maximum, so offsets run from
			// -25 to 34; subtracting them places the snowballs from 34 units left to 25 units
			// right of the camera.
			if(LShake)
			{
				actionTimer += Time.deltaTime;
				if(actionTimer >= 0.13f && snowShakeIsTrue == false)
				{
					GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().camShakeTimer = 0.5f;
					GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().camShake = true;
					GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(landing);
					snowShakeIsTrue = true;
					// Every projectile in this class is parented under the parent of destrEffect,
					// taken from the hero's nextRoomObjects. Each snowball's Arrow is given the
					// hero.
					GameObject arr = Instantiate(snowball,new Vector2(GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.x - Random.Range(-25,35),GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.y + 18),Quaternion.identity,GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
					GameObject arr1 = Instantiate(snowball,new Vector2(GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.x - Random.Range(-25,35),GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.y + 21),Quaternion.identity,GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
					GameObject arr2 = Instantiate(snowball,new Vector2(GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.x - Random.Range(-25,35),GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.y + 24),Quaternion.identity,GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
					GameObject arr3 = Instantiate(snowball,new Vector2(GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.x - Random.Range(-25,35),GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.y + 27),Quaternion.identity,GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
					GameObject arr4 = Instantiate(snowball,new Vector2(GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.x - Random.Range(-25,35),GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.y + 30),Quaternion.identity,GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
					GameObject arr5 = Instantiate(snowball,new Vector2(GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.x - Random.Range(-25,35),GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.y + 33),Quaternion.identity,GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
					GameObject arr6 = Instantiate(snowball,new Vector2(GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.x - Random.Range(-25,35),GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.y + 36),Quaternion.identity,GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
					GameObject arr7 = Instantiate(snowball,new Vector2(GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.x - Random.Range(-25,35),GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.y + 39),Quaternion.identity,GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
					GameObject arr8 = Instantiate(snowball,new Vector2(GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.x - Random.Range(-25,35),GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.y + 42),Quaternion.identity,GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
					GameObject arr9 = Instantiate(snowball,new Vector2(GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.x - Random.Range(-25,35),GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.y + 45),Quaternion.identity,GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
					
					// Integer speeds from 10 to 44 to the right, with a small downward start.
					arr.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(10,45),-1);
					arr1.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(10,45),-1);
					arr2.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(10,45),-1);
					arr3.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(10,45),-1);
					arr4.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(10,45),-1);
					arr5.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(10,45),-1);
					arr6.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(10,45),-1);
					arr7.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(10,45),-1);
					arr8.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(10,45),-1);
					arr9.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(10,45),-1);

					arr.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
					arr1.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
					arr2.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
					arr3.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
					arr4.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
					arr5.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
					arr6.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
					arr7.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
					arr8.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
					arr9.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
				}
				// At 0.45 s the left slam hands over to the right run, with the timer and the
				// snowball guard reset.
				if(actionTimer >= 0.45f)
				{
					GetComponent<Animator>().SetBool("shake_2",false);
					GetComponent<Animator>().SetBool("shake_3",true);
					LShake = false;
					rdyRShake = true;
					actionTimer = 0f;
					snowShakeIsTrue = false;
				}
			}

			// Runs toward the right slam point at 70, again with no dead zone in FixedUpdate.
			if(rdyRShake)
			{
				rangeToGuney = RShakePoint.transform.position.x - transform.position.x;
				if(rangeToGuney > 0)
				{
					runSpeed = 70f;
				}

				if(rangeToGuney < 0)
				{
					runSpeed = -70f;
				}
				// Mirror of the left trigger: any position at or right of 14 units before the
				// point starts the slam.
				if(rangeToGuney <= 14)
				{
					GetComponent<Animator>().SetBool("shake_3",false);
					GetComponent<Animator>().SetBool("shake_4",true);
					rdyRShake = false;
					RShake = true;
				}
			}

			// Same burst as LShake, mirrored. The offsets are added, placing snowballs from 25
			// units left to 34 units right of the camera. The speeds are negative, between -10 and
			// -45, so the snowballs travel left.
			if(RShake)
			{
				actionTimer += Time.deltaTime;
				if(actionTimer >= 0.13f && snowShakeIsTrue == false)
				{
					GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().camShakeTimer = 0.5f;
					GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().camShake = true;
					GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(landing);
					snowShakeIsTrue = true;
					GameObject arr = Instantiate(snowball,new Vector2(GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.x + Random.Range(-25,35),GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.y + 18),Quaternion.identity,GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
					GameObject arr1 = Instantiate(snowball,new Vector2(GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.x + Random.Range(-25,35),GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.y + 21),Quaternion.identity,GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
					GameObject arr2 = Instantiate(snowball,new Vector2(GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.x + Random.Range(-25,35),GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.y + 24),Quaternion.identity,GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
					GameObject arr3 = Instantiate(snowball,new Vector2(GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.x + Random.Range(-25,35),GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.y + 27),Quaternion.identity,GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
					GameObject arr4 = Instantiate(snowball,new Vector2(GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.x + Random.Range(-25,35),GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.y + 30),Quaternion.identity,GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
					GameObject arr5 = Instantiate(snowball,new Vector2(GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.x + Random.Range(-25,35),GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.y + 33),Quaternion.identity,GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
					GameObject arr6 = Instantiate(snowball,new Vector2(GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.x + Random.Range(-25,35),GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.y + 36),Quaternion.identity,GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
					GameObject arr7 = Instantiate(snowball,new Vector2(GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.x + Random.Range(-25,35),GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.y + 39),Quaternion.identity,GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
					GameObject arr8 = Instantiate(snowball,new Vector2(GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.x + Random.Range(-25,35),GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.y + 42),Quaternion.identity,GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
					GameObject arr9 = Instantiate(snowball,new Vector2(GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.x + Random.Range(-25,35),GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().cam.transform.position.y + 45),Quaternion.identity,GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
					
					arr.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-10,-45),-1);
					arr1.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-10,-45),-1);
					arr2.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-10,-45),-1);
					arr3.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-10,-45),-1);
					arr4.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-10,-45),-1);
					arr5.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-10,-45),-1);
					arr6.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-10,-45),-1);
					arr7.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-10,-45),-1);
					arr8.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-10,-45),-1);
					arr9.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-10,-45),-1);

					arr.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
					arr1.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
					arr2.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
					arr3.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
					arr4.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
					arr5.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
					arr6.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
					arr7.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
					arr8.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
					arr9.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;

				}
				// At 0.45 s the slam sequence ends in idle and cooldown.
				if(actionTimer >= 0.45f)
				{
					GetComponent<Animator>().SetBool("shake_4",false);
					GetComponent<Animator>().SetBool("Idle",true);
					RShake = false;
					cooldown = true;
					actionTimer = 0;
					snowShakeIsTrue = false;
				}
			}

			// Chase speed grows with distance: 15 + gap / 1.5. A gap of 6 gives 19, and a gap of
			// -6 gives -19.
			if(missiles)
			{
				rangeToGuney = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
				if(rangeToGuney > 0)
				{
					runSpeed = 15f + (rangeToGuney / 1.5f);
				}
				if(rangeToGuney < 0)
				{
					runSpeed = -15f + (rangeToGuney / 1.5f);
				}
				actionTimer += Time.deltaTime;
				// Volleys come every 0.6 s from 0.3 s to 3.3 s, alternating type 0 and type 1.
				// Each check also needs the matching missilesNumber and the checks run in order,
				// so a long frame that passes several thresholds fires all of those volleys in
				// that frame.
				if(actionTimer >= 0.3f && missilesNumber == 0)
				{
					instMissiles(0);
				}
				if(actionTimer >= 0.9f && missilesNumber == 1)
				{
					instMissiles(1);
				}
				if(actionTimer >= 1.5f && missilesNumber == 2)
				{
					instMissiles(0);
				}
				if(actionTimer >= 2.1f && missilesNumber == 3)
				{
					instMissiles(1);
				}
				if(actionTimer >= 2.7f && missilesNumber == 4)
				{
					instMissiles(0);
				}
				if(actionTimer >= 3.3f && missilesNumber == 5)
				{
					instMissiles(1);
				}
				// Ends the phase in the same frame as the sixth volley.
				if(missilesNumber == 6)
				{
					missiles = false;
					actionTimer = 0;
					missilesNumber = 0;
					GetComponent<Animator>().SetBool("Idle_2",false);
					GetComponent<Animator>().SetBool("Idle",true);
					cooldown = true;
				}
			}

			// Spikes keep spawning in every phase except the leap, the landing and the missiles,
			// including the intro, punches, slams and cooldown.
			if(attack_1 == false && attack_2 == false && missiles == false)
			{
			    spawnTimer += Time.deltaTime;

			    if(spawnTimer >= spawnCycle)
			    {
					// Each spike starts at the shared spawn point, targets the hero, and plays the
					// hero's magic ball sound.
					GameObject spikesIns = Instantiate(spikesMissile,spieksMissileSpawn.transform.position,Quaternion.identity,GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
					spikesIns.GetComponent<spikesMissile>().Guney = GetComponent<EnemyStats>().hero;

					GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().magicBallSound);

					spawnTimer = 0;
					spawnCycle = Random.Range(minSpikeSpawn,maxSpikeSpawn);
			    }
			}

			// Cooldown chase speed is 7 + gap / 1.8, so a gap of 9 gives 12. FixedUpdate still
			// stops the boss within 1 unit of the hero.
			if(cooldown)
			{
				rangeToGuney = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
				if(rangeToGuney > 0)
				{
					runSpeed = 7f + (rangeToGuney / 1.8f);
				}
				if(rangeToGuney < 0)
				{
					runSpeed = -7f + (rangeToGuney / 1.8f);
				}
				cooldownTimer += Time.deltaTime;
				if(cooldownTimer >= cooldownDuration)
				{
					// The integer range gives 1 to 11. Rolls 1, 5 and 9 start the leap; 2, 6 and
					// 10 the punches; 3, 7 and 11 the slams; 4 and 8 the missiles. The odds are
					// 3/11, 3/11, 3/11 and 2/11, and every roll starts exactly one attack.
					int rand = Random.Range(1,12);
					if(rand == 1 || rand == 5 || rand == 9)
					{
						attack_1 = true;
						GetComponent<Animator>().SetBool("Attack_1",true);
					}

					if(rand == 2 || rand == 6 || rand == 10)
					{
						punches = true;
						punchesDelay = false;
						GetComponent<Animator>().SetBool("rdyPunch",true);
					}

					if(rand == 3 || rand == 7 || rand == 11)
					{
						rdyLShake = true;
						GetComponent<Animator>().SetBool("shake_1",true);
					}

					if(rand == 4 || rand == 8)
					{
						missiles = true;
						GetComponent<Animator>().SetBool("Idle_2",true);
					}
					// Zeroing both timers here gives every attack an actionTimer that starts from
					// zero. The next duration uses whichever stage limits are current.
					cooldown = false;
					cooldownTimer = 0f;
					actionTimer = 0f;
					cooldownDuration = Random.Range(cooldownMinDuration,cooldownMaxDuration);
					GetComponent<Animator>().SetBool("Idle",false);
				}
			}
		}



	}

	/// <summary>
	/// Applies the runSpeed left by the latest Update. In cooldown, missiles and punches the boss
	/// holds still within 1 unit of its target; during the slam runs it always moves; in the intro,
	/// leap and landing it does not move.
	/// </summary>
	private void FixedUpdate() 
	{
		if(!oneDead)
		{
		
		if(cooldown == true || missiles == true || punches == true)
		{
			if(rangeToGuney > 1f || rangeToGuney < -1)
			{
				// Movement follows the boss's own right vector, so it runs along world x only
				// while the boss is unrotated.
				transform.position += transform.right * runSpeed * Time.fixedDeltaTime;
			}

			
		}

		if(rdyLShake == true || rdyRShake == true)
		{
			transform.position += transform.right * runSpeed * Time.fixedDeltaTime;
		}
		}
		
	}

	/// <summary>
	/// Normal death: clears every attack animation flag before setting "Dead", hides the bar, plays
	/// the death sound, restores location music, grants rewards and statistics, unlocks the
	/// bestiary entry and refills the hero.
	/// </summary>
	void Dead()
	{
		GetComponent<Animator>().SetBool("Idle",false);
		GetComponent<Animator>().SetBool("Attack_1",false);
		GetComponent<Animator>().SetBool("Attack_1_2",false);
		GetComponent<Animator>().SetBool("rdyPunch",false);
		GetComponent<Animator>().SetBool("Punches",false);
		GetComponent<Animator>().SetBool("shake_1",false);
		GetComponent<Animator>().SetBool("shake_2",false);
		GetComponent<Animator>().SetBool("shake_3",false);
		GetComponent<Animator>().SetBool("shake_4",false);
		GetComponent<Animator>().SetBool("Idle_2",false);
		GetComponent<Animator>().SetBool("Dead",true);

	    plot.GetComponent<plotsObjects>().isTrue = true;

		// Closes the arena: "Up" goes to the colliders object's Animator and the two extra
		// colliders are switched off.
		colliders.GetComponent<Animator>().SetBool("Up",true);
		barObject.SetActive(false);

		coll_1.SetActive(false);
		coll_2.SetActive(false);

		GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(deadSound);

		

		// Deactivating the music object before changing the clip and then reactivating it restarts
		// its AudioSource on enable. The new clip plays if the source is set to play on awake;
		// startBattle uses the same sequence.
		musicObj.SetActive(false);
		musicObj.GetComponent<AudioSource>().clip = locMusic;
		musicObj.SetActive(true);

		// Rewards: experience for the kill, plus one to the boss kill statistic.
		GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().Exp += expForKill;

		GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().StatisticsScript.GetComponent<Statistics>().BossesKilled += 1;
		// A discovered enemy is counted only if its bestiary entry was still closed. This check
		// must come before the entry is opened below.
		if(GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen == false)
		{
				GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().StatisticsScript.GetComponent<Statistics>().EnemiesFound += 1;
		}

		// plusKills records the kill under enemyID. The kills text then shows the hero's dakhag
		// count.
		GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().plusKills(GetComponent<EnemyStats>().enemyID);

		GetComponent<EnemyStats>().killsText.text = "" + GetComponent<EnemyStats>().hero.GetComponent<EnemyKills>().dakhag;

		GetComponent<EnemyStats>().killsText.GetComponent<EnemyBestiary>().IsOpen = true;

		// The dropped equipment count rises by one on every normal death.
		GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().StatisticsScript.GetComponent<Statistics>().EquipmentsDropped += 1;

		GetComponent<EnemyStats>().bestiaryButton.GetComponent<Button>().interactable = true;
		// A Russian system language shows stateText; every other language shows EngStateText.
		if(Application.systemLanguage == SystemLanguage.Russian)
		{
			GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().stateText;
		}
		if(Application.systemLanguage != SystemLanguage.Russian)
		{
			GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text = GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
		}
		
		
		GetComponent<EnemyStats>().bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;

		// Ends the boss battle state on the hero and refills health and mana to their maximums.
		GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().bossBattle = false;
		GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().health = GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().maxHealth;
		GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().mana = GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().maxMana;

		oneDead = true;
	}

	/// <summary>
	/// Boss-rush death: the same animation reset, bar and collider shutdown and death sound as
	/// Dead. It skips the plot, music, rewards, statistics, bestiary and hero refill, and instead
	/// calls startB_7 on BossRush.
	/// </summary>
	void BRDead()
	{
		GetComponent<Animator>().SetBool("Idle",false);
		GetComponent<Animator>().SetBool("Attack_1",false);
		GetComponent<Animator>().SetBool("Attack_1_2",false);
		GetComponent<Animator>().SetBool("rdyPunch",false);
		GetComponent<Animator>().SetBool("Punches",false);
		GetComponent<Animator>().SetBool("shake_1",false);
		GetComponent<Animator>().SetBool("shake_2",false);
		GetComponent<Animator>().SetBool("shake_3",false);
		GetComponent<Animator>().SetBool("shake_4",false);
		GetComponent<Animator>().SetBool("Idle_2",false);
		GetComponent<Animator>().SetBool("Dead",true);
		barObject.SetActive(false);

		coll_1.SetActive(false);
		coll_2.SetActive(false);

		GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(deadSound);

		brObj.GetComponent<BossRush>().startB_7();
		oneDead = true;
	}

	/// <summary>
	/// Full start: activates the arena colliders and health bar, marks the hero as in a boss
	/// battle, enables the Animator, switches to boss music and plays the start sound. Setting agr
	/// and start last makes the next Update begin the intro sequence.
	/// </summary>
	public void startBattle() {
		
		colliders.SetActive(true);
		barObject.SetActive(true);
		GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().bossBattle = true;
		GetComponent<Animator>().enabled = true;

		musicObj.SetActive(false);
		musicObj.GetComponent<AudioSource>().clip = bossMusic;
		musicObj.SetActive(true);

		GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(startSound);

		agr = true;
		start = true;
	}

	/// <summary>
	/// Boss-rush start: only the bar, Animator, start sound and the two flags. It leaves the
	/// colliders object, the hero's bossBattle flag and the music untouched.
	/// </summary>
	public void BRstartBattle() {
		barObject.SetActive(true);
		GetComponent<Animator>().enabled = true;

		GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(startSound);

		agr = true;
		start = true;
	}

	/// <summary>
	/// Fires one radial volley from the spawn point. Type 0 spawns five missiles rotated 0, -45,
	/// -90, -135 and -180 degrees about z; type 1 spawns four at the half steps from -22.5 to
	/// -157.5. Alternating types fill the gaps of the previous volley, and any other type spawns
	/// nothing and does not advance missilesNumber.
	/// </summary>
	void instMissiles(int type){
		
		if(type == 0){

			GameObject arr = Instantiate(missile,spieksMissileSpawn.transform.position, Quaternion.Euler(0,0,0),GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
			GameObject arr1 = Instantiate(missile,spieksMissileSpawn.transform.position, Quaternion.Euler(0,0,-45),GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
			GameObject arr2 = Instantiate(missile,spieksMissileSpawn.transform.position, Quaternion.Euler(0,0,-90),GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
			GameObject arr3 = Instantiate(missile,spieksMissileSpawn.transform.position, Quaternion.Euler(0,0,-135),GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
			GameObject arr4 = Instantiate(missile,spieksMissileSpawn.transform.position, Quaternion.Euler(0,0,-180),GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);

			arr.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
			arr1.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
			arr2.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
			arr3.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
			arr4.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;

			// Advancing the count here is what moves Update's missile sequence on to its next
			// threshold.
			missilesNumber += 1;
			
			GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().magicBallSound);

		}

		if(type == 1){

			GameObject arr = Instantiate(missile,spieksMissileSpawn.transform.position, Quaternion.Euler(0,0,-22.5f),GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
			GameObject arr1 = Instantiate(missile,spieksMissileSpawn.transform.position, Quaternion.Euler(0,0,-67.5f),GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
			GameObject arr2 = Instantiate(missile,spieksMissileSpawn.transform.position, Quaternion.Euler(0,0,-112.5f),GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
			GameObject arr3 = Instantiate(missile,spieksMissileSpawn.transform.position, Quaternion.Euler(0,0,-157.5f),GetComponent<EnemyStats>().hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);

			arr.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
			arr1.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
			arr2.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;
			arr3.GetComponent<Arrow>().Guney = GetComponent<EnemyStats>().hero;

			missilesNumber += 1;

			GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().play(GetComponent<EnemyStats>().hero.GetComponent<GuneyController>().magicBallSound);
		}
	}


}
