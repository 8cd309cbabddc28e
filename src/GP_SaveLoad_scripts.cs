/*
 * Restores a saved campaign into the running scene and writes the scene back to disk. Start finds
 * the SCM and MS objects and calls Load_Game, then LoadDDestroy, which ends with Save_Game.
 * Load_Game reads a List<PProfile_Class> from a per-group file and makes its last entry
 * PProfile_Class.current. It then builds the chosen map with its locals, guns and squads, and
 * pushes group, unit, artifact and mission values into their components. Save_Game reads the same
 * objects back into PProfile_Class.current by tag and by the same indexes, then rewrites the file.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
public class GP_SaveLoad_scripts : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance shares it; Load_Game replaces it with the file contents and
    /// Save_Game appends to it before serializing the whole list.
    /// </summary>
    public static List<PProfile_Class> savedGames = new List<PProfile_Class>();
    /// <summary>
    /// Relative file name with a leading slash, appended to Application.persistentDataPath; rebuilt
    /// from the "Group" PlayerPrefs key on every load and save.
    /// </summary>
    public string path;
    /// <summary>
    /// Name of the map prefab to instantiate; it also selects the Ar_ClassMap slot that Save_Game
    /// writes.
    /// </summary>
    public string NameMapLoad;
    /// <summary>
    /// Found by name in Start; Load_Game and Save_Game both read components from it, so Start must
    /// run before either.
    /// </summary>
    private GameObject MS;
    private GameObject MyGroupClass;
    private GameObject SCM;
    public GameObject PrefabSquade;
    public GameObject gunPrefab;
    /// <summary>
    /// Each entry carries a GP_Group_Scripts whose Identider is the index into
    /// PProfile_Class.current.Array_Group, on both load and save.
    /// </summary>
    public GameObject[] ArrayClasses;
    /// <summary>
    /// Index i here pairs with Ar_ClassMap[i] in the profile; Load_Game's allmap is this array's
    /// length.
    /// </summary>
    public GameObject[] Ar_Map_Prefab;
    /// <summary>
    /// Each entry's GP_Unit_Class_Scripts.Index_Class selects its Array_Unit slot in the profile.
    /// </summary>
    public GameObject[] ArrayUnit;
    /// <summary>
    /// When non-empty at save time, it becomes the map loaded next, after the current map's state
    /// has been stored.
    /// </summary>
    public string trooperlocal;

    public GameObject PrefabSmallMessage;
    public Sprite IconSave;

    /// <summary>
    /// Set on the formatter in Load_Game so deserialization resolves only types that IsSaveType
    /// accepts.
    /// </summary>
    private sealed class SaveFileBinder : SerializationBinder
    {
        /// <summary>
        /// Type.GetType returns null for a name it cannot resolve, and that case is rejected the
        /// same way as a type outside the allowed set, so Deserialize throws a
        /// SerializationException.
        /// </summary>
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            System.Type type = System.Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsSaveType(type))
                throw new SerializationException("Unexpected type in save file: " + typeName);
            return type;
        }

        /// <summary>
        /// Recurses through array element types and List&lt;&gt; arguments. For
        /// List&lt;PProfile_Class&gt;, it unwraps List&lt;&gt; and accepts because the element is
        /// in PProfile_Class's assembly. Dictionary&lt;string,int&gt; is rejected unless it shares
        /// that assembly, since it is neither an array, a List&lt;&gt;, a primitive, string nor
        /// decimal.
        /// </summary>
        private static bool IsSaveType(System.Type type)
        {
            if (type.IsArray) return IsSaveType(type.GetElementType());
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                return IsSaveType(type.GetGenericArguments()[0]);
            return type.IsPrimitive || type == typeof(string) || type == typeof(decimal)
                || type.Assembly == typeof(PProfile_Class).Assembly;
        }
    }

    /// <summary>
    /// Load_Game must come first: LoadDDestroy increments counters on groups and then saves, and
    /// both depend on the restored profile.
    /// </summary>
    void Start()
    {
        SCM = GameObject.Find("SCM");
        MS = GameObject.Find("MS");
        Load_Game();
        LoadDDestroy();

    }

    /// <summary>
    /// Moves squads tagged "DDestroy" into the regular squad set at the object named "Переход", and
    /// points the main camera at the first one. The loop retags each to "Squade" before the closing
    /// Save_Game, because Save_Game gathers squads by that tag. Without the retag, these squads
    /// would be left out of the file.
    /// </summary>
    void LoadDDestroy()
    {
        GameObject[] DDestroy = GameObject.FindGameObjectsWithTag("DDestroy");
        if (DDestroy.Length > 0)
        {
            // Only the first tagged object gets the camera; with none found, the camera is
            // untouched and the loop does nothing.
            Camera.main.GetComponent<CameraScroller>().ObjectLook = DDestroy[0].transform;
            Camera.main.GetComponent<CameraScroller>().Follow = true;
        }

        for (int i = 0; i < DDestroy.Length; i++)
        {
            DDestroy[i].tag = "Squade";
            DDestroy[i].gameObject.GetComponent<GP_Squade_Scripts>().Refresh();
            // The squad's NameGroup must match the name of a scene object carrying
            // GP_Group_Scripts, or GetComponent is reached on a null reference.
            GameObject OurGROup = GameObject.Find(DDestroy[i].gameObject.GetComponent<GP_Squade_Scripts>().NameGroup);
            OurGROup.GetComponent<GP_Group_Scripts>().SquadeOnMap += 1;
            DDestroy[i].transform.SetParent(GameObject.Find("NpcContainer").transform);
            DDestroy[i].transform.localScale = new Vector3(1f, 1f, 1f);
            DDestroy[i].transform.position = GameObject.Find("Переход").transform.position;
            DDestroy[i].gameObject.GetComponent<GP_Squade_Scripts>().ResetStat();
        }
        // Persists the scene even when no DDestroy objects were found.
        Save_Game();
    }

    /// <summary>
    /// Rebuilds the scene from the save file for the group stored under the "Group" PlayerPrefs
    /// key. Time.timeScale stays at 0 while objects are created and is set back to 1 at the end.
    /// With group "Alpha", the file read is persistentDataPath + "/WG241_Alpha.gd". FileMode.Open
    /// throws if that file does not exist, and nothing after that runs.
    /// </summary>
    public void Load_Game()
    {
        Time.timeScale = 0;
        string NameOurClass = PlayerPrefs.GetString("Group");
        MyGroupClass = GameObject.Find(NameOurClass);

        path = "/WG241_" + NameOurClass + ".gd";
        BinaryFormatter bf = new BinaryFormatter();
        // Without this binder, the file could name any type for the formatter to build.
        bf.Binder = new SaveFileBinder();
        FileStream file = File.Open(Application.persistentDataPath + path, FileMode.Open);
        savedGames = (List<PProfile_Class>)bf.Deserialize(file);
        file.Close();
        // The loop leaves the last list entry as current. That is the entry Save_Game appends
        // before writing, so the most recent save wins.
        foreach (var thissave in savedGames) PProfile_Class.current = thissave;
        NameMapLoad = PProfile_Class.current.NameLocalLoad;
        // A profile with SaveStatus 0 is written back at once; Save_Game sets SaveStatus to 1, so
        // this branch runs only while the stored value is still 0.
        if (PProfile_Class.current.SaveStatus == 0) Save_Game();

        // Marks the player's own group as not bot-controlled.
        MyGroupClass.GetComponent<GP_Group_Scripts>().Bot = false;
        MyGroupClass.GetComponent<GP_Group_Scripts>().BotActive = false;

        MS.GetComponent<Main_Scripts>().text_NameGroupThis = NameOurClass;


        MS.GetComponent<Main_Scripts>().skillLevel = PProfile_Class.current.Skill;
        MS.GetComponent<Main_Scripts>().surgesLifes = PProfile_Class.current.blowsLife;
        MS.GetComponent<Main_Scripts>().AllartGet = PProfile_Class.current.AllArtGet;
        MS.GetComponent<Main_Scripts>().mapcontrol = PProfile_Class.current.mapcontrol;
        MS.GetComponent<Main_Scripts>().MyIdentifer = MyGroupClass.GetComponent<GP_Group_Scripts>().Identider;
        MS.GetComponent<Main_Scripts>().BlowTime = PProfile_Class.current.ToSurge;
        MS.GetComponent<Main_Scripts>().allmap = Ar_Map_Prefab.Length;


        // Instantiates every map prefab whose name equals NameMapLoad, under MapContainer with
        // unit scale.
        for (int i = 0; i < Ar_Map_Prefab.Length; i++)
        {
            if (Ar_Map_Prefab[i].name == NameMapLoad)
            {
                GameObject instanceMap = Instantiate(Ar_Map_Prefab[i].gameObject, transform.position, Quaternion.identity) as GameObject;
                instanceMap.transform.SetParent(GameObject.Find("MapContainer").transform);
                instanceMap.transform.localScale = new Vector3(1f, 1f, 1f);
            }
        }

        // Collected after the map is instantiated, so the new map's objects tagged "Local" are
        // included.
        MS.GetComponent<Main_Scripts>().Local = GameObject.FindGameObjectsWithTag("Local");

        // Ar_ClassMap is indexed in step with Ar_Map_Prefab, so the profile needs at least as many
        // map entries as there are prefabs.
        for (int i = 0; i < Ar_Map_Prefab.Length; i++)
        {
            if (PProfile_Class.current.Ar_ClassMap[i].NameMap == NameMapLoad)
            {
                for (int j = 0; j < PProfile_Class.current.Ar_ClassMap[i].Array_Local.Length; j++)
                {
                    // Locals are matched by object name; a saved name with no scene object is
                    // skipped.
                    if (GameObject.Find(PProfile_Class.current.Ar_ClassMap[i].Array_Local[j].NameLocal) != null)
                    {
                        GameObject OurLocal =
                                GameObject.Find(PProfile_Class.current.Ar_ClassMap[i].Array_Local[j].NameLocal);

                        OurLocal.GetComponent<GP_Local_Scripts>().LocalGroupZahvatchik = PProfile_Class.current.Ar_ClassMap[i].Array_Local[j].NameGroupZahvat;
                        OurLocal.GetComponent<GP_Local_Scripts>().ArtefactHave = PProfile_Class.current.Ar_ClassMap[i].Array_Local[j].KolArtatAnom;

                        // Any owner other than the literal "Нейтралы" marks the local as captured,
                        // sets its base group and, for an anomaly local, raises the owning group's
                        // ZahvatAnomalies by one.
                        if (OurLocal.GetComponent<GP_Local_Scripts>().LocalGroupZahvatchik != "Нейтралы")
                        {
                            OurLocal.GetComponent<GP_Local_Scripts>().Zahvachenno = true;


                            OurLocal.GetComponent<GP_Local_Scripts>().BaseGroup = PProfile_Class.current.Ar_ClassMap[i].Array_Local[j].NameBaseGroup;
                            GameObject ZahvLocalClass = GameObject.Find(OurLocal.GetComponent<GP_Local_Scripts>().LocalGroupZahvatchik);

                            if (OurLocal.GetComponent<GP_Local_Scripts>().Anomalies) ZahvLocalClass.GetComponent<GP_Group_Scripts>().ZahvatAnomalies += 1;
                        }
                        OurLocal.GetComponent<GP_Local_Scripts>().Refresh();

                    }
                }

                //Guns
                for (int j = 0; j < PProfile_Class.current.Ar_ClassMap[i].KolGun; j++)
                {
                    // An empty GunGroup marks an unused slot.
                    if (PProfile_Class.current.Ar_ClassMap[i].Ar_ClassGun[j].GunGroup != string.Empty)
                    {
                        // Built as a Vector2, so the gun is placed at z = 0.
                        Vector2 GunPosition = new Vector2(PProfile_Class.current.Ar_ClassMap[i].Ar_ClassGun[j].PG_X, PProfile_Class.current.Ar_ClassMap[i].Ar_ClassGun[j].PG_Y);
                        GameObject instanceGun = Instantiate(gunPrefab, GunPosition, Quaternion.identity) as GameObject;
                        instanceGun.transform.SetParent(GameObject.Find("OthContainer").transform);
                        instanceGun.transform.localScale = new Vector3(1f, 1f, 1f);


                        instanceGun.GetComponent<GP_Gun_Scripts>().GunAttack = PProfile_Class.current.Ar_ClassMap[i].Ar_ClassGun[j].AttackGun;
                        instanceGun.GetComponent<GP_Gun_Scripts>().GunGroup = PProfile_Class.current.Ar_ClassMap[i].Ar_ClassGun[j].GunGroup;
                        instanceGun.GetComponent<GP_Gun_Scripts>().OldHeal = PProfile_Class.current.Ar_ClassMap[i].Ar_ClassGun[j].HalthOld;
                        instanceGun.GetComponent<GP_Gun_Scripts>().GunHealth = PProfile_Class.current.Ar_ClassMap[i].Ar_ClassGun[j].Health;
                    }
                }



                // KolSquade bounds this loop just as KolGun does for guns, and an empty
                // NameGroupSquade marks an unused slot.
                for (int j = 0; j < PProfile_Class.current.Ar_ClassMap[i].KolSquade; j++)
                {
                    if (PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].NameGroupSquade != string.Empty)
                    {
                        GameObject Squadeinstance = Instantiate(PrefabSquade,
                                                                    new Vector3(PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].X,
                                                                                 PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].Y,
                                                                                 PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].Z),
                                                                    Quaternion.identity) as GameObject;

                        // The squad stays inactive while its fields and warriors are filled in; it
                        // is activated only after the warrior loop and then refreshed.
                        Squadeinstance.SetActive(false);

                        Squadeinstance.transform.SetParent(GameObject.Find("NpcContainer").transform);
                        Squadeinstance.transform.localScale = new Vector3(1f, 1f, 1f);

                        Squadeinstance.GetComponent<GP_Squade_Scripts>().Actor = PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].Actor;
                        Squadeinstance.GetComponent<GP_Squade_Scripts>().NameGroup = PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].NameGroupSquade;
                        // The object is named "Squade_" plus its group name, e.g. "Squade_Alpha"
                        // for group "Alpha".
                        Squadeinstance.name = "Squade_" + Squadeinstance.GetComponent<GP_Squade_Scripts>().NameGroup;

                        Squadeinstance.GetComponent<GP_Squade_Scripts>().Attack = PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].Attack;
                        Squadeinstance.GetComponent<GP_Squade_Scripts>().NameSquade = PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].NameSquade;
                        Squadeinstance.GetComponent<GP_Squade_Scripts>().Health = PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].Health;
                        Squadeinstance.GetComponent<GP_Squade_Scripts>().Armore = PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].Armore;
                        Squadeinstance.GetComponent<GP_Squade_Scripts>().MedKitSquade = PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].medkit_r;
                        Squadeinstance.GetComponent<GP_Squade_Scripts>().MedKitSquade_Arm = PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].medkit_b;
                        Squadeinstance.GetComponent<GP_Squade_Scripts>().MedKitSquade_Sci = PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].Medkit_S;
                        Squadeinstance.GetComponent<GP_Squade_Scripts>().anabiot = PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].anabiot;
                        Squadeinstance.GetComponent<GP_Squade_Scripts>().AradKol = PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].aradkol;
                        Squadeinstance.GetComponent<GP_Squade_Scripts>().DetectorArt = PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].detector;
                        Squadeinstance.GetComponent<GP_Squade_Scripts>().HealthOld = PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].HealthOld;
                        Squadeinstance.GetComponent<GP_Squade_Scripts>().MoveSpeed = PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].MoveSpeed;
                        Squadeinstance.GetComponent<GP_Squade_Scripts>().radiation = PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].radiation;

                        Squadeinstance.GetComponent<GP_Squade_Scripts>().Art1 = PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].Art_1;
                        Squadeinstance.GetComponent<GP_Squade_Scripts>().Art2 = PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].Art_2;
                        Squadeinstance.GetComponent<GP_Squade_Scripts>().Art3 = PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].Art_3;

                        // StayDefence is stored as an int; only 1 maps to true, and any other
                        // value maps to false.
                        if (PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].StayDefence == 1) Squadeinstance.GetComponent<GP_Squade_Scripts>().StayDefence = true;
                        else Squadeinstance.GetComponent<GP_Squade_Scripts>().StayDefence = false;

                        // The move target is restored only when a name was saved and an object
                        // with that name exists now; otherwise the prefab's value is kept.
                        if (PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].MyTargetMove != string.Empty && GameObject.Find(PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].MyTargetMove) != null)
                        {
                            Squadeinstance.GetComponent<GP_Squade_Scripts>().MyTargetMove = GameObject.Find(PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].MyTargetMove).gameObject;
                        }

                        GameObject OurGROup = GameObject.Find(Squadeinstance.GetComponent<GP_Squade_Scripts>().NameGroup);
                        // Same group lookup as in LoadDDestroy; the count grows by one per
                        // restored squad.
                        OurGROup.GetComponent<GP_Group_Scripts>().SquadeOnMap += 1;

                        // Every squad has exactly five warrior slots. A slot whose IndexUnit is
                        // below 10 is treated as occupied: it is activated and Start is called
                        // again so the new indexes take effect. A slot with IndexUnit 10 or more
                        // is left as the prefab has it.
                        for (int k = 0; k < 5; k++)
                        {
                            if (PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].Array_Warrior[k].IndexUnit < 10)
                            {
                                Squadeinstance.GetComponent<GP_Squade_Scripts>().WarriorSquade[k].SetActive(true);
                                Squadeinstance.GetComponent<GP_Squade_Scripts>().WarriorSquade[k].GetComponent<GP_Warrior_Scripts>().MyWeaponIndex = PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].Array_Warrior[k].IndexWeapon;
                                Squadeinstance.GetComponent<GP_Squade_Scripts>().WarriorSquade[k].GetComponent<GP_Warrior_Scripts>().MyArmoreIndex = PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].Array_Warrior[k].IndexArmore;
                                Squadeinstance.GetComponent<GP_Squade_Scripts>().WarriorSquade[k].GetComponent<GP_Warrior_Scripts>().MyUniIndex = PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].Array_Warrior[k].IndexUnit;
                                Squadeinstance.GetComponent<GP_Squade_Scripts>().WarriorSquade[k].GetComponent<GP_Warrior_Scripts>().Start();
                            }
                        }

                        Squadeinstance.SetActive(true);
                        Squadeinstance.GetComponent<GP_Squade_Scripts>().Refresh();
                    }
                }

                // Moves i to 500 so the outer loop, which has up to 501 map prefabs, ends after
                // the first matching map is restored.
                i = 500;

            }
        }

        // Group stats are copied before Start_Group_Scripts runs, and the RelativeValue entries
        // after it. The loop length comes from the component's own RelativeValue array, so the
        // saved Relative array must be at least that long.
        for (int i = 0; i < ArrayClasses.Length; i++)
        {
            ArrayClasses[i].GetComponent<GP_Group_Scripts>().ActorOnmap = PProfile_Class.current.Array_Group[ArrayClasses[i].GetComponent<GP_Group_Scripts>().Identider].actoron;
            ArrayClasses[i].GetComponent<GP_Group_Scripts>().Money = PProfile_Class.current.Array_Group[ArrayClasses[i].GetComponent<GP_Group_Scripts>().Identider].Money;
            ArrayClasses[i].GetComponent<GP_Group_Scripts>().Killenemy = PProfile_Class.current.Array_Group[ArrayClasses[i].GetComponent<GP_Group_Scripts>().Identider].KillEnemy;
            ArrayClasses[i].GetComponent<GP_Group_Scripts>().Exp = PProfile_Class.current.Array_Group[ArrayClasses[i].GetComponent<GP_Group_Scripts>().Identider].xpirence;
            ArrayClasses[i].GetComponent<GP_Group_Scripts>().KillMonster = PProfile_Class.current.Array_Group[ArrayClasses[i].GetComponent<GP_Group_Scripts>().Identider].KillMonster;
            ArrayClasses[i].GetComponent<GP_Group_Scripts>().Level_group = PProfile_Class.current.Array_Group[ArrayClasses[i].GetComponent<GP_Group_Scripts>().Identider].LevelGroup;
            ArrayClasses[i].GetComponent<GP_Group_Scripts>().Start_Group_Scripts();


            for (int k = 0; k < ArrayClasses[i].GetComponent<GP_Group_Scripts>().RelativeValue.Length; k++)
            {
                ArrayClasses[i].GetComponent<GP_Group_Scripts>().RelativeValue[k] = PProfile_Class.current.Array_Group[ArrayClasses[i].GetComponent<GP_Group_Scripts>().Identider].Relative[k];
            }

        }

        // Main_Scripts.Start is run again after groups are restored, so it sees their loaded
        // values.
        MS.GetComponent<Main_Scripts>().Start();

        for (int i = 0; i < ArrayUnit.Length; i++)
        {
            ArrayUnit[i].GetComponent<GP_Unit_Class_Scripts>().Unit_Kol = PProfile_Class.current.Array_Unit[ArrayUnit[i].GetComponent<GP_Unit_Class_Scripts>().Index_Class].KolUnit;
        }


        // Artarray[k] pairs with ArtKolall[k]; ArtKolall must be at least as long as Artarray.
        for (int k = 0; k < MS.GetComponent<Main_Scripts>().Artarray.Length; k++)
        {
            MS.GetComponent<Main_Scripts>().Artarray[k].GetComponent<GP_Artifact_Scripts>().kolatr = PProfile_Class.current.ArtKolall[k];
        }
        MS.GetComponent<Main_Scripts>().mapcontrol = PProfile_Class.current.mapcontrol;

        MS.GetComponent<GP_MissionMain_Scripts>().PositionObject = new Vector3(PProfile_Class.current.MisOG_x, PProfile_Class.current.MisOG_y, PProfile_Class.current.MisOG_z);
        MS.GetComponent<GP_MissionMain_Scripts>().RewardMoney = PProfile_Class.current.RewardForMis;
        MS.GetComponent<GP_MissionMain_Scripts>().CompleteMission = PProfile_Class.current.CompleteMis;
        MS.GetComponent<GP_MissionMain_Scripts>().DefeatedMission = PProfile_Class.current.DefeatMis;
        MS.GetComponent<GP_MissionMain_Scripts>().ArtIndex = PProfile_Class.current.ArtFindMisindex;
        MS.GetComponent<GP_MissionMain_Scripts>().DecriptionMission = PProfile_Class.current.DescriptMis;
        MS.GetComponent<GP_MissionMain_Scripts>().NameMisson = PProfile_Class.current.NameMis;
        MS.GetComponent<GP_MissionMain_Scripts>().Mission_Class = PProfile_Class.current.ClassMision;
        MS.GetComponent<GP_MissionMain_Scripts>().LocalMissionTarget = PProfile_Class.current.NameMapMis;
        MS.GetComponent<GP_MissionMain_Scripts>().NameZahvatPosition = PProfile_Class.current.NameTargetZahvat;
        MS.GetComponent<GP_MissionMain_Scripts>().ActorHaveObject = PProfile_Class.current.ActorHaveStatus;


        // Mission values are all assigned before RefreshDataMission is called.
        MS.GetComponent<GP_MissionMain_Scripts>().RefreshDataMission();



        MS.GetComponent<Main_Scripts>().CheckToHard();


        // Runs after the locals are restored, because it reads each local's BaseGroup to link
        // groups to their bases.
        ActiveteclassesGroups();
        Time.timeScale = 1;
    }

    /// <summary>
    /// Links each group to the local it uses as a base and restarts every group. Every pass over
    /// ArrayClasses re-scans all "Local" objects and assigns Base to whichever group each non-empty
    /// BaseGroup names. So all bases are already linked before the first Start_Group_Scripts call.
    /// A BaseGroup naming no scene object reaches GetComponent on null.
    /// </summary>
    void ActiveteclassesGroups()
    {
        for (int i = 0; i < ArrayClasses.Length; i++)
        {
            GameObject[] local = GameObject.FindGameObjectsWithTag("Local");
            for (int j = 0; j < local.Length; j++)
            {
                if (local[j].GetComponent<GP_Local_Scripts>().BaseGroup != string.Empty)
                {
                    GameObject OurClassBase = GameObject.Find(local[j].GetComponent<GP_Local_Scripts>().BaseGroup);
                    OurClassBase.GetComponent<GP_Group_Scripts>().Base = local[j].gameObject;
                }
            }
            if (ArrayClasses[i].GetComponent<GP_Group_Scripts>().Base != null) Debug.Log("YE");
            ArrayClasses[i].GetComponent<GP_Group_Scripts>().Start_Group_Scripts();
        }
    }

    /// <summary>
    /// Resumes time and asks the SCM loader to go to the "Game" scene by setting the animator's
    /// GoNext flag.
    /// </summary>
    public void Reloaded()
    {
        Time.timeScale = 1;
        SCM.GetComponent<Small_Loader_Scripts>().SceneName = "Game";
        SCM.GetComponent<Animator>().SetBool("GoNext", true);

    }
    /// <summary>
    /// Copies scene state into PProfile_Class.current and rewrites the whole save file. Objects are
    /// gathered by the "Local", "Gun" and "Squade" tags, and only the Ar_ClassMap slot of the
    /// current map is rewritten. Each profile array must be at least as long as the number of
    /// tagged objects, or indexing throws. File.Create overwrites any existing file at the path.
    /// </summary>
    public void Save_Game()
    {
        Time.timeScale = 1;

        PProfile_Class.current = PProfile_Class.current;
        PProfile_Class.current.SaveStatus = 1;

        GameObject[] SaveLocal = GameObject.FindGameObjectsWithTag("Local");
        GameObject[] SaveGun = GameObject.FindGameObjectsWithTag("Gun");
        GameObject[] SaveSquade = GameObject.FindGameObjectsWithTag("Squade");

        string NameOurClass = PlayerPrefs.GetString("Group");

        path = "/WG241_" + NameOurClass + ".gd";


        PProfile_Class.current.mapcontrol = MS.GetComponent<Main_Scripts>().mapcontrol;
        PProfile_Class.current.AllArtGet = MS.GetComponent<Main_Scripts>().AllartGet;

        PProfile_Class.current.MisOG_x = MS.GetComponent<GP_MissionMain_Scripts>().PositionObject.x;
        PProfile_Class.current.MisOG_y = MS.GetComponent<GP_MissionMain_Scripts>().PositionObject.y;
        PProfile_Class.current.MisOG_z = MS.GetComponent<GP_MissionMain_Scripts>().PositionObject.z;
        PProfile_Class.current.RewardForMis = MS.GetComponent<GP_MissionMain_Scripts>().RewardMoney;
        PProfile_Class.current.CompleteMis = MS.GetComponent<GP_MissionMain_Scripts>().CompleteMission;
        PProfile_Class.current.DefeatMis = MS.GetComponent<GP_MissionMain_Scripts>().DefeatedMission;
        PProfile_Class.current.ArtFindMisindex = MS.GetComponent<GP_MissionMain_Scripts>().ArtIndex;
        PProfile_Class.current.DescriptMis = MS.GetComponent<GP_MissionMain_Scripts>().DecriptionMission;
        PProfile_Class.current.ClassMision = MS.GetComponent<GP_MissionMain_Scripts>().Mission_Class;
        PProfile_Class.current.NameMis = MS.GetComponent<GP_MissionMain_Scripts>().NameMisson;
        PProfile_Class.current.NameTargetZahvat = MS.GetComponent<GP_MissionMain_Scripts>().NameZahvatPosition;
        PProfile_Class.current.ActorHaveStatus = MS.GetComponent<GP_MissionMain_Scripts>().ActorHaveObject;
        PProfile_Class.current.NameMapMis = MS.GetComponent<GP_MissionMain_Scripts>().LocalMissionTarget;

        for (int i = 0; i < Ar_Map_Prefab.Length; i++)
        {
            if (NameMapLoad == Ar_Map_Prefab[i].name)
            {
                // KolGun and KolSquade are reset and then counted up, so afterwards they equal the
                // numbers of tagged guns and squads. Load_Game uses them as loop bounds, so stale
                // slots beyond them are ignored.
                PProfile_Class.current.Ar_ClassMap[i].NameMap = Ar_Map_Prefab[i].name;
                PProfile_Class.current.Ar_ClassMap[i].KolGun = 0;
                PProfile_Class.current.Ar_ClassMap[i].KolSquade = 0;

                // Locals are stored by name in scene-search order; Load_Game matches them by name,
                // so order does not matter on reload.
                for (int j = 0; j < SaveLocal.Length; j++)
                {
                    PProfile_Class.current.Ar_ClassMap[i].Array_Local[j].NameLocal = SaveLocal[j].name;
                    PProfile_Class.current.Ar_ClassMap[i].Array_Local[j].NameGroupZahvat = SaveLocal[j].GetComponent<GP_Local_Scripts>().LocalGroupZahvatchik;
                    PProfile_Class.current.Ar_ClassMap[i].Array_Local[j].NameBaseGroup = SaveLocal[j].GetComponent<GP_Local_Scripts>().BaseGroup;
                    PProfile_Class.current.Ar_ClassMap[i].Array_Local[j].KolArtatAnom = SaveLocal[j].GetComponent<GP_Local_Scripts>().ArtefactHave;
                    PProfile_Class.current.Ar_ClassMap[i].KolLocal += 1;
                }

                for (int j = 0; j < SaveGun.Length; j++)
                {

                    PProfile_Class.current.Ar_ClassMap[i].KolGun += 1;

                    PProfile_Class.current.Ar_ClassMap[i].Ar_ClassGun[j].GunGroup = SaveGun[j].GetComponent<GP_Gun_Scripts>().GunGroup;
                    PProfile_Class.current.Ar_ClassMap[i].Ar_ClassGun[j].AttackGun = SaveGun[j].GetComponent<GP_Gun_Scripts>().GunAttack;
                    PProfile_Class.current.Ar_ClassMap[i].Ar_ClassGun[j].Health = SaveGun[j].GetComponent<GP_Gun_Scripts>().GunHealth;
                    PProfile_Class.current.Ar_ClassMap[i].Ar_ClassGun[j].HalthOld = SaveGun[j].GetComponent<GP_Gun_Scripts>().OldHeal;

                    // Only x and y are kept for guns, matching the Vector2 used when they are
                    // recreated.
                    PProfile_Class.current.Ar_ClassMap[i].Ar_ClassGun[j].PG_X = SaveGun[j].transform.position.x;
                    PProfile_Class.current.Ar_ClassMap[i].Ar_ClassGun[j].PG_Y = SaveGun[j].transform.position.y;
                }

                for (int j = 0; j < SaveSquade.Length; j++)
                {
                    PProfile_Class.current.Ar_ClassMap[i].KolSquade += 1;
                    PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].Actor = SaveSquade[j].GetComponent<GP_Squade_Scripts>().Actor;
                    PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].NameGroupSquade = SaveSquade[j].GetComponent<GP_Squade_Scripts>().NameGroup;
                    PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].NameSquade = SaveSquade[j].GetComponent<GP_Squade_Scripts>().NameSquade;
                    PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].Attack = SaveSquade[j].GetComponent<GP_Squade_Scripts>().Attack;

                    PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].X = SaveSquade[j].transform.position.x;
                    PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].Y = SaveSquade[j].transform.position.y;
                    PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].Z = SaveSquade[j].transform.position.z;

                    PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].Armore = SaveSquade[j].GetComponent<GP_Squade_Scripts>().Armore;

                    PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].medkit_r = SaveSquade[j].GetComponent<GP_Squade_Scripts>().MedKitSquade;
                    PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].medkit_b = SaveSquade[j].GetComponent<GP_Squade_Scripts>().MedKitSquade_Arm;
                    PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].Medkit_S = SaveSquade[j].GetComponent<GP_Squade_Scripts>().MedKitSquade_Sci;

                    PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].anabiot = SaveSquade[j].GetComponent<GP_Squade_Scripts>().anabiot;
                    PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].aradkol = SaveSquade[j].GetComponent<GP_Squade_Scripts>().AradKol;
                    PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].detector = SaveSquade[j].GetComponent<GP_Squade_Scripts>().DetectorArt;

                    PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].Health = SaveSquade[j].GetComponent<GP_Squade_Scripts>().Health;

                    PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].HealthOld = SaveSquade[j].GetComponent<GP_Squade_Scripts>().HealthOld;
                    PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].MoveSpeed = SaveSquade[j].GetComponent<GP_Squade_Scripts>().MoveSpeed;
                    PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].radiation = SaveSquade[j].GetComponent<GP_Squade_Scripts>().radiation;

                    PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].Art_1 = SaveSquade[j].GetComponent<GP_Squade_Scripts>().Art1;
                    PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].Art_2 = SaveSquade[j].GetComponent<GP_Squade_Scripts>().Art2;
                    PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].Art_3 = SaveSquade[j].GetComponent<GP_Squade_Scripts>().Art3;

                    // StayDefence is written as 1 when true and 0 otherwise.
                    if (SaveSquade[j].GetComponent<GP_Squade_Scripts>().StayDefence == true) PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].StayDefence = 1;
                    else PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].StayDefence = 0;
                    // The target is cleared first and set only for a squad that is neither
                    // defending nor flagged MySquade and has a target; Load_Game skips empty
                    // names. The & operators evaluate all three conditions, but .name is read only
                    // inside the branch.
                    PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].MyTargetMove = string.Empty;
                    if (SaveSquade[j].GetComponent<GP_Squade_Scripts>().StayDefence == false & SaveSquade[j].GetComponent<GP_Squade_Scripts>().MySquade == false
                     & SaveSquade[j].GetComponent<GP_Squade_Scripts>().MyTargetMove != null) PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].MyTargetMove = SaveSquade[j].GetComponent<GP_Squade_Scripts>().MyTargetMove.name;

                    // All five warrior slots are written, including inactive ones; on load, the
                    // IndexUnit below 10 check decides which are used.
                    for (int k = 0; k < 5; k++)
                    {
                        PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].Array_Warrior[k].IndexWeapon = SaveSquade[j].GetComponent<GP_Squade_Scripts>().WarriorSquade[k].GetComponent<GP_Warrior_Scripts>().MyWeaponIndex;
                        PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].Array_Warrior[k].IndexArmore = SaveSquade[j].GetComponent<GP_Squade_Scripts>().WarriorSquade[k].GetComponent<GP_Warrior_Scripts>().MyArmoreIndex;
                        PProfile_Class.current.Ar_ClassMap[i].Array_NPC[j].Array_Warrior[k].IndexUnit = SaveSquade[j].GetComponent<GP_Squade_Scripts>().WarriorSquade[k].GetComponent<GP_Warrior_Scripts>().MyUniIndex;
                    }
                }

            }
        }



        // Uses the same Identider, Index_Class and Artarray indexing as Load_Game, so a value read
        // from slot n is written back to slot n.
        for (int i = 0; i < ArrayClasses.Length; i++)
        {
            PProfile_Class.current.Array_Group[ArrayClasses[i].GetComponent<GP_Group_Scripts>().Identider].actoron = ArrayClasses[i].GetComponent<GP_Group_Scripts>().ActorOnmap;
            PProfile_Class.current.Array_Group[ArrayClasses[i].GetComponent<GP_Group_Scripts>().Identider].xpirence = ArrayClasses[i].GetComponent<GP_Group_Scripts>().Exp;
            PProfile_Class.current.Array_Group[ArrayClasses[i].GetComponent<GP_Group_Scripts>().Identider].Money = ArrayClasses[i].GetComponent<GP_Group_Scripts>().Money;
            PProfile_Class.current.Array_Group[ArrayClasses[i].GetComponent<GP_Group_Scripts>().Identider].KillEnemy = ArrayClasses[i].GetComponent<GP_Group_Scripts>().Killenemy;
            PProfile_Class.current.Array_Group[ArrayClasses[i].GetComponent<GP_Group_Scripts>().Identider].KillMonster = ArrayClasses[i].GetComponent<GP_Group_Scripts>().KillMonster;
            PProfile_Class.current.Array_Group[ArrayClasses[i].GetComponent<GP_Group_Scripts>().Identider].LevelGroup = ArrayClasses[i].GetComponent<GP_Group_Scripts>().Level_group;

            for (int j = 0; j < ArrayClasses[i].GetComponent<GP_Group_Scripts>().RelativeValue.Length; j++)
            {
                PProfile_Class.current.Array_Group[ArrayClasses[i].GetComponent<GP_Group_Scripts>().Identider].Relative[j] = ArrayClasses[i].GetComponent<GP_Group_Scripts>().RelativeValue[j];
            }

        }

        for (int i = 0; i < ArrayUnit.Length; i++)
        {
            PProfile_Class.current.Array_Unit[ArrayUnit[i].GetComponent<GP_Unit_Class_Scripts>().Index_Class].KolUnit = ArrayUnit[i].GetComponent<GP_Unit_Class_Scripts>().Unit_Kol;
        }

        for (int i = 0; i < MS.GetComponent<Main_Scripts>().Artarray.Length; i++)
        {
            PProfile_Class.current.ArtKolall[i] = MS.GetComponent<Main_Scripts>().Artarray[i].GetComponent<GP_Artifact_Scripts>().kolatr;
        }


        // Runs after the current map's state is stored under its own slot. The next load then
        // instantiates trooperlocal and reads that map's slot instead.
        if (trooperlocal != string.Empty)
        {
            NameMapLoad = trooperlocal;
            PProfile_Class.current.NameLocalLoad = NameMapLoad;
        }


        // Appended at the end so Load_Game's last-entry rule picks it as current.
        savedGames.Add(PProfile_Class.current as PProfile_Class);

        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + path);
        bf.Serialize(file, savedGames);
        file.Close();
    }

    /// <summary>
    /// Only shows the "Игра сохранена" notice with the save icon at this object's position; it does
    /// not save anything itself.
    /// </summary>
    public void MesSave()
    {
        GameObject MessAct =
                    (GameObject)Instantiate(MS.GetComponent<Main_Scripts>().SmallMesPrefb, transform.position,
                     Quaternion.identity) as GameObject;
        MessAct.GetComponent<GP_SmallMessage>().IconSmallMes.sprite = IconSave;
        MessAct.GetComponent<GP_SmallMessage>().ThisMessText.text = "Игра сохранена";
    }

}
