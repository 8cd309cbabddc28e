/*
 * Drives the inventory panel for one squad member, the object in SquadeInformer that carries
 * Squade_Warrior. RefreshInvent is the entry point: it finds the item catalogue and the MS object,
 * caches Save_Loader as SLV, then redraws the artifact slots, stat sliders, gear icons, level text
 * and item cells. Later calls here and in the cells depend on what it caches. Update mirrors
 * health, radiation and hunger each frame and runs down the short pick window that the cells open
 * with each press. BackMeArt takes a fitted artifact off, undoing its bonuses and putting it back
 * in the inventory, and Close_Invent resets time scale and destroys the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventSquadePrefab_scripts : MonoBehaviour {

    /// <summary>
    /// Cells that RefreshInvent fills in order with the squad's non-empty inventory entries; there
    /// must be at least as many cells as filled entries.
    /// </summary>
    public GameObject[] Container_Item;
    public GameObject SquadeInformer;
    public GameObject InfoPanel;
    public GameObject MS;
    public GameObject SLV;
    public Image I_IconInfo;
    public Text t_NameItem;
    public Text t_DescrItem;
    public Text t_costItem;
    public Image ArmoreIcon;
    public Image WeapIcon;
    public Text t_NameSquade;
    public Text t_levelsquade;
    public Text t_skillleveltext;

    /// <summary>
    /// Set by a cell to the item it last showed.
    /// </summary>
    public GameObject ItemNow;
    /// <summary>
    /// Amount taken off TimeToPick every frame, not scaled by frame time; with 0.02 the 0.3 window
    /// lasts 15 frames.
    /// </summary>
    public float timeval;
    /// <summary>
    /// A cell sets this after every press; while it is still true, the next press uses the item
    /// instead of only showing its info.
    /// </summary>
    public bool Pick;
    public float TimeToPick = 0.3f;

	/// <summary>
	/// Assigned only in RefreshInvent, so Refreshart and BackMeArt need that method to have run
	/// first.
	/// </summary>
	GameObject ItemsPack;
    public Slider S_HP;
    public Slider S_RD;
    public Slider S_DM;
    public Slider S_AS;
    public Slider S_HUNGER;
    public Slider S_HEALTH;
    public Slider S_RADIACTIVE;
    public Slider S_Exp;

    /// <summary>
    /// Artifact slots, indexed the same as the squad's Artarray; Refreshart reads as many slots as
    /// Artarray has entries.
    /// </summary>
    public GameObject[] ArrayArtCont;

    /// <summary>
    /// Puts time scale back to 1 before removing the whole panel; a cell calls this after a
    /// detector is used.
    /// </summary>
    public void Close_Invent()
    {
        Time.timeScale = 1;
        Destroy(this.gameObject);
        
    }

    void Update()
    {
        // Only the current values are mirrored here; the health slider's maximum changes only in
        // Refresh_stat.
        if (SquadeInformer)
        {
            S_HEALTH.value = SquadeInformer.GetComponent<Squade_Warrior>().Health;
            S_RADIACTIVE.value = SquadeInformer.GetComponent<Squade_Warrior>().Radiation;
            S_HUNGER.value = SquadeInformer.GetComponent<Squade_Warrior>().Hunger;

            
        }
       
        // Counts the pick window down and resets it to 0.3 once it runs out, so a second press
        // must come before then to use an item.
        if (Pick){
            TimeToPick -= timeval;
            if (TimeToPick <= 0f)
            {
                Pick = false;
                TimeToPick = 0.3f;
            }
        }
    }

    public void ShowInfo(){
        InfoPanel.SetActive(true);
    }

    public void HideInfo(){
        InfoPanel.SetActive(false);
    }

    public void BackMeArt(int ArtIndex, int IndexCont)
    {
        //create Art in Inventory and delete 

        // With no free inventory cell the artifact stays fitted and the panel is redrawn.
        bool HasFreeCell = false;
        for (int i = 0; i < SquadeInformer.GetComponent<Squade_Warrior>().InventArray.Length; i++)
        {
            if (SquadeInformer.GetComponent<Squade_Warrior>().InventArray[i] == null)
            {
                HasFreeCell = true;
            }
        }
        if (!HasFreeCell)
        {
            RefreshInvent();
            return;
        }

        //damage apply back
        SquadeInformer.GetComponent<Squade_Warrior>().Health -= ItemsPack.GetComponent<ItemsScripts>().ArtifactArray[ArtIndex].GetComponent<Artifact_Scripts>().HP_ADD;
        // Together with the line above, with HP_ADD 20 this turns Health 100 and OldHealth 120
        // into 80 and 100, the reverse of what Item_Down added when the artifact was fitted;
        // ArtIndex must point to that same ArtifactArray entry.
        SquadeInformer.GetComponent<Squade_Warrior>().OldHealth -= ItemsPack.GetComponent<ItemsScripts>().ArtifactArray[ArtIndex].GetComponent<Artifact_Scripts>().HP_ADD;
        SquadeInformer.GetComponent<Squade_Warrior>().AF_HP_Restore -= ItemsPack.GetComponent<ItemsScripts>().ArtifactArray[ArtIndex].GetComponent<Artifact_Scripts>().HP_RES;
        SquadeInformer.GetComponent<Squade_Warrior>().AF_HG_Restore -= ItemsPack.GetComponent<ItemsScripts>().ArtifactArray[ArtIndex].GetComponent<Artifact_Scripts>().HUNGER_RESTORE;
        SquadeInformer.GetComponent<Squade_Warrior>().AF_RAD_Restore -= ItemsPack.GetComponent<ItemsScripts>().ArtifactArray[ArtIndex].GetComponent<Artifact_Scripts>().RAD_RESTORE;
        SquadeInformer.GetComponent<Squade_Warrior>().RadResist -= ItemsPack.GetComponent<ItemsScripts>().ArtifactArray[ArtIndex].GetComponent<Artifact_Scripts>().RADRESIST_ADD;


        // A free cell is known to exist here, so the artifact is always returned.
        for (int i = 0; i < SquadeInformer.GetComponent<Squade_Warrior>().InventArray.Length; i++)
        {
            if (SquadeInformer.GetComponent<Squade_Warrior>().InventArray[i] == null)
            {
               
                // The catalogue entry from ArtifactArray goes into the cell rather than the object
                // that was fitted, and the slot is marked empty with 999.
                SquadeInformer.GetComponent<Squade_Warrior>().InventArray[i] = ItemsPack.GetComponent<ItemsScripts>().ArtifactArray[ArtIndex].gameObject;
                SquadeInformer.GetComponent<Squade_Warrior>().Artarray[IndexCont] = 999;

                // Pushing i past the array length ends the loop after the first free cell is
                // filled.
                i = 1000;

                RefreshInvent();
            }
        }


        // Only the first four Artarray entries are checked, so ArtHave is cleared once all four
        // are empty; the non-short-circuit & evaluates every comparison.
        if (SquadeInformer.GetComponent<Squade_Warrior>().Artarray[0] == 999 & SquadeInformer.GetComponent<Squade_Warrior>().Artarray[1] == 999 &
            SquadeInformer.GetComponent<Squade_Warrior>().Artarray[2] == 999 & SquadeInformer.GetComponent<Squade_Warrior>().Artarray[3] == 999)
        {
            SquadeInformer.GetComponent<Squade_Warrior>().ArtHave = false;
        }
    }

    public void Refreshart()
    {
        // The number of usable slots is the armour's ArtContainer plus UP_A_Container, clamped to
        // 0..4; armour 3 with upgrade 2 opens 4 slots.
        int HereContList = SquadeInformer.GetComponent<Squade_Warrior>().Armore.GetComponent<ArmoreScripts>().ArtContainer;
        
        //add art cont for all cont..
        HereContList += SquadeInformer.GetComponent<Squade_Warrior>().UP_A_Container;

        HereContList = Mathf.Clamp(HereContList, 0, 4);

        // Slots are only opened here; those past the count are not closed again.
        for (int i = 0; i < HereContList; i++)
        {
            ArrayArtCont[i].GetComponent<InventArtContainer_Scripts>().opencont = true;
            ArrayArtCont[i].GetComponent<InventArtContainer_Scripts>().BlockIcon.SetActive(false);
        }
        
        
        // An entry of 999 marks an empty slot and is skipped, leaving that container as it is; any
        // other entry is an index into ArtifactArray used to fetch the icon.
        for (int i = 0; i < SquadeInformer.GetComponent<Squade_Warrior>().Artarray.Length; i++)
        {
            if (SquadeInformer.GetComponent<Squade_Warrior>().Artarray[i] != 999)
            {
                //opened and have art
                ArrayArtCont[i].GetComponent<InventArtContainer_Scripts>().ArtindexinArray = SquadeInformer.GetComponent<Squade_Warrior>().Artarray[i];
                ArrayArtCont[i].GetComponent<InventArtContainer_Scripts>().ArtIcon.gameObject.SetActive(true);
                ArrayArtCont[i].GetComponent<InventArtContainer_Scripts>().ArtIcon.sprite = ItemsPack.GetComponent<ItemsScripts>().ArtifactArray[SquadeInformer.GetComponent<Squade_Warrior>().Artarray[i]].GetComponent<Artifact_Scripts>().IconArt;
            }
        }
    }

    public void Refresh_stat() {
        // Max is set before value because a Unity Slider clamps its value to its range; in the
        // other order, Health could be cut to the old maximum after an artifact raised OldHealth.
        S_HEALTH.maxValue = SquadeInformer.GetComponent<Squade_Warrior>().OldHealth;
        S_HEALTH.value = SquadeInformer.GetComponent<Squade_Warrior>().Health;

        S_RADIACTIVE.value = SquadeInformer.GetComponent<Squade_Warrior>().Radiation;
        S_HUNGER.value = SquadeInformer.GetComponent<Squade_Warrior>().Hunger;
    }

    public void RefreshInvent()
    {
        // Finds the catalogue by the Items tag and MS by name on every call, and caches
        // Save_Loader as SLV, which cells read later for text; everything below assumes the squad
        // has both Armore and Weapon.
        ItemsPack = GameObject.FindWithTag("Items");
        MS = GameObject.Find("MS");
        SLV = MS.GetComponent<Main_Scripts>().Save_Loader;
        //artifact refresh
        Refreshart();
        
        //Refresh Stats
        Refresh_stat();

        //search sprites
        ArmoreIcon.sprite = SquadeInformer.GetComponent<Squade_Warrior>().Armore.GetComponent<ArmoreScripts>().Icon_Armore;
        WeapIcon.sprite = SquadeInformer.GetComponent<Squade_Warrior>().Weapon.GetComponent<WeaponScripts>().Icon_Weapon;
        t_NameSquade.text = SquadeInformer.GetComponent<Squade_Warrior>().Squade_Classs;

        //Add points lvl image 
        S_HP.value = SquadeInformer.GetComponent<Squade_Warrior>().Armore.GetComponent<ArmoreScripts>().HealthAdd;
        S_RD.value = SquadeInformer.GetComponent<Squade_Warrior>().Armore.GetComponent<ArmoreScripts>().RadResist;
        S_DM.value = SquadeInformer.GetComponent<Squade_Warrior>().Weapon.GetComponent<WeaponScripts>().Damage;
        // The slider shows 1 minus AttackSpeed, so AttackSpeed 0.25 draws 0.75.
        S_AS.value = 1 - SquadeInformer.GetComponent<Squade_Warrior>().Weapon.GetComponent<WeaponScripts>().AttackSpeed;
        t_levelsquade.text = "" + SquadeInformer.GetComponent<Squade_Warrior>().LevelSquade;

        //set exp of squade
        S_Exp.value = SquadeInformer.GetComponent<Squade_Warrior>().Expirence;

        //takemy skills
        switch (SquadeInformer.GetComponent<Squade_Warrior>().LevelSquade) { 
            
            // Levels 0 to 3 take entries 220 to 223 and level 4 takes 219; any other level leaves
            // the previous text in place.
            case 0:
                t_skillleveltext.text = SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[220];
            break;

            case 1:
            t_skillleveltext.text = SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[221]; 
            break;

            case 2:
            t_skillleveltext.text = SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[222]; 
            break;


            case 3:
            t_skillleveltext.text = SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[223];
            break;


            case 4:
            t_skillleveltext.text = SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[219];
            break;
        }
        
        
        //medic and art
        int container_count = 0;
        // Compacts the inventory: filled entries go into cells from the first one, each keeping
        // its original index, so InventArray [A, null, B] puts A in cell 0 with index 0 and B in
        // cell 1 with index 2; cells past the count keep whatever they showed before.
        for (int i = 0; i < SquadeInformer.GetComponent<Squade_Warrior>().InventArray.Length; i++)
        {
            if (SquadeInformer.GetComponent<Squade_Warrior>().InventArray[i] != null)
            {
                Container_Item[container_count].GetComponent<Invent_Item_Scripts>().MyItem = SquadeInformer.GetComponent<Squade_Warrior>().InventArray[i];
                Container_Item[container_count].GetComponent<Invent_Item_Scripts>().SquadeInformer = SquadeInformer;
                Container_Item[container_count].GetComponent<Invent_Item_Scripts>().InventIndex = i;
                Container_Item[container_count].GetComponent<Invent_Item_Scripts>().Refresh();
                container_count++;

            }
        }
    }
}
