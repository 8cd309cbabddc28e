/*
 * Drives one monster group from its core object, which holds the shared health, damage and target
 * and tells every entry of Warriors to walk or stop. Trigger contacts either pick a target or pull
 * the other side into combat. Update then fires timed attacks at AttackTarget until that target
 * disappears. Death settles rewards and counters when Check_Health finds Health at or below zero.
 * Start must run first, because MS, R_SX and the informer panel are only looked up there.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MonsterNPC_Scripts : MonoBehaviour,  IPointerDownHandler, IPointerUpHandler {

    public string       NameMonster;
    public Sprite       IconMonster;
    public GameObject[] Warriors;
    public int          ActiveWarriors;
    public int          Health;
    public int          OldHealth;
    public int          Damage;
    public int          IndexMonster;
    public int          IndexMonsterItem;
    public bool         Fight;
    public bool         Move;
    public GameObject MyAttackPrefab;
    public GameObject AttackTarget;
    public GameObject MainObject;
    public float        AttackSpeed;
    public float        AttackSpeedConst;
    public Transform    MyMoverAll;

    public AudioClip[]  Array_sound_Attack;
    public AudioClip[]  Array_sound_Death;
    private AudioSource R_AS;
    private GameObject MS;

    private GameObject SquadeInformer;
    #region Infomation Function
    public void OnPointerDown(PointerEventData eventData){
        SquadeInformer.transform.position = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        SquadeInformer.GetComponent<SquadeInformerPanelScripts>().SquadeInformer = gameObject;
        SquadeInformer.SetActive(true);
    }
    public void OnPointerUp(PointerEventData eventData){
        HideInfo();
    }
    /// <summary>
    /// The panel is hidden only if it still shows this monster, so releasing after another object
    /// has taken the panel leaves that object's info up.
    /// </summary>
    private void HideInfo(){
        if (SquadeInformer.GetComponent<SquadeInformerPanelScripts>().SquadeInformer == gameObject){
            SquadeInformer.GetComponent<SquadeInformerPanelScripts>().SquadeInformer = null;
            SquadeInformer.SetActive(false);
        }
    }
    #endregion
    void Start () {
            MS = GameObject.Find("MS");
            R_AS = GameObject.Find("R_SX").GetComponent <AudioSource>();
            SquadeInformer = MS.GetComponent<Main_Scripts>().SquadeInformer.gameObject;
	}
    public void Start_Move(){       
        Move = true;
        // Every entry of Warriors must carry MonsterWarrior_Scripts, and each entry then walks
        // toward its own mover while Move is true.
        for (int i = 0; i < Warriors.Length; i++){
            Warriors[i].GetComponent<MonsterWarrior_Scripts>().Move = true;
        }
    }
    public void Stop_Move()
    {
        Move = false;
        for (int i = 0; i < Warriors.Length; i++){
            Warriors[i].GetComponent<MonsterWarrior_Scripts>().Move = false;
        }
    }
    private void Death(){
        if (AttackTarget && AttackTarget.tag == "Squade")
        {
            if (AttackTarget.GetComponent<Squade_Warrior>().MySquade){//Nastup zvuka smerti
                R_AS.PlayOneShot(Array_sound_Death[Random.Range(0,Array_sound_Death.Length)]);
            }
            // The kill is credited to the group whose object is named Group_Pref followed by
            // "_GC". The squad gets 25 to 29 experience, because the integer Random.Range excludes
            // 30.
            GameObject.Find(AttackTarget.GetComponent<Squade_Warrior>().Group_Pref + "_GC").GetComponent<Group_Scripts>().KillMonster++;//Dobavlenie kills igroku    
            AttackTarget.GetComponent<Squade_Warrior>().Expirence += Random.Range(25, 30);//Dobavlenie opita
            MS.GetComponent<Main_Scripts>().CheckNPCToExp(AttackTarget);
        }//end Add
        // This undoes the MonsterInLocal increment made when a lair spawns the monster. HideInfo
        // runs before Destroy so the panel is not left pointing at a destroyed object.
        MS.GetComponent<Main_Scripts>().MonsterInLocal--;
        MS.GetComponent<Main_Scripts>().Create_Death_Monster(transform.position,ActiveWarriors,IndexMonsterItem);
        HideInfo();
        Destroy(MainObject.gameObject);
    }

    public void Check_Health()
    {
        if (Health <= 0) {
            Death ();
        }
    }
    void Update () {
        if (Fight)
        {
            // AttackSpeed is a countdown in seconds that reloads from AttackSpeedConst, so with a
            // value of 1.5 the target loses Damage once every 1.5 seconds.
            AttackSpeed -= Time.deltaTime;
            if (AttackSpeed <= 0 && AttackTarget)
            {
                AttackSpeed = AttackSpeedConst;
                // The bullet is only a visual placed at the target's spot with zero speed and
                // removed after one second. Damage is taken straight off the target's Health.
                GameObject Bullet = Instantiate(MyAttackPrefab, AttackTarget.transform.position, Quaternion.identity) as GameObject;
                Destroy(Bullet, 1);
                if (AttackTarget.GetComponent<Squade_Warrior>().MySquade){
                    R_AS.PlayOneShot(Array_sound_Attack[Random.Range(0,Array_sound_Attack.Length)]);
                }   
                Bullet.GetComponent<BulletScripts>().Target = AttackTarget.transform.position;
                Bullet.GetComponent<BulletScripts>().speedbullet = 0;
                AttackTarget.GetComponent<Squade_Warrior>().Health -= Damage;
                MyMoverAll.position = AttackTarget.gameObject.transform.position;
   
                // A target that is not fighting yet is given this monster as its enemy and
                // started, so it strikes back.
                if (!AttackTarget.GetComponent<Squade_Warrior>().Fight) {
                    AttackTarget.GetComponent<Squade_Warrior>().EnemySquade = gameObject;
                    AttackTarget.GetComponent<Squade_Warrior>().Fight_Start ();
                }
            }
            
            // Unity's null check is also true for a destroyed target, which ends the fight and
            // sends the group wandering to a random point with integer coordinates from -30 to 29.
            if (AttackTarget == null){
                Fight = false;
                MyMoverAll.position = new Vector2(Random.Range(-30, 30), Random.Range(-30, 30));
                Start_Move ();
            }
        }
    }
    void OnTriggerEnter2D(Collider2D Coll)
    {
        if (Coll.tag == "Warrior")
        {
            GameObject Core = Coll.gameObject.GetComponent<WarriorScripts>().Core;
            // Groups flagged MonolithBlock are ignored. A warrior contact makes that warrior's
            // core the attack target and starts this monster fighting.
            if (!Core.gameObject.GetComponent<Squade_Warrior>().TGC.GetComponent <Group_Scripts>().MonolithBlock)
            {
                AttackTarget = Core;
                MyMoverAll.position = Coll.gameObject.transform.position;
                Fight = true;
            }
        }
        // Squads and towers are not targeted here. They are made to start fighting this monster
        // and the group walks to them, while Fight keeps its current value.
        if (Coll.tag == "Squade") {
            if (!Coll.gameObject.GetComponent<Squade_Warrior>().TGC.GetComponent<Group_Scripts>().MonolithBlock)
            {
                if (!Coll.GetComponent<Squade_Warrior>().Fight)
                {
                    Coll.GetComponent<Squade_Warrior>().EnemySquade = gameObject;
                    Coll.GetComponent<Squade_Warrior>().Fight_Start();
                }
                MyMoverAll.position = Coll.gameObject.transform.position;
                Start_Move();
            }
        }
        if (Coll.tag == "Tower")
        {
            if (!Coll.gameObject.GetComponent<Tower_Scripts>().TGC.GetComponent<Group_Scripts>().MonolithBlock)
            {
                if (!Coll.GetComponent<Tower_Scripts>().Fight)
                {
                    Coll.GetComponent<Tower_Scripts>().AttackTarget = gameObject;
                    Coll.GetComponent<Tower_Scripts>().Fight_Start();
                }
                MyMoverAll.position = Coll.gameObject.transform.position;
                Start_Move();
            }
        }
        if (Coll.tag == "DeathSquade")
        {
            Destroy(Coll.gameObject);
        }
    }
}
