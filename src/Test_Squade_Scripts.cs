/*
 * Controls one battlefield squad: the player drags their own squads to set a move target, touching
 * any squad shows its stats in a shared informer panel, and contact with a squad of another group
 * starts a timed exchange of fire. Each shot subtracts per-warrior damage from the enemy's Health,
 * and CheckHP destroys MainGo once that reaches zero. Entering an uncaptured location of another
 * group starts its capture, and leaving stops it only for the squad that began it. Voice lines go
 * through a shared Study_Scripts Say flag: one plays only while the flag is false, and playing it
 * sets the flag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Test_Squade_Scripts : MonoBehaviour, IEventSystemHandler, IPointerDownHandler, IPointerUpHandler, IBeginDragHandler, IEndDragHandler, IDragHandler
{

    public GameObject EnemySquade;
    public GameObject Weapon;
    public GameObject Armore;
    public GameObject SquadeInformer;
    public string Group_Pref;
    public string Group_Text;
    public string Squade_Classs_Text;
    public GameObject[] Warriors;
    public GameObject[] Enemy_Warriors;
    AudioSource F_SX_AS;
    AudioSource R_SX_AS;
    AudioClip WeaponSound;
    public float AttakSP;
    public float AttackSPConst;
    Vector3 MousPos;
    Vector3 WorldPos;
    public bool MySquade;
    public bool MoveSquade;
    public bool FightSquade;
    public Transform Mover;
    public LineRenderer MoveLiner;
    GameObject ITMP;
    GameObject Bullet;

    public int DamageWar;
    public int Damage;
    public int Health;
    public int OldHealth;
    public int ActivWarrior;

    public GameObject StudyScriptsGo;
    public GameObject MainGo;
    public string EngGroupText;
    public string EngClassText;
    public string RusClassText;
    public string RusGroupText;

    public AudioClip[] Move;
    public AudioClip[] Attack;
    public AudioClip[] Zahvat;
    public AudioClip[] Create;
    public AudioClip[] Death;

    void Start()
    {

        // Both named audio objects must exist in the scene when the squad starts.
        F_SX_AS = GameObject.Find("F_SX").GetComponent<AudioSource>();
        R_SX_AS = GameObject.Find("R_SX").GetComponent<AudioSource>();
        // Attack interval, shot sound, bullet prefab and per-shot damage are read from the weapon
        // once at start.
        AttakSP = Weapon.GetComponent<WeaponScripts>().AttackSpeed;
        AttackSPConst = Weapon.GetComponent<WeaponScripts>().AttackSpeed;
        WeaponSound = Weapon.GetComponent<WeaponScripts>().ShootClip;
        AttackSPConst = AttakSP;
        Bullet = Weapon.GetComponent<WeaponScripts>().PrefabBullet;
        DamageWar = Weapon.GetComponent<WeaponScripts>().Damage;
        // Damage is only the displayed total, so 5 per warrior with 4 active warriors shows 20;
        // each shot in Update deals DamageWar.
        Damage = DamageWar * ActivWarrior;
        // Any saved language other than Rus uses the English labels.
        if (PlayerPrefs.GetString("W3_Language") == "Rus")
        {
            Group_Text = RusGroupText;
            Squade_Classs_Text = RusClassText;
        }
        else
        {
            Group_Text = EngGroupText;
            Squade_Classs_Text = EngClassText;
        }
        if (StudyScriptsGo.GetComponent<Study_Scripts>().Say == false)
        {
            F_SX_AS.PlayOneShot(Move[Random.Range(0, Move.Length)]);
            StudyScriptsGo.GetComponent<Study_Scripts>().Say = true;
        }
    }

    void HideInfo()
    {
        SquadeInformer.GetComponent<SquadeInformerPanelScripts>().SquadeInformer = null;
        SquadeInformer.SetActive(false);
    }

    public void Move_Start()
    {
        for (int x = 0; x < Warriors.Length; x++)
        {
            Warriors[x].GetComponent<WarriorScripts>().Move = true;
        }
        MoveSquade = true;
    }
    public void Move_Stop()
    {
        for (int x = 0; x < Warriors.Length; x++)
        {
            Warriors[x].GetComponent<WarriorScripts>().Move = false;
        }
        MoveSquade = false;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Moves the informer to the squad's screen position and shows its names, with current
        // Health measured against OldHealth as the maximum.
        SquadeInformer.transform.position = Camera.main.WorldToScreenPoint(transform.position);
        SquadeInformer.GetComponent<SquadeInformerPanelScripts>().t_Name_Squade.text = Squade_Classs_Text +" \n"+ Group_Text;
        SquadeInformer.GetComponent<SquadeInformerPanelScripts>().s_HP.maxValue = OldHealth;
        SquadeInformer.GetComponent<SquadeInformerPanelScripts>().s_HP.value = Health;
        SquadeInformer.GetComponent<SquadeInformerPanelScripts>().s_Damage.value = Damage;
        SquadeInformer.SetActive(true);
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (MySquade)
        {
            // Only the player's squads draw a path line; both ends start at the squad, so the line
            // stays invisible until OnDrag moves the far end.
            MoveLiner.enabled = true;
            MoveLiner.SetPosition(0,transform.position);
            MoveLiner.SetPosition(1, transform.position);

        }
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        if (MySquade)
        {
            MoveLiner.enabled = false;
            // The move target takes the last world point stored by OnDrag; a drag with no OnDrag
            // call reuses the previous point.
            Mover.position = WorldPos;
            Move_Start();
            if (StudyScriptsGo.GetComponent<Study_Scripts>().Say == false)
            {
                F_SX_AS.PlayOneShot(Move[Random.Range(0, Move.Length)]);
                StudyScriptsGo.GetComponent<Study_Scripts>().Say = true;
            }
        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        HideInfo();
    }
    public void OnDrag(PointerEventData eventData)
    {
        if (MySquade)
        {
            MousPos = Input.mousePosition;
            WorldPos = Camera.main.ScreenToWorldPoint(MousPos);
            MoveLiner.SetPosition(1, WorldPos);
            // Tiling grows with path length, so a 2 unit drag repeats the texture 20 times and the
            // pattern keeps a steady size.
            MoveLiner.materials[0].SetTextureScale("_MainTex", new Vector2(Vector2.Distance(transform.position, WorldPos) * 10, 1));

        }
    }
    void Update()
    {
        if (FightSquade)
        {
            if (EnemySquade)
            {
                // AttakSP counts down to the next shot; with a 1 s weapon it fires, then restarts
                // at about 0.993 to 0.995 s.
                AttakSP -= Time.deltaTime;

                if (AttakSP <= 0)
                {
                    AttakSP = AttackSPConst;
                    AttakSP += Random.Range(-0.005f, -0.007f);
                    // The shot starts from a random one of the first ActivWarrior warriors and
                    // aims at a random active enemy warrior from the references FightStart copied;
                    // the bullet object is removed after half a second.
                    GameObject ITMP = Instantiate(Bullet, Warriors[Random.Range(0, ActivWarrior)].transform.position, Quaternion.identity) as GameObject;
                    ITMP.GetComponent<BulletScripts>().Target = Enemy_Warriors[Random.Range(0, EnemySquade.GetComponent<Test_Squade_Scripts>().ActivWarrior)].transform.position;
                    Destroy(ITMP, 0.5f);
                    EnemySquade.GetComponent<Test_Squade_Scripts>().Health -= DamageWar;
                    EnemySquade.GetComponent<Test_Squade_Scripts>().CheckHP();
                    // Integer Random.Range excludes the upper bound, giving 0 to 2, so the weapon
                    // sound plays on about one shot in three.
                    int GetNumber = Random.Range(0, 3);

                    if (GetNumber == 2)
                        F_SX_AS.PlayOneShot(WeaponSound);
                }
            }
            else
            {
                // A destroyed enemy object tests false, so the fight ends here.
                FightStop();
            }
        }

    }

    public void CheckHP()
    {
        if (Health <= 0)
        {
            Destroy(MainGo.gameObject);
        }
    }
    public void FightStart()
    {
        if (StudyScriptsGo.GetComponent<Study_Scripts>().Say == false)
        {
            F_SX_AS.PlayOneShot(Attack[Random.Range(0, Attack.Length)]);
            StudyScriptsGo.GetComponent<Study_Scripts>().Say = true;
        }
        // Enemy warrior references are copied only when not already fighting; Enemy_Warriors must
        // not be longer than the enemy's Warriors array.
        if (EnemySquade && FightSquade==false)
        {
            for (int x = 0; x < Enemy_Warriors.Length; x++)
            {
                Enemy_Warriors[x] = EnemySquade.GetComponent<Test_Squade_Scripts>().Warriors[x];
            }
            FightSquade = true;
        }
    }
    public void FightStop()
    {
        if (FightSquade)
        {
            for (int x = 0; x < Enemy_Warriors.Length; x++)
            {
                Enemy_Warriors[x] = null;
            }
            FightSquade = false;
        }
    }

    void OnTriggerStay2D(Collider2D Coll)
    {
        // While overlapping, a squad whose fight has ended picks up any other-group squad still in
        // range.
        if (Coll.tag == "Squade")
        {
            if (Coll.gameObject.GetComponent<Test_Squade_Scripts>().Group_Pref != Group_Pref)
            {
                if (FightSquade == false)
                {
                    EnemySquade = Coll.gameObject;
                    FightStart();
                }
            }
        }
    }
    void OnTriggerEnter2D(Collider2D Coll)
    {
        if (Coll.name == "MoveTargetMission")
        {
            StudyScriptsGo.GetComponent<Study_Scripts>().MissionMove_complete();
        }
        if (Coll.name == "GPS")
        {
            Destroy(Coll.gameObject);
        }
        // Capture starts only if the location is not already being captured and is not held by
        // this squad's group; the first warrior's Image color becomes the capture color.
        if (Coll.tag == "Local")
        {
            if (Coll.gameObject.GetComponent<Test_Local_Scripts>().Zahvat == false)
            {
                if (Coll.gameObject.GetComponent<Test_Local_Scripts>().GroupsColl != Group_Pref)
                {
                    Coll.gameObject.GetComponent<Test_Local_Scripts>().Start_Zahvat(Warriors[0].GetComponent<Image>().color);
                    Coll.gameObject.GetComponent<Test_Local_Scripts>().Zahvatchik = gameObject;
                }
            }
        }

        if (Coll.tag == "Squade")
        {
            if (Coll.gameObject.GetComponent<Test_Squade_Scripts>().Group_Pref != Group_Pref)
            {

                // The enemy reference is replaced on every entry, even mid-fight, but FightStart
                // copies warriors only when not already fighting.
                EnemySquade = Coll.gameObject;
                FightStart();
            }
        }
    }
    void OnTriggerExit2D(Collider2D Coll)
    {
        if (Coll.tag == "Local")
        {
            // Capture stops only if the squad leaving is the one recorded as capturer.
            if (Coll.gameObject.GetComponent<Test_Local_Scripts>().Zahvat == true && Coll.gameObject.GetComponent<Test_Local_Scripts>().Zahvatchik == gameObject)
            {
                Coll.gameObject.GetComponent<Test_Local_Scripts>().StopZahvat();
            }
        }
    }
    void OnDestroy()
    {
        // Only a non-player squad's destruction counts as a kill for the mission tracker, while
        // the death sound plays for every squad.
        if (MySquade == false)
        {
            StudyScriptsGo.GetComponent<Study_Scripts>().KillEnemy += 1;
            StudyScriptsGo.GetComponent<Study_Scripts>().CheckKill();
        }
            
            F_SX_AS.PlayOneShot(Death[Random.Range(0,Death.Length)]);
    }
}
