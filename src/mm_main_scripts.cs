using System.IO;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The main menu: its texts in the chosen language, the money, the list of saved games, the
/// panel that is open now, messages and the shop of the paid content.
/// </summary>
public class mm_main_scripts : MonoBehaviour
{
    public static mm_main_scripts MainMenuClass;

    public TextAsset[] Lang_Text;                   // XML texts by PlayerPrefs "Lang_wgr": 0 Russian, 1 English
    public string[] EventText;                      // its length is set by the scene

    public mm_group_class[] AllGroupsarray;         // slot 12 is the player's own faction
    public mm_sector_class[] AllSectorarray;

    public int IdGpToLoad;                          // the save picked in the save list

    public GameObject PanelPlay;
    public GameObject sPanel_My_groups;
    public GameObject sPanel_Shop;
    public GameObject NowOpenedPanel;

    public GameObject Btn_load_SF;
    public GameObject Prefab_SaveGame;              // a row of the save list, kept inactive in the list
    public GameObject Prefab_loadScene;
    public GameObject Prefab_Message;
    public GameObject Prefab_wc_info;

    public AudioSource MainAsource;

    public Text t_toppanel_labl;
    public Text t_money;

    private XmlTextReader reader;

    // The panels read the texts in their Start, so they are loaded here first.
    void Awake()
    {
        MainMenuClass = this;
        load_localization();
        reload_main_money(0);
    }

    void Start()
    {
        // The shop offer shows until it is declined with "no, thanks"
        if (!MainMethods_Scripts.check_fo_wchv() && !PlayerPrefs.HasKey("noshowwcads"))
        {
            GameObject offer = Instantiate(Prefab_wc_info);
            offer.transform.SetParent(transform);
            offer.SetActive(true);
        }
    }

    public void load_localization()
    {
        reader = new XmlTextReader(new StringReader(Lang_Text[PlayerPrefs.GetInt("Lang_wgr")].text));

        while (reader.Read())
        {
            if (reader.Name == "Event_Text")
            {
                for (int i = 0; i < EventText.Length; i++)
                {
                    EventText[i] = reader.GetAttribute("Et_" + i);
                }
            }
            if (reader.Name == "Group_Name_Text")
            {
                for (int i = 0; i < AllGroupsarray.Length; i++)
                {
                    AllGroupsarray[i].NameGroup = reader.GetAttribute("Group_" + i);
                }
            }
            if (reader.Name == "Map_Name_Text")
            {
                for (int i = 0; i < AllSectorarray.Length; i++)
                {
                    AllSectorarray[i].NameSector = reader.GetAttribute("MapName_" + i);
                }
            }
        }

        // the own faction's saved name and icon in slot 12
        sPanel_My_groups.GetComponent<mm_profile_my_groups_scripts>().load_icn_nm_group();
    }

    /// <summary>
    /// Adds money (a price is given negative) and shows it; false, and nothing spent, when the
    /// money is not enough.
    /// </summary>
    public bool reload_main_money(int money_add)
    {
        int my_mony = PlayerPrefs.GetInt("pfmn");
        if (my_mony + money_add < 0)
        {
            return false;
        }
        my_mony += money_add;
        PlayerPrefs.SetInt("pfmn", my_mony);
        t_money.text = string.Empty + my_mony;
        return true;
    }

    // One row for each faction that has a save file
    public void CheckAllSaveGame()
    {
        Btn_load_SF.SetActive(false);
        foreach (Transform row in Prefab_SaveGame.transform.parent)
        {
            if (row.gameObject != Prefab_SaveGame)
            {
                Destroy(row.gameObject);
            }
        }

        for (int i = 0; i < AllGroupsarray.Length; i++)
        {
            if (File.Exists(Application.persistentDataPath + "/Wg_sys401_" + i + ".sgf"))
            {
                GameObject row = Instantiate(Prefab_SaveGame);
                row.transform.SetParent(Prefab_SaveGame.transform.parent);
                row.GetComponent<OtherSaveGame_Scripts>().IdGpThisSave = i;
                row.GetComponent<OtherSaveGame_Scripts>().MainPanel = gameObject;
                row.GetComponent<OtherSaveGame_Scripts>().t_nameGroups.text = AllGroupsarray[i].NameGroup.ToUpper();
                row.GetComponent<OtherSaveGame_Scripts>().ic_group.sprite = AllGroupsarray[i].SmlIcn;
                row.SetActive(true);
            }
        }
    }

    public void ShowPanelMessage(string title, string text)
    {
        GameObject panel = Instantiate(Prefab_Message);
        panel.transform.SetParent(transform);
        panel.SetActive(true);
        panel.GetComponent<Message_Scripts>().r_Start_mm(title, text);
    }

    /////////////////////////// BUTTONS ///////////////////////////

    public void Press_Open_Panel(GameObject panel)
    {
        if (NowOpenedPanel)
        {
            NowOpenedPanel.SetActive(false);
        }
        panel.SetActive(true);
        NowOpenedPanel = panel;
    }

    public void Press_Close_Panel()
    {
        if (NowOpenedPanel)
        {
            NowOpenedPanel.SetActive(false);
        }
        NowOpenedPanel = null;
    }

    public void show_shop_contet()
    {
        Press_Open_Panel(sPanel_Shop);
    }
}
