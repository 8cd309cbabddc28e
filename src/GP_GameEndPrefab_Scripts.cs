/*
 * Fills the end-of-game screen for the player's group and hands off to the End scene. Start reads
 * the group identifier from MS and copies the commander name and message from the XML element
 * named text_ plus that identifier. Press_Next records the winning group's name and id in
 * PlayerPrefs, sets the SCM loader's scene to End and raises its GoNext animator flag.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using System.IO;

public class GP_GameEndPrefab_Scripts : MonoBehaviour {

		private GameObject MyClass;
		private GameObject MS;
		private XmlTextReader reader;
		private int myidentiderGroup;

		public TextAsset GT_endsText;
		public Sprite[]GroupcommSprite;
		public Image IconCommGroup;
		public Text NameGroup;
		public Text NameKommander;
		public Text DesriptinMess;
		GameObject SCM;

public void Press_Next(){

		PlayerPrefs.SetString ("WinGroup",MS.GetComponent<Main_Scripts> ().text_NameGroupThis);
		PlayerPrefs.SetInt ("WinGroupId", myidentiderGroup);
		SCM.GetComponent<Small_Loader_Scripts> ().SceneName = "End"; 
		SCM.GetComponent<Animator> ().SetBool ("GoNext", true);
		
	}


 void Start(){


		SCM = GameObject.Find("SCM");
	
	
		MS = GameObject.Find ("MS");
		MyClass = GameObject.Find(MS.GetComponent<Main_Scripts> ().text_NameGroupThis);            
		reader = new XmlTextReader(new StringReader(GT_endsText.text));
		myidentiderGroup=MS.GetComponent<Main_Scripts> ().MyIdentifer;



		while (reader.Read()) {

			if (reader.Name == "text_"+myidentiderGroup) {

				// The sprite array is indexed by the group identifier, so it needs an entry for
				// each identifier in use.
				IconCommGroup.sprite=GroupcommSprite[myidentiderGroup];
				NameGroup.text="Группировка: "+MS.GetComponent<Main_Scripts> ().text_NameGroupThis;
				NameKommander.text=string.Empty+reader.GetAttribute("NameHeader");
				DesriptinMess.text=string.Empty+reader.GetAttribute("MAZ");
				
			}

		}
}
}
