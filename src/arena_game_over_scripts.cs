/*
 * Fills the end-of-match screen for the local player after either death or a win. It computes
 * experience, money and rating from that player's kill count, shows them, and passes them to
 * add_reward. i_dead chooses its status text and killer icon from the killer id: 999 and 9999 are
 * special codes, and any other value is a player index. exit leaves the room and starts a loader
 * that survives scene changes, with its scene id set to 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class arena_game_over_scripts : MonoBehaviour
{
    public Text t_exp, t_money, t_rate,t_label_continue;
    public Text t_first_end_status, t_secont_end_status;
    public Image ic_my_stalker, ic_killer;
    public GameObject dead_object;
    public Sprite ic_killed, ic_kill_blow;

    public AudioClip ac_overgame_win, ac_hitpoit;

    public void play_hitpoint()
    {
        arena_go.argo.asource.PlayOneShot(ac_hitpoit,0.4f);
    }

    public void play_win()
    {
        arena_go.argo.asource.PlayOneShot(ac_overgame_win, 0.4f);
    }

    public void i_dead()
    {
        dead_object.SetActive(true);
        int killer; int my_ids;
        killer = arena_go.argo.Players[arena_go.argo.my_player_id].id_killerme;
        my_ids = arena_go.argo.my_player_id;
        ic_my_stalker.sprite = arena_go.argo.Players[my_ids].icon_player;
        // Any killer value other than 999 or 9999 is used as an index into Players, so it must be
        // a valid player id.
        switch(killer)
        {
            default:
                t_first_end_status.text = (arena_go.argo.Players[my_ids].name_player + "\n<size=9>" + arena_go.argo.event_strings[2] + "</size>").ToUpper();//закончил ваш сталкер
                t_secont_end_status.text = (arena_go.argo.event_strings[3] + "\n<size=9>" +  arena_go.argo.Players[killer].name_stalker + "</size>").ToUpper();//убил сталкер  
                ic_killer.sprite = arena_go.argo.Players[killer].icon_player;
                break;
            // 999 shows the player's own kill count and the ic_killed icon instead of a killer.
            case 999:
                t_first_end_status.text = (arena_go.argo.Players[my_ids].name_player + "\n<size=9>" + arena_go.argo.event_strings[42] + "</size>").ToUpper();//закончил ваш сталкер
                t_secont_end_status.text = (arena_go.argo.event_strings[6] + "\n<size=9>" + arena_go.argo.Players[my_ids].killed_stalker + "</size>").ToUpper();//убил сталкер  
                ic_killer.sprite = ic_killed;
                break;
            // 9999 is set by arena_blowout_scripts when the blowout kills the player.
            case 9999:
                t_first_end_status.text = (arena_go.argo.Players[my_ids].name_player + "\n<size=9>" + arena_go.argo.event_strings[42] + "</size>").ToUpper();//закончил ваш сталкер
                t_secont_end_status.text = (arena_go.argo.event_strings[43]).ToUpper();//умер от зоны
                ic_killer.sprite = ic_kill_blow;
                break;
        }

        // Death costs 15 experience while granting 5 rating and 250 money plus 500 per kill; for
        // example, 2 kills give 1250 money.
        int newexp = -15; int kill_point = 5; int newmoney = 250 + 500 * arena_go.argo.Players[my_ids].killed_stalker;
        // When mm is below 15, all three values become 0, so the screen shows zeros and add_reward
        // receives zeros.
        if(arena_go.argo.mm < 15)
       {
            newexp = 0; kill_point = 0; newmoney = 0; 
        }
        t_label_continue.text = (arena_go.argo.event_strings[4]).ToUpper();//продолжить
        // No plus sign is added here, because newexp is -15 or 0 and a negative value carries its
        // own minus.
        t_exp.text = (arena_go.argo.event_strings[7] + "\n" + newexp).ToUpper();//опыт
        t_money.text = (arena_go.argo.event_strings[8] + "\n+" + newmoney).ToUpper();//деньги
        t_rate.text = (arena_go.argo.event_strings[9] + "\n+" + kill_point).ToUpper();// рейтинг
        // The panel is shown only after all its texts are set, and the rewards are applied last.
        this.gameObject.SetActive(true);
        arena_go.argo.add_reward(kill_point, newmoney, newexp);
    }

    public void i_win()
    {
        dead_object.SetActive(false);
        int my_ids; int newexp, kill_point, newmoney; 
        my_ids = arena_go.argo.my_player_id;
        t_first_end_status.text = (arena_go.argo.Players[my_ids].name_player + "\n<size=9>" + arena_go.argo.event_strings[5] + "</size>").ToUpper();//выжил - победа
        t_secont_end_status.text = (arena_go.argo.event_strings[6] + "\n<size=9>" + arena_go.argo.Players[my_ids].killed_stalker + "</size>").ToUpper();//убил сталкер  
        ic_killer.sprite = ic_killed;
        ic_my_stalker.sprite = arena_go.argo.Players[my_ids].icon_player;
        // Win rewards scale with kills: 0 kills give 5 experience, 5 rating and 500 money, while 2
        // kills give 25, 105 and 3500.
        newexp = 5 + 10 * arena_go.argo.Players[my_ids].killed_stalker; kill_point = 5+ 50 * arena_go.argo.Players[my_ids].killed_stalker; newmoney = 500 + 1500 * arena_go.argo.Players[my_ids].killed_stalker;
        t_label_continue.text = (arena_go.argo.event_strings[4]).ToUpper();//продолжить
        t_exp.text = (arena_go.argo.event_strings[7] + "\n+" + newexp).ToUpper();//опыт
        t_money.text = (arena_go.argo.event_strings[8] + "\n+" + newmoney).ToUpper();//деньги
        t_rate.text = (arena_go.argo.event_strings[9] + "\n+" + kill_point).ToUpper();// рейтинг
        this.gameObject.SetActive(true);
        // Arguments are passed in the order rating, money, experience.
        arena_go.argo.add_reward(kill_point, newmoney, newexp);
    }

    public void exit()
    {
        arena_go.argo.LeavRoom();
        // The loader is kept across scene loads with DontDestroyOnLoad, and its IdSceneLoad is set
        // to 0.
        GameObject goload = Instantiate(arena_go.argo.Prefab_LoadScene);
        DontDestroyOnLoad(goload.gameObject);
        goload.GetComponent<SceneReloader_Scripts>().IdSceneLoad = 0;
    }
}
