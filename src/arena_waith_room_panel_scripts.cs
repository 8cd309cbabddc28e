/*
 * Shows a countdown while players wait in the arena room. Update counts down using unscaled time.
 * Once per second it lowers waittime, turns the timer red below 6 and calls send_datas. When the
 * count reaches 0, exit leaves the room and loads scene 0. loaded, which works only once, hides
 * the countdown and sets it so far ahead that it no longer ends the wait.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;

public class arena_waith_room_panel_scripts : MonoBehaviour
{
    public Text t_wait_label;
    public Text t_timer;
    /// <summary>
    /// Time left in the current one-second tick. It starts from the value set in the Inspector.
    /// </summary>
    public float sec;
    private int waittime = 15;
    private bool go;

    void Start()
    {
        t_wait_label.text = arena_go.argo.event_strings[0].ToUpper();
    }

    public void loaded()
    {
        if (!go)
        {
            Instantiate(arena_go.argo.prefab_all_loaded);
            GetComponent<Animator>().SetTrigger("loaded");
            // After loading, Update still runs and calls send_datas each second, but 999 ticks
            // keep exit from firing during that time.
            waittime = 999;
            t_wait_label.gameObject.SetActive(false);
            t_timer.gameObject.SetActive(false);
            go = true;
        }
    }



    // Update is called once per frame
    void Update ()
    {
        // Unscaled time keeps the countdown running even if Time.timeScale is 0.
        sec -= Time.unscaledDeltaTime;

        if (sec<=0)
        {
            // Resetting to 1 instead of adding 1 drops any overshoot, so a slow frame does not
            // shorten the next tick.
            sec = 1;
            waittime -= 1;
            t_timer.text = string.Empty + waittime;
            if (waittime < 6)
            {
                t_timer.color = Color.red;
            }
            if (waittime<=0)
            {
                // Disabling the component stops Update, so exit runs only once.
                this.enabled = false;
                waittime = 999;
                exit();
            }

            arena_go.argo.send_datas();
        }
    }

    public void dstr()//distroy waith panel
    {
        Destroy(this.gameObject);
    }

    void exit()
    {
        arena_go.argo.gameover = true;
        arena_go.argo.LeavRoom();
        // The loader is kept across the scene change and told to load scene 0.
        GameObject Loader = Instantiate(arena_go.argo.Prefab_LoadScene) as GameObject;
        DontDestroyOnLoad(Loader.gameObject);
        Loader.GetComponent<SceneReloader_Scripts>().IdSceneLoad = 0;
    }
}
