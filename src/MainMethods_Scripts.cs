/*
 * Static helpers shared by gameplay code: a random quest generator, a squad name builder,
 * PlayerPrefs flag checks, and many sound players. Each sound player picks a random clip from the
 * arrays on Loader.Voice or Loader.itmc and plays it on a Loader.msc audio source. The mutant and
 * squad voice players share one timestamp, Loader.msc.LastTimeSays, so a line played by any of
 * them mutes the others until its cooldown passes, while spawn and capture lines bypass it.
 */
using UnityEngine;

public class MainMethods_Scripts
{
    //Генератор квестов

    public static Task_Svcls GetNewTask(int QuesterId = 0)
    {
        Task_Svcls tskret = new Task_Svcls();

        int tsktype;

        tsktype = UnityEngine.Random.Range(0, 2);

        int needitemid = 999;
        string needitemtag = "Null";
        int needitemcount = 1;
        int Price_Money = 1000;

        switch (tsktype)
        {
            case 0:
                // Integer Random.Range excludes the upper bound, so equipment ids run from 15 to
                // 27 and counts from 5 to 14; with a price of 100 and a count of 10 the reward is
                // 1000.
                needitemid = UnityEngine.Random.Range(15, 28);
                needitemtag = "Equip";
                needitemcount = UnityEngine.Random.Range(5, 15);
                Price_Money = Loader.itmc.all_equip[needitemid].Price * needitemcount;
                break;
            case 1:
                needitemid = UnityEngine.Random.Range(0, Loader.itmc.all_artifact.Count);
                needitemtag = "Art";
                // Artifact quests ask for 1 to 4 items and add a flat 2500, so an artifact priced
                // 300 wanted twice pays 3100.
                needitemcount = UnityEngine.Random.Range(1, 5);
                Price_Money = 2500 + Loader.itmc.all_artifact[needitemid].Price * needitemcount;
                break;
            case 2:
                needitemid = UnityEngine.Random.Range(0, Loader.itmc.all_artifact.Count);
                needitemtag = "Art";
                needitemcount = UnityEngine.Random.Range(1, 5);
                Price_Money = 2500 + Loader.itmc.all_artifact[needitemid].Price * needitemcount;
                break;
        }

        tskret.clsTask = tsktype;
        tskret.CountNeedItem = needitemcount;
        tskret.IdNeedItem = needitemid;
        tskret.MoneyReward = Price_Money;
        tskret.NpcReturnId = QuesterId;
        tskret.TagNeedItem = needitemtag;

        return tskret;
    }

    /// <summary>
    /// Builds a squad label from a localized prefix, a random callsign from the array and a number
    /// from 10 to 99, such as the prefix followed by "Echo 42".
    /// </summary>
    public static string get_squade_name()
    {
        string[] nameSqArr = {
            "Alfa",
            "Bravo",
            "Delta",
            "Echo",
            "Fox",
            "Delta"
        };

        string sqname = "";

        sqname = sqname + Loader.lngc.EventsText[6] + " " + nameSqArr[UnityEngine.Random.Range(0, nameSqArr.Length)] + " " + UnityEngine.Random.Range(10, 100);

        return sqname;

    }
    
    public static void BlowMessageComes(int idPhase = 0)
    {
        int secId = Loader.lngc.IdSector;
        int newsecid = idPhase;
        int fasecid = 0;

        // Maps the current sector to a clip index: sectors 7 to 12 give 2, sectors above 12 give
        // 1, and the rest give 0, so each BlowMes array needs at least three clips.
        if (secId > 6)
        {
            fasecid = 1;
            if (secId < 13)
            {
                fasecid = 2;
            }
        }

        AudioClip newac = null;

        switch (idPhase)
        {
            case 0:

                newac = Loader.Voice.BlowMes_Phase_1[fasecid];

                break;
            case 1:

                newac = Loader.Voice.BlowMes_Phase_2[fasecid];

                break;
            case 2:

                newac = Loader.Voice.BlowMes_Phase_3[fasecid];

                break;
        }


        Loader.msc.AS_Replic.PlayOneShot(newac);



    }


    //Проверка

    public static bool check_fo_wchv()
    {
        // Only the key's presence is checked; its stored value is ignored.
        return PlayerPrefs.HasKey("wchv");
    }

    public static bool check_fo_noads()
    {
        return PlayerPrefs.HasKey("noads");
    }
    //Проигрыватели

    public static void mp_Weapon_Shoot(AudioClip ShootClip)
    {
        if (UnityEngine.Random.Range(1, 2) == 2)
        {
            Loader.msc.AS_Fight.PlayOneShot(ShootClip);
        }

    }

    public static void Weapon_Shoot(AudioClip ShootClip)
    {
        // Range(1, 3) yields 1 or 2, so the shot sound plays on about half the calls.
        if (UnityEngine.Random.Range(1, 3) == 2)
        {
            Loader.msc.AS_Fight.PlayOneShot(ShootClip);
        }

    }

    public static void WeapondistanceShoot()
    {
        // Range(1, 6) yields 1 to 5, so a distant shot plays on about one call in five.
        if (UnityEngine.Random.Range(1, 6) == 2)
        {
            Loader.msc.AS_Fight.PlayOneShot(Loader.Voice.ShootDistanceArray[UnityEngine.Random.Range(0, Loader.Voice.ShootDistanceArray.Length)]);
        }

    }

    public static void MutantAttack(int idMutant = 0)
    {
        // Five-second cooldown on the shared LastTimeSays; the timestamp is written before
        // playing, so a mutant sound also holds back squad voice lines.
        if (Loader.msc.LastTimeSays + 5.0f < Time.time)
        {
            Loader.msc.LastTimeSays = Time.time;

            Loader.msc.AS_Fight.PlayOneShot(Loader.itmc.array_all_mutant[idMutant].AttackSound[UnityEngine.Random.Range(0, Loader.itmc.array_all_mutant[idMutant].AttackSound.Length)]);
        }
    }

    public static void MutantDead(int idMutant = 0)
    {
        if (Loader.msc.LastTimeSays + 5.0f < Time.time)
        {
            Loader.msc.LastTimeSays = Time.time;
            Loader.msc.AS_Fight.PlayOneShot(Loader.itmc.array_all_mutant[idMutant].DeathSound[UnityEngine.Random.Range(0, Loader.itmc.array_all_mutant[idMutant].DeathSound.Length)]);
        }
    }

    public static void ambientPlay()
    {
        // The upper bound is excluded, so with TimScale 1 the values are 0 to 2 and an ambient
        // clip plays one time in three; a larger TimScale lowers the chance.
        if (UnityEngine.Random.Range(0, 2 + Loader.lngc.TimScale) == 2)
        {
            // DayStatus 2 selects the night set; every other value uses the day set.
            if (Loader.msc.DayStatus == 2)
            {
                Loader.msc.AS_Ambient.PlayOneShot(Loader.Voice.ambientNight[UnityEngine.Random.Range(0, Loader.Voice.ambientNight.Length)]);
            }
            else
            {
                Loader.msc.AS_Ambient.PlayOneShot(Loader.Voice.ambientDay[UnityEngine.Random.Range(0, Loader.Voice.ambientDay.Length)]);
            }
        }

        // Background music is handed on every call, whether or not an ambient clip played.
        Loader.msc.Play_Music_Background();
    }

    public static void Play_Squade_Attack(int IdGp)
    {
        if (Loader.msc.LastTimeSays + 5.0f < Time.time)
        {
            Loader.msc.LastTimeSays = Time.time;

            // IdGp indexes ArrayGroup_voice, so it must lie within that array.
            Loader.msc.AS_Replic.PlayOneShot(Loader.Voice.ArrayGroup_voice[IdGp].Attack[UnityEngine.Random.Range(0, Loader.Voice.ArrayGroup_voice[IdGp].Attack.Length)]);
        }
    }

    public static void Play_Squade_Death(int IdGp)
    {
        if (Loader.msc.LastTimeSays + 2.0f < Time.time)
        {
            Loader.msc.LastTimeSays = Time.time;

            Loader.msc.AS_Replic.PlayOneShot(Loader.Voice.ArrayGroup_voice[IdGp].Death[UnityEngine.Random.Range(0, Loader.Voice.ArrayGroup_voice[IdGp].Death.Length)]);
        }
    }

    //Level squad move

    public static void Play_Squade_Move(int IdGp)
    {
        if (Loader.msc.LastTimeSays + 10.0f < Time.time)
        {
            Loader.msc.LastTimeSays = Time.time;

            Loader.msc.AS_Replic.PlayOneShot(Loader.Voice.ArrayGroup_voice[IdGp].Move[UnityEngine.Random.Range(0, Loader.Voice.ArrayGroup_voice[IdGp].Move.Length)]);
        }
    }

    public static void Play_Squade_Spawn(int IdGp)
    {
        // Spawn and capture lines skip the cooldown and leave LastTimeSays untouched, so they can
        // overlap other lines.
        Loader.msc.AS_Replic.PlayOneShot(Loader.Voice.ArrayGroup_voice[IdGp].Spawn[UnityEngine.Random.Range(0, Loader.Voice.ArrayGroup_voice[IdGp].Spawn.Length)]);
    }

    public static void play_captire_complete(int IdGp)
    {
        Loader.msc.AS_Replic.PlayOneShot(Loader.Voice.ArrayGroup_voice[IdGp].CapturePoint[UnityEngine.Random.Range(0, Loader.Voice.ArrayGroup_voice[IdGp].CapturePoint.Length)]);
    }


}
