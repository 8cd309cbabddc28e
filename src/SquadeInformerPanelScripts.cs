using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// The shared informer panel shown over a squad, tower or pack while the pointer is held on it;
/// SquadeInformer (or Informer in the sector game) is the object that claimed it. This script holds no logic.
/// </summary>
public class SquadeInformerPanelScripts : MonoBehaviour {

	public GameObject SquadeInformer;
	public GameObject Informer;
	public string NowTag;

	public Text t_Name_Squade;
	public Slider s_HP;
	public Slider s_Damage;


}
