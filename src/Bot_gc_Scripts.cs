/*
 * Runs a computer-controlled group by training squads at the group's base and sending them out.
 * Training continues while the sector has room, and each squad's combined price is charged once a
 * delay equal to its summed training time has passed. retGetFreeLowdistLocal sends each new squad
 * to the nearest location that is either uncaptured or held by a group this one fights. The
 * creating flag links call_create_new_squade to the Invoke-driven create_new_squade, so only one
 * squad trains at a time, and each finished squad triggers the next check. Other callers can call
 * reinforcements to the base or send one of the group's squads elsewhere.
 */
using UnityEngine;

public class Bot_gc_Scripts : MonoBehaviour 
{
    public int Idcharacter;

    Transform LastBase;

    public int IdMyGroup;
    public int SquadeOnDefence;

    public int sq_on_base_now;
	public int[] array_low_distanc_local;

	int LoacalInSector;

	/// <summary>
	/// Copied once in Start; a value of 2 adds a third help request in call_help_squade_to_base.
	/// </summary>
	int difficult=1;

    int price_all_squade;

    float time_all_squade;

	Groups_Scripts MyGc;

	public void Start () 
	{
		MyGc=GetComponent<Groups_Scripts>();
		IdMyGroup=MyGc.IdGroup;

		LoacalInSector=Loader.lngc.LocalsArray.Length;

		difficult=Loader.msc.difficulty;

        // Idcharacter 0 and 2 give 1, and 1 gives 100; any other value leaves SquadeOnDefence at
        // 0.
        switch (Idcharacter)
        {
            case 0:
                SquadeOnDefence = 1;
                break;
            case 1:
                SquadeOnDefence = 100;
                break;
            case 2:
                SquadeOnDefence = 1;
                break;
        }

        // LastBase is captured only here, so call_help_squade_to_base keeps using this first base.
        // If there is no base at start, LastBase stays null.
        if (MyGc.BaseLocal)
        {
            LastBase = MyGc.BaseLocal.transform;
        }

		check_group_to_new_warriors();
    }

    public void check_group_to_new_warriors()
    {
        // Both operands are evaluated with non-short-circuit &. The creating flag stops a second
        // squad from being queued while one is still training.
        if (MyGc.BaseLocal & !creating)
        {
            MyGc.RefrshMaxMy();

            int can_create_warr = MyGc.MaxWarriorInSector - MyGc.WarriorInSector;

            // At least two free slots are needed: with MaxWarriorInSector 10 and WarriorInSector
            // 9, can_create_warr is 1 and nothing is trained.
            if (can_create_warr > 1)
            {
                call_create_new_squade();
            }
        }

    }

    int[] WarriorsNewSq;

    bool creating = false;

    private void call_create_new_squade()
    {
        if (!creating)
        {
            int lv_gr = MyGc.LevelGroup;

            int add1 = MyGc.money;

            int gr = 0;
            int mrla = 0;

            // With a 50% chance the fourth slot becomes 999, the empty marker that pricing skips,
            // giving a three-member squad at low levels; gr stays 0 on both paths.
            if (UnityEngine.Random.value > 0.5f)
            {
                gr = 0; mrla = 999;
            }

            WarriorsNewSq = new int[] { 0, 0, gr, mrla };

            // Integer Random.Range excludes its upper bound, so Range(2,3) is always 2 and
            // Range(0,1) always 0. For example, level 12 yields {3,3,2,2} and level 6 yields
            // {2,1,0 or 1,0}; levels 2 and below keep the default array.
            if (MyGc.LevelGroup > 11)
            {
                WarriorsNewSq = new int[] { 3, 3, UnityEngine.Random.Range(2, 3), UnityEngine.Random.Range(2, 3) };
            }
            else if (MyGc.LevelGroup > 7)
            {
                WarriorsNewSq = new int[] { 3, UnityEngine.Random.Range(2, 3), UnityEngine.Random.Range(1, 3), gr };
            }
            else if (MyGc.LevelGroup > 5)
            {
                WarriorsNewSq = new int[] { 2, UnityEngine.Random.Range(1, 2), UnityEngine.Random.Range(0, 2), UnityEngine.Random.Range(0, 1) };
            }
            else if (MyGc.LevelGroup > 2)
            {
                WarriorsNewSq = new int[] { UnityEngine.Random.Range(0, 1), UnityEngine.Random.Range(0, 1), 1, UnityEngine.Random.Range(0, 1) };
            }

            price_all_squade = 0;

            for (int i = 0; i < WarriorsNewSq.Length; i++)
            {
                if (WarriorsNewSq[i] != 999)
                {
                    // Each non-999 entry is an index into MyGc.ArrayWarrior. time_all_squade keeps
                    // adding here and is zeroed only in create_new_squade.
                    price_all_squade += MyGc.ArrayWarrior[WarriorsNewSq[i]].PriceWarrior;
                    time_all_squade += MyGc.ArrayWarrior[WarriorsNewSq[i]].time_to_training;
                }
            }

            int add2 = MyGc.money - price_all_squade;

            // The allowed shortfall grows with level. At level 4 the limit is -4500, so money 1000
            // against a price of 5000 (add2 = -4000) still starts training.
            if (add2 > -2500 - (500 * MyGc.LevelGroup))
            {
                creating = true;
                Invoke("create_new_squade", time_all_squade);
            }
        }
    }

    void create_new_squade()
    {
        // If the base was lost while training, the squad is not made and creating is cleared, so
        // training can start again once a base is regained.
        if (MyGc.BaseLocal)
        {
            time_all_squade = 0;

            // The price is taken when training ends, and the result is clamped to 0..1000000, so a
            // shortfall allowed earlier ends at 0 rather than as debt.
            MyGc.money = Mathf.Clamp(MyGc.money -= price_all_squade, 0, 1000000);

            price_all_squade = 0;

            var PoostG = MyGc.BaseLocal.GetComponent<RectTransform>().anchoredPosition;

            Vector3 PosBase = MyGc.BaseLocal.transform.position;

            CreaterSqClass newsq = new CreaterSqClass();

            newsq.Warrior_Array_idsrank = WarriorsNewSq;

            newsq.NameSq = MainMethods_Scripts.get_squade_name();

            GameObject newSquade = Loader.msc.create_new_squade(newsq, IdMyGroup, PoostG, PosBase);

            Squade_go_to_zone(newSquade);

            creating = false;

            // Re-checking chains the next squad, so training repeats until the sector is full or
            // money falls below the allowance.
            check_group_to_new_warriors();
        }
        else
        {
            time_all_squade = 0;
            creating = false;
        }
    }

	public void Squade_go_to_zone(GameObject Squade)
	{
		// Groups with Idcharacter 1 leave new squads at the base.
		if(Idcharacter!=1)
		{
			int NewLocal=retGetFreeLowdistLocal();
			
			if(NewLocal!=999)
			{
				// A random offset of up to 0.2 on x and z keeps squads sent to the same location
				// from stacking on one point.
				Squade.GetComponent<Squade_Scripts>().SquadeMoveStart(Loader.lngc.LocalsArray[NewLocal].transform.position+new Vector3(Random.Range(-0.2f,0.2f),0,Random.Range(-0.2f,0.2f)));
			}
		}
	}

	//ВОЗВРАЩАЕМ ЛОКАИ С НАИМЕНЬШМ РАЗТОЯНИЕМ ДО БАЗЫ
	public int retGetFreeLowdistLocal()
	{
		// Ids counts the candidates packed at the front of the list; the remaining slots keep the
		// 999 marker.
		int Ids=0;

		array_low_distanc_local=null;

		array_low_distanc_local=new int[Loader.lngc.LocalsArray.Length];

		for(int i=0;i<array_low_distanc_local.Length;i++)
			array_low_distanc_local[i]=999;

		for(int i=0;i<Loader.lngc.LocalsArray.Length;i++) 
        {
			Local_Scripts LsClass = Loader.lngc.LocalsArray[i].GetComponent<Local_Scripts>();

			//ЕСЛИ ЛОКАЦИЯ СВОБОДНА, ЗАНОСИМ ЕЕ В СПИСОК
			if(LsClass.IdGpCapture == 999) 
            {
                // The stored LocalId later indexes LocalsArray, so each location's LocalId must
                // equal its index there.
                array_low_distanc_local[Ids] = LsClass.LocalId;
                Ids++;
			} 
				//ЕСЛИ НЕТ ТО ПРОВЕРЯМ - ГРУППА С КОТОРОЙ В ВОЙНЕ, ЕСЛИ В ВОЙНЕ, ТО ТОЖЕ ДОБАВЛЯЕМ В СПИСОК
			else if(Loader.msc.checkFight(LsClass.IdGpCapture,IdMyGroup))
			{
                array_low_distanc_local[Ids] = LsClass.LocalId;
                Ids++;
			}
		}

        //Выбираем самую близжу локацию для отправки
        float DistanceLow=9999;
		// If the group has no base, 0 is returned; if the own base is the only candidate, the
		// base's id is returned.
		int LocalSelected=0;

		if(MyGc.BaseLocal)
		{
			LocalSelected=MyGc.BaseLocal.GetComponent<Local_Scripts>().LocalId;
		
            for (int i = 0; i < array_low_distanc_local.Length; i++)
            {
                if (array_low_distanc_local[i] != 999)
                {
                    float dist = Loader.msc.ReturnDistance(GetComponent<Groups_Scripts>().BaseLocal.transform, Loader.lngc.LocalsArray[array_low_distanc_local[i]].transform);
                    if (dist < DistanceLow) 
                        if(array_low_distanc_local[i] != MyGc.BaseLocal.GetComponent<Local_Scripts>().LocalId)
                        {
                            LocalSelected = array_low_distanc_local[i];
                            DistanceLow = dist;
                        }
                }
            }
		}

        return LocalSelected;
    }

    //Вызвать помощь на базу, если нападение
    public void call_help_squade_to_base()
    {
        // Uses the base recorded in Start, or else the target retGetFreeLowdistLocal picks.
        Transform ToPos = LastBase;

        if (ToPos == null)
        {
            ToPos = Loader.lngc.LocalsArray[retGetFreeLowdistLocal()].transform;
        }

        // Two help requests are always sent, and difficulty 2 adds a third.
        Loader.msc.bot_call_help_to_base(IdMyGroup, ToPos);
        Loader.msc.bot_call_help_to_base(IdMyGroup, ToPos);

        if (difficult == 2)
        {
            Loader.msc.bot_call_help_to_base(IdMyGroup, ToPos);
        }
    }

    GameObject Last_call_sq;

    /// <summary>
    /// Rotates through the group's squads by choosing the first one found that differs from the
    /// previous pick. If the group's only squad was also the last one called, none moves.
    /// </summary>
    public void sq_to_recoll(Transform loc)
    {
        var squds = GameObject.FindGameObjectsWithTag("squade");

        GameObject sqv = null;

        for (int i = 0; i < squds.Length; i++)
        {
            if (squds[i].GetComponent<Squade_Scripts>().GroupId == IdMyGroup)
            {
                if (Last_call_sq)
                {
                    if (Last_call_sq != squds[i])
                    {
                        sqv = squds[i];
                        Last_call_sq = sqv;
                        break;
                    }
                }
                else
                {
                    sqv = squds[i];
                    Last_call_sq = sqv;
                    break;
                }
            }
        }

        if (sqv)
        {
            sqv.GetComponent<Squade_Scripts>().SquadeMoveStart(loc.transform.position + new Vector3(Random.Range(-0.2f, 0.2f), 0, Random.Range(-0.2f, 0.2f)));
        }
    }

}
