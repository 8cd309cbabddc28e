/*
 * Drives a message from another group that the player can accept or refuse. Squadecanhelp chooses
 * between a peace offer and a plea to help a wounded squad. NameGroup must be set before
 * Press_To_Message; its StartMes call finds that group's object and keeps it in GroupClassfrend,
 * which Press_Ok and Press_NO act on.
 */
using UnityEngine;
using UnityEngine.UI;

public class GP_GoFrendPanel_Scripts : MonoBehaviour {

	public Image ic_IconGroup;
	public Text t_NameGroup;
	public Text t_ApplyTextname;
	[HideInInspector]public string NameGroup;

	public GameObject PanelMes;
	public GameObject MesSmall;
	public GameObject PanelApply;
	public GameObject TextCanHelpenemy;
	public GameObject TextCanFrendEnemy;
	[HideInInspector]public GameObject GroupClassfrend;
	public bool Squadecanhelp;



		public void StartMes(){
	
		// Both branches find the same group object and icon; only the visible text block and the
		// sender line differ.
		if (!Squadecanhelp) {
			TextCanFrendEnemy.SetActive(true);
			TextCanHelpenemy.SetActive(false);
			GroupClassfrend=GameObject.Find(NameGroup);
			t_NameGroup.text = "От кого: Командир группировки "+NameGroup+".";
			ic_IconGroup.sprite=GroupClassfrend.GetComponent<GP_Group_Scripts>().MygroupSmallIcon;
		} else {
			TextCanFrendEnemy.SetActive(false);
			TextCanHelpenemy.SetActive(true);
			GroupClassfrend=GameObject.Find(NameGroup);
			t_NameGroup.text = "От кого: Командир боевого отряда группировки "+NameGroup+".";
			ic_IconGroup.sprite=GroupClassfrend.GetComponent<GP_Group_Scripts>().MygroupSmallIcon;
		}


	}


	public void Press_To_Message(){
		PanelMes.SetActive (true);
		MesSmall.SetActive (false);
		StartMes ();


	}


		public void Press_Ok(){


		if (!Squadecanhelp) {
			GroupClassfrend.GetComponent<GP_Group_Scripts> ().Tofrend ();
			t_ApplyTextname.text = "Теперь вы нейтральны с группировкой " + NameGroup + ".";
			PanelApply.SetActive (true);
		} else {
			GroupClassfrend.GetComponent<GP_Group_Scripts> ().HlpSquadeEnemy();
			t_ApplyTextname.text = "Ваши бойцы не бросили раненых бойцов группировки " + NameGroup + ". Ваши отношения улучшились.";
			PanelApply.SetActive (true);

		}
	}

	public void Press_NO(){
		

		if (!Squadecanhelp) {
			// Refusing a peace offer turns the group hostile, while refusing help changes nothing
			// before the panel is destroyed.
			GroupClassfrend.GetComponent<GP_Group_Scripts> ().GoEnemy();
			PressClose();		
		} else {
			PressClose();		
		}
	


	}


	public void PressClose(){
		// Destroys the whole message object, not just this component.
		Destroy (this.gameObject);
	}
}
