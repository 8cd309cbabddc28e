/*
 * A vacancy slot holding one unit taken from GP_Unit_Class_Scripts; pressing it returns that unit
 * to stock and blanks the icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class GP_Vacant_Scripts : MonoBehaviour
{
	public GameObject MyUnit;
	public Sprite NullSprite;
	


	public void PressVacant()
	{
		if (MyUnit != null) {
			MyUnit.GetComponent <GP_Unit_Class_Scripts> ().Unit_Kol ++;
			MyUnit.GetComponent <GP_Unit_Class_Scripts> ().Refresh ();
			MyUnit = null;
			gameObject.GetComponent <Image> ().sprite = NullSprite;
		}
	}
}
