/*
 * Defines inspector data for a group's recruitable unit types and warrior loadouts, and the
 * per-group component holding its counters, relations and base. The component sizes its sector
 * warrior cap from the group level and, for groups driven by a Bot_gc_Scripts component, hands
 * base loss and recruiting to that bot.
 */
using UnityEngine;

[System.Serializable]
public class SquadeGroup_Class{
    public string Name;
    public Sprite[] ArrayIcon;
    public int Weapons, Armores , PriceWarrior = 500;
    public float time_to_training = 5f;
}
[System.Serializable]
public class WarriorSquadeGroup_Class {
    public int RankWarrior, WeaponId, ArmoreId;

}
internal class Groups_Scripts : MonoBehaviour {
    public int Open, idLeader_npc , IdGroup, money, LevelGroup, LocalCapture,Exp, WarriorInSector, IdVoices,TradeSaleToActor, RelToTrader=25 , MaxWarriorInSector = 10;
    public string Name_Groups, RpNameGroups, NameLegend;
    public bool GroupAwailible = true;
    public Sprite IconGp;
    public GameObject BaseLocal;
    public SquadeGroup_Class[] ArrayWarrior;
    public int[] Relative;

    /// <summary>
    /// The cap is 10 plus 2 per level, held to 8..20: level 3 gives 16, level 5 or above gives 20.
    /// </summary>
    public void RefrshMaxMy() {
        MaxWarriorInSector = 10 + 2 * LevelGroup;
        MaxWarriorInSector = Mathf.Clamp(MaxWarriorInSector, 8, 20);
    }
    /// <summary>
    /// Runs only when the base is gone. If find_new_base succeeds for this group id the bot's Start
    /// is rerun, otherwise the bot calls squads for help; groups without a Bot_gc_Scripts component
    /// do nothing either way.
    /// </summary>
    public void CheckOtherLocalForBase() {
        if (BaseLocal==null)
        {
            //ищем другую базу
            if (Loader.msc.find_new_base(IdGroup)) { 

            if (this.gameObject.GetComponent<Bot_gc_Scripts>())
            {
                this.gameObject.GetComponent<Bot_gc_Scripts>().Start();
                }
            }
            else
            {
                if (this.gameObject.GetComponent<Bot_gc_Scripts>())
                {
                    this.gameObject.GetComponent<Bot_gc_Scripts>().call_help_squade_to_base();
                }

            }
        }

    }
    public void call_new_squades() {

        if (this.gameObject.GetComponent<Bot_gc_Scripts>())
        {
            this.gameObject.GetComponent<Bot_gc_Scripts>().check_group_to_new_warriors();
        }

    }

}
