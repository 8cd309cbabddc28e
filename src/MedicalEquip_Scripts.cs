/*
 * Describes one consumable item and applies it to a squad: SquadeUseItem plays the item sound,
 * then folds the item's values into the target's Squade_Warrior stats and clamps each one to its
 * range.
 */
using UnityEngine;
using UnityEngine.UI;

public class MedicalEquip_Scripts : MonoBehaviour {
public string   NameMedicament;

[TextArea]
public string   Descript_Medic;
public int      HealthAdd;
public int      RadiationRemove;
public int      Cost;
public int      Hunger_Remove;
public int      BlowProtect; // Только для костюма
public int      Index_Item;
public int      RadResistHide;


public Sprite   Icon_Medical;
public AudioClip    Sound_Use;


    public void SquadeUseItem(GameObject SquadeUser)
    {
        GameObject.Find("E_SX").GetComponent<AudioSource>().PlayOneShot(Sound_Use); //play item sound
        SquadeUser.GetComponent<Squade_Warrior>().Health += HealthAdd; //add health
        // Health is capped at OldHealth: with Health 80, OldHealth 100 and HealthAdd 50, the sum
        // of 130 is clamped back to 100.
        SquadeUser.GetComponent<Squade_Warrior>().Health = Mathf.Clamp (SquadeUser.GetComponent<Squade_Warrior>().Health, 0, SquadeUser.GetComponent<Squade_Warrior>().OldHealth);// dont more health

        // RadiationRemove is added, not subtracted, so only a negative value lowers radiation, and
        // the result stays within 0 to 100.
        SquadeUser.GetComponent<Squade_Warrior>().Radiation += RadiationRemove; //remuve Radic
        SquadeUser.GetComponent<Squade_Warrior>().Radiation = Mathf.Clamp (SquadeUser.GetComponent<Squade_Warrior>().Radiation, 0, 100);// dont more radiation

        SquadeUser.GetComponent<Squade_Warrior>().Hunger += Hunger_Remove; //remuve Hunger
        SquadeUser.GetComponent<Squade_Warrior>().Hunger = Mathf.Clamp (SquadeUser.GetComponent<Squade_Warrior>().Hunger, 0, 500);// dont more hunger

        // RadResist is overwritten rather than added to, and BlowSave is only switched on here,
        // never off.
        SquadeUser.GetComponent<Squade_Warrior>().RadResist = RadResistHide;
        if (BlowProtect > 0){//Добавление защиты от взрыва
            SquadeUser.GetComponent<Squade_Warrior>().BlowSave = true;
        }

    }
}
