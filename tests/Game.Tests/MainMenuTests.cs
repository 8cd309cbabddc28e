/*
 * Drives the main menu in a stubbed Unity scene. Each test builds the menu and its panels with
 * Menu, and with Play for the campaign panel, then writes save files with Save and activates
 * objects. It then advances frames with Frames.Run, calls button handlers, and checks texts,
 * active flags, PlayerPrefs keys and the scene index that was asked for. Menu must run before
 * Save, because Menu points Application.persistentDataPath at a fresh temp directory, and that is
 * where Save writes and the menu reads. LoadedScene finishes the loader clone that a handler
 * spawned and reports the scene it requested.
 */
#pragma warning disable SYSLIB0011 // the saves are BinaryFormatter files, as the game reads them
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The Loader generation's main menu ("MainMenuScene").
public class MainMenuTests : Scene
{
    /// <summary>
    /// Loaded once and put in both language slots, so either language index yields the same
    /// strings, such as "New game" and "Faction 5".
    /// </summary>
    static readonly TextAsset Texts = Res("mm_main_text.xml");

    /// <summary>
    /// Parents a new named object under the component; panels the menu must open are created
    /// inactive so a test can see them switched on.
    /// </summary>
    static GameObject Child(Component of, string name, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.SetParent(of.transform);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Calls make with 0 to n-1, so Many(13, ...) gives entries for indexes 0 through 12.
    /// </summary>
    static T[] Many<T>(int n, Func<int, T> make) { return Enumerable.Range(0, n).Select(make).ToArray(); }

    // The menu object with the prefabs and panels that the scene gives it; the own-faction panel up to its paid lock.
    static mm_main_scripts Menu()
    {
        // A new temp directory on every call keeps one menu's save files away from the next.
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        var menu = Fill(Build<mm_main_scripts>("MainPanel", typeof(AudioSource)));
        menu.Lang_Text = new[] { Texts, Texts };
        menu.EventText = new string[171];
        // Faction index i starts at IdLocalStart i+2; index 5 gets 7, and the new-game test
        // expects scene 8 after picking that faction.
        menu.AllGroupsarray = Many(13, i => new mm_group_class { SmlIcn = new Sprite(), IdLocalStart = i + 2 });
        menu.AllSectorarray = Many(18, i => new mm_sector_class { IconLocal = new Sprite() });
        menu.Btn_load_SF = Child(menu, "Btn_load_SF");
        menu.sPanel_Shop = Child(menu, "Shop", false);
        menu.PanelPlay = Child(menu, "PanelPlay", false);
        // The save-row prefab sits inside a SaveList child, so rows the menu clones can be counted
        // through Prefab_SaveGame.transform.parent.
        var row = Fill(Build<OtherSaveGame_Scripts>("Row"));
        row.transform.SetParent(Child(menu, "SaveList").transform);
        menu.Prefab_SaveGame = row.gameObject;
        menu.Prefab_Message = Fill(Build<Message_Scripts>("Message")).gameObject;
        menu.Prefab_wc_info = Fill(Build<mm_wc_info_script>("Offer")).gameObject;
        // LoadedScene looks this prefab's clone up by the name "Loader(Clone)".
        menu.Prefab_loadScene = new GameObject("Loader").AddComponent<SceneReloader_Scripts>().gameObject;

        // The own-faction panel, with its empty-state and group subpanels both starting hidden.
        var my = Fill(Build<mm_profile_my_groups_scripts>("MyGroups", typeof(AudioSource)));
        my.transform.SetParent(menu.transform);
        my.Panel_Null = Child(my, "Panel_Null", false);
        my.Panel_Group = Child(my, "Panel_Group", false);
        menu.sPanel_My_groups = my.gameObject;
        return menu;
    }

    /// <summary>
    /// Writes a one-element list to Wg_sys401_&lt;faction&gt;.sgf; 7 and 5 show as "07:05",
    /// lastsectorplay 5 shows as "SECTOR 6", and only the saved faction gets level 4.
    /// </summary>
    static void Save(int faction, int sector, GroupSaveSector_Class[] sectors)
    {
        var save = new GroupSave_Class { hh = 7, mm = 5, lastsectorplay = sector, GlobalInfluence = 0.25f, ArraySector = sectors,
            ArrayGroups = Many(13, i => new GroupSaveGroup_Class { level = i == faction ? 4 : 1 }) };
        using (var file = File.Create(Application.persistentDataPath + "/Wg_sys401_" + faction + ".sgf"))
            new BinaryFormatter().Serialize(file, new List<GroupSave_Class> { save });
    }

    // The loading panel's animation event, then the panel's end: the scene that it asked for.
    static object LoadedScene()
    {
        // LoadScene is the loading panel's animation event and destroy_panel its end; the extra
        // frame lets the request reach SceneManager.Requested.
        var loader = GameObject.Find("Loader(Clone)");
        loader.GetComponent<SceneReloader_Scripts>().LoadScene();
        loader.GetComponent<SceneReloader_Scripts>().destroy_panel();
        Frames.Run();
        return SceneManager.Requested;
    }

    static mm_playpanel_scripts Play(mm_main_scripts menu)
    {
        // The component goes onto the existing PanelPlay child, so activating PanelPlay also wakes
        // the play panel.
        var play = Fill(menu.PanelPlay.AddComponent<mm_playpanel_scripts>());
        play.MainPanel = menu.gameObject;
        play.wgp_info = Child(play, "wgp_info", false);
        play.wgp_globalmap = Child(play, "wgp_globalmap", false);
        play.wgp_groupsselect = Child(play, "wgp_groupsselect", false);
        play.wgp_allsaves = Child(play, "wgp_allsaves", false);
        play.panel_gm_subpanel_info = Child(play, "panel_gm_subpanel_info", false);
        // One marker per sector, each pointing back at the play panel so that a click on it
        // reaches Play's handlers.
        play.ArrayLocalsGlobalMap = Many(18, i => Child(play, "Sector").AddComponent<mm_localWg_scripts>().gameObject);
        foreach (var sector in play.ArrayLocalsGlobalMap) sector.GetComponent<mm_localWg_scripts>().MainPanel = play.gameObject;
        // Both dropdowns start locked; the new-game test checks that dpdn_localstart stays locked.
        play.dpdn_localstart.interactable = false;
        play.dpdn_time.interactable = false;
        return play;
    }

    [Fact]
    public void MenuLoadsItsTextsShowsMoneyAndSavesAndOpensAndClosesPanels()
    {
        // Money is set before the menu wakes, so the 300 shows in t_money.
        PlayerPrefs.SetInt("pfmn", 300);
        var menu = Menu();
        // A save for faction index 4 should list as "FACTION 5".
        Save(4, 0, new GroupSaveSector_Class[0]);
        menu.gameObject.SetActive(true);
        Frames.Run();
        Assert.Same(menu, mm_main_scripts.MainMenuClass);
        Assert.Equal("New game", menu.EventText[1]);
        Assert.Equal("Faction 5", menu.AllGroupsarray[4].NameGroup);
        Assert.Equal("Sector 18", menu.AllSectorarray[17].NameSector);
        Assert.Equal("300", menu.t_money.text);

        // Scanning twice must still leave one active row, so a repeat scan does not duplicate
        // rows.
        menu.CheckAllSaveGame();
        menu.CheckAllSaveGame();
        Frames.Run();
        var rows = menu.Prefab_SaveGame.transform.parent.Cast<Transform>().Where(t => t.gameObject.activeSelf).ToList();
        Assert.Equal("FACTION 5", Assert.Single(rows).GetComponent<OtherSaveGame_Scripts>().t_nameGroups.text);
        // The load button stays hidden until a save row is picked.
        Assert.False(menu.Btn_load_SF.activeSelf);

        // Opening a second panel closes the first and records the new one as NowOpenedPanel.
        menu.Press_Open_Panel(menu.PanelPlay);
        menu.Press_Open_Panel(menu.sPanel_My_groups);
        Assert.False(menu.PanelPlay.activeSelf);
        Assert.Same(menu.sPanel_My_groups, menu.NowOpenedPanel);
        menu.Press_Close_Panel();
        Assert.False(menu.sPanel_My_groups.activeSelf);

        // The shop pays only with the money there is.
        Assert.False(menu.reload_main_money(-301));
        Assert.True(menu.reload_main_money(-100));
        Assert.Equal("200", menu.t_money.text);
        Assert.Equal(200, PlayerPrefs.GetInt("pfmn"));

        // The message prefab is cloned into the scene.
        menu.ShowPanelMessage("Title", "Text");
        Assert.NotNull(GameObject.Find("Message(Clone)").GetComponent<Message_Scripts>());
    }

    [Fact]
    public void CampaignContinuesTheLastGameAndLoadsAPickedSave()
    {
        var menu = Menu();
        // Faction 3 last played sector index 5; only entries 0 and 1 carry real sector ids, each
        // with influence 1500.
        Save(3, 5, Many(18, i => new GroupSaveSector_Class { IdSector = i < 2 ? i : 999, Sector_Influence = 1500 }));
        Save(6, 9, new GroupSaveSector_Class[0]);
        // lwgid_401 names faction 3's save as the last game, which enables Continue.
        PlayerPrefs.SetInt("lwgid_401", 3);
        var play = Play(menu);
        menu.gameObject.SetActive(true);
        menu.PanelPlay.SetActive(true);
        Frames.Run();
        Assert.True(play.btn_wg_cont.interactable);
        Assert.Equal("07:05  FACTION 4  SECTOR 6  LEVEL 4", menu.t_toppanel_labl.text);
        Assert.Equal(0.25f, play.sl_capture_zone.value);
        // The marker for sector id 1 is shown, while the marker for index 2, whose entry has id
        // 999, stays hidden.
        Assert.True(play.ArrayLocalsGlobalMap[1].activeSelf);
        Assert.False(play.ArrayLocalsGlobalMap[2].activeSelf);
        play.WarGroups_Continue();
        Assert.Equal(6, LoadedScene());
        Assert.Equal("/Wg_sys401_3.sgf", PlayerPrefs.GetString("SaveFilePath"));

        // Travel: a sector of the global map, then go there.
        play.ArrayLocalsGlobalMap[1].GetComponent<mm_localWg_scripts>().OnPointerClick(null);
        // Marker index 1 reads "SECTOR 2", with its 1500 influence shown out of 3000.
        Assert.Equal("<COLOR=ORANGE>SECTOR 2</COLOR>\n<SIZE=7>INFLUENCE 1500 / 3000 </SIZE>", play.t_gm_spn_info_name_sector.text);
        play.Press_Goes_to_select_sector();
        Assert.Equal(2, LoadedScene());

        play.wg_press_showloadsfiles();
        // Picks the third child of SaveList, which should hold faction 6's save.
        menu.Prefab_SaveGame.transform.parent.Cast<Transform>().ElementAt(2).GetComponent<OtherSaveGame_Scripts>().Prss_LoadThisSave();
        Assert.Equal("FACTION 7", play.t_ls_title.text);
        Assert.True(menu.Btn_load_SF.activeSelf);
        // Loading makes faction 6 the last game and shows its sector, index 9 read as "SECTOR 10".
        play.wg_press_loadgame();
        Assert.Equal(6, PlayerPrefs.GetInt("lwgid_401"));
        Assert.True(play.wgp_info.activeSelf);
        Assert.Equal("07:05  FACTION 7  SECTOR 10  LEVEL 4", menu.t_toppanel_labl.text);
        play.WarGroups_Continue();
        Assert.Equal(10, LoadedScene());
    }

    [Fact]
    public void CampaignStartsANewGameWhereTheFactionStarts()
    {
        var menu = Menu();
        var play = Play(menu);
        menu.gameObject.SetActive(true);
        menu.PanelPlay.SetActive(true);
        Frames.Run();
        // With no save, Continue is disabled.
        Assert.False(play.btn_wg_cont.interactable);
        Assert.False(play.dpdn_localstart.interactable);
        // Option 2 reads "Evening"; choosing it below stores 19 in wgngtime.
        Assert.Equal("Evening", play.dpdn_time.options[2].text);

        play.wg_press_new_game();
        // Faction index 5 shows as "FACTION 6".
        play.wg_press_tonewgroupinfo(5);
        Assert.Equal("FACTION 6", play.t_wgng_labelgroup.text);
        // Skill 2 is stored as dfc 2.
        play.btn_change_skill(2);
        play.dpdn_time.value = 2;
        play.WarGroups_CreateNewGame();
        Assert.Equal(8, LoadedScene());
        Assert.Equal(5, PlayerPrefs.GetInt("lwgid_401"));
        Assert.Equal(2, PlayerPrefs.GetInt("dfc"));
        Assert.Equal(19, PlayerPrefs.GetInt("wgngtime"));

        // Paid factions and a faction of one's own stay locked.
        play.wg_press_to_new_donatgp(9);
        // The paid faction index 9 only brings up a message and leaves the chosen faction
        // unchanged.
        Assert.NotNull(GameObject.Find("Message(Clone)"));
        Assert.Equal("FACTION 6", play.t_wgng_labelgroup.text);
        play.wg_press_to_new_mygroup();
        Assert.True(play.btn_newgame_create_group.gameObject.activeSelf);
        // Creating an own faction moves from the play panel to the own-faction panel.
        play.Press_newgame_Create_MyGroups();
        Assert.Same(menu.sPanel_My_groups, menu.NowOpenedPanel);
        Assert.False(menu.PanelPlay.activeSelf);
    }

    [Fact]
    public void SettingsKeepChatBloomIconsAndLanguage()
    {
        // Prefs set before the panels wake: language 1, chat muted and icon id 1.
        PlayerPrefs.SetInt("Lang_wgr", 1);
        PlayerPrefs.SetInt("mutechat", 1);
        PlayerPrefs.SetInt("icmid", 1);
        var menu = Menu();
        var set = Fill(Build<mm_setting_panel_scripts>("Settings"));
        set.block_img = Child(set, "block_img");
        set.icon_selecter_stk = Many(2, i => Child(set, "stk"));
        set.icon_selecter_mut = Many(2, i => Child(set, "mut"));
        menu.gameObject.SetActive(true);
        set.gameObject.SetActive(true);
        Frames.Run();
        Assert.Equal("MUTE THE CHAT", set.t_label_tgl_chat.text);
        Assert.True(set.tgl_mute_chat.isOn);
        Assert.False(set.tgl_bloom.isOn);
        Assert.True(set.block_img.activeSelf);
        // With Lang_wgr 1 the English button is locked and the Russian one is open.
        Assert.False(set.btn_eng.interactable);
        Assert.True(set.btn_rus.interactable);
        // icmid 1 selects the second mute icon; icstid is unset and selects the first icon.
        Assert.Equal(new[] { false, true }, set.icon_selecter_mut.Select(g => g.activeSelf));
        Assert.Equal(new[] { true, false }, set.icon_selecter_stk.Select(g => g.activeSelf));

        set.tgl_bloom.isOn = true;
        set.Press_bloom();
        set.tgl_mute_chat.isOn = false;
        set.Press_mute();
        set.Press_StkIconChange(1);
        // Bloom on writes arblmoff 1, unmuting writes mutechat 0, and icon 1 writes icstid 1 and
        // moves the highlight.
        Assert.Equal(1, PlayerPrefs.GetInt("arblmoff"));
        Assert.Equal(0, PlayerPrefs.GetInt("mutechat"));
        Assert.Equal(1, PlayerPrefs.GetInt("icstid"));
        Assert.Equal(new[] { false, true }, set.icon_selecter_stk.Select(g => g.activeSelf));

        // Switching language writes Lang_wgr 0 and requests scene 0.
        set.Prees_change_tgl_ru();
        Assert.Equal(0, PlayerPrefs.GetInt("Lang_wgr"));
        Assert.Equal(0, SceneManager.Requested);
    }

    [Fact]
    public void CreatingAnOwnFactionStaysBehindThePaidContent()
    {
        var menu = Menu();
        menu.gameObject.SetActive(true);
        menu.Press_Open_Panel(menu.sPanel_My_groups);
        Frames.Run();
        var my = menu.sPanel_My_groups.GetComponent<mm_profile_my_groups_scripts>();
        // With no own faction the panel shows Panel_Null.
        Assert.True(my.Panel_Null.activeSelf);
        // Creating from the empty state opens the shop instead of Panel_Group, and wchv is never
        // written.
        my.Press_Create_New_Null();
        Assert.Same(menu.sPanel_Shop, menu.NowOpenedPanel);
        Assert.True(menu.sPanel_Shop.activeSelf);
        Assert.False(my.Panel_Group.activeSelf);
        Assert.False(PlayerPrefs.HasKey("wchv"));
    }

    [Fact]
    public void ShopOfferOpensTheShopOrStopsForGood()
    {
        var menu = Menu();
        menu.gameObject.SetActive(true);
        // The offer is checked after two frames.
        Frames.Run(2);
        var offer = GameObject.Find("Offer(Clone)").GetComponent<mm_wc_info_script>();
        Assert.Equal("PAID CONTENT", offer.t_lb_panel.text);
        // Opening from the offer shows the shop and removes the offer.
        offer.press_open_wc();
        Frames.Run();
        Assert.True(menu.sPanel_Shop.activeSelf);
        Assert.Null(GameObject.Find("Offer(Clone)"));

        menu = Menu();
        menu.gameObject.SetActive(true);
        Frames.Run(2);
        // Declining the offer stores noshowwcads 1, and the next menu shows no offer.
        GameObject.Find("Offer(Clone)").GetComponent<mm_wc_info_script>().press_no_ty();
        Assert.Equal(1, PlayerPrefs.GetInt("noshowwcads"));
        menu = Menu();
        menu.gameObject.SetActive(true);
        Frames.Run();
        Assert.Null(GameObject.Find("Offer(Clone)"));
    }
}
