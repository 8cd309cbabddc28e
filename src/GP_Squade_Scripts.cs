/*
 * Runs one squad on the map: its stats, radiation, movement toward a target object, touch
 * controls, and the start and end of combat. Refresh, called from Start, finds the shared MS and
 * group objects, colours the squad by its group's standing toward the player, and sends idle
 * non-player squads to a random location through Retarget. Trigger callbacks pick move and attack
 * targets and pass squad meetings to Main_Scripts, which decides on a fight; Fight and FightStop
 * then switch the warriors. OnDestroy settles group counters, kill rewards and leftover markers.
 */
using UnityEngine;
using UnityEngine.UI;

public class GP_Squade_Scripts : MonoBehaviour {

	
	private GameObject MS;
	private GameObject MGC;
	private LineRenderer Line;
	private	Vector3 mousePos;
	private	Vector3 worldPos;



	public string NameSquade;
	public string NameGroup;

	public GameObject MyGroupClass;
	public GameObject MyTargetMove;
	public GameObject MyTargetAttack;

	/// <summary>
	/// Acts as maximum health: regeneration and medkits stop at it, and ResetStat sets it to the
	/// summed warrior health.
	/// </summary>
	public int HealthOld;
	public int Health;
	public int Attack;
	public int Armore;
	public float MoveSpeed;
	public bool Move;
	public bool MySquade;

	public GameObject FinishPosPrefab;

	public GameObject Collocal;

	public GameObject[] WarriorSquade;

	
	public Slider SliderHealth;
	public Slider SliderDamage;
	public Slider SliderRad;
	public Text NameInInfo;

	private bool FightBol;

	public GameObject LocalZahvatMy;

	public GameObject PrefabFindArt;
	/// <summary>
	/// Counts presses since the last drag; ClicktoSquade opens the info panel only once it exceeds
	/// one.
	/// </summary>
	private int Touches;


	public bool Enemy;


	public int MedKitSquade;
	public int MedKitSquade_Arm;
	public int MedKitSquade_Sci;

	public int DetectorArt;
	public int anabiot;

	public int AradKol;
	public string TargetNextLocal;

	public int Actor;

	public bool SaveFromSurge;

	private GameObject FinerArt;

	public int Art1;
	public int Art2;
	public int Art3;

	public float msAdd;
	public int armoradd;
	public int HealthRestore;
	public int healthadd;

	public int radiation;
	public int radadd;

	/// <summary>
	/// Seconds since radiation last hurt the squad; T2 times how often radiation grows.
	/// </summary>
	private float TimeToRaAdd;

	private int AT;
	private int HP;
	private int AR;
	private int AM;
	
	private float T2;

	private AudioSource Effect_ASource;
	private AudioSource Replic_ASource;

	public bool StayDefence;
	public bool pillsSurge;
	public GameObject LaseFrend;
	


	// Use this for initialization
	void Awake () {
		
				
		MS = GameObject.Find ("MS");
		MGC = GameObject.Find (MS.GetComponent<Main_Scripts> ().text_NameGroupThis);
		// Awake runs during Instantiate, before a creator can set NameGroup, so Refresh looks the
		// group up again.
		MyGroupClass = GameObject.Find (NameGroup);

	}

	/// <summary>
	/// Rebuilds Attack, Health and Armore as sums over the active warriors, each first re-run
	/// through its Start; HealthOld then equals Health, so the squad ends at full health. Two
	/// active warriors with 40 and 60 health give Health and HealthOld of 100.
	/// </summary>
	public void ResetStat(){

		Attack = 0;

		Health = 0;

		Armore = 0;

		AT = 0;

		HP = 0;

		for (int i = 0; i < WarriorSquade.Length; i++) {

				if (WarriorSquade [i].activeSelf) {
					
					WarriorSquade [i].GetComponent<GP_Warrior_Scripts> ().Start ();

					AT += WarriorSquade [i].GetComponent<GP_Warrior_Scripts> ().Attack;
					
					HP += WarriorSquade [i].GetComponent<GP_Warrior_Scripts> ().HealthWarrior;
					
					Armore += WarriorSquade [i].GetComponent<GP_Warrior_Scripts> ().armore;

				}
		}

		Attack = AT;

		Health = HP;

		HealthOld = Health;
	}



	public void Refresh () {


		MS = GameObject.Find ("MS");
		MGC = GameObject.Find (MS.GetComponent<Main_Scripts> ().text_NameGroupThis);

		MyGroupClass = GameObject.Find (NameGroup);


		Effect_ASource = GameObject.FindWithTag ("S_Effect").GetComponent<AudioSource> ();
		Replic_ASource = GameObject.FindWithTag ("S_Replic").GetComponent<AudioSource> ();

		GetComponent<CircleCollider2D>().enabled = true;


		Line = gameObject.GetComponent<LineRenderer>();
		// Both ends at the squad collapse the move line until a drag stretches it.
		Line.SetPosition(0, transform.position);
		Line.SetPosition(1, transform.position);

		NameInInfo.text = NameSquade;

		if (Actor == 1) {
		
				GetComponent<Image> ().sprite = MS.GetComponent<Main_Scripts> ().AcorIcon;

				// Registers this squad as the group's actor object.
				MyGroupClass.GetComponent<GP_Group_Scripts>().ActorGO = gameObject;
		}

		if (NameGroup == MS.GetComponent<Main_Scripts> ().text_NameGroupThis) {
		
				GetComponent<Image> ().color = MS.GetComponent<Main_Scripts> ().C_Frend;

				Enemy = false;

				MySquade = true;

		} else {

				var Groopy = GameObject.Find (NameGroup);

				// The group's standing toward the player's identifier decides the colour: -3000
				// marks an enemy, -2000 stays neutral.
				if (Groopy.GetComponent<GP_Group_Scripts> ().RelativeValue [MS.GetComponent<Main_Scripts> ().MyIdentifer] <= -2500) {

	
					GetComponent<Image> ().color = MS.GetComponent<Main_Scripts> ().C_Enemy;

					Enemy = true;
			
				} else {
				
					GetComponent<Image> ().color = MS.GetComponent<Main_Scripts> ().C_Neutral;
					
					Enemy = false;


				}

		}



		// Non-player squads that are neither moving nor capturing get a new destination straight
		// away.
		if (!Move & LocalZahvatMy == null & !MySquade) {

						Retarget ();
				}

		if (MySquade) {

			MS.GetComponent<Main_Scripts>().LeftPanel.GetComponent<GP_LeftInfoPanel_Scripts>().SquadeInformer = gameObject;

			MS.GetComponent<Main_Scripts>().LeftPanel.GetComponent<GP_LeftInfoPanel_Scripts>().ArtAddRefresh();

			}
	
	
		
	}
	// Use this for initialization
	void Start () {

		Refresh ();


	}

	// Update is called once per frame
	void Update () {


		// While radadd is positive, radiation grows by radadd every five seconds and is capped at
		// 55; radadd 20 gives 20, 40, then 55.
		if (radadd > 0 & radiation < 55) {

			T2+= Time.deltaTime;

			if(T2>=5f){
		
				radiation += radadd;
			
				radiation = Mathf.Clamp(radiation,0,55);
				
				T2 = 0;}


		}

		// Every two seconds the squad loses health equal to its current radiation, e.g. 15 per
		// tick at radiation 15.
		if (radiation > 0) {
		
				TimeToRaAdd+=Time.deltaTime;
				
				if(TimeToRaAdd>=2f){
					

					Health-=radiation;

					TimeToRaAdd=0;

				}
					




		}


		// Regeneration adds HealthRestore every frame while health is below HealthOld.
		if (Health < HealthOld) {

			Health+=HealthRestore;

		}

		// Destroy takes effect at the end of the frame, so the rest of Update still runs this
		// frame.
		if (Health <= 0) {

			Destroy(gameObject);

			if(!MySquade & MyGroupClass != null){

				MyGroupClass.GetComponent<GP_Group_Scripts>().Check_Population();

			}

		}



		if (MyTargetMove != null & Move) {
				
			Line.SetPosition(0, transform.position);

			float MoveS = MoveSpeed + msAdd;

			// MoveTowards never passes the target and lands on it exactly, which lets the equality
			// test below detect arrival.
			transform.position = Vector3.MoveTowards(transform.position, MyTargetMove.transform.position, MoveS * Time.deltaTime);
			
			 
				if (MyTargetMove.transform.position == transform.position)

				{

						Move = false;
					

						if(MySquade){



							// Finish markers are the player's move orders and are removed on
							// arrival; any other target object is kept and only released.
							if(MyTargetMove.tag == "Finish"){

								Destroy(MyTargetMove.gameObject);

							
								
							} else{

								MyTargetMove = null;

							}

						}else{

							MyTargetMove = null;

							Move = false ;

							// Squads capturing a location stay put; the rest pick a new
							// destination.
							if (LocalZahvatMy == null) {

									Retarget ();
							}


						}


				}
						
		}

	}

	public void Down(){


		// A drag resets this to zero, so two presses with no drag between them count as a double
		// tap.
		Touches ++;

		SliderHealth.value = Health;
		SliderRad.value = radiation;

		SliderHealth.maxValue = HealthOld;

		SliderDamage.value = Attack;

		gameObject.GetComponent<Animator>().SetBool("Open",true);

		if(MySquade){

			Line.enabled = true;

		}
	}

	public void Drag(){
		
		Touches = 0;

		SliderRad.value = radiation;
		
		SliderHealth.value = Health;

		SliderHealth.maxValue = HealthOld;

		SliderDamage.value = Attack;

		if(MySquade){

			mousePos  = Input.mousePosition;
		
			// z is zeroed so the line and any later marker sit on the map plane.
			worldPos = Camera.main.ScreenToWorldPoint (mousePos);
		
			worldPos.z = 0;
		
			Line.SetPosition(0, transform.position);
			Line.SetPosition(1, worldPos);

		}
		}

	public void DragUp(){

		if(MySquade){
			Line.enabled = false;

		}


		gameObject.GetComponent<Animator>().SetBool("Open",false);

		if(MySquade){

				// A move order replaces the previous Finish marker with a new one at the last drag
				// point; while fighting, only a fight against a MonsterSpawner can be broken off
				// this way.
				if(!FightBol){


					if(MyTargetMove != null && MyTargetMove.tag == "Finish"){

						
						Destroy(MyTargetMove.gameObject);
						
						
						
					}


						var MyTargetMove1= Instantiate(FinishPosPrefab ,worldPos,Quaternion.identity)as GameObject;  
											MyTargetMove1.name = "Finish_"+NameSquade+string.Empty + NameGroup;
						

						MyTargetMove1.transform.SetParent(GameObject.Find("OthContainer").transform);
						MyTargetMove1.transform.localScale = new Vector3(1f,1f,1f);
						
						

							
						MyTargetMove = MyTargetMove1;
						
						Move = true;

						MGC.GetComponent<GP_Group_Scripts>().MoveSay();
						
					}else{

										if(MyTargetAttack.tag == "MonsterSpawner"){

														FightStop();

													if(MyTargetMove != null && MyTargetMove.tag == "Finish"){

						
														Destroy(MyTargetMove.gameObject);
						
						
						
													}


													var MyTargetMove1= Instantiate(FinishPosPrefab ,worldPos,Quaternion.identity)as GameObject;  
														MyTargetMove1.name = "Finish_"+NameSquade+string.Empty + NameGroup;
						

													MyTargetMove1.transform.SetParent(GameObject.Find("OthContainer").transform);
													MyTargetMove1.transform.localScale = new Vector3(1f,1f,1f);

					
													MyTargetMove = MyTargetMove1;
						
													Move = true;

													MGC.GetComponent<GP_Group_Scripts>().MoveSay();


													MyTargetAttack = null;


										}

					}

				}

	}

	public void ClicktoSquade(){
		// Own squads open the full squad panel and others a reduced one, both through the left
		// panel's SquadeInformer.
		if (Touches > 1) {
						Touches = 0;

						if (MySquade) {

								MS.GetComponent<Main_Scripts> ().LeftPanel.GetComponent<GP_LeftInfoPanel_Scripts> ().SquadeInformer = gameObject;
				
								MS.GetComponent<Main_Scripts> ().LeftPanel.GetComponent<GP_LeftInfoPanel_Scripts> ().PanelSquadeInfoOpen ();

						} else {
							
								MS.GetComponent<Main_Scripts> ().LeftPanel.GetComponent<GP_LeftInfoPanel_Scripts> ().SquadeInformer = gameObject;

								MS.GetComponent<Main_Scripts> ().LeftPanel.GetComponent<GP_LeftInfoPanel_Scripts> ().PanelSquadeNoMeinfoOpen ();

			}
		}
	}

	void OnTriggerEnter2D (Collider2D Coll){


		bool MySt = true;


		// Only the player's actor squad may collect or reach these named mission objects.
		if (Coll.name == "OBJTM" & Actor == 1 & MySquade == MySt) {
		
				MS.GetComponent<GP_MissionMain_Scripts>().GetObjectDone();

				Destroy(Coll.gameObject);
			
		}

		if (Coll.name == "WAITER" & Actor == 1 & MySquade == MySt) {
			
				Destroy(Coll.gameObject);

				MS.GetComponent<GP_MissionMain_Scripts>().MissComplete();
				
		}




		if (Coll.tag == "Local") {
			
							// Non-player squads head into any uncaptured location they touch, but
							// do not start moving during a fight.
							if(!MySquade & !Coll.GetComponent<GP_Local_Scripts>().Zahvachenno){
				
									MyTargetMove = Coll.gameObject; 

								if(!FightBol){

									Move = true;

								}
																	
							}


							Collocal = Coll.gameObject;



							// With a detector, an own squad entering an anomaly location spawns an
							// artifact finder sized to that location; OnTriggerExit2D and
							// OnDestroy remove it.
							if(Coll.GetComponent<GP_Local_Scripts>().Anomalies == MySt & MySquade == MySt & DetectorArt == 1){


								var SozdArt = Instantiate(PrefabFindArt ,Coll.gameObject.transform.position,Quaternion.identity)as GameObject;  
												SozdArt.transform.SetParent(Coll.gameObject.transform);
												SozdArt.GetComponent<RectTransform>().sizeDelta = Coll.gameObject.GetComponent<RectTransform>().sizeDelta;
												SozdArt.transform.localScale = new Vector3(1f,1f,1f);
				
			

												FinerArt = SozdArt;

												SozdArt.GetComponent<GP_ArtFind_Scripts>().AnomalFind = Coll.gameObject;

												SozdArt.GetComponent<GP_ArtFind_Scripts>().SquadeFinder = gameObject;

							}

	
		}




		if (Coll.gameObject.tag == "Squade") {
			
				// Remembers the last player squad it touched so Fight can pull it into the same
				// battle.
				if(Coll.gameObject.GetComponent<GP_Squade_Scripts>().MySquade & MySquade){

						LaseFrend = Coll.gameObject;

				}

				if(!FightBol ){

							MyTargetAttack= Coll.gameObject;

							// Main_Scripts reads the caller and both group names from these
							// fields, so they must be set before CheckToEnemyforFight runs.
							MS.GetComponent<Main_Scripts>().SquadeCaller = gameObject;
				
							MS.GetComponent<Main_Scripts>().Group_1 = NameGroup;
							MS.GetComponent<Main_Scripts>().Group_2 = Coll.gameObject.GetComponent<GP_Squade_Scripts>().NameGroup;

						MS.GetComponent<Main_Scripts>().CheckToEnemyforFight();
				}
				
		}
		
		// Squads of the three named groups ignore monsters.
		if (Coll.gameObject.tag == "Monster" & NameGroup != "Монолит" & NameGroup != "Зомбированные" & NameGroup != "О-Сознание") {

						if(!FightBol){

							MyTargetAttack= Coll.gameObject;

							Fight();
						}

		}





	}

	void OnTriggerStay2D (Collider2D Coll){


		if (Coll.gameObject.tag == "Local") {



		
						// Stays set while inside a location; OnTriggerExit2D clears it unless
						// pillsSurge holds it.
						SaveFromSurge = true;


		}

		if (Coll.gameObject.tag == "Squade") {
			
				// Repeats the squad check every physics step while the two overlap and no fight
				// has started.
				if(!FightBol ){

							MyTargetAttack= Coll.gameObject;

							MS.GetComponent<Main_Scripts>().SquadeCaller = gameObject;
				
							MS.GetComponent<Main_Scripts>().Group_1 = NameGroup;
							MS.GetComponent<Main_Scripts>().Group_2 = Coll.gameObject.GetComponent<GP_Squade_Scripts>().NameGroup;

						MS.GetComponent<Main_Scripts>().CheckToEnemyforFight();
				}
				
		}
	

	}

	void OnTriggerExit2D (Collider2D Coll){

		if (Coll.gameObject.tag == "Squade") {
			
			if(LaseFrend != null && Coll.gameObject == LaseFrend.gameObject){
				
				LaseFrend = null;
				
			}

		}


		if (Coll.tag == "Local") {


			if(Coll.gameObject.tag == "Local" & !pillsSurge){
			

				SaveFromSurge = false;

			}

			// Leaving the recorded location also removes its artifact finder.
			if(Collocal == Coll.gameObject){

					Collocal = null;

					if(FinerArt != null){
							
							Destroy(FinerArt.gameObject);

						}
					
			}


		}



	}

	/// <summary>
	/// Ends combat: the squad resumes its move if it still has a target, or a free non-player squad
	/// picks a new one; every warrior drops its target, and a damaged squad uses medkits.
	/// </summary>
	public void FightStop(){

		gameObject.GetComponent<AudioSource>().Stop();

		FightBol = false;

		if (MyTargetMove != null) {
		
				Move = true;

			} else {


			if(!MySquade & LocalZahvatMy == null){

				Retarget ();

				}

		}




		for (int i = 0; i < WarriorSquade.Length; i++) {

						WarriorSquade [i].GetComponent<GP_Warrior_Scripts> ().TargetAttack = null;

						WarriorSquade [i].GetComponent<GP_Warrior_Scripts> ().Fight = false ;
				}


		if (Health < HealthOld) {

			eatMedkit();
		}
		
		
	}

	/// <summary>
	/// Uses one medkit at a time, each healing a fifth of HealthOld by integer division and capped
	/// at HealthOld, until full or out of kits. HealthOld 100, Health 30 and five kits give 50, 70,
	/// 90, 100, using four.
	/// </summary>
	private void  eatMedkit(){

		if (MedKitSquade > 0) {

			MedKitSquade --;

			Health += HealthOld / 5;


			// The lower bound is Health itself, so this only caps at HealthOld.
			Health = Mathf.Clamp(Health,Health,HealthOld);

			if(Health < HealthOld){

				eatMedkit();

			}

		}
	}

	public void Fight(){

		FightBol = true;
		
		Move = false;

		// A touched friendly squad that is not fighting drops its own Finish marker and moves onto
		// this squad's attack target.
		if (LaseFrend != null && !LaseFrend.GetComponent<GP_Squade_Scripts> ().FightBol) {

				if(LaseFrend.GetComponent<GP_Squade_Scripts>().MyTargetMove != null && LaseFrend.GetComponent<GP_Squade_Scripts>().MyTargetMove.tag == "Finish"){


					Destroy(LaseFrend.GetComponent<GP_Squade_Scripts>().MyTargetMove.gameObject);

				}

			LaseFrend.GetComponent<GP_Squade_Scripts>().MyTargetMove = MyTargetAttack.gameObject;
			LaseFrend.GetComponent<GP_Squade_Scripts>().Move = true;

		}


		if (!MySquade) {

			
				// Non-player squads play a random battle sound when they engage.
				Effect_ASource.PlayOneShot (MS.GetComponent<Main_Scripts> ().WarfareClipArray [Random.Range (0, MS.GetComponent<Main_Scripts> ().WarfareClipArray.Length)]);

		}

		if (NameGroup == MS.GetComponent<Main_Scripts> ().text_NameGroupThis) {

			if(MyTargetAttack!= null){

				if(MyTargetAttack.tag == "Squade"){
					
					// As in the trigger code, the message fields are filled before each message
					// call reads them.
					MS.GetComponent<Main_Scripts> ().Mes_NameGroup = NameGroup;
					
					MS.GetComponent<Main_Scripts> ().Mes_Caller = gameObject;
					
					MS.GetComponent<Main_Scripts> ().Message_Squade_Attack ();

				}

				if(MyTargetAttack.tag == "MonsterSpawner"){
					
					MS.GetComponent<Main_Scripts> ().Mes_NameGroup = NameGroup;
					
					MS.GetComponent<Main_Scripts> ().Mes_Caller = gameObject;
					
					MS.GetComponent<Main_Scripts> ().Message_Monster_Attack ();

				}

				if(MyTargetAttack.tag == "Monster"){
					
					MS.GetComponent<Main_Scripts> ().Mes_NameGroup = NameGroup;
					
					MS.GetComponent<Main_Scripts> ().Mes_Caller = gameObject;
					
					MS.GetComponent<Main_Scripts> ().Message_Monster_Attack ();

				}
			}

		}


		
		// Only active warriors join, while FightStop clears every warrior.
		for (int i = 0; i < WarriorSquade.Length; i++) {

				if (WarriorSquade [i].activeSelf) {
						
						WarriorSquade [i].GetComponent<GP_Warrior_Scripts> ().TargetAttack = MyTargetAttack;

						WarriorSquade [i].GetComponent<GP_Warrior_Scripts> ().Fight = true ;
				}
		}

		
	}


	void OnDestroy(){


		bool YES = true;

		MyGroupClass = GameObject.Find (NameGroup);


		// Non-player groups are told that one of their squads has left the map.
		if (!MySquade & MyGroupClass != null) {
						
			MyGroupClass.GetComponent<GP_Group_Scripts>().Squde_ToZone();
			
			}

		if (Actor == 1) {
		
				if(MyGroupClass != null){

					MyGroupClass.GetComponent<GP_Group_Scripts>().ActorOnmap = 0;
				}

				// ActorHaveObject is compared as the text "true".
				if(MySquade & MS.GetComponent<GP_MissionMain_Scripts>().ActorHaveObject == "true"){

					MS.GetComponent<GP_MissionMain_Scripts>().ActorDeath();
				}

		}


		if (MyTargetMove != null && MyTargetMove.tag == "Finish") {


				Destroy(MyTargetMove.gameObject);

		}

		if (FinerArt != null) {
						
						Destroy(FinerArt.gameObject);
				}


		// Releases this squad's share of a capture in progress.
		if (LocalZahvatMy) {
			
			LocalZahvatMy.GetComponent<ZahvatPrecess_Scripts>().KolZahvatchikSquade--;
			
			
		}

		if (MyGroupClass != null) {

						MyGroupClass.GetComponent<GP_Group_Scripts>().SquadeOnMap--;

		}

		// A squad that dies mid-fight against another squad gives the opponent's group a kill, 25
		// experience and an experience check.
		if (FightBol & MyTargetAttack != null) {

				if(MyTargetAttack.tag == "Squade"){

						var MyEnemyG = GameObject.Find (MyTargetAttack.GetComponent<GP_Squade_Scripts>().NameGroup);
						MyEnemyG.GetComponent<GP_Group_Scripts> ().Killenemy++;
						MyEnemyG.GetComponent<GP_Group_Scripts> ().Exp += 25;
						MyEnemyG.GetComponent<GP_Group_Scripts> ().Check_Expirence ();
	
						if(MySquade){
						
							MyEnemyG.GetComponent<GP_Group_Scripts> ().KillSay ();

						} else{

							Replic_ASource.PlayOneShot (MS.GetComponent<Main_Scripts> ().SqadeDeath [Random.Range (0, MS.GetComponent<Main_Scripts> ().SqadeDeath.Length)]);

						}


					// Applies when the opponent was a player squad and this squad is not in the
					// two named groups.
					if (MyTargetAttack.GetComponent<GP_Squade_Scripts> ().MySquade == YES & NameGroup != "Зомбированные" & NameGroup != "Монолит") {


							// Random.Range(1,7) yields 1 to 6, so the call for help happens on one
							// roll in six.
							int Chanse = Random.Range(1,7);

						if(Chanse == 3){

								MS.GetComponent<Main_Scripts>().Mes_NameGroup = NameGroup;

								MS.GetComponent<Main_Scripts>().EnemyCallHelpSquade();

						}

							MGC.GetComponent<GP_Group_Scripts>().KillSay();

						}

				}


				if (MyTargetAttack.tag == "Gun") {

						MyTargetAttack.GetComponent<GP_Gun_Scripts>().Attack = false;
				}

		}

		// A monster opponent is told to stop fighting.
		if (FightBol & MyTargetAttack != null && MyTargetAttack.tag == "Monster") {


						MyTargetAttack.GetComponent<GP_MonsterSquade_Scripts>().FightStop();
						

				}





	}

	/// <summary>
	/// Picks a random object tagged Local as the next destination unless the squad holds position.
	/// While the player's group is below level 2 with fewer than five squads on the map, a pick
	/// whose BaseGroup is the player's group is drawn again, so early on other squads keep away
	/// from the player's base.
	/// </summary>
	public void Retarget(){


		if(!StayDefence){

							var Locals = GameObject.FindGameObjectsWithTag("Local");

							MyTargetMove = Locals[Random.Range(0,Locals.Length)];

							if(MGC.GetComponent<GP_Group_Scripts>().Level_group < 2 & MGC.GetComponent<GP_Group_Scripts>().SquadeOnMap < 5  &  MyTargetMove.GetComponent<GP_Local_Scripts>().BaseGroup == MS.GetComponent<Main_Scripts>().text_NameGroupThis){

									Retarget();
							}

							if(!FightBol){

									Move = true;

								}



		}

	}



}
