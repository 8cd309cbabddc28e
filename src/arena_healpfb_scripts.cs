/*
 * Sets the label to an uppercased shared event string when started; endheal heals the local
 * player's actor by health_added and destroys this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class arena_healpfb_scripts : MonoBehaviour {
	public int health_added;
	public float timetoheal;
	public Text t_label;

	// Use this for initialization
	void Start () {
		t_label.text = arena_go.argo.event_strings [44].ToUpper ();
	}


	public void endheal()
	{
		arena_go.argo.Players [arena_go.argo.my_player_id].actor.heals (health_added);
		Destroy (gameObject);
	}
}
