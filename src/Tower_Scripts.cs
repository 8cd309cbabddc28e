/*
 * A map tower that fights enemy squads and monsters. RefreshData must run before anything else,
 * because it caches controllers, loads weapon stats by WeaponIndex and counts the tower in
 * TowerOnMap. Trigger contacts with warriors go to Main_Scripts.Check_Fight_tower. Fight_Start
 * fills EnWarriors and sets Fight, Update fires on a timer while Fight and AttackTarget hold, and
 * FightStor ends the fight. Pointer events show and hide the informer panel and the range image.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Tower_Scripts : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{
    public string NameGroups_Pref;
    public Transform[] MyWarriors, EnWarriors;        
    GameObject MS, MGC, SV,ITEM, Bullet,SquadeInformer;
    public GameObject  AttackTarget, RangeMyimage,MyWeapon,TGC;
    public int WeaponIndex,Health,HealthOld, DamageWarrior;
    public AudioClip Weapon_Shot;
    public float Aspeed, AspeedConst;
    public bool Fight, MyTower;
    AudioSource F_SX_AS;

    /// <summary>
    /// Aspeed starts at the weapon's attack speed and counts down in Update.
    /// </summary>
    public void RefreshData()
    {

        MS = GameObject.Find("MS");
        MGC = MS.GetComponent<Main_Scripts>().MGC;
        TGC = GameObject.Find(NameGroups_Pref + "_GC");
        SV = MS.GetComponent<Main_Scripts>().Save_Loader;
        ITEM = MS.GetComponent<Main_Scripts>().Item_All;
        SquadeInformer = MS.GetComponent<Main_Scripts>().SquadeInformer.gameObject;
        MyWeapon = ITEM.GetComponent<ItemsScripts>().WeaponArray[WeaponIndex];
        AspeedConst = MyWeapon.GetComponent<WeaponScripts>().AttackSpeed;
        Aspeed = AspeedConst;

        Weapon_Shot = MyWeapon.GetComponent<WeaponScripts>().ShootClip;
        DamageWarrior = MyWeapon.GetComponent<WeaponScripts>().Damage;
        Bullet = MyWeapon.GetComponent<WeaponScripts>().PrefabBullet;
        F_SX_AS = GameObject.Find("F_SX").GetComponent<AudioSource>();

        // Paired with the decrement in OnDestroy.
        MS.GetComponent<Main_Scripts>().TowerOnMap++;


        // MyTower is only ever set to true here. It decides which shot sound plays.
        if (NameGroups_Pref == MGC.GetComponent<Group_Scripts>().Group_Name_Pref)
        {
            MyTower = true;
        }

    }


    public void OnPointerClick(PointerEventData eventData)
    {





        MS.GetComponent<Main_Scripts>().LeftPanel.GetComponent<LeftPanelScripts>().Structure_informer = gameObject;
        MS.GetComponent<Main_Scripts>().LeftPanel.GetComponent<LeftPanelScripts>().Show_TowerInfo();

    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (MS.GetComponent<Main_Scripts>().Setting_Rangeshow == 1)
        {
            RangeMyimage.SetActive(true);
            // The range image is sized to the collider's diameter, so a radius of 3 gives a 6 × 6
            // image.
            float Sizer = gameObject.GetComponent<CircleCollider2D>().radius * 2;
            RangeMyimage.GetComponent<RectTransform>().sizeDelta = new Vector2(Sizer, Sizer);

        }




        // Moves the shared informer panel to the tower's on-screen position and fills it with this
        // tower's HP, using HealthOld as the slider maximum.
        SquadeInformer.transform.position = Camera.main.WorldToScreenPoint(transform.position);

        SquadeInformer.GetComponent<SquadeInformerPanelScripts>().SquadeInformer = gameObject;
        SquadeInformer.GetComponent<SquadeInformerPanelScripts>().t_Name_Squade.text = 
            MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[211];
        SquadeInformer.GetComponent<SquadeInformerPanelScripts>().s_HP.maxValue = HealthOld;
        SquadeInformer.GetComponent<SquadeInformerPanelScripts>().s_HP.value = Health;

        SquadeInformer.SetActive(true);
    }



    public void OnPointerUp(PointerEventData eventData)
    {
        SquadeInformer.GetComponent<SquadeInformerPanelScripts>().SquadeInformer = null;
        SquadeInformer.SetActive(false);
        if (MS.GetComponent<Main_Scripts>().Setting_Rangeshow == 1)
        {
            RangeMyimage.SetActive(false);
        }
    }

	// Update is called once per frame
	void Update () 
	{



        if (Fight & (AttackTarget))
        {

            // Counts down by frame time. When the counter reaches zero it is reset to AspeedConst
            // plus a small random offset, and one shot is fired.
            Aspeed -= Time.deltaTime;


            if (Aspeed <= 0)
            {

                Aspeed = AspeedConst;

                Aspeed += Random.Range(-0.005f, -0.007f);
                // The bullet starts at a random own warrior and is destroyed after 0.5 s. Damage
                // is applied immediately, not when the bullet arrives.
                GameObject Bul = Instantiate(Bullet, MyWarriors[Random.Range(0,
        MyWarriors.Length)].transform.position, Quaternion.identity) as GameObject;
                Destroy(Bul, 0.5f); // time animation

                if (AttackTarget.tag == "Squade")
                {
                    //You attacking
                    AttackTarget.GetComponent<Squade_Warrior>().Health -= DamageWarrior;
                    // The bullet aims at one of the first ActivWarrior entries of EnWarriors,
                    // which Fight_Start filled.
                    Bul.GetComponent<BulletScripts>().Target = EnWarriors[Random.Range(0,
                        AttackTarget.GetComponent<Squade_Warrior>().ActivWarrior)].position;

                    // A squad's death is not handled here: the tower only stops fighting.
                    if (AttackTarget.GetComponent<Squade_Warrior>().Health <= 0)
                    {
                        FightStor();
                    }

                }

                else if (AttackTarget.tag == "Monster")
                {
                    AttackTarget.GetComponent<MonsterNPC_Scripts>().Health -= DamageWarrior;

                    Bul.GetComponent<BulletScripts>().Target = EnWarriors[Random.Range(0,
                        AttackTarget.GetComponent<MonsterNPC_Scripts>().ActiveWarriors)].position;
                    //Monster Logic
                    // FightStor clears AttackTarget, so it runs after the pack's last read.
                    if (AttackTarget.GetComponent<MonsterNPC_Scripts>().Health <= 0)
                    {
                        AttackTarget.GetComponent<MonsterNPC_Scripts>().Check_Health();
                        FightStor();
                    }

                }
                // A sound plays on only about half of the shots, because Random.Range(0, 2)
                // returns 0 or 1.
                int ChekMY = Random.Range(0, 2);

                if (ChekMY == 1)
                {
                    if (MyTower)
                    {
                        F_SX_AS.PlayOneShot(Weapon_Shot);
                    }
                    else
                    {
                        // Towers that do not belong to the player play one of the first 15 general
                        // warfare clips instead of their weapon clip.
                        F_SX_AS.PlayOneShot(MS.GetComponent<Main_Scripts>().WarfareClipArray[Random.Range(0, 
                            15)]);
                    }

                }



            }
        }


    }

    public void FightStor()
    {

        Fight = false;
        AttackTarget = null;

        // Clears the enemy slots so the next fight starts from a clean list.
        for (int x = 0; x < EnWarriors.Length; x++)
        {
            EnWarriors[x] = null;
        }


    }

    public void Fight_Start()

    {

        // Runs only once per fight, with a target present. Calling it while already fighting does
        // nothing.
        if (!Fight && (AttackTarget))
        {
     //Initialize arr enemy

            if (AttackTarget.tag == "Squade")
            {
                print("check");
               
                // Active warriors are stored at their own index. Slots for inactive warriors are
                // left untouched.
                for (int x = 0; x < AttackTarget.GetComponent<Squade_Warrior>().Warriors.Length; x++)
                {
                    if (AttackTarget.GetComponent<Squade_Warrior>().Warriors[x].activeSelf)
                    {
                        EnWarriors[x] = AttackTarget.GetComponent<Squade_Warrior>().Warriors[x].transform;

                                }


                }
     //Initialize Target target tower
                if (!AttackTarget.GetComponent<Squade_Warrior>().Fight)
                {
                    // An idle squad is made to fight back against this tower. A squad that is
                    // already fighting keeps its current enemy.
                    AttackTarget.GetComponent<Squade_Warrior>().EnemySquade = gameObject;
                    AttackTarget.GetComponent<Squade_Warrior>().Fight_Start();
                }


            }

            if (AttackTarget.tag == "Monster")
            {

                for (int x = 0; x < AttackTarget.GetComponent<MonsterNPC_Scripts>().Warriors.Length; x++)
                {
                    if (AttackTarget.GetComponent<MonsterNPC_Scripts>().Warriors[x].activeSelf)
                    {
                        EnWarriors[x] = AttackTarget.GetComponent<MonsterNPC_Scripts>().Warriors[x].transform;

                    }
                }


            }




            Fight = true;
        }





    }

    public void CheckHP()
    {
        if (Health <= 0)
        {
            Destroy(gameObject);
        }

    }
    void OnDestroy()
    {

        // Skips the decrement when RefreshData never ran, since that is where the counter was
        // incremented.
        if (MS)
        {
            MS.GetComponent<Main_Scripts>().TowerOnMap--;
        }
    }


    /// <summary>
    /// While idle, every warrior inside the trigger is rechecked each physics step, so a fight can
    /// start after the previous one ends.
    /// </summary>
    void OnTriggerStay2D(Collider2D Coll)
    {
        //All Stay
        if (!Fight)
        {
            if (Coll.tag == "Warrior")
            {
                MS.GetComponent<Main_Scripts>().Check_Fight_tower(gameObject, Coll.gameObject.GetComponent<WarriorScripts>().Core);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D Coll)
    {
        if (Coll.tag == "Warrior")
        {

            MS.GetComponent<Main_Scripts>().Check_Fight_tower(gameObject, Coll.gameObject.GetComponent<WarriorScripts>().Core);

        }
    }

    void OnTriggerExit2D(Collider2D Coll)
    {

        // Stops the fight only when the departing warrior belongs to the current target. Other
        // warriors can leave without effect.
        if (Coll.tag == "Warrior" && AttackTarget && Coll.gameObject.GetComponent<WarriorScripts>().Core == AttackTarget)
        {
            FightStor();

          
        }

    }
}
