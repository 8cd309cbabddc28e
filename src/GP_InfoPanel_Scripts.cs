/*
 * Fills the info panel with the player's group state. Refresh looks up MS and MGC on every call,
 * so it works whenever the panel opens, and picks text for empty cases such as no base, squads,
 * anomalies or points.
 */
using UnityEngine;
using UnityEngine.UI;

public class GP_InfoPanel_Scripts : MonoBehaviour {
	public Text NameMyGroup;
	public Text MyMoney;
	public Text MyOldLevel;
	public Text BaseName;
	public Text SquadeonMap;
	public Text ZahvatPos;
	public Text ZahvatAnom;
	public Text t_RatingLocal;
	public Text LevelGroup;
	public Slider SliderExp;
	public GameObject ButtonClose;
	GameObject MS;
	GameObject MGC;

	public void Refresh(){
		MS = GameObject.Find ("MS");
		MGC = GameObject.Find (MS.GetComponent<Main_Scripts> ().text_NameGroupThis);

		NameMyGroup.text = "Группировка: " + MS.GetComponent<Main_Scripts> ().text_NameGroupThis;
		MyMoney.text = "Деньги: " + MGC.GetComponent<GP_Group_Scripts> ().Money + " $";
		MyOldLevel.text = "Опыт управления группировкой: текущий уровень - " +  MGC.GetComponent<GP_Group_Scripts> ().Level_group;

		LevelGroup.text = "Уровень группировки: " + MGC.GetComponent<GP_Group_Scripts> ().Level_group;

		if (MGC.GetComponent<GP_Group_Scripts> ().Base != null) {
			BaseName.text = "База на точке: " + MGC.GetComponent<GP_Group_Scripts> ().Base.gameObject.name;
		} else {
			BaseName.text = "На этой локации у вас нет базы.";
		}
		if(MGC.GetComponent<GP_Group_Scripts> ().SquadeOnMap>0){
			SquadeonMap.text = "Отряды: " + MGC.GetComponent<GP_Group_Scripts> ().SquadeOnMap+ " из " +MGC.GetComponent<GP_Group_Scripts> ().SquadeLimit;
		}else{
			SquadeonMap.text = "Нет отрядов.";
		}
		if(MGC.GetComponent<GP_Group_Scripts> ().ZahvatAnomalies>0){
			ZahvatAnom.text = "Аномальных зон под контролем: " + MGC.GetComponent<GP_Group_Scripts> ().ZahvatAnomalies;
		}else{
			ZahvatAnom.text = "Нет захваченных аномальных зон." ;
		}
		if(MGC.GetComponent<GP_Group_Scripts> ().ZahvatPosition >0){
			ZahvatPos.text = "Контрольных точек захваченно: " + MGC.GetComponent<GP_Group_Scripts> ().ZahvatPosition;
		}else{
			ZahvatPos.text = "Нет захваченных точек.";
		}
		// Shows raw Exp, which GP_Group_Scripts resets to 0 at 1000.
		SliderExp.value = MGC.GetComponent<GP_Group_Scripts>().Exp;
		// Integer percentage of all locations held; 3 of 8 gives 300 / 8 = 37.
		int MyRating = (MGC.GetComponent<GP_Group_Scripts> ().ZahvatPosition * 100) / MS.GetComponent<Main_Scripts> ().Local.Length;
		t_RatingLocal.text = "Влияние на локации: " + MyRating + " %";

	}
}
