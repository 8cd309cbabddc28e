/*
 * Drives the left-hand information panel of the game screen. Before an Open method is called, the
 * selected location or gun must be in LocalInformer, or the selected squad in SquadeInformer. Each
 * Open method fills texts, sliders and icons from that object. It then either starts the
 * Animator's "Open" state or swaps the visible sub-panel held in OpenPanel. Button handlers change
 * game state through the Main_Scripts object found in Awake and the player's group object found in
 * Start, so both lookups must be done before any button press. Update keeps the health, radiation
 * and gun sliders in step each frame and closes the panel when the watched value reaches zero.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class GP_LeftInfoPanel_Scripts : MonoBehaviour
{

    /// <summary>
    /// Scene object named "MS", found in Awake. It carries Main_Scripts (sound source, artifact and
    /// unit arrays, the player's group name, our identifier) and GP_MissionMain_Scripts.
    /// </summary>
    private GameObject MS;

    /// <summary>
    /// The player's group object, found in Start by the group name stored in Main_Scripts. It is
    /// used for money, base, leader and move announcements.
    /// </summary>
    private GameObject MGC;

    /// <summary>
    /// Currently inspected location. The gun panel reads GP_Gun_Scripts from this same field, so it
    /// holds either a location or a gun, depending on which panel was opened.
    /// </summary>
    public GameObject LocalInformer;

    /// <summary>
    /// Currently inspected squad. PaneMonsterOpen reads GP_MonsterSquade_Scripts from it instead of
    /// GP_Squade_Scripts.
    /// </summary>
    public GameObject SquadeInformer;

    public GameObject SquadeMoMeinInformer;

    public GameObject GunCreate;

    /// <summary>
    /// The sub-panel currently shown inside the sliding panel. Each Open method replaces it, and
    /// ShowPanel and HideAllpanel act on whatever it holds at that moment.
    /// </summary>
    public GameObject OpenPanel;

    public GameObject PanelInfoLocal;

    public GameObject PanelInfoSquade;

    public GameObject SubPanel_AnomalInfo;

    public Text t_LocalName;

    public Text t_GroupZahvat;

    public Text t_ClassLocal;

    public Text t_NoMeinSquadename;

    public Text t_NameGroupText;

    public Text t_MonsterName;

    public Text t_MedkitText;

    public Text t_MedkitTextArm;

    public Text t_MedkitText_Sci;

    public Text tdetectortext;

    public Text tanabiottext;

    public Text ArtHaveText;

    public Text ArtHaveName;

    public Button ButtonCreateBase;

    public Button buttonZahvat;

    public GameObject PanelMonsterInfo;

    public Image MonsterIcon;

    public Image ArtContainer_1;

    public Image ArtContainer_2;

    public Image ArtContainer_3;

    public AudioClip Medkit;

    public AudioClip Anabiot;

    public AudioClip InventOpen;

    public AudioClip InventColse;

    public Sprite NullWarior;

    /// <summary>
    /// Icon slots for the squad's warriors. PanelSquadeInfoOpen uses the same index into the
    /// squad's WarriorSquade array, so that array needs at least this many entries.
    /// </summary>
    public Image[] Warriors;

    public Slider HPSlider;

    public Slider GPSliderGun;

    public Slider Slider_Radiation;

    public Text t_Attck;

    public Text t_Armor;

    public Text t_NameSquade;

    public Text NameMission_t;

    public GameObject PL_Main;

    public GameObject PL_Neutral;

    public GameObject PL_Enemy;

    public GameObject PanelArtOpen;

    public GameObject ArtMainPanel;

    /// <summary>
    /// Result of the last tag search for squads. It is refilled on each use, so it is only
    /// meaningful inside the method that filled it.
    /// </summary>
    private GameObject[] ArraySquade;

    public GameObject PauseImage;

    public Sprite PauseSprite;

    public Sprite PlaySprite;

    public Image Pausebutton;

    public Text TextPauuseData;

    public Text t_Descriptmission;

    public Text t_TextNameGun;

    public Text t_DamageText;

    public Text t_AradKol;

    public GameObject CommanderPanel;

    public GameObject CommanderNoActorPanel;

    public GameObject PanelGun;

    public void pressAddUnit()
    {
        PanelArtOpen.GetComponent<GP_Minipanel_Scripts>().Press_Unit();
    }

    /// <summary>
    /// Shows the gun panel for the gun in LocalInformer.
    /// </summary>
    public void PanelGunOpen()
    {
        t_TextNameGun.text = "Наша пулеметная точка";
        // Damage and health come from the GP_Gun_Scripts on LocalInformer, so LocalInformer must
        // hold the gun at this point.
        t_DamageText.text = "Урон:" + LocalInformer.GetComponent<GP_Gun_Scripts>().GunAttack + " единиц.";
        // The slider maximum is set to OldHeal before the value, so the current health is not
        // clamped by a stale maximum.
        GPSliderGun.maxValue = LocalInformer.GetComponent<GP_Gun_Scripts>().OldHeal;
        GPSliderGun.value = LocalInformer.GetComponent<GP_Gun_Scripts>().GunHealth;
        // If the sliding panel is closed, the gun panel is chosen and the open animation and sound
        // start. If it is already open, the old sub-panel is hidden and the gun panel shown at
        // once, with no sound. The other Open methods repeat this pattern.
        if ((GetComponent<Animator>().GetBool("Open") == false))
        {
            OpenPanel = PanelGun;
            GetComponent<Animator>().SetBool("Open", true);
            MS.GetComponent<Main_Scripts>().M_SX.PlayOneShot(InventOpen);
        }
        else
        {
            OpenPanel.SetActive(false);
            OpenPanel = PanelGun;
            OpenPanel.SetActive(true);
        }
    }

    /// <summary>
    /// With a leader present, this opens the commander panel and freezes game time; PressPause
    /// later sees a time scale other than 1 and resumes. Without a leader, both the commander panel
    /// and its no-leader notice are shown and time keeps running.
    /// </summary>
    public void PressCommander()
    {
        if (MGC.GetComponent<GP_Group_Scripts>().ActorGO != null)
        {
            CommanderNoActorPanel.SetActive(false);
            CommanderPanel.SetActive(true);
            Time.timeScale = 0.0f;
        }
        else
        {
            CommanderNoActorPanel.SetActive(true);
            CommanderPanel.SetActive(true);
        }
    }

    /// <summary> Пауза и старт игры </summary>
    public void PressPause()
    {
        // Only an exact time scale of 1 counts as running. Any other value, including the 0 set by
        // PressCommander, makes the next press resume at 1.
        if (Time.timeScale == 1.0f)
        {
            Time.timeScale = 0.0f;
            PauseImage.SetActive(true);
            Pausebutton.sprite = PlaySprite;
            // Stamps the pause overlay with the current local date and time.
            TextPauuseData.text = string.Empty + System.DateTime.Now;
        }
        else
        {
            Time.timeScale = 1.0f;
            PauseImage.SetActive(false);
            Pausebutton.sprite = PauseSprite;
        }
    }

    /// <summary>
    /// Recomputes the selected squad's artifact bonuses from scratch. The four bonus fields are
    /// zeroed first so repeated calls do not pile up, then each filled slot adds its artifact's
    /// values. Example: slot 1 holds an artifact with HEALTHRESTORE 5, slot 3 one with 3, and slot
    /// 2 is empty, giving HealthRestore 8.
    /// </summary>
    public void ArtAddRefresh()
    {
        SquadeInformer.GetComponent<GP_Squade_Scripts>().msAdd = 0;
        SquadeInformer.GetComponent<GP_Squade_Scripts>().HealthRestore = 0;
        SquadeInformer.GetComponent<GP_Squade_Scripts>().radadd = 0;
        SquadeInformer.GetComponent<GP_Squade_Scripts>().armoradd = 0;
        // A value of 999 marks an empty slot. Any other value is an index into
        // Main_Scripts.Artarray, read for all four bonuses.
        if (SquadeInformer.GetComponent<GP_Squade_Scripts>().Art1 != 999f)
        {
            SquadeInformer.GetComponent<GP_Squade_Scripts>().HealthRestore += MS.GetComponent<Main_Scripts>().Artarray[SquadeInformer.GetComponent<GP_Squade_Scripts>().Art1].GetComponent<GP_Artifact_Scripts>().HEALTHRESTORE;
            SquadeInformer.GetComponent<GP_Squade_Scripts>().msAdd += MS.GetComponent<Main_Scripts>().Artarray[SquadeInformer.GetComponent<GP_Squade_Scripts>().Art1].GetComponent<GP_Artifact_Scripts>().MSADD;
            SquadeInformer.GetComponent<GP_Squade_Scripts>().armoradd += MS.GetComponent<Main_Scripts>().Artarray[SquadeInformer.GetComponent<GP_Squade_Scripts>().Art1].GetComponent<GP_Artifact_Scripts>().ARMOREADD;
            SquadeInformer.GetComponent<GP_Squade_Scripts>().radadd += MS.GetComponent<Main_Scripts>().Artarray[SquadeInformer.GetComponent<GP_Squade_Scripts>().Art1].GetComponent<GP_Artifact_Scripts>().radadd;
        }
        if (SquadeInformer.GetComponent<GP_Squade_Scripts>().Art2 != 999f)
        {
            SquadeInformer.GetComponent<GP_Squade_Scripts>().HealthRestore += MS.GetComponent<Main_Scripts>().Artarray[SquadeInformer.GetComponent<GP_Squade_Scripts>().Art2].GetComponent<GP_Artifact_Scripts>().HEALTHRESTORE;
            SquadeInformer.GetComponent<GP_Squade_Scripts>().msAdd += MS.GetComponent<Main_Scripts>().Artarray[SquadeInformer.GetComponent<GP_Squade_Scripts>().Art2].GetComponent<GP_Artifact_Scripts>().MSADD;
            SquadeInformer.GetComponent<GP_Squade_Scripts>().armoradd += MS.GetComponent<Main_Scripts>().Artarray[SquadeInformer.GetComponent<GP_Squade_Scripts>().Art2].GetComponent<GP_Artifact_Scripts>().ARMOREADD;
            SquadeInformer.GetComponent<GP_Squade_Scripts>().radadd += MS.GetComponent<Main_Scripts>().Artarray[SquadeInformer.GetComponent<GP_Squade_Scripts>().Art2].GetComponent<GP_Artifact_Scripts>().radadd;
        }
        if (SquadeInformer.GetComponent<GP_Squade_Scripts>().Art3 != 999f)
        {
            SquadeInformer.GetComponent<GP_Squade_Scripts>().HealthRestore += MS.GetComponent<Main_Scripts>().Artarray[SquadeInformer.GetComponent<GP_Squade_Scripts>().Art3].GetComponent<GP_Artifact_Scripts>().HEALTHRESTORE;
            SquadeInformer.GetComponent<GP_Squade_Scripts>().msAdd += MS.GetComponent<Main_Scripts>().Artarray[SquadeInformer.GetComponent<GP_Squade_Scripts>().Art3].GetComponent<GP_Artifact_Scripts>().MSADD;
            SquadeInformer.GetComponent<GP_Squade_Scripts>().armoradd += MS.GetComponent<Main_Scripts>().Artarray[SquadeInformer.GetComponent<GP_Squade_Scripts>().Art3].GetComponent<GP_Artifact_Scripts>().ARMOREADD;
            SquadeInformer.GetComponent<GP_Squade_Scripts>().radadd += MS.GetComponent<Main_Scripts>().Artarray[SquadeInformer.GetComponent<GP_Squade_Scripts>().Art3].GetComponent<GP_Artifact_Scripts>().radadd;
        }
    }

    /// <summary> Взять под наблюдение базу группировки </summary>
    public void PressBase()
    {
        // Points the camera at the group's base and turns on following. Without a base, only the
        // message line changes.
        if (MGC.GetComponent<GP_Group_Scripts>().Base != null)
        {
            Camera.main.GetComponent<CameraScroller>().ObjectLook = MGC.GetComponent<GP_Group_Scripts>().Base.transform;
            Camera.main.GetComponent<CameraScroller>().Follow = true;
            NameMission_t.text = "База нашей группировки.";
        }
        else
        {
            NameMission_t.text = "На этой локации у нас нет базы.";
        }
    }

    /// <summary> Взять под наблюдение лидера группировки, если таковой есть. </summary>
    public void PressActor()
    {
        // Works like PressBase, but for the group's leader object.
        if (MGC.GetComponent<GP_Group_Scripts>().ActorGO != null)
        {
            Camera.main.GetComponent<CameraScroller>().ObjectLook = MGC.GetComponent<GP_Group_Scripts>().ActorGO.transform;
            Camera.main.GetComponent<CameraScroller>().Follow = true;
            NameMission_t.text = "Легендарный сталкер.";
        }
        else
        {
            NameMission_t.text = "У нас нет легендарного сталкера.";
        }
    }

    /// <summary>
    /// Mission button with three cases. No mission name means no mission. A mission whose target
    /// sector matches the loaded map moves the camera to TargetObject. A target in another sector
    /// only names that sector.
    /// </summary>
    public void PressShowMission()
    {
        if (MS.GetComponent<GP_MissionMain_Scripts>().NameMisson != string.Empty)
        {
            // A mission with an empty target sector shows its name and description without moving
            // the camera.
            if (MS.GetComponent<GP_MissionMain_Scripts>().LocalMissionTarget != string.Empty)
            {
                // The target sector is compared with the loaded map name held by the save loader.
                // The camera jump happens only when the target object is on the current map.
                if (MS.GetComponent<GP_MissionMain_Scripts>().LocalMissionTarget == MS.GetComponent<GP_MissionMain_Scripts>().SaveLoader.GetComponent<GP_SaveLoad_scripts>().NameMapLoad)
                {
                    Camera.main.GetComponent<CameraScroller>().ObjectLook = MS.GetComponent<GP_MissionMain_Scripts>().TargetObject.transform;
                    Camera.main.GetComponent<CameraScroller>().Follow = true;
                    NameMission_t.text = string.Empty + MS.GetComponent<GP_MissionMain_Scripts>().NameMisson;
                    t_Descriptmission.text = string.Empty + MS.GetComponent<GP_MissionMain_Scripts>().DecriptionMission;
                }
                else
                {
                    NameMission_t.text = string.Empty + MS.GetComponent<GP_MissionMain_Scripts>().NameMisson;
                    t_Descriptmission.text = "Цель задания находиться в секторе '" + MS.GetComponent<GP_MissionMain_Scripts>().LocalMissionTarget + "'. Для выполнения этого задания - отправьтесь в этот сектор.";
                }
            }
            else
            {
                NameMission_t.text = string.Empty + MS.GetComponent<GP_MissionMain_Scripts>().NameMisson;
                t_Descriptmission.text = string.Empty + MS.GetComponent<GP_MissionMain_Scripts>().DecriptionMission;
            }
        }
        else
        {
            NameMission_t.text = "Нет задания.";
            t_Descriptmission.text = "Для получения задания, обратитесь к командиру.";
        }
    }

    public void PressFreeSquade()
    {
        // A free squad is one of ours (MySquade true) with no move target and no location it is
        // capturing.
        bool FreeSquade = true;
        // The "no free squad" message is written first and is only overwritten when a match is
        // found.
        NameMission_t.text = "Нет свободного отряда.";
        ArraySquade = GameObject.FindGameObjectsWithTag("Squade");
        for (int A = 0; A < ArraySquade.Length; A++)
        {
            if ((ArraySquade[A].GetComponent<GP_Squade_Scripts>().MyTargetMove == null) && (ArraySquade[A].GetComponent<GP_Squade_Scripts>().MySquade == FreeSquade) && (ArraySquade[A].GetComponent<GP_Squade_Scripts>().LocalZahvatMy == null))
            {
                Camera.main.GetComponent<CameraScroller>().ObjectLook = ArraySquade[A].transform;
                Camera.main.GetComponent<CameraScroller>().Follow = true;
                // Jumping the index to 500 is how the loop is left after a match, so the camera
                // follows the first free squad in the order the tag search returns.
                A = 500;
                NameMission_t.text = "Свободный отряд.";
            }
        }
    }

    /// <summary>
    /// Toggles the navigation panel through the Animator's separate OpenN flag, independent of the
    /// main Open flag.
    /// </summary>
    public void PRessNavigationOpen()
    {
        if ((GetComponent<Animator>().GetBool("OpenN") == false))
        {
            GetComponent<Animator>().SetBool("OpenN", true);
        }
        else
        {
            GetComponent<Animator>().SetBool("OpenN", false);
        }
    }

    private void Awake()
    {
        // Found in Awake so that Start, which runs after every Awake, can already read the group
        // name from it.
        MS = GameObject.Find("MS");
    }

    // Use this for initialization
    void Start()
    {
        // The player's group object carries the same name as the group name stored in
        // Main_Scripts.
        MGC = GameObject.Find(MS.GetComponent<Main_Scripts>().text_NameGroupThis);
    }

    // Update is called once per frame
    void Update()
    {
        // Each frame while the squad panel is visible, this mirrors health and radiation into the
        // sliders. The panel closes once health is zero or below.
        bool ActiveThid = true;
        if ((PanelInfoSquade.activeSelf == ActiveThid) && (SquadeInformer != null))
        {
            HPSlider.value = SquadeInformer.GetComponent<GP_Squade_Scripts>().Health;
            Slider_Radiation.value = SquadeInformer.GetComponent<GP_Squade_Scripts>().radiation;
            if (HPSlider.value <= 0.0f)
            {
                PanelClose();
            }
        }
        // Same for the gun panel: a gun at zero health or below closes the panel.
        if ((PanelGun.activeSelf == ActiveThid) && (LocalInformer != null))
        {
            GPSliderGun.value = LocalInformer.GetComponent<GP_Gun_Scripts>().GunHealth;
            if (GPSliderGun.value <= 0.0f)
            {
                PanelClose();
            }
        }
    }

    /// <summary>
    /// Repairs the gun in LocalInformer to full (OldHeal) for 1000 money. It works only while the
    /// gun panel is visible, the gun is damaged and the group has strictly more than 1000; with
    /// exactly 1000 nothing happens. Example: 1500 money leaves 500 after the repair.
    /// </summary>
    public void PressHealGun()
    {
        bool Panelocal = true;
        if (PanelGun.activeSelf == Panelocal)
        {
            if (LocalInformer != null)
            {
                if (LocalInformer.GetComponent<GP_Gun_Scripts>().GunHealth < LocalInformer.GetComponent<GP_Gun_Scripts>().OldHeal)
                {
                    if (MGC.GetComponent<GP_Group_Scripts>().Money > 1000)
                    {
                        // The chained assignment restores the gun and updates the slider in one
                        // step. The smoke effect is switched off together with the repair.
                        GPSliderGun.value = LocalInformer.GetComponent<GP_Gun_Scripts>().GunHealth = LocalInformer.GetComponent<GP_Gun_Scripts>().OldHeal;
                        MGC.GetComponent<GP_Group_Scripts>().Money -= 1000;
                        LocalInformer.GetComponent<GP_Gun_Scripts>().Smoke.SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// A basic medkit heals a fifth of the squad's maximum health (HealthOld), capped at that
    /// maximum. It is used only when the squad is damaged and has one left. Example: HealthOld 100
    /// and Health 90 give 90 + 20 = 110, capped to 100.
    /// </summary>
    public void PressMedkit()
    {
        if ((SquadeInformer != null) && (SquadeInformer.GetComponent<GP_Squade_Scripts>().Health < SquadeInformer.GetComponent<GP_Squade_Scripts>().HealthOld))
        {
            if (SquadeInformer.GetComponent<GP_Squade_Scripts>().MedKitSquade > 0)
            {
                MS.GetComponent<Main_Scripts>().M_SX.PlayOneShot(Medkit);
                SquadeInformer.GetComponent<GP_Squade_Scripts>().MedKitSquade = SquadeInformer.GetComponent<GP_Squade_Scripts>().MedKitSquade - 1;
                var healthhill = SquadeInformer.GetComponent<GP_Squade_Scripts>().HealthOld / 5;
                SquadeInformer.GetComponent<GP_Squade_Scripts>().Health = SquadeInformer.GetComponent<GP_Squade_Scripts>().Health + healthhill;
                // Clamp uses the value itself as the lower bound, so it only caps Health at
                // HealthOld.
                SquadeInformer.GetComponent<GP_Squade_Scripts>().Health = Mathf.Clamp(SquadeInformer.GetComponent<GP_Squade_Scripts>().Health, SquadeInformer.GetComponent<GP_Squade_Scripts>().Health, SquadeInformer.GetComponent<GP_Squade_Scripts>().HealthOld);
                t_MedkitText.text = string.Empty + SquadeInformer.GetComponent<GP_Squade_Scripts>().MedKitSquade;
            }
        }
        else
        {
            // When nothing can be healed, the counter text is still refreshed from the squad's
            // stock.
            t_MedkitText.text = string.Empty + SquadeInformer.GetComponent<GP_Squade_Scripts>().MedKitSquade;
        }
    }

    /// <summary>
    /// Spends one anabiotic on the selected squad and sets both surge flags, pillsSurge and
    /// SaveFromSurge. With none left, nothing changes.
    /// </summary>
    public void PressAnabiot()
    {
        if (SquadeInformer.GetComponent<GP_Squade_Scripts>().anabiot > 0)
        {
            MS.GetComponent<Main_Scripts>().M_SX.PlayOneShot(Anabiot);
            SquadeInformer.GetComponent<GP_Squade_Scripts>().pillsSurge = true;
            SquadeInformer.GetComponent<GP_Squade_Scripts>().anabiot = SquadeInformer.GetComponent<GP_Squade_Scripts>().anabiot - 1;
            SquadeInformer.GetComponent<GP_Squade_Scripts>().SaveFromSurge = true;
            tanabiottext.text = string.Empty + SquadeInformer.GetComponent<GP_Squade_Scripts>().anabiot;
        }
    }

    /// <summary>
    /// Army medkit: same rule as PressMedkit, but heals a third of HealthOld from its own stock.
    /// Example: HealthOld 90 and Health 50 give 50 + 30 = 80.
    /// </summary>
    public void PressMedkit_arm()
    {
        if ((SquadeInformer != null) && (SquadeInformer.GetComponent<GP_Squade_Scripts>().Health < SquadeInformer.GetComponent<GP_Squade_Scripts>().HealthOld))
        {
            if (SquadeInformer.GetComponent<GP_Squade_Scripts>().MedKitSquade_Arm > 0)
            {
                MS.GetComponent<Main_Scripts>().M_SX.PlayOneShot(Medkit);
                SquadeInformer.GetComponent<GP_Squade_Scripts>().MedKitSquade_Arm = SquadeInformer.GetComponent<GP_Squade_Scripts>().MedKitSquade_Arm - 1;
                var healthhill = SquadeInformer.GetComponent<GP_Squade_Scripts>().HealthOld / 3;
                SquadeInformer.GetComponent<GP_Squade_Scripts>().Health = SquadeInformer.GetComponent<GP_Squade_Scripts>().Health + healthhill;
                SquadeInformer.GetComponent<GP_Squade_Scripts>().Health = Mathf.Clamp(SquadeInformer.GetComponent<GP_Squade_Scripts>().Health, SquadeInformer.GetComponent<GP_Squade_Scripts>().Health, SquadeInformer.GetComponent<GP_Squade_Scripts>().HealthOld);
                t_MedkitTextArm.text = string.Empty + SquadeInformer.GetComponent<GP_Squade_Scripts>().MedKitSquade_Arm;
            }
        }
        else
        {
            t_MedkitTextArm.text = string.Empty + SquadeInformer.GetComponent<GP_Squade_Scripts>().MedKitSquade_Arm;
        }
    }

    /// <summary>
    /// Scientific medkit, usable when the squad is damaged or irradiated. It adds the full
    /// HealthOld and caps at HealthOld, so any health of zero or more ends at full. It also sets
    /// radiation to zero.
    /// </summary>
    public void PressMedkit_sci()
    {
        if ((SquadeInformer.GetComponent<GP_Squade_Scripts>().Health < SquadeInformer.GetComponent<GP_Squade_Scripts>().HealthOld) || ((SquadeInformer.GetComponent<GP_Squade_Scripts>().radiation > 0.0f)))
        {
            if (SquadeInformer.GetComponent<GP_Squade_Scripts>().MedKitSquade_Sci > 0)
            {
                MS.GetComponent<Main_Scripts>().M_SX.PlayOneShot(Medkit);
                SquadeInformer.GetComponent<GP_Squade_Scripts>().MedKitSquade_Sci = SquadeInformer.GetComponent<GP_Squade_Scripts>().MedKitSquade_Sci - 1;
                var healthhill = SquadeInformer.GetComponent<GP_Squade_Scripts>().HealthOld;
                SquadeInformer.GetComponent<GP_Squade_Scripts>().Health = SquadeInformer.GetComponent<GP_Squade_Scripts>().Health + healthhill;
                SquadeInformer.GetComponent<GP_Squade_Scripts>().radiation = 0;
                SquadeInformer.GetComponent<GP_Squade_Scripts>().Health = Mathf.Clamp(SquadeInformer.GetComponent<GP_Squade_Scripts>().Health, SquadeInformer.GetComponent<GP_Squade_Scripts>().Health, SquadeInformer.GetComponent<GP_Squade_Scripts>().HealthOld);
                t_MedkitText_Sci.text = string.Empty + SquadeInformer.GetComponent<GP_Squade_Scripts>().MedKitSquade_Sci;
            }
        }
        else
        {
            t_MedkitText_Sci.text = string.Empty + SquadeInformer.GetComponent<GP_Squade_Scripts>().MedKitSquade_Sci;
        }
    }

    /// <summary>
    /// Spends one anti-radiation dose to clear the squad's radiation, only when radiation is above
    /// zero. It plays the anabiotic sound.
    /// </summary>
    public void Press_Arad()
    {
        if ((SquadeInformer != null) && (SquadeInformer.GetComponent<GP_Squade_Scripts>().radiation > 0))
        {
            if (SquadeInformer.GetComponent<GP_Squade_Scripts>().AradKol > 0)
            {
                MS.GetComponent<Main_Scripts>().M_SX.PlayOneShot(Anabiot);
                SquadeInformer.GetComponent<GP_Squade_Scripts>().AradKol = SquadeInformer.GetComponent<GP_Squade_Scripts>().AradKol - 1;
                SquadeInformer.GetComponent<GP_Squade_Scripts>().radiation = 0;
                t_AradKol.text = string.Empty + SquadeInformer.GetComponent<GP_Squade_Scripts>().AradKol;
            }
        }
        else
        {
            t_AradKol.text = string.Empty + SquadeInformer.GetComponent<GP_Squade_Scripts>().AradKol;
        }
    }

    /// <summary>
    /// Orders the selected squad to the group's base, only if a base exists and the squad has no
    /// attack target.
    /// </summary>
    public void PRess_Go_ToBase()
    {
        if ((MGC.GetComponent<GP_Group_Scripts>().Base != null) && (SquadeInformer.GetComponent<GP_Squade_Scripts>().MyTargetAttack == null))
        {
            SquadeInformer.GetComponent<GP_Squade_Scripts>().MyTargetMove = MGC.GetComponent<GP_Group_Scripts>().Base;
            SquadeInformer.GetComponent<GP_Squade_Scripts>().Move = true;
        }
    }

    /// <summary>
    /// Disbands the selected squad. Each active warrior is returned to its unit type's stock in
    /// AllUnitArray, found by the warrior's MyUniIndex: Unit_Kol rises by one and the entry is
    /// refreshed. The squad object is destroyed afterwards. Inactive warriors return nothing.
    /// Example: three active warriors of one type raise that type's Unit_Kol by 3.
    /// </summary>
    public void PRess_Squade_Delete()
    {
        for (int i = 0; i < SquadeInformer.GetComponent<GP_Squade_Scripts>().WarriorSquade.Length; i++)
        {
            if (SquadeInformer.GetComponent<GP_Squade_Scripts>().WarriorSquade[i].activeSelf)
            {
                MS.GetComponent<Main_Scripts>().AllUnitArray[SquadeInformer.GetComponent<GP_Squade_Scripts>().WarriorSquade[i].GetComponent<GP_Warrior_Scripts>().MyUniIndex].GetComponent<GP_Unit_Class_Scripts>().Unit_Kol = (MS.GetComponent<Main_Scripts>().AllUnitArray[SquadeInformer.GetComponent<GP_Squade_Scripts>().WarriorSquade[i].GetComponent<GP_Warrior_Scripts>().MyUniIndex].GetComponent<GP_Unit_Class_Scripts>().Unit_Kol + 1);
                MS.GetComponent<Main_Scripts>().AllUnitArray[SquadeInformer.GetComponent<GP_Squade_Scripts>().WarriorSquade[i].GetComponent<GP_Warrior_Scripts>().MyUniIndex].GetComponent<GP_Unit_Class_Scripts>().Refresh();
            }
        }
        Destroy(SquadeInformer.gameObject);
    }

    /// <summary>
    /// Shows whichever sub-panel OpenPanel holds; HideAllpanel below hides it the same way.
    /// </summary>
    public void ShowPanel()
    {
        OpenPanel.SetActive(true);
    }

    public void HideAllpanel()
    {
        OpenPanel.SetActive(false);
    }

    /// <summary>
    /// Fills the monster panel from the monster component on SquadeInformer, then opens or swaps
    /// panels as in PanelGunOpen.
    /// </summary>
    public void PaneMonsterOpen()
    {
        t_MonsterName.text = string.Empty + SquadeInformer.GetComponent<GP_MonsterSquade_Scripts>().NameMonster;
        MonsterIcon.sprite = SquadeInformer.GetComponent<GP_MonsterSquade_Scripts>().IconMonster;
        if ((GetComponent<Animator>().GetBool("Open") == false))
        {
            OpenPanel = PanelMonsterInfo;
            GetComponent<Animator>().SetBool("Open", true);
            MS.GetComponent<Main_Scripts>().M_SX.PlayOneShot(InventOpen);
        }
        else
        {
            OpenPanel.SetActive(false);
            OpenPanel = PanelMonsterInfo;
            OpenPanel.SetActive(true);
        }
    }

    /// <summary>
    /// Fills the location panel for LocalInformer. A location held by our group shows the main
    /// controls. Others show the enemy or neutral view, chosen by the location's Enemy flag.
    /// </summary>
    public void PanelInfoOpen()
    {
        if (LocalInformer.GetComponent<GP_Local_Scripts>().LocalGroupZahvatchik == MS.GetComponent<Main_Scripts>().text_NameGroupThis)
        {
            // The gun creation control appears on our location only when some group has a base
            // there (BaseGroup not empty).
            if (LocalInformer.GetComponent<GP_Local_Scripts>().BaseGroup != string.Empty)
            {
                GunCreate.SetActive(true);
            }
            else
            {
                GunCreate.SetActive(false);
            }
            PL_Main.SetActive(true);
            PL_Neutral.SetActive(false);
            PL_Enemy.SetActive(false);
            // Base building is disabled when our own base already stands here.
            if (LocalInformer.GetComponent<GP_Local_Scripts>().BaseGroup == MS.GetComponent<Main_Scripts>().text_NameGroupThis)
            {
                ButtonCreateBase.interactable = false;
            }
            else
            {
                ButtonCreateBase.interactable = true;
            }
        }
        else
        {
            if (LocalInformer.GetComponent<GP_Local_Scripts>().Enemy == true)
            {
                PL_Main.SetActive(false);
                PL_Neutral.SetActive(false);
                PL_Enemy.SetActive(true);
            }
            else
            {
                PL_Main.SetActive(false);
                PL_Neutral.SetActive(true);
                PL_Enemy.SetActive(false);
            }
        }

        // Anomalous locations show the artifact sub-panel, where ArtefactHave above zero means
        // artifacts are present.
        if (LocalInformer.GetComponent<GP_Local_Scripts>().Anomalies == true)
        {
            SubPanel_AnomalInfo.SetActive(true);
            ArtHaveName.text = string.Empty + LocalInformer.GetComponent<GP_Local_Scripts>().ArtHave;
            if (LocalInformer.GetComponent<GP_Local_Scripts>().ArtefactHave > 0)
            {
                ArtHaveText.text = "Есть артефакты";
            }
            else
            {
                ArtHaveText.text = "Нет артефактов";
            }

        }
        else
        {
            SubPanel_AnomalInfo.SetActive(false);
        }

        // The location name shown is the name of the location's GameObject.
        t_LocalName.text = string.Empty + LocalInformer.GetComponent<GP_Local_Scripts>().name;
        t_GroupZahvat.text = "Под контролем группировки: " + LocalInformer.GetComponent<GP_Local_Scripts>().LocalGroupZahvatchik;
        t_ClassLocal.text = string.Empty + LocalInformer.GetComponent<GP_Local_Scripts>().s_ClassLocal;
        if ((GetComponent<Animator>().GetBool("Open") == false))
        {
            OpenPanel = PanelInfoLocal;
            GetComponent<Animator>().SetBool("Open", true);
            MS.GetComponent<Main_Scripts>().M_SX.PlayOneShot(InventOpen);
        }
        else
        {
            OpenPanel.SetActive(false);
            OpenPanel = PanelInfoLocal;
            OpenPanel.SetActive(true);
        }
    }

    /// <summary>
    /// An empty slot (image disabled) opens the artifact picker through AddArt and closes the
    /// panel. A filled slot gives its artifact back to stock, marks the slot empty with 999 and
    /// recomputes the bonuses.
    /// </summary>
    public void PressArtcontainer1()
    {
        if (ArtContainer_1.enabled == false)
        {
            AddArt();
            GetComponent<Animator>().SetBool("Open", false);
        }
        else
        {
            // The stock count is raised before Art1 is overwritten, because Art1 is still the
            // index of the artifact being returned.
            MS.GetComponent<Main_Scripts>().Artarray[SquadeInformer.GetComponent<GP_Squade_Scripts>().Art1].GetComponent<GP_Artifact_Scripts>().kolatr++;
            SquadeInformer.GetComponent<GP_Squade_Scripts>().Art1 = 999;
            ArtContainer_1.enabled = false;
            ArtAddRefresh();
        }
    }

    /// <summary>
    /// Same as PressArtcontainer1, for slot 2.
    /// </summary>
    public void PressArtcontainer2()
    {
        if (ArtContainer_2.enabled == false)
        {
            AddArt();
            GetComponent<Animator>().SetBool("Open", false);
        }
        else
        {
            MS.GetComponent<Main_Scripts>().Artarray[SquadeInformer.GetComponent<GP_Squade_Scripts>().Art2].GetComponent<GP_Artifact_Scripts>().kolatr++;
            SquadeInformer.GetComponent<GP_Squade_Scripts>().Art2 = 999;
            ArtContainer_2.enabled = false;
            ArtAddRefresh();
        }
    }

    /// <summary>
    /// Same as PressArtcontainer1, for slot 3.
    /// </summary>
    public void PressArtcontainer3()
    {
        if (ArtContainer_3.enabled == false)
        {
            AddArt();
            GetComponent<Animator>().SetBool("Open", false);
        }
        else
        {
            MS.GetComponent<Main_Scripts>().Artarray[SquadeInformer.GetComponent<GP_Squade_Scripts>().Art3].GetComponent<GP_Artifact_Scripts>().kolatr++;
            SquadeInformer.GetComponent<GP_Squade_Scripts>().Art3 = 999;
            ArtContainer_3.enabled = false;
            ArtAddRefresh();
        }
    }

    /// <summary>
    /// Switches the mini panel to its resources view and tells the artifact panel which squad
    /// receives the chosen artifact.
    /// </summary>
    private void AddArt()
    {
        PanelArtOpen.GetComponent<GP_Minipanel_Scripts>().Press_Resources();
        ArtMainPanel.GetComponent<GP_ArtPanelMain>().SquadeCallerArt = SquadeInformer;
        GetComponent<Animator>().SetBool("Open", false);
    }

    /// <summary>
    /// Fills the panel for one of our squads from SquadeInformer, then opens or swaps panels.
    /// </summary>
    public void PanelSquadeInfoOpen()
    {
        // Capture is offered only when the squad stands on a location that is neither hostile nor
        // already held by our group. With no location, the button is disabled.
        if (SquadeInformer.GetComponent<GP_Squade_Scripts>().Collocal != null)
        {
            if ((SquadeInformer.GetComponent<GP_Squade_Scripts>().Collocal.GetComponent<GP_Local_Scripts>().Enemy == false) && (SquadeInformer.GetComponent<GP_Squade_Scripts>().Collocal.GetComponent<GP_Local_Scripts>().LocalGroupZahvatchik != MS.GetComponent<Main_Scripts>().text_NameGroupThis))
            {
                buttonZahvat.interactable = true;
            }
            else
            {
                buttonZahvat.interactable = false;
            }
        }
        else
        {
            buttonZahvat.interactable = false;
        }

        // Each artifact slot shows its artifact icon when filled and hides its image when it holds
        // 999. PressArtcontainer1 to 3 read that enabled state to tell empty from full.
        if (SquadeInformer.GetComponent<GP_Squade_Scripts>().Art1 != 999f)
        {
            ArtContainer_1.enabled = true;
            ArtContainer_1.sprite = MS.GetComponent<Main_Scripts>().Artarray[SquadeInformer.GetComponent<GP_Squade_Scripts>().Art1].GetComponent<GP_Artifact_Scripts>().ArtIcon;
        }
        else
        {
            ArtContainer_1.enabled = false;
        }

        if (SquadeInformer.GetComponent<GP_Squade_Scripts>().Art2 != 999f)
        {
            ArtContainer_2.enabled = true;
            ArtContainer_2.sprite = MS.GetComponent<Main_Scripts>().Artarray[SquadeInformer.GetComponent<GP_Squade_Scripts>().Art2].GetComponent<GP_Artifact_Scripts>().ArtIcon;
        }
        else
        {
            ArtContainer_2.enabled = false;
        }

        if (SquadeInformer.GetComponent<GP_Squade_Scripts>().Art3 != 999f)
        {
            ArtContainer_3.enabled = true;
            ArtContainer_3.sprite = MS.GetComponent<Main_Scripts>().Artarray[SquadeInformer.GetComponent<GP_Squade_Scripts>().Art3].GetComponent<GP_Artifact_Scripts>().ArtIcon;
        }
        else
        {
            ArtContainer_3.enabled = false;
        }

        // All warrior icons are reset first, so slots of inactive warriors show the empty
        // placeholder.
        for (var i = 0; i < Warriors.Length; i++)
        {
            Warriors[i].sprite = NullWarior;
        }
        t_MedkitText.text = string.Empty + SquadeInformer.GetComponent<GP_Squade_Scripts>().MedKitSquade;
        t_MedkitTextArm.text = string.Empty + SquadeInformer.GetComponent<GP_Squade_Scripts>().MedKitSquade_Arm;
        t_MedkitText_Sci.text = string.Empty + SquadeInformer.GetComponent<GP_Squade_Scripts>().MedKitSquade_Sci;
        if (SquadeInformer.GetComponent<GP_Squade_Scripts>().DetectorArt == 0)
        {
            tdetectortext.text = "Нет";
        }
        else
        {
            tdetectortext.text = "Есть";
        }
        tanabiottext.text = string.Empty + SquadeInformer.GetComponent<GP_Squade_Scripts>().anabiot;
        t_NameGroupText.text = SquadeInformer.GetComponent<GP_Squade_Scripts>().NameGroup;
        t_Attck.text = "Урон: " + SquadeInformer.GetComponent<GP_Squade_Scripts>().Attack;
        t_Armor.text = "Броня: " + SquadeInformer.GetComponent<GP_Squade_Scripts>().Armore;
        // The maximum is set before the value, so a health above the previous maximum is not
        // clamped.
        HPSlider.maxValue = SquadeInformer.GetComponent<GP_Squade_Scripts>().HealthOld;
        HPSlider.value = SquadeInformer.GetComponent<GP_Squade_Scripts>().Health;
        Slider_Radiation.value = SquadeInformer.GetComponent<GP_Squade_Scripts>().radiation;
        t_AradKol.text = string.Empty + SquadeInformer.GetComponent<GP_Squade_Scripts>().AradKol;
        t_NameSquade.text = string.Empty + SquadeInformer.GetComponent<GP_Squade_Scripts>().NameSquade;

        for (var i = 0; i < Warriors.Length; i++)
        {
            // Icons come from the squad's own group, found by NameGroup, and are indexed by the
            // warrior's MyUniIndex.
            if (SquadeInformer.GetComponent<GP_Squade_Scripts>().WarriorSquade[i].gameObject.activeSelf)
            {
                GameObject FindFromGroup = GameObject.Find(SquadeInformer.GetComponent<GP_Squade_Scripts>().NameGroup);
                Warriors[i].sprite = FindFromGroup.GetComponent<GP_Group_Scripts>().UnitIcon[SquadeInformer.GetComponent<GP_Squade_Scripts>().WarriorSquade[i].GetComponent<GP_Warrior_Scripts>().MyUniIndex];
            }
        }

        if ((GetComponent<Animator>().GetBool("Open") == false))
        {
            OpenPanel = PanelInfoSquade;
            GetComponent<Animator>().SetBool("Open", true);
            MS.GetComponent<Main_Scripts>().M_SX.PlayOneShot(InventOpen);
        }
        else
        {
            OpenPanel.SetActive(false);
            OpenPanel = PanelInfoSquade;
            OpenPanel.SetActive(true);
        }
    }

    /// <summary>
    /// Panel for squads of other groups; it shows only the owning group's name.
    /// </summary>
    public void PanelSquadeNoMeinfoOpen()
    {
        t_NoMeinSquadename.text = "Отряд группировки: " + SquadeInformer.GetComponent<GP_Squade_Scripts>().NameGroup;
        if ((GetComponent<Animator>().GetBool("Open") == false))
        {
            OpenPanel = SquadeMoMeinInformer;
            GetComponent<Animator>().SetBool("Open", true);
            MS.GetComponent<Main_Scripts>().M_SX.PlayOneShot(InventOpen);
        }
        else
        {
            OpenPanel.SetActive(false);
            OpenPanel = SquadeMoMeinInformer;
            OpenPanel.SetActive(true);
        }
    }

    /// <summary>
    /// Plays the close sound and clears the Open flag. The sub-panel in OpenPanel is left as it is.
    /// </summary>
    public void PanelClose()
    {
        MS.GetComponent<Main_Scripts>().M_SX.PlayOneShot(InventColse);
        GetComponent<Animator>().SetBool("Open", false);
    }

    /// <summary>
    /// Sends the first free squad of ours, using the same test as PressFreeSquade, to LocalInformer
    /// and lets our group announce the move.
    /// </summary>
    public void Press_GoFreeSquadeToPosition()
    {
        bool FreeSquade = true;
        ArraySquade = GameObject.FindGameObjectsWithTag("Squade");
        for (int A = 0; A < ArraySquade.Length; A++)
        {
            if ((ArraySquade[A].GetComponent<GP_Squade_Scripts>().MyTargetMove == null) && (ArraySquade[A].GetComponent<GP_Squade_Scripts>().MySquade == FreeSquade) && (ArraySquade[A].GetComponent<GP_Squade_Scripts>().LocalZahvatMy == null))
            {
                ArraySquade[A].GetComponent<GP_Squade_Scripts>().MyTargetMove = LocalInformer.gameObject;
                ArraySquade[A].GetComponent<GP_Squade_Scripts>().Move = true;
                MGC.GetComponent<GP_Group_Scripts>().MoveSay();
                A = 500;
            }
        }
    }

    /// <summary>
    /// Asks a non-hostile squad of another group with no move target to go to LocalInformer. Its
    /// group's relation value toward us must be at least -1000. Example: -1000 qualifies; -1001
    /// does not, and the search goes on to the next squad.
    /// </summary>
    public void PressCanHelpFrendstoLocal()
    {
        ArraySquade = GameObject.FindGameObjectsWithTag("Squade");
        for (int A = 0; A < ArraySquade.Length; A++)
        {
            if ((ArraySquade[A].GetComponent<GP_Squade_Scripts>().MyTargetMove == null) && (ArraySquade[A].GetComponent<GP_Squade_Scripts>().MySquade == false) && (ArraySquade[A].GetComponent<GP_Squade_Scripts>().Enemy == false))
            {
                GameObject Refgroup = GameObject.Find(ArraySquade[A].GetComponent<GP_Squade_Scripts>().NameGroup);
                // RelativeValue is indexed by our group's identifier from Main_Scripts.
                if (Refgroup.GetComponent<GP_Group_Scripts>().RelativeValue[MS.GetComponent<Main_Scripts>().MyIdentifer] >= -1000)
                {
                    ArraySquade[A].GetComponent<GP_Squade_Scripts>().MyTargetMove = LocalInformer.gameObject;
                    ArraySquade[A].GetComponent<GP_Squade_Scripts>().Move = true;
                    Refgroup.GetComponent<GP_Group_Scripts>().MoveSay();
                    MS.GetComponent<Main_Scripts>().SayAny = true;
                    A = 500;
                }
            }
        }
    }

    /// <summary>
    /// Moves our base to LocalInformer. The old base location's BaseGroup is cleared first, so the
    /// old location no longer names us as its base. Locations with anomalies cannot hold a base.
    /// </summary>
    public void PressMakeBase()
    {
        if (LocalInformer.GetComponent<GP_Local_Scripts>().Anomalies == false)
        {
            GameObject Findgroup = GameObject.Find(MS.GetComponent<Main_Scripts>().text_NameGroupThis);
            if (Findgroup.GetComponent<GP_Group_Scripts>().Base != null)
            {
                Findgroup.GetComponent<GP_Group_Scripts>().Base.GetComponent<GP_Local_Scripts>().BaseGroup = string.Empty;
            }
            Findgroup.GetComponent<GP_Group_Scripts>().Base = LocalInformer.gameObject;
            LocalInformer.GetComponent<GP_Local_Scripts>().BaseGroup = MS.GetComponent<Main_Scripts>().text_NameGroupThis;
            ButtonCreateBase.interactable = false;
        }
    }

    /// <summary>
    /// Starts capturing the location the selected squad stands on, if it is not already being
    /// captured. Relations drop by 1000 both ways, the owner's value toward us and ours toward the
    /// owner; for example, 200 becomes -800. The owner then rechecks relations with CheckGroupIndex
    /// pointing at us. The squad is recorded as first capturer before ZahvatStart runs.
    /// </summary>
    public void PressZahvatFrend()
    {
        if ((SquadeInformer.GetComponent<GP_Squade_Scripts>().Collocal != null) && (SquadeInformer.GetComponent<GP_Squade_Scripts>().Collocal.GetComponent<GP_Local_Scripts>().Zahvat == false))
        {
            GameObject FindGroup = GameObject.Find(SquadeInformer.GetComponent<GP_Squade_Scripts>().Collocal.GetComponent<GP_Local_Scripts>().LocalGroupZahvatchik);
            FindGroup.GetComponent<GP_Group_Scripts>().RelativeValue[MS.GetComponent<Main_Scripts>().MyIdentifer] = FindGroup.GetComponent<GP_Group_Scripts>().RelativeValue[MS.GetComponent<Main_Scripts>().MyIdentifer] - 1000;
            FindGroup.GetComponent<GP_Group_Scripts>().CheckGroupIndex = MS.GetComponent<Main_Scripts>().MyIdentifer;
            GameObject MainGroup = GameObject.Find(MS.GetComponent<Main_Scripts>().text_NameGroupThis);
            MainGroup.GetComponent<GP_Group_Scripts>().RelativeValue[FindGroup.GetComponent<GP_Group_Scripts>().Identider] = MainGroup.GetComponent<GP_Group_Scripts>().RelativeValue[FindGroup.GetComponent<GP_Group_Scripts>().Identider] - 1000;
            FindGroup.GetComponent<GP_Group_Scripts>().ChechkRelatives();
            SquadeInformer.GetComponent<GP_Squade_Scripts>().Collocal.GetComponent<GP_Local_Scripts>().FirstZahvatchik = SquadeInformer.gameObject;
            SquadeInformer.GetComponent<GP_Squade_Scripts>().Collocal.GetComponent<GP_Local_Scripts>().ZahvatStart();
        }
    }

}
