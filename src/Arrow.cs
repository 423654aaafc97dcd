/*
 * A projectile that moves along its own right direction at speed units per second on each physics
 * step. Its damage, text and debuff settings are plain fields for other scripts to read. Destr
 * plays destroySound through Guney's GuneyController when Guney is set, then removes the arrow.
 */
using UnityEngine;

public class Arrow : MonoBehaviour
{
    // СНАРЯД
    public GameObject Guney;
    public enum Type { Simple, Explosive, onlyEnemyes, none }
    public Type type;
    public enum DamageType { physical, fire, ice, lightning, wind, stone, light, dark, pure }
    public DamageType damageType;
    public float damagePercent;
    public float speed;
    public float textXPosition;
    public float textYPosition;
    public bool NoText;
    public bool TextOnEnemy;
    public bool noShield;
    public bool destroyedWeapons;
    public bool explosiveArrow;
    public bool poisonArrow;
    public GameObject ExplosiveEffect;

    [Header("Debuff")]
    public bool poison;
    public bool cursed;
    public bool weakness;
    public bool shackling;
    public float debuffDuration;
    public float poisonDamagePercent;
    public float cursedManaBurnPercent;
    public float weaknessPercent;

    public AudioClip damageSound;
    public AudioClip destroySound;

    void FixedUpdate()
    {
        // Scaling by Time.fixedDeltaTime keeps speed per second; for example, speed 10 at a 0.02 s
        // step moves the arrow 0.2 units.
        transform.position += transform.right * speed * Time.fixedDeltaTime;
    }

    public void Destr()
    {
        if (Guney != null)
        {
            Guney.GetComponent<GuneyController>().play(destroySound);
        }
        Destroy(gameObject);
    }
}
