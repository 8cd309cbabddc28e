/*
 * Holds one map entry on the global map, whose name, identifier and counters GMMain_Scripts fills;
 * pressing it stores the entry in MainPanel's GMMain_Scripts, fills the info panel through
 * ShowGroup and plays the panel's open animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class Global_Local_Scripts : MonoBehaviour {
	public int MyLocalIdentifer;
	public int mapindex;
	public int AllLocal;
	public int my_zahvat;
	public int LocalEnable;
	public Text t_Name;
	public int[] GroupZahvatOther;
	public GameObject MainPanel;
	public GameObject MyLocGo;
    public GameObject ActorHave;
    public Sprite MyIconLocal;
	public string Namelocal;
	public bool My;
	 
	
	public void PressLocal()
	{
        MainPanel.GetComponent<GMMain_Scripts>().t_LocalOpen.text = Namelocal;
		MainPanel.GetComponent<GMMain_Scripts>().LocalCheckToLoad = gameObject;
		MainPanel.GetComponent<GMMain_Scripts>().ShowGroup(MyLocalIdentifer);
		MainPanel.GetComponent<Animator>().Play("GM_M_Anim_Info_open");
	
	}
	
}
