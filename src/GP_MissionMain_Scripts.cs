/*
 * Tracks the player's current mission on the main object. Mission_Class selects the kind of
 * mission: "getobject", "zahvat", "recall" or "getart". On the mission's own map,
 * RefreshDataMission spawns or finds the target and moves the coordinator marker onto it.
 * GetObjectDone turns a finished pickup into a "recall" mission near a random point. MissComplete
 * and MissDefeated announce the result, reset the fields, park the marker off-screen and bump a
 * counter. ChecklocalTarget is called after the player captures a point; it completes the mission
 * when that point is the target and then reports capture progress.
 */
using UnityEngine;
using System.Xml.Serialization;
using UnityEngine.UI;


public class GP_MissionMain_Scripts : MonoBehaviour {
	public string NamelocalCheckr;
	GameObject MGC;

	GameObject MissionIconTargetter;
	public GameObject TargetObject;
	public GameObject SaveLoader;
	public GameObject[] Locals;
	/// <summary>
	/// Holds the strings "true" or "false" rather than a bool.
	/// </summary>
	public 	string ActorHaveObject = "false";

	public string LocalMissionTarget, NameMisson, DecriptionMission, NameZahvatPosition;
	public int RewardMoney, CompleteMission, DefeatedMission, ArtIndex;
	public string Mission_Class;
	public 	GameObject Prefab_KillStalker, PrefabGetObject,coordinator,Prefab_Personal_WaitObject;
	public Vector3 PositionObject;
	public bool Art;


	public AudioClip SoundMisMes;
	public GameObject PrefabMessageMission;

	/// <summary>
	/// Relies on MGC, which Start caches.
	/// </summary>
	public void CheckToAllControl()
	{
	// Uses ==, so mapcontrol is added only when the count of held points reaches all points.
	if(MGC.gameObject.GetComponent<GP_Group_Scripts>().ZahvatPosition ==Locals.Length)
	{
		gameObject.GetComponent<Main_Scripts>().mapcontrol++;
		gameObject.GetComponent<Main_Scripts>().checkToAllMapControl();
	}

		// Posts a small progress message on every call, whether or not full control was reached.
		GameObject Messt = Instantiate (GetComponent<Main_Scripts> ().SmallMesPrefb,this.transform.position,Quaternion.identity) as GameObject;
Messt.GetComponent<GP_SmallMessage>().ThisMessText.text = "Захваченно : "+MGC.gameObject.GetComponent<GP_Group_Scripts>().ZahvatPosition+" из "+Locals.Length;
	}

	void Start()
	{

	// Locals is fixed at Start, so points tagged Local later are not counted.
	MGC = GameObject.Find(gameObject.GetComponent<Main_Scripts>().text_NameGroupThis);
	Locals = GameObject.FindGameObjectsWithTag("Local");
	}

public void RefreshDataMission()
{
// Targets are spawned only when the loaded map is the mission's map; the "getart" case below does
// not depend on the map.
if(LocalMissionTarget == SaveLoader.gameObject.GetComponent<GP_SaveLoad_scripts>().NameMapLoad)
{
if(Mission_Class == "getobject" & NameMisson != string.Empty)
{

		GameObject Messt = Instantiate (PrefabGetObject, PositionObject, Quaternion.identity) as GameObject;
Messt.name = "OBJTM";
Messt.transform.SetParent(GameObject.Find("OthContainer").transform);
Messt.transform.localScale = new Vector3(1,1,1);
// Sets the position again after parenting so PositionObject applies within the container's UI
// space.
Messt.GetComponent<RectTransform>().anchoredPosition3D = PositionObject;
TargetObject = Messt;
if(TargetObject!=null)
{
coordinator.GetComponent<RectTransform>().anchoredPosition = TargetObject.GetComponent<RectTransform>().anchoredPosition;
}
}
if(Mission_Class == "zahvat" & NameZahvatPosition != string.Empty )
{
if(GameObject.Find(NameZahvatPosition)!=null)
{
TargetObject = GameObject.Find(NameZahvatPosition);

coordinator.GetComponent<RectTransform>().anchoredPosition = TargetObject.GetComponent<RectTransform>().anchoredPosition;
}
}

if(Mission_Class == "recall")
{
		GameObject Messt = Instantiate (Prefab_Personal_WaitObject, PositionObject, Quaternion.identity) as GameObject;
Messt.transform.SetParent(GameObject.Find("OthContainer").transform);
Messt.transform.localScale = new Vector3(1,1,1);
Messt.name = "WAITER";
TargetObject = Messt;
coordinator.GetComponent<RectTransform>().anchoredPosition = TargetObject.GetComponent<RectTransform>().anchoredPosition;
}

}
if(Mission_Class == "getart" &  NameZahvatPosition != string.Empty )
{
Art = true;
// For "getart", the target is whichever Local-tagged object FindWithTag returns first.
GetComponent<GP_MissionMain_Scripts>().TargetObject = GameObject.FindWithTag("Local");
}

}

public void GetObjectDone()
	{
Mission_Class = "recall";
ActorHaveObject = "true";
		NameMisson = "Вернуться к заказчику";
		DecriptionMission = "Необходимо отнести то что я забрал, связному.. Что ж.. Побегаем.";
		// The int overload of Random.Range excludes its upper bound, so the index stays within
		// Locals. The float offsets then shift the point by up to 0.5 on x and y, so a Local at
		// (3, 2) gives a point between (2.5, 1.5) and (3.5, 2.5).
		Vector3 vPos = Locals[Random.Range(0,Locals.Length)].transform.position;
		vPos = new Vector3(vPos.x = vPos.x+Random.Range(-0.5f,0.5f),vPos.y = vPos.y+Random.Range(-0.5f,0.5f),vPos.z);
		PositionObject = vPos;
		// Spawns the "recall" waiter only when the current map is the mission's map.
		RefreshDataMission();

		GameObject Mes = Instantiate (PrefabMessageMission,this.transform.position,Quaternion.identity) as GameObject;
		// The destroy is delayed 3 seconds, so the texts set next still show before the message
		// disappears.
		Destroy (Mes.gameObject, 3f);
		Mes.transform.FindChild("Status").gameObject.GetComponent<Text> ().text = "Задание обновлено";
		Mes.transform.FindChild("NameMission").gameObject.GetComponent<Text> ().text = "Вернуться к заказчику";
		this.gameObject.GetComponent<AudioSource> ().PlayOneShot (SoundMisMes);
	}

public void ActorDeath()
	{
	ActorHaveObject = "false";
	// Expects TargetObject to be set when this runs.
	Destroy(TargetObject.gameObject);
	MissDefeated();
	}

public void MissDefeated()
	{
		GameObject Mes = Instantiate (PrefabMessageMission,this.transform.position,Quaternion.identity) as GameObject;
		Destroy (Mes.gameObject, 3f);
		Mes.transform.FindChild("Status").gameObject.GetComponent<Text> ().text = "Задание провалено";
		Mes.transform.FindChild("NameMission").gameObject.GetComponent<Text> ().text = ""+NameMisson;
		this.gameObject.GetComponent<AudioSource> ().PlayOneShot (SoundMisMes);

		// Only a "getobject" target is removed here, and only if it still exists.
		if(Mission_Class == "getobject" & TargetObject != null)
		{Destroy(TargetObject.gameObject);}

		NameMisson = string.Empty;
		DecriptionMission = string.Empty;
	Mission_Class = string.Empty;
	TargetObject = null;
	// Parks the marker far outside the visible area.
	coordinator.GetComponent<RectTransform>().anchoredPosition = new Vector2(-6000,-6000);
		DefeatedMission++;
	    Art = false;
	}

public void MissComplete()
	{
		GameObject Mes = Instantiate (PrefabMessageMission,this.transform.position,Quaternion.identity) as GameObject;
		Destroy (Mes.gameObject, 3f);
		Mes.transform.FindChild("Status").gameObject.GetComponent<Text> ().text = "Задание выполнено";
		Mes.transform.FindChild("NameMission").gameObject.GetComponent<Text> ().text = ""+NameMisson;
		this.gameObject.GetComponent<AudioSource> ().PlayOneShot (SoundMisMes);

		// Adds the reward to the player's group money, then clears it so it cannot be paid twice.
		MGC.gameObject.GetComponent<GP_Group_Scripts> ().Money += RewardMoney;
		RewardMoney = 0;
		Art = false;
		ActorHaveObject = "false";
		NameMisson = string.Empty;
		DecriptionMission = string.Empty;
		Mission_Class = string.Empty;
		TargetObject = null;
coordinator.GetComponent<RectTransform>().anchoredPosition = new Vector2(-6000,-6000);
		CompleteMission++;




	}


public void ChecklocalTarget()
	{
	// Completes the mission when the captured point's name equals NameZahvatPosition, whatever the
	// Mission_Class. Capture progress is reported in every case.
	if(NameZahvatPosition == NamelocalCheckr)
	{
	MissComplete();
	NamelocalCheckr = string.Empty;
	}
	CheckToAllControl();
	}
}
