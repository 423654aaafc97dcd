/*
 * Applies hazard damage to the player object held in Guney: enemy missiles, explosive missiles,
 * floor spikes, ceiling spikes and barriers. Each damaging hit goes through the GuneyController
 * and GuneyStats components on that object. It lowers health, spawns a floating damage Text at
 * textSpawn, gives the Rigidbody2D a knockback velocity and plays a hurt sound. Missile and spike
 * hits are checked on every physics step of an overlap, so they share a gate of four
 * GuneyController flags and then set DamageTaken, which closes the gate for later steps. The
 * barrier hit runs only on entry and uses a smaller gate.
 */
using UnityEngine;
using UnityEngine.UI;

public class DamageTaken : MonoBehaviour
{
    /// <summary>
    /// Player object this script acts on; every branch reads GuneyController from it and most also
    /// read GuneyStats and Rigidbody2D, so it must be assigned before any trigger fires.
    /// </summary>
    public GameObject Guney;
    /// <summary>
    /// Unity calls this on each physics step while another 2D collider overlaps this trigger, so a
    /// branch could match many times during one contact; the flag gate at the head of each branch
    /// is what stops a repeat hit.
    /// </summary>
    private void OnTriggerStay2D(Collider2D col)
    {
        // Non-explosive enemy missile. The Arrow component is read right after the tag test, so
        // any object tagged EnemyMissile must carry Arrow. All four flags must be false:
        // DamageTaken, Dead, DamageTakenCooldown and UnDamage.
        if (col.tag == "EnemyMissile" && col.GetComponent<Arrow>().type != Arrow.Type.Explosive && Guney.GetComponent<GuneyController>().DamageTaken == false && Guney.GetComponent<GuneyController>().Dead == false
            && Guney.GetComponent<GuneyController>().DamageTakenCooldown == false && Guney.GetComponent<GuneyController>().UnDamage == false)
        {
            // The damage label is spawned before the damage type is checked; if damageType is
            // neither physical nor fire, health is untouched and the label keeps whatever text the
            // prefab has.
            Text damageText = Instantiate(Guney.GetComponent<GuneyController>().text, Guney.GetComponent<GuneyController>().textSpawn.transform.position, Quaternion.identity, Guney.GetComponent<GuneyController>().textSpawn.transform.parent);
            if (col.GetComponent<Arrow>().damageType == Arrow.DamageType.physical)
            {
                // damagePercent is a percentage of the damageResist stat: damagePercent 200 with
                // damageResist 30 removes 2 × 30 = 60 health. The label repeats the same
                // expression rounded to an int, so it shows -60.
                Guney.GetComponent<GuneyStats>().health -= (col.GetComponent<Arrow>().damagePercent / 100) * Guney.GetComponent<GuneyStats>().damageResist;
                damageText.text = "-" + Mathf.RoundToInt(((col.GetComponent<Arrow>().damagePercent / 100) * Guney.GetComponent<GuneyStats>().damageResist));
            }
            if (col.GetComponent<Arrow>().damageType == Arrow.DamageType.fire)
            {
                // Fire missiles use the same percentage rule but scale magicResist instead of
                // damageResist.
                Guney.GetComponent<GuneyStats>().health -= (col.GetComponent<Arrow>().damagePercent / 100) * Guney.GetComponent<GuneyStats>().magicResist;
                damageText.text = "-" + Mathf.RoundToInt(((col.GetComponent<Arrow>().damagePercent / 100) * Guney.GetComponent<GuneyStats>().magicResist));
            }
            // Zero or positive means the player is right of the missile or level with it, so the
            // push goes right. The Arrow's textXPosition and textYPosition serve as the knockback
            // velocity: with 30 and 20 the player gets (30, 20) on the right side and (-30, 20) on
            // the left.
            float Difference = Guney.transform.position.x - col.transform.position.x;
            if (Difference >= 0)
            {
                Guney.GetComponent<Rigidbody2D>().velocity = new Vector2(col.GetComponent<Arrow>().textXPosition, col.GetComponent<Arrow>().textYPosition);
            }
            if (Difference < 0)
            {
                Guney.GetComponent<Rigidbody2D>().velocity = new Vector2(-col.GetComponent<Arrow>().textXPosition, col.GetComponent<Arrow>().textYPosition);
            }

            // Closes the gate, so later physics steps of this overlap skip all missile and spike
            // branches while this flag stays true.
            Guney.GetComponent<GuneyController>().DamageTaken = true;
            // Random.Range with int arguments excludes the upper bound, so this yields 1, 2 or 3
            // and exactly one of the three hurt sounds plays.
            int randomSound = Random.Range(1, 4);

            if (randomSound == 1)
            {
                Guney.GetComponent<GuneyController>().play(Guney.GetComponent<GuneyController>().damageTakenSound_1);
            }
            if (randomSound == 2)
            {
                Guney.GetComponent<GuneyController>().play(Guney.GetComponent<GuneyController>().damageTakenSound_2);
            }
            if (randomSound == 3)
            {
                Guney.GetComponent<GuneyController>().play(Guney.GetComponent<GuneyController>().damageTakenSound_3);
            }
            // Debuffs are skipped while Immun is true. Each debuff block calls debuffOff, copies
            // its own values and debuffTime from the missile, and spawns its floating label 1.75
            // units above textSpawn so it sits above the damage number. It then fills both status
            // texts. If one missile has several debuff flags, the blocks run in the order poison,
            // cursed, weakness, shackling, and each later one overwrites debuffTime and the status
            // texts.
            if (col.GetComponent<Arrow>().poison && Guney.GetComponent<GuneyStats>().Immun == false)
            {
                Guney.GetComponent<GuneyStats>().debuffOff();
                Guney.GetComponent<GuneyStats>().poisonDamagePercent = col.GetComponent<Arrow>().poisonDamagePercent;
                Guney.GetComponent<GuneyStats>().debuffTime = col.GetComponent<Arrow>().debuffDuration;
                Guney.GetComponent<GuneyStats>().poison = true;
                Instantiate(Guney.GetComponent<GuneyStats>().poisonText, new Vector2(Guney.GetComponent<GuneyController>().textSpawn.transform.position.x, Guney.GetComponent<GuneyController>().textSpawn.transform.position.y + 1.75f), 
                    Quaternion.identity, Guney.GetComponent<GuneyController>().textSpawn.transform.parent);
                // Status texts follow the device language: Russian systems get the Russian strings
                // and every other language gets the English ones.
                if (Application.systemLanguage != SystemLanguage.Russian)
                {
                    Guney.GetComponent<GuneyStats>().debuffTextStatus.text = "Poisoned";
                    Guney.GetComponent<GuneyStats>().debuffStatusText.text = "Poison";
                }
                if (Application.systemLanguage == SystemLanguage.Russian)
                {
                    Guney.GetComponent<GuneyStats>().debuffTextStatus.text = "Отравлен";
                    Guney.GetComponent<GuneyStats>().debuffStatusText.text = "Яд";
                }
                // The status panel is shown only after both of its texts are filled.
                Guney.GetComponent<GuneyStats>().debuffStatus.SetActive(true);

            }
            // A curse copies the missile's cursedManaBurnPercent to the stats, where the other
            // debuffs copy a damage or weakness value.
            if (col.GetComponent<Arrow>().cursed && Guney.GetComponent<GuneyStats>().Immun == false)
            {
                Guney.GetComponent<GuneyStats>().debuffOff();
                Guney.GetComponent<GuneyStats>().cursedManaBurnPercent = col.GetComponent<Arrow>().cursedManaBurnPercent;
                Guney.GetComponent<GuneyStats>().debuffTime = col.GetComponent<Arrow>().debuffDuration;
                Guney.GetComponent<GuneyStats>().cursed = true;
                Instantiate(Guney.GetComponent<GuneyStats>().cursedText, new Vector2(Guney.GetComponent<GuneyController>().textSpawn.transform.position.x, Guney.GetComponent<GuneyController>().textSpawn.transform.position.y + 1.75f),
                    Quaternion.identity, Guney.GetComponent<GuneyController>().textSpawn.transform.parent);
                if (Application.systemLanguage != SystemLanguage.Russian)
                {
                    Guney.GetComponent<GuneyStats>().debuffTextStatus.text = "Cursed";
                    Guney.GetComponent<GuneyStats>().debuffStatusText.text = "Cursed";
                }
                if (Application.systemLanguage == SystemLanguage.Russian)
                {
                    Guney.GetComponent<GuneyStats>().debuffTextStatus.text = "Проклят";
                    Guney.GetComponent<GuneyStats>().debuffStatusText.text = "Проклят";
                }
                Guney.GetComponent<GuneyStats>().debuffStatus.SetActive(true);
            }
            // Weakness copies weaknessPercent. It is the only debuff here that also calls the stat
            // update methods.
            if (col.GetComponent<Arrow>().weakness && Guney.GetComponent<GuneyStats>().Immun == false)
            {
                Guney.GetComponent<GuneyStats>().debuffOff();
                Guney.GetComponent<GuneyStats>().weaknessPercent = col.GetComponent<Arrow>().weaknessPercent;
                Guney.GetComponent<GuneyStats>().debuffTime = col.GetComponent<Arrow>().debuffDuration;
                Guney.GetComponent<GuneyStats>().weakness = true;
                Instantiate(Guney.GetComponent<GuneyStats>().weaknessText, new Vector2(Guney.GetComponent<GuneyController>().textSpawn.transform.position.x, Guney.GetComponent<GuneyController>().textSpawn.transform.position.y + 1.75f),
                    Quaternion.identity, Guney.GetComponent<GuneyController>().textSpawn.transform.parent);
                if (Application.systemLanguage != SystemLanguage.Russian)
                {
                    Guney.GetComponent<GuneyStats>().debuffTextStatus.text = "Weakness";
                    Guney.GetComponent<GuneyStats>().debuffStatusText.text = "Weak";
                }
                if (Application.systemLanguage == SystemLanguage.Russian)
                {
                    Guney.GetComponent<GuneyStats>().debuffTextStatus.text = "Ослаблен";
                    Guney.GetComponent<GuneyStats>().debuffStatusText.text = "Слаб";
                }
                Guney.GetComponent<GuneyStats>().debuffStatus.SetActive(true);
                // With zero arguments these calls make the stat totals take the new weakness flag
                // into account.
                Guney.GetComponent<GuneyStats>().damageUpd(0, 0, 0);
                Guney.GetComponent<GuneyStats>().armorUpd(0, 0, 0);
                Guney.GetComponent<GuneyStats>().magResUpd(0, 0, 0);
            }
            // Unlike the other debuffs, shackling changes a GuneyController value rather than only
            // GuneyStats fields: a speed of 10 becomes 5.
            if (col.GetComponent<Arrow>().shackling && Guney.GetComponent<GuneyStats>().Immun == false)
            {
                Guney.GetComponent<GuneyStats>().debuffOff();
                // Halving happens once per shackling hit and runs after debuffOff, which doubles the
                // speed back first, so a second shackle while shackled does not compound.
                Guney.GetComponent<GuneyController>().speed = (Guney.GetComponent<GuneyController>().speed / 2);
                Guney.GetComponent<GuneyStats>().debuffTime = col.GetComponent<Arrow>().debuffDuration;
                Guney.GetComponent<GuneyStats>().shackling = true;
                Instantiate(Guney.GetComponent<GuneyStats>().shacklingText, new Vector2(Guney.GetComponent<GuneyController>().textSpawn.transform.position.x, Guney.GetComponent<GuneyController>().textSpawn.transform.position.y + 1.75f),
                    Quaternion.identity, Guney.GetComponent<GuneyController>().textSpawn.transform.parent);
                if (Application.systemLanguage != SystemLanguage.Russian)
                {
                    Guney.GetComponent<GuneyStats>().debuffTextStatus.text = "Shackling";
                    Guney.GetComponent<GuneyStats>().debuffStatusText.text = "Shackling";
                }
                if (Application.systemLanguage == SystemLanguage.Russian)
                {
                    Guney.GetComponent<GuneyStats>().debuffTextStatus.text = "Скован";
                    Guney.GetComponent<GuneyStats>().debuffStatusText.text = "Скован";
                }
                Guney.GetComponent<GuneyStats>().debuffStatus.SetActive(true);
            }
            // The missile's own damageSound plays on top of the random hurt sound.
            Guney.GetComponent<GuneyController>().play(col.GetComponent<Arrow>().damageSound);
            // Only Simple and onlyEnemyes missiles are removed through Destr after a hit. Other
            // non-explosive types stay in the scene and can hit again on a later step once the
            // flags allow it.
            if (col.GetComponent<Arrow>().type == Arrow.Type.Simple || col.GetComponent<Arrow>().type == Arrow.Type.onlyEnemyes)
            {
                col.GetComponent<Arrow>().Destr();
            }
        }
        // Explosive missiles do no damage here and do not set DamageTaken. They spawn
        // ExplosiveEffect at the missile's position and remove the missile. The effect is parented
        // under the parent of destrEffect, reached through nextRoomObjects, so nextRoomObjects
        // must carry ObjectDestroyed with destrEffect set.
        if (col.tag == "EnemyMissile" && col.GetComponent<Arrow>().type == Arrow.Type.Explosive && Guney.GetComponent<GuneyController>().DamageTaken == false && Guney.GetComponent<GuneyController>().Dead == false
            && Guney.GetComponent<GuneyController>().DamageTakenCooldown == false && Guney.GetComponent<GuneyController>().UnDamage == false)
        {
            GameObject Effect = Instantiate(col.GetComponent<Arrow>().ExplosiveEffect, col.transform.position, Quaternion.identity,
                            Guney.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            // The spawned effect must carry an Arrow component, which is given the player
            // reference here.
            Effect.GetComponent<Arrow>().Guney = Guney;
            col.GetComponent<Arrow>().Destr();
        }
        // Floor spikes use ObjectDestroyed.LifeTime as their damage percentage and scale
        // damageResist like a physical missile: LifeTime 100 with damageResist 30 removes 30
        // health.
        if (col.tag == "Spikes" && Guney.GetComponent<GuneyController>().DamageTaken == false && Guney.GetComponent<GuneyController>().Dead == false && Guney.GetComponent<GuneyController>().DamageTakenCooldown == false
            && Guney.GetComponent<GuneyController>().UnDamage == false && Guney.GetComponent<GuneyController>().DamageTakenCooldown == false)
        {
            Guney.GetComponent<GuneyStats>().health -= (col.GetComponent<ObjectDestroyed>().LifeTime / 100) * Guney.GetComponent<GuneyStats>().damageResist;
            Text damageText = Instantiate(Guney.GetComponent<GuneyController>().text, Guney.GetComponent<GuneyController>().textSpawn.transform.position, Quaternion.identity, Guney.GetComponent<GuneyController>().textSpawn.transform.parent);
            damageText.text = "-" + Mathf.RoundToInt(((col.GetComponent<ObjectDestroyed>().LifeTime / 100) * Guney.GetComponent<GuneyStats>().damageResist));
            // Knockback follows the player's facing, not position: a player facing right is thrown
            // left at (-60, 40), otherwise right at (60, 40).
            if (Guney.GetComponent<GuneyController>().rotateRight == true)
            {
                Guney.GetComponent<Rigidbody2D>().velocity = new Vector2(-60, 40);
            }
            if (Guney.GetComponent<GuneyController>().rotateRight == false)
            {
                Guney.GetComponent<Rigidbody2D>().velocity = new Vector2(60, 40);
            }
            // A spike hit plays two sounds, the spike's own spikesSound and one random hurt sound.
            Guney.GetComponent<GuneyController>().play(col.GetComponent<ObjectDestroyed>().spikesSound);
            int randomSound = Random.Range(1, 4);

            if (randomSound == 1)
            {
                Guney.GetComponent<GuneyController>().play(Guney.GetComponent<GuneyController>().damageTakenSound_1);
            }
            if (randomSound == 2)
            {
                Guney.GetComponent<GuneyController>().play(Guney.GetComponent<GuneyController>().damageTakenSound_2);
            }
            if (randomSound == 3)
            {
                Guney.GetComponent<GuneyController>().play(Guney.GetComponent<GuneyController>().damageTakenSound_3);
            }
            Guney.GetComponent<GuneyController>().DamageTaken = true;
            // DTC is set negative on a spike hit to lengthen the timer that clears DamageTaken.
            Guney.GetComponent<GuneyController>().DTC = -0.25f;
        }
        // Ceiling spikes read their damage percentage from CeilingSpikes.damage and are removed
        // through destr after one hit, while floor spikes stay in place.
        if (col.tag == "CeilingSpikes" && Guney.GetComponent<GuneyController>().DamageTaken == false && Guney.GetComponent<GuneyController>().Dead == false && Guney.GetComponent<GuneyController>().DamageTakenCooldown == false
            && Guney.GetComponent<GuneyController>().UnDamage == false && Guney.GetComponent<GuneyController>().DamageTakenCooldown == false)
        {
            Guney.GetComponent<GuneyStats>().health -= (col.GetComponent<CeilingSpikes>().damage / 100) * Guney.GetComponent<GuneyStats>().damageResist;
            Text damageText = Instantiate(Guney.GetComponent<GuneyController>().text, Guney.GetComponent<GuneyController>().textSpawn.transform.position, Quaternion.identity, Guney.GetComponent<GuneyController>().textSpawn.transform.parent);
            damageText.text = "-" + Mathf.RoundToInt(((col.GetComponent<CeilingSpikes>().damage / 100) * Guney.GetComponent<GuneyStats>().damageResist));
            // Push direction comes from position, as for missiles, but uses the fixed velocity
            // (±60, 20), a lower lift than the floor spikes' 40.
            float Difference = Guney.transform.position.x - col.transform.position.x;
            if (Difference < 0)
            {
                Guney.GetComponent<Rigidbody2D>().velocity = new Vector2(-60, 20);
            }
            if (Difference >= 0)
            {
                Guney.GetComponent<Rigidbody2D>().velocity = new Vector2(60, 20);
            }
            int randomSound = Random.Range(1, 4);

            if (randomSound == 1)
            {
                Guney.GetComponent<GuneyController>().play(Guney.GetComponent<GuneyController>().damageTakenSound_1);
            }
            if (randomSound == 2)
            {
                Guney.GetComponent<GuneyController>().play(Guney.GetComponent<GuneyController>().damageTakenSound_2);
            }
            if (randomSound == 3)
            {
                Guney.GetComponent<GuneyController>().play(Guney.GetComponent<GuneyController>().damageTakenSound_3);
            }
            col.GetComponent<CeilingSpikes>().destr();
            Guney.GetComponent<GuneyController>().DamageTaken = true;
        }
    }
    /// <summary>
    /// Barriers are handled on entry only, so one crossing deals one hit. This gate ignores
    /// DamageTaken and DamageTakenCooldown, so a barrier still hits during the hurt state, and
    /// SkillPassTheBarrier lets the player cross unharmed.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Barrier" && Guney.GetComponent<GuneyController>().Dead == false && Guney.GetComponent<GuneyController>().SkillPassTheBarrier == false && Guney.GetComponent<GuneyController>().UnDamage == false)
        {
            // A fixed 50 damage, not scaled by any resistance stat.
            Guney.GetComponent<GuneyStats>().health -= 50;
            Text damageText = Instantiate(Guney.GetComponent<GuneyController>().text, Guney.GetComponent<GuneyController>().textSpawn.transform.position, Quaternion.identity, Guney.GetComponent<GuneyController>().textSpawn.transform.parent);
            damageText.text = "-" + 50;
            // The push direction follows the barrier's TimerOn flag, not the player's position:
            // false throws the player left and true throws them right.
            if (col.GetComponent<ObjectDestroyed>().TimerOn == false)
            {
                Guney.GetComponent<Rigidbody2D>().velocity = new Vector2(-60, 40);
            }
            if (col.GetComponent<ObjectDestroyed>().TimerOn == true)
            {
                Guney.GetComponent<Rigidbody2D>().velocity = new Vector2(60, 40);
            }
            int randomSound = Random.Range(1, 4);

            if (randomSound == 1)
            {
                Guney.GetComponent<GuneyController>().play(Guney.GetComponent<GuneyController>().damageTakenSound_1);
            }
            if (randomSound == 2)
            {
                Guney.GetComponent<GuneyController>().play(Guney.GetComponent<GuneyController>().damageTakenSound_2);
            }
            if (randomSound == 3)
            {
                Guney.GetComponent<GuneyController>().play(Guney.GetComponent<GuneyController>().damageTakenSound_3);
            }
            Guney.GetComponent<GuneyController>().DamageTaken = true;
        }
    }
}
