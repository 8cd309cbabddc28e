using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// The shared informer panel shown over a squad, tower or pack while the pointer is held on it;
/// SquadeInformer (or Informer in the sector game) is the object that claimed it.
/// </summary>
public class SquadeInformerPanelScripts : MonoBehaviour {

	public GameObject SquadeInformer;
	public GameObject Informer;
	public string NowTag;

	public Text t_Name_Squade;
	public Slider s_HP;
	public Slider s_Damage;

	// A sector warrior held under the pointer shows its own name and health.
	void OnEnable(){
		if (NowTag == "Warrior") {
			t_Name_Squade.text = Informer.GetComponent<Warrior_Scripts> ().NameWarrior;
			s_HP.value = Informer.GetComponent<Warrior_Scripts> ().Health;
		}
	}

}
