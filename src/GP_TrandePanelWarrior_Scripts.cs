/*
 * One warrior slot in the trader's ammunition view, whose WarriorMy is assigned by the trader
 * panel's Refresh. Pressing the slot moves the shared Checker marker onto it and shows the
 * warrior's weapon name, icon and stats along with its armour icon. It then makes this warrior the
 * trader panel's Warriorchecket for later weapon and armour purchases.
 */
using UnityEngine;
using UnityEngine.UI;

public class GP_TrandePanelWarrior_Scripts : MonoBehaviour {

    public GameObject WarriorMy;
    public Text t_NameWarriorWeapon;
    public Image i_IconWarriorWeapon;
    public Image I_IconArmore;
    public Slider SliderDamage;
    public Slider SliderAttackSpeed;
    public Slider SliderBulletSpeed;
    public GameObject ArrayallWeapon;
    public GameObject MainTradePanel;
    public GameObject Checker;

    public void PressThisWarrior()
    {
        // Slots that Refresh left without a warrior ignore the press, so the selection stays on
        // the previous warrior.
        if (WarriorMy != null)
        {
            Checker.transform.SetParent(this.transform);
            // Reparenting first makes the (0, 70, 0) anchored position relative to this slot,
            // placing the marker 70 units up from its anchor.
            Checker.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 70, 0);

            t_NameWarriorWeapon.text = "" + WarriorMy.GetComponent<GP_Warrior_Scripts>().MyWeaponPfb.GetComponent<GP_Weapon_Scripts>().NameWeapon;
            i_IconWarriorWeapon.sprite = WarriorMy.GetComponent<GP_Warrior_Scripts>().MyWeaponPfb.GetComponent<GP_Weapon_Scripts>().IconWeapon;
            I_IconArmore.sprite = WarriorMy.GetComponent<GP_Warrior_Scripts>().MyarmorePFB.GetComponent<GP_TraderArmoreItem_Scripts>().IconArmore;

            // The slider values come straight from the weapon's stats, and any value outside a
            // slider's range is clamped by the Slider.
            SliderDamage.value = WarriorMy.GetComponent<GP_Warrior_Scripts>().MyWeaponPfb.GetComponent<GP_Weapon_Scripts>().AttackWeapon;
            SliderBulletSpeed.value = WarriorMy.GetComponent<GP_Warrior_Scripts>().MyWeaponPfb.GetComponent<GP_Weapon_Scripts>().bulletSpeed;
            SliderAttackSpeed.value = WarriorMy.GetComponent<GP_Warrior_Scripts>().MyWeaponPfb.GetComponent<GP_Weapon_Scripts>().AttackSpeed;

            MainTradePanel.GetComponent<GP_TraderPanel_Scripts>().Warriorchecket = WarriorMy;
        }
    }
}
