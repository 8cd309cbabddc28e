// SCAFFOLD issue 3: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SquadeInformerPanelScripts : MonoBehaviour
{
	public GameObject Informer; //SCAFFOLD issue 3
	public string NowTag; //SCAFFOLD issue 3
	public GameObject SquadeInformer; //SCAFFOLD issue 3
	public Slider s_Damage; //SCAFFOLD issue 3
	public Slider s_HP; //SCAFFOLD issue 3
	public Text t_Name_Squade; //SCAFFOLD issue 3
}
