/*
 * Runs the commander dialog that gives out missions and takes artifact missions back. When no
 * mission is held, Press_AskMission rolls a mission class. It then fills the answer text and the
 * pending name and description from attributes of the Mission_Text node in GT_endsText.
 * Press_MissAccept goes through Remission, which copies those pending values into the
 * GP_MissionMain_Scripts component on the object named MS and announces the mission.
 * press_I_GetAr4Mis closes an artifact mission by taking one of the required artifact from the
 * player's stock. The ask must come before the accept, because Remission reads the class, index
 * and texts that the ask left behind.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using System.IO;


public class GP_CommanderPanel_Scripts : MonoBehaviour
{
	/// <summary>
	/// The parser over GT_endsText is created again by each generator, so every read starts at the
	/// top of the text.
	/// </summary>
	private XmlTextReader reader;
	public TextAsset GT_endsText;
	/// <summary>
	/// Scene object that has the same name as the player's group (text_NameGroupThis), set in
	/// Start; Remission reads its GP_Group_Scripts.
	/// </summary>
	private GameObject MyClass;
	private GameObject MS;
	public Text t_Comm_AnswerText;
	public GameObject BlockText_NoMission;
	public GameObject BlockText_All;
	public GameObject BlockText_MissHave;
	public GameObject blockIHaveArtmis;
	public GameObject PrefabObjectMission;
	public GameObject Saveloader;


	/// <summary>
	/// Every object tagged Local, collected once in Start; Remission scans these as capture
	/// targets.
	/// </summary>
	private GameObject[]ArGo;
	/// <summary>
	/// Class rolled by Press_AskMission and read later by Remission: 0 and 1 are capture, 2 is
	/// fetch an object, 3 is fetch an artifact.
	/// </summary>
	private int GetMissionClass;
	/// <summary>
	/// Index into Artarray chosen by Generate_Mis_getart and handed to the mission state on accept.
	/// </summary>
	private int ArtIndex;
	private string NameMission;
	private string DecriptMission;
	private string NameTargetObect;
	private string KommandersayMyssion;
	private string ArtName;

	public void press_I_GetAr4Mis(){
		// Only an artifact mission can be handed in; the artifact is looked up by the ArtIndex
		// stored in the mission state, and kolatr is the held count of it.
		if (MS.GetComponent<GP_MissionMain_Scripts> ().Art == true) {
		if (MS.GetComponent<Main_Scripts> ().Artarray [MS.GetComponent<GP_MissionMain_Scripts> ().ArtIndex].GetComponent<GP_Artifact_Scripts> ().kolatr > 0) {
			// One unit is taken before MissComplete runs, so a count of 1 drops to 0 and the
			// mission closes.
			MS.GetComponent<Main_Scripts> ().Artarray [MS.GetComponent<GP_MissionMain_Scripts> ().ArtIndex].GetComponent<GP_Artifact_Scripts> ().kolatr -= 1;
			BlockText_All.SetActive (true);
			blockIHaveArtmis.SetActive (false);
			t_Comm_AnswerText.text="Молодец, отличная работа.. Вот твои деньги. Есть еще вопросы ?";
			MS.GetComponent<GP_MissionMain_Scripts> ().MissComplete ();
		} else {
			t_Comm_AnswerText.text="Что - то я не вижу его.. Иди работай. Найдешь - приходи. ";
			blockIHaveArtmis.SetActive (false);

		}
	}
}

	/// <summary>
	/// Runs each time the panel is shown, before Start on the first showing, so MS is found here as
	/// well; the hand-in block appears only while an artifact mission is active.
	/// </summary>
	void OnEnable(){
		MS = GameObject.Find ("MS");
		if (MS.GetComponent<GP_MissionMain_Scripts> ().Art == true) {
			blockIHaveArtmis.SetActive (true);
		} else {
			blockIHaveArtmis.SetActive (false);
		}
	}

	public void Press_AskMission(){
		// An empty mission name in the shared state means no mission is held; otherwise the player
		// is refused a new one.
		if (MS.GetComponent<GP_MissionMain_Scripts> ().NameMisson == string.Empty) {
			BlockText_All.SetActive (false);
			BlockText_MissHave.SetActive (true);
			// Unity's integer Range excludes its upper bound, so this gives 0 to 3, and capture is
			// twice as likely as either fetch class.
			GetMissionClass = Random.Range (0,4);

			switch (GetMissionClass) {

			case 0:				
				Generate_Mis_zahvat ();				
				break;

			case 1:				
				Generate_Mis_zahvat ();				
				break;			

			case 2:				
				Generate_Mis_GetObject ();				
				break;

			case 3:				
				Generate_Mis_getart ();				
				break;	

			case 4:				
				Generate_Mis_GetObject ();				
				break;				
			}

		} else {

			BlockText_All.SetActive (false);
			BlockText_NoMission.SetActive (true);
			t_Comm_AnswerText.text="Ты еще предыдущее задание не выполнил... Иди работай!";

		}
	}

	private void Generate_Mis_GetObject(){
		// Each call parses GT_endsText again and takes values from the Mission_Text node; a random
		// suffix picks one numbered attribute, for example Range(0,9) gives CMGO_0 to CMGO_8.
		reader = new XmlTextReader(new StringReader(GT_endsText.text));
	

		while (reader.Read()) {
			
			if (reader.Name == "Mission_Text") {
				KommandersayMyssion = reader.GetAttribute ("CMGO_" + Random.Range (0,9));
				// The title joins a fixed lead-in attribute to one of Object_0 through Object_58.
				NameMission=reader.GetAttribute("Object_Get_Text_0")+" "+reader.GetAttribute("Object_"+Random.Range (0, 59));
				DecriptMission="Командир посил забрать посылку, и передетаь её свзному.";
				t_Comm_AnswerText.text=KommandersayMyssion;
			}
		
		}
	}

	private void Generate_Mis_zahvat(){
		
		reader = new XmlTextReader(new StringReader(GT_endsText.text));
		
		while (reader.Read()) {
			
			if (reader.Name == "Mission_Text") {
				// Capture missions only set the spoken line here; the title and the target point
				// are chosen in Remission once a point is found.
				KommandersayMyssion = string.Empty + reader.GetAttribute ("CMZ_" + Random.Range (0,9));
				t_Comm_AnswerText.text=KommandersayMyssion;


			}

		}
	}

	private void Generate_Mis_getart(){

		// The artifact is drawn from the whole Artarray, and its index is kept so Remission can
		// store it and press_I_GetAr4Mis can later check the held count.
		ArtIndex = Random.Range (0, MS.GetComponent<Main_Scripts> ().Artarray.Length);
		ArtName =MS.GetComponent<Main_Scripts> ().Artarray [ArtIndex].GetComponent<GP_Artifact_Scripts> ().nameArt;
		reader = new XmlTextReader(new StringReader(GT_endsText.text));


		while (reader.Read()) {


			if (reader.Name == "Mission_Text") {
				KommandersayMyssion = "Привет! "+reader.GetAttribute ("CMGA_" + Random.Range (0,14))+"Если точнее то мне нужен артефакт - "+ArtName+". Ну что согласен ?";
				NameMission="Найти артефакт "+ArtName;
				DecriptMission="Командиру срочно понадобился артефакт "+ArtName+". Теперь придется облазить все аномалии в округе..";
				t_Comm_AnswerText.text=KommandersayMyssion;

			}

		}
	}

	public void Press_MissAccept(){

		Remission ();
	}


	void Start(){
		MS = GameObject.Find ("MS");
		// The player's group object is found by the same name as text_NameGroupThis.
		MyClass = GameObject.Find (MS.GetComponent<Main_Scripts> ().text_NameGroupThis);            
		reader = new XmlTextReader(new StringReader(GT_endsText.text));
		ArGo = GameObject.FindGameObjectsWithTag ("Local");

	}


	void Remission(){

		// Because && binds tighter than ||, class 1 always enters the scan, while class 0 enters
		// only if ZahvatPosition is below the number of points.
		if (GetMissionClass == 1 || GetMissionClass ==0 && MyClass.gameObject.GetComponent<GP_Group_Scripts> ().ZahvatPosition < ArGo.Length) {
		for (int i = 0; i < ArGo.Length; i++) {
			// The first point whose capturing group differs from the player's group becomes the
			// target.
			if (ArGo[i].GetComponent<GP_Local_Scripts> ().LocalGroupZahvatchik != MyClass.GetComponent<GP_Group_Scripts>().s_NameGroup)			
			{
				MS.GetComponent<GP_MissionMain_Scripts>().TargetObject = ArGo[i].gameObject;
				MS.GetComponent<GP_MissionMain_Scripts>().LocalMissionTarget = Saveloader.GetComponent<GP_SaveLoad_scripts>().NameMapLoad;
				MS.GetComponent<GP_MissionMain_Scripts>().Mission_Class = "zahvat";
				// With int bounds the reward is 2000 to 2999.
				MS.GetComponent<GP_MissionMain_Scripts>().RewardMoney = Random.Range(2000, 3000);
					NameMission="Захватить точку: "+ArGo[i].name;
					DecriptMission="Задача: Собрать пару отрядов, и захватить точку!";

					MS.GetComponent<GP_MissionMain_Scripts>().NameZahvatPosition=ArGo[i].name;
					MS.GetComponent<GP_MissionMain_Scripts>().NameMisson=NameMission;
					MS.GetComponent<GP_MissionMain_Scripts>().DecriptionMission=DecriptMission;
					// Setting i to 500 moves it past the end of any array of up to 500 points, so
					// the scan stops at the first match.
					i=500;

					MS.GetComponent<GP_MissionMain_Scripts>().RefreshDataMission();
				}
			}
		}

		if (GetMissionClass == 2) {

			// Object position: x and y are each an integer from -350 to 349, and z stays at 0.
			Vector3 VecForG=new Vector3(Random.Range(-350,350),Random.Range(-350,350),0);
			MS.GetComponent<GP_MissionMain_Scripts>().PositionObject=VecForG;
			// Even odds: the object goes on the current map (a == 0) or on one of the first two
			// entries of NamelocalGo held by the object found by that name.
			int a=Random.Range(0,2);

			if(a==0){
				MS.GetComponent<GP_MissionMain_Scripts>().LocalMissionTarget = Saveloader.GetComponent<GP_SaveLoad_scripts>().NameMapLoad;
			}else{
				GameObject gP = GameObject.Find("Проводник");
				MS.GetComponent<GP_MissionMain_Scripts>().LocalMissionTarget = gP.GetComponent<GP_Trooper_Main_Scripts>().NamelocalGo[Random.Range(0,2)];
			}

			MS.GetComponent<GP_MissionMain_Scripts>().Mission_Class = "getobject";
			MS.GetComponent<GP_MissionMain_Scripts>().RewardMoney = Random.Range(2000, 5000);
			MS.GetComponent<GP_MissionMain_Scripts>().NameMisson=NameMission;
			MS.GetComponent<GP_MissionMain_Scripts>().DecriptionMission=DecriptMission;
			MS.GetComponent<GP_MissionMain_Scripts>().RefreshDataMission();

		
		}

		if (GetMissionClass == 3) {

			// Artifact missions point at the first object tagged Local and carry no map name;
			// NameZahvatPosition holds the artifact name instead.
			MS.GetComponent<GP_MissionMain_Scripts>().TargetObject = GameObject.FindWithTag ("Local");
			MS.GetComponent<GP_MissionMain_Scripts>().Mission_Class = "getart";
			MS.GetComponent<GP_MissionMain_Scripts>().LocalMissionTarget = string.Empty;
			MS.GetComponent<GP_MissionMain_Scripts>().NameZahvatPosition =string.Empty+ArtName;
			MS.GetComponent<GP_MissionMain_Scripts>().ArtIndex =ArtIndex;
			MS.GetComponent<GP_MissionMain_Scripts>().Art =true;
			MS.GetComponent<GP_MissionMain_Scripts>().NameMisson=NameMission;
			MS.GetComponent<GP_MissionMain_Scripts>().RewardMoney = Random.Range(5000, 6000);
			MS.GetComponent<GP_MissionMain_Scripts>().DecriptionMission=DecriptMission;
			MS.GetComponent<GP_MissionMain_Scripts>().RefreshDataMission();

		}



		// Every accept, whatever the class, spawns a notice at the panel's position that removes
		// itself after 3 seconds and then plays SoundMisMes.
		GameObject MisGo = (GameObject)Instantiate (MS.GetComponent<GP_MissionMain_Scripts>().PrefabMessageMission, transform.position, Quaternion.identity);
		Destroy(MisGo.gameObject, 3.0f);
		MisGo.transform.FindChild ("Status").gameObject.GetComponent<Text> ().text = "Новое задание";
		MisGo.transform.FindChild ("NameMission").gameObject.GetComponent<Text> ().text = string.Empty+NameMission;




		MS.gameObject.GetComponent<AudioSource> ().PlayOneShot (MS.GetComponent<GP_MissionMain_Scripts> ().SoundMisMes);


	}


	public void PressExit(){
		// The time scale is set back to 1 before the panel is hidden.
		Time.timeScale = 1;
		gameObject.SetActive (false);
	}
}
