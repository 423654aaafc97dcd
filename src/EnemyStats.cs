/*
 * Holds one enemy's health, contact damage and elemental resistances, and turns trigger contacts
 * into damage in both directions. Hero weapons, the ice hammer, the familiar and projectiles lower
 * Health through OnTriggerEnter2D. Most of these hits are scaled by the hero's GuneyStats damage
 * and a resistance percent, and agr then wakes or staggers whichever enemy controller shares this
 * object. Body or shield contact hurts the hero instead. Poison projectiles start a five-tick
 * damage over time in Update, which also slows the controller through speedChange, scaled from the
 * speed captured in Start. Each resistance a hit uses is revealed on its bestiary text, and
 * enemySave and enemyLoad carry those reveals and the kill count through PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every component is fetched with GetComponent at each use, and nearly every path reads GuneyStats
/// or GuneyController from hero, so hero must be assigned before any trigger or poison tick runs.
/// </summary>
public class EnemyStats : MonoBehaviour{
	public GameObject hero;
	/// <summary>
	/// Each resistance is the percent of a hit this enemy takes: 100 takes it whole, 50 halves it
	/// and 0 ignores it. ResistCol serves stabs and physical projectiles, and ResistRub serves
	/// chopping hits. The others serve the matching projectile element, and ResistIce also serves
	/// the ice hammer.
	/// </summary>
	public float ResistCol = 100f;
	public float ResistRub = 100f;
	public float ResistFire = 100f;
	public float ResistIce = 100f;
	public float ResistLightning = 100f;
	public float ResistWind = 100f;
	public float ResistStone = 100f;
	public float ResistLight = 100f;
	public float ResistDark = 100f;
	/// <summary>
	/// Contact damage to the hero before the hero's damageResist percent is applied; for example,
	/// 30 against damageResist 80 costs the hero 24 health.
	/// </summary>
	public float damage;
	/// <summary>
	/// Every damage path checks Health against 0. Once it is 0 or less, no further hits, contact
	/// damage or poison ticks are processed here.
	/// </summary>
	public float Health;
	
	/// <summary>
	/// Selects the EnemyKills counter and the key that enemySave writes. Only 1 to 47 are mapped,
	/// so any other value saves no kill count.
	/// </summary>
	public int enemyID;
	/// <summary>
	/// Its EnemyBestiary entry is opened at Start when its stateName key exists in PlayerPrefs, and
	/// enemySave writes that key again while it is open.
	/// </summary>
	public Button bestiaryButton;
	/// <summary>
	/// Only reloaded in enemyLoad; enemySave stores kills by enemyID and not through this text's
	/// state.
	/// </summary>
	public Text killsText;
	
	/// <summary>
	/// This class saves and loads the open state of this entry but never sets it.
	/// </summary>
	public Text trophyText;
	
	/// <summary>
	/// Each text shows one resistance once a hit of that kind has landed. Its EnemyBestiary
	/// stateName is the PlayerPrefs key for the reveal, and the stored percent uses the same key
	/// with P appended.
	/// </summary>
	public Text ResistColText;
	public Text ResistRubText;
	public Text ResistFireText;
	public Text ResistIceText;
	public Text ResistLightningText;
	public Text ResistWindText;
	public Text ResistStoneText;
	public Text ResistLightText;
	public Text ResistDarkText;
	
	/// <summary>
	/// Its rotation is forced back to identity every frame in Update.
	/// </summary>
	public Canvas canv;
	
	/// <summary>
	/// Prefab cloned for each damage number this enemy takes, parented under textSpawn's parent so
	/// every number shares that space.
	/// </summary>
	public Text text;
	public Transform textSpawn;
	/// <summary>
	/// Velocity given to the hero when body contact hurts it; a hit absorbed by a shield uses half
	/// of both values.
	/// </summary>
	public float DamageTakenSpeed;
	public float DamageTakenHeight;
	/// <summary>
	/// Horizontal speed at which agr pushes a staggered enemy away from the hero.
	/// </summary>
	public float EnemyDamageTakenSpeed;
	
	/// <summary>
	/// Set by poison projectiles through poison and cleared by Update after the fifth tick.
	/// </summary>
	public bool poisoned;
	/// <summary>
	/// Seconds since the last poison tick; it only grows while poisoned is set and Health is above
	/// 0.
	/// </summary>
	float poisonTimer;
	/// <summary>
	/// Base speed read from the controller in Start. speedChange always scales from this value and
	/// never from the current speed, so repeated slows do not compound.
	/// </summary>
	float startSpeed;
	/// <summary>
	/// Ticks dealt during the current poisoning; the values 0 to 4 still allow another tick.
	/// </summary>
	int poisonTicks;
    /// <summary>
    /// Reads the base movement speed from whichever listed controller is on this object. If several
    /// are present, the last one checked wins, with MovingEnemy last. If none is present,
    /// startSpeed stays 0. The bestiary button is marked open by the key's presence alone, whatever
    /// value is stored under it.
    /// </summary>
    void Start()
    {
        if (PlayerPrefs.HasKey(bestiaryButton.GetComponent<EnemyBestiary>().stateName))
        {
            bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        }

        if (GetComponent<crocoCont>())
        {
            startSpeed = GetComponent<crocoCont>().agrSpeed;
        }

        if (GetComponent<spikedCont>())
        {
            startSpeed = GetComponent<spikedCont>().agrSpeed;
        }

        if (GetComponent<livRoseCont>())
        {
            startSpeed = GetComponent<livRoseCont>().agrSpeed;
        }

        if (GetComponent<boarCont>())
        {
            startSpeed = GetComponent<boarCont>().agrSpeed;
        }

        // Treantaur reads walkSpeed. SoaringCont, morayCont and SorcererCont read moveObjSpeed,
        // and KatsuroCont and DariusGolemCont read runSpeed. speedChange writes back to these same
        // fields.
        if (GetComponent<TreantaurController>())
        {
            startSpeed = GetComponent<TreantaurController>().walkSpeed;
        }

        if (GetComponent<swordCont>())
        {
            startSpeed = GetComponent<swordCont>().agrSpeed;
        }

        if (GetComponent<magCont>())
        {
            startSpeed = GetComponent<magCont>().agrSpeed;
        }
        if (GetComponent<dogDemonCont>())
        {
            startSpeed = GetComponent<dogDemonCont>().agrSpeed;
        }
		
		if (GetComponent<SoaringCont>()) {
            startSpeed = GetComponent<SoaringCont>().moveObjSpeed;
        }
		if (GetComponent<morayCont>()) {
            startSpeed = GetComponent<morayCont>().moveObjSpeed;
        }
		if (GetComponent<GoonCont>()) {
            startSpeed = GetComponent<GoonCont>().agrSpeed;
        }
		if (GetComponent<KatsuroCont>()) {
            startSpeed = GetComponent<KatsuroCont>().runSpeed;
        }
		
		if (GetComponent<stoneGolemCont>()) {
            startSpeed = GetComponent<stoneGolemCont>().agrSpeed;
        }
		if (GetComponent<ScoutCont>()) {
            startSpeed = GetComponent<ScoutCont>().agrSpeed;
        }
		if (GetComponent<archmageCont>()) {
            startSpeed = GetComponent<archmageCont>().agrSpeed;
        }
		if (GetComponent<KnightCont>()) {
            startSpeed = GetComponent<KnightCont>().agrSpeed;
        }
		if (GetComponent<SorcererCont>()) {
            startSpeed = GetComponent<SorcererCont>().moveObjSpeed;
        }
		if (GetComponent<archdemonCont>()) {
            startSpeed = GetComponent<archdemonCont>().agrSpeed;
        }
		if (GetComponent<ShooterCont>()) {
            startSpeed = GetComponent<ShooterCont>().agrSpeed;
        }
		if (GetComponent<DariusGolemCont>()) {
            startSpeed = GetComponent<DariusGolemCont>().runSpeed;
        }
		if (GetComponent<spearCont>()) {
            startSpeed = GetComponent<spearCont>().agrSpeed;
        }
        if (GetComponent<MovingEnemy>())
        {
            startSpeed = GetComponent<MovingEnemy>().speed;
        }
	}
	/// <summary>
	/// Runs the poison countdown and keeps the canvas unrotated. Everything else in this class is
	/// driven by physics triggers.
	/// </summary>
	void Update(){
		// Setting the world rotation to identity each frame keeps the canvas and everything under
		// it upright whatever the enemy's own rotation.
		canv.transform.rotation = Quaternion.Euler(0f,0f,0f);
		// Ticking stops once Health is 0 or below. poisoned, the tick count and the slowed speed
		// are then left as they are.
		if(poisoned&&Health>0){
			poisonTimer += Time.deltaTime;
			// Each tick is 10% of the hero's current damage and ignores every resistance. Ticks
			// come every 0.3 s, and poisonTicks runs 0 to 4, so there are five ticks. For example,
			// hero damage 50 gives 5 per tick and 25 in total over about 1.5 s.
			if(poisonTimer>=0.3f&&poisonTicks<=4){
				Health -= hero.GetComponent<GuneyStats>().damage/100f*10f;
				// Tick numbers use the hero's textPoison prefab, not this enemy's text. The shown
				// value is rounded and the health loss is not, so a tick of 4.4 shows -4 and
				// removes 4.4.
				Text clone = Instantiate(hero.GetComponent<GuneyController>().textPoison,textSpawn.transform.position,Quaternion.identity,textSpawn.transform.parent);
				clone.text = "-" + Mathf.RoundToInt(hero.GetComponent<GuneyStats>().damage/100f*10f);
				hero.GetComponent<GuneyController>().play(hero.GetComponent<GuneyController>().poisonDamage);
				// The timer is reset to zero instead of having 0.3 subtracted, so any overshoot is
				// dropped. At low frame rates ticks therefore land slightly more than 0.3 s apart.
				poisonTimer = 0f;
				poisonTicks++;
			}
			// After the fifth tick the state is cleared and speedChange(100) restores startSpeed,
			// undoing the 70 percent slow set when the projectile hit.
			if(poisonTicks>4){
				poisoned = false;
				speedChange(100f);
				poisonTimer = 0f;
				poisonTicks = 0;
			}
		}
	}
	/// <summary>
	/// Sorts colliders by tag. Shield contact hurts the hero through the block. Weapon covers melee
	/// swings, the ice hammer and the familiar, and Missle covers projectiles. The branches are
	/// separate if blocks, so one collider goes through every branch whose condition it meets.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col){
		// Shield contact counts only when the hero is not already reeling, dead, invulnerable or
		// cooling down, and this enemy is still alive.
		if(col.tag == "Shield"&&!hero.GetComponent<GuneyController>().DamageTaken&&!hero.GetComponent<GuneyController>().Dead&&!hero.GetComponent<GuneyController>().UnDamage&&!hero.GetComponent<GuneyController>().DamageTakenCooldown&&Health>0){ 
			// Damage through a shield is scaled twice, by damageResist and then by the block's
			// percentBlock, each a percent of the remainder. For damage 30, damageResist 80 and
			// percentBlock 50, the hero loses 30/100*80 = 24, then 24/100*50 = 12.
			hero.GetComponent<GuneyStats>().health -= damage/100*hero.GetComponent<GuneyStats>().damageResist/100*col.GetComponent<ShieldBlock>().percentBlock;
			Text clone = Instantiate(hero.GetComponent<GuneyController>().text,hero.GetComponent<GuneyController>().textSpawn.transform.position,Quaternion.identity,hero.GetComponent<GuneyController>().textSpawn.transform.parent);
			clone.text = "-" + Mathf.RoundToInt(damage/100*hero.GetComponent<GuneyStats>().damageResist/100*col.GetComponent<ShieldBlock>().percentBlock);
			// side is measured from the shield, not the hero. A value of exactly 0 counts as the
			// right side, and the knockback is half of the normal contact knockback.
			float side = col.transform.position.x-transform.position.x;
			if(side>=0){
				hero.GetComponent<Rigidbody2D>().velocity = new Vector2(DamageTakenSpeed/2,DamageTakenHeight/2);
			}
			if(side<0){
				hero.GetComponent<Rigidbody2D>().velocity = new Vector2(-DamageTakenSpeed/2,DamageTakenHeight/2);
			}
			hero.GetComponent<GuneyController>().play(hero.GetComponent<GuneyController>().shieldBlock);
			// Random.Range with int arguments excludes the upper bound, so i is 1, 2 or 3 and
			// exactly one hurt sound plays.
			int i = Random.Range(1,4);
			if(i==1){
				hero.GetComponent<GuneyController>().play(hero.GetComponent<GuneyController>().damageTakenSound_1);
			}
			if(i==2){
				hero.GetComponent<GuneyController>().play(hero.GetComponent<GuneyController>().damageTakenSound_2);
			}
			if(i==3){
				hero.GetComponent<GuneyController>().play(hero.GetComponent<GuneyController>().damageTakenSound_3);
			}
			// Setting DamageTaken makes the shield and body-contact guards skip further hits while
			// it stays set.
			hero.GetComponent<GuneyController>().DamageTaken = true;
		}
        if (col.tag == "Weapon" && Health > 0) {
			// A melee hit needs the hero to be attacking, no weapon hit already recorded on
			// enemyDamageTaken, and a collider that is neither the ice hammer nor the familiar,
			// because those two have their own branches.
			if(hero.GetComponent<GuneyController>().attack&&!GetComponent<enemyDamageTaken>().damageTaken&&!col.GetComponent<Weapon>().IceHammer&&!col.GetComponent<Weapon>().Familiar){
				 Text clone = Instantiate(text,textSpawn.transform.position,Quaternion.identity,textSpawn.transform.parent);
				 // A stab deals hero damage scaled by ResistCol: damage 40 against ResistCol 50
				 // removes 20 and shows -20. The hit also writes the percent into the bestiary
				 // text and opens it, so the next enemySave stores it.
				 if(hero.GetComponent<GuneyController>().type == GuneyController.AttackType.Stab){
					Health -= hero.GetComponent<GuneyStats>().damage/100*ResistCol;
					clone.text= "-" + Mathf.RoundToInt(hero.GetComponent<GuneyStats>().damage/100*ResistCol);
					hero.GetComponent<GuneyController>().play(hero.GetComponent<GuneyController>().weaponDamageSound);
					ResistColText.GetComponent<EnemyBestiary>().stateText = (ResistCol + "%");
					ResistColText.text = "" + ResistCol + "%";
					ResistColText.GetComponent<EnemyBestiary>().IsOpen = true;
				 }
				 // Chopping works the same way but uses ResistRub and its text.
				 if(hero.GetComponent<GuneyController>().type == GuneyController.AttackType.Chopping){
					Health -= hero.GetComponent<GuneyStats>().damage/100*ResistRub;
					clone.text= "-" + Mathf.RoundToInt(hero.GetComponent<GuneyStats>().damage/100*ResistRub);
					hero.GetComponent<GuneyController>().play(hero.GetComponent<GuneyController>().weaponDamageSound);
					ResistRubText.GetComponent<EnemyBestiary>().stateText = (ResistRub + "%");
					ResistRubText.text = "" + ResistRub + "%";
					ResistRubText.GetComponent<EnemyBestiary>().IsOpen = true;
				 }
				 // A punch applies the hero's damage with no resistance and reveals no bestiary
				 // entry.
				 if(hero.GetComponent<GuneyController>().type == GuneyController.AttackType.Punch){
					Health -= hero.GetComponent<GuneyStats>().damage;
					clone.text= "-" + Mathf.RoundToInt(hero.GetComponent<GuneyStats>().damage);
					hero.GetComponent<GuneyController>().play(hero.GetComponent<GuneyController>().KickDownDamage);
				 }
				 // Marking damageTaken blocks further melee and ice hammer hits while it stays
				 // set, so a swing that overlaps the enemy for several frames lands once.
				 GetComponent<enemyDamageTaken>().damageTaken = true;
				 // Only a living enemy is aggravated. Melee passes true, so the controller may
				 // also stagger.
				 if(Health>0){
					 agr(true);
				 }
			}
			// The ice hammer shares the damageTaken flag with melee but does not require the hero
			// to be in an attack.
			if(!GetComponent<enemyDamageTaken>().damageTaken&&col.GetComponent<Weapon>().IceHammer){
				Text clone = Instantiate(text,textSpawn.transform.position,Quaternion.identity,textSpawn.transform.parent);
				// Keeping the health from before the hit lets the book experience below equal the
				// damage actually removed.
				float healthBefore = Health;
				// Skill_1_Damage_LVL_n is a multiplier, turned into a percent by the factor 100.
				// With damage 40, ResistIce 50 and a level 3 multiplier of 1.5, the hit removes
				// 40/100*50/100*150 = 30. Only book levels 2 to 5 change Health.
				if(hero.GetComponent<GuneyMagic>().IceSkills.GetComponent<book>().level == 2){
					Health -= hero.GetComponent<GuneyStats>().damage/100*ResistIce/100*(hero.GetComponent<GuneyMagic>().IceSkills.GetComponent<book>().Skill_1_Damage_LVL_2*100f);
				    clone.text= "-" + Mathf.RoundToInt(hero.GetComponent<GuneyStats>().damage/100*ResistIce/100*(hero.GetComponent<GuneyMagic>().IceSkills.GetComponent<book>().Skill_1_Damage_LVL_2*100f));
				}
				if(hero.GetComponent<GuneyMagic>().IceSkills.GetComponent<book>().level == 3){
					Health -= hero.GetComponent<GuneyStats>().damage/100*ResistIce/100*(hero.GetComponent<GuneyMagic>().IceSkills.GetComponent<book>().Skill_1_Damage_LVL_3*100f);
				    clone.text= "-" + Mathf.RoundToInt(hero.GetComponent<GuneyStats>().damage/100*ResistIce/100*(hero.GetComponent<GuneyMagic>().IceSkills.GetComponent<book>().Skill_1_Damage_LVL_3*100f));
				}
				if(hero.GetComponent<GuneyMagic>().IceSkills.GetComponent<book>().level == 4){
					Health -= hero.GetComponent<GuneyStats>().damage/100*ResistIce/100*(hero.GetComponent<GuneyMagic>().IceSkills.GetComponent<book>().Skill_1_Damage_LVL_4*100f);
				    clone.text= "-" + Mathf.RoundToInt(hero.GetComponent<GuneyStats>().damage/100*ResistIce/100*(hero.GetComponent<GuneyMagic>().IceSkills.GetComponent<book>().Skill_1_Damage_LVL_4*100f));
				}
				if(hero.GetComponent<GuneyMagic>().IceSkills.GetComponent<book>().level == 5){
					Health -= hero.GetComponent<GuneyStats>().damage/100*ResistIce/100*(hero.GetComponent<GuneyMagic>().IceSkills.GetComponent<book>().Skill_1_Damage_LVL_5*100f);
				    clone.text= "-" + Mathf.RoundToInt(hero.GetComponent<GuneyStats>().damage/100*ResistIce/100*(hero.GetComponent<GuneyMagic>().IceSkills.GetComponent<book>().Skill_1_Damage_LVL_5*100f));
				}
				hero.GetComponent<GuneyController>().play(hero.GetComponent<GuneyController>().weaponDamageSound);
				ResistIceText.GetComponent<EnemyBestiary>().stateText = (ResistIce + "%");
				ResistIceText.text = "" + ResistIce + "%";
				ResistIceText.GetComponent<EnemyBestiary>().IsOpen = true;
				// Book experience, the damage just dealt, is only granted while the book is below level 5.
				if(hero.GetComponent<GuneyStats>().AdditionalWeapon.GetComponent<book>().level<5){
				    hero.GetComponent<GuneyStats>().AdditionalWeapon.GetComponent<book>().bookExp(healthBefore - Health);
				}
				if(Health>0){
					 agr(true);
				}
				 GetComponent<enemyDamageTaken>().damageTaken = true;
			}
			// The familiar has its own FamiliarDmgTaken flag, so it can land in the same window as
			// a melee or ice hammer hit. Its damage is a flat value from the Familiar component,
			// with no resistance applied.
			if(col.GetComponent<Weapon>().Familiar&&!GetComponent<enemyDamageTaken>().FamiliarDmgTaken){
				// The number is raised 1.2 units above textSpawn, so it sits apart from a melee
				// number spawned at textSpawn itself.
				Text clone = Instantiate(text,new Vector2(textSpawn.transform.position.x,textSpawn.transform.position.y+1.2f),Quaternion.identity,textSpawn.transform.parent);
				Health -= hero.GetComponent<GuneyStats>().AdditionalWeapon.GetComponent<Familiar>().damage;
				clone.text= "-" + Mathf.RoundToInt(hero.GetComponent<GuneyStats>().AdditionalWeapon.GetComponent<Familiar>().damage);
				// Familiar experience equals that flat damage and is granted only while the
				// familiar is below level 10.
				if(hero.GetComponent<GuneyStats>().AdditionalWeapon.GetComponent<Familiar>().level<10){
				    hero.GetComponent<GuneyStats>().AdditionalWeapon.GetComponent<Familiar>().famExp(hero.GetComponent<GuneyStats>().AdditionalWeapon.GetComponent<Familiar>().damage);
				}
				hero.GetComponent<GuneyController>().play(col.GetComponent<Weapon>().FamiliarDamageSound);
				GetComponent<enemyDamageTaken>().FamiliarDmgTaken = true;
				if(Health>0){
					 agr(true);
				}
			}
		}
		// Projectile hits scale hero damage by the matching resistance and then by the
		// projectile's damagePercent. For damage 40, ResistFire 50 and damagePercent 150, the hit
		// removes 40/100*50/100*150 = 30.
		if(col.tag == "Missle"&&Health>0){
			// NoText skips the whole damage block. Such a projectile deals no damage here and only
			// goes through the explosion, destruction, sound and aggro steps below.
			if(!col.GetComponent<Arrow>().NoText){ 
				if(col.GetComponent<Arrow>().damageType == Arrow.DamageType.physical){
					// The number starts at the projectile's position. With TextOnEnemy set, it is
					// moved to a fixed local position stored on the projectile.
					Text clone = Instantiate(text,col.transform.position,Quaternion.identity,textSpawn.transform.parent);
					if(col.GetComponent<Arrow>().TextOnEnemy){
						clone.rectTransform.localPosition = new Vector2(col.GetComponent<Arrow>().textXPosition,col.GetComponent<Arrow>().textYPosition);
					}
					Health -= hero.GetComponent<GuneyStats>().damage/100*ResistCol/100*col.GetComponent<Arrow>().damagePercent;
					clone.text= "-" + Mathf.RoundToInt( hero.GetComponent<GuneyStats>().damage/100*ResistCol/100*col.GetComponent<Arrow>().damagePercent);
					ResistColText.GetComponent<EnemyBestiary>().stateText = (ResistCol + "%");
					ResistColText.text = "" + ResistCol + "%";
					ResistColText.GetComponent<EnemyBestiary>().IsOpen = true;
				 }
				if(col.GetComponent<Arrow>().damageType == Arrow.DamageType.fire){
					Text clone = Instantiate(text,col.transform.position,Quaternion.identity,textSpawn.transform.parent);
					if(col.GetComponent<Arrow>().TextOnEnemy){
						clone.rectTransform.localPosition = new Vector2(col.GetComponent<Arrow>().textXPosition,col.GetComponent<Arrow>().textYPosition);
					}
					Health -= hero.GetComponent<GuneyStats>().damage/100*ResistFire/100*col.GetComponent<Arrow>().damagePercent;
					clone.text= "-" + Mathf.RoundToInt( hero.GetComponent<GuneyStats>().damage/100*ResistFire/100*col.GetComponent<Arrow>().damagePercent);
					ResistFireText.GetComponent<EnemyBestiary>().stateText = (ResistFire + "%");
					ResistFireText.text = "" + ResistFire + "%";
					ResistFireText.GetComponent<EnemyBestiary>().IsOpen = true;
					// Fire experience goes to the book only for projectiles that are not
					// explosiveArrow and only below level 5. The amount is recomputed with the
					// damage formula and not read back from Health.
					if(!col.GetComponent<Arrow>().explosiveArrow&&hero.GetComponent<GuneyStats>().AdditionalWeapon.GetComponent<book>().level<5){
						hero.GetComponent<GuneyStats>().AdditionalWeapon.GetComponent<book>().bookExp(hero.GetComponent<GuneyStats>().damage/100*ResistFire/100*col.GetComponent<Arrow>().damagePercent);
					}
				 }
				if(col.GetComponent<Arrow>().damageType == Arrow.DamageType.ice){
					Text clone = Instantiate(text,col.transform.position,Quaternion.identity,textSpawn.transform.parent);
					if(col.GetComponent<Arrow>().TextOnEnemy){
						clone.rectTransform.localPosition = new Vector2(col.GetComponent<Arrow>().textXPosition,col.GetComponent<Arrow>().textYPosition);
					}
					Health -= hero.GetComponent<GuneyStats>().damage/100*ResistIce/100*col.GetComponent<Arrow>().damagePercent;
					clone.text= "-" + Mathf.RoundToInt( hero.GetComponent<GuneyStats>().damage/100*ResistIce/100*col.GetComponent<Arrow>().damagePercent);
					ResistIceText.GetComponent<EnemyBestiary>().stateText = (ResistIce + "%");
					ResistIceText.text = "" + ResistIce + "%";
					ResistIceText.GetComponent<EnemyBestiary>().IsOpen = true;
					if(hero.GetComponent<GuneyStats>().AdditionalWeapon.GetComponent<book>().level<5){
						hero.GetComponent<GuneyStats>().AdditionalWeapon.GetComponent<book>().bookExp(hero.GetComponent<GuneyStats>().damage/100*ResistIce/100*col.GetComponent<Arrow>().damagePercent);
					}
				 }
				if(col.GetComponent<Arrow>().damageType == Arrow.DamageType.lightning){
					Text clone = Instantiate(text,col.transform.position,Quaternion.identity,textSpawn.transform.parent);
					if(col.GetComponent<Arrow>().TextOnEnemy){
						// For lightning, TextOnEnemy snaps the number to textSpawn's world
						// position instead of using the stored local offset.
						clone.rectTransform.position =  textSpawn.position;
					}
					Health -= hero.GetComponent<GuneyStats>().damage/100*ResistLightning/100*col.GetComponent<Arrow>().damagePercent;
					clone.text= "-" + Mathf.RoundToInt( hero.GetComponent<GuneyStats>().damage/100*ResistLightning/100*col.GetComponent<Arrow>().damagePercent);
					ResistLightningText.GetComponent<EnemyBestiary>().stateText = (ResistLightning + "%");
					ResistLightningText.text = "" + ResistLightning + "%";
					ResistLightningText.GetComponent<EnemyBestiary>().IsOpen = true;
					if(hero.GetComponent<GuneyStats>().AdditionalWeapon.GetComponent<book>().level<5){
						hero.GetComponent<GuneyStats>().AdditionalWeapon.GetComponent<book>().bookExp(hero.GetComponent<GuneyStats>().damage/100*ResistLightning/100*col.GetComponent<Arrow>().damagePercent);
					}
				 }
				if(col.GetComponent<Arrow>().damageType == Arrow.DamageType.wind){
					Text clone = Instantiate(text,col.transform.position,Quaternion.identity,textSpawn.transform.parent);
					if(col.GetComponent<Arrow>().TextOnEnemy){
						clone.rectTransform.localPosition = new Vector2(col.GetComponent<Arrow>().textXPosition,col.GetComponent<Arrow>().textYPosition);
					}
					Health -= hero.GetComponent<GuneyStats>().damage/100*ResistWind/100*col.GetComponent<Arrow>().damagePercent;
					clone.text= "-" + Mathf.RoundToInt(hero.GetComponent<GuneyStats>().damage/100*ResistWind/100*col.GetComponent<Arrow>().damagePercent);
					ResistWindText.GetComponent<EnemyBestiary>().stateText = (ResistWind + "%");
					ResistWindText.text = "" + ResistWind + "%";
					ResistWindText.GetComponent<EnemyBestiary>().IsOpen = true;
					if(hero.GetComponent<GuneyStats>().AdditionalWeapon.GetComponent<book>().level<5){
						hero.GetComponent<GuneyStats>().AdditionalWeapon.GetComponent<book>().bookExp(hero.GetComponent<GuneyStats>().damage/100*ResistWind/100*col.GetComponent<Arrow>().damagePercent);
					}
				 }
				if(col.GetComponent<Arrow>().damageType == Arrow.DamageType.stone){
					Text clone = Instantiate(text,col.transform.position,Quaternion.identity,textSpawn.transform.parent);
					if(col.GetComponent<Arrow>().TextOnEnemy){
						clone.rectTransform.localPosition = new Vector2(col.GetComponent<Arrow>().textXPosition,col.GetComponent<Arrow>().textYPosition);
					}
					Health -= hero.GetComponent<GuneyStats>().damage/100*ResistStone/100*col.GetComponent<Arrow>().damagePercent;
					clone.text= "-" + Mathf.RoundToInt(hero.GetComponent<GuneyStats>().damage/100*ResistStone/100*col.GetComponent<Arrow>().damagePercent);
					ResistStoneText.GetComponent<EnemyBestiary>().stateText = (ResistStone + "%");
					ResistStoneText.text = "" + ResistStone + "%";
					ResistStoneText.GetComponent<EnemyBestiary>().IsOpen = true;
					if(hero.GetComponent<GuneyStats>().AdditionalWeapon.GetComponent<book>().level<5){
						hero.GetComponent<GuneyStats>().AdditionalWeapon.GetComponent<book>().bookExp(hero.GetComponent<GuneyStats>().damage/100*ResistStone/100*col.GetComponent<Arrow>().damagePercent);
					}
				 }
				if(col.GetComponent<Arrow>().damageType == Arrow.DamageType.light){
					Text clone = Instantiate(text,col.transform.position,Quaternion.identity,textSpawn.transform.parent);
					if(col.GetComponent<Arrow>().TextOnEnemy){
						clone.rectTransform.localPosition = new Vector2(col.GetComponent<Arrow>().textXPosition,col.GetComponent<Arrow>().textYPosition);
					}
					Health -= hero.GetComponent<GuneyStats>().damage/100*ResistLight/100*col.GetComponent<Arrow>().damagePercent;
					clone.text= "-" + Mathf.RoundToInt(hero.GetComponent<GuneyStats>().damage/100*ResistLight/100*col.GetComponent<Arrow>().damagePercent);
					ResistLightText.GetComponent<EnemyBestiary>().stateText = (ResistLight + "%");
					ResistLightText.text = "" + ResistLight + "%";
					ResistLightText.GetComponent<EnemyBestiary>().IsOpen = true;
					if(hero.GetComponent<GuneyStats>().AdditionalWeapon.GetComponent<book>().level<5){
						hero.GetComponent<GuneyStats>().AdditionalWeapon.GetComponent<book>().bookExp(hero.GetComponent<GuneyStats>().damage/100*ResistLight/100*col.GetComponent<Arrow>().damagePercent);
					}
				 }
				if(col.GetComponent<Arrow>().damageType == Arrow.DamageType.dark){
					Text clone = Instantiate(text,col.transform.position,Quaternion.identity,textSpawn.transform.parent);
					if(col.GetComponent<Arrow>().TextOnEnemy){
						clone.rectTransform.localPosition = new Vector2(col.GetComponent<Arrow>().textXPosition,col.GetComponent<Arrow>().textYPosition);
					}
					Health -= hero.GetComponent<GuneyStats>().damage/100*ResistDark/100*col.GetComponent<Arrow>().damagePercent;
					clone.text= "-" + Mathf.RoundToInt(hero.GetComponent<GuneyStats>().damage/100*ResistDark/100*col.GetComponent<Arrow>().damagePercent);
					ResistDarkText.GetComponent<EnemyBestiary>().stateText = (ResistDark + "%");
					ResistDarkText.text = "" + ResistDark + "%";
					ResistDarkText.GetComponent<EnemyBestiary>().IsOpen = true;
					if(hero.GetComponent<GuneyStats>().AdditionalWeapon.GetComponent<book>().level<5){
						hero.GetComponent<GuneyStats>().AdditionalWeapon.GetComponent<book>().bookExp(hero.GetComponent<GuneyStats>().damage/100*ResistDark/100*col.GetComponent<Arrow>().damagePercent);
					}
				 }
				// Pure damage uses only damagePercent and skips every resistance and bestiary
				// reveal, so hero damage 40 at 150 percent removes 60.
				if(col.GetComponent<Arrow>().damageType == Arrow.DamageType.pure){
					Text clone = Instantiate(text,col.transform.position,Quaternion.identity,textSpawn.transform.parent);
					if(col.GetComponent<Arrow>().TextOnEnemy){
						clone.rectTransform.localPosition = new Vector2(col.GetComponent<Arrow>().textXPosition,col.GetComponent<Arrow>().textYPosition);
					}
					Health -= hero.GetComponent<GuneyStats>().damage/100*col.GetComponent<Arrow>().damagePercent;
					clone.text= "-" + Mathf.RoundToInt(hero.GetComponent<GuneyStats>().damage/100*col.GetComponent<Arrow>().damagePercent);
				 }
				// Poison restarts the five-tick count and sets the controller to 70 percent of
				// startSpeed. A second poison hit during poisoning restarts the count but slows to
				// the same 70 percent, because the slow is taken from startSpeed.
				if(col.GetComponent<Arrow>().poisonArrow){
					poison();
					speedChange(70f);
				 }
			}
			// An explosive projectile spawns its effect under the parent of destrEffect on the
			// hero's nextRoomObjects. The effect's Arrow gets the hero, the damagePercent and the
			// text offsets copied from this projectile, and then the projectile destroys itself.
			if(col.GetComponent<Arrow>().type == Arrow.Type.Explosive){
				GameObject explos = Instantiate(col.GetComponent<Arrow>().ExplosiveEffect,col.transform.position,Quaternion.identity,hero.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
				explos.GetComponent<Arrow>().Guney = hero;
				explos.GetComponent<Arrow>().damagePercent = col.GetComponent<Arrow>().damagePercent;
				explos.GetComponent<Arrow>().textXPosition = col.GetComponent<Arrow>().textXPosition;
				explos.GetComponent<Arrow>().textYPosition = col.GetComponent<Arrow>().textYPosition;
				col.GetComponent<Arrow>().Destr();
			}
			// Types none and onlyEnemyes are destroyed on contact. This method destroys no other
			// type except Explosive.
			if(col.GetComponent<Arrow>().type == Arrow.Type.none|| col.GetComponent<Arrow>().type == Arrow.Type.onlyEnemyes){
				col.GetComponent<Arrow>().Destr();
			}
			// The projectile's damage sound plays even when NoText skipped the damage.
			hero.GetComponent<GuneyController>().play(col.GetComponent<Arrow>().damageSound);
			// Projectiles pass false to agr, so they only aggravate and never stagger.
			if(Health>0){
				agr(false);
			}
		}
	}
	/// <summary>
	/// Body contact runs on every physics step while the hero stays inside this trigger. The guard
	/// flags, DamageTaken above all, keep it to one hit at a time. A sliding hero takes no contact
	/// damage.
	/// </summary>
	void OnTriggerStay2D(Collider2D col){
		if(col.tag == "Guney"&&!hero.GetComponent<GuneyController>().UnDamage&&!col.GetComponent<GuneyController>().DamageTaken&&!col.GetComponent<GuneyController>().Dead&&!col.GetComponent<GuneyController>().slide&&!col.GetComponent<GuneyController>().DamageTakenCooldown&&Health>0){ 
			// Contact costs damage scaled by the hero's damageResist percent: damage 30 with
			// damageResist 80 costs 24.
			col.GetComponent<GuneyStats>().health -= damage/100*col.GetComponent<GuneyStats>().damageResist;
			Text clone = Instantiate(col.GetComponent<GuneyController>().text,col.GetComponent<GuneyController>().textSpawn.transform.position,Quaternion.identity,col.GetComponent<GuneyController>().textSpawn.transform.parent);
			clone.text = "-" + Mathf.RoundToInt(damage/100*col.GetComponent<GuneyStats>().damageResist);
			// The hero is knocked away with the full DamageTakenSpeed and DamageTakenHeight. An
			// equal x counts as the right side, so the push then goes to positive x.
			float side = col.transform.position.x-transform.position.x;
			if(side>=0){
				col.GetComponent<Rigidbody2D>().velocity = new Vector2(DamageTakenSpeed,DamageTakenHeight);
			}
			if(side<0){
				col.GetComponent<Rigidbody2D>().velocity = new Vector2(-DamageTakenSpeed,DamageTakenHeight);
			}
			int i = Random.Range(1,4);
			if(i==1){
				hero.GetComponent<GuneyController>().play(hero.GetComponent<GuneyController>().damageTakenSound_1);
			}
			if(i==2){
				hero.GetComponent<GuneyController>().play(hero.GetComponent<GuneyController>().damageTakenSound_2);
			}
			if(i==3){
				hero.GetComponent<GuneyController>().play(hero.GetComponent<GuneyController>().damageTakenSound_3);
			}
			col.GetComponent<GuneyController>().DamageTaken = true;
		}
	}
	
	/// <summary>
	/// Writes this enemy's bestiary progress to PlayerPrefs. Open entries are stored as 1 under
	/// their stateName, and resistance entries also store their percent under stateName with P
	/// appended. Closed entries are not written, so this method never clears a key saved earlier.
	/// </summary>
	public void enemySave(){
		if(bestiaryButton.GetComponent<EnemyBestiary>().IsOpen){
			PlayerPrefs.SetInt(bestiaryButton.GetComponent<EnemyBestiary>().stateName,1);
		}
		// enemyID picks both the enemy_N_kills key and the EnemyKills counter to store. The
		// counters are read from the hero, not from this object.
		if(enemyID == 1){
			PlayerPrefs.SetInt("enemy_1_kills",hero.GetComponent<EnemyKills>().crorosatyrKills);
		}
		if(enemyID == 2){
			PlayerPrefs.SetInt("enemy_2_kills",hero.GetComponent<EnemyKills>().batkills);
		}
		if(enemyID == 3){
			PlayerPrefs.SetInt("enemy_3_kills",hero.GetComponent<EnemyKills>().spikedDinosaurKills);
		}
		if(enemyID == 4){
			PlayerPrefs.SetInt("enemy_4_kills",hero.GetComponent<EnemyKills>().killerFishKills);
		}
		if(enemyID == 5){
			PlayerPrefs.SetInt("enemy_5_kills",hero.GetComponent<EnemyKills>().livingRoseKills);
		}
		if(enemyID == 6){
			PlayerPrefs.SetInt("enemy_6_kills",hero.GetComponent<EnemyKills>().evilTulip);
		}
		if(enemyID == 7){
			PlayerPrefs.SetInt("enemy_7_kills",hero.GetComponent<EnemyKills>().forestDragonKills);
		}
		if(enemyID == 8){
			PlayerPrefs.SetInt("enemy_8_kills",hero.GetComponent<EnemyKills>().hungryBoarKills);
		}
		if(enemyID == 9){
			PlayerPrefs.SetInt("enemy_9_kills",hero.GetComponent<EnemyKills>().TreantaurKills);
		}
		if(enemyID == 10){
			PlayerPrefs.SetInt("enemy_10_kills",hero.GetComponent<EnemyKills>().demonSword);
		}
		if(enemyID == 11){
			PlayerPrefs.SetInt("enemy_11_kills",hero.GetComponent<EnemyKills>().demonArcher);
		}
		if(enemyID == 12){
			PlayerPrefs.SetInt("enemy_12_kills",hero.GetComponent<EnemyKills>().demonMage);
		}
		if(enemyID == 13){
			PlayerPrefs.SetInt("enemy_13_kills",hero.GetComponent<EnemyKills>().soaringDemon);
		}
		if(enemyID == 14){
			PlayerPrefs.SetInt("enemy_14_kills",hero.GetComponent<EnemyKills>().demonBomb);
		}
		if(enemyID == 15){
			PlayerPrefs.SetInt("enemy_15_kills",hero.GetComponent<EnemyKills>().dogDemon);
		}
		if(enemyID == 16){
			PlayerPrefs.SetInt("enemy_16_kills",hero.GetComponent<EnemyKills>().varmac);
		}
		if(enemyID == 17){
			PlayerPrefs.SetInt("enemy_17_kills",hero.GetComponent<EnemyKills>().medusa);
		}
		if(enemyID == 18){
			PlayerPrefs.SetInt("enemy_18_kills",hero.GetComponent<EnemyKills>().zing);
		}
		if(enemyID == 19){
			PlayerPrefs.SetInt("enemy_19_kills",hero.GetComponent<EnemyKills>().moray);
		}
		if(enemyID == 20){
			PlayerPrefs.SetInt("enemy_20_kills",hero.GetComponent<EnemyKills>().demon_merman);
		}
		if(enemyID == 21){
			PlayerPrefs.SetInt("enemy_21_kills",hero.GetComponent<EnemyKills>().macropus);
		}
		if(enemyID == 22){
			PlayerPrefs.SetInt("enemy_22_kills",hero.GetComponent<EnemyKills>().wingedDemon);
		}
		if(enemyID == 23){
			PlayerPrefs.SetInt("enemy_23_kills",hero.GetComponent<EnemyKills>().goon);
		}
		if(enemyID == 24){
			PlayerPrefs.SetInt("enemy_24_kills",hero.GetComponent<EnemyKills>().katsuro);
		}
		if(enemyID == 25){
			PlayerPrefs.SetInt("enemy_25_kills",hero.GetComponent<EnemyKills>().grokor);
		}
		if(enemyID == 26){
			PlayerPrefs.SetInt("enemy_26_kills",hero.GetComponent<EnemyKills>().snake);
		}
		if(enemyID == 27){
			PlayerPrefs.SetInt("enemy_27_kills",hero.GetComponent<EnemyKills>().sorceress);
		}
		if(enemyID == 28){
			PlayerPrefs.SetInt("enemy_28_kills",hero.GetComponent<EnemyKills>().batrider);
		}
		if(enemyID == 29){
			PlayerPrefs.SetInt("enemy_29_kills",hero.GetComponent<EnemyKills>().stoneGolem);
		}
		if(enemyID == 30){
			PlayerPrefs.SetInt("enemy_30_kills",hero.GetComponent<EnemyKills>().iceGun);
		}
		if(enemyID == 31){
			PlayerPrefs.SetInt("enemy_31_kills",hero.GetComponent<EnemyKills>().scout);
		}
		if(enemyID == 32){
			PlayerPrefs.SetInt("enemy_32_kills",hero.GetComponent<EnemyKills>().rider);
		}
		if(enemyID == 33){
			PlayerPrefs.SetInt("enemy_33_kills",hero.GetComponent<EnemyKills>().archmage);
		}
		if(enemyID == 34){
			PlayerPrefs.SetInt("enemy_34_kills",hero.GetComponent<EnemyKills>().dakhag);
		}
		if(enemyID == 35){
			PlayerPrefs.SetInt("enemy_35_kills",hero.GetComponent<EnemyKills>().alchemist);
		}
		if(enemyID == 36){
			PlayerPrefs.SetInt("enemy_36_kills",hero.GetComponent<EnemyKills>().sorcerer);
		}
		if(enemyID == 37){
			PlayerPrefs.SetInt("enemy_37_kills",hero.GetComponent<EnemyKills>().knight);
		}
		if(enemyID == 38){
			PlayerPrefs.SetInt("enemy_38_kills",hero.GetComponent<EnemyKills>().Robot);
		}
		if(enemyID == 39){
			PlayerPrefs.SetInt("enemy_39_kills",hero.GetComponent<EnemyKills>().Jetpack);
		}
		if(enemyID == 40){
			PlayerPrefs.SetInt("enemy_40_kills",hero.GetComponent<EnemyKills>().Aircraft);
		}
		if(enemyID == 41){
			PlayerPrefs.SetInt("enemy_41_kills",hero.GetComponent<EnemyKills>().archdemon);
		}
		if(enemyID == 42){
			PlayerPrefs.SetInt("enemy_42_kills",hero.GetComponent<EnemyKills>().shooter);
		}
		if(enemyID == 43){
			PlayerPrefs.SetInt("enemy_43_kills",hero.GetComponent<EnemyKills>().darius);
		}
		if(enemyID == 44){
			PlayerPrefs.SetInt("enemy_44_kills",hero.GetComponent<EnemyKills>().dariusGolem);
		}
		if(enemyID == 45){
			PlayerPrefs.SetInt("enemy_45_kills",hero.GetComponent<EnemyKills>().garamon);
		}
		if(enemyID == 46){
			PlayerPrefs.SetInt("enemy_46_kills",hero.GetComponent<EnemyKills>().spearman);
		}
		if(enemyID == 47){
			PlayerPrefs.SetInt("enemy_47_kills",hero.GetComponent<EnemyKills>().mDragon);
		}
		
		// The trophy entry stores only its open flag, with no value beside it.
		if(trophyText.GetComponent<EnemyBestiary>().IsOpen){
			PlayerPrefs.SetInt(trophyText.GetComponent<EnemyBestiary>().stateName,1);
		}
		
		// The float saved is the field's value at save time, which is the same value the reveal
		// wrote into the text.
		if(ResistColText.GetComponent<EnemyBestiary>().IsOpen){
			PlayerPrefs.SetInt(ResistColText.GetComponent<EnemyBestiary>().stateName,1);
			PlayerPrefs.SetFloat(ResistColText.GetComponent<EnemyBestiary>().stateName + "P",ResistCol);
		}
		if(ResistRubText.GetComponent<EnemyBestiary>().IsOpen){
			PlayerPrefs.SetInt(ResistRubText.GetComponent<EnemyBestiary>().stateName,1);
			PlayerPrefs.SetFloat(ResistRubText.GetComponent<EnemyBestiary>().stateName + "P",ResistRub);
		}
		if(ResistFireText.GetComponent<EnemyBestiary>().IsOpen){
			PlayerPrefs.SetInt(ResistFireText.GetComponent<EnemyBestiary>().stateName,1);
			PlayerPrefs.SetFloat(ResistFireText.GetComponent<EnemyBestiary>().stateName + "P",ResistFire);
		}
		if(ResistIceText.GetComponent<EnemyBestiary>().IsOpen){
			PlayerPrefs.SetInt(ResistIceText.GetComponent<EnemyBestiary>().stateName,1);
			PlayerPrefs.SetFloat(ResistIceText.GetComponent<EnemyBestiary>().stateName + "P",ResistIce);
		}
		if(ResistLightningText.GetComponent<EnemyBestiary>().IsOpen){
			PlayerPrefs.SetInt(ResistLightningText.GetComponent<EnemyBestiary>().stateName,1);
			PlayerPrefs.SetFloat(ResistLightningText.GetComponent<EnemyBestiary>().stateName + "P",ResistLightning);
		}
		if(ResistWindText.GetComponent<EnemyBestiary>().IsOpen){
			PlayerPrefs.SetInt(ResistWindText.GetComponent<EnemyBestiary>().stateName,1);
			PlayerPrefs.SetFloat(ResistWindText.GetComponent<EnemyBestiary>().stateName + "P",ResistWind);
		}
		if(ResistStoneText.GetComponent<EnemyBestiary>().IsOpen){
			PlayerPrefs.SetInt(ResistStoneText.GetComponent<EnemyBestiary>().stateName,1);
			PlayerPrefs.SetFloat(ResistStoneText.GetComponent<EnemyBestiary>().stateName + "P",ResistStone);
		}
		if(ResistLightText.GetComponent<EnemyBestiary>().IsOpen){
			PlayerPrefs.SetInt(ResistLightText.GetComponent<EnemyBestiary>().stateName,1);
			PlayerPrefs.SetFloat(ResistLightText.GetComponent<EnemyBestiary>().stateName + "P",ResistLight);
		}
		if(ResistDarkText.GetComponent<EnemyBestiary>().IsOpen){
			PlayerPrefs.SetInt(ResistDarkText.GetComponent<EnemyBestiary>().stateName,1);
			PlayerPrefs.SetFloat(ResistDarkText.GetComponent<EnemyBestiary>().stateName + "P",ResistDark);
		}
	}
	
	/// <summary>
	/// Asks each of the twelve EnemyBestiary components (the button, the kills and trophy texts and
	/// the nine resistance texts) to load its own state. This method reads no PlayerPrefs keys
	/// itself.
	/// </summary>
	public void enemyLoad(){
		bestiaryButton.GetComponent<EnemyBestiary>().loadBedstiary();
		killsText.GetComponent<EnemyBestiary>().loadBedstiary();
		trophyText.GetComponent<EnemyBestiary>().loadBedstiary();
		ResistColText.GetComponent<EnemyBestiary>().loadBedstiary();
		ResistRubText.GetComponent<EnemyBestiary>().loadBedstiary();
		ResistFireText.GetComponent<EnemyBestiary>().loadBedstiary();
		ResistIceText.GetComponent<EnemyBestiary>().loadBedstiary();
		ResistLightningText.GetComponent<EnemyBestiary>().loadBedstiary();
		ResistWindText.GetComponent<EnemyBestiary>().loadBedstiary();
		ResistStoneText.GetComponent<EnemyBestiary>().loadBedstiary();
		ResistLightText.GetComponent<EnemyBestiary>().loadBedstiary();
		ResistDarkText.GetComponent<EnemyBestiary>().loadBedstiary();
	}
	
	/// <summary>
	/// Makes the controller on this object aggressive. When stagger is true, it may also stagger
	/// the enemy and push it horizontally away from the hero, zeroing its vertical speed. A single
	/// roll in 0 to 100 is shared by every chance check in this call.
	/// </summary>
	void agr(bool stagger){
		// Random.Range with ints excludes the max, so roll is 0 to 100. A check such as roll < 40
		// passes 40 times in 101, and several controllers on one object see the same roll.
		int roll = Random.Range(0, 101);
		// Controllers with a start method are started only when not yet aggressive, so repeated
		// hits do not restart them. A stagger then sets DamageTaken, plays that controller's hurt
		// sound and sets a horizontal knockback.
		if(GetComponent<crocoCont>()){
			if(!GetComponent<crocoCont>().agr){
				GetComponent<crocoCont>().start();
			}
			if(stagger){
				GetComponent<crocoCont>().DamageTaken = true;
				hero.GetComponent<GuneyController>().play(GetComponent<crocoCont>().dmgTakenSound);
				float side = hero.transform.position.x-transform.position.x;
				// Both side checks are strict, so a hero at exactly the enemy's x leaves the
				// enemy's velocity unchanged.
				if(side>0) {
					GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0.0f);
				}
				if(side<0) {
					GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0.0f);
				}
			}
		}
		// spikedCont, venelteyCont, boarCont, arhcerCont, BatriderCont and SorcererCont are only
		// started here and never staggered.
		if(GetComponent<spikedCont>()&&!GetComponent<spikedCont>().agr){
			GetComponent<spikedCont>().start();
		}
		if(GetComponent<livRoseCont>()){
			if(!GetComponent<livRoseCont>().agr){
				GetComponent<livRoseCont>().start();
			}
			// The living rose staggers on every staggering hit but plays no hurt sound.
			if(stagger) {
				GetComponent<livRoseCont>().DamageTaken = true;
				float side = hero.transform.position.x-transform.position.x;
				if(side>0) {
					GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0.0f);
				}
				if(side<0) {
					GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0.0f);
				}
			}
		}
		if(GetComponent<venelteyCont>() && !GetComponent<venelteyCont>().agr) {
            GetComponent<venelteyCont>().start();
        }
		if(GetComponent<boarCont>()&&!GetComponent<boarCont>().agr){
			GetComponent<boarCont>().start();
		}
		// The Treantaur is never started here. It staggers only while its cooldown flag is set and
		// roll is below 50, a chance of 50 in 101.
		if(GetComponent<TreantaurController>()&&GetComponent<TreantaurController>().cooldown&&roll<50&&stagger){
			GetComponent<TreantaurController>().DamageTaken = true;
			hero.GetComponent<GuneyController>().play(GetComponent<TreantaurController>().dmgTakenSound);
			float side = hero.transform.position.x-transform.position.x;
			if(side>0) {
					GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0.0f);
			}
			if(side<0) {
				GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0.0f);
			}
		}
		if(GetComponent<swordCont>()){
			if(!GetComponent<swordCont>().agr){
				GetComponent<swordCont>().start();
			}
			if(stagger) {
				GetComponent<swordCont>().DamageTaken = true;
				hero.GetComponent<GuneyController>().play(GetComponent<swordCont>().dmgTakenSound);
				float side = hero.transform.position.x-transform.position.x;
				if(side>0) {
					GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0.0f);
				}
				if(side<0) {
					GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0.0f);
				}
			}
		}
		if(GetComponent<arhcerCont>()&&!GetComponent<arhcerCont>().agr){
			GetComponent<arhcerCont>().start();
		}
		if(GetComponent<magCont>()){
			if(!GetComponent<magCont>().agr){
				GetComponent<magCont>().start();
			}
			if(stagger) {
				GetComponent<magCont>().DamageTaken = true;
				hero.GetComponent<GuneyController>().play(GetComponent<magCont>().dmgTakenSound);
				float side = hero.transform.position.x-transform.position.x;
				if(side>0) {
					GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0.0f);
				}
				if(side<0) {
					GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0.0f);
				}
			}
		}
		// Bat gets attack() on every call, whether or not the hit staggers.
		if(GetComponent<Bat>()){
			GetComponent<Bat>().attack();
		}
		// SoaringCont, demonBombCont, morayCont, mermanCont, MacropusCOnt, WingedDemonCont,
		// GoonCont, SorceressCont and stoneGolemCont have agr set directly on each call, with no
		// start call.
		if(GetComponent<SoaringCont>()){
			GetComponent<SoaringCont>().agr = true;
			if(stagger){
				GetComponent<SoaringCont>().dmgOn();
			}
		}
		if(GetComponent<demonBombCont>()){
			GetComponent<demonBombCont>().agr = true;
		}
		
		
		if(GetComponent<dogDemonCont>()){
			if(!GetComponent<dogDemonCont>().agr){
				// The dog demon turns through rot() only once, on the call that first makes it
				// aggressive.
				GetComponent<dogDemonCont>().rot();
				GetComponent<dogDemonCont>().agr = true;
			}
			// The check is roll <= percentToDmg, so a percentToDmg of 0 still gives 1 chance in 101.
			if(roll<=GetComponent<dogDemonCont>().percentToDmg&&stagger){
				GetComponent<dogDemonCont>().DamageTaken = true;
				hero.GetComponent<GuneyController>().play(GetComponent<dogDemonCont>().dmgTakenSound);
				float side = hero.transform.position.x-transform.position.x;
				if(side>0) {
					GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0.0f);
				}
				if(side<0) {
					GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0.0f);
				}
			}
		}
		
		
		if(GetComponent<morayCont>()){
			GetComponent<morayCont>().agr = true;
		}
		if(GetComponent<mermanCont>()){
			GetComponent<mermanCont>().agr = true;
			// The merman staggers through its own dmgOn, and only when neither of its attacks is
			// running.
			if(!GetComponent<mermanCont>().attack&&!GetComponent<mermanCont>().attack_2&&stagger){
				GetComponent<mermanCont>().dmgOn();
			}
		}
		if(GetComponent<MacropusCOnt>()){
			GetComponent<MacropusCOnt>().agr = true;
		}
		if(GetComponent<WingedDemonCont>()){
			GetComponent<WingedDemonCont>().agr = true;
		}
		if(GetComponent<GoonCont>()){
			GetComponent<GoonCont>().agr = true;
			// The Goon staggers on roll <= 50, 51 chances in 101, and not in the middle of an
			// attack.
			if(roll<=50&&!GetComponent<GoonCont>().attack&&stagger){
				GetComponent<GoonCont>().DamageTaken = true;
				hero.GetComponent<GuneyController>().play(GetComponent<GoonCont>().dmgTakenSound);
				float side = hero.transform.position.x-transform.position.x;
				if(side>0) {
					GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0.0f);
				}
				if(side<0) {
					GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0.0f);
				}
			}
		}
		// Like the Treantaur, Katsuro is only staggered here, which needs its cooldown flag and a
		// roll below 55, 55 chances in 101.
		if(GetComponent<KatsuroCont>()&&GetComponent<KatsuroCont>().cooldown&&roll<55&&stagger){
			GetComponent<KatsuroCont>().DamageTaken = true;
			hero.GetComponent<GuneyController>().play(GetComponent<KatsuroCont>().dmgTakenSound);
			float side = hero.transform.position.x-transform.position.x;
			if(side>0) {
					GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0.0f);
			}
			if(side<0) {
				GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0.0f);
			}
		}
		if(GetComponent<SorceressCont>()){
			GetComponent<SorceressCont>().agr = true;
		}
		if(GetComponent<BatriderCont>()){
			if(!GetComponent<BatriderCont>().agr){
				GetComponent<BatriderCont>().start();
			}
		}
		if(GetComponent<stoneGolemCont>()){
			GetComponent<stoneGolemCont>().agr = true;
			// The stone golem staggers 40 times in 101 and plays no hurt sound.
			if(stagger&&roll<40){
				GetComponent<stoneGolemCont>().DamageTaken = true;
				float side = hero.transform.position.x-transform.position.x;
				if(side>0) {
					GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0.0f);
				}
				if(side<0) {
					GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0.0f);
				}
			}
		}
		if(GetComponent<ScoutCont>()){
			if(!GetComponent<ScoutCont>().agr){
				GetComponent<ScoutCont>().start();
			}
			// The scout is not staggered while dashing.
			if(stagger&&!GetComponent<ScoutCont>().dash){
				GetComponent<ScoutCont>().DamageTaken = true;
				hero.GetComponent<GuneyController>().play(GetComponent<ScoutCont>().dmgTakenSound);
				float side = hero.transform.position.x-transform.position.x;
				if(side>0) {
					GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0.0f);
				}
				if(side<0) {
					GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0.0f);
				}
			}
		}
		if(GetComponent<archmageCont>()){
			// On first aggro the archmage also gets cooldown set, which satisfies the stagger
			// check below in the same call.
			if(!GetComponent<archmageCont>().agr){
				GetComponent<archmageCont>().agr = true;
				GetComponent<archmageCont>().cooldown = true;
			}
			if(stagger&&GetComponent<archmageCont>().cooldown){
				GetComponent<archmageCont>().DamageTaken = true;
				hero.GetComponent<GuneyController>().play(GetComponent<archmageCont>().dmgTakenSound);
				float side = hero.transform.position.x-transform.position.x;
				if(side>0) {
					GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0.0f);
				}
				if(side<0) {
					GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0.0f);
				}
			}
		}
		// alchCont only has agr and cooldown set on first aggro. It has no stagger here.
		if(GetComponent<alchCont>()&&!GetComponent<alchCont>().agr){
			GetComponent<alchCont>().agr = true;
			GetComponent<alchCont>().cooldown = true;
		}
		if(GetComponent<SorcererCont>()&&!GetComponent<SorcererCont>().agr){
			GetComponent<SorcererCont>().start();
		}
		if(GetComponent<KnightCont>()){
			if(!GetComponent<KnightCont>().agr){
				GetComponent<KnightCont>().start();
			}
			// The knight, archdemon and shooter cannot be staggered during any of their attacks;
			// otherwise they stagger 40 times in 101.
			if(!GetComponent<KnightCont>().attack_1&&!GetComponent<KnightCont>().attack_2&&!GetComponent<KnightCont>().attack_3&&roll<40&&stagger){
				GetComponent<KnightCont>().DamageTaken = true;
				hero.GetComponent<GuneyController>().play(GetComponent<KnightCont>().dmgTakenSound);
				float side = hero.transform.position.x-transform.position.x;
				if(side>0) {
					GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0.0f);
				}
				if(side<0) {
					GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0.0f);
				}
			}
		}
		// MechoTrioCont plays RobotDmgTaken and staggers 35 times in 101 while its cooldown flag
		// is set. It is never started here.
		if(GetComponent<MechoTrioCont>()&&GetComponent<MechoTrioCont>().cooldown&&roll<35&&stagger){
			GetComponent<MechoTrioCont>().DamageTaken = true;
			hero.GetComponent<GuneyController>().play(GetComponent<MechoTrioCont>().RobotDmgTaken);
			float side = hero.transform.position.x-transform.position.x;
			if(side>0) {
					GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0.0f);
			}
			if(side<0) {
				GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0.0f);
			}
		}
		if(GetComponent<archdemonCont>()){
			if(!GetComponent<archdemonCont>().agr){
				GetComponent<archdemonCont>().start();
			}
			if(!GetComponent<archdemonCont>().attack_1&&!GetComponent<archdemonCont>().attack_2&&!GetComponent<archdemonCont>().attack_3&&roll<40&&stagger){
				GetComponent<archdemonCont>().DamageTaken = true;
				hero.GetComponent<GuneyController>().play(GetComponent<archdemonCont>().dmgTakenSound);
				float side = hero.transform.position.x-transform.position.x;
				if(side>0) {
					GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0.0f);
				}
				if(side<0) {
					GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0.0f);
				}
			}
		}
		if(GetComponent<ShooterCont>()){
			if(!GetComponent<ShooterCont>().agr){
				GetComponent<ShooterCont>().start();
			}
			if(!GetComponent<ShooterCont>().attack_1&&!GetComponent<ShooterCont>().attack_2&&roll<40&&stagger){
				GetComponent<ShooterCont>().DamageTaken = true;
				hero.GetComponent<GuneyController>().play(GetComponent<ShooterCont>().dmgTakenSound);
				float side = hero.transform.position.x-transform.position.x;
				if(side>0) {
					GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0.0f);
				}
				if(side<0) {
					GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0.0f);
				}
			}
		}
		// DariusGolemCont staggers 40 times in 101 while its cooldown flag is set. It is not
		// started here.
		if(GetComponent<DariusGolemCont>()&&GetComponent<DariusGolemCont>().cooldown&&roll<40&&stagger){
			GetComponent<DariusGolemCont>().DamageTaken = true;
			hero.GetComponent<GuneyController>().play(GetComponent<DariusGolemCont>().dmgTakenSound);
			float side = hero.transform.position.x-transform.position.x;
			if(side>0) {
					GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0.0f);
			}
			if(side<0) {
				GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0.0f);
			}
		}
		if(GetComponent<spearCont>()){
			if(!GetComponent<spearCont>().agr){
				GetComponent<spearCont>().start();
			}
			// The spearman staggers on every staggering hit except during a dash.
			if(!GetComponent<spearCont>().dash&&stagger){
				GetComponent<spearCont>().DamageTaken = true;
				hero.GetComponent<GuneyController>().play(GetComponent<spearCont>().dmgTakenSound);
				float side = hero.transform.position.x-transform.position.x;
				if(side>0) {
					GetComponent<Rigidbody2D>().velocity = new Vector2(-EnemyDamageTakenSpeed, 0.0f);
				}
				if(side<0) {
					GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyDamageTakenSpeed, 0.0f);
				}
			}
		}
	}
	
	/// <summary>
	/// Resets poisonTicks but not poisonTimer. A poison applied partway through a tick therefore
	/// keeps the time already counted toward the next tick.
	/// </summary>
	void poison(){
		poisoned = true;
		poisonTicks = 0;
	}
	/// <summary>
	/// speedPercent is the percentage of startSpeed to keep. For example, 70 with a startSpeed of 4
	/// gives 2.8, and 100 restores the original speed.
	/// </summary>
	void speedChange(float speedPercent){
		// Writes the same fields Start reads, for the same controller set. If several controllers
		// share this object, each gets the same scaled startSpeed.
		if(GetComponent<crocoCont>()){
			GetComponent<crocoCont>().agrSpeed =  startSpeed/100*speedPercent;
		}
		if(GetComponent<spikedCont>()){
			GetComponent<spikedCont>().agrSpeed =  startSpeed/100*speedPercent;
		}
		if(GetComponent<livRoseCont>()){
			GetComponent<livRoseCont>().agrSpeed =  startSpeed/100*speedPercent;
		}
		if(GetComponent<boarCont>()){
			GetComponent<boarCont>().agrSpeed =  startSpeed/100*speedPercent;
		}
		if(GetComponent<TreantaurController>()){
			GetComponent<TreantaurController>().walkSpeed =  startSpeed/100*speedPercent;
		}
		if(GetComponent<swordCont>()){
			GetComponent<swordCont>().agrSpeed =  startSpeed/100*speedPercent;
		}
		if(GetComponent<dogDemonCont>()){
			GetComponent<dogDemonCont>().agrSpeed =  startSpeed/100*speedPercent;
		}
		if(GetComponent<magCont>()){
			GetComponent<magCont>().agrSpeed =  startSpeed/100*speedPercent;
		}
		
		if(GetComponent<SoaringCont>()){
			GetComponent<SoaringCont>().moveObjSpeed =  startSpeed/100*speedPercent;
		}
		if(GetComponent<morayCont>()){
			GetComponent<morayCont>().moveObjSpeed =  startSpeed/100*speedPercent;
		}
		if(GetComponent<GoonCont>()){
			GetComponent<GoonCont>().agrSpeed =  startSpeed/100*speedPercent;
		}
		if(GetComponent<KatsuroCont>()){
			GetComponent<KatsuroCont>().runSpeed =  startSpeed/100*speedPercent;
		}
		
		if(GetComponent<stoneGolemCont>()){
			GetComponent<stoneGolemCont>().agrSpeed =  startSpeed/100*speedPercent;
		}
		if(GetComponent<ScoutCont>()){
			GetComponent<ScoutCont>().agrSpeed =  startSpeed/100*speedPercent;
		}
		if(GetComponent<archmageCont>()){
			GetComponent<archmageCont>().agrSpeed =  startSpeed/100*speedPercent;
		}
		if(GetComponent<KnightCont>()){
			GetComponent<KnightCont>().agrSpeed =  startSpeed/100*speedPercent;
		}
		if(GetComponent<SorcererCont>()){
			GetComponent<SorcererCont>().moveObjSpeed =  startSpeed/100*speedPercent;
		}
		if(GetComponent<archdemonCont>()){
			GetComponent<archdemonCont>().agrSpeed =  startSpeed/100*speedPercent;
		}
		if(GetComponent<ShooterCont>()){
			GetComponent<ShooterCont>().agrSpeed =  startSpeed/100*speedPercent;
		}
		if(GetComponent<DariusGolemCont>()){
			GetComponent<DariusGolemCont>().runSpeed =  startSpeed/100*speedPercent;
		}
		if(GetComponent<spearCont>()){
			GetComponent<spearCont>().agrSpeed =  startSpeed/100*speedPercent;
		}
        if (GetComponent<MovingEnemy>())
        {
            GetComponent<MovingEnemy>().speed = startSpeed / 100 * speedPercent;
        }
	}
}
