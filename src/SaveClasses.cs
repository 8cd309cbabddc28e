using UnityEngine;
using System;

[Serializable]
public class SaveClasses{

	//Защита от дурака - если загрузка первая - через ит первое имеет нужное, а остальные дефолт
	public int First;

	//Таблица рекордов
	public int TW_Class;
	public int TW_ItemIndex;
	public int TW_Kol;
	public int TW_Award;
	public string TW_Group;
	public float ToBlow;

	/// <summary>
	/// Static, so it is not part of the serialized data.
	/// </summary>
	public static SaveClasses current;

	public SaveClasses(){
		// Field initializers run before this body, so both arrays already exist here and each slot
		// is filled, never left null.
		First = 0;
		for(int i = 0; i < GroupsArray.Length; i++){
			GroupsArray[i] = new GroupScr_Class();
		}

		for(int i = 0; i < MapArray.Length; i++){
			MapArray[i] = new MapScr_Class();
		}
	}

	/// <summary>
	/// Fixed sizes: 15 groups and 18 missions; older saves must match these lengths.
	/// </summary>
	public GroupScr_Class[] GroupsArray = new GroupScr_Class[15];  //15 персонажей
	public MapScr_Class[] MapArray = new MapScr_Class[18];  //18 миссий
}
