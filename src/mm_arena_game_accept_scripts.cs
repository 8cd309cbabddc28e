/*
 * Panel shown when an arena match is found. activate stores the player's icon and name and fills
 * in the labels. change_timer shows the seconds left. Decline stops matchmaking, leaves the Play
 * Games real-time room and destroys the panel. StartLoadGame saves two ids in PlayerPrefs and
 * spawns a loader, kept across the scene change, that loads scene 19.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;

public class mm_arena_game_accept_scripts : MonoBehaviour
{
    Participant my_participant;
    List<Participant> parpl_list;
    public Image[] Players_icons;
    public Text[] Players_names;
    int my_face_icon;
    public Text t_label_ready;
    public Text t_btn_accept;
    public Text t_timer;
    string mystkname;
    int my_player_id = 999;

    public void change_timer(int now_time)
    {
        t_timer.text = string.Empty + now_time;
    }

    public void activate(int icon_id,string mystknames)
    {
        mystkname = mystknames;
        my_face_icon = icon_id;
        t_label_ready.text = mm_main_scripts.MainMenuClass.EventText[145].ToUpper();
        t_btn_accept.text = mm_main_scripts.MainMenuClass.EventText[143].ToUpper();
    }


    public void press_decline_game()
    {
        mm_arena_scripts.mmarena_cls.stop_finding();
        GooglePlayGames.PlayGamesPlatform.Instance.RealTime.LeaveRoom();
        // Destroys the panel through the reference held by mm_arena_scripts rather than through
        // this.gameObject.
        Destroy(mm_arena_scripts.mmarena_cls.now_gameaccept_panel);
    }

    public void StartLoadGame()//загрузка арены
    {
        // These PlayerPrefs values are written before the loader is created.
        PlayerPrefs.SetInt("IdGroup", 0);
        PlayerPrefs.SetInt("IdGame", 3);
        GameObject Loader = Instantiate(mm_main_scripts.MainMenuClass.Prefab_loadScene) as GameObject;
        DontDestroyOnLoad(Loader.gameObject);
        Loader.GetComponent<SceneReloader_Scripts>().IdSceneLoad = 19;
    }
}
