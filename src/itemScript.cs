/*
 * Handles one inventory slot and applies its effect to the GuneyStats and GuneyController
 * components on the Guney object. Start unlocks the slot when PlayerPrefs holds 1 under itemName +
 * "Open" or isOpen is already set, and then restores the saved count. useItem branches on
 * itemType: health or mana restore, a timed buff, a cure for one debuff each, or a teleport that
 * saves a destination and starts the transition. Every branch except teleport plays potionUse,
 * refreshes stats, decrements number and calls Upd, which rewrites the count label and decides
 * whether UseButton can be pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class itemScript : MonoBehaviour
{
    public GameObject Guney;
    public string itemName;
    /// <summary>
    /// Each value selects one branch in useItem; Unused matches none, so using it does nothing.
    /// </summary>
    public enum ItemType { healPotion, manaPotion, buffPotion, antipoison, anticurse, antiweakness, antishakling, teleport, Unused}
    public ItemType itemType;
    [Header("Passive")]
    public Button ButtonInEnquipment;
    public Image Icon;
    public Image LockIcon;
    public Button UseButton;
    public bool isOpen;
    /// <summary>
    /// Owned count. Start restores it from PlayerPrefs, useItem lowers it and ShopScript raises or
    /// lowers it.
    /// </summary>
    public int number = 0;
    public Text TextOfNumber;

    [Header("Restore")]
    public float healing;
    public float restoreMana;
    /// <summary>
    /// When true, a health or mana potion fills up to the maximum and ignores healing or
    /// restoreMana.
    /// </summary>
    public bool allRestore;

    [Header("Buff var")]
    public float buffDamage;
    public float buffArmor;
    public float buffMagResist;
    public float buffManaRegen;
    public float buffTime;
    public Text buffTextStatus;
    public string buffTextRU;
    public string buffTextENG;

    public GameObject savePoint;
    public GameObject loadScreen;
    /// <summary>
    /// The destination scene and point are written into the save point and into the PlayerPrefs
    /// keys LoadScene and LoadPosition when a teleport is used.
    /// </summary>
    public int sceneNumber;
    public int pointNumber;
    public AudioClip potionUse;

    public GameObject GuneyMenu;
    public GameObject telepObj;
    void Start()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a slot that was never saved opens
        // only through its Inspector isOpen value.
        if(PlayerPrefs.GetInt(itemName + "Open") == 1 || isOpen == true)
        {
            open();
            // The HasKey check keeps the serialized starting count when nothing has been saved.
            if (PlayerPrefs.HasKey(itemName + "Number"))
            {
                number = PlayerPrefs.GetInt(itemName + "Number");
            }
        }
    }
    /// <summary>
    /// Unlocks the slot's UI: it enables the inventory button, shows the icon and count, and hides
    /// the lock.
    /// </summary>
    public void open()
    {
        ButtonInEnquipment.interactable = true;
        Icon.gameObject.SetActive(true);
        LockIcon.gameObject.SetActive(false);
        TextOfNumber.gameObject.SetActive(true);
        isOpen = true;
    }
    public void useItem()
    {
        // Worked example for a partial heal: health 80, maxHealth 100 and healing 30 give 110,
        // which is capped to 100.
        if(itemType == ItemType.healPotion && Guney.GetComponent<GuneyStats>().health < Guney.GetComponent<GuneyStats>().maxHealth)
        {
            if (!allRestore)
            {
                Guney.GetComponent<GuneyStats>().health = Guney.GetComponent<GuneyStats>().health + healing;
                if (Guney.GetComponent<GuneyStats>().health > Guney.GetComponent<GuneyStats>().maxHealth)
                {
                    Guney.GetComponent<GuneyStats>().health = Guney.GetComponent<GuneyStats>().maxHealth;
                }
            }
            if (allRestore)
            {
                Guney.GetComponent<GuneyStats>().health = Guney.GetComponent<GuneyStats>().maxHealth;
            }
            Guney.GetComponent<GuneyController>().play(potionUse);
            Guney.GetComponent<GuneyStats>().UpdateStats();
            number = number - 1;
            Upd();
        }

        // The mana potion mirrors the heal branch, using mana, maxMana and restoreMana.
        if(itemType == ItemType.manaPotion && Guney.GetComponent<GuneyStats>().mana < Guney.GetComponent<GuneyStats>().maxMana)
        {
            if (!allRestore)
            {
                Guney.GetComponent<GuneyStats>().mana = Guney.GetComponent<GuneyStats>().mana + restoreMana;
                if (Guney.GetComponent<GuneyStats>().mana > Guney.GetComponent<GuneyStats>().maxMana)
                {
                    Guney.GetComponent<GuneyStats>().mana = Guney.GetComponent<GuneyStats>().maxMana;
                }
            }
            if (allRestore)
            {
                Guney.GetComponent<GuneyStats>().mana = Guney.GetComponent<GuneyStats>().maxMana;
            }
            Guney.GetComponent<GuneyController>().play(potionUse);
            Guney.GetComponent<GuneyStats>().UpdateStats();
            number = number - 1;
            Upd();
        }

        // Unlike the restore and cure branches, a buff potion has no precondition and is consumed
        // on every use.
        if (itemType == ItemType.buffPotion)
        {
            // buffOff is called first when a buff is already active, before the new amounts are
            // added.
            if (Guney.GetComponent<GuneyStats>().buff == true)
            {
                Guney.GetComponent<GuneyStats>().buffOff();
            }
            // Buff amounts are passed as the second argument of damageUpd, armorUpd and magResUpd,
            // and mana regeneration is added directly. Every amount is also stored on GuneyStats,
            // together with buffTime.
            Guney.GetComponent<GuneyStats>().damageUpd(0, buffDamage, 0);
            Guney.GetComponent<GuneyStats>().armorUpd(0, buffArmor, 0);
            Guney.GetComponent<GuneyStats>().magResUpd(0, buffMagResist, 0);
            Guney.GetComponent<GuneyStats>().manaRegen = Guney.GetComponent<GuneyStats>().manaRegen + buffManaRegen;
            Guney.GetComponent<GuneyStats>().buffDamage = buffDamage;
            Guney.GetComponent<GuneyStats>().buffArmor = buffArmor;
            Guney.GetComponent<GuneyStats>().buffMagResist = buffMagResist;
            Guney.GetComponent<GuneyStats>().buffManaRegen = buffManaRegen;
            Guney.GetComponent<GuneyStats>().buffTime = buffTime;
            Guney.GetComponent<GuneyStats>().buff = true;
            Guney.GetComponent<GuneyStats>().buffStatus.SetActive(true);
            if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
            {
                buffTextStatus.text = buffTextRU;
                Guney.GetComponent<GuneyStats>().buffStatusText.text = buffTextRU;
                // With several positive amounts, the last matching check wins: mana regen
                // overrides magic resist, which overrides armor, which overrides damage.
                if (buffDamage > 0)
                {
                    Guney.GetComponent<GuneyStats>().buffStatusText.text = "Атака";
                }
                if (buffArmor > 0)
                {
                    Guney.GetComponent<GuneyStats>().buffStatusText.text = "Защита";
                }
                if (buffMagResist > 0)
                {
                    Guney.GetComponent<GuneyStats>().buffStatusText.text = "Маг. защ.";
                }
                if (buffManaRegen > 0)
                {
                    Guney.GetComponent<GuneyStats>().buffStatusText.text = "Реген. маны";
                }
            }
            else
            {
                // In this branch buffStatusText is written only when at least one amount is
                // positive.
                buffTextStatus.text = buffTextENG;
                if (buffDamage > 0)
                {
                    Guney.GetComponent<GuneyStats>().buffStatusText.text = "Damage";
                }
                if (buffArmor > 0)
                {
                    Guney.GetComponent<GuneyStats>().buffStatusText.text = "Armor";
                }
                if (buffMagResist > 0)
                {
                    Guney.GetComponent<GuneyStats>().buffStatusText.text = "Resist.";
                }
                if (buffManaRegen > 0)
                {
                    Guney.GetComponent<GuneyStats>().buffStatusText.text = "Regen.";
                }
            }
            Guney.GetComponent<GuneyController>().play(potionUse);
            Guney.GetComponent<GuneyStats>().UpdateStats();
            number = number - 1;
            Upd();
        }

        // Each cure is used only while its matching flag (poison, cursed, weakness or shackling)
        // is set, and all four call debuffOff(true).
        if(itemType == ItemType.antipoison && Guney.GetComponent<GuneyStats>().poison)
        {
            Guney.GetComponent<GuneyStats>().debuffOff(true);
            Guney.GetComponent<GuneyController>().play(potionUse);
            Guney.GetComponent<GuneyStats>().UpdateStats();
            number = number - 1;
            Upd();
        }

        if (itemType == ItemType.anticurse && Guney.GetComponent<GuneyStats>().cursed)
        {
            Guney.GetComponent<GuneyStats>().debuffOff(true);
            Guney.GetComponent<GuneyController>().play(potionUse);
            Guney.GetComponent<GuneyStats>().UpdateStats();
            number = number - 1;
            Upd();
        }

        if (itemType == ItemType.antiweakness && Guney.GetComponent<GuneyStats>().weakness)
        {
            Guney.GetComponent<GuneyStats>().debuffOff(true);
            Guney.GetComponent<GuneyController>().play(potionUse);
            Guney.GetComponent<GuneyStats>().UpdateStats();
            number = number - 1;
            Upd();
        }

        if (itemType == ItemType.antishakling && Guney.GetComponent<GuneyStats>().shackling)
        {
            Guney.GetComponent<GuneyStats>().debuffOff(true);
            Guney.GetComponent<GuneyController>().play(potionUse);
            Guney.GetComponent<GuneyStats>().UpdateStats();
            number = number - 1;
            Upd();
        }

        // Teleport writes the destination into the SavePoint and saves it, hides the menu and
        // controls, stops the current action and sets UnDamage. It then records the target in
        // telepScene, activates telepObj and sets teleportaion. The PlayerPrefs keys are the ones
        // loadLocation reads to continue.
        if (itemType == ItemType.teleport)
        {
            savePoint.GetComponent<SavePoint>().pointNumber = pointNumber;
            savePoint.GetComponent<SavePoint>().sceneNumber = sceneNumber;
            savePoint.GetComponent<SavePoint>().save();
            GuneyMenu.SetActive(false);
            Guney.GetComponent<GuneyController>().control.SetActive(false);
            Guney.GetComponent<GuneyController>().ControlOn = false;
            Guney.GetComponent<GuneyController>().stopAction();
            Guney.GetComponent<GuneyController>().UnDamage = true;
            Guney.GetComponent<GuneyController>().telepScene = sceneNumber;
            // Object_1 is hidden only when a MainWeapon is set.
            if (Guney.GetComponent<GuneyStats>().MainWeapon != null)
            {
                Guney.GetComponent<GuneyStats>().MainWeapon.GetComponent<Enquipment>().Object_1.SetActive(false);
            }
            telepObj.SetActive(true);
            Guney.GetComponent<GuneyController>().teleportaion = true;
            PlayerPrefs.SetInt("LoadPosition", pointNumber);
            PlayerPrefs.SetInt("LoadScene", sceneNumber);
        }
    }
    /// <summary>
    /// Refreshes the count label and the enabled state of UseButton from number and itemType.
    /// </summary>
    public void Upd()
    {
        TextOfNumber.text = "" + number;

        // UseButton is optional; without it only the label updates.
        if (UseButton != null)
        {
            if (number > 0 && itemType != ItemType.teleport)
            {
                UseButton.interactable = true;
            }
            // A teleport stays disabled while bossBattle or bossRush is set, even if copies are
            // owned.
            if(number > 0 && itemType == ItemType.teleport)
            {
                if (!Guney.GetComponent<GuneyStats>().bossBattle && !Guney.GetComponent<GuneyStats>().bossRush){
                    UseButton.interactable = true;
                }
                if (Guney.GetComponent<GuneyStats>().bossBattle || Guney.GetComponent<GuneyStats>().bossRush)
                {
                    UseButton.interactable = false;
                }
            }
            // A count of 0 or less always disables the button, whatever the item type.
            if (number <= 0)
            {
                UseButton.interactable = false;
            }
        }
    }
}
