/*
 * Forwards a press on this point to Main_Scripts.Press_Construct, passing itself.
 */
using UnityEngine;

public class GP_StructDot_Scripts : MonoBehaviour {

	public void PressToDot () {
	

		var MS = GameObject.Find ("MS");

		MS.GetComponent<Main_Scripts> ().Press_Construct (gameObject);

	
	}


}
