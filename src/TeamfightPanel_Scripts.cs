/*
 * Tracks a team battle in which each TeamFight_Class lists group ids, with 999 for an empty slot.
 * UpdateInfo sums the captured locations of each team's groups, updates the team labels and then
 * checks the result. The player wins when every other team holds nothing and loses when the
 * player's own team does. The panel can be hidden and shown, and refreshes each time it is shown
 * again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[System.Serializable]
public class TeamFight_Class
{
    public string NameTeam;
    public int[] TEAM = new int[5];
}
public class TeamfightPanel_Scripts : MonoBehaviour {
    public int[] TeamsLocals;
    public int PlayerTeam;

    public GameObject Prefab_GameOwer;
    public TeamFight_Class[] TeamsGroups;

    public Text[] t_label_team;
    private bool Open = true;

    public void reStart()
    {
        UpdateInfo();
    }
    public void UpdateInfo() {

        // TeamsLocals always has five entries whatever the number of teams; entries without a team
        // stay at zero and so count as beaten opponents in checkToWinDef.
        TeamsLocals = new int[5];
        for (int gr=0; gr < TeamsGroups.Length; gr++)
        {
            for (int gp=0;gp< TeamsGroups[gr].TEAM.Length; gp++)
            {
                if (TeamsGroups[gr].TEAM[gp] != 999)
                {
                    // Team entries are indices into Loader.msc.AllGC.
                    GameObject group = Loader.msc.AllGC[(TeamsGroups[gr].TEAM[gp])];
                    TeamsLocals[gr] += group.GetComponent<Groups_Scripts>().LocalCapture;
                    // The label is rewritten after each member is added, so it ends up showing the
                    // full team total.
                    t_label_team[gr].text = Loader.lngc.EventsText[108] + " " + TeamsGroups[gr].NameTeam + ": " + TeamsLocals[gr];
                }
            }
        }
        checkToWinDef();
    }

    public void checkToWinDef() {
        bool Lose = false;
        int WinOpponent=0, OpponentTeam = 0;

        // Win is checked before loss, so if the player's team and all opponents reach zero
        // together the result is a win. With PlayerTeam 0 four opponents are counted, and entries
        // 1 to 4 must all be zero.
        for (int t=0;t< TeamsLocals.Length; t++ )
        {
            if (PlayerTeam != t) { OpponentTeam += 1; }
            if (TeamsLocals[t] <= 0)
            {
                if (PlayerTeam == t) { Lose = true; }
                else { WinOpponent++; }
            }
        }
        if (WinOpponent >= OpponentTeam)
        {
            GameOwer(true);
        }
        else if (Lose)
        {
            GameOwer(false);
        }

    }

    private void GameOwer(bool Win=false){

        Loader.lngc.Pause();
        GameObject endGame = Instantiate(Prefab_GameOwer) as GameObject;
        if (Win){ endGame.gameObject.GetComponent<FastGame_EndPfb_Spripts>().t_title_endgame.text = "" + Loader.lngc.EventsText[109];  }
        else{  endGame.gameObject.GetComponent<FastGame_EndPfb_Spripts>().t_title_endgame.text = "" + Loader.lngc.EventsText[110];
        }
        endGame.gameObject.GetComponent<FastGame_EndPfb_Spripts>().t_title_endgame.text = endGame.gameObject.GetComponent<FastGame_EndPfb_Spripts>().t_title_endgame.text.ToUpper();
        // The reward is 750 per group level, 1500 at level 2, dropping to 5 when the level has run
        // for under 10 seconds.
        int Reward = 750 * Loader.msc.MGC.GetComponent<Groups_Scripts>().LevelGroup;
        if (Time.timeSinceLevelLoad < 10) { Reward = 5; }
        endGame.gameObject.GetComponent<FastGame_EndPfb_Spripts>().t_resinfo.text = Loader.lngc.EventsText[101] + " " + Loader.msc.MGC.GetComponent<Groups_Scripts>().LevelGroup;
        endGame.gameObject.GetComponent<FastGame_EndPfb_Spripts>().t_resinfo.text = endGame.gameObject.GetComponent<FastGame_EndPfb_Spripts>().t_resinfo.text.ToUpper();

        endGame.gameObject.GetComponent<FastGame_EndPfb_Spripts>().AddBaks = Reward;
        endGame.gameObject.GetComponent<FastGame_EndPfb_Spripts>().Rstart();

    }
    public void PressHideShow() {
        if (!Open)
        {
            Open = true;
            this.gameObject.GetComponent<Animator>().SetTrigger("Open");
            UpdateInfo();
        }
        else
        {
            Open = false;
            this.gameObject.GetComponent<Animator>().SetTrigger("Close");
        }
    }

}
