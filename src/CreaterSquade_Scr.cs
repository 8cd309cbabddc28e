/*
 * Runs a training queue of squads for the player's group. Queued squads sit in WaitSquades, and
 * their icons show in WaitSquades_Nulls. Reload moves the first filled slot into NowSquade and
 * starts the progress slider. RePosition then shifts the remaining entries toward slot 0. Update
 * advances the slider each frame. When it fills, SquadeInstance spawns the squad at the group
 * base, or a message is shown if there is no base or no room. The cancel buttons refund
 * Cost_Squade, release any master slot, and re-run RePosition or Reload so the queue stays packed
 * from the front.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreaterSquade_Scr : MonoBehaviour
{
	/// <summary>
	/// Scene object found by name in Start; every other member reaches Main_Scripts, the save
	/// loader and message prefabs through it.
	/// </summary>
	GameObject MS;
	/// <summary>
	/// The player's group controller, taken from Main_Scripts; it supplies Base_Local, squad
	/// limits, speeds, money and MasterArray.
	/// </summary>
	GameObject MGC;
	/// <summary>
	/// Queue slots, filled from the front; a null entry is an empty slot, and RePosition keeps
	/// later entries moved up into earlier empty ones.
	/// </summary>
	public GameObject[] WaitSquades;
	/// <summary>
	/// Icon images that mirror WaitSquades index for index; an empty slot shows NullSquadeIcon.
	/// </summary>
	public Image[] WaitSquades_Nulls;
	/// <summary>
	/// Squad currently in training, or null when idle; Reload only fills it when it is null.
	/// </summary>
	public GameObject NowSquade;
	/// <summary>
	/// True while the slider should advance for NowSquade; Update checks it together with NowSquade
	/// being non-null.
	/// </summary>
	public bool Created;
	public Slider SliderProgress;
	public float TimeToCreate;
	public Sprite NullSquadeIcon;
	public Image Icon_NowSquade;

	/// <summary>
	/// Expects an object named "MS" in the scene, otherwise Find returns null and the next line
	/// throws.
	/// </summary>
	void Start ()
	{
		MS = GameObject.Find ("MS");
		MGC = MS.GetComponent<Main_Scripts> ().MGC;
	}

	/// <summary>
	/// Does nothing while a squad is training or still held in NowSquade, so calling it after each
	/// change is harmless.
	/// </summary>
	public void Reload ()
	{
		if (!Created && !NowSquade) {
			// Takes only the lowest filled slot: setting i to 100 ends the loop after the first
			// hit.
			for (int i = 0; i < WaitSquades.Length; i++) {
				if (WaitSquades [i] != null) {
					NowSquade = WaitSquades [i].gameObject;
					Icon_NowSquade.sprite = NowSquade.GetComponent<Image> ().sprite;
					WaitSquades [i] = null;
					WaitSquades_Nulls [i].GetComponent<Image> ().sprite = NullSquadeIcon;
					// The slider's maximum is the training time in seconds, because Update adds
					// deltaTime each frame; a TimeToCreateSquade of 12 takes about 12 seconds.
					SliderProgress.maxValue = NowSquade.GetComponent<SquadeUnitInfoScripts> ().TimeToCreateSquade;
					SliderProgress.value = 0;
					i = 100;
					Created = true;
					// Slot i was just emptied, so the queue is compacted to keep the next squad at
					// the front.
					RePosition ();
				}
			}
		}
	}

	/// <summary>
	/// Moves one squad from slot i+1 into an empty slot i, then recurses to rescan from the start.
	/// Repeated moves slide every later squad forward, e.g. [null, A, null, B] becomes [A, B, null,
	/// null]. The i &lt; 4 check keeps j = i + 1 at index 4 or below.
	/// </summary>
	void RePosition ()
	{
		for (int i = 0; i < WaitSquades.Length; i++) {
			if (WaitSquades [i] == null && i < 4) {
				int j = i;
				j++;
				if (WaitSquades [j] != null) {
					WaitSquades [i] = WaitSquades [j].gameObject;
					WaitSquades_Nulls [i].sprite = WaitSquades [j].gameObject.GetComponent<Image> ().sprite;
					WaitSquades_Nulls [j].sprite = NullSquadeIcon;
					WaitSquades [j] = null;
					RePosition ();
				}
			}
		}
	}

	/// <summary>
	/// Progress runs on real seconds: 1 * deltaTime is added per frame, so the slider value counts
	/// elapsed seconds.
	/// </summary>
	void Update ()
	{
		if (Created && NowSquade != null) {
			SliderProgress.value += 1 * Time.deltaTime;
			if (SliderProgress.value >= SliderProgress.maxValue) {
				// Cleared first so the spawn or the message happens once. If either message branch
				// runs, NowSquade stays set with Created false, so Update stops and Reload will
				// not advance the queue until Press_Cancel_Now clears it.
				Created = false;
				if (MGC.GetComponent<Group_Scripts> ().Base_Local != null) {
					// Spawns only while the number of this squad type on the map is below its
					// maximum; both arrays are indexed by IndexSquade.
					if (MGC.GetComponent<Group_Scripts> ().SquadeOnMapNowArray [NowSquade.GetComponent<SquadeUnitInfoScripts> ().IndexSquade] < MGC.GetComponent<Group_Scripts> ().SquadeOnMapMaxArray [NowSquade.GetComponent<SquadeUnitInfoScripts> ().IndexSquade]) {
						SliderProgress.value = 0;
						SliderProgress.maxValue = 1;
						Icon_NowSquade.sprite = NullSquadeIcon;
						// The slider and icon are reset before spawning because SquadeInstance
						// calls Reload, which may set up the next squad's slider.
						SquadeInstance ();
					} else {
						GameObject Mes = Instantiate (MS.GetComponent<Main_Scripts> ().Prefab_Bot_Message, this.transform.position, Quaternion.identity) as GameObject;
						Mes.GetComponent<PanelMessage_Scripts> ().Tx_TitleMes.text = "" + MS.GetComponent<Main_Scripts> ().Save_Loader.GetComponent<SaveLoadGame_Scr> ().Event_Text [69];
						Mes.GetComponent<PanelMessage_Scripts> ().Tx_DescrMes.text = "" + MS.GetComponent<Main_Scripts> ().Save_Loader.GetComponent<SaveLoadGame_Scr> ().Event_Text [29];
					}
				} else {
					GameObject Mes = Instantiate (MS.GetComponent<Main_Scripts> ().Prefab_Bot_Message, this.transform.position, Quaternion.identity) as GameObject;
					Mes.GetComponent<PanelMessage_Scripts> ().Tx_TitleMes.text = "" + MS.GetComponent<Main_Scripts> ().Save_Loader.GetComponent<SaveLoadGame_Scr> ().Event_Text [69];
					Mes.GetComponent<PanelMessage_Scripts> ().Tx_DescrMes.text = "" + MS.GetComponent<Main_Scripts> ().Save_Loader.GetComponent<SaveLoadGame_Scr> ().Event_Text [28];
				}
			}
		}
	}

	/// <summary>
	/// Instantiates the squad prefab at the base, copies stats and inventory from NowSquade's info
	/// onto the warrior's Squade_Warrior, then frees NowSquade and calls Reload so the next queued
	/// squad starts.
	/// </summary>
	void SquadeInstance ()
	{
		MS.GetComponent<Main_Scripts> ().RespawnMonster ();
		GameObject s_instance = Instantiate (NowSquade.GetComponent<SquadeUnitInfoScripts> ().Squade_Prefab.gameObject, MGC.GetComponent<Group_Scripts> ().Base_Local.transform.position, Quaternion.identity) as GameObject;

		s_instance.transform.SetParent (GameObject.Find ("C_NPC").transform);
		s_instance.transform.localScale = new Vector2 (1, 1);

		// The Squade_Warrior component sits on the Core object of the child named "Warrior_0", not
		// on the instance root.
		GameObject WarriorGG = s_instance.transform.Find ("Warrior_0").gameObject.GetComponent<WarriorScripts> ().Core; 

		// Применение отрядных скриптов к объекту
		WarriorGG.GetComponent<Squade_Warrior> ().Group_Pref = MS.GetComponent<Main_Scripts> ().text_NameGroupThis_Pref;
		WarriorGG.GetComponent<Squade_Warrior> ().SquadeMain = s_instance;
		WarriorGG.GetComponent<Squade_Warrior> ().Squade_Classs = NowSquade.GetComponent<SquadeUnitInfoScripts> ().NameSquade;
		WarriorGG.GetComponent<Squade_Warrior> ().Index_Squade = NowSquade.GetComponent<SquadeUnitInfoScripts> ().IndexSquade;
		WarriorGG.GetComponent<Squade_Warrior> ().Index_Weapon = NowSquade.GetComponent<SquadeUnitInfoScripts> ().Index_Weapon;
		WarriorGG.GetComponent<Squade_Warrior> ().Index_Armore = NowSquade.GetComponent<SquadeUnitInfoScripts> ().Index_Armore;
		WarriorGG.GetComponent<Squade_Warrior> ().Health = NowSquade.GetComponent<SquadeUnitInfoScripts> ().HP;
		// OldHealth starts equal to Health, so the new squad begins with no recorded change.
		WarriorGG.GetComponent<Squade_Warrior> ().OldHealth = WarriorGG.GetComponent<Squade_Warrior> ().Health;
		WarriorGG.GetComponent<Squade_Warrior> ().Damage = NowSquade.GetComponent<SquadeUnitInfoScripts> ().AT;
		WarriorGG.GetComponent<Squade_Warrior> ().ArtFind_Skills = NowSquade.GetComponent<SquadeUnitInfoScripts> ().ArtFind_Skills;
		WarriorGG.GetComponent<Squade_Warrior> ().ActivWarrior = NowSquade.GetComponent<SquadeUnitInfoScripts> ().ActiveWarrior;
		WarriorGG.GetComponent<Squade_Warrior> ().MasterInt = NowSquade.GetComponent<SquadeUnitInfoScripts> ().MasterIndex;
		WarriorGG.GetComponent<Squade_Warrior> ().SppedMoveConst = MGC.GetComponent<Group_Scripts> ().SpeedSquade [NowSquade.GetComponent<SquadeUnitInfoScripts> ().IndexSquade];

		// Байды инвенторя
		for (int i = 0; i < NowSquade.GetComponent<SquadeUnitInfoScripts> ().InventSquade.Length; i++) {
			WarriorGG.GetComponent<Squade_Warrior> ().InventArray [i] = NowSquade.GetComponent<SquadeUnitInfoScripts> ().InventSquade [i];
		}

		s_instance.name = "Suqade_" + WarriorGG.GetComponent<Squade_Warrior> ().Group_Pref + "_" + WarriorGG.GetComponent<Squade_Warrior> ().Squade_Classs;

		// The mover is placed within ±0.5 units of the base on each axis, so squads spawned
		// together do not stack exactly.
		WarriorGG.GetComponent<Squade_Warrior> ().Mover.transform.position = new Vector2 (MGC.GetComponent<Group_Scripts> ().Base_Local.transform.position.x + Random.Range (-0.5f, 0.5f), MGC.GetComponent<Group_Scripts> ().Base_Local.transform.position.y + Random.Range (-0.5f, 0.5f));
		WarriorGG.GetComponent<Squade_Warrior> ().Move_Start (false);

		if (NowSquade.GetComponent<SquadeUnitInfoScripts> ().Master) {
			// Marks this master index as taken in the group; the cancel handlers set it back to 0.
			MGC.GetComponent<Group_Scripts> ().MasterArray [NowSquade.GetComponent<SquadeUnitInfoScripts> ().MasterIndex] = 1;
			NowSquade.GetComponent<SquadeUnitInfoScripts> ().Refresh_MasterInfo ();
		}

		WarriorGG.GetComponent<Squade_Warrior> ().ResetSquadeOne ();
		WarriorGG.GetComponent<Squade_Warrior> ().Refresh_Weapon_Armore ();
		NowSquade.GetComponent<SquadeUnitInfoScripts> ().Refresh_Info ();
		// Must be nulled before Reload, which returns at once while NowSquade is set.
		NowSquade = null;
		Reload ();
		// Monster groups report readiness through Monster_Replicator with the squad index; other
		// groups use Say_Ready_Squade.
		if (MGC.GetComponent<Group_Scripts> ().Group_Name_Pref == "Monster") {
			MGC.GetComponent<Monster_Replicator> ().Say_Ready_Monster (WarriorGG.GetComponent<Squade_Warrior> ().Index_Squade);
		} else {
			MGC.GetComponent<Group_Scripts> ().Say_Ready_Squade ();
		}
		MS.GetComponent<Main_Scripts> ().Message_EndTraining (WarriorGG.gameObject);
	}

	/// <summary>
	/// Press_Cancel_0 to Press_Cancel_4 share one pattern for their own slot: refund the squad's
	/// cost, release its master index, refresh the info panel, clear the slot and icon, then
	/// compact the queue.
	/// </summary>
	public void Press_Cancel_0 ()
	{
		if (WaitSquades [0] != null) {
			MGC.GetComponent<Group_Scripts> ().Money += WaitSquades [0].GetComponent<SquadeUnitInfoScripts> ().Cost_Squade;
			if (WaitSquades [0].GetComponent<SquadeUnitInfoScripts> ().Master) {
				MGC.GetComponent<Group_Scripts> ().MasterArray [WaitSquades [0].GetComponent<SquadeUnitInfoScripts> ().MasterIndex] = 0;
				WaitSquades [0].GetComponent<SquadeUnitInfoScripts> ().Refresh_MasterInfo ();
			}
			WaitSquades [0].GetComponent<SquadeUnitInfoScripts> ().Refresh_Money_And_Checker ();
			WaitSquades [0] = null;
			WaitSquades_Nulls [0].GetComponent<Image> ().sprite = NullSquadeIcon;
			RePosition ();
		}
	}

	public void Press_Cancel_1 ()
	{
		if (WaitSquades [1] != null) {
			MGC.GetComponent<Group_Scripts> ().Money += WaitSquades [1].GetComponent<SquadeUnitInfoScripts> ().Cost_Squade;
			if (WaitSquades [1].GetComponent<SquadeUnitInfoScripts> ().Master) {
				MGC.GetComponent<Group_Scripts> ().MasterArray [WaitSquades [1].GetComponent<SquadeUnitInfoScripts> ().MasterIndex] = 0;
				WaitSquades [1].GetComponent<SquadeUnitInfoScripts> ().Refresh_MasterInfo ();
			}
			WaitSquades [1].GetComponent<SquadeUnitInfoScripts> ().Refresh_Money_And_Checker ();
			WaitSquades [1] = null;
			WaitSquades_Nulls [1].GetComponent<Image> ().sprite = NullSquadeIcon;
			RePosition ();
		}
	}

	public void Press_Cancel_2 ()
	{
		if (WaitSquades [2] != null) {
			MGC.GetComponent<Group_Scripts> ().Money += WaitSquades [2].GetComponent<SquadeUnitInfoScripts> ().Cost_Squade;
			if (WaitSquades [2].GetComponent<SquadeUnitInfoScripts> ().Master) {
				MGC.GetComponent<Group_Scripts> ().MasterArray [WaitSquades [2].GetComponent<SquadeUnitInfoScripts> ().MasterIndex] = 0;
				WaitSquades [2].GetComponent<SquadeUnitInfoScripts> ().Refresh_MasterInfo ();
			}
			WaitSquades [2].GetComponent<SquadeUnitInfoScripts> ().Refresh_Money_And_Checker ();
			WaitSquades [2] = null;
			WaitSquades_Nulls [2].GetComponent<Image> ().sprite = NullSquadeIcon;
			RePosition ();
		}
	}

	public void Press_Cancel_3 ()
	{
		if (WaitSquades [3] != null) {
			MGC.GetComponent<Group_Scripts> ().Money += WaitSquades [3].GetComponent<SquadeUnitInfoScripts> ().Cost_Squade;
			if (WaitSquades [3].GetComponent<SquadeUnitInfoScripts> ().Master) {
				MGC.GetComponent<Group_Scripts> ().MasterArray [WaitSquades [3].GetComponent<SquadeUnitInfoScripts> ().MasterIndex] = 0;
				WaitSquades [3].GetComponent<SquadeUnitInfoScripts> ().Refresh_MasterInfo ();
			}
			WaitSquades [3].GetComponent<SquadeUnitInfoScripts> ().Refresh_Money_And_Checker ();
			WaitSquades [3] = null;
			WaitSquades_Nulls [3].GetComponent<Image> ().sprite = NullSquadeIcon;
			RePosition ();
		}
	}

	public void Press_Cancel_4 ()
	{
		if (WaitSquades [4] != null) {
			MGC.GetComponent<Group_Scripts> ().Money += WaitSquades [4].GetComponent<SquadeUnitInfoScripts> ().Cost_Squade;
			if (WaitSquades [4].GetComponent<SquadeUnitInfoScripts> ().Master) {
				MGC.GetComponent<Group_Scripts> ().MasterArray [WaitSquades [4].GetComponent<SquadeUnitInfoScripts> ().MasterIndex] = 0;
				WaitSquades [4].GetComponent<SquadeUnitInfoScripts> ().Refresh_MasterInfo ();
			}
			WaitSquades [4].GetComponent<SquadeUnitInfoScripts> ().Refresh_Money_And_Checker ();
			WaitSquades [4] = null;
			WaitSquades_Nulls [4].GetComponent<Image> ().sprite = NullSquadeIcon;
			RePosition ();
		}
	}

	/// <summary>
	/// Refunds the squad in training, resets the slider and icon, and calls Reload so the front of
	/// the queue starts training at once.
	/// </summary>
	public void Press_Cancel_Now ()
	{
		if (NowSquade != null) {
			MGC.GetComponent<Group_Scripts> ().Money += NowSquade.GetComponent<SquadeUnitInfoScripts> ().Cost_Squade;
			NowSquade.GetComponent<SquadeUnitInfoScripts> ().Refresh_Money_And_Checker ();
			if (NowSquade.GetComponent<SquadeUnitInfoScripts> ().Master) {
				MGC.GetComponent<Group_Scripts> ().MasterArray [NowSquade.GetComponent<SquadeUnitInfoScripts> ().MasterIndex] = 0;
				NowSquade.GetComponent<SquadeUnitInfoScripts> ().Refresh_MasterInfo ();
			}
			Created = false;
			NowSquade = null;
			SliderProgress.value = 0;
			SliderProgress.maxValue = 1;
			Icon_NowSquade.sprite = NullSquadeIcon;
			Reload ();
		}
	}

	/// <summary>
	/// Opening and closing only toggle the Animator's "Open" bool; the queue keeps running either
	/// way.
	/// </summary>
	public void Press_Close_Creater ()
	{
		gameObject.GetComponent<Animator> ().SetBool ("Open", false);
	}

	public void Press_Open_Creater ()
	{
		gameObject.GetComponent<Animator> ().SetBool ("Open", true);
	}
}
