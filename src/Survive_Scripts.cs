/*
 * Runs survival mode as a loop of waves. Start_Wait_Wave snapshots the warriors, sets the wave's
 * difficulty, reward and monster count, and starts a countdown that Update displays. When it ends,
 * CreateWawe spawns the monsters in timed batches through CreatePartion and CreateMonster. Each
 * monster carries surviveMonster_Scripts, whose OnDestroy calls Check_Wave_Complete, which pays
 * every group and starts the next countdown once none are alive or left to spawn; checkSquades
 * ends the game when the player's group has no warriors left.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Survive_Scripts : MonoBehaviour {

    public Text t_timer,t_wave_newxt,t_wave_now, t_reward_next, t_monster_next;
    public int TimeToWait =30;
    public GameObject PrefabEndGame;
    public int ad_exp_fo_wave;
    public int added_for_count;

    public int hp_addded = 5;

    public int Wawe = 0,Reward4wave,CountPlayers;
    public int MonsterLive ,mt_Count , mt_min_Monster,mt_max_Monster, bonus_hp, bonus_armore , bonus_damage , LevelMutant , mt_MaxCount;
    
    private bool Wait;

    private Transform BasePlayer;
    private float TimeToRound = 30f,sec =1f;
    private int sectime;

    public AudioClip surStartReplic;
    public AudioClip In_Pda_alarm, wawe_comes;

    private GameObject[] AllWarriors;

    void Start() {
        ad_exp_fo_wave = 50;
        // added_for_count must be set before the level table is read because mt_MaxCount includes
        // it: two players add 6, so wave 1 allows 14 instead of 8. This first
        // Increase_Mutant_Level call uses Wawe as it stands; Start_Wait_Wave repeats it after Wawe
        // is set to 1.
        if (CountPlayers>1) { added_for_count = 3*CountPlayers; }
        Increase_Mutant_Level();
        PlayReplic(surStartReplic);
        Wawe = 1;
        Start_Wait_Wave();
    }
    public void PlayReplic(AudioClip Clip)
    {
        // The PDA alarm is started before the given clip on the same AudioSource.
        Loader.msc.AS_Replic.PlayOneShot(In_Pda_alarm);
        Loader.msc.AS_Replic.PlayOneShot(Clip);
    }
    public void CreateWawe()
    {
        Invoke("CreatePartion", 5);
    }
    /// <summary>
    /// Spawns the remaining count in batches, halving the batch while more than 11 are left: with
    /// 20 left, 10 spawn now and 10 on the next call, which comes 4 or 5 seconds later because int
    /// Range excludes 6.
    /// </summary>
    void CreatePartion()
    {
        int parts = mt_Count;
        if (parts > 11)
        {
            parts /= 2;
        }
        mt_Count -= parts;

        for (int p = parts; p > 0; p--)
        {
            // Monster ids run from mt_min_Monster up to but excluding mt_max_Monster.
            CreateMonster(UnityEngine.Random.Range(mt_min_Monster, mt_max_Monster));
        }
        if (mt_Count > 0)
        {
            Invoke("CreatePartion", UnityEngine.Random.Range(4, 6));
        }
    }
    /// <summary>
    /// Only the listed wave numbers change difficulty; waves in between keep the values from the
    /// last listed wave. From wave 25 on, mt_max_Monster stays at the full mutant array length set
    /// at wave 20.
    /// </summary>
    void Increase_Mutant_Level()
    {
        switch (Wawe)
        {
            case 1:
                LevelMutant = 1;
                bonus_armore = 15;
                bonus_damage = 15;
                mt_min_Monster = 0; mt_max_Monster = 3;
                mt_MaxCount = 8 + added_for_count;
                ad_exp_fo_wave = 150;
                break;
            case 5:
                LevelMutant = 2;
                bonus_armore = 25;
                bonus_damage = 25;
                mt_min_Monster = 1; mt_max_Monster = 6;
                mt_MaxCount = 15+added_for_count;
                ad_exp_fo_wave = 145;
                break;
            case 10:
                LevelMutant = 3;
                bonus_armore = 30;
                bonus_damage = 55;
                mt_min_Monster = 2; mt_max_Monster = 10;
                mt_MaxCount = 20+ added_for_count;
                ad_exp_fo_wave = 125;
                Loader.msc.Repost_Achivment("ACHIEVEMENT_ID_WAVE_10");
                break;
            case 15:
                LevelMutant = 4;
                bonus_armore = 42;
                bonus_damage = 75;
                mt_min_Monster = 2; mt_max_Monster = 13;
                ad_exp_fo_wave = 115;
                mt_MaxCount = 25 + added_for_count;
                break;
            case 20:
                LevelMutant = 5;
                bonus_armore = 55;
                bonus_damage = 100;
                bonus_hp = 250;
                mt_min_Monster = 2; mt_max_Monster = Loader.itmc.array_all_mutant.Length;
                mt_MaxCount = 30+ added_for_count;
                ad_exp_fo_wave = 100;
                Loader.msc.Repost_Achivment("ACHIEVEMENT_ID_WAVE_20");
                break;
            case 25:
                LevelMutant = 6;
                bonus_armore = 55;
                bonus_damage = 150;
                bonus_hp = 400; 
                mt_min_Monster = 5; ;
                ad_exp_fo_wave = 70;
                mt_MaxCount = 35 + added_for_count;
                break;
            case 30:
                LevelMutant = 7;
                bonus_armore = 55;
                bonus_damage = 150;
                mt_min_Monster = 7;
                bonus_hp = 550;
                mt_MaxCount = 40 + added_for_count;
                ad_exp_fo_wave = 60;
                Loader.msc.Repost_Achivment("ACHIEVEMENT_ID_WAVE_30");
                break;
            case 40:
                LevelMutant = 8;
                bonus_armore = 75;
                bonus_damage = 200;
                bonus_hp = 750;
                mt_min_Monster = 10;
                ad_exp_fo_wave = 50;
                mt_MaxCount = 30 + added_for_count;
                break;
            case 50:
                LevelMutant = 9;
                bonus_armore = 85;
                bonus_damage = 250;
                bonus_hp = 900;
                mt_min_Monster = 1;
                mt_MaxCount = 30+ added_for_count;
                Loader.msc.Repost_Achivment("ACHIEVEMENT_ID_WAVE_50");
                break;
            case 55:
                LevelMutant = 10;
                bonus_armore = 95;
                bonus_damage = 500;
                bonus_hp = 1000;
                mt_min_Monster = 1;
                mt_MaxCount = 30 + added_for_count;
                break;
        }
        // Recomputed on every call at 10 per wave: wave 7 gives 70, or 120 when up_muthunt is
        // above 25.
        hp_addded = 10* Wawe;
        if (Loader.msc.up_muthunt >25) { hp_addded += 50; }

    }
    void Start_Wait_Wave() {
        // This snapshot is what CreateMonster picks targets from for the whole coming wave;
        // warriors destroyed meanwhile test as null.
        AllWarriors = GameObject.FindGameObjectsWithTag("warrior");
        Increase_Mutant_Level();
        BasePlayer =Loader.msc.AllGC[Loader.lngc.IdGroup].transform;
        // Integer split between players, so CountPlayers has to be at least 1: wave 3 with two
        // players pays (2500 + 1500) / 2 = 2000 to each group.
        Reward4wave = (2500 + 500 * Wawe) / CountPlayers;
        TimeToRound = TimeToWait;
        Wait = true;
        MonsterLive = 0;
        t_wave_now.text = "" + Wawe;

        t_reward_next.text = Loader.lngc.EventsText[313]+" "+ Reward4wave+ " RUB";
        t_wave_newxt.text = (Loader.lngc.EventsText[93] + " <color=orange>" + Wawe + "</color>");

        t_reward_next.text = t_reward_next.text.ToUpper();
        t_wave_newxt.text = t_wave_newxt.text.ToUpper();

        // Int Range excludes the upper bound: with mt_MaxCount 8 the wave has 3 to 7 monsters.
        mt_Count= UnityEngine.Random.Range(mt_MaxCount - 5, mt_MaxCount);

        t_monster_next.text = "<color=grey>" + Loader.lngc.EventsText[327] + "</color> " + mt_Count+" (Ур. "+ LevelMutant+")";
        t_monster_next.text = t_monster_next.text.ToUpper();

    }
    void Update()
    {
        if (Wait)
        {

            TimeToRound -= Time.deltaTime;
            sec -= Time.deltaTime;
            // The label changes once a second and is clamped to 1..100, so it never shows 0 or a
            // negative number as the countdown finishes.
            if (sec <= 0) { sec = 1f;sectime = Mathf.FloorToInt(TimeToRound);
                sectime = Mathf.Clamp(sectime, 1, 100);
                t_timer.text = "" + sectime; }

            if (TimeToRound <= 0 )
            {
                // Clearing Wait first keeps this branch from running again; the first monsters
                // come 5 seconds later through CreateWawe.
                Wait = false;
                this.gameObject.GetComponent<Animator>().SetTrigger("Close");
                CreateWawe();
                Loader.msc.AS_Interface.PlayOneShot(wawe_comes);
            }
        }
    
    }
    public void checkSquades()
    {
        if (Loader.msc.MGC.GetComponent<Groups_Scripts>().WarriorInSector < 1)
        {
            endGame();
        }

    }
    public void endGame()
    {
        Loader.lngc.Pause();
        GameObject endGame = Instantiate(PrefabEndGame) as GameObject;
        endGame.gameObject.GetComponent<FastGame_EndPfb_Spripts>().t_title_endgame.text = "" + Loader.lngc.EventsText[94];
        endGame.gameObject.GetComponent<FastGame_EndPfb_Spripts>().t_title_endgame.text = endGame.gameObject.GetComponent<FastGame_EndPfb_Spripts>().t_title_endgame.text.ToUpper();
        // Only completed waves pay, 500 each, halved for more than one player: dying on wave 4
        // gives 1500, or 750 with company.
        int reward4player = 500 * (Wawe - 1);
        if (CountPlayers > 1)
        {
            reward4player /= 2;
        }
        endGame.gameObject.GetComponent<FastGame_EndPfb_Spripts>().t_resinfo.text = Loader.lngc.EventsText[95] + " " + (Wawe - 1) + "";
        endGame.gameObject.GetComponent<FastGame_EndPfb_Spripts>().t_resinfo.text = endGame.gameObject.GetComponent<FastGame_EndPfb_Spripts>().t_resinfo.text.ToUpper();
        endGame.gameObject.GetComponent<FastGame_EndPfb_Spripts>().AddBaks = reward4player;
        endGame.gameObject.GetComponent<FastGame_EndPfb_Spripts>().Rstart();
    }
    /// <summary>
    /// Called once per destroyed mutant. When none are left alive or waiting to spawn, every group
    /// gets the wave money and experience, and the next countdown starts.
    /// </summary>
    public void Check_Wave_Complete() {
        // Both counters must be spent, so killing an early batch while later batches are still
        // waiting does not end the wave.
        MonsterLive-=1;
        if (MonsterLive <= 0 && mt_Count <= 0)
        {
            // Every group in AllGC gets the full reward and experience, not only the player's.
            for (int g = 0; g < Loader.msc.AllGC.Length; g++)
            {
                Loader.msc.AddMoney(Reward4wave, g);
                Loader.msc.AddExp(ad_exp_fo_wave, g);
            }

            Wawe += 1;
            Start_Wait_Wave();
            this.gameObject.GetComponent<Animator>().SetTrigger("Open");
        }
       
    }
    public void CreateMonster(int MonsterId = 0) {

        Transform MoveTarget=null;
        
        // A random warrior from the snapshot is the target; if it is destroyed the first surviving
        // entry is used, and with none left the monster heads for the player group's base
        // location.
        int rndWm = UnityEngine.Random.Range(0, AllWarriors.Length);

        if(!AllWarriors[rndWm]){
            for (int r = 0; r < AllWarriors.Length; r++)
            {
                if (AllWarriors[r])
                {
                    MoveTarget = AllWarriors[r].transform;
                    break;
                }
            }

        }else{ MoveTarget = AllWarriors[rndWm].transform; }
        if (MoveTarget == null) {
            MoveTarget = Loader.msc.MGC.GetComponent<Groups_Scripts>().BaseLocal.transform;

        }
        GameObject NewMonster = Instantiate(Loader.msc.MonsterPrefab) as GameObject;
        NewMonster.transform.SetParent(Loader.msc.m_mutant_cnt.gameObject.transform);
        NewMonster.transform.rotation = new Quaternion(0, 0, 0, 0);
        NewMonster.transform.localScale = new Vector3(1, 1, 1);
        // Spawns at height 420 in the monster container, at a random horizontal offset from -400
        // to 399.
        NewMonster.GetComponent<RectTransform>().anchoredPosition3D = new Vector2(UnityEngine.Random.Range(-400,400), 420);
        
        // This component ties the monster's destruction back to Check_Wave_Complete, and
        // MonsterLive is raised at the end to match.
        NewMonster.AddComponent<surviveMonster_Scripts>().MainsurOnject = this.gameObject;
        NewMonster.GetComponent<Monster_Scripts>().IdMonster = MonsterId;

        NewMonster.GetComponent<Monster_Scripts>().MovePosition = MoveTarget.position;
        NewMonster.GetComponent<Monster_Scripts>().TargetMove = MoveTarget;

        // The bonuses are written after Activate: Damage and Armore are replaced outright, while
        // bonus_hp is added to the existing Health.
        NewMonster.GetComponent<Monster_Scripts>().Activate();
        NewMonster.GetComponent<Monster_Scripts>().Damage = bonus_damage;
        NewMonster.GetComponent<Monster_Scripts>().Armore = bonus_armore;
        NewMonster.GetComponent<Monster_Scripts>().Health += bonus_hp;
        MonsterLive++;
    }

    public void Press_SkipTime() {
        // Skipping is ignored with 2 seconds or less left; otherwise the next Update starts the
        // wave.
        if (TimeToRound > 2)
        {
            TimeToRound = 0;
        }
    }
}
