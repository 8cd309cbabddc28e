/*
 * Runs the pause menu. Start fills its labels from event_strings entries 45 to 50 in upper case.
 * press_cont simply destroys the menu, while press_exit_yes leaves the room, spawns the scene
 * loader and then closes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class arena_pause_scripts : MonoBehaviour
{

	void Start ()
	{
		t_cont_lb.text = arena_go.argo.event_strings [45].ToUpper ();
		t_exit_lb.text = arena_go.argo.event_strings [46].ToUpper ();
		t_sure_exit.text = arena_go.argo.event_strings [49].ToUpper ();
		t_yess.text = arena_go.argo.event_strings [47].ToUpper ();
		t_no.text = arena_go.argo.event_strings [48].ToUpper ();
		t_exit_info.text = arena_go.argo.event_strings [50].ToUpper ();
	}
	public void press_cont ()
	{
		Destroy (gameObject);
	}
	public void press_exit_yes ()
	{
		arena_go.argo.LeavRoom ();
		// The loader is marked DontDestroyOnLoad so it outlives scene loads, and its IdSceneLoad
		// is set to 0 right after spawning.
		GameObject ob = Instantiate (arena_go.argo.Prefab_LoadScene)as GameObject;
		DontDestroyOnLoad (ob.gameObject);
		ob.GetComponent<SceneReloader_Scripts> ().IdSceneLoad = 0;
		Destroy (gameObject);
	}
	public Text t_cont_lb;
	public Text t_exit_lb;
	public Text t_sure_exit;
	public Text t_yess;
	public Text t_no;
	public Text t_exit_info;
}
