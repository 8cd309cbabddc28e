/*
 * Drives one spawned monster. In Start it multiplies Health by the main controller's surgesLifes,
 * clamped to 1–5, and adds five Damage per skillLevel. Each frame it either walks toward
 * MoveTarget, taking a random "Local"-tagged point on arrival, or, once a trigger sets Fight,
 * chases AttackTarget and hits it whenever the AttackSpeed countdown runs out. Squads outside
 * three named groups become targets on contact, and the monster claims them as their
 * MyTargetAttack when they have none or are busy with a spawner. On destruction it lowers the
 * spawner's live count and credits the target squad's group with a kill and 30 experience.
 */
using UnityEngine;
using UnityEngine.UI;

public class GP_MonsterSquade_Scripts : MonoBehaviour
{
    /// <summary>
    /// Found by name in Start; FightStop, the roar lookup and Click all rely on Start having run
    /// first.
    /// </summary>
    private GameObject MS;
    public AudioClip[] AttackClip;
    public AudioClip[] DeathClip;

    public int Health;
    public int Damage;
    /// <summary>
    /// Full health after the Start scaling, used as the HP slider maximum in Down.
    /// </summary>
    public int OldHealth;
    /// <summary>
    /// Value AttackSpeed is reset to after every hit, since AttackSpeed is spent as a countdown in
    /// Update.
    /// </summary>
    public float OldAttackspeed;
    public float AttackSpeed;
    public float MoveSpeed;
    public GameObject AttackTarget;
    public Vector3 MoveTarget;
    public string NameMonster;
    public Sprite IconMonster;
    public bool Move, Fight;
    /// <summary>
    /// Counts Down presses since the last Drag or panel open; Click acts only when it exceeds one.
    /// </summary>
    private int touches;
    public Slider HpSlider, DamageSlider;
    public Text NameMonster_t;

    private GameObject[] LocalArray;
    private AudioSource Replic_ASource;
    void Start()
    {
        Replic_ASource = GameObject.FindWithTag("S_Replic").GetComponent<AudioSource>();
        MS = GameObject.Find("MS");
        // Example: surgesLifes 7 clamps to 5, so a base Health of 40 becomes 200, while 0 clamps
        // to 1 and leaves Health unchanged.
        int HPMonstrKoof = Mathf.Clamp(MS.GetComponent<Main_Scripts>().surgesLifes, 1, 5);
        Health *= HPMonstrKoof;
        int Leveluper = MS.GetComponent<Main_Scripts>().skillLevel;
        // Example: skillLevel 3 adds 15 to Damage.
        Leveluper *= 5;
        Damage += Leveluper;
        // Taken after scaling so the slider maximum matches the scaled full health.
        OldHealth = Health;
    }


    //Остановка атаковки
    public void FightStop()
    {
        // Plays the attack clip when the target is one of the player's squads (MySquade) or a
        // random roar from the main controller otherwise, then resumes wandering; AttackTarget
        // itself is left set.
        Fight = false;
        //Звук атаки
        if(AttackTarget != null)
        {
            if(AttackTarget.GetComponent<GP_Squade_Scripts>().MySquade)
            Replic_ASource.PlayOneShot(AttackClip[Random.Range(0, AttackClip.Length)]);
            else
            Replic_ASource.PlayOneShot(MS.GetComponent<Main_Scripts>().MonsterRoar[Random.Range(0, MS.GetComponent<Main_Scripts>().MonsterRoar.Length)]);
        }
        //Перемещение
        Move = true;
    }

    void Update()
    {
        // Destroy takes effect at the end of the frame, so the rest of this Update still runs once
        // after death.
        if (Health <= 0)
        {
            Replic_ASource.PlayOneShot(DeathClip[Random.Range(0, DeathClip.Length)]);
            Destroy(gameObject);
        }

        //Перемещение
        if (Move)
        {
            // MoveTowards never overshoots, so the exact position equality below is eventually
            // reached.
            transform.position = Vector3.MoveTowards(transform.position, MoveTarget, MoveSpeed * Time.deltaTime);

            if (transform.position == MoveTarget)
            {
                Move = false;
                MoveTarget = new Vector3(0, 0, 0);
                // Retargetter overwrites the zeroed MoveTarget at once with a random Local point
                // and sets Move again, so the monster keeps wandering between those points.
                Retargetter();
            }
        }
        //боевое положение
        if (Fight && AttackTarget != null)
        {
            //Включаем минимальную атаку
            if (AttackTarget.tag == "Squade" && AttackTarget.GetComponent<GP_Squade_Scripts>().MyTargetAttack == null)
            {
                // A squad already chosen as target but with no target of its own is made to fight
                // back.
                AttackTarget.GetComponent<GP_Squade_Scripts>().MyTargetAttack = gameObject;
                AttackTarget.GetComponent<GP_Squade_Scripts>().Fight();
            }


            // Chases at twice the walking speed; the target may keep moving, so contact is
            // rechecked every frame.
            transform.position = Vector3.MoveTowards(transform.position, AttackTarget.transform.position, 2f * MoveSpeed * Time.deltaTime);

            //Атакуем
            if (transform.position == AttackTarget.transform.position)
            {
                if (AttackTarget == null)
                {
                    FightStop();
                }
                Move = false;
                // Example: with OldAttackspeed 1.5, each hit after the first lands every 1.5
                // seconds of contact; the first waits for whatever AttackSpeed started at.
                AttackSpeed -= Time.deltaTime;

                if (AttackSpeed <= 0)
                {
                    AttackSpeed = OldAttackspeed;
                    if (AttackTarget.tag == "Squade")
                    {
                        // Squad targets lose Damage health; the attack clip plays only for the
                        // player's own squads.
                        AttackTarget.GetComponent<GP_Squade_Scripts>().Health -= Damage;
                        if (AttackTarget.GetComponent<GP_Squade_Scripts>().MySquade)
                        Replic_ASource.PlayOneShot(AttackClip[Random.Range(0, AttackClip.Length)]);
                    }
                    if(AttackTarget.tag == "Gun")
                    {
                        // Guns lose Damage the same way; targets with any other tag are chased but
                        // not harmed.
                        AttackTarget.GetComponent<GP_Gun_Scripts>().GunHealth -= Damage;
                    }
                }
            }
        }
    }

    //Позыв куда двигаться после выполнения перемещение
    void Retargetter()
    {
        // Searches all Local-tagged objects on each call, so points added or removed at runtime
        // are picked up.
        LocalArray = GameObject.FindGameObjectsWithTag("Local");
        MoveTarget = LocalArray[Random.Range(0, LocalArray.Length)].transform.position;
        Move = true;
    }

    //Случайно цель атаки
    void OnTriggerEnter2D(Collider2D Coll)
    {
        // The & operators bind tighter than &&, so the three group-name checks run only after the
        // Squade tag passes, and the !Fight check comes last.
        if(Coll.gameObject.tag == "Squade" && Coll.gameObject.GetComponent<GP_Squade_Scripts>().NameGroup != "О-Сознание" & Coll.gameObject.GetComponent<GP_Squade_Scripts>().NameGroup != "Монолит" & Coll.gameObject.GetComponent<GP_Squade_Scripts>().NameGroup != "Зомбированные" && !Fight)
        {
            AttackTarget = Coll.gameObject;
            Fight = true;
            Move = false;

            // A squad with no target, or one attacking a spawner, is switched to this monster, so
            // monsters take priority over the spawner.
            if(AttackTarget.GetComponent<GP_Squade_Scripts>().MyTargetAttack == null)
            {
                AttackTarget.GetComponent<GP_Squade_Scripts>().MyTargetAttack = gameObject;
                AttackTarget.GetComponent<GP_Squade_Scripts>().Fight();
            }
            else
            if(AttackTarget.GetComponent<GP_Squade_Scripts>().MyTargetAttack.tag == "MonsterSpawner")
            {
                AttackTarget.GetComponent<GP_Squade_Scripts>().MyTargetAttack =  gameObject;
                AttackTarget.GetComponent<GP_Squade_Scripts>().Fight();
            }
        }
    }
     void OnTriggerStay2D(Collider2D Coll)
    {
        // Repeats the entry logic while overlapping, so a monster that was busy when a squad
        // entered picks it up once Fight is cleared.
        if(Coll.gameObject.tag == "Squade" && Coll.gameObject.GetComponent<GP_Squade_Scripts>().NameGroup != "О-Сознание" & Coll.gameObject.GetComponent<GP_Squade_Scripts>().NameGroup != "Монолит" & Coll.gameObject.GetComponent<GP_Squade_Scripts>().NameGroup != "Зомбированные" && !Fight)
        {
            AttackTarget = Coll.gameObject;
            Fight = true;
            Move = false;

            if(AttackTarget.GetComponent<GP_Squade_Scripts>().MyTargetAttack == null)
            {
                AttackTarget.GetComponent<GP_Squade_Scripts>().MyTargetAttack = gameObject;
                AttackTarget.GetComponent<GP_Squade_Scripts>().Fight();
            }
            else
            if(AttackTarget.GetComponent<GP_Squade_Scripts>().MyTargetAttack.tag == "MonsterSpawner")
            {
                AttackTarget.GetComponent<GP_Squade_Scripts>().MyTargetAttack =  gameObject;
                AttackTarget.GetComponent<GP_Squade_Scripts>().Fight();
            }
        }
    }


    //Дествия после удаления
    void OnDestroy()
    {
        //Если есть спавнер уменьшаем счётчик монстров
        if(GameObject.FindWithTag("MonsterSpawner") != null)
        GameObject.FindWithTag("MonsterSpawner").gameObject.GetComponent<GP_MosterSpawner_Scripts>().NowKol --;

        //Если есть цель отключаем
        if(AttackTarget != null)
        {
            // A gun being attacked stops its Attack state when this monster disappears.
            if(AttackTarget.tag == "Gun")
            {
                AttackTarget.GetComponent<GP_Gun_Scripts>().Attack = false;
            }
            
            if(AttackTarget.tag == "Squade" && AttackTarget != null)
            {
                // The group object is found by the squad's NameGroup; the credit is given whenever
                // the monster is destroyed while targeting a squad.
                GameObject NowGroup = GameObject.Find(AttackTarget.GetComponent<GP_Squade_Scripts>().NameGroup);
                NowGroup.GetComponent<GP_Group_Scripts>().KillMonster ++;
                // Each monster adds 30 Exp, and Check_Expirence is then called to re-evaluate the
                // group.
                NowGroup.GetComponent<GP_Group_Scripts>().Exp += 30;
                NowGroup.GetComponent<GP_Group_Scripts>().Check_Expirence();
            }


        }
    }

    //Информация о монстре при нажатии
    public void Down()
    {
        // Each press raises touches and refreshes the sliders and name before the Open animation;
        // Up closes it.
        touches ++;
        HpSlider.value = Health;
        HpSlider.maxValue = OldHealth;
        DamageSlider.value = Damage;
        NameMonster_t.text =string.Empty + NameMonster;


        GetComponent<Animator>().SetBool("Open", true);
    }
    public void Up()
    {
        GetComponent<Animator>().SetBool("Open", false);
    }
    public void Drag()
    {
        // A drag resets touches so it never counts toward the double press.
        touches = 0;
        HpSlider.value = Health;
        DamageSlider.value = Damage;
    }
    public void Click()
    {
        // Example: two Down presses with no Drag give touches 2, so Click opens the monster panel
        // and resets the count.
        if (touches > 1)
        {
            touches = 0;
            // SquadeInformer is set before PaneMonsterOpen so the panel shows this monster.
            MS.GetComponent<Main_Scripts>().LeftPanel.GetComponent<GP_LeftInfoPanel_Scripts>().SquadeInformer = gameObject;
            MS.GetComponent<Main_Scripts>().LeftPanel.GetComponent<GP_LeftInfoPanel_Scripts>().PaneMonsterOpen();
        }
    }

}
