/*
 * Fills the six tutorial labels from event_strings entries 60 to 65, upper-cased, on Start;
 * prss_close removes the panel by destroying it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class arena_panellearn_scripts : MonoBehaviour
{
	private void Start()
	{
		this.t_joystick.text = arena_go.argo.event_strings[60].ToUpper();
		this.t_attack.text = arena_go.argo.event_strings[61].ToUpper();
		this.t_mystatisti.text = arena_go.argo.event_strings[62].ToUpper();
		this.t_enemy.text = arena_go.argo.event_strings[63].ToUpper();
		this.t_otherbuttons.text = arena_go.argo.event_strings[64].ToUpper();
		this.t_finish.text = arena_go.argo.event_strings[65].ToUpper();
	}

	public void prss_close()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}

	public Text t_joystick;

	public Text t_attack;

	public Text t_mystatisti;

	public Text t_enemy;

	public Text t_otherbuttons;

	public Text t_finish;
}
