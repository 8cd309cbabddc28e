/*
 * Drives the global map menu scene: it picks the Russian or English XML text asset by the saved
 * language and reads localized labels, map names and group names from it. It then loads the binary
 * save list and uses its last entry to hide, show, mark and count each entry in LocalArray. Map
 * entries call back into ShowGroup when pressed, and ShowGroup fills the info panel from counters
 * that LoadLocalData set, so RefreshGlobalMap must run first. A top smart banner is created at
 * start, hidden while the info panel is open, shown when it closes and destroyed on play or exit,
 * while instanceLoads stores the chosen map in PlayerPrefs before the game scene loads.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine.SceneManagement;
using System.Xml;
using System;
using System.Collections.Generic;
using System.Runtime;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

public class GMMain_Scripts : MonoBehaviour {
	private XmlTextReader reader;
	public TextAsset TA_RusLang;
	public TextAsset TA_EngLang;
	public TextAsset Text_Lang_Main_Game;
	public GameObject[] LocalArray;
	string Name_Map_Text;
	string Name_Group_Text;
    /// <summary>
    /// Appended to Application.persistentDataPath to form the save file path read by LoadLocalData.
    /// </summary>
    string FilePath = ("/SysfileWarGroups3.dg");
    /// <summary>
    /// Static, so the deserialized list stays reachable across scenes; LoadLocalData replaces it
    /// wholesale on each call.
    /// </summary>
    public static List<SaveClasses> SaveList = new List<SaveClasses>();
	string NameMap;    
	string NameGroup;
	public int GroupIndex;
	public int MapIndex;
	public int Checkinggroup;
    /// <summary>
    /// Filled from the Eg_0, Eg_1, ... attributes of the EventGlobe element; element 0 is the label
    /// placed before each group's count in ShowGroup.
    /// </summary>
    public string[] GlobeEventText;
    public string[] AllGroupArray;
    public string[] AllGroupArrayLocalied;
    public Text t_Back;
    public Text t_Start;
    public Text t_MyGroup;
    public Text t_LocalOpen;
    public Text t_titlegroup;
    public Text t_GroupListText;
    public Text t_identlocal;
    public Text title_slid_zah;
    public GameObject PrefabloadMap;
    public GameObject LocalCheckToLoad;
    public Slider Slider_Identificlocal;
    public Slider ZahavtSlider;
    public string Banner_IdAds = string.Empty;
    private BannerView bannerView;
    /// <summary>
    /// Prefix texts for the explored-count and capture-count slider labels, read from Eg_4 and
    /// Eg_5.
    /// </summary>
    string Colllocal;
    string zahloc;

	// Use this for initialization
	void Start ()
	{
		// Any saved language other than the exact string Rus, including none, falls back to
		// English; this must come before RefreshGlobalMap, which parses Text_Lang_Main_Game.
		if (PlayerPrefs.GetString("W3_Language")=="Rus")
		{
			Text_Lang_Main_Game = TA_RusLang;
		}
		else{
			Text_Lang_Main_Game = TA_EngLang;
		}
		RefreshGlobalMap();
		// Reparents an existing Audio object under this menu; PressExit later finds and destroys
		// it.
		if (GameObject.Find("Audio")!=null)
			GameObject.Find("Audio").transform.SetParent(transform);
        bannerView = new BannerView(Banner_IdAds, AdSize.SmartBanner, AdPosition.Top);
        // Load a banner ad.
        bannerView.LoadAd(this.CreateAdRequest());
    }

    public void showBaner()
    {
        if (bannerView != null)
        {
            bannerView.Show();
        }
    }
    public void hideBaner()
    {
        if (bannerView != null)
        {
            bannerView.Hide();
        }
    }
    public void Destroy_ADS_Banner()
    {
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
    }
    private AdRequest CreateAdRequest()
    {
        // Every banner request carries the same fixed gender and birthday targeting.
        return new AdRequest.Builder()
            .SetGender(Gender.Male)
            .SetBirthday(new DateTime(1996, 1, 1))
            .Build();
    }
    public void PressBackMenu()
	{
        SceneManager.LoadScene("MainMenu");
    }
	/// <summary>
	/// Closing the info panel undoes the hideBaner call made by ShowGroup.
	/// </summary>
	public void PresscloseInfo()
	{
		GetComponent<Animator>().Play("GM_M_Anim_Info_close");
        showBaner();
	}
	public void PressExit(){
		GetComponent<Animator>().Play("GM_M_Anim_close");

        if (GameObject.Find("Audio")!=null)
        {
            Destroy(GameObject.Find("Audio").gameObject);
        }
        Destroy_ADS_Banner();
    }
	public void PressPlay(){
		GetComponent<Animator>().Play("GM_M_Anim_Play");
        Destroy_ADS_Banner();
    }
	/// <summary>
	/// Spawns the loading prefab aimed at the Game scene and saves the selected map's name and
	/// index under W3_Map and W3_MapIndex; LocalCheckToLoad must already be set by a map press, and
	/// DontDestroyOnLoad keeps the loader alive through the scene change.
	/// </summary>
	public void instanceLoads()
	{
		GameObject Temp = (GameObject)Instantiate(PrefabloadMap);
        Temp.GetComponent<SceneChangerScripta>().Scenename = "Game";
        PlayerPrefs.SetString("W3_Map",LocalCheckToLoad.name);
		PlayerPrefs.SetInt("W3_MapIndex",LocalCheckToLoad.GetComponent<Global_Local_Scripts>().MyLocalIdentifer);    
		Temp.GetComponent<SceneChangerScripta>().I_Load_Mapicon.sprite = LocalCheckToLoad.GetComponent<Global_Local_Scripts>().MyIconLocal;
        Temp.GetComponent<SceneChangerScripta>().T_LoadText.text = t_LocalOpen.text;
        DontDestroyOnLoad(Temp.gameObject);
	}
	public void RefreshGlobalMap()
	{
		for (int x = 0; x<LocalArray.Length;x++)
		{
			// A new reader is built for each map entry because the previous one was read to the
			// end; each pass rereads the whole document, so the shared labels are reassigned with
			// the same values every time.
			reader =new XmlTextReader(new StringReader(Text_Lang_Main_Game.text));	
			
			while(reader.Read()) 
			{ 
				
				// reader.Name is tested on every node visited, so attributes are read wherever an
				// element with that name appears; GetAttribute returns null when the attribute is
				// absent.
				if (reader.Name == "EventGlobe")
				{
					t_titlegroup.text = reader.GetAttribute("Eg_"+3);
				}
                if (reader.Name == "EventGlobe")
                {
                    Colllocal = reader.GetAttribute("Eg_" + 4);
                    zahloc = reader.GetAttribute("Eg_" + 5);
                }
                if (reader.Name==("Map_Name_Text"))
                {
                    // Map x takes its name from attribute MapName_x, so the third entry reads
                    // MapName_2, and its identifier becomes its array index, which PressLocal
                    // later hands to ShowGroup.
                    LocalArray[x].GetComponent<Global_Local_Scripts>().Namelocal = reader.GetAttribute("MapName_" + x);
                    LocalArray[x].GetComponent<Global_Local_Scripts>().MyLocalIdentifer = x;
                    LocalArray[x].GetComponent<Global_Local_Scripts>().t_Name.text = LocalArray[x].GetComponent<Global_Local_Scripts>().Namelocal;
                }

                // Slot lf receives attribute Eg_lf, so the array length set in the inspector
                // decides how many event strings are read.
                for (int lf = 0; lf < GlobeEventText.Length; lf++)
                {
                    if (reader.Name == "EventGlobe")
                    {                       
                        GlobeEventText[lf] = reader.GetAttribute("Eg_" + lf);
                    }
                }

                for (int fl = 0; fl < AllGroupArrayLocalied.Length; fl++)
                {
                    if (reader.Name == "Group_Name_Text")
                    {
                        AllGroupArrayLocalied[fl] = reader.GetAttribute("Group_" + fl);
                    }
                }

            }

        }
        // Save data is applied only after the localized text is loaded, since LoadLocalData ends
        // by showing a localized group name.
        LoadLocalData();
		
	}
	
	public void LoadLocalData()
	{
        
        // The save file must already exist at this path, because FileMode.Open does not create it.
        BinaryFormatter bf = new BinaryFormatter();
        //Application.persistentDataPath - Для Сейва
        FileStream file = File.Open( Application.persistentDataPath + FilePath, FileMode.Open);
        SaveList = (List<SaveClasses>)bf.Deserialize(file);
        file.Close();

        // After the loop current holds the last saved entry; with an empty list it keeps whatever
        // value it had before.
        foreach (SaveClasses saves in SaveList)
        {
            SaveClasses.current = saves;
        }
        NameMap = PlayerPrefs.GetString("W3_Map");
        NameGroup = PlayerPrefs.GetString("W3_Group");
        GroupIndex = PlayerPrefs.GetInt("W3_GroupIndex");
        MapIndex = PlayerPrefs.GetInt("W3_MapIndex");

        // MapArray is indexed in step with LocalArray, so the save must hold at least as many maps
        // as the scene has entries.
        for( int x = 0; x<LocalArray.Length; x++)
        {
            // A First value of 0 hides the map entry; any other value shows it.
            if (SaveClasses.current.MapArray[x].First == 0)
            {
                LocalArray[x].SetActive(false);
            }
            else
            {
                if (SaveClasses.current.MapArray[x].My == 1)
                {
                    LocalArray[x].GetComponent<Global_Local_Scripts>().My = true;
                    LocalArray[x].GetComponent<Global_Local_Scripts>().MyLocGo.SetActive(true);
                }

                LocalArray[x].SetActive(true);
                LocalArray[x].GetComponent<Global_Local_Scripts>().AllLocal = SaveClasses.current.MapArray[x].AllLocal;

                for (int y = 0; y < SaveClasses.current.MapArray[x].LocalArray.Length; y++)
                {
                    // LocalEnable counts the map's locations whose Identific is 1; it is only
                    // added to, so it builds on the component's starting value.
                    if (SaveClasses.current.MapArray[x].LocalArray[y].Identific == 1)
                    {
                        LocalArray[x].GetComponent<Global_Local_Scripts>().LocalEnable += 1;
                    }
                }
                // GroupZahvatOther[y] counts locations whose ControlPref equals group y's prefix;
                // if three locations list AllGroupArray[1], slot 1 becomes 3, so that array must
                // be at least as long as AllGroupArray.
                for (int y = 0; y < AllGroupArray.Length; y++)
                {
                    for (int z = 0; z < SaveClasses.current.MapArray[x].LocalArray.Length; z++)
                    {
                        if (SaveClasses.current.MapArray[x].LocalArray[z].ControlPref == AllGroupArray[y])
                        { 
                            LocalArray[x].GetComponent<Global_Local_Scripts>().GroupZahvatOther[y] += 1;
                            LocalArray[x].GetComponent<Global_Local_Scripts>().mapindex = x;
                        }
                    }
                }

            }
            // Runs for hidden maps too: the actor marker appears if any squad belongs to the
            // player's group and has a MasterInt other than 999, and setting y to 1000 ends the
            // loop after the first match.
            for (int y = 0; y < SaveClasses.current.MapArray[x].SquadeArray.Length; y++)
            {
                if (SaveClasses.current.MapArray[x].SquadeArray[y].NameGroup == NameGroup && !(SaveClasses.current.MapArray[x].SquadeArray[y].MasterInt == 999))
                {
                    LocalArray[x].GetComponent<Global_Local_Scripts>().ActorHave.SetActive(true);
                    y = 1000;
                }
            }

        }
        // GroupIndex comes from PlayerPrefs and must be a valid index into the localized group
        // names.
        t_MyGroup.text = AllGroupArrayLocalied[GroupIndex];
    }
    /// <summary>
    /// Lists each group holding at least one location on the chosen map, then sets two sliders
    /// scaled to AllLocal: explored locations and those held by the player's group, shown for
    /// example as 4 / 10 and 2 / 10 after the Eg_4 and Eg_5 prefixes.
    /// </summary>
    public void ShowGroup(int MapIndexes)
    {
        t_GroupListText.text = "";
        for (int x = 0; x< LocalArray[MapIndexes].GetComponent<Global_Local_Scripts>().GroupZahvatOther.Length;x++) {


            if (LocalArray[MapIndexes].GetComponent<Global_Local_Scripts>().GroupZahvatOther[x] > 0)
            {
                t_GroupListText.text += AllGroupArrayLocalied[x] + " " + GlobeEventText[0] + LocalArray[MapIndexes].GetComponent<Global_Local_Scripts>().GroupZahvatOther[x]  + " \n";
            }
        }
        Slider_Identificlocal.maxValue = LocalArray[MapIndexes].GetComponent<Global_Local_Scripts>().AllLocal;
        Slider_Identificlocal.value = LocalArray[MapIndexes].GetComponent<Global_Local_Scripts>().LocalEnable;
        t_identlocal.text= Colllocal + Slider_Identificlocal.value +" / "+ Slider_Identificlocal.maxValue;

        ZahavtSlider.maxValue = LocalArray[MapIndexes].GetComponent<Global_Local_Scripts>().AllLocal;
        ZahavtSlider.value = LocalArray[MapIndexes].GetComponent<Global_Local_Scripts>().GroupZahvatOther[GroupIndex];
        title_slid_zah.text = zahloc + ZahavtSlider.value+" / "+ ZahavtSlider.maxValue;
        // The banner stays hidden while the info panel is open; PresscloseInfo shows it again.
        hideBaner();
    }
    }
