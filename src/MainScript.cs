// SCAFFOLD issue 5: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainScript : MonoBehaviour
{
	public AudioSource AS_Ambient; //SCAFFOLD issue 5
	public AudioSource AS_Fight; //SCAFFOLD issue 5
	public AudioSource AS_Interface; //SCAFFOLD issue 5
	public AudioSource AS_Replic; //SCAFFOLD issue 5
	public void AddExp(int p0, int p1) { } //SCAFFOLD issue 5
	public void AddInf(int p0) { } //SCAFFOLD issue 5
	public void AddMoney(int p0, int p1) { } //SCAFFOLD issue 5
	public void Add_New_Message_in_Histroy(string p0) { } //SCAFFOLD issue 5
	public void AddedNavMesh(GameObject p0) { } //SCAFFOLD issue 5
	public GameObject[] AllGC; //SCAFFOLD issue 5
	public void Create_DeathCorpse(int p0, int p1, GameObject p2) { } //SCAFFOLD issue 5
	public void Create_Panle_new_way(int p0) { } //SCAFFOLD issue 5
	public int DayStatus; //SCAFFOLD issue 5
	public void DeleteitemfromSquade(GameObject p0, int p1, int p2, string p3) { } //SCAFFOLD issue 5
	public Color GetColorToActor(int p0) { return default; } //SCAFFOLD issue 5
	public int HourToBlow; //SCAFFOLD issue 5
	public float LastTimeSays; //SCAFFOLD issue 5
	public GameObject LineRender; //SCAFFOLD issue 5
	public void Local_Captured(int p0, int p1, int p2, bool p3) { } //SCAFFOLD issue 5
	public GameObject MGC; //SCAFFOLD issue 5
	public GameObject MonsterPrefab; //SCAFFOLD issue 5
	public void Play_Music_Background() { } //SCAFFOLD issue 5
	public GameObject Prefab_Flag; //SCAFFOLD issue 5
	public void ReloadAllAnomalies() { } //SCAFFOLD issue 5
	public void Repost_Achivment(string p0) { } //SCAFFOLD issue 5
	public float ReturnDistance(Transform p0, Transform p1) { return default; } //SCAFFOLD issue 5
	public void SendFastMessage(string p0) { } //SCAFFOLD issue 5
	public bool addItemToSquade(GameObject p0, string p1, int p2, int p3) { return default; } //SCAFFOLD issue 5
	public void bot_call_help_to_base(int p0, Transform p1) { } //SCAFFOLD issue 5
	public bool checkFight(int p0, int p1) { return default; } //SCAFFOLD issue 5
	public GameObject create_new_squade(CreaterSqClass p0, int p1, Vector2 p2, Vector3 p3) { return default; } //SCAFFOLD issue 5
	public int difficulty; //SCAFFOLD issue 5
	public bool find_new_base(int p0) { return default; } //SCAFFOLD issue 5
	public GameObject m_circle_distane_attack; //SCAFFOLD issue 5
	public GameObject m_mutant_cnt; //SCAFFOLD issue 5
	public int reward_stkkil; //SCAFFOLD issue 5
	public void show_panel_message(string p0, string p1, bool p2, bool p3) { } //SCAFFOLD issue 5
	public int upPoint; //SCAFFOLD issue 5
	public int up_arhunt; //SCAFFOLD issue 5
	public int up_art_price; //SCAFFOLD issue 5
	public int up_attacking; //SCAFFOLD issue 5
	public int up_capturing; //SCAFFOLD issue 5
	public int up_defence_tactic; //SCAFFOLD issue 5
	public int up_loot_chance; //SCAFFOLD issue 5
	public int up_muthunt; //SCAFFOLD issue 5
	public int up_sale_percent; //SCAFFOLD issue 5
	public bool checkCapture(int p0, int p1, GameObject p2, GameObject p3) { return default; } //SCAFFOLD issue 5
}
