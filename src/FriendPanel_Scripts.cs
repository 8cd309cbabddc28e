/*
 * Runs a panel of paid actions ("perks") that the MGC group held by Main_Scripts performs toward
 * MGC_TargetGroup. These actions set relations to -5000 or 0, move locations between the two
 * groups, send squads or helicopters to a target, and apply map-wide effects. Each X_Open method
 * sets NowPerc and Now_perc to one entry of ArrayAllPerc and fills the shared info panel with a
 * name, a cost line and, when a target is needed, a dropdown. It enables But_Apply only when MGC's
 * Money covers PercCost. Press_Apply_Perc then dispatches on NowPerc to the matching X_Apply,
 * which reads the chosen dropdown row through DropUserArray, changes Money and scene objects, and
 * closes the info panel. Start must run first, because every method reads the MS and SLV
 * references it caches, and all shown text comes from SLV's Event_Text table by index.
 */
using UnityEngine;
using UnityEngine.UI;

public class FriendPanel_Scripts : MonoBehaviour {

	/// <summary>
	/// Sub-panel holding the perk buttons. Every Apply hides it, and Press_close_Panel uses whether
	/// it is active to choose between hiding it and playing the Close animation.
	/// </summary>
	public GameObject Perc_panel;

    /// <summary>
    /// Perk buttons indexed by perk number. The Open methods use fixed indexes 0 to 19, which match
    /// the case numbers in Press_Apply_Perc. Each element needs Perc_Scripts for Start and children
    /// named Text and Block for Alldisable.
    /// </summary>
    public GameObject[] ArrayAllPerc;

	/// <summary>
	/// Number of the perk whose info panel is open. 999 matches no case in Press_Apply_Perc, so
	/// pressing apply before any Open only resets the title.
	/// </summary>
	public int NowPerc = 999;
    /// <summary>
    /// Always set together with NowPerc to ArrayAllPerc[NowPerc]. The Apply methods read its
    /// PercCost when charging or paying Money.
    /// </summary>
    public GameObject Now_perc;

	/// <summary>
	/// Maps a dropdown row to its scene object. Row 0 is the empty option and slot 0 is left unset,
	/// so Ddown.value indexes this array directly. With 50 slots, a list fills rows 1 to 49. Slots
	/// past the current list keep objects from earlier lists, but no Ddown row points at them.
	/// </summary>
	GameObject[] DropUserArray = new GameObject[50];
	//UI
	public GameObject Panel_Info;
	/// <summary>
	/// Dropdown whose rows the list-based Open methods rebuild. Its value is the row index used
	/// with DropUserArray.
	/// </summary>
	public Dropdown Ddown;
	/// <summary>
	/// Disabled by the Open methods when Money is below PercCost. Apart from that, the Apply
	/// methods do not check Money again before charging.
	/// </summary>
	public Button But_Apply;
	public Button button_Task;
	/// <summary>
	/// Reset to text 128 after every apply and whenever the perk sub-panel is closed.
	/// </summary>
	public Text t_Title;
	public Text t_title_relat;
	public Text t_title_coloboration;
	public Text t_IP_NamePerk;
	public Text t_IP_costPerc;
	public Text t_IP_Button_Gotext;
	public Text t_IP_ButtonCancel;
	/// <summary>
	/// Every dropdown Apply treats empty text here as no target chosen. The Open methods and
	/// PanelInfo_Close clear it, and the first dropdown row is also an empty string.
	/// </summary>
	public Text t_IP_DropLabel;
	public Text t_Enemy;
	public Text t_Neutral;
	public Text t_frend;
	public Text t_work;

	/// <summary>
	/// Found by name in Start. Its Main_Scripts holds MGC, the message counter, message prefabs,
	/// colors and BlowTime used throughout.
	/// </summary>
	GameObject MS;
	/// <summary>
	/// Save_Loader object taken from Main_Scripts in Start. Its SaveLoadGame_Scr supplies
	/// Event_Text, WG_Text and Group_Class.
	/// </summary>
	GameObject SLV;

    /// <summary>
    /// Recreated for each perk in Start so each pass reads the XML from the beginning.
    /// </summary>
    System.Xml.XmlTextReader reader;
    /// <summary>
    /// Replaced in Start by the SaveLoadGame_Scr copy, so an inspector value does not survive
    /// Start.
    /// </summary>
    public TextAsset WG_Text;
    /// <summary>
    /// The other group every perk acts on. Open and Apply methods read its Group_Scripts, and
    /// Press_Task passes it on to the task panel.
    /// </summary>
    public GameObject MGC_TargetGroup;
    /// <summary>
    /// Item whose FrendItem_Scripts.REsRelat is called after WAR_Apply and Peas_Apply change the
    /// relation.
    /// </summary>
    public GameObject NowGroupMain;
    //Result Persc
    public GameObject PrefAnomal_Inform;
    /// <summary>
    /// Spawned under the C_MAP object by RadarHit_Apply.
    /// </summary>
    public GameObject Prefab_radarHit;
    /// <summary>
    /// Spawned by the three helicopter Apply methods and must carry Helicopter_Scripts.
    /// </summary>
    public GameObject Prefab_Helicopter;

    public GameObject PrefabTask;

    /// <summary>
    /// Swaps this panel for a task panel. The new panel receives the same target group before
    /// Refresh runs, so Refresh sees it, and then this object is destroyed. Unity completes the
    /// destroy at the end of the frame, so nothing here runs after it.
    /// </summary>
    public void Press_Task(){
		GameObject MP = Object.Instantiate (PrefabTask);
		MP.GetComponent<Task_Panel_Scripts>().MGC_Misiioner = MGC_TargetGroup;
		MP.GetComponent<Task_Panel_Scripts>().Refresh();
		Destroy (this.gameObject);
	}

	// Сброс состояния перков
	public void  Alldisable() {
        // Puts every perk button in its locked state: not clickable, label cleared and Block child
        // shown. If an element lacks a child named Text or Block, FindChild returns null and the
        // chained call throws.
        for (int i = 0; i < ArrayAllPerc.Length; i++) {
            ArrayAllPerc[i].GetComponent<Button>().interactable = false;
            ArrayAllPerc[i].transform.FindChild("Text").GetComponent<Text>().text = string.Empty;
            ArrayAllPerc[i].transform.FindChild("Block").gameObject.SetActive(true);            
        }
    }

    /// <summary>
    /// Caches MS and SLV before any button can use them and resets NowPerc to 999 so no perk counts
    /// as open.
    /// </summary>
    void Start () {
		NowPerc = 999;
		MS = GameObject.Find ("MS");
		SLV = MS.GetComponent <Main_Scripts> ().Save_Loader;
		//Text Set
		t_IP_ButtonCancel.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [5];
		t_IP_Button_Gotext.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [153];//Go text
		WG_Text = SLV.GetComponent<SaveLoadGame_Scr> ().WG_Text;
		t_Title.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [128];
		t_title_relat.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [149];
		t_title_coloboration.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [150];
		t_Enemy.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [1];
		t_Neutral.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [163];
		t_frend.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [164];
		t_work.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [231];


		// For perk i the XML text is parsed again from the start, and the attribute Perc_i of the
		// Perc_name element becomes that perk's MyTextName. For example, i = 3 reads attribute
		// Perc_3. GetAttribute gives null when the attribute is absent.
		for (int i = 0; i < ArrayAllPerc.Length; i++) {//Загрузка текста перков
			reader = new System.Xml.XmlTextReader (new System.IO.StringReader (WG_Text.text));
			while (reader.Read ()) {
				if (reader.Name == "Perc_name") {
					ArrayAllPerc [i].GetComponent<Perc_Scripts> ().MyTextName = reader.GetAttribute ("Perc_" + i);
				}
			}
		}
	}
		
	/// <summary>
	/// Closes in two steps. If the perk sub-panel is open, it is hidden and the title goes back to
	/// text 128. Only when it is already hidden does the whole panel play its Close animation.
	/// Apply methods that hide Perc_panel and then call this therefore go straight to the
	/// animation.
	/// </summary>
	public void Press_close_Panel(){

		if (Perc_panel.activeSelf) {
			Perc_panel.SetActive(false);
			t_Title.text = MS.GetComponent <Main_Scripts> ().Save_Loader.GetComponent<SaveLoadGame_Scr> ().Event_Text [128];
		} else {
			this.gameObject.GetComponent<Animator>().Play("Close");
		}

	}



	/// <summary>
	/// Opens perk 1. Unlike most Open methods, the name line is built from text 154 plus the target
	/// group's Group_Name_Text rather than the perk's own name. Ddown is neither shown nor rebuilt
	/// here.
	/// </summary>
	public void Peas_Open(){

        NowPerc = 1;
        Now_perc = ArrayAllPerc[1];

		Panel_Info.SetActive (true);
		t_IP_costPerc.gameObject.SetActive (true);

		// The cost line and But_Apply follow whether Money covers PercCost. With a cost of 500,
		// the button is enabled at Money 500 and disabled at 499, where the line starts with entry
		// 12 instead of entry 156.
		if (Now_perc.GetComponent<Perc_Scripts> ().PercCost <= MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money) {
            t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[156]+ Now_perc.GetComponent<Perc_Scripts> ().PercCost + "$";
            But_Apply.interactable = true;
        }else{
            t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[12] + " \n" + SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[12]+" "+ Now_perc.GetComponent<Perc_Scripts> ().PercCost + "$";
            But_Apply.interactable = false;
        }

		t_IP_DropLabel.gameObject.SetActive (true);

		t_IP_NamePerk.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [154] + MGC_TargetGroup.GetComponent<Group_Scripts> ().Group_Name_Text;
	}

	public void Peas_Apply(){//кнопка согласиться



		// Closes the dialog first, then charges PercCost to MGC and sets the relation to 0 in both
		// directions. Each group's Relative array is indexed by the other group's Group_Index.
		PanelInfo_Close ();
		Perc_panel.SetActive (false);

		MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money -= Now_perc.GetComponent<Perc_Scripts> ().PercCost;


		// Both sides are written so the two Relative arrays stay symmetric. A value of 0 is above
		// the -2500 limit used by Attack_enemy_Open, so the target group drops out of that list.
		MGC_TargetGroup.GetComponent<Group_Scripts> ().Relative [MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Group_Index] = 0;
		MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Relative [MGC_TargetGroup.GetComponent<Group_Scripts> ().Group_Index] = 0;

		// Refreshes the item, sends the relation-change message with flag false, recolors the
		// target group and calls Refresh_Squade_relativechange for it, in that order.
		NowGroupMain.GetComponent<FrendItem_Scripts> ().REsRelat ();

		MS.GetComponent <Main_Scripts> ().Message_relatChange (MGC_TargetGroup, false, string.Empty);

		MGC_TargetGroup.GetComponent<Group_Scripts> ().RefreshColor ();

		MS.GetComponent <Main_Scripts> ().Refresh_Squade_relativechange (MGC_TargetGroup);

		t_Title.text = MS.GetComponent <Main_Scripts> ().Save_Loader.GetComponent<SaveLoadGame_Scr> ().Event_Text [128];

	}



	/// <summary>
	/// Declaring war uses no cost line and always enables But_Apply.
	/// </summary>
	public void WAR_Open(){//открытие

        // Ddown and t_IP_costPerc are left as they were, so they keep the state PanelInfo_Close or
        // an earlier Open left them in.
        NowPerc = 0;
        Now_perc = ArrayAllPerc[0];
        But_Apply.interactable = true;

        Panel_Info.SetActive (true);
        t_IP_DropLabel.gameObject.SetActive (true);

        // The name comes from MyTextName, which Start loaded from WG_Text.
        t_IP_NamePerk.text = Now_perc.GetComponent<Perc_Scripts> ().MyTextName;
	}

	public void WAR_Apply(){//подтверждение перка





        // No Money changes hands in this perk; only the relation and the target bookkeeping below
        // change.
        PanelInfo_Close();
        Perc_panel.SetActive (false);

		// Both directions are set to -5000, which is at or below the -2500 limit in
		// Attack_enemy_Open, so after this call the target group is listed there.
		MGC_TargetGroup.GetComponent<Group_Scripts> ().Relative [MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts>().Group_Index] = -5000;
		MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Relative [MGC_TargetGroup.GetComponent<Group_Scripts>().Group_Index] = -5000;

		NowGroupMain.GetComponent<FrendItem_Scripts> ().REsRelat ();

		// Same refresh chain as Peas_Apply, but the relation-change message gets flag true.
		MS.GetComponent <Main_Scripts> ().Message_relatChange (MGC_TargetGroup, true, string.Empty);

		MGC_TargetGroup.GetComponent<Group_Scripts> ().RefreshColor ();

		MS.GetComponent <Main_Scripts> ().Refresh_Squade_relativechange (MGC_TargetGroup);

		t_Title.text = MS.GetComponent <Main_Scripts> ().Save_Loader.GetComponent<SaveLoadGame_Scr> ().Event_Text [128];

		// The match is on the target's Group_Name_Pref string. On a match, all four MT_ fields are
		// cleared to empty or zero and a bot message with texts 53 and 234 is spawned at this
		// panel's position.
		if (MS.GetComponent <Main_Scripts> ().MT_Group == MGC_TargetGroup.GetComponent<Group_Scripts> ().Group_Name_Pref) {//Если объект атаки
			MS.GetComponent <Main_Scripts> ().MT_Group = string.Empty;
			MS.GetComponent <Main_Scripts> ().MT_Class = 0;
			MS.GetComponent <Main_Scripts> ().MT_ItemIndex = 0;
			MS.GetComponent <Main_Scripts> ().MT_Item_Kol = 0;
			GameObject MP = Instantiate (MS.GetComponent <Main_Scripts> ().Prefab_Bot_Message, transform.position, Quaternion.identity)as GameObject;
			MP.GetComponent<PanelMessage_Scripts> ().Tx_TitleMes.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [53];
			MP.GetComponent<PanelMessage_Scripts> ().Tx_DescrMes.text =  SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [234];
		}
	}

	public void BuyPos_Open(){//Открытие покупки позиции

        NowPerc = 2;
        Now_perc = ArrayAllPerc[2];

        // Target perks show Ddown and its label. The cost line below uses entry 156 or entry 12,
        // depending on Money.
        Ddown.gameObject.SetActive (true);
		t_IP_DropLabel.gameObject.SetActive (true);
		t_IP_costPerc.gameObject.SetActive (true);

		// Same affordability rule as Peas_Open: PercCost equal to Money still enables the button.
		if (Now_perc.GetComponent<Perc_Scripts> ().PercCost <= MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money) {
            t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[156] + Now_perc.GetComponent<Perc_Scripts>().PercCost + "$";
            But_Apply.interactable = true;
        }else{
            t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[12] + " \n" + SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[12]+" "+ Now_perc.GetComponent<Perc_Scripts>().PercCost + "$";
            But_Apply.interactable = false;
        }

		t_IP_DropLabel.text = string.Empty;

		Panel_Info.SetActive (true);

        t_IP_NamePerk.text = Now_perc.GetComponent<Perc_Scripts>().MyTextName;

		// Row 0 is an empty entry so a fresh list starts with no target, and DropIndex starts at 1
		// to keep rows and DropUserArray slots aligned.
		Ddown.options.Clear ();
		Ddown.options.Add (new Dropdown.OptionData (string.Empty));


		GameObject[] AllLocal = GameObject.FindGameObjectsWithTag ("Local");
		int DropIndex = 1;
		for (int i = 0; i < AllLocal.Length; i++) {
			// Only locations without a BaseGroup that the target group controls are offered. For
			// example, three such locations fill rows 1 to 3 and slots 1 to 3, in the order
			// FindGameObjectsWithTag returns them.
			if (AllLocal [i].GetComponent<Local_Scripts> ().BaseGroup == string.Empty && AllLocal [i].GetComponent<Local_Scripts> ().ControlPref == MGC_TargetGroup.GetComponent<Group_Scripts> ().Group_Name_Pref) {
				Ddown.options.Add (new Dropdown.OptionData (AllLocal [i].GetComponent<Local_Scripts> ().NameLocal));
				DropUserArray [DropIndex] = AllLocal [i];
				DropIndex++;
			}
		}

	}

	public void BuyPos_Apply(){//подтверждение покупки позиции

		// An empty label means no row was picked. A message with texts 53 and 159 is shown and
		// nothing else changes; the dialog stays open for another choice.
		if (t_IP_DropLabel.text == string.Empty) {
			GameObject MP = Instantiate (MS.GetComponent <Main_Scripts> ().Prefab_Panl_Message, transform.position, Quaternion.identity)as GameObject;
			MP.GetComponent<PanelMessage_Scripts> ().Tx_TitleMes.text = string.Empty +  SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [53];
			MP.GetComponent<PanelMessage_Scripts> ().Tx_DescrMes.text = string.Empty + SLV.GetComponent <SaveLoadGame_Scr> ().Event_Text [159];
		} else {
			PanelInfo_Close ();
			Perc_panel.SetActive (false);

			// Money is not checked here, because the Open method already disabled But_Apply when
			// it fell short.
			MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money -= Now_perc.GetComponent<Perc_Scripts> ().PercCost;

			// The chosen location takes the text_NameGroupThis_Pref prefix and the C_Frend color.
			// The Local counters move by one: MGC gains one and the target loses one.
			DropUserArray [Ddown.value].GetComponent<Local_Scripts> ().ControlPref = MS.GetComponent <Main_Scripts> ().text_NameGroupThis_Pref;
			DropUserArray [Ddown.value].GetComponent<Image> ().color = MS.GetComponent <Main_Scripts> ().C_Frend;

			MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Local++;
			MGC_TargetGroup.GetComponent<Group_Scripts> ().Local--;
		}
	}


	public void SalePos_Open(){//Продажа Позиции

		NowPerc = 3;
        Now_perc = ArrayAllPerc[3];

		Ddown.gameObject.SetActive (true);
		t_IP_DropLabel.gameObject.SetActive (true);

		t_IP_costPerc.gameObject.SetActive (true);
		// Selling has no affordability check. The cost line always uses text 169 and But_Apply is
		// always enabled.
		t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [169] + Now_perc.GetComponent<Perc_Scripts> ().PercCost + "$";

		But_Apply.interactable = true;

		t_IP_DropLabel.text = string.Empty;

		Panel_Info.SetActive (true);

        t_IP_NamePerk.text = Now_perc.GetComponent<Perc_Scripts>().MyTextName;

		Ddown.options.Clear ();
		Ddown.options.Add (new Dropdown.OptionData (string.Empty));


		GameObject[] AllLocal = GameObject.FindGameObjectsWithTag ("Local");
		int DropIndex = 1;
		for (int i=0;i<AllLocal.Length;i++){
			// Offers locations without a BaseGroup that are controlled under
			// text_NameGroupThis_Pref, the same kind of location BuyPos_Apply hands over.
			if (AllLocal [i].GetComponent<Local_Scripts> ().BaseGroup == string.Empty && AllLocal [i].GetComponent<Local_Scripts> ().ControlPref == MS.GetComponent <Main_Scripts> ().text_NameGroupThis_Pref) {
				Ddown.options.Add (new Dropdown.OptionData (AllLocal [i].GetComponent<Local_Scripts> ().NameLocal));
				DropUserArray [DropIndex] = AllLocal [i];
				DropIndex++;
			}
		}

	}

	//Событие кнопки при выборе юзером
	public void SalePos_Apply(){
		// Same empty-label guard as BuyPos_Apply.
		if (t_IP_DropLabel.text == string.Empty) {
			GameObject MP = Instantiate (MS.GetComponent <Main_Scripts> ().Prefab_Panl_Message, transform.position, Quaternion.identity)as GameObject;
			MP.GetComponent<PanelMessage_Scripts> ().Tx_TitleMes.text = string.Empty + SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [53];
			MP.GetComponent<PanelMessage_Scripts> ().Tx_DescrMes.text = string.Empty + SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [159];
		} else {
			PanelInfo_Close ();
			Perc_panel.SetActive (false);

			// Reverse of BuyPos_Apply: MGC gains PercCost, the location takes the target's prefix
			// and ColorToActor, and one Local moves from MGC to the target.
			MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money += Now_perc.GetComponent<Perc_Scripts> ().PercCost;

			DropUserArray [Ddown.value].GetComponent<Local_Scripts> ().ControlPref = MGC_TargetGroup.GetComponent<Group_Scripts> ().Group_Name_Pref;
			DropUserArray [Ddown.value].GetComponent<Image> ().color = MGC_TargetGroup.GetComponent<Group_Scripts> ().ColorToActor;

			MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Local--;
			MGC_TargetGroup.GetComponent<Group_Scripts> ().Local++;
		}
	}

	//Открытие поддержки позиции
	public void HelpToPos_Open(){

		// Perk 4 sends one of the target group's squads to a location controlled under
		// text_NameGroupThis_Pref.
		NowPerc = 4;
        Now_perc = ArrayAllPerc[4];

		Ddown.gameObject.SetActive (true);
		t_IP_DropLabel.gameObject.SetActive (true);

		if (Now_perc.GetComponent<Perc_Scripts> ().PercCost <= MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money) {
            t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[156] + Now_perc.GetComponent<Perc_Scripts>().PercCost + "$";
            But_Apply.interactable = true;
        }else{
            t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[12] + " \n" + SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[12]+" "+ Now_perc.GetComponent<Perc_Scripts>().PercCost + "$";
            But_Apply.interactable = false;
        }

		t_IP_costPerc.gameObject.SetActive (true);

		t_IP_DropLabel.text = string.Empty;

		Panel_Info.SetActive (true);

        t_IP_NamePerk.text = Now_perc.GetComponent<Perc_Scripts>().MyTextName;

		Ddown.options.Clear ();
		Ddown.options.Add (new Dropdown.OptionData (string.Empty));


		GameObject[] AllLocal = GameObject.FindGameObjectsWithTag ("Local");
		int DropIndex = 1;
		for (int i=0;i<AllLocal.Length;i++){
			// There is no BaseGroup filter here, unlike SalePos_Open, so bases controlled under
			// text_NameGroupThis_Pref are listed as well.
			if (AllLocal [i].GetComponent<Local_Scripts> ().ControlPref == MS.GetComponent <Main_Scripts> ().text_NameGroupThis_Pref) {
				Ddown.options.Add (new Dropdown.OptionData (AllLocal [i].GetComponent<Local_Scripts> ().NameLocal));
				DropUserArray [DropIndex] = AllLocal [i];
				DropIndex++;
			}
		}

	}

	//Событие кнопки при выборе юзером
	public void HelpToPos_Apply(){
		if (t_IP_DropLabel.text == string.Empty) {
			GameObject MP = Instantiate (MS.GetComponent <Main_Scripts> ().Prefab_Panl_Message, transform.position, Quaternion.identity)as GameObject;
			MP.GetComponent<PanelMessage_Scripts> ().Tx_TitleMes.text = string.Empty + SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [53];
			MP.GetComponent<PanelMessage_Scripts> ().Tx_DescrMes.text = string.Empty + SLV.GetComponent <SaveLoadGame_Scr> ().Event_Text [159];
		} else {
			// Picks the first squad of the target group, matched by Group_Pref, whose
			// SquadeDefence is 0. Setting i to 1000 ends the loop right after that match.
			GameObject[] AllSquades = GameObject.FindGameObjectsWithTag ("Squade");
			GameObject FreeSquade = null;
			for (int i = 0; i < AllSquades.Length; i++) {
				if (AllSquades [i].GetComponent<Squade_Warrior> ().Group_Pref == MGC_TargetGroup.GetComponent<Group_Scripts> ().Group_Name_Pref && AllSquades [i].GetComponent<Squade_Warrior> ().SquadeDefence == 0) {
					FreeSquade = AllSquades [i];
					i = 1000;
				}
			}
			if (FreeSquade != null) {
				// The squad is aimed by moving its Mover to the chosen location before
				// Move_Start(false). MGC pays only in this branch, and message 171 then names the
				// location.
				FreeSquade.GetComponent<Squade_Warrior> ().Mover.position = DropUserArray [Ddown.value].transform.position;
				FreeSquade.GetComponent<Squade_Warrior> ().Move_Start (false);
				PanelInfo_Close ();
				Perc_panel.SetActive (false);

				MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money -= Now_perc.GetComponent<Perc_Scripts> ().PercCost;

				GameObject MP = Instantiate (MS.GetComponent <Main_Scripts> ().Prefab_Panl_Message, transform.position, Quaternion.identity)as GameObject;
				MP.GetComponent<PanelMessage_Scripts> ().Tx_TitleMes.text = string.Empty + SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [53];
				MP.GetComponent<PanelMessage_Scripts> ().Tx_DescrMes.text = string.Empty + SLV.GetComponent <SaveLoadGame_Scr> ().Event_Text [171] + DropUserArray [Ddown.value].GetComponent<Local_Scripts> ().NameLocal;
			} else {//если нет сквадов в наличии
				GameObject MP = Instantiate (MS.GetComponent <Main_Scripts> ().Prefab_Panl_Message, transform.position, Quaternion.identity)as GameObject;
				MP.GetComponent<PanelMessage_Scripts> ().Tx_TitleMes.text = string.Empty + SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [53];
				MP.GetComponent<PanelMessage_Scripts> ().Tx_DescrMes.text = string.Empty + SLV.GetComponent <SaveLoadGame_Scr> ().Event_Text [170];
				PanelInfo_Close ();
				Perc_panel.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Lists every location not controlled under text_NameGroupThis_Pref, the complement of the
	/// HelpToPos list.
	/// </summary>
	public void Attack_ToPos_Open(){

		NowPerc = 5;
        Now_perc = ArrayAllPerc[5];

		Ddown.gameObject.SetActive (true);
		t_IP_DropLabel.gameObject.SetActive (true);

		// Same affordability rule and dropdown layout as HelpToPos_Open; only the location filter
		// below differs.
		if (Now_perc.GetComponent<Perc_Scripts> ().PercCost <= MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money) {
            t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[156] + Now_perc.GetComponent<Perc_Scripts>().PercCost + "$";
            But_Apply.interactable = true;
        }else{
            t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[12] + " \n" + SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[12]+" "+ Now_perc.GetComponent<Perc_Scripts>().PercCost + "$";
            But_Apply.interactable = false;
        }

		t_IP_costPerc.gameObject.SetActive (true);

		t_IP_DropLabel.text = string.Empty;

		Panel_Info.SetActive (true);

        t_IP_NamePerk.text = Now_perc.GetComponent<Perc_Scripts>().MyTextName;

		Ddown.options.Clear ();
		Ddown.options.Add (new Dropdown.OptionData (string.Empty));


		GameObject[] AllLocal = GameObject.FindGameObjectsWithTag ("Local");
		int DropIndex = 1;
		for (int i=0;i<AllLocal.Length;i++){
			if (AllLocal [i].GetComponent<Local_Scripts> ().ControlPref != MS.GetComponent <Main_Scripts> ().text_NameGroupThis_Pref) {
				Ddown.options.Add (new Dropdown.OptionData (AllLocal [i].GetComponent<Local_Scripts> ().NameLocal));
				DropUserArray [DropIndex] = AllLocal [i];
				DropIndex++;
			}
		}

	}

	//Событие кнопки при выборе юзером
	public void Attack_ToPos_Apply(){
		if (t_IP_DropLabel.text == string.Empty) {
			GameObject MP = Instantiate (MS.GetComponent <Main_Scripts> ().Prefab_Panl_Message, transform.position, Quaternion.identity)as GameObject;
			MP.GetComponent<PanelMessage_Scripts> ().Tx_TitleMes.text = string.Empty + SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [53];
			MP.GetComponent<PanelMessage_Scripts> ().Tx_DescrMes.text = string.Empty+ SLV.GetComponent <SaveLoadGame_Scr> ().Event_Text [159];
		} else {
			// Same flow as HelpToPos_Apply. The first free target-group squad moves to the chosen
			// location, MGC pays only when one is found, and message 171 names the location.
			GameObject[] AllSquades = GameObject.FindGameObjectsWithTag ("Squade");
			GameObject FreeSquade = null;
			for (int i = 0; i < AllSquades.Length; i++) {
				if (AllSquades [i].GetComponent<Squade_Warrior> ().Group_Pref == MGC_TargetGroup.GetComponent<Group_Scripts> ().Group_Name_Pref && AllSquades [i].GetComponent<Squade_Warrior> ().SquadeDefence == 0) {
					FreeSquade = AllSquades [i];
					i = 1000;
				}
			}
			if (FreeSquade != null) {
				FreeSquade.GetComponent<Squade_Warrior> ().Mover.position = DropUserArray [Ddown.value].transform.position;
                FreeSquade.GetComponent<Squade_Warrior>().Move_Start(false);
				PanelInfo_Close ();
				Perc_panel.SetActive (false);

				MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money -= Now_perc.GetComponent<Perc_Scripts> ().PercCost;

				GameObject MP = Instantiate (MS.GetComponent <Main_Scripts> ().Prefab_Panl_Message, transform.position, Quaternion.identity)as GameObject;
				MP.GetComponent<PanelMessage_Scripts> ().Tx_TitleMes.text = string.Empty + SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [53];
				MP.GetComponent<PanelMessage_Scripts> ().Tx_DescrMes.text = string.Empty + SLV.GetComponent <SaveLoadGame_Scr> ().Event_Text [171] + DropUserArray [Ddown.value].GetComponent<Local_Scripts> ().NameLocal;
			} else {//если нет сквадов в наличии
				GameObject MP = Instantiate (MS.GetComponent <Main_Scripts> ().Prefab_Panl_Message, transform.position, Quaternion.identity)as GameObject;
				MP.GetComponent<PanelMessage_Scripts> ().Tx_TitleMes.text = string.Empty + SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [53];
				MP.GetComponent<PanelMessage_Scripts> ().Tx_DescrMes.text = string.Empty + SLV.GetComponent <SaveLoadGame_Scr> ().Event_Text [170];
				PanelInfo_Close ();
				Perc_panel.SetActive (false);
			}
		}
	}



	public void Attack_enemy_Open(){

		// Perk 7 is opened here; Attack_Logovo_Open takes perk 6. Only the pairing with
		// Press_Apply_Perc's case numbers matters.
		NowPerc = 7;
        Now_perc = ArrayAllPerc[7];

		Ddown.gameObject.SetActive (true);
		t_IP_DropLabel.gameObject.SetActive (true);

		if (Now_perc.GetComponent<Perc_Scripts> ().PercCost <= MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money) {
            t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[156] + Now_perc.GetComponent<Perc_Scripts>().PercCost + "$";
            But_Apply.interactable = true;
        }else{
            t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[12] + " \n" + SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[12]+" "+ Now_perc.GetComponent<Perc_Scripts>().PercCost + "$";
            But_Apply.interactable = false;
        }

		t_IP_costPerc.gameObject.SetActive (true);

		t_IP_DropLabel.text = string.Empty;

		Panel_Info.SetActive (true);

        t_IP_NamePerk.text = Now_perc.GetComponent<Perc_Scripts>().MyTextName;

		Ddown.options.Clear ();
		Ddown.options.Add (new Dropdown.OptionData (string.Empty));



		int DropIndex = 1;
		// Lists groups from Group_Class whose Relative toward MGC's Group_Index is -2500 or lower.
		// A group at -5000 after WAR_Apply is listed, and one at 0 after Peas_Apply is not. The
		// row shows Group_Name_Text, but the slot stores that group's Base_Local, so squads head
		// to its base.
		for (int i=0; i < SLV.GetComponent<SaveLoadGame_Scr>().Group_Class.Length; i++) {
			if (SLV.GetComponent<SaveLoadGame_Scr> ().Group_Class [i].GetComponent<Group_Scripts> ().Relative [MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Group_Index] <= -2500) {
				Ddown.options.Add (new Dropdown.OptionData (SLV.GetComponent<SaveLoadGame_Scr> ().Group_Class [i].GetComponent<Group_Scripts>().Group_Name_Text));
				DropUserArray [DropIndex] = SLV.GetComponent<SaveLoadGame_Scr> ().Group_Class [i].GetComponent<Group_Scripts>().Base_Local;
				DropIndex++;
			}
		}

	}

	//Событие кнопки при выборе юзером
	public void Attack_enemy_Apply(){

		// Set when at least one squad was sent. It decides between charging and showing message
		// 170.
		bool AttackOk = false;

		if (t_IP_DropLabel.text == string.Empty) {//если не ввыбранно цели


			GameObject MP = Instantiate (MS.GetComponent <Main_Scripts> ().Prefab_Panl_Message, transform.position, Quaternion.identity)as GameObject;
			MP.GetComponent<PanelMessage_Scripts> ().Tx_TitleMes.text = string.Empty + SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [53];
			MP.GetComponent<PanelMessage_Scripts> ().Tx_DescrMes.text = string.Empty + SLV.GetComponent <SaveLoadGame_Scr> ().Event_Text [159];
		} else {
			// A null slot means the listed group has no Base_Local. Text 172 is then shown,
			// AttackOk stays false, and the 170 branch below runs as well.
			if (DropUserArray [Ddown.value] != null) {//если код отдал цель боевикам
				GameObject[] AllSquades = GameObject.FindGameObjectsWithTag ("Squade");
				// This loop does not stop at a match, unlike the other squad Apply methods, so
				// every free squad of the target group is sent to the same base.
				for (int i = 0; i < AllSquades.Length; i++) {
					if (AllSquades [i].GetComponent<Squade_Warrior> ().Group_Pref == MGC_TargetGroup.GetComponent<Group_Scripts> ().Group_Name_Pref && AllSquades [i].GetComponent<Squade_Warrior> ().SquadeDefence == 0) {//в группе найден свобоный сквад
						AllSquades [i].GetComponent<Squade_Warrior> ().Mover.position = DropUserArray [Ddown.value].transform.position;
						AllSquades [i].GetComponent<Squade_Warrior> ().Move_Start (false);
						AttackOk = true;
					}
				}
			} else {// если цель не найдена
				GameObject MP = Instantiate (MS.GetComponent <Main_Scripts> ().Prefab_Panl_Message, transform.position, Quaternion.identity)as GameObject;
				MP.GetComponent<PanelMessage_Scripts> ().Tx_TitleMes.text = string.Empty + SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [53];
				MP.GetComponent<PanelMessage_Scripts> ().Tx_DescrMes.text = string.Empty + SLV.GetComponent <SaveLoadGame_Scr> ().Event_Text [172];
			}

			// Money is charged once, however many squads were sent.
			if (AttackOk == true) {
				PanelInfo_Close ();
				Perc_panel.SetActive (false);
				MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money -= Now_perc.GetComponent<Perc_Scripts> ().PercCost;
			} else {//если нет сквадов в наличии
				GameObject MP = Instantiate (MS.GetComponent <Main_Scripts> ().Prefab_Panl_Message, transform.position, Quaternion.identity)as GameObject;
				MP.GetComponent<PanelMessage_Scripts> ().Tx_TitleMes.text = string.Empty + SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [53];
				MP.GetComponent<PanelMessage_Scripts> ().Tx_DescrMes.text = string.Empty + SLV.GetComponent <SaveLoadGame_Scr> ().Event_Text [170];
				PanelInfo_Close ();
				Perc_panel.SetActive (false);
			}

		}
	}


	public void Attack_Logovo_Open(){

		// Perk 6 targets Logovo objects instead of locations.
		NowPerc = 6;
        Now_perc = ArrayAllPerc[6];
		 
		Ddown.gameObject.SetActive (true);
		t_IP_DropLabel.gameObject.SetActive (true);

		if (Now_perc.GetComponent<Perc_Scripts> ().PercCost <= MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money) {
            t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[156] + Now_perc.GetComponent<Perc_Scripts>().PercCost + "$";
            But_Apply.interactable = true;
        }else{
            t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[12] + " \n" + SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[12]+" "+ Now_perc.GetComponent<Perc_Scripts>().PercCost + "$";
            But_Apply.interactable = false;
        }

		t_IP_DropLabel.text = string.Empty;

		Panel_Info.SetActive (true);

		t_IP_NamePerk.text = Now_perc.GetComponent<Perc_Scripts> ().MyTextName;

		t_IP_costPerc.gameObject.SetActive (true);

		Ddown.options.Clear ();
		Ddown.options.Add (new Dropdown.OptionData (string.Empty));

		// Lists only Logovo objects whose Live is 1. Every row carries the same text 160, so rows
		// differ only by their position in the list.
		GameObject[] AllMLP = GameObject.FindGameObjectsWithTag ("Logovo");
		int DropIndex = 1;
		for (int i=0;i<AllMLP.Length;i++){
			if (AllMLP [i].GetComponent<Monster_Local_Scripts> ().Live == 1) {
				Ddown.options.Add (new Dropdown.OptionData (SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text[160]));
				DropUserArray [DropIndex] = AllMLP [i];
				DropIndex++;
			}
		}
	}

	//Событие  при выборе юзером
	public void Attack_Logovo_Apply(){

		if (t_IP_DropLabel.text == string.Empty) {
			GameObject MP = Instantiate (MS.GetComponent <Main_Scripts> ().Prefab_Panl_Message, transform.position, Quaternion.identity)as GameObject;
			MP.GetComponent<PanelMessage_Scripts> ().Tx_TitleMes.text = string.Empty + SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [53];
			MP.GetComponent<PanelMessage_Scripts> ().Tx_DescrMes.text = string.Empty + SLV.GetComponent <SaveLoadGame_Scr> ().Event_Text [159];
		} else {
			// Same free-squad search, movement and charging as HelpToPos_Apply. The confirmation
			// joins texts 171 and 160, since these targets are not read through Local_Scripts.
			GameObject[] AllSquades = GameObject.FindGameObjectsWithTag ("Squade");
			GameObject FreeSquade = null;
			for (int i = 0; i < AllSquades.Length; i++) {
				if (AllSquades [i].GetComponent<Squade_Warrior> ().Group_Pref == MGC_TargetGroup.GetComponent<Group_Scripts> ().Group_Name_Pref && AllSquades [i].GetComponent<Squade_Warrior> ().SquadeDefence == 0) {
					FreeSquade = AllSquades [i];
					i = 1000;
				}
			}
			if (FreeSquade != null) {
				FreeSquade.GetComponent<Squade_Warrior> ().Mover.position = DropUserArray [Ddown.value].transform.position;
				FreeSquade.GetComponent<Squade_Warrior> ().Move_Start (false);
				PanelInfo_Close ();
				Perc_panel.SetActive (false);

				MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money -= Now_perc.GetComponent<Perc_Scripts> ().PercCost;

				GameObject MP = Instantiate (MS.GetComponent <Main_Scripts> ().Prefab_Panl_Message, transform.position, Quaternion.identity)as GameObject;
				MP.GetComponent<PanelMessage_Scripts> ().Tx_TitleMes.text = string.Empty + SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [53];
				MP.GetComponent<PanelMessage_Scripts> ().Tx_DescrMes.text = string.Empty + SLV.GetComponent <SaveLoadGame_Scr> ().Event_Text [171] + SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text[160];
			} else {//если нет сквадов в наличии
				GameObject MP = Instantiate (MS.GetComponent <Main_Scripts> ().Prefab_Panl_Message, transform.position, Quaternion.identity)as GameObject;
				MP.GetComponent<PanelMessage_Scripts> ().Tx_TitleMes.text = string.Empty + SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [53];
				MP.GetComponent<PanelMessage_Scripts> ().Tx_DescrMes.text = string.Empty + SLV.GetComponent <SaveLoadGame_Scr> ().Event_Text [170];
				PanelInfo_Close ();
				Perc_panel.SetActive (false);
			}
		}
	}

	public void Blow_Info_Open(){

		NowPerc = 8;
        Now_perc = ArrayAllPerc[8];

		

		// Perks without a target hide Ddown and its label, and the dropdown keeps only the empty
		// row. When Money falls short, the cost line is entry 12 alone, without the price.
		Ddown.gameObject.SetActive (false);
		t_IP_DropLabel.gameObject.SetActive (false);

		if (Now_perc.GetComponent<Perc_Scripts> ().PercCost <= MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money) {
			t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [173] + Now_perc.GetComponent<Perc_Scripts> ().PercCost + "$";
			But_Apply.interactable = true;
		} else {
			t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [12];
			But_Apply.interactable = false;
		}

		t_IP_costPerc.gameObject.SetActive (true);

		Panel_Info.SetActive (true);

		t_IP_NamePerk.text = Now_perc.GetComponent<Perc_Scripts> ().MyTextName;

		Ddown.options.Clear ();
		Ddown.options.Add (new Dropdown.OptionData (string.Empty));
	}

	//Событие  при выборе юзером
	public void Blow_Info_Apply(){


		// There is no target to check, so the cost is charged at once.
		MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money -= Now_perc.GetComponent<Perc_Scripts> ().PercCost;

		PanelInfo_Close ();
		Perc_panel.SetActive (false);


		// Computes (1500 - BlowTime) / 60 and floors it for the message. BlowTime 300 gives 1200 /
		// 60 = 20. BlowTime 1495, as set by BlowCal_Apply, gives 5 / 60, shown as 0.
		float ClouserBlow = 1500f;
		ClouserBlow -= MS.GetComponent <Main_Scripts> ().BlowTime;
		ClouserBlow /= 60f;

		// Stores the message under key Wmes_ plus the current MesCount, then increments the count
		// so the next message gets a new key. With MesCount 3 this writes Wmes_3 and leaves 4.
		// ResMesCountInfo runs after the increment, and the same three steps recur in the other
		// message-writing Apply methods.
		PlayerPrefs.SetString ("Wmes_"+MS.GetComponent <Main_Scripts> ().MesCount, MS.GetComponent <Main_Scripts> ().Save_Loader.GetComponent<SaveLoadGame_Scr> ().Event_Text [174] + Mathf.FloorToInt (ClouserBlow) + " " + MS.GetComponent <Main_Scripts> ().Save_Loader.GetComponent<SaveLoadGame_Scr> ().Event_Text [175]);
		MS.GetComponent <Main_Scripts> ().MesCount++;
		MS.GetComponent <Main_Scripts> ().ResMesCountInfo ();
	}
		
	public void Heal_All_Open(){

		NowPerc = 9;
        Now_perc = ArrayAllPerc[9];

		// Built like Blow_Info_Open, with cost-line text 176.
		Ddown.gameObject.SetActive (false);
		t_IP_DropLabel.gameObject.SetActive (false);

		if (Now_perc.GetComponent<Perc_Scripts> ().PercCost <= MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money) {
            t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[176] + Now_perc.GetComponent<Perc_Scripts>().PercCost + "$";
            But_Apply.interactable = true;
        }else{
            t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[12];
            But_Apply.interactable = false;
        }
		t_IP_costPerc.gameObject.SetActive (true);

		Panel_Info.SetActive (true);

        t_IP_NamePerk.text = Now_perc.GetComponent<Perc_Scripts>().MyTextName;

		Ddown.options.Clear ();
		Ddown.options.Add (new Dropdown.OptionData (string.Empty));
	}

	public void Heal_All_Aplly(){
		// Charged at once, like every targetless perk.
		MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money -= Now_perc.GetComponent<Perc_Scripts> ().PercCost;

		PanelInfo_Close ();
		Perc_panel.SetActive (false);

		GameObject[] AllSquad = GameObject.FindGameObjectsWithTag ("Squade");
		// Only squads with MySquade set are affected: Radiation and Hunger go to 0 and Health
		// returns to OldHealth.
		for (int i=0;i< AllSquad.Length;i++){
			if (AllSquad [i].GetComponent<Squade_Warrior> ().MySquade) {
				AllSquad [i].GetComponent<Squade_Warrior> ().Radiation = 0;
				AllSquad [i].GetComponent<Squade_Warrior> ().Health = AllSquad [i].GetComponent<Squade_Warrior> ().OldHealth;
				AllSquad [i].GetComponent<Squade_Warrior> ().Hunger = 0;
			}
		}

		// Logs text 177 with the same Wmes_ key and counter steps as Blow_Info_Apply.
		PlayerPrefs.SetString ("Wmes_"+MS.GetComponent <Main_Scripts> ().MesCount, MS.GetComponent <Main_Scripts> ().Save_Loader.GetComponent<SaveLoadGame_Scr> ().Event_Text [177]);
		MS.GetComponent <Main_Scripts> ().MesCount++;
		MS.GetComponent <Main_Scripts> ().ResMesCountInfo ();
	}

	public void ArtScan_Open(){

		// Targetless perk 10 with cost-line text 178.
		NowPerc = 10;
        Now_perc = ArrayAllPerc[10];

		Ddown.gameObject.SetActive (false);
		t_IP_DropLabel.gameObject.SetActive (false);

		if (Now_perc.GetComponent<Perc_Scripts> ().PercCost <= MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money) {
			t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [178] + Now_perc.GetComponent<Perc_Scripts> ().PercCost + "$";
			But_Apply.interactable = true;
		} else {
			t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [12];
			But_Apply.interactable = false;
		}

		t_IP_costPerc.gameObject.SetActive (true);

		Panel_Info.SetActive (true);

		t_IP_NamePerk.text = Now_perc.GetComponent<Perc_Scripts> ().MyTextName;

		Ddown.options.Clear ();
		Ddown.options.Add (new Dropdown.OptionData (string.Empty));
	}

	/// <summary>
	/// Marks every "Anomal" object on C_MAP for 10 seconds, with text 179 if it still holds
	/// artifacts (ArtHave &gt; 0) and text 180 if not. A "C_MAP" object must exist.
	/// </summary>
	public void ArtScan_Apply(){
		MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money -= Now_perc.GetComponent<Perc_Scripts> ().PercCost;

	
		GameObject[] AllArt = GameObject.FindGameObjectsWithTag ("Anomal");
		for (int i = 0; i < AllArt.Length; i++) {
			GameObject Anomal_Inform = Instantiate (PrefAnomal_Inform);
			// C_MAP is looked up by name for every marker. Position is assigned in world space
			// after parenting, so the marker sits on the anomaly whatever the parent's transform
			// is.
			Anomal_Inform.transform.SetParent (GameObject.Find ("C_MAP").transform);
			Anomal_Inform.transform.localScale = new Vector2 (1, 1);
			Anomal_Inform.transform.position = AllArt [i].transform.position;

			if (AllArt [i].GetComponent<Anomalies_Scripts> ().ArtHave > 0) {
				Anomal_Inform.transform.FindChild ("TINFO").gameObject.GetComponent<Text> ().text = MS.GetComponent <Main_Scripts> ().Save_Loader.GetComponent<SaveLoadGame_Scr> ().Event_Text [179];
			} else {
				Anomal_Inform.transform.FindChild ("TINFO").gameObject.GetComponent<Text> ().text = MS.GetComponent <Main_Scripts> ().Save_Loader.GetComponent<SaveLoadGame_Scr> ().Event_Text [180];
			}

			Destroy (Anomal_Inform.gameObject, 10f);
		}


		// Once Perc_panel is hidden, Press_close_Panel takes its second branch and plays the Close
		// animation.
		PanelInfo_Close ();
		Perc_panel.SetActive (false);
		Press_close_Panel ();
	}

	public void ArtReborn_Open(){

		// Targetless perk 11 with cost-line text 181.
		NowPerc = 11;
        Now_perc = ArrayAllPerc[11];

		Ddown.gameObject.SetActive (false);
		t_IP_DropLabel.gameObject.SetActive (false);

		if (Now_perc.GetComponent<Perc_Scripts> ().PercCost <= MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money) {
			t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [181] + Now_perc.GetComponent<Perc_Scripts> ().PercCost + "$";
			But_Apply.interactable = true;
		} else {
			t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [12];
			But_Apply.interactable = false;
		}

		t_IP_costPerc.gameObject.SetActive (true);

		Panel_Info.SetActive (true);

		t_IP_NamePerk.text = Now_perc.GetComponent<Perc_Scripts> ().MyTextName;

		Ddown.options.Clear ();
		Ddown.options.Add (new Dropdown.OptionData (string.Empty));
	}

	public void ArtReborn_Apply(){
		MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money -= Now_perc.GetComponent<Perc_Scripts> ().PercCost;

		PanelInfo_Close ();
		Perc_panel.SetActive (false);

		GameObject[] AllArt = GameObject.FindGameObjectsWithTag ("Anomal");
		// Every Anomal object gets ArtHave 3, so a later ArtScan_Apply labels each one with text
		// 179.
		for (int i = 0; i < AllArt.Length; i++) {
			AllArt [i].GetComponent<Anomalies_Scripts> ().ArtHave = 3;
		}
		PlayerPrefs.SetString ("Wmes_" + MS.GetComponent <Main_Scripts> ().MesCount, MS.GetComponent <Main_Scripts> ().Save_Loader.GetComponent<SaveLoadGame_Scr> ().Event_Text [182]);
		MS.GetComponent <Main_Scripts> ().MesCount++;
		MS.GetComponent <Main_Scripts> ().ResMesCountInfo ();
	}

	public void BlowSave_Open(){

		// Targetless perk 12 with cost-line text 183.
		NowPerc = 12;
        Now_perc = ArrayAllPerc[12];

		Ddown.gameObject.SetActive (false);
		t_IP_DropLabel.gameObject.SetActive (false);

		if (Now_perc.GetComponent<Perc_Scripts> ().PercCost <= MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money) {
			t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [183] + Now_perc.GetComponent<Perc_Scripts> ().PercCost + "$";
			But_Apply.interactable = true;
		} else {
			t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [12];
			But_Apply.interactable = false;
		}

		t_IP_costPerc.gameObject.SetActive (true);

		Panel_Info.SetActive (true);

		t_IP_NamePerk.text = Now_perc.GetComponent<Perc_Scripts> ().MyTextName;

		Ddown.options.Clear ();
		Ddown.options.Add (new Dropdown.OptionData (string.Empty));
	}

	public void Blow_Save_Apply(){
		MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money -= Now_perc.GetComponent<Perc_Scripts> ().PercCost;

		PanelInfo_Close ();
		Perc_panel.SetActive (false);


		GameObject[] GetSquade = GameObject.FindGameObjectsWithTag ("Squade");
		// Only squads with MySquade set are marked. Nothing in this class sets BlowSave back to
		// false.
		for (int i=0; i < GetSquade.Length; i++) {
			if (GetSquade [i].GetComponent<Squade_Warrior> ().MySquade) {
				GetSquade [i].GetComponent<Squade_Warrior> ().BlowSave = true;
			}
		}

		PlayerPrefs.SetString ("Wmes_" + MS.GetComponent <Main_Scripts> ().MesCount, MS.GetComponent <Main_Scripts> ().Save_Loader.GetComponent<SaveLoadGame_Scr> ().Event_Text [184]);
		MS.GetComponent <Main_Scripts> ().MesCount++;
		MS.GetComponent <Main_Scripts> ().ResMesCountInfo ();
	}



	public void BlowCall_Open(){

		// Targetless perk 13 with cost-line text 185.
		NowPerc = 13;
        Now_perc = ArrayAllPerc[13];

		Ddown.gameObject.SetActive (false);
		t_IP_DropLabel.gameObject.SetActive (false);

		if (Now_perc.GetComponent<Perc_Scripts> ().PercCost <= MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money) {
			t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [185] + Now_perc.GetComponent<Perc_Scripts> ().PercCost + "$";
			But_Apply.interactable = true;
		} else {
			t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [12];
			But_Apply.interactable = false;
		}

		t_IP_costPerc.gameObject.SetActive (true);

		Panel_Info.SetActive (true);

		t_IP_NamePerk.text = Now_perc.GetComponent<Perc_Scripts> ().MyTextName;

		Ddown.options.Clear ();
		Ddown.options.Add (new Dropdown.OptionData (string.Empty));
	}
		
	public void BlowCal_Apply(){
		MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money -= Now_perc.GetComponent<Perc_Scripts> ().PercCost;

		PanelInfo_Close ();
		Perc_panel.SetActive (false);

		// Sets BlowTime to 1495 without writing a message. In Blow_Info_Apply's formula this
		// leaves 5 / 60, floored to 0.
		MS.GetComponent <Main_Scripts> ().BlowTime = 1495;
	}

	public void RadarHit_Open(){

		NowPerc = 14;
        Now_perc = ArrayAllPerc[14];

		// In this method the cost line is filled before Ddown and its label are shown; the end
		// state matches the other target perks.
		if (Now_perc.GetComponent<Perc_Scripts> ().PercCost <= MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money) {
			t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [186] + Now_perc.GetComponent<Perc_Scripts> ().PercCost + "$";
			But_Apply.interactable = true;
		} else {
			t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [12];
			But_Apply.interactable = false;
		}

		t_IP_costPerc.gameObject.SetActive (true);

		Ddown.gameObject.SetActive (true);

		t_IP_DropLabel.gameObject.SetActive (true);

		t_IP_DropLabel.text = string.Empty;

		Panel_Info.SetActive (true);

		t_IP_NamePerk.text = Now_perc.GetComponent<Perc_Scripts> ().MyTextName;

		Ddown.options.Clear ();
		Ddown.options.Add (new Dropdown.OptionData (string.Empty));


		// Every Local object is listed, with no control filter, so any location can be picked.
		GameObject[] AllLocal = GameObject.FindGameObjectsWithTag ("Local");
		int DropIndex = 1;
		for (int i = 0; i < AllLocal.Length; i++) {
			Ddown.options.Add (new Dropdown.OptionData (AllLocal [i].GetComponent<Local_Scripts> ().NameLocal));
			DropUserArray [DropIndex] = AllLocal [i];
			DropIndex++;
		}
	}

	public void RadarHit_Apply(){

		if (t_IP_DropLabel.text == string.Empty) {
			GameObject MP = Instantiate (MS.GetComponent <Main_Scripts> ().Prefab_Panl_Message, transform.position, Quaternion.identity)as GameObject;
			MP.GetComponent<PanelMessage_Scripts> ().Tx_TitleMes.text = string.Empty + SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [53];
			MP.GetComponent<PanelMessage_Scripts> ().Tx_DescrMes.text = string.Empty + SLV.GetComponent <SaveLoadGame_Scr> ().Event_Text [159];
		} else {
			// Charged only after the empty-label guard passes.
			MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money -= Now_perc.GetComponent<Perc_Scripts> ().PercCost;

			PanelInfo_Close ();
			Perc_panel.SetActive (false);

			// Called after Perc_panel is hidden, so the panel plays its Close animation while the
			// marker appears.
			Press_close_Panel ();


			GameObject RadarHit = Instantiate (Prefab_radarHit);
			RadarHit.transform.SetParent (GameObject.Find ("C_MAP").transform);
			RadarHit.transform.localScale = new Vector2 (1, 1);
			RadarHit.transform.position = DropUserArray [Ddown.value].transform.position;

			// The camera follows the chosen location's transform, not the spawned marker.
			Camera.main.GetComponent <CameraScroller> ().ObjectLook = DropUserArray [Ddown.value].transform;
			Camera.main.GetComponent <CameraScroller> ().Follow = true;

		}
	}

	public void Helic_Call_Open(){

		NowPerc = 15;
        Now_perc = ArrayAllPerc[15];

		// Cost-line text 187; otherwise laid out like RadarHit_Open, including the unfiltered
		// location list.
		if (Now_perc.GetComponent<Perc_Scripts> ().PercCost <= MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money) {
			t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [187] + Now_perc.GetComponent<Perc_Scripts> ().PercCost + "$";
			But_Apply.interactable = true;
		} else {
			t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [12];
			But_Apply.interactable = false;
		}

		t_IP_costPerc.gameObject.SetActive (true);

		Ddown.gameObject.SetActive (true);

		t_IP_DropLabel.gameObject.SetActive (true);

		t_IP_DropLabel.text = string.Empty;

		Panel_Info.SetActive (true);

		t_IP_NamePerk.text = Now_perc.GetComponent<Perc_Scripts> ().MyTextName;

		Ddown.options.Clear ();
		Ddown.options.Add (new Dropdown.OptionData (string.Empty));


		GameObject[] AllLocal = GameObject.FindGameObjectsWithTag ("Local");
		int DropIndex = 1;
		for (int i = 0; i < AllLocal.Length; i++) {
			Ddown.options.Add (new Dropdown.OptionData (AllLocal [i].GetComponent<Local_Scripts> ().NameLocal));
			DropUserArray [DropIndex] = AllLocal [i];
			DropIndex++;
		}
	}

	public void Helic_Call_Apply(){

		if (t_IP_DropLabel.text == string.Empty) {
			GameObject MP = Instantiate (MS.GetComponent <Main_Scripts> ().Prefab_Panl_Message, transform.position, Quaternion.identity)as GameObject;
			MP.GetComponent<PanelMessage_Scripts> ().Tx_TitleMes.text = string.Empty + SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [53];
			MP.GetComponent<PanelMessage_Scripts> ().Tx_DescrMes.text = string.Empty + SLV.GetComponent <SaveLoadGame_Scr> ().Event_Text [159];
		} else {
			MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money -= Now_perc.GetComponent<Perc_Scripts> ().PercCost;

			PanelInfo_Close ();
			Perc_panel.SetActive (false);

			Press_close_Panel ();

			// The helicopter starts at world point (0, -8) with scale 0.2 and receives both the
			// target position and the target object. Move starts it, and AttackMonster stays false
			// for this perk.
			GameObject Helicopter = Instantiate (Prefab_Helicopter);
			Helicopter.transform.localScale = new Vector2 (0.2f, 0.2f);
			Helicopter.transform.position = new Vector2 (0, -8);
			Helicopter.GetComponent<Helicopter_Scripts> ().Pos_Target = DropUserArray [Ddown.value].transform.position;
            Helicopter.GetComponent<Helicopter_Scripts>().MoveTarget = DropUserArray [Ddown.value];
			Helicopter.GetComponent<Helicopter_Scripts> ().Move = true;
			Helicopter.GetComponent<Helicopter_Scripts> ().AttackMonster = false;

			// Destroy with a delay of 30 removes the helicopter 30 seconds later, whatever it is
			// doing then.
			Destroy (Helicopter,30);

			// The camera follows the helicopter itself rather than the target.
			Camera.main.GetComponent <CameraScroller> ().ObjectLook = Helicopter.transform;
			Camera.main.GetComponent <CameraScroller> ().Follow = true;
		}
	}

	public void Helic_Monster_Open(){

		NowPerc = 17;
        Now_perc = ArrayAllPerc[17];

		// Cost-line text 188, shared with Helic_Troop_Open.
		if (Now_perc.GetComponent<Perc_Scripts> ().PercCost <= MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money) {
			t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [188] + Now_perc.GetComponent<Perc_Scripts> ().PercCost + "$";
			But_Apply.interactable = true;
		} else {
			t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [12];
			But_Apply.interactable = false;
		}

		t_IP_costPerc.gameObject.SetActive (true);

		Ddown.gameObject.SetActive (true);

		t_IP_DropLabel.gameObject.SetActive (true);

		t_IP_DropLabel.text = string.Empty;

		Panel_Info.SetActive (true);

		t_IP_NamePerk.text = Now_perc.GetComponent<Perc_Scripts> ().MyTextName;

		Ddown.options.Clear ();
		Ddown.options.Add (new Dropdown.OptionData (string.Empty));


		GameObject[] AllLocal = GameObject.FindGameObjectsWithTag ("Local");
		int DropIndex = 1;
		for (int i = 0; i < AllLocal.Length; i++) {
			Ddown.options.Add (new Dropdown.OptionData (AllLocal [i].GetComponent<Local_Scripts> ().NameLocal));
			DropUserArray [DropIndex] = AllLocal [i];
			DropIndex++;
		}
	}

	public void Helic_Monster_Apply(){

		if (t_IP_DropLabel.text == string.Empty) {
			GameObject MP = Instantiate (MS.GetComponent <Main_Scripts> ().Prefab_Panl_Message, transform.position, Quaternion.identity)as GameObject;
			MP.GetComponent<PanelMessage_Scripts> ().Tx_TitleMes.text = string.Empty + SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [53];
			MP.GetComponent<PanelMessage_Scripts> ().Tx_DescrMes.text = string.Empty + SLV.GetComponent <SaveLoadGame_Scr> ().Event_Text [159];
		} else {
			MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money -= Now_perc.GetComponent<Perc_Scripts> ().PercCost;

			PanelInfo_Close ();
			Perc_panel.SetActive (false);

			Press_close_Panel ();

			GameObject Helicopter = Instantiate (Prefab_Helicopter);
			Helicopter.transform.localScale = new Vector2 (0.2f, 0.2f);
			Helicopter.transform.position = new Vector2 (0, -8);
			Helicopter.GetComponent<Helicopter_Scripts> ().Pos_Target = DropUserArray [Ddown.value].transform.position;
			Helicopter.GetComponent<Helicopter_Scripts> ().MoveTarget = DropUserArray [Ddown.value];
			Helicopter.GetComponent<Helicopter_Scripts> ().Move = true;
			// The only difference from Helic_Call_Apply is that AttackMonster is true.
			Helicopter.GetComponent<Helicopter_Scripts> ().AttackMonster = true;

			Destroy (Helicopter,30);

			Camera.main.GetComponent <CameraScroller> ().ObjectLook = Helicopter.transform;
			Camera.main.GetComponent <CameraScroller> ().Follow = true;
		}
	}


	public void Helic_Troop_Open(){

		NowPerc = 16;
        Now_perc = ArrayAllPerc[16];

		if (Now_perc.GetComponent<Perc_Scripts> ().PercCost <= MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money) {
			// Shares cost-line text 188 with Helic_Monster_Open.
			t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [188] + Now_perc.GetComponent<Perc_Scripts> ().PercCost + "$";
			But_Apply.interactable = true;
		} else {
			t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [12];
			But_Apply.interactable = false;
		}

		t_IP_costPerc.gameObject.SetActive (true);

		Ddown.gameObject.SetActive (true);

		t_IP_DropLabel.gameObject.SetActive (true);

		t_IP_DropLabel.text = string.Empty;

		Panel_Info.SetActive (true);

		t_IP_NamePerk.text = Now_perc.GetComponent<Perc_Scripts> ().MyTextName;

		Ddown.options.Clear ();
		Ddown.options.Add (new Dropdown.OptionData (string.Empty));


		GameObject[] AllLocal = GameObject.FindGameObjectsWithTag ("Local");
		int DropIndex = 1;
		for (int i = 0; i < AllLocal.Length; i++) {
			Ddown.options.Add (new Dropdown.OptionData (AllLocal [i].GetComponent<Local_Scripts> ().NameLocal));
			DropUserArray [DropIndex] = AllLocal [i];
			DropIndex++;
		}
	}

	public void Helic_Troop_Apply(){

		if (t_IP_DropLabel.text == string.Empty) {
			GameObject MP = Instantiate (MS.GetComponent <Main_Scripts> ().Prefab_Panl_Message, transform.position, Quaternion.identity)as GameObject;
			MP.GetComponent<PanelMessage_Scripts> ().Tx_TitleMes.text = string.Empty + SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [53];
			MP.GetComponent<PanelMessage_Scripts> ().Tx_DescrMes.text = string.Empty + SLV.GetComponent <SaveLoadGame_Scr> ().Event_Text [159];
		} else {
			MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money -= Now_perc.GetComponent<Perc_Scripts> ().PercCost;

			PanelInfo_Close ();
			Perc_panel.SetActive (false);

			Press_close_Panel ();

			GameObject Helicopter = Instantiate (Prefab_Helicopter);
			Helicopter.transform.localScale = new Vector2 (0.2f, 0.2f);
			Helicopter.transform.position = new Vector2 (0, -8);
			Helicopter.GetComponent<Helicopter_Scripts> ().Pos_Target = DropUserArray [Ddown.value].transform.position;
			Helicopter.GetComponent<Helicopter_Scripts> ().MoveTarget = DropUserArray [Ddown.value];
			Helicopter.GetComponent<Helicopter_Scripts> ().Move = true;
			Helicopter.GetComponent<Helicopter_Scripts> ().AttackMonster = false;
			// Adds Trooper and a group prefix on top of the Helic_Call_Apply setup.
			// PrefCallerGroup comes from MGC_TargetGroup, not from MGC.
			Helicopter.GetComponent<Helicopter_Scripts> ().Trooper = true;
			Helicopter.GetComponent<Helicopter_Scripts> ().PrefCallerGroup = MGC_TargetGroup.GetComponent<Group_Scripts> ().Group_Name_Pref;

			Destroy (Helicopter,30);

			Camera.main.GetComponent <CameraScroller> ().ObjectLook = Helicopter.transform;
			Camera.main.GetComponent <CameraScroller> ().Follow = true;
		}
	}

	public void FindTroop_Open(){

		NowPerc = 18;
        Now_perc = ArrayAllPerc[18];

		if (Now_perc.GetComponent<Perc_Scripts> ().PercCost <= MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money) {
			t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [189] + Now_perc.GetComponent<Perc_Scripts> ().PercCost + "$";
			But_Apply.interactable = true;
		} else {
			t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [12];
			But_Apply.interactable = false;
		}

		t_IP_costPerc.gameObject.SetActive (true);

		// Ddown is hidden while its label stays visible and empty. FindTroop_Apply does not read
		// the label.
		Ddown.gameObject.SetActive (false);

		t_IP_DropLabel.gameObject.SetActive (true);

		t_IP_DropLabel.text = string.Empty;

		Panel_Info.SetActive (true);

		t_IP_NamePerk.text = Now_perc.GetComponent<Perc_Scripts> ().MyTextName;

		Ddown.options.Clear ();
		Ddown.options.Add (new Dropdown.OptionData (string.Empty));

	}

	public void FindTroop_Apply(){
		MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money -= Now_perc.GetComponent<Perc_Scripts> ().PercCost;

		GameObject[] AllViniat = GameObject.FindGameObjectsWithTag ("Troop");
		// Each Troop object gets TroopIdentific 1 before its Refresh, so the refresh sees the new
		// value.
		for (int i = 0; i < AllViniat.Length; i++) {
			AllViniat [i].GetComponent<LocalChangerArrowScripts> ().TroopIdentific = 1;
			AllViniat [i].GetComponent<LocalChangerArrowScripts> ().Refresh ();
		}

		// Logs text 190 with the usual Wmes_ key and counter steps before the panel closes.
		PlayerPrefs.SetString ("Wmes_" + MS.GetComponent <Main_Scripts> ().MesCount, MS.GetComponent <Main_Scripts> ().Save_Loader.GetComponent<SaveLoadGame_Scr> ().Event_Text [190]);
		MS.GetComponent <Main_Scripts> ().MesCount++;
		MS.GetComponent <Main_Scripts> ().ResMesCountInfo ();

		PanelInfo_Close ();
		Perc_panel.SetActive (false);

		Press_close_Panel ();
	}

	public void Ressurection_Open(){

		NowPerc = 19;
        // Targetless perk 19 with cost-line text 191, and the same visible but unused label as
        // FindTroop_Open.
        Now_perc = ArrayAllPerc[19];

		if (Now_perc.GetComponent<Perc_Scripts> ().PercCost <= MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money) {
			t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [191] + Now_perc.GetComponent<Perc_Scripts> ().PercCost + "$";
			But_Apply.interactable = true;
		} else {
			t_IP_costPerc.text = SLV.GetComponent<SaveLoadGame_Scr> ().Event_Text [12];
			But_Apply.interactable = false;
		}

		t_IP_costPerc.gameObject.SetActive (true);

		Ddown.gameObject.SetActive (false);

		t_IP_DropLabel.gameObject.SetActive (true);

		t_IP_DropLabel.text = string.Empty;

		Panel_Info.SetActive (true);

		t_IP_NamePerk.text = Now_perc.GetComponent<Perc_Scripts> ().MyTextName;

		Ddown.options.Clear ();
		Ddown.options.Add (new Dropdown.OptionData (string.Empty));

	}
	public void Ressurection_Apply(){
		MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().Money -= Now_perc.GetComponent<Perc_Scripts> ().PercCost;


		// Only the first three MasterArray entries are checked. Each entry equal to 2 becomes 0
		// and other values stay, so {2, 1, 2} becomes {0, 1, 0}.
		if (MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().MasterArray [0] == 2) {
			MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().MasterArray [0] = 0;
		}
		if (MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().MasterArray [1] == 2) {
			MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().MasterArray [1] = 0;
		}
		if (MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().MasterArray [2] == 2) {
			MS.GetComponent <Main_Scripts> ().MGC.GetComponent<Group_Scripts> ().MasterArray [2] = 0;
		}


		PlayerPrefs.SetString ("Wmes_" + MS.GetComponent <Main_Scripts> ().MesCount, MS.GetComponent <Main_Scripts> ().Save_Loader.GetComponent<SaveLoadGame_Scr> ().Event_Text [192]);
		MS.GetComponent <Main_Scripts> ().MesCount++;
		MS.GetComponent <Main_Scripts> ().ResMesCountInfo ();

		PanelInfo_Close ();
		Perc_panel.SetActive (false);

		Press_close_Panel ();

	}

	/// <summary>
	/// Single handler for the apply button. It runs the Apply of the perk last opened, then resets
	/// the title to text 128 in every case, including after an Apply that only showed a message.
	/// </summary>
	public void Press_Apply_Perc(){
		switch (NowPerc) {
		case 0://WAR
			WAR_Apply ();
			break;
		case 1://Peas
			Peas_Apply ();
			break;
		case 2://Buy Pos
			BuyPos_Apply ();
			break;
		case 3://Sale Pos
			SalePos_Apply ();
			break;
		case 4://Help Pos
			HelpToPos_Apply ();
			break;
		case 5://Attack ToPos
			Attack_ToPos_Apply ();
			break;
		case 6://Attack ToLogovo
			Attack_Logovo_Apply ();
			break;
		case 7://Attack Enemy
			Attack_enemy_Apply ();
			break;
		case 8://Info About Blow
			Blow_Info_Apply ();
			break;
		case 9://Aplly Heal for all
			Heal_All_Aplly ();
			break;
		case 10://Apply scan for Art
			ArtScan_Apply ();
			break;
		case 11://Apply reborn all Art
			ArtReborn_Apply ();
			break;
		case 12://Blow save for squades
			Blow_Save_Apply ();
			break;
	    case 13://CalBlowForGroup
			BlowCal_Apply ();
			break;
		case 14://Radar Hit 
			RadarHit_Apply ();
			break;
		case 15://Helic to point
			Helic_Call_Apply ();
			break;
		case 16://Helic troop
			Helic_Troop_Apply();
			break;
		case 17://Helic monster
			Helic_Monster_Apply();
			break;
		case 18://Find Troop
			FindTroop_Apply();
			break;
		case 19://Ressurection
			Ressurection_Apply();
			break;		
		}
			
		t_Title.text = MS.GetComponent <Main_Scripts> ().Save_Loader.GetComponent<SaveLoadGame_Scr> ().Event_Text [128];
	}

	/// <summary>
	/// Returns the info panel to its hidden, empty state. Every Apply path that finishes its perk,
	/// and each no-squad branch, calls this.
	/// </summary>
	public void PanelInfo_Close(){
		Panel_Info.SetActive (false);//Скрыть
		t_IP_DropLabel.text = string.Empty;
		Ddown.gameObject.SetActive (false);
		t_IP_costPerc.gameObject.SetActive (false);
		t_IP_NamePerk.text = string.Empty;
		t_IP_DropLabel.gameObject.SetActive (false);
	}

	/// <summary>
	/// Restores normal time after destroying and pairs with TimeStop. The line after Destroy still
	/// runs because Unity removes the object at the end of the frame.
	/// </summary>
	public void DestroyPanel(){
		Destroy (this.gameObject);
		Time.timeScale = 1;
	}

	/// <summary>
	/// Freezes scaled time at 0. In this class only DestroyPanel sets it back to 1.
	/// </summary>
	public void TimeStop(){
		Time.timeScale = 0;
	}
}
