/*
 * Shows a group's level-up: Show reads the current Level_group of the player's group object, found
 * through Main_Scripts, and displays that value minus one as the old level and the value itself as
 * the new one.
 */
using UnityEngine;
using UnityEngine.UI;


public class GP_LevelUp_Pref_Scripts : MonoBehaviour {

public int old;
public int Ne;

public Text t_Old;
public Text t_New;

GameObject MS;
	GameObject MGC;
public void Show()
{
MS = GameObject.Find("MS");
	MGC = GameObject.Find(MS.GetComponent<Main_Scripts>().text_NameGroupThis);

			old = MGC.GetComponent<GP_Group_Scripts> ().Level_group - 1;
			Ne = MGC.GetComponent<GP_Group_Scripts> ().Level_group;
			t_Old.text = ""+old;
			t_New.text = ""+Ne;

}

public void destructor()
{
	Destroy (this.gameObject);
}
}
