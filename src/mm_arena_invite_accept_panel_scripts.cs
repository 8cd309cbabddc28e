/*
 * Dialog that confirms one arena invitation. Whoever creates it sets id_invite and name_sender and
 * then calls rstart to build the labels. Both accept and decline pass the id to arena_listener and
 * then close the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;

public class mm_arena_invite_accept_panel_scripts : MonoBehaviour
{
    public Text label_panel;
    public Text t_accept;
    public Text t_decline;
    public string id_invite;
    public string name_sender;


    public void rstart()
    {
        // The sender's name comes first, followed by the localized invite phrase, all in upper
        // case.
        label_panel.text = (string.Empty + name_sender + " "+mm_main_scripts.MainMenuClass.EventText[142]).ToUpper();
        t_accept.text = mm_main_scripts.MainMenuClass.EventText[143].ToUpper();
        t_decline.text = mm_main_scripts.MainMenuClass.EventText[87].ToUpper();
    }

    public void press_accept()
    {
        arena_listener.AcceptInvitation(id_invite);
        destroy_panel();
    }

    public void press_decline()
    {
        arena_listener.DeclineInvite(id_invite);
        // Only decline refreshes the invite list; accept just closes the dialog.
        mm_arena_scripts.mmarena_cls.update_invites();
        destroy_panel();
    }

    public void destroy_panel()
    {
        Destroy(this.gameObject);
    }
}
