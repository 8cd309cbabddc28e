using System.Collections.Generic;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// The sector game's main controller (Loader.msc): groups, capture of locals, squads, items, the
/// hour clock with its blowouts, messages and sounds.
/// </summary>
public class MainScript : MonoBehaviour
{
	public AudioSource AS_Ambient, AS_Fight, AS_Interface, AS_Replic, AS_Music;
	public AudioClip[] back_music;
	public Color cl_my, cl_enemy, cl_neutral;

	// Group objects by group id; MGC is the player's group.
	public GameObject[] AllGC;
	public GameObject MGC;

	//--- prefabs and scene objects ---------------
	public GameObject Prefab_Squade, Prefab_Warrior, Prefab_CapturePoint, Prefab_Flag, Prefab_DeathCorpse, Prefab_BlowOut;
	public GameObject MonsterPrefab, prefab_panel_message, prefab_small_message;
	public GameObject LineRender, m_circle_distane_attack, m_mutant_cnt;
	public Transform m_ui_canvas_messages;

	public int difficulty, DayStatus, Hour, HourToBlow = 8, Influence, reward_stkkil = 150;
	public float SecondsInHour = 60f, LastTimeSays;
	public List<string> History = new List<string>();

	//--- perks (upgrade_panel_scripts); up_capturing is the seconds a capture takes for the player's group ---
	public int upPoint, up_capturing = 20, up_sale_percent, up_art_price, up_loot_chance, up_defence_tactic, up_attacking, up_arhunt, up_muthunt;

	private float timeHour;
	private GameObject mesfastnow;

	// Read before any Start, as Bot_gc_Scripts.Start copies it.
	void Awake()
	{
		difficulty = PlayerPrefs.GetInt("dfc");
	}

	void Start()
	{
		MGC = AllGC[Loader.lngc.IdGroup];
		Hour = PlayerPrefs.GetInt("wgngtime");
		timeHour = SecondsInHour;
		SetDayStatus();
		for (int i = 0; i < Loader.lngc.LocalsArray.Length; i++)
		{
			Loader.lngc.LocalsArray[i].GetComponent<Local_Scripts>().GetColor();
		}
		Camera.main.GetComponent<Camera_Scroll_Scr>().CamEnable();
	}

	void Update()
	{
		timeHour -= Time.deltaTime;
		if (timeHour <= 0)
		{
			timeHour = SecondsInHour;
			NextHour();
		}
	}

	/// <summary>
	/// One game hour: the blowout warning an hour ahead, then the blowout; the map darkens in the
	/// evening (18-21) and the night (22-4); the menu starts a game at 5 in the morning and at 1 in the night.
	/// </summary>
	void NextHour()
	{
		Hour = (Hour + 1) % 24;
		HourToBlow--;
		if (HourToBlow == 1)
		{
			MainMethods_Scripts.BlowMessageComes(0);
		}
		if (HourToBlow == 0)
		{
			Instantiate(Prefab_BlowOut);
		}
		SetDayStatus();
		MainMethods_Scripts.ambientPlay();
	}

	void SetDayStatus()
	{
		int ds = 0;
		if (Hour >= 18 || Hour < 5) { ds = 1; }
		if (Hour >= 22 || Hour < 5) { ds = 2; }
		if (ds != DayStatus)
		{
			DayStatus = ds;
			gameObject.AddComponent<DayStatusChange_Scripts>().Enbl(ds);
		}
	}

	//--------------- Groups ------------------------------
	/// <summary>
	/// Groups fight when they differ and one holds the other at -2500 or below.
	/// </summary>
	public bool checkFight(int IdGp_1, int IdGp_2)
	{
		return IdGp_1 != IdGp_2 && AllGC[IdGp_1].GetComponent<Groups_Scripts>().Relative[IdGp_2] <= -2500;
	}

	public Color GetColorToActor(int IdGp)
	{
		if (IdGp == Loader.lngc.IdGroup) { return cl_my; }
		if (checkFight(IdGp, Loader.lngc.IdGroup)) { return cl_enemy; }
		return cl_neutral;
	}

	public void AddMoney(int Money, int IdGp)
	{
		AllGC[IdGp].GetComponent<Groups_Scripts>().money += Money;
	}

	/// <summary>
	/// A group levels up at 1000 experience per next level; the player's group gets a perk point.
	/// </summary>
	public void AddExp(int Exp, int IdGp)
	{
		Groups_Scripts gc = AllGC[IdGp].GetComponent<Groups_Scripts>();
		gc.Exp += Exp;
		if (gc.Exp >= 1000 * (gc.LevelGroup + 1))
		{
			gc.Exp = 0;
			gc.LevelGroup++;
			if (IdGp == Loader.lngc.IdGroup) { upPoint++; }
		}
	}

	public void AddInf(int Inf)
	{
		Influence += Inf;
	}

	public float ReturnDistance(Transform From, Transform To)
	{
		return Vector3.Distance(From.position, To.position);
	}

	public bool find_new_base(int IdGp)
	{
		for (int i = 0; i < Loader.lngc.LocalsArray.Length; i++)
		{
			if (Loader.lngc.LocalsArray[i].GetComponent<Local_Scripts>().IdGpCapture == IdGp)
			{
				AllGC[IdGp].GetComponent<Groups_Scripts>().BaseLocal = Loader.lngc.LocalsArray[i];
				return true;
			}
		}
		return false;
	}

	public void bot_call_help_to_base(int IdGp, Transform ToPos)
	{
		List<GameObject> squds = new List<GameObject>();
		foreach (GameObject sq in GameObject.FindGameObjectsWithTag("squade"))
		{
			if (sq.GetComponent<Squade_Scripts>().GroupId == IdGp) { squds.Add(sq); }
		}
		if (squds.Count > 0)
		{
			squds[Random.Range(0, squds.Count)].GetComponent<Squade_Scripts>().SquadeMoveStart(ToPos.position + new Vector3(Random.Range(-0.2f, 0.2f), 0, Random.Range(-0.2f, 0.2f)));
		}
	}

	//--------------- Locals ------------------------------
	/// <summary>
	/// A warrior entering a local starts its capture when the local is free or held by an enemy
	/// group; the capture point is set up before it wakes.
	/// </summary>
	public bool checkCapture(int IdGpCapture, int IdGpWarrior, GameObject Local, GameObject Squade)
	{
		if (IdGpCapture == IdGpWarrior || (IdGpCapture != 999 && !checkFight(IdGpCapture, IdGpWarrior)))
		{
			return false;
		}
		GameObject cp = Instantiate(Prefab_CapturePoint, Local.transform.position, Quaternion.identity);
		cp.GetComponent<CapturePoint_Scripts>().LocalZahvat = Local;
		cp.GetComponent<CapturePoint_Scripts>().SquafeZahvat = Squade;
		cp.GetComponent<CapturePoint_Scripts>().id_zhv = IdGpWarrior;
		cp.transform.SetParent(Local.transform);
		cp.SetActive(true);
		return true;
	}

	public void Local_Captured(int IdLocal, int IdGpNew, int IdGpOld, bool Loading)
	{
		Local_Scripts local = Loader.lngc.LocalsArray[IdLocal].GetComponent<Local_Scripts>();
		local.IdGpCapture = IdGpNew;
		local.GetColor();
		Groups_Scripts gcNew = AllGC[IdGpNew].GetComponent<Groups_Scripts>();
		gcNew.LocalCapture++;
		if (!gcNew.BaseLocal) { gcNew.BaseLocal = local.gameObject; }
		if (IdGpOld != 999)
		{
			Groups_Scripts gcOld = AllGC[IdGpOld].GetComponent<Groups_Scripts>();
			gcOld.LocalCapture--;
			if (gcOld.BaseLocal == local.gameObject)
			{
				gcOld.BaseLocal = null;
				gcOld.CheckOtherLocalForBase();
			}
		}
		if (!Loading)
		{
			Add_New_Message_in_Histroy(gcNew.Name_Groups + ": " + local.NameLocal);
			if (IdGpNew == Loader.lngc.IdGroup) { MainMethods_Scripts.play_captire_complete(gcNew.IdVoices); }
		}
	}

	public void Create_Panle_new_way(int IdNextLocal)
	{
		GameObject panel = Instantiate(Loader.lngc.Prefab_WayPanel);
		panel.GetComponent<WayPanel_Scripts>().IndexNextLocal = IdNextLocal;
		panel.GetComponent<WayPanel_Scripts>().Rest();
	}

	/// <summary>
	/// Refills every anomaly with 1 to 3 artifacts after a blowout.
	/// </summary>
	public void ReloadAllAnomalies()
	{
		foreach (GameObject an in GameObject.FindGameObjectsWithTag("anomal"))
		{
			an.GetComponent<Anomalies_Scripts>().ArtHave = Random.Range(1, 4);
		}
	}

	//--------------- Squads ------------------------------
	/// <summary>
	/// Makes a squad at the group's base with one warrior per rank id; 999 marks an empty slot.
	/// </summary>
	public GameObject create_new_squade(CreaterSqClass NewSq, int IdGp, Vector2 AnchoredPos, Vector3 Pos)
	{
		Groups_Scripts gc = AllGC[IdGp].GetComponent<Groups_Scripts>();
		GameObject squade = Instantiate(Prefab_Squade);
		squade.transform.SetParent(Loader.lngc.MapCnvs);
		squade.GetComponent<RectTransform>().anchoredPosition = AnchoredPos;
		squade.transform.position = Pos;
		Squade_Scripts sq = squade.GetComponent<Squade_Scripts>();
		sq.GroupId = IdGp;
		sq.PlNameSq = NewSq.NameSq;
		List<GameObject> warriors = new List<GameObject>();
		foreach (int rank in NewSq.Warrior_Array_idsrank)
		{
			if (rank == 999) { continue; }
			GameObject w = Instantiate(Prefab_Warrior);
			w.transform.SetParent(squade.transform);
			w.transform.position = Pos;
			Warrior_Scripts ws = w.GetComponent<Warrior_Scripts>();
			ws.IdGroups = IdGp;
			ws.GC = AllGC[IdGp];
			ws.SquadeCore = squade;
			ws.IdRank = rank;
			ws.Index_Weapon = gc.ArrayWarrior[rank].Weapons;
			ws.Index_Armore = gc.ArrayWarrior[rank].Armores;
			ws.IconNPC = gc.ArrayWarrior[rank].ArrayIcon[Random.Range(0, gc.ArrayWarrior[rank].ArrayIcon.Length)];
			ws.NameWarrior = gc.ArrayWarrior[rank].Name;
			ws.MovePosition = Pos;
			ws.MySquade = IdGp == Loader.lngc.IdGroup;
			ws.activate_warrior();
			gc.WarriorInSector++;
			warriors.Add(w);
		}
		sq.Warriors = warriors.ToArray();
		squade.SetActive(true);
		if (IdGp == Loader.lngc.IdGroup) { MainMethods_Scripts.Play_Squade_Spawn(gc.IdVoices); }
		return squade;
	}

	public void AddedNavMesh(GameObject Actor)
	{
		if (!Actor.GetComponent<NavMeshAgent>())
		{
			Actor.AddComponent<NavMeshAgent>();
		}
	}

	/// <summary>
	/// Leaves a corpse holding the dead warrior's weapon and armour.
	/// </summary>
	public void Create_DeathCorpse(int Index_Weapon, int Index_Armore, GameObject Warrior)
	{
		GameObject corpse = Instantiate(Prefab_DeathCorpse, Warrior.transform.position, Quaternion.identity);
		corpse.transform.SetParent(Loader.lngc.MapCnvs);
		corpse.GetComponent<Trader_Scripts>().ArrayItems = new InventItem_Class[2];
		corpse.GetComponent<Trader_Scripts>().ArrayItems[0] = new InventItem_Class { TagItem = "Weapon", Id = Index_Weapon, CountItems = 1 };
		corpse.GetComponent<Trader_Scripts>().ArrayItems[1] = new InventItem_Class { TagItem = "Armore", Id = Index_Armore, CountItems = 1 };
	}

	//--------------- Items ------------------------------
	/// <summary>
	/// Adds to a slot holding the same item, else to the first free slot; false when the inventory
	/// is full.
	/// </summary>
	public bool addItemToSquade(GameObject Squade, string TagItem, int IdItem, int Count)
	{
		InventItem_Class[] inv = Squade.GetComponent<Squade_Scripts>().Inventory;
		InventItem_Class slot = System.Array.Find(inv, i => i.TagItem == TagItem && i.Id == IdItem);
		if (slot == null) { slot = System.Array.Find(inv, i => i.TagItem == string.Empty); }
		if (slot == null) { return false; }
		slot.TagItem = TagItem;
		slot.Id = IdItem;
		slot.CountItems += Count;
		return true;
	}

	public void DeleteitemfromSquade(GameObject Squade, int Count, int IdItem, string TagItem)
	{
		InventItem_Class slot = System.Array.Find(Squade.GetComponent<Squade_Scripts>().Inventory, i => i.TagItem == TagItem && i.Id == IdItem);
		if (slot == null) { return; }
		slot.CountItems -= Count;
		if (slot.CountItems <= 0)
		{
			slot.TagItem = string.Empty;
			slot.CountItems = 0;
		}
	}

	//--------------- Messages and sounds ------------------------------
	public void Add_New_Message_in_Histroy(string Mes)
	{
		History.Add(Mes);
	}

	public void show_panel_message(string Title, string Mes, bool p2, bool p3)
	{
		GameObject Panel_mess = Instantiate(prefab_panel_message);
		Panel_mess.GetComponent<Message_Scripts>().r_Start_mm(Title, Mes);
	}

	/// <summary>
	/// Fast messages queue up: a new one waits as the shown one's NextMessage.
	/// </summary>
	public void SendFastMessage(string Mes)
	{
		GameObject fstm = Instantiate(prefab_small_message);
		fstm.transform.SetParent(m_ui_canvas_messages);
		if (mesfastnow)
			mesfastnow.GetComponent<Message_Scripts>().NextMessage = fstm;
		else
			fstm.SetActive(true);
		mesfastnow = fstm;
		fstm.GetComponent<Message_Scripts>().t_message.text = Mes;
	}

	public void Play_Music_Background()
	{
		if (!AS_Music.isPlaying)
		{
			AS_Music.clip = back_music[Random.Range(0, back_music.Length)];
			AS_Music.Play();
		}
	}

	public void Repost_Achivment(string IdAchivment)
	{
		PlayGamesPlatform.Instance.IncrementAchievement(IdAchivment, 1, (bool success) =>
		{
		});
	}
}
