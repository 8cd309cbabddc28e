/*
 * Drives a guided pass over the game screen. Start caches the main objects and UI elements by
 * name, then hides the navigation panel, control panel and right-side buttons. Button handlers
 * later reveal those pieces, point the camera at chosen scene objects and set PosChecker. Every
 * frame, Update slides the Checker marker toward PosChecker. Press_Start and Press_DONTSTUDY
 * restore all the hidden UI, destroy this object and write 1 under the PlayerPrefs key
 * SDBComplete. Start must run before any handler, because every handler uses the cached
 * references.
 */
using UnityEngine;

public class GP_Study_Scripts: MonoBehaviour 
{
    /// <summary>
    /// Checker is the marker moved in Update. Start replaces any value assigned in the Inspector
    /// with the object tagged MissCheck.
    /// </summary>
    public GameObject Checker;
    private GameObject MS;
    private GameObject MGC;       
    
    public GameObject PanelNavigation;
    public GameObject PanelRight;
    public GameObject buttonInfo;
    public GameObject b_unit;
    public GameObject b_realtiv;
    public GameObject b_art;
    public GameObject b_Miss;
    public GameObject b_menu;

    /// <summary>
    /// This is the transform the marker follows. It is null until a handler sets it, and while it
    /// is null the marker stays where it is.
    /// </summary>
    public Transform PosChecker;
    private GameObject RSQ;

    void Start()
    {
        // MGC is looked up by the group name held on the MS object's Main_Scripts, so an object
        // named "MS" and an object named after that group must both exist.
        this.MS = GameObject.Find("MS");
        this.MGC = GameObject.Find(MS.GetComponent<Main_Scripts>().text_NameGroupThis);
        
        Checker = GameObject.FindWithTag("MissCheck");
        this.b_menu = GameObject.Find("B_Menu");
        this.PanelNavigation = GameObject.Find("PanelNavigation");
        this.PanelRight = GameObject.Find("ControlPanel");
        this.buttonInfo = GameObject.Find("B_Info");
        this.b_unit = GameObject.Find("B_Unit");
        this.b_realtiv = GameObject.Find("B_Relatives");
        this.b_art = GameObject.Find("B_Resouces");
        this.b_Miss = GameObject.Find("B_Mission");

        // These objects are hidden only after they have been found. GameObject.Find skips inactive
        // objects, so the cached references are the only way the later handlers can reach them
        // again.
        b_menu.SetActive(false);
        this.PanelNavigation.SetActive(false);
        this.PanelRight.SetActive(false);
        this.buttonInfo.SetActive(false);
        this.b_unit.SetActive(false);
        this.b_realtiv.SetActive(false);
        this.b_art.SetActive(false);
        this.b_Miss.SetActive(false);
    }


    void Update()
    {
        // The interpolation factor is 5 * deltaTime. At 60 frames per second that is about 0.083,
        // so the marker covers roughly 8% of the remaining distance each frame and eases in.
        // Assigning a Vector2 sets the marker's z to 0.
        if (PosChecker != null)
            Checker.transform.position = Vector2.Lerp(Checker.transform.position, PosChecker.position, 5 * Time.deltaTime); 
    }


    public void PressToShowMwSubpanelSquadeInfo()
    {
        GameObject vdmw = GameObject.Find("SIContent");
        // These three handlers scroll the same SIContent to vertical offsets of 180, 0 and 330.
        vdmw.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 180f);
    }

    public void PressToShowMwSubpanelStatinfo()
    {
        GameObject vdmw = GameObject.Find("SIContent");
        vdmw.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
    }

    public void PressToShowMwSubpanelSquadeInfoCONTROL()
    {
        GameObject vdmw = GameObject.Find("SIContent");
        vdmw.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 330f);
    }

    //------LEFT
    public void Press_Show_MyBase()
    {
        // The camera follows the base of this player's group, and the marker is sent to the same
        // spot.
        Camera.main.GetComponent<CameraScroller>().ObjectLook = this.MGC.GetComponent<GP_Group_Scripts>().Base.transform;
        Camera.main.GetComponent<CameraScroller>().Follow = true;
        this.PosChecker = this.MGC.GetComponent<GP_Group_Scripts>().Base.transform;
    }

    public void Press_ToMeinBase()
    {
        // This opens the left info panel for the group's base by passing that base to the panel
        // before opening it.
        this.MS.GetComponent<Main_Scripts>().LeftPanel.GetComponent<GP_LeftInfoPanel_Scripts>().LocalInformer = this.MGC.GetComponent<GP_Group_Scripts>().Base.gameObject;
        this.MS.GetComponent<Main_Scripts>().LeftPanel.GetComponent<GP_LeftInfoPanel_Scripts>().PanelInfoOpen();
    }

    public void Press_ToNeutralPos()
    {
        // Closes the left panel first, then moves to the first local that is neither an enemy nor
        // captured by this player's group. The order of FindGameObjectsWithTag results is not
        // guaranteed, and if no local matches, the camera and marker stay as they were.
        this.MS.GetComponent<Main_Scripts>().LeftPanel.GetComponent<GP_LeftInfoPanel_Scripts>().PanelClose();
        GameObject[] array = GameObject.FindGameObjectsWithTag("Local");
        for (int i = 0; i < array.Length; i++)
        {
            if (!array[i].GetComponent<GP_Local_Scripts>().Enemy & (array[i].GetComponent<GP_Local_Scripts>().LocalGroupZahvatchik != this.MS.GetComponent<Main_Scripts>().text_NameGroupThis))
            {
                Camera.main.GetComponent<CameraScroller>().ObjectLook = array[i].transform;
                Camera.main.GetComponent<CameraScroller>().Follow = true;
                this.PosChecker = array[i].transform;
                // Setting i to 500 ends the loop after the first match, provided there are fewer
                // than 501 locals.
                i = 500;
            }
        }
    }

    public void Press_ToEnemyPos()
    {
        bool all = true;
        GameObject[] array = GameObject.FindGameObjectsWithTag("Local");
        for (int i = 0; i < array.Length; i++)
        {
            // Since all is true, this picks the first local whose Enemy flag is set and that is
            // not held by this group. Unlike the neutral case, the left panel is not closed first.
            if (array[i].GetComponent<GP_Local_Scripts>().Enemy == all & (array[i].GetComponent<GP_Local_Scripts>().LocalGroupZahvatchik != this.MS.GetComponent<Main_Scripts>().text_NameGroupThis))
            {
                Camera.main.GetComponent<CameraScroller>().ObjectLook = array[i].transform;
                Camera.main.GetComponent<CameraScroller>().Follow = true;
                this.PosChecker = array[i].transform;
                i = 500;
            }
        }
    }

    public void Press_ToAnomal()
    {
        GameObject[] array = GameObject.FindGameObjectsWithTag("Local");
        for (int i = 0; i < array.Length; i++)
        {
            // Any local with Anomalies set qualifies, whoever holds it.
            if (array[i].GetComponent<GP_Local_Scripts>().Anomalies)
            {
                Camera.main.GetComponent<CameraScroller>().ObjectLook = array[i].transform;
                Camera.main.GetComponent<CameraScroller>().Follow = true;
                this.PosChecker = array[i].transform;
                i = 500;
            }
        }
    }

    public void Press_CloseLeftPanel()
    {
        this.PanelNavigation.transform.parent.GetComponent<GP_LeftInfoPanel_Scripts>().PanelClose();
    }

    public void Press_ToLogovo()
    {
        // This requires an active object tagged MonsterSpawner. The two handlers after it likewise
        // need an object tagged Trader and an object named Проводник.
        GameObject line = GameObject.FindWithTag("MonsterSpawner");
        Camera.main.GetComponent<CameraScroller>().ObjectLook = line.transform;
        Camera.main.GetComponent<CameraScroller>().Follow = true;
        this.PosChecker = line.transform;
    }

    public void Press_ToShop()
    {
        GameObject havan = GameObject.FindWithTag("Trader");
        Camera.main.GetComponent<CameraScroller>().ObjectLook = havan.transform;
        Camera.main.GetComponent<CameraScroller>().Follow = true;
        this.PosChecker = havan.transform;
    }

    public void Press_ToTrooper()
    {
        GameObject trooper = GameObject.Find("Проводник");
        Camera.main.GetComponent<CameraScroller>().ObjectLook = trooper.transform;
        Camera.main.GetComponent<CameraScroller>().Follow = true;
        this.PosChecker = trooper.transform;
    }

    //***********RIGHT
    public void Press_ToUIRightEnable()
    {
        // This shows the menu button, the control panel and the right-side buttons, but not the
        // navigation panel, which Press_ToUILeftEnable shows on its own.
        this.b_menu.SetActive(true);
        this.PanelRight.SetActive(true);
        this.buttonInfo.SetActive(true);
        this.b_unit.SetActive(true);
        this.b_realtiv.SetActive(true);
        this.b_art.SetActive(true);
        this.b_Miss.SetActive(true);
    }

    public void Press_ToUILeftEnable()
    {
        this.PanelNavigation.SetActive(true);
    }

   
    public void Press_ToOpenNavigate()
    {
        this.PanelNavigation.transform.parent.GetComponent<GP_LeftInfoPanel_Scripts>().PRessNavigationOpen();
    }
    public void Press_ToOpenUnit()
    {
        this.PanelRight.GetComponent<GP_Minipanel_Scripts>().Press_Unit();
    }

    public void Press_CloseRIGHT()
    {
        this.PanelRight.GetComponent<GP_Minipanel_Scripts>().Press_ClosePanel();
    }

    public void Press_ToNewSquade()
    {
        this.PanelRight.GetComponent<GP_Minipanel_Scripts>().PanelOption.SetActive(false);
        this.PanelRight.GetComponent<GP_Minipanel_Scripts>().PanelNewquade.SetActive(true);
        this.PanelRight.GetComponent<GP_Minipanel_Scripts>().PanelNewquade.GetComponent<GP_SquadeCreate_Scripts>().RfreshName();
    }

    public void Panel_PressCreate()
    {
        // After creating the squad, the option panel is restored, the creation panel is hidden and
        // the right panel is closed. The camera then jumps to the first Squade-tagged object that
        // belongs to this player's group.
        PanelRight.GetComponent<GP_Minipanel_Scripts>().PanelNewquade.GetComponent<GP_SquadeCreate_Scripts>().PressCreate();
        PanelRight.GetComponent<GP_Minipanel_Scripts>().PanelOption.SetActive(true);
        PanelRight.GetComponent<GP_Minipanel_Scripts>().PanelNewquade.SetActive(false);
        PanelRight.GetComponent<GP_Minipanel_Scripts>().Press_ClosePanel();

        GameObject[] array = GameObject.FindGameObjectsWithTag("Squade");
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i].GetComponent<GP_Squade_Scripts>().NameGroup == MS.GetComponent<Main_Scripts>().text_NameGroupThis)
            {
                // The cached squad is what Press_ToOpenSqudeinfoe shows, so this handler must run
                // before that one.
                this.RSQ = array[i].gameObject;
                Camera.main.GetComponent<CameraScroller>().ObjectLook = array[i].transform;
                Camera.main.GetComponent<CameraScroller>().Follow = true;
                this.PosChecker = array[i].transform;
                i = 500;
            }
        }
    }

    public void Press_ToOpenSqudeinfoe()
    {
        this.MS.GetComponent<Main_Scripts>().LeftPanel.GetComponent<GP_LeftInfoPanel_Scripts>().SquadeInformer = this.RSQ.gameObject;
        this.MS.GetComponent<Main_Scripts>().LeftPanel.GetComponent<GP_LeftInfoPanel_Scripts>().PanelSquadeInfoOpen();
    }

//------------FINISH -----------------------
    public void Press_Start()
    {
        this.b_menu.SetActive(true);
        this.PanelNavigation.SetActive(true);
        this.PanelRight.SetActive(true);
        this.buttonInfo.SetActive(true);
        this.b_unit.SetActive(true);
        this.b_realtiv.SetActive(true);
        this.b_art.SetActive(true);
        this.b_Miss.SetActive(true);
        // Destroy takes effect at the end of the frame, so the lines after it still run.
        Destroy(gameObject);

        PlayerPrefs.SetInt("SDBComplete", 1);

        // Clearing PosChecker stops Update from pulling the marker back, and the marker is then
        // parked at (5000, 5000).
        PosChecker = null;
        Checker.transform.position = new Vector2(5000, 5000);
    }

    /// <summary>
    /// This does the same as Press_Start, but leaves the marker and PosChecker unchanged.
    /// </summary>
    public void Press_DONTSTUDY()
    {
        this.b_menu.SetActive(true);
        this.PanelNavigation.SetActive(true);
        this.PanelRight.SetActive(true);
        this.buttonInfo.SetActive(true);
        this.b_unit.SetActive(true);
        this.b_realtiv.SetActive(true);
        this.b_art.SetActive(true);
        this.b_Miss.SetActive(true);
        Destroy(gameObject);

        PlayerPrefs.SetInt("SDBComplete", 1);
    }
}
