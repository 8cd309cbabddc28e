/*
 * Runs a scripted tutorial on the map. Start marks the tutorial as seen in player preferences and
 * localizes its texts. The public step methods point CameraScroller at successive objects and
 * activate them, and the mission-complete methods swap task panels and play a sound. ToNewGame
 * hands a loader that survives the scene change the NewCompaning scene. Update runs a five-second
 * Say timer and, while CamZoom is on, zooms the main camera every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Study_Scripts : MonoBehaviour {

    public bool CamZoom;
    /// <summary>
    /// Upper zoom limit; Update clamps the orthographic size between 1.3 and this value.
    /// </summary>
    private float CamZoomValue = 2.5f;
    public float orthoZoomSpeed = 0.03f;

    public GameObject MyBase;
    public GameObject NeutralPos;
    public GameObject EnemyBase;
    public GameObject My_R_squade;

    public GameObject My_S_Squade_1;
    public GameObject My_S_Squade_2;

    public GameObject PanelStudy_Mis;
    public GameObject PanelStudy_Done;
    public GameObject TargetMoveMis;

    public GameObject PanelMisZahvat;
    public GameObject PanelMisZahvatDOne;
    public GameObject TargetZahvat;

    public GameObject En_Squade_1;
    public GameObject En_Squade_2;

    public int KillEnemy;
    public GameObject Panel_Killmis;
    public GameObject Panel_Kill_MisDone;

    public GameObject PrefabLoader;

    public Text[] Array_Study_Text;
    public string[] TextRUS;
    public string[] TextENG;

    public Text t_title_Map;
    public Text t_title_go;

    public bool Say;
    /// <summary>
    /// Countdown for Say, reset to five seconds each time it runs out.
    /// </summary>
    private float timetosay = 5f;
    private AudioSource R_SX_AS;
    public AudioClip MisComplete;
    public AudioClip Button_Click;

    public void play_click ()
    {
        R_SX_AS.PlayOneShot(Button_Click);
    }

    void Start ()
    {
        // Needs a scene object named R_SX with an AudioSource, since every sound in this class
        // plays through it.
        R_SX_AS = GameObject.Find("R_SX").GetComponent<AudioSource>();

        PlayerPrefs.SetInt("Std", 1);

        //язык включим
        for (int i = 0; i < Array_Study_Text.Length; i++)
        {
            // TextRUS and TextENG are read at the same index as Array_Study_Text, so each must be
            // at least as long as Array_Study_Text or the loop throws.
            if (PlayerPrefs.GetString("W3_Language") == "Rus")
            {
                Array_Study_Text[i].text = TextRUS[i];
            }
            else
            {
                Array_Study_Text[i].text = TextENG[i];
            }
        }

        if (PlayerPrefs.GetString("W3_Language") == "Rus")
        {
            t_title_Map.text = "Локация: Окрестности Юпитера \n Группировка: Монолит";
            t_title_go.text = "Начать";
        }
        else
        {
            t_title_Map.text = "Location: Surroundings of Jupiter \n Faction: Monolith";
            t_title_go.text = "Start";
        }
    }

	// Update is called once per frame
	void Update ()
    {
        // Say clears itself after five seconds of game time; at 60 frames a second that is about
        // 300 frames.
        if (Say)
        {
            timetosay -= Time.deltaTime;

            if (timetosay <= 0f)
            {
                timetosay = 5f;
                Say = false;
            }
        }
     
        if (CamZoom)
        {
            // Steps are applied per frame and are not scaled by Time.deltaTime. With the −0.03
            // speed set in ZoomToBase, a size of 2.5 reaches the 1.3 floor after (2.5 − 1.3) /
            // 0.03 = 40 frames and then stays there.
            Camera.main.orthographicSize += orthoZoomSpeed;
            // Keep the orthographic size between 1.3 and the zoom limit.
            Camera.main.orthographicSize = Mathf.Clamp(Camera.main.orthographicSize, 1.3f, CamZoomValue);
        }
      
	}

    public void Press_Next ()
    {
        gameObject.GetComponent<Animator>().SetBool("Next", true);
    }

    public void ZoomToBase ()
    {
        MyBase.SetActive(true);
        Camera.main.GetComponent<CameraScroller>().ObjectLook = MyBase.transform;
        // A negative speed zooms in. Setting Follow with an ObjectLook makes CameraScroller glide
        // toward the base, clamped to its border limits.
        orthoZoomSpeed = -0.03f;
        CamZoom = true;
        Camera.main.GetComponent<CameraScroller>().Follow = true;
    }

    public void ShowNeutral ()
    {
        NeutralPos.SetActive(true);
        Camera.main.GetComponent<CameraScroller>().ObjectLook = NeutralPos.transform;
        orthoZoomSpeed = -0.03f;
        // Turns the zoom off, leaving the orthographic size wherever ZoomToBase stopped it.
        CamZoom = false;
        Camera.main.GetComponent<CameraScroller>().Follow = true;
    }

    public void ShowEnemy ()
    {
        EnemyBase.SetActive(true);
        Camera.main.GetComponent<CameraScroller>().ObjectLook = EnemyBase.transform;
        Camera.main.GetComponent<CameraScroller>().Follow = true;

    }

    public void Show_R_Squade ()
    {
        My_R_squade.SetActive(true);
        Camera.main.GetComponent<CameraScroller>().ObjectLook = My_R_squade.transform;
        Camera.main.GetComponent<CameraScroller>().Follow = true;
    }

    public void MissionMove_complete ()
    {
        PanelStudy_Mis.SetActive(false);
        PanelStudy_Done.SetActive(true);
        TargetMoveMis.SetActive(false);

        R_SX_AS.PlayOneShot(MisComplete);
    }

    public void MissionZahvat_complete()
    {
        PanelMisZahvat.SetActive(false);
        PanelMisZahvatDOne.SetActive(true);

        R_SX_AS.PlayOneShot(MisComplete);
    }

    public void Enable_Squade ()
    {
        En_Squade_1.GetComponent<Test_Squade_Scripts>().MainGo.SetActive(true);
        // Both enemy squads are placed at MyBase's position before Move_Start is called, so their
        // movement begins from the player's base.
        En_Squade_1.GetComponent<Test_Squade_Scripts>().Mover.transform.position = MyBase.transform.position;
        En_Squade_1.GetComponent<Test_Squade_Scripts>().Move_Start();


        En_Squade_2.GetComponent<Test_Squade_Scripts>().MainGo.SetActive(true);
        En_Squade_2.GetComponent<Test_Squade_Scripts>().Mover.transform.position = MyBase.transform.position;
        En_Squade_2.GetComponent<Test_Squade_Scripts>().Move_Start();

        My_S_Squade_1.SetActive(true);
        My_S_Squade_2.SetActive(true);
    }

    public void CheckKill ()
    {
        // The kill mission counts as done at two kills. KillEnemy is not changed in this class, so
        // callers must raise it and then call CheckKill.
        if (KillEnemy >= 2)
        {
            Panel_Killmis.SetActive(false);
            Panel_Kill_MisDone.SetActive(true);

            R_SX_AS.PlayOneShot(MisComplete);
        }
    }

    public void ToNewGame ()
    {
        // DontDestroyOnLoad keeps the loader across the scene change. Its direct child named Core
        // must hold Small_Loader_Scripts, whose LoadScene then opens NewCompaning and whose
        // DestroyThis removes this root object.
        GameObject MSSmall = (GameObject)Instantiate(PrefabLoader);
        MSSmall.transform.FindChild("Core").GetComponent<Small_Loader_Scripts>().SceneName = "NewCompaning";
        DontDestroyOnLoad(MSSmall.gameObject);
    }
}
