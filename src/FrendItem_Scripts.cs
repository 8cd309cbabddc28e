/*
 * Shows one group in a relations list, comparing that group (TGC, from Group_Class by IndexGroup)
 * with the player's group (AGK). REsRelat reads how TGC rates the player, using -2500 as the
 * hostility threshold. A click, except on the player's own group or when the player is the Monster
 * group, loads the shared friend panel. It unlocks each perk button whose NeedRelative the
 * relation reaches and enables the task button only for non-hostile groups.
 */
using UnityEngine; using System.Collections; using UnityEngine.UI; using UnityEngine.EventSystems;

public class FrendItem_Scripts : MonoBehaviour, IPointerClickHandler {
	private GameObject MS;
	public GameObject[] MyActivePercArray;
	public GameObject PanelPerc;
	public GameObject MainPanel;
	private GameObject AGK;
	private GameObject TGC;
	public int IndexGroup;
	public int RelatMeToThis;
	public Text t_Title_textNG;
	public Text t_tnisgroupname;
	public Text t_relattometext;
	public Slider Sl_RelatToMe;

	public void Start ()
	{
		MS = GameObject.Find ("MS");
		AGK = MS.GetComponent<Main_Scripts> ().MGC;
		TGC = MS.GetComponent<Main_Scripts> ().Save_Loader.GetComponent<SaveLoadGame_Scr> ().Group_Class [IndexGroup];
		t_tnisgroupname.text = TGC.GetComponent<Group_Scripts> ().Group_Name_Text;
		REsRelat ();
	}
	public void REsRelat ()
	{
		// Relation is read from the target group's Relative array at the player's Group_Index, so
		// it is how TGC rates the player.
		RelatMeToThis = TGC.GetComponent<Group_Scripts> ().Relative [AGK.GetComponent<Group_Scripts> ().Group_Index];
		if (RelatMeToThis <= -2500) {
			t_relattometext.text = MS.GetComponent<Main_Scripts> ().Save_Loader.GetComponent<SaveLoadGame_Scr> ().Event_Text [1];
			t_relattometext.color = Color.red;
		} else {
			t_relattometext.text = MS.GetComponent<Main_Scripts> ().Save_Loader.GetComponent<SaveLoadGame_Scr> ().Event_Text [152];
			t_relattometext.color = Color.green;
		}
		// The player's own row shows no relation text.
		if (AGK == TGC) {
			t_relattometext.text = string.Empty;
		}

	}

	public void OnPointerClick (PointerEventData eventData)
	{
		if (AGK != TGC && AGK.GetComponent<Group_Scripts> ().Group_Name_Pref != "Monster") {
			
			MainPanel.GetComponent<FriendPanel_Scripts> ().Alldisable ();
			MainPanel.GetComponent<FriendPanel_Scripts> ().NowGroupMain = this.gameObject;
			MainPanel.GetComponent<FriendPanel_Scripts> ().MGC_TargetGroup = TGC;
			PanelPerc.SetActive (true);
			t_Title_textNG.text = TGC.GetComponent<Group_Scripts> ().Group_Name_Text;
			Sl_RelatToMe.value = RelatMeToThis;


			// Отображение кнопочек
			for (int i = 0; i < MyActivePercArray.Length; i++) {
				// A perk unlocks when the relation is at or above its NeedRelative; e.g. 500
				// unlocks a perk needing 0 but not one needing 1000.
				if (RelatMeToThis >= MyActivePercArray [i].GetComponent<Perc_Scripts> ().NeedRelative) {
					
					MyActivePercArray [i].transform.FindChild ("Block").gameObject.SetActive (false);
					MyActivePercArray [i].GetComponent<Button> ().interactable = true;
					MyActivePercArray [i].transform.FindChild ("Text").GetComponent<Text> ().text = MyActivePercArray [i].GetComponent<Perc_Scripts> ().MyTextName;
				}
			}
			// -2499 is the non-hostile side of REsRelat's -2500 limit. A value of -2400 relocks
			// perk button 1 and enables tasks, while -2600 keeps button 1 as the loop left it and
			// disables tasks.
			if (RelatMeToThis >= -2499) {
				MyActivePercArray [1].GetComponent<Button> ().interactable = false;
				MyActivePercArray [1].transform.FindChild ("Block").gameObject.SetActive (true);
				MyActivePercArray [1].transform.FindChild ("Text").GetComponent<Text> ().text = string.Empty;
				MainPanel.GetComponent<FriendPanel_Scripts> ().button_Task.interactable = true;
			} else {
				
				MainPanel.GetComponent<FriendPanel_Scripts> ().button_Task.interactable = false;

			}
		}
	}
}
