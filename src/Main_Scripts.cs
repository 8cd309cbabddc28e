/*
 * Acts as the scene's central controller: it holds the inspector-assigned prefabs, sprites, colors
 * and audio sources, reads settings from PlayerPrefs in Start, and offers public methods that
 * other scripts call to resolve fights, captures, relation changes, spawns and player messages.
 * Most checks find a group controller by name as Group_Pref + "_GC" and treat a Relative value
 * below -2500 as hostile. Logged messages go to PlayerPrefs keys "Wmes_" + MesCount, after which
 * MesCount is incremented and ResMesCountInfo refreshes the counter. Most bottom pop-ups are
 * skipped while an object tagged "Mes_Bot" exists. The last block serves GP_ scripts, which fill
 * public fields such as Group_1, Group_2 or Mes_NameGroup before calling parameterless methods.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Methods dereference inspector references such as Save_Loader, MGC and the prefabs without
/// checks, so these must be assigned in the scene before any of them is called.
/// </summary>
public class Main_Scripts : MonoBehaviour {

	// ---- Значения для потомков
	public float SilenceTime=5;
	/// <summary>
	/// Replaced on every MissionLocalReload by all objects tagged "Anomal", so any inspector value
	/// only lasts until the first reload.
	/// </summary>
	public GameObject[] ArrayAnomal;

	public int MaxTowerOnMap=5;


	// Занос данных в глобальный класс группы
	public string text_NameLocalThis;
	/// <summary>
	/// text_NameGroupThis_Pref is the player's group prefix: MissionLocalReload compares it with
	/// each local's ControlPref, and BotCreateActor compares it with a new squad's Group_Pref.
	/// </summary>
	public string text_NameLocalThis_Pref;
	/// <summary>
	/// The GP section uses this as the exact name of the player's group object in GameObject.Find
	/// and as the owner of structures it builds.
	/// </summary>
	public string text_NameGroupThis;
	public string text_NameGroupThis_Pref;
	/// <summary>
	/// Player's group controller (Group_Scripts): it receives the mission money, its Group_Index
	/// selects the relation entry in CreateRazvedSquade, and CheckGroupBaseFromBot never assigns it
	/// a base.
	/// </summary>
	public GameObject MGC;
	/// <summary>
	/// Its SaveLoadGame_Scr provides the Event_Text strings that are read by index throughout, plus
	/// LocalAll, Group_Class, Name_Maps and SaveGame.
	/// </summary>
	public GameObject Save_Loader;
	public GameObject LeftPanel;
	/// <summary>
	/// Not read by the shown methods; ShowTradeShop, ShowSecretShop and ShowTechShop take a
	/// parameter of the same name, which hides this field inside them.
	/// </summary>
	public GameObject SquadeInformer;
	// панель смены карт
	public GameObject PrefabMapChanger;
	// объект захвата точки
	public GameObject PrefabZahvatLocal;
	public GameObject ButtonTradePrefab;
	// Окно торговли
	public GameObject Prefab_Tower;
	// Башня
	// панель информации об отряде
	public GameObject InfoSquadePanel;
	public GameObject CreatorPanel;
	// указалтель выполнения миссии
	public GameObject MisChecker;
	/// <summary>
	/// Spawned by both Create_Death_Stalkere and Create_Death_Monster; the caller then picks
	/// stalker or monster loot through DeathSquade_Scripts.
	/// </summary>
	public GameObject Prefab_DeathSquade;
	// панель верхнего сообщения
	public GameObject Prefab_Top_Message;
	// панель нижнего сообщения
	public GameObject Prefab_Bot_Message;
	// панель для мобильного интерфейса
	public GameObject Prefab_Panl_Message;
	// позиция для вывода нижних сообщений в зависимости от платформы
	public GameObject PositionMessageBottom;
	//  информер секретов
	public GameObject SEcretPanelPfb;
	// блоинг
	public GameObject BlowPrefab;
	// указатель юнита на локации
	public GameObject BlowLocalIndicatorPrefab;
	//панель тактического управления
	public GameObject PrefabWarGroups;
	// колоры 
	public Color C_Enemy;
	public Color C_Frend;
	public Color C_Neutral;
	public Color LC_Identific;
	public Color LC_NOIdentific;
	/// <summary>
	/// CreateRazvedSquade only ever reads element 1, so this array needs at least two entries.
	/// </summary>
	public GameObject[] ClassSquadeCreater;
	/// <summary>
	/// Shown once from Start when the "W3_TGFP" key is present.
	/// </summary>
	public GameObject PrefabHello;
	// АРТЫ КОЛИЧЕСТВО АРТОВ В ИГРЕ, ИЗМЕНИТЬ ЕСЛИ УДАЛЕНИЕ/ДОБАВЛЕНИЕ
	public int[] ArtArrayKol;


	/// <summary>
	/// Template for BotCreateActor: its SquadeUnitInfoScripts supplies the squad prefab, HP, AT,
	/// inventory and the IndexSquade base used for group stat lookups.
	/// </summary>
	public GameObject Actor_creater_Prefab ;
	public GameObject PrefabShop;
	// спрайты
	public Sprite Tcon_construct;
	public Sprite Icon_New_Fight;
	public Sprite Icon_New_Level;
	public Sprite Icon_New_Dead;
	public Sprite Icon_New_Control;
	public Sprite Icon_New_Art;
	public Sprite Icon_Secret;
	public Sprite Icon_NewTroop;
	public Sprite Icon_New_squade;
	public Sprite Icon_Monster;
	// звук
	public AudioSource F_SX;
	public AudioSource M_SX;
	public AudioSource R_SX;
	public AudioSource E_SX;
	// линия пути
	public LineRenderer MoveLiner;
	// текст сообщений
	public Text	t_Mis_Global_text;
	/// <summary>
	/// Shown only while MesCount is above 0; see ResMesCountInfo.
	/// </summary>
	public Text t_CountMesText;
	// Звуки  из них выбирается один 
	public AudioClip[] AmbientSound;

	// панель директированного захвата
	public GameObject PrefabZahvatArrow;

	// ДЕФОЛТ НАСТРОЙКИ ИГРЫ

	public int Skill;
	/// <summary>
	/// Start only ever raises this to 1, when "W3_RangeShow" equals 1; it never sets it back to 0.
	/// </summary>
	public int Setting_Rangeshow =0;
	// вторая миссия текст  
	public Text t_Mis_Two;
	public int TowerOnMap;

	// переменная сиюминутной второй миссии

	public int MT_Class=0;
	// класс целевого рассчета
	public int MT_ItemIndex=0;
	// номер рассчета в индинексе айтема 
	public int MT_Item_Kol=0;
	// количество рассчета цели у цели
	public int MT_Reward=0;
	// награда за второую миссию
	public string MT_Group;
	// группа выполнения 

	// ДЕФОЛТ НАСТРОЙКИ ИГРЫ


	// Лкальный контроллер
	public GameObject TargetLocal;



	// панель флеш контрола
	public GameObject Prefab_localControl;
	// панель обучения 
	public GameObject Prefab_Study;
	// все базы
	public GameObject Item_All;
	public GameObject PrefabPanelTech;

	public GameObject Prefab_Creater;
	//  состояние первой миссии
	bool FirstMis=false;
	// количество выолннения миссии
	public int MisComplete;
	/// <summary>
	/// Refilled from objects tagged "Logovo" in MissionLocalReload; the monster spawn methods index
	/// it at random, so it must be non-empty before they run.
	/// </summary>
	public GameObject[] ArrayLogogvo;
	/// <summary>
	/// Set true only from whether the "Gold" key exists; the stored value itself is never read
	/// here.
	/// </summary>
	public bool GoldStatus;
	// время блоинга
	public 	int BlowLast;
	/// <summary>
	/// Index of the next "Wmes_" PlayerPrefs slot; every logged message writes that slot and then
	/// increments it, so messages stack up as Wmes_0, Wmes_1, and so on.
	/// </summary>
	public 	int MesCount;
	/// <summary>
	/// Compared with MonsterLimit before each spawn; this class never changes it itself.
	/// </summary>
	public int MonsterInLocal;
	public int MonsterLimit;
	/// <summary>
	/// Accumulates seconds in Update; past 1500 (25 minutes of play) it resets to 0 and spawns
	/// BlowPrefab.
	/// </summary>
	public float BlowTime;
	// синхронность синхронного диалога
	public bool SayAny;
	// МУЗЫКА ССОРАМ  - количество музыки для сражения
	public AudioClip[] WarfareClipArray;
	// карта в которой действие
	private GameObject MapNow;
	// отряд с положением юзера
	private GameObject MyPosTroop;
	// панель информации
	public Button[] ButtonDeactivFromBlow;
	// значения MGC из Group_Scripts
	public int ThisSectormy;


	/// <summary>
	/// Must run before the monster spawners, because MonsterLimit is only computed here.
	/// </summary>
	public void Start () {
		// GetInt returns 0 when the key is missing, so the default difficulty is Skill 0.
		Skill=PlayerPrefs.GetInt("W3_Skill");
		// значение включения отображения радиуса союзников
		if(PlayerPrefs.GetInt("W3_RangeShow")==1) {Setting_Rangeshow=1;}
		// включен вывод денег в игре
		if(PlayerPrefs.HasKey("Gold")){GoldStatus=true;}
		// первоначальная громкость 
		F_SX.volume=PlayerPrefs.GetFloat("SW_VOL");
		// Each of the four sources reads its own key, so the effect, music and other channels can
		// be set separately.
		M_SX.volume=PlayerPrefs.GetFloat("SM_VOL");
		// With a missing key this source also starts at volume 0.
		R_SX.volume=PlayerPrefs.GetFloat("SR_VOL");
		// Same rule for the fourth source: an unsaved key gives volume 0.
		E_SX.volume=PlayerPrefs.GetFloat("SE_VOL");
		// запуск первоначального сражения на сатртовом уровне
		M_SX.clip=AmbientSound[Random.Range(0,AmbientSound.Length)];M_SX.Play();
		// "W3_TGFP" works as a one-time flag: the hello panel is built and refreshed, then the key
		// is deleted so the panel does not appear on the next start.
		if(PlayerPrefs.HasKey("W3_TGFP")){GameObject GMess=Instantiate (PrefabHello) as GameObject;GMess.GetComponent<HelloPanel_scripts>().RefreshPanel();PlayerPrefs.DeleteKey("W3_TGFP");}
		// The monster cap grows with difficulty; for example, Skill 2 gives a limit of 7
		// concurrent monsters.
		MonsterLimit=5+Skill;
	}

	// автоматическое создание обитателя в локации
	public void RespawnMonster(){
		// Same body as Check_to_Create_Monster: picks a random lair and asks its
		// Monster_Local_Scripts to spawn, but only below the cap.
		if(MonsterInLocal<MonsterLimit){ArrayLogogvo[Random.Range(0,ArrayLogogvo.Length)].GetComponent<Monster_Local_Scripts>().MonsterCreate();}
	}

	// процедура запуска и сброса первой миссии
	public void MissionLocalReload(){
		// найти аномальные зоны
		ArrayAnomal=GameObject.FindGameObjectsWithTag("Anomal");
		// Refreshes the second-mission line first, so both mission texts are current after a
		// reload.
		Two_Mission_Reset();
		MisChecker.SetActive(false);
		// Default mission text, kept only if no local outside the player's control is found below.
		t_Mis_Global_text.text=Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[61];
		// The map object tagged "GlobalMap" must carry MapMisPfb_scripts with its Local_Troops,
		// Local_Control and Local_Base arrays.
		MapNow=GameObject.FindWithTag("GlobalMap");
		ArrayLogogvo=GameObject.FindGameObjectsWithTag("Logovo");
		// Becomes true as soon as a target local is chosen; the reward branch later reads it.
		bool MisComplecate=false;
		// Always entered, because the flag was just set to false.
		if(!MisComplecate){
			// локации вражеских юнитов
			for(int r=0;r<MapNow.GetComponent<MapMisPfb_scripts>().Local_Troops.Length;r++){
				// The first local whose ControlPref differs from the player's prefix becomes the
				// target; troop locals are searched first, then control points, then bases.
				if(MapNow.GetComponent<MapMisPfb_scripts>().Local_Troops[r].GetComponent<Local_Scripts>().ControlPref!=text_NameGroupThis_Pref){
					TargetLocal=MapNow.GetComponent<MapMisPfb_scripts>().Local_Troops[r];
					// Setting r to 1000 ends the loop, so the first match wins; the text becomes
					// Event_Text[41] plus the local's name.
					t_Mis_Global_text.text=Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[41]+MapNow.GetComponent<MapMisPfb_scripts>().Local_Troops[r].GetComponent<Local_Scripts>().NameLocal;r=1000;MisComplecate=true;
					// The checker marker is moved onto the target and shown only when a target
					// exists; otherwise it stays hidden from the earlier SetActive(false).
					MisChecker.transform.position=TargetLocal.transform.position;MisChecker.SetActive(true);}}
			// Control points are scanned only if no troop local matched.
			if(!MisComplecate){
				 // Uses r1 and the same 1000 trick to stop at the first control point outside the
				 // player's control.
				 for(int r1=0;r1<MapNow.GetComponent<MapMisPfb_scripts>().Local_Control.Length;r1++){
					if(MapNow.GetComponent<MapMisPfb_scripts>().Local_Control[r1].GetComponent<Local_Scripts>().ControlPref!=text_NameGroupThis_Pref){
						TargetLocal=MapNow.GetComponent<MapMisPfb_scripts>().Local_Control[r1];
						t_Mis_Global_text.text=Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[41]+MapNow.GetComponent<MapMisPfb_scripts>().Local_Control[r1].GetComponent<Local_Scripts>().NameLocal;r1=1000;MisComplecate=true;
						MisChecker.transform.position=TargetLocal.transform.position;MisChecker.SetActive(true);}}
			// локации вражеских баз
				if(!MisComplecate){
					// Bases are the last fallback; if none qualifies either, no target is set and
					// the default text remains.
					for(int r2=0;r2<MapNow.GetComponent<MapMisPfb_scripts>().Local_Base.Length;r2++){
						if(MapNow.GetComponent<MapMisPfb_scripts>().Local_Base[r2].GetComponent<Local_Scripts>().ControlPref!=text_NameGroupThis_Pref){
							TargetLocal=MapNow.GetComponent<MapMisPfb_scripts>().Local_Base[r2];
							t_Mis_Global_text.text=Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[41]+MapNow.GetComponent<MapMisPfb_scripts>().Local_Base[r2].GetComponent<Local_Scripts>().NameLocal;r2=1000;MisComplecate=true;
							MisChecker.transform.position=TargetLocal.transform.position;MisChecker.SetActive(true);}}}}
			// миссия выполнена
			if(FirstMis){
				// выполнена
				if(MisComplecate){
					GameObject MMM=Instantiate (Prefab_Bot_Message) as GameObject;
					MisComplete++;
					// The reward shrinks with difficulty: Skill 0 gives 2500, Skill 2 gives 1500,
					// and Skill 5 gives 0.
					int MoneyReward=2500;MoneyReward-=500*Skill;
					MGC.GetComponent<Group_Scripts>().Money+=MoneyReward;
					// Keeps the group's money between 0 and 150000 after the reward is added.
					MGC.GetComponent<Group_Scripts>().Money=Mathf.Clamp( MGC.GetComponent<Group_Scripts>().Money,0,150000);
					// A twin message carries a second title and description; here the second
					// description is the newly chosen mission text.
					MMM.GetComponent<PanelMessage_Scripts>().TwinMessage=true;
					MMM.GetComponent<PanelMessage_Scripts>().Tx_DescrMes.text=Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[100];
					MMM.GetComponent<PanelMessage_Scripts>().Tx_TitleMes.text=Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[98];
					MMM.GetComponent<PanelMessage_Scripts>().Twin_title=Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[99];
					MMM.GetComponent<PanelMessage_Scripts>().Twin_descr=t_Mis_Global_text.text;
				} // NOT COMPLETE
				else{GameObject MMM=Instantiate (Prefab_Bot_Message) as GameObject;
					MMM.GetComponent<PanelMessage_Scripts>().TwinMessage=true;
					MMM.GetComponent<PanelMessage_Scripts>().Tx_TitleMes.text=Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[98];
					MMM.GetComponent<PanelMessage_Scripts>().Tx_DescrMes.text=Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[100];
					MMM.GetComponent<PanelMessage_Scripts>().Twin_title=Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[53];
					// With no new target left, a different second text is shown and ThisSectormy
					// is set to 1.
					MMM.GetComponent<PanelMessage_Scripts>().Twin_descr=Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[194];ThisSectormy=1;
				}
			}
			// The first call only picks a target without any message; from the second call on,
			// each reload shows either the reward message or the no-target message.
			FirstMis=true;
		}
	}

	// вторая миссия
	// сброс второй миссии
	public void Two_Mission_Reset(){
		// MT_Class 0 means there is no second mission, so its text is hidden.
		if(MT_Class==0){t_Mis_Two.gameObject.SetActive(false);}
		else{ 
			t_Mis_Two.gameObject.SetActive(true);
			// The target group's controller is found by MT_Group + "_GC", so that object must
			// exist whenever MT_Class is non-zero.
			string TextTg= GameObject.Find(MT_Group+"_GC").GetComponent<Group_Scripts>().Group_Name_Text;
			// Only classes 1 and 2 build text; any other value leaves the previous text visible.
			switch (MT_Class){
			// Artifact task: prefix, artifact name from ArtifactArray[MT_ItemIndex], the count
			// MT_Item_Kol, two fixed strings, then the group name.
			case 1:t_Mis_Two.text= Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[228]+Item_All.GetComponent<ItemsScripts>().ArtifactArray[MT_ItemIndex].GetComponent<Artifact_Scripts>().Name_Art+MT_Item_Kol+Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[237]+Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[236]+TextTg;break;
			// Quest-item task: item name from QuestArray[MT_ItemIndex], a separator, the count,
			// and the same suffix and group name.
			case 2:t_Mis_Two.text=Item_All.GetComponent<ItemsScripts>().QuestArray[MT_ItemIndex].GetComponent<ItemQuest_Scripts>().NameItem+" - "+Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[235]+string.Empty+MT_Item_Kol+Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[237]+Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[236]+TextTg;break;
			}
		}
	}


	// Создание башни

	public void Create_Tower( Vector2 TranPos,string Group_Pref, int HPM=2000,int WI=5 ){GameObject BTC=Instantiate (Prefab_Tower, TranPos , Quaternion.identity) as GameObject; BTC.transform.SetParent(GameObject.Find("C_CNS").transform);BTC.transform.localScale=new Vector2(1,1);BTC.GetComponent<Tower_Scripts>().NameGroups_Pref=Group_Pref;BTC.GetComponent<Tower_Scripts>().Health=HPM;BTC.GetComponent<Tower_Scripts>().HealthOld=2000;BTC.GetComponent<Tower_Scripts>().WeaponIndex=WI;BTC.GetComponent<Tower_Scripts>().RefreshData();}


	// не назначенный игроку НПС 

	public	void CheckNPCToExp( GameObject NPC) {
		// если меня игрока то выдача одного очка
		if(NPC.GetComponent<Squade_Warrior>().MySquade && NPC.GetComponent<Squade_Warrior>().Expirence>=100){
			// Experience is reset to 0 rather than reduced by 100, so any excess is dropped; for
			// example, 130 experience becomes level +1 and 0 experience.
			NPC.GetComponent<Squade_Warrior>().Expirence=0;NPC.GetComponent<Squade_Warrior>().LevelSquade++;
			// The level-up always happens; only the notice is skipped while another bottom message
			// exists.
			GameObject NTM = GameObject.FindWithTag("Mes_Bot");if(NTM==null){GameObject GMess=Instantiate (Prefab_Bot_Message, transform.position , Quaternion.identity) as GameObject;
				GMess.GetComponent<PanelMessage_Scripts>().Icon.sprite=Icon_New_Level;
				GMess.GetComponent<PanelMessage_Scripts>().Tx_TitleMes.text=NPC.GetComponent<Squade_Warrior>().Squade_Classs;
				GMess.GetComponent<PanelMessage_Scripts>().Tx_DescrMes.text=Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[168];}}}


	//=== Проверка на начаоло войны "НА" -(x) "КОГО" -(y) 

	public void Relative_To_Bad(GameObject GC_MY,GameObject GC_EN,int KolRelPoint,bool NowFrend=false){
		// проверка статуса дружественности для знания пребывания в нейтральном режиме
		int MES_TO=GC_EN.GetComponent<Group_Scripts>().Relative[GC_MY.GetComponent<Group_Scripts>().Group_Index];
		// Records whether the enemy group's relation toward us is still at or above the -2500 war
		// threshold before the change; a caller can also pass true.
		if (MES_TO>=-2500){NowFrend=true;}
		// снижения  (подняряния(повышение)) отношения юнитов
		GC_MY.GetComponent<Group_Scripts>().Relative[GC_EN.GetComponent<Group_Scripts>().Group_Index]+= KolRelPoint;
		GC_EN.GetComponent<Group_Scripts>().Relative[GC_MY.GetComponent<Group_Scripts>().Group_Index]+= KolRelPoint;
		//  =====
		PlayerPrefs.SetString("Wmes_"+MesCount,Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[7]); MesCount++;ResMesCountInfo();
		int MES_TO1=GC_EN.GetComponent<Group_Scripts>().Relative[GC_MY.GetComponent<Group_Scripts>().Group_Index];
		// The war branch fires only on crossing the threshold: a relation of -2400 with -200 added
		// becomes -2600 and triggers it, while one already at -3000 does not unless NowFrend was
		// passed as true.
		if (MES_TO1<-2500 && NowFrend) {
			NowFrend=false;
			PlayerPrefs.SetString("Wmes_"+MesCount,Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[8]+GC_EN.GetComponent<Group_Scripts>().Group_Name_Text);MesCount++;ResMesCountInfo();
			// The announcement, the color refresh and the recolor of the group's squads and locals
			// all happen only on this crossing.
			Message_relatChange(GC_EN,true); 
			GC_EN.GetComponent<Group_Scripts>().RefreshColor();  
			Refresh_Squade_relativechange(GC_EN);
		}
	}

	// Проверка захвата базы другим юнитом когда базы не хватает
	public void CheckGroupBaseFromBot( GameObject TTGC,GameObject NowLocal) {
		// Applies only to a group without a base, and never to the player's group.
		if(TTGC.GetComponent<Group_Scripts>().Base_Local==null && TTGC != MGC){
			TTGC.GetComponent<Group_Scripts>().Base_Local=NowLocal;
			// The link is set both ways: the group stores the local, and the local stores the
			// group's prefix.
			NowLocal.GetComponent<Local_Scripts>().BaseGroup=TTGC.GetComponent<Group_Scripts>().Group_Name_Pref;
			// Bot groups become active and immediately request squad creation once they own a
			// base.
			if(TTGC.GetComponent<Group_Scripts>().Bot){TTGC.GetComponent<Group_Scripts>().Active=true;TTGC.GetComponent<Group_Scripts>().CallSquadeCreate();} 
			// The notice is skipped while another bottom message is open, but the base is still
			// assigned.
			GameObject NTM = GameObject.FindWithTag("Mes_Bot");if(NTM==null){GameObject GMess=Instantiate (Prefab_Bot_Message, transform.position , Quaternion.identity) as GameObject;
				GMess.GetComponent<PanelMessage_Scripts>().Icon.sprite=TTGC.GetComponent<Group_Scripts>().MySmallIcon;
				GMess.GetComponent<PanelMessage_Scripts>().Tx_TitleMes.text=TTGC.GetComponent<Group_Scripts>().Group_Name_Text;
				GMess.GetComponent<PanelMessage_Scripts>().Tx_DescrMes.text=Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[165]+NowLocal.GetComponent<Local_Scripts>().NameLocal+".";}
		}
	}

	// обновление цвета отрядов и локаций группы при смене отношения
	public void Refresh_Squade_relativechange(GameObject MGC_Bot){
		// Scans every "Local" and "Squade" object in the scene, so the cost grows with the number
		// of units.
		GameObject[] ArrayLocal = GameObject.FindGameObjectsWithTag("Local");
		GameObject[] ArraySquade = GameObject.FindGameObjectsWithTag("Squade");
		for(int S=0;S<ArraySquade.Length;S++){
			// Squads match by Group_Pref and recolor themselves through
			// Squade_Warrior.RefreshColor.
			if(ArraySquade[S].GetComponent<Squade_Warrior>().Group_Pref==MGC_Bot.GetComponent<Group_Scripts>().Group_Name_Pref){ArraySquade[S].GetComponent<Squade_Warrior>().RefreshColor();}}
		for(int L=0;L<ArrayLocal.Length;L++){
			// Locals controlled by the group take the group's ColorToActor directly on their
			// Image.
			if(ArrayLocal[L].GetComponent<Local_Scripts>().ControlPref==MGC_Bot.GetComponent<Group_Scripts>().Group_Name_Pref){ArrayLocal[L].GetComponent<Image>().color=MGC_Bot.GetComponent<Group_Scripts>().ColorToActor;}}
	}

	// СОЗДАНИЕ ОТРЯДА ОТ БОТА
	public void BotCreateActor( GameObject BotClassGroup,bool Haveactor=false) {
		// All active squads are scanned to see whether this group already fields its lead squad.
		GameObject[] ArrayBot = GameObject.FindGameObjectsWithTag("Squade");
		// проверка на присутствие отряда у ГЕРОЯ
		for(int y=0;y<ArrayBot.Length;y++){
			// A squad of this group with ActivWarrior 1 counts as present; y = 1000 stops the scan
			// at the first one found.
			if(ArrayBot[y].GetComponent<Squade_Warrior>().Group_Pref==BotClassGroup.GetComponent<Group_Scripts>().Group_Name_Pref && ArrayBot[y].GetComponent<Squade_Warrior>().ActivWarrior==1){Haveactor=true;y=1000;}
		}
		// если у бота не стоит спец отряд
		if(!Haveactor){
			// The first MasterArray slot equal to 0 is claimed and set to 1 before spawning; x =
			// 1000 at the end spawns at most one squad per call, and nothing happens when every
			// slot is taken.
			for(int x=0;x<BotClassGroup.GetComponent<Group_Scripts>().MasterArray.Length;x++){
				if(BotClassGroup.GetComponent<Group_Scripts>().MasterArray[x]==0){
					BotClassGroup.GetComponent<Group_Scripts>().MasterArray[x]=1;
					// The squad appears at the group's Base_Local, so the group must already have
					// a base.
					GameObject Leaders=Instantiate (Actor_creater_Prefab.GetComponent<SquadeUnitInfoScripts>().Squade_Prefab , BotClassGroup.GetComponent<Group_Scripts>().Base_Local.transform.position , Quaternion.identity) as GameObject;Leaders.transform.SetParent(GameObject.Find("C_NPC").transform);Leaders.transform.localScale=new Vector2(1,1);
					// The squad logic sits on the Core referenced by the "Warrior_0" child of the
					// spawned prefab.
					GameObject Squade=Leaders.transform.Find("Warrior_0").GetComponent<WarriorScripts>().Core;
					Squade.GetComponent<Squade_Warrior>().ActivWarrior=1;Squade.GetComponent<Squade_Warrior>().Group_Pref=BotClassGroup.GetComponent<Group_Scripts>().Group_Name_Pref;Squade.GetComponent<Squade_Warrior>().Group_Text=BotClassGroup.GetComponent<Group_Scripts>().Group_Name_Text;Squade.GetComponent<Squade_Warrior>().Squade_Classs=BotClassGroup.GetComponent<Group_Scripts>().NameSquadeText[x];Squade.GetComponent<Squade_Warrior>().SquadeMain=Leaders;
						// Index_Squade is the template index plus the claimed slot; for example, a
						// template index of 4 with slot 2 gives 6.
						Squade.GetComponent<Squade_Warrior>().Index_Squade=Actor_creater_Prefab.GetComponent<SquadeUnitInfoScripts>().IndexSquade+x;
						// Weapon, armor and speed are looked up with the template's IndexSquade
						// alone, not with the slot offset.
						Squade.GetComponent<Squade_Warrior>().Index_Weapon=BotClassGroup.GetComponent<Group_Scripts>().WeaponIndexSquade[Actor_creater_Prefab.GetComponent<SquadeUnitInfoScripts>().IndexSquade];
						Squade.GetComponent<Squade_Warrior>().Index_Armore=BotClassGroup.GetComponent<Group_Scripts>().ArmoreIndexSquade[Actor_creater_Prefab.GetComponent<SquadeUnitInfoScripts>().IndexSquade];
						Squade.GetComponent<Squade_Warrior>().Health=Actor_creater_Prefab.GetComponent<SquadeUnitInfoScripts>().HP;Squade.GetComponent<Squade_Warrior>().OldHealth=Actor_creater_Prefab.GetComponent<SquadeUnitInfoScripts>().HP;Squade.GetComponent<Squade_Warrior>().Damage=Actor_creater_Prefab.GetComponent<SquadeUnitInfoScripts>().AT;Squade.GetComponent<Squade_Warrior>().ArtFind_Skills=Actor_creater_Prefab.GetComponent<SquadeUnitInfoScripts>().ArtFind_Skills;Squade.GetComponent<Squade_Warrior>().MasterInt=x;Squade.GetComponent<Squade_Warrior>().SppedMoveConst=BotClassGroup.GetComponent<Group_Scripts>().SpeedSquade[Actor_creater_Prefab.GetComponent<SquadeUnitInfoScripts>().IndexSquade];
							// The inventory is copied element by element, so InventArray must be
							// at least as long as the template's InventSquade.
							for(int X4=0;X4<Actor_creater_Prefab.GetComponent<SquadeUnitInfoScripts>().InventSquade.Length;X4++){Squade.GetComponent<Squade_Warrior>().InventArray[X4]=Actor_creater_Prefab.GetComponent<SquadeUnitInfoScripts>().InventSquade[X4];}
						// ResetSquadeOne runs after all stats are assigned, and the leader object
						// is renamed from the group prefix and class.
						Squade.GetComponent<Squade_Warrior>().ResetSquadeOne();Leaders.name="Suqade_"+Squade.GetComponent<Squade_Warrior>().Group_Pref+"_"+Squade.GetComponent<Squade_Warrior>().Squade_Classs;
						// если герой будет лидер то его отряд не двигается а остальные местятся ближе к игроку
						if(Squade.GetComponent<Squade_Warrior>().Group_Pref!=text_NameGroupThis_Pref){
							Squade.GetComponent<Squade_Warrior>().Mover.transform.position=Save_Loader.GetComponent<SaveLoadGame_Scr>().LocalAll[Random.Range(0,Save_Loader.GetComponent<SaveLoadGame_Scr>().LocalAll.Length)].transform.position;}
						// продолжить движение к цели
						Squade.GetComponent<Squade_Warrior>().Move_Start(false);Squade.GetComponent<Squade_Warrior>().Refresh_Weapon_Armore();x=1000;}}}}




	// проверка да/нет на использование указателя
	public void CheckUseTroops( int IndexTroops) {
		// определенная деревня 
		GameObject[] ArrayName = GameObject.FindGameObjectsWithTag("Troop");
			// Looks for the troop marker named "CM_" + IndexTroops among objects tagged "Troop".
			for(int B=0;B<ArrayName.Length;B++) {
				if(ArrayName[B].name=="CM_" +IndexTroops) {
						// The matched marker is flagged as identified and redrawn.
						ArrayName[B].GetComponent<LocalChangerArrowScripts>().TroopIdentific=1;ArrayName[B].GetComponent<LocalChangerArrowScripts>().Refresh();
						// переменная позиции 
						MyPosTroop=ArrayName[B].gameObject;
						// Assigning B = 100 exits the loop after a match.
						B=100;}}
		// раскрытие активизация всех отрядов в спячке
		GameObject[] Squade_Dormant = GameObject.FindGameObjectsWithTag("SquadeDD");
		// Every dormant squad (tag "SquadeDD") is woken: reparented under C_NPC, scale reset, and
		// retagged "Squade" so other scans find it.
		for(int Z=0;Z<Squade_Dormant.Length;Z++) {
			GameObject Position=Squade_Dormant[Z].GetComponent<Squade_Warrior>().SquadeMain;
			// Re-tagging here is what makes these squads visible to later "Squade" searches such
			// as BotCreateActor.
			Position.transform.SetParent(GameObject.Find("C_NPC").transform);Position.transform.localScale=new Vector2(1,1);Squade_Dormant[Z].tag="Squade";
			// если есть отряд вывода
			if(MyPosTroop)
			{Position.transform.position=MyPosTroop.transform.position;
				// MyPosTroop is a field, so if no marker matched in this call it keeps the one
				// from an earlier call; the block is skipped only if none ever matched.
				Squade_Dormant[Z].GetComponent<Squade_Warrior>().Mover.transform.position=MyPosTroop.transform.position;
				// Each warrior is moved to the marker and its Start is called again to
				// reinitialise it at the new spot.
				for(int Y=0;Y<Squade_Dormant[Z].GetComponent<Squade_Warrior>().Warriors.Length;Y++){Squade_Dormant[Z].GetComponent<Squade_Warrior>().Warriors[Y].transform.position=MyPosTroop.transform.position;Squade_Dormant[Z].GetComponent<Squade_Warrior>().Warriors[Y].GetComponent<WarriorScripts>().Start();}

			}
			// Stats and gear are refreshed and the collider is enabled, so the woken squad can
			// collide again.
			Squade_Dormant[Z].GetComponent<Squade_Warrior>().ResetSquadeOne();Squade_Dormant[Z].GetComponent<Squade_Warrior>().Refresh_Weapon_Armore();Squade_Dormant[Z].GetComponent<CircleCollider2D>().enabled=true;}
		// One log entry is written for the whole wake-up, after all squads are restored.
		PlayerPrefs.SetString("Wmes_"+MesCount,Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[139]);MesCount++;ResMesCountInfo();
		// запуск сохранения в оффлайн
		Save_Loader.GetComponent<SaveLoadGame_Scr>().SaveGame();
	}



		// создание мертвого сталкера
	public void Create_Death_Stalkere(Vector2 Pos,int KolWarrior,int IndexSquade){
		// Random.Range excludes its upper bound, so only a roll of 3 spawns loot: a 1 in 5 chance
		// at Skill 0, and 1 in 7 at Skill 2.
		int RandomCalculate=Skill+5;int RandomDead=Random.Range(0,RandomCalculate);if(RandomDead==3){
			// The loot object is named, placed under C_NPC and given unit scale, so it is grouped
			// with the other NPCs.
			GameObject stalk=Instantiate (Prefab_DeathSquade , Pos , Quaternion.identity) as GameObject;stalk.name="Squade_Death_Stalker"; stalk.transform.SetParent(GameObject.Find("C_NPC").transform);stalk.transform.localScale=new Vector2(1,1);
			// kol must be set before Create_Stalker_Loot runs.
			stalk.GetComponent<DeathSquade_Scripts>().kol=KolWarrior;	stalk.GetComponent<DeathSquade_Scripts>().Create_Stalker_Loot(IndexSquade);
		}
	}

	// создание обитателя
	

	public void Check_to_Create_Monster(){
		// Picks a random lair from ArrayLogogvo and spawns only while MonsterInLocal is below
		// MonsterLimit.
		if(MonsterInLocal<MonsterLimit){ArrayLogogvo[Random.Range(0,ArrayLogogvo.Length)].GetComponent<Monster_Local_Scripts>().MonsterCreate();}
	}






	// создание мертвого Обитателя
	public void Create_Death_Monster(Vector2 Pos,int KolWarrior,int MonsterIndex){int Randoc=Random.Range(0,2);if(Randoc==1){GameObject stalk=Instantiate (Prefab_DeathSquade , Pos , Quaternion.identity) as GameObject;stalk.name="Squade_Death_Monster"; stalk.transform.SetParent(GameObject.Find("C_NPC").transform);stalk.transform.localScale=new Vector2(1,1);stalk.GetComponent<DeathSquade_Scripts>().kol=KolWarrior;stalk.GetComponent<DeathSquade_Scripts>().Create_Monster_Loot(MonsterIndex);}}
	// блоинг - каждые
	void Update () {
		// синхронный вывод сообщений
		if(SayAny){SilenceTime-=Time.deltaTime;if(SilenceTime<0){SilenceTime=5;SayAny=false;}}
		// блоинг
		BlowTime+=Time.deltaTime;
		// With BlowTime counting seconds, this spawns BlowPrefab about every 25 minutes.
		if(BlowTime>1500){BlowTime=0;BlowInstance();}
	}

	/// <summary>
	/// Spawns the prefab at its own stored position, with no parent.
	/// </summary>
	private void BlowInstance(){Instantiate (BlowPrefab) ;}

	// созжание разведывательного отряда

	public void CreateRazvedSquade(){GameObject[] ArrayTroop = GameObject.FindGameObjectsWithTag("Troop");int RandomTroop=Random.Range(0,ArrayTroop.Length);for(int G1=0;G1<Save_Loader.GetComponent<SaveLoadGame_Scr>().Group_Class.Length;G1++){
			// The first group in Group_Class that is inactive and whose relation toward the
			// player's group is below -2500 sends one squad; G1 = 1000 ends the loop after that.
			if(Save_Loader.GetComponent<SaveLoadGame_Scr>().Group_Class[G1].GetComponent<Group_Scripts>().Active==false && Save_Loader.GetComponent<SaveLoadGame_Scr>().Group_Class[G1].GetComponent<Group_Scripts>().Relative[MGC.GetComponent<Group_Scripts>().Group_Index]<-2500){
				// The squad appears at a random object tagged "Troop", so at least one must exist.
				GameObject group=Save_Loader.GetComponent<SaveLoadGame_Scr>().Group_Class[G1];GameObject Leaders=Instantiate (ClassSquadeCreater[1].GetComponent<SquadeUnitInfoScripts>().Squade_Prefab , ArrayTroop[RandomTroop].transform.position , Quaternion.identity) as GameObject;Leaders.transform.SetParent(GameObject.Find("C_NPC").transform);Leaders.transform.localScale=new Vector2(1,1);
				// The class name comes from NameSquadeClass, indexed by the template's
				// IndexSquade.
				GameObject Squade=Leaders.transform.Find("Warrior_0").GetComponent<WarriorScripts>().Core;Squade.GetComponent<Squade_Warrior>().Group_Pref=group.GetComponent<Group_Scripts>().Group_Name_Pref;Squade.GetComponent<Squade_Warrior>().SquadeMain=Leaders;Squade.GetComponent<Squade_Warrior>().Squade_Classs=group.GetComponent<Group_Scripts>().NameSquadeClass[ClassSquadeCreater[1].GetComponent<SquadeUnitInfoScripts>().IndexSquade];Squade.GetComponent<Squade_Warrior>().Index_Squade=ClassSquadeCreater[1].GetComponent<SquadeUnitInfoScripts>().IndexSquade;
					Squade.GetComponent<Squade_Warrior>().Index_Weapon=group.GetComponent<Group_Scripts>().WeaponIndexSquade[ClassSquadeCreater[1].GetComponent<SquadeUnitInfoScripts>().IndexSquade];
					Squade.GetComponent<Squade_Warrior>().Index_Armore=group.GetComponent<Group_Scripts>().ArmoreIndexSquade[ClassSquadeCreater[1].GetComponent<SquadeUnitInfoScripts>().IndexSquade];
					// Unlike BotCreateActor, ActivWarrior and MasterInt come from the template
					// instead of a free MasterArray slot.
					Squade.GetComponent<Squade_Warrior>().Health=ClassSquadeCreater[1].GetComponent<SquadeUnitInfoScripts>().HP;Squade.GetComponent<Squade_Warrior>().OldHealth=ClassSquadeCreater[1].GetComponent<SquadeUnitInfoScripts>().HP;Squade.GetComponent<Squade_Warrior>().Damage=ClassSquadeCreater[1].GetComponent<SquadeUnitInfoScripts>().AT;Squade.GetComponent<Squade_Warrior>().ArtFind_Skills=ClassSquadeCreater[1].GetComponent<SquadeUnitInfoScripts>().ArtFind_Skills;Squade.GetComponent<Squade_Warrior>().ActivWarrior=ClassSquadeCreater[1].GetComponent<SquadeUnitInfoScripts>().ActiveWarrior;Squade.GetComponent<Squade_Warrior>().MasterInt=ClassSquadeCreater[1].GetComponent<SquadeUnitInfoScripts>().MasterIndex;Squade.GetComponent<Squade_Warrior>().SppedMoveConst=group.GetComponent<Group_Scripts>().SpeedSquade[ClassSquadeCreater[1].GetComponent<SquadeUnitInfoScripts>().IndexSquade];
					// A master template marks its MasterIndex slot in the group's MasterArray as
					// taken.
					for(int X4=0;X4<ClassSquadeCreater[1].GetComponent<SquadeUnitInfoScripts>().InventSquade.Length;X4++){Squade.GetComponent<Squade_Warrior>().InventArray[X4]=ClassSquadeCreater[1].GetComponent<SquadeUnitInfoScripts>().InventSquade[X4];}Squade.GetComponent<Squade_Warrior>().ResetSquadeOne();Leaders.name="Suqade_"+group.GetComponent<Group_Scripts>().Group_Name_Pref+"_"+Squade.GetComponent<Squade_Warrior>().Squade_Classs;if(ClassSquadeCreater[1].GetComponent<SquadeUnitInfoScripts>().Master){group.GetComponent<Group_Scripts>().MasterArray[ClassSquadeCreater[1].GetComponent<SquadeUnitInfoScripts>().MasterIndex]=1;}
				// The Mover is sent to a random local from LocalAll, and movement starts at once.
				Squade.GetComponent<Squade_Warrior>().Mover.transform.position=Save_Loader.GetComponent<SaveLoadGame_Scr>().LocalAll[Random.Range(0,Save_Loader.GetComponent<SaveLoadGame_Scr>().LocalAll.Length)].transform.position;Squade.GetComponent<Squade_Warrior>().Move_Start(false);Squade.GetComponent<Squade_Warrior>().Refresh_Weapon_Armore();
				// The log names the map reached through the chosen troop marker's NextLocal_Index,
				// and then the group.
				PlayerPrefs.SetString("Wmes_"+MesCount,Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[136]+Save_Loader.GetComponent<SaveLoadGame_Scr>().Name_Maps[ArrayTroop[RandomTroop].GetComponent<LocalChangerArrowScripts>().NextLocal_Index]+" "+Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[137]+group.GetComponent<Group_Scripts>().Group_Name_Text+". "+Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[138]);MesCount++;ResMesCountInfo();
				G1=1000;}}}

	
	// отобразить количество сообщений в почтовой иконке
	 public void ResMesCountInfo(){
		// The counter text is hidden when there are no messages and shown for any positive count.
		if(MesCount>0){t_CountMesText.enabled=true;}else{t_CountMesText.enabled=false;};
		// Concatenating with string.Empty turns the int into the label text.
		t_CountMesText.text=string.Empty+MesCount;}

 
	//  ==========================
	//  Messages for player
	//  ==========================
	// Сообщение - на меня напал чужой отряд
	public void Message_relatChange(GameObject GC_BOT,bool Enemy=false,string Mes=""){
		// Always creates a top panel; unlike Local_enabled, it does not first check for an
		// existing "Mes_Top".
		GameObject GMess=Instantiate (Prefab_Top_Message, transform.position , Quaternion.identity) as GameObject;
		// Silence is set on every top message built here.
		GMess.GetComponent<PanelMessage_Scripts>().Silence=true;
		GMess.GetComponent<PanelMessage_Scripts>().Tx_TitleMes.text=string.Empty+GC_BOT.GetComponent<Group_Scripts>().Group_Name_Text;
		// Enemy selects Event_Text[158], otherwise Event_Text[157]; both are shown under the group
		// name.
		if(Enemy){GMess.GetComponent<PanelMessage_Scripts>().Tx_DescrMes.text =string.Empty+Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[158];
			// Mes is rebuilt from the panel's title and description, so any value the caller
			// passes is replaced.
			Mes=GMess.GetComponent<PanelMessage_Scripts>().Tx_TitleMes.text +" \n"+ GMess.GetComponent<PanelMessage_Scripts>().Tx_DescrMes.text;
		}
		else{GMess.GetComponent<PanelMessage_Scripts>().Tx_DescrMes.text =string.Empty+ Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[157];
			Mes=GMess.GetComponent<PanelMessage_Scripts>().Tx_TitleMes.text +" \n"+GMess.GetComponent<PanelMessage_Scripts>().Tx_DescrMes.text;
		}
		// The same text that appears on the panel is saved to the message log.
		PlayerPrefs.SetString("Wmes_"+MesCount,Mes);MesCount++;ResMesCountInfo();
	}
	// Сообщение - вышел на связь ресурсная база
	public void Local_enabled(GameObject Local){
		// With a null Local, no notice is shown, but the scout roll below still happens.
		if(Local){
			// Only one top notice at a time.
			if(GameObject.FindWithTag("Mes_Top")==null){
				GameObject GMess=Instantiate (Prefab_Top_Message, transform.position , Quaternion.identity) as GameObject;
				GMess.GetComponent<PanelMessage_Scripts>().Silence=true;
				GMess.GetComponent<PanelMessage_Scripts>().Tx_TitleMes.text=string.Empty+Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[31];
				GMess.GetComponent<PanelMessage_Scripts>().Tx_DescrMes.text=string.Empty+Local.GetComponent<Local_Scripts>().NameLocal;
			}}
		// Random.Range(0,5) yields 0 to 4, so a scout squad is attempted on 1 call in 5.
		int RandomRazved=Random.Range(0,5);
		if(RandomRazved==3){CreateRazvedSquade();}
	}


// Прослушка информера торговли
	public void ShowTradeShop(GameObject Trader,GameObject SquadeInformer){
		// Fields are assigned before Refresh, so the panel builds from the given trader and squad.
		GameObject TrInst=Instantiate (PrefabShop) as GameObject;
		TrInst.GetComponent<Shop_Panel_Scripts>().SquadeInformer=SquadeInformer;
		TrInst.GetComponent<Shop_Panel_Scripts>().Trader=Trader;
		TrInst.GetComponent<Shop_Panel_Scripts>().Refresh();
	}


/// <summary>
/// Same pattern for the secret panel: set the squad and source, then Refershinvent.
/// </summary>
public void ShowSecretShop(GameObject Secret,GameObject SquadeInformer){
		GameObject TrInst=Instantiate (SEcretPanelPfb) as GameObject;
		TrInst.GetComponent<Secret_Panel_Scr>().SquadeInformer=SquadeInformer;
		TrInst.GetComponent<Secret_Panel_Scr>().SecretInformer=Secret;
		TrInst.GetComponent<Secret_Panel_Scr>().Refershinvent();
	}

/// <summary>
/// Sets SquadeUpgrader and then calls ReStart so the panel reads it.
/// </summary>
public void ShowTechShop(GameObject SquadeInformer){
	GameObject TrInst=Instantiate (PrefabPanelTech);
	TrInst.GetComponent<UpgradePanel_Scripts>().SquadeUpgrader=SquadeInformer;
	TrInst.GetComponent<UpgradePanel_Scripts>().ReStart();
}



	// Прослушка окончания обучения отряда
	public void Message_EndTraining(GameObject SquadeMyInformer){
		// The notice needs a non-null squad and no open bottom message.
		if(SquadeMyInformer){
			GameObject NTM = GameObject.FindWithTag("Mes_Bot");if(NTM==null){GameObject GMess=Instantiate (Prefab_Bot_Message, transform.position , Quaternion.identity) as GameObject;GMess.GetComponent<PanelMessage_Scripts>().Icon.sprite=Icon_New_squade;GMess.GetComponent<PanelMessage_Scripts>().Tx_TitleMes.text=SquadeMyInformer.GetComponent<Squade_Warrior>().Squade_Classs;GMess.GetComponent<PanelMessage_Scripts>().Tx_DescrMes.text=Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[24];}}}


	// Сообщение - Мой отряд начал сражения c ИИ
	public void Message_Fight_MySquade(GameObject SquadeMyInformer){if(M_SX.isPlaying==false){M_SX.clip=AmbientSound[Random.Range(0,AmbientSound.Length)];M_SX.Play();	}
		// Combat restarts music only when none is playing, and it picks from AmbientSound; the
		// notice then follows the usual one-at-a-time rule.
		if(SquadeMyInformer){	GameObject NTM = GameObject.FindWithTag("Mes_Bot");if(NTM==null){GameObject GMess=Instantiate (Prefab_Bot_Message, transform.position , Quaternion.identity) as GameObject;GMess.GetComponent<PanelMessage_Scripts>().Icon.sprite=Icon_New_Fight;GMess.GetComponent<PanelMessage_Scripts>().Tx_TitleMes.text=SquadeMyInformer.GetComponent<Squade_Warrior>().Squade_Classs;GMess.GetComponent<PanelMessage_Scripts>().Tx_DescrMes.text=Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[32];}}}
	// Сообщение - Началась бойня
	public void Message_MeKillEnemy(GameObject SquadeMyInformer){
		// The kill notice follows the same rule: a non-null squad and no existing "Mes_Bot".
		if(SquadeMyInformer){
			GameObject NTM = GameObject.FindWithTag("Mes_Bot");
			if(NTM==null){
				GameObject GMess=Instantiate (Prefab_Bot_Message, transform.position , Quaternion.identity) as GameObject;
				GMess.GetComponent<PanelMessage_Scripts>().Icon.sprite=Icon_New_Fight;
				GMess.GetComponent<PanelMessage_Scripts>().Tx_TitleMes.text=SquadeMyInformer.GetComponent<Squade_Warrior>().Squade_Classs;
				GMess.GetComponent<PanelMessage_Scripts>().Tx_DescrMes.text=Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[101];}}}	
	// Сообщение - Мой отряд проиграл битву
	public void Message_Dead_MySquade(GameObject SquadeMyInformer){
		// The icon and title are set first, and the text then depends on the squad's role.
		if(SquadeMyInformer){GameObject NTM = GameObject.FindWithTag("Mes_Bot");
			if(NTM==null){GameObject GMess=Instantiate (Prefab_Bot_Message, transform.position , Quaternion.identity) as GameObject;
				// The death icon marks this notice as a lost battle.
				GMess.GetComponent<PanelMessage_Scripts>().Icon.sprite=Icon_New_Dead;
				GMess.GetComponent<PanelMessage_Scripts>().Tx_TitleMes.text=SquadeMyInformer.GetComponent<Squade_Warrior>().Squade_Classs;
				// основное управление и побочное в сражении
				if(	SquadeMyInformer.GetComponent<Squade_Warrior>().ActivWarrior==1){GMess.GetComponent<PanelMessage_Scripts>().Tx_DescrMes.text=Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[35];}
				else{GMess.GetComponent<PanelMessage_Scripts>().Tx_DescrMes.text=Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[37];}}}}
	// Сообщение - Мой отряд взял под полный контроль точку
	public void Message_PosControl_MySquade(GameObject LocalNowInformer){	
		// Capturing the local that is the current mission target is not announced here.
		if(LocalNowInformer && GameObject.FindWithTag("Mes_Bot")==null && LocalNowInformer!=TargetLocal){
			GameObject GMess=Instantiate (Prefab_Bot_Message, transform.position , Quaternion.identity) as GameObject;
			GMess.GetComponent<PanelMessage_Scripts>().Icon.sprite=Icon_New_Control;
			GMess.GetComponent<PanelMessage_Scripts>().Tx_TitleMes.text=LocalNowInformer.GetComponent<Local_Scripts>().NameLocal;
			GMess.GetComponent<PanelMessage_Scripts>().Tx_DescrMes.text=Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[38];}}

	// КТО С КЕМ БУДЕТ СРАЖАТЬСЯ НАХОДИЛКА - GC - GROUP_SCRIPT
	// CHECK SQUADE
	// проверка отряда на бой с другим отрядом
	public void Check_Fight( GameObject Squade_1_coll,GameObject Squade_2_coll) {
		// Both group controllers are found by prefix + "_GC"; if either is missing, no fight
		// starts.
		GameObject GC1=GameObject.Find(Squade_1_coll.GetComponent<Squade_Warrior>().Group_Pref+"_GC");
		GameObject GC2=GameObject.Find(Squade_2_coll.GetComponent<Squade_Warrior>().Group_Pref+"_GC");
		// Only the first squad is given the enemy and starts fighting; the second reacts through
		// its own calls.
		if(GC1!=null && GC2!=null && GC1.GetComponent<Group_Scripts>().Relative[GC2.GetComponent<Group_Scripts>().Group_Index] <-2500){Squade_1_coll.GetComponent<Squade_Warrior>().EnemySquade=Squade_2_coll.gameObject;Squade_1_coll.GetComponent<Squade_Warrior>().Fight_Start();
			// выравнивание отрядов во время удара - но время атаки передняя линия во время боя оля выравнивания бружусттавляется
			if(Squade_2_coll.GetComponent<Squade_Warrior>().Fight==false){Squade_2_coll.GetComponent<Squade_Warrior>().Mover.position=Squade_1_coll.GetComponent<Squade_Warrior>().Warriors[0].transform.position;}
			Squade_1_coll=null;GC2=null;GC1=null;GC2=null;}}



		// CHECK TOWER
	//------------ Проверка контроля башни за юнитом - предварительное
	public void Check_Fight_tower( GameObject Tower,GameObject Squade) {

		// The tower's owner and the squad's group are resolved the same way as in Check_Fight.
		GameObject GC1=GameObject.Find(Tower.GetComponent<Tower_Scripts>().NameGroups_Pref+"_GC");
		GameObject GC2=GameObject.Find(Squade.GetComponent<Squade_Warrior>().Group_Pref+"_GC");

		// Only hostility below -2500 makes the tower engage.
		if(GC1!=null && GC2!=null && GC1.GetComponent<Group_Scripts>().Relative[GC2.GetComponent<Group_Scripts>().Group_Index] <-2500){
			// The target must be set before Fight_Start.
			Tower.GetComponent<Tower_Scripts>().AttackTarget=Squade.gameObject;
			Tower.GetComponent<Tower_Scripts>().Fight_Start();
			Tower=null;Squade=null;GC1=null;GC2=null;

		}
	}

	// =============================
	// ==== ЗАПУСК ЗАХВАТА ==== ЛОКАЦИИ
	public void Check_Zahvat(GameObject LocalCheck,GameObject SquadeCheck){
		// An empty ControlPref marks a neutral local, and any squad may start capturing it
		// whatever its relations.
		if(LocalCheck.GetComponent<Local_Scripts>().ControlPref==string.Empty){
			// The capture is colored with the Image color of the squad's first warrior.
			LocalCheck.GetComponent<Local_Scripts>().Start_Zahvat(SquadeCheck.GetComponent<Squade_Warrior>().Warriors[0].GetComponent<Image>().color);
			// The local records the capturing group's prefix, and the squad records the local, so
			// each side can find the other.
			LocalCheck.GetComponent<Local_Scripts>().PrefNameGroupZahvatchik=SquadeCheck.GetComponent<Squade_Warrior>().Group_Pref;SquadeCheck.GetComponent<Squade_Warrior>().LocalZahvat=LocalCheck.gameObject;LocalCheck=null;SquadeCheck=null;}else{
			// A controlled local is compared through both groups' "_GC" controllers.
			GameObject GC1=GameObject.Find(LocalCheck.GetComponent<Local_Scripts>().ControlPref+"_GC");GameObject GC2=GameObject.Find(SquadeCheck.GetComponent<Squade_Warrior>().Group_Pref+"_GC");
			// Capture of an owned local starts only when the owner is hostile to the squad's
			// group.
			if(GC1!=null && GC2!=null && GC1.GetComponent<Group_Scripts>().Relative[GC2.GetComponent<Group_Scripts>().Group_Index]<-2500){LocalCheck.GetComponent<Local_Scripts>().Start_Zahvat(SquadeCheck.GetComponent<Squade_Warrior>().Warriors[0].GetComponent<Image>().color);
				LocalCheck.GetComponent<Local_Scripts>().PrefNameGroupZahvatchik=SquadeCheck.GetComponent<Squade_Warrior>().Group_Pref;SquadeCheck.GetComponent<Squade_Warrior>().LocalZahvat=LocalCheck.gameObject;LocalCheck=null;GC1=null;GC2=null;SquadeCheck=null;}}}
	// ---- GP (старая кампания): данные, которые задает GP_SaveLoad_scripts и сцена
	public int MyIdentifer;
	/// <summary>
	/// Read by CheckToHard, which derives DivHealthSkill and Limitsquade from it.
	/// </summary>
	public int skillLevel;
	public int surgesLifes;
	public int AllartGet;
	public int mapcontrol;
	public int allmap;
	/// <summary>
	/// CheckToHard sets this to 100 × skillLevel and Limitsquade to 5 − skillLevel; for example,
	/// level 2 gives 200 and 3.
	/// </summary>
	public int DivHealthSkill;
	public int Limitsquade;
	public GameObject[] Local;
	public GameObject[] Artarray;
	public GameObject[] AllUnitArray;
	public GameObject[] MonsterArray;
	public GameObject[] ArDot;
	public GameObject StructPrefab;
	public GameObject TradePanel;
	public GameObject TrooperPanel;
	public GameObject SmallMesPrefb;
	// сообщение отряда, предложение группировки, конец игры
	public GameObject PrefabMessageSquade;
	public GameObject PrefabGoFrend;
	public GameObject PrefabGameEnd;
	public Sprite AcorIcon;
	public AudioClip[] MonsterRoar;
	public AudioClip[] SqadeDeath;
	// параметры проверок и сообщений: их задает вызывающий перед вызовом
	public string Group_1;
	public string Group_2;
	/// <summary>
	/// Set by the caller before CheckToEnemyforFight, because that method takes no parameters.
	/// </summary>
	public GameObject SquadeCaller;
	public GameObject CallerLocal;
	public string Mes_NameGroup;
	public string Mes_Messagetext;
	public GameObject Mes_Caller;

	// сложность: бонус здоровья отрядов ботов и лимит отрядов игрока
	public void CheckToHard(){DivHealthSkill=100*skillLevel;Limitsquade=5-skillLevel;}

	// отряд SquadeCaller (группа Group_1) встретил отряд группы Group_2: бой только с врагом (ниже -2500)
	public void CheckToEnemyforFight(){
		// Group_1's RelativeValue is indexed by Group_2's Identider; a hostile pair fights,
		// otherwise the squad's attack target is cleared.
		if(GameObject.Find(Group_1).GetComponent<GP_Group_Scripts>().RelativeValue[GameObject.Find(Group_2).GetComponent<GP_Group_Scripts>().Identider]<-2500){SquadeCaller.GetComponent<GP_Squade_Scripts>().Fight();}
		else{SquadeCaller.GetComponent<GP_Squade_Scripts>().MyTargetAttack=null;}}

	// отряд группы Group_1 на точке CallerLocal группы Group_2: захват только вражеской точки
	public void CheckToEnemyforZahvat(){
		// Capture starts only against an enemy; otherwise nothing changes.
		if(GameObject.Find(Group_1).GetComponent<GP_Group_Scripts>().RelativeValue[GameObject.Find(Group_2).GetComponent<GP_Group_Scripts>().Identider]<-2500){CallerLocal.GetComponent<GP_Local_Scripts>().ZahvatStart();}}

	// сообщения отряда группы Mes_NameGroup о Mes_Caller
	public void Message_Squade_Attack(){MessageSquadeGo("Ведем бой с противником!");}
	/// <summary>
	/// Both fixed texts and the caller's Mes_Messagetext go through MessageSquadeGo.
	/// </summary>
	public void Message_Monster_Attack(){MessageSquadeGo("На нас напали мутанты!");}
	/// <summary>
	/// Mes_Messagetext must be set before this call.
	/// </summary>
	public void Message_Squade_Control_Complete(){MessageSquadeGo(Mes_Messagetext);}
	/// <summary>
	/// Mes_NameGroup and Mes_Caller must be set first; the group icon comes from the object named
	/// Mes_NameGroup.
	/// </summary>
	void MessageSquadeGo(string Mes){
		GameObject GMess=Instantiate (PrefabMessageSquade, transform.position , Quaternion.identity) as GameObject;
		GMess.GetComponent<GP_Message_Squade_Scripts>().NameGroup=Mes_NameGroup;
		GMess.GetComponent<GP_Message_Squade_Scripts>().Messages=Mes;
		GMess.GetComponent<GP_Message_Squade_Scripts>().ObjectCaller=Mes_Caller.transform;
		GMess.GetComponent<GP_Message_Squade_Scripts>().IconGroup.sprite=GameObject.Find(Mes_NameGroup).GetComponent<GP_Group_Scripts>().MygroupSmallIcon;
		// Shown only after all fields are filled.
		GMess.GetComponent<GP_Message_Squade_Scripts>().ShowMessage();}

	// группировка Mes_NameGroup предлагает мир / ее раненый отряд просит помощи
	public void FrendMessageGo(){GoFrendMessage(false);}
	/// <summary>
	/// True marks a wounded squad's request for help, and false a peace offer.
	/// </summary>
	public void EnemyCallHelpSquade(){GoFrendMessage(true);}
	/// <summary>
	/// Only the group name and the help flag are passed to the panel.
	/// </summary>
	void GoFrendMessage(bool SquadeHelp){
		GameObject GMess=Instantiate (PrefabGoFrend, transform.position , Quaternion.identity) as GameObject;
		GMess.GetComponent<GP_GoFrendPanel_Scripts>().NameGroup=Mes_NameGroup;
		GMess.GetComponent<GP_GoFrendPanel_Scripts>().Squadecanhelp=SquadeHelp;}

	// база игрока захвачена: группа остается без базы, пока игрок не выберет новую
	public void ZahvalMyBase(){
		// The player's group is found by its full name text_NameGroupThis.
		GameObject MyGroup=GameObject.Find(text_NameGroupThis);
		// The base's owner is cleared while Base still points to it; clearing Base first would
		// lose that reference.
		MyGroup.GetComponent<GP_Group_Scripts>().Base.GetComponent<GP_Local_Scripts>().BaseGroup=string.Empty;
		// With Base null, the group has no base until a new one is assigned.
		MyGroup.GetComponent<GP_Group_Scripts>().Base=null;}

	// все карты под контролем - конец игры
	public void checkToAllMapControl(){if(mapcontrol>=allmap){Instantiate (PrefabGameEnd, transform.position , Quaternion.identity);}}

	// постройка StructPrefab на выбранной точке постройки
	public void Press_Construct(GameObject Dot){
		// The structure is placed at the chosen build dot's position.
		GameObject Struct=Instantiate (StructPrefab, Dot.transform.position , Quaternion.identity) as GameObject;
		// It is placed under OthContainer with unit scale.
		Struct.transform.SetParent(GameObject.Find("OthContainer").transform);Struct.transform.localScale=new Vector3(1,1,1);
		// The structure belongs to the player's group.
		Struct.GetComponent<GP_Gun_Scripts>().GunGroup=text_NameGroupThis;
		// All build dots are hidden after one build, so a new dot must be shown before building
		// again.
		for(int i=0;i<ArDot.Length;i++){ArDot[i].SetActive(false);}}
}
