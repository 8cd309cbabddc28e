/*
 * One row in the list of incoming arena invites. activate_obj stores the invite id and the
 * sender's name, shows them and turns the row on. Pressing the row opens the confirmation dialog
 * for that invite.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;

public class mm_arena_invite_prefab_scripts : MonoBehaviour
{
    public Text t_invite_text;
    public string invite_id;
    public string inviter_name;
    public GameObject pref_accept_invite;


    public void activate_obj(string id_invite, string name_player)
    {
        invite_id = id_invite;
        inviter_name = name_player;
        t_invite_text.text = (mm_main_scripts.MainMenuClass.EventText[137] + " \n<color=orange>" + inviter_name + "</color>").ToUpper();
        this.gameObject.SetActive(true);
    }

    public void press_accept_invite()
    {
        GameObject pref = Instantiate(pref_accept_invite);
        // Both fields are set before rstart is called, because rstart reads name_sender to build
        // its label.
        pref.GetComponent<mm_arena_invite_accept_panel_scripts>().id_invite = invite_id;
        pref.GetComponent<mm_arena_invite_accept_panel_scripts>().name_sender = inviter_name;
        pref.GetComponent<mm_arena_invite_accept_panel_scripts>().rstart();
    }
}
