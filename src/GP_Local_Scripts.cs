/*
 * Runs a capturable map point. Refresh colours the point by its owner's standing with the player's
 * group, and registers it as the base of BaseGroup when one is set. A squad entering or staying in
 * the point's trigger starts a capture when none is running. If the point has no owner yet,
 * ZahvatStart spawns a capture-process child tied to that squad's group. If the point is already
 * held, the squad and owner groups are handed to Main_Scripts for its CheckToEnemyforZahvat check.
 * ZahvatComplete transfers ownership and updates group counters, experience and missions, while
 * ZahvatFailed only removes the process.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;

public class GP_Local_Scripts : MonoBehaviour {

	GameObject MS;
	GameObject MGC;
	public bool Zahvat;
	public bool Zahvachenno;
	public GameObject ZahvatProcessor;
	public GameObject PrefabZahvat;
	public string s_ClassLocal;
	public string BaseGroup;
	public string ArtHave;
	public GameObject FirstZahvatchik;
	Color colorZahvatckik;
	/// <summary>
	/// Holds the owner group's name; the default value marks an unowned point, and Refresh then
	/// leaves the point's colour as it is.
	/// </summary>
	public string LocalGroupZahvatchik = "Нейтралы";

	/// <summary>
	/// Enemy is set only by Refresh. Anomalies makes entering player squads gain radiation and adds
	/// to the new owner's ZahvatAnomalies on capture.
	/// </summary>
	public bool Enemy, Anomalies;
	public int Art_Min_Class, Art_Max_Class, ArtefactHave;

public void Refresh()
{
	MS = GameObject.Find("MS");
MGC = GameObject.Find(MS.GetComponent<Main_Scripts>().text_NameGroupThis);

		// Registers this point as the Base of the group named in BaseGroup, which assumes a group
		// object with that exact name is in the scene.
		if(BaseGroup!=string.Empty)
		{
		GameObject Sgroup = GameObject.Find (BaseGroup);
		Sgroup.GetComponent<GP_Group_Scripts> ().Base = this.gameObject;
		}


		if (LocalGroupZahvatchik != "Нейтралы")
		{
			if(LocalGroupZahvatchik == MS.GetComponent<Main_Scripts>().text_NameGroupThis)
			{
			GetComponent<Image>().color = MS.GetComponent<Main_Scripts>().C_Frend;
			}
			else
			{GameObject Sgroup = GameObject.Find (LocalGroupZahvatchik);
				// RelativeValue is indexed by the player's identifier, and -2500 or lower counts
				// as hostile: a value of -3000 gives the enemy colour, while -2499 gives the
				// neutral colour.
				if(Sgroup.GetComponent<GP_Group_Scripts>().RelativeValue[MS.GetComponent<Main_Scripts>().MyIdentifer] <=-2500)
				{
					GetComponent<Image>().color = MS.GetComponent<Main_Scripts>().C_Enemy;
					Enemy=true;
				}
				else
				{
					Enemy = false;
					GetComponent<Image>().color = MS.GetComponent<Main_Scripts>().C_Neutral;}

			}
		}
}

	/// <summary>
	/// Refresh caches MS and MGC here, so the trigger handlers and PressToLocal can use them later.
	/// </summary>
	void Start()
	{
		Refresh ();
	}

	/// <summary>
	/// Hands this point to the left info panel before opening it, so the panel has the point it
	/// should describe.
	/// </summary>
	public void PressToLocal()
	{
		MS.GetComponent<Main_Scripts>().LeftPanel.GetComponent<GP_LeftInfoPanel_Scripts>().LocalInformer = this.gameObject;
MS.GetComponent<Main_Scripts>().LeftPanel.GetComponent<GP_LeftInfoPanel_Scripts>().PanelInfoOpen();
	}

	/// <summary>
	/// Repeats the enter logic on every physics step a squad stays inside. A squad already inside
	/// can therefore start a new capture once a running one ends or fails.
	/// </summary>
	void OnTriggerStay2D(Collider2D Coll)
	{
		if(Coll.gameObject.tag == "Squade" & !Zahvat)

		{
FirstZahvatchik = Coll.gameObject;
			if (!Zahvachenno) {ZahvatStart ();		}
			else
			{
			// Stores the squad's group, the owner group and this point on Main_Scripts, then calls
			// CheckToEnemyforZahvat. Whether a capture begins is left to that call.
			MS.GetComponent<Main_Scripts>().Group_1 = Coll.gameObject.GetComponent<GP_Squade_Scripts>().NameGroup;
			MS.GetComponent<Main_Scripts>().Group_2 = LocalGroupZahvatchik;
				MS.GetComponent<Main_Scripts>().CallerLocal = this.gameObject;
MS.GetComponent<Main_Scripts>().CheckToEnemyforZahvat();
			}
						}
	}

	void OnTriggerEnter2D(Collider2D Coll)
	{
		if(Coll.gameObject.tag == "Squade")
		{
			// Only the player's own squads from groups other than the two named ones take
			// radiation, gaining 5 on each entry into an anomaly point.
			if(Anomalies==true && Coll.gameObject.GetComponent<GP_Squade_Scripts>().MySquade == true & Coll.gameObject.GetComponent<GP_Squade_Scripts>().NameGroup != "Грех"&Coll.gameObject.GetComponent<GP_Squade_Scripts>().NameGroup != "Зомбированные")
			{Coll.gameObject.GetComponent<GP_Squade_Scripts>().radiation = Coll.gameObject.GetComponent<GP_Squade_Scripts>().radiation+5;}

		  if (!Zahvat)
		  {
				FirstZahvatchik = Coll.gameObject;
				if(!Zahvachenno){ZahvatStart();}
				else
				{
					MS.GetComponent<Main_Scripts>().Group_1 = Coll.gameObject.GetComponent<GP_Squade_Scripts>().NameGroup;
MS.GetComponent<Main_Scripts>().Group_2 = LocalGroupZahvatchik;
					MS.GetComponent<Main_Scripts>().CallerLocal = this.gameObject;
MS.GetComponent<Main_Scripts>().CheckToEnemyforZahvat();
				}
		  }
else
{
	// While a capture runs, only squads of the capturing group raise the process's squad count and
	// get linked to the process.
	if(ZahvatProcessor.GetComponent<ZahvatPrecess_Scripts>().NameZahvatchikGroup == Coll.gameObject.GetComponent<GP_Squade_Scripts>().NameGroup)
	{
		ZahvatProcessor.GetComponent<ZahvatPrecess_Scripts>().KolZahvatchikSquade++;
		Coll.GetComponent<GP_Squade_Scripts>().LocalZahvatMy = this.ZahvatProcessor;
	}
}


		}

	}

void OnTriggerExit2D(Collider2D Coll)
{
if(Coll.gameObject.tag == "Squade")
{
// Mirrors the enter case: a squad of the capturing group that leaves lowers the squad count.
if(Zahvat == true && ZahvatProcessor.GetComponent<ZahvatPrecess_Scripts>().NameZahvatchikGroup == Coll.gameObject.GetComponent<GP_Squade_Scripts>().NameGroup)
{
ZahvatProcessor.GetComponent<ZahvatPrecess_Scripts>().KolZahvatchikSquade--;
Coll.GetComponent<GP_Squade_Scripts>().LocalZahvatMy = this.ZahvatProcessor;
}
}
}

	public void ZahvatStart()
	{
		if(LocalGroupZahvatchik!="Нейтралы" & BaseGroup != string.Empty)
		{
			GameObject Sgroup = GameObject.Find (LocalGroupZahvatchik);
		}
		// Requires FirstZahvatchik to be set just before each call; it stays set so ZahvatComplete
		// can release the squad that started the capture.
		GameObject ZahvatPro = Instantiate (PrefabZahvat, new Vector3 (this.transform.position.x, this.transform.position.y, this.transform.position.z), Quaternion.identity) as GameObject;
		// The process takes the first squad's colour. colorZahvatckik keeps the same colour so the
		// point can switch to it when the capture completes.
		ZahvatPro.GetComponent<Image> ().color = FirstZahvatchik.GetComponent<Image> ().color;
		ZahvatPro.transform.SetParent (this.transform);
		// Resets the scale after parenting and copies sizeDelta, so the overlay matches the size
		// of the point.
		ZahvatPro.transform.localScale = new Vector3(1,1,1);
		ZahvatPro.GetComponent<RectTransform> ().sizeDelta = this.gameObject.GetComponent<RectTransform> ().sizeDelta;
		// The count starts at 1 for the squad that began the capture.
		ZahvatPro.GetComponent<ZahvatPrecess_Scripts> ().KolZahvatchikSquade = 1;
		ZahvatProcessor = ZahvatPro.gameObject;
		ZahvatPro.GetComponent<ZahvatPrecess_Scripts> ().NameZahvatchikGroup = this.FirstZahvatchik.gameObject.GetComponent<GP_Squade_Scripts> ().NameGroup;

		Zahvat = true;
		colorZahvatckik = FirstZahvatchik.GetComponent<Image> ().color;
		FirstZahvatchik.GetComponent<GP_Squade_Scripts> ().LocalZahvatMy = this.ZahvatProcessor;
	}



	public void ZahvatComplete()
	{
// Releases and retargets only squads that are not the player's; the player's squads keep their
// LocalZahvatMy link.
if(FirstZahvatchik!=null && !FirstZahvatchik.GetComponent<GP_Squade_Scripts>().MySquade)
{
FirstZahvatchik.GetComponent<GP_Squade_Scripts>().LocalZahvatMy = null;
FirstZahvatchik.GetComponent<GP_Squade_Scripts>().Retarget();
}
		GetComponent<Image> ().color = colorZahvatckik;
		// For a point that was already held, the previous owner loses one held position and has
		// its experience rechecked.
		if(this.Zahvachenno==true)
		{
		GameObject Sgroup = GameObject.Find (LocalGroupZahvatchik);
		Sgroup.GetComponent<GP_Group_Scripts>().ZahvatPosition--;
			Sgroup.GetComponent<GP_Group_Scripts>().Check_Expirence();
		}
		// The new owner is read from the process's group name rather than from FirstZahvatchik, so
		// it is set even if that squad is gone.
		LocalGroupZahvatchik = ZahvatProcessor.GetComponent<ZahvatPrecess_Scripts> ().NameZahvatchikGroup;
		GameObject Sgroup1 = GameObject.Find(LocalGroupZahvatchik).gameObject;

		Sgroup1.GetComponent<GP_Group_Scripts>().ZahvatPosition++;
		if(Anomalies ==true)
		{
		Sgroup1.GetComponent<GP_Group_Scripts> ().ZahvatAnomalies++;
		}

		// Each capture gives the new owner 55 experience, and Check_Expirence then runs on the new
		// total.
		Sgroup1.GetComponent<GP_Group_Scripts> ().Exp+=55;

		Sgroup1.GetComponent<GP_Group_Scripts> ().Check_Expirence();

		MS.GetComponent<Main_Scripts>().Mes_NameGroup = LocalGroupZahvatchik;

		// Only the player's own captures post the message, play the capture line and trigger the
		// mission check.
		if(LocalGroupZahvatchik == MS.GetComponent<Main_Scripts>().text_NameGroupThis)
		{
			MS.GetComponent<Main_Scripts>().Mes_NameGroup = LocalGroupZahvatchik;
			MS.GetComponent<Main_Scripts>().Mes_Messagetext = "Точка: "+this.gameObject.name+". Захвачена!";
			MS.GetComponent<Main_Scripts>().Mes_Caller = this.gameObject;
MS.GetComponent<Main_Scripts>().Message_Squade_Control_Complete();
MGC.GetComponent<GP_Group_Scripts>().ControlSay();
// Keeps other voice lines quiet while the capture line plays.
MS.GetComponent<Main_Scripts>().SayAny = true;

// NamelocalCheckr must be set before ChecklocalTarget runs, because that call compares it with the
// mission's target point.
MS.GetComponent<GP_MissionMain_Scripts>().NamelocalCheckr = this.gameObject.name;
MS.GetComponent<GP_MissionMain_Scripts>().ChecklocalTarget();
		}



		if(BaseGroup!=string.Empty)
		{
		GameObject Sgame = GameObject.Find (BaseGroup);
		Sgame.GetComponent<GP_Group_Scripts>().BaseZahvachenna();
		}
		// Setting Zahvachenno here sends later squads of other groups to the hostility check
		// instead of starting a fresh capture.
		Destroy(this.ZahvatProcessor);
		Zahvachenno = true;
		Zahvat = false;
	}

	/// <summary>
	/// A failed capture only drops the process; the owner, the colour and FirstZahvatchik stay as
	/// they were.
	/// </summary>
	public void ZahvatFailed()
	{
		Destroy(this.ZahvatProcessor);
		Zahvat = false;
	}





}
