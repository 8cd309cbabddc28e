// SCAFFOLD issue 6: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class mm_main_scripts : MonoBehaviour
{
	public mm_group_class[] AllGroupsarray; //SCAFFOLD issue 6
	public mm_sector_class[] AllSectorarray; //SCAFFOLD issue 6
	public GameObject Btn_load_SF; //SCAFFOLD issue 6
	public void CheckAllSaveGame() { } //SCAFFOLD issue 6
	public string[] EventText; //SCAFFOLD issue 6
	public int IdGpToLoad; //SCAFFOLD issue 6
	public AudioSource MainAsource; //SCAFFOLD issue 6
	public GameObject NowOpenedPanel; //SCAFFOLD issue 6
	public GameObject PanelPlay; //SCAFFOLD issue 6
	public GameObject Prefab_loadScene; //SCAFFOLD issue 6
	public void ShowPanelMessage(string p0, string p1) { } //SCAFFOLD issue 6
	public void load_localization() { } //SCAFFOLD issue 6
	public bool reload_main_money(int p0) { return default; } //SCAFFOLD issue 6
	public GameObject sPanel_My_groups; //SCAFFOLD issue 6
	public void show_shop_contet() { } //SCAFFOLD issue 6
	public static mm_main_scripts MainMenuClass; //SCAFFOLD issue 6
	public Text t_toppanel_labl; //SCAFFOLD issue 6
}
