/*
 * Fills a dead squad's loot cache, the ArraySecretItem of the Secret_Map_Scr on the same object,
 * and shows the first kol MyBoy objects. Monster loot is a fixed quest item. Stalker loot is
 * random and grows by tier: five medic items for every tier, then artifacts, medics or detectors
 * added by IndexStalker. Tier 4 can also swap in a special quest item.
 */
using UnityEngine;

public class DeathSquade_Scripts : MonoBehaviour
{
	/// <summary>
	/// How many MyBoy entries to show; for monsters it is also how many loot slots get the quest
	/// item.
	/// </summary>
	public int kol;
	[HideInInspector]public GameObject MyMapSecret;
	public GameObject[] MyBoy;
	GameObject Items;

	/// <summary>
	/// Every one of the first kol slots gets the same QuestArray entry, picked by IndexMonster.
	/// </summary>
	public void Create_Monster_Loot (int IndexMonster)
	{
		for (int i=0; i<kol; i++) {
			MyBoy [i].SetActive (true);
		}
		Items = GameObject.FindWithTag ("Items"); 
		for (int i=0; i<kol; i++) {
			GetComponent<Secret_Map_Scr>().ArraySecretItem[i] = Items.GetComponent<ItemsScripts>().QuestArray[IndexMonster];
		}
	}

	public void Create_Stalker_Loot(int IndexStalker)
	{
		for (int i=0; i<kol; i++) {
			MyBoy [i].SetActive (true);
		}
		Items = GameObject.FindWithTag ("Items"); 
		// Всем даются таблетки
		GetComponent<Secret_Map_Scr>().ArraySecretItem[0] = Items.GetComponent<ItemsScripts>().MedicArray[Random.Range(0,Items.GetComponent<ItemsScripts>().MedicArray.Length)];
		GetComponent<Secret_Map_Scr>().ArraySecretItem[1] = Items.GetComponent<ItemsScripts>().MedicArray[Random.Range(0,Items.GetComponent<ItemsScripts>().MedicArray.Length)];
		GetComponent<Secret_Map_Scr>().ArraySecretItem[2] = Items.GetComponent<ItemsScripts>().MedicArray[Random.Range(0,Items.GetComponent<ItemsScripts>().MedicArray.Length)];
		GetComponent<Secret_Map_Scr>().ArraySecretItem[3] = Items.GetComponent<ItemsScripts>().MedicArray[Random.Range(0,Items.GetComponent<ItemsScripts>().MedicArray.Length)];
		GetComponent<Secret_Map_Scr>().ArraySecretItem[4] = Items.GetComponent<ItemsScripts>().MedicArray[Random.Range(0,Items.GetComponent<ItemsScripts>().MedicArray.Length)];

		// Tiers add items from slot 5 on; an IndexStalker outside 0 to 4 leaves only the five
		// medic items.
		switch (IndexStalker) {
		case 0:
			GetComponent<Secret_Map_Scr>().ArraySecretItem[5] = Items.GetComponent<ItemsScripts>().MedicArray[Random.Range(0,Items.GetComponent<ItemsScripts>().MedicArray.Length)];
			break;
		case 1:
			// Random.Range(0,25) picks artifact index 0 to 24, and Random.Range(0,2) below picks
			// detector 0 or 1.
			GetComponent<Secret_Map_Scr>().ArraySecretItem[5] = Items.GetComponent<ItemsScripts>().ArtifactArray[Random.Range(0,25)];
			GetComponent<Secret_Map_Scr>().ArraySecretItem[6] = Items.GetComponent<ItemsScripts>().MedicArray[Random.Range(0,Items.GetComponent<ItemsScripts>().MedicArray.Length)];
			break;
		case 2:
			GetComponent<Secret_Map_Scr>().ArraySecretItem[5] = Items.GetComponent<ItemsScripts>().ArtifactArray[Random.Range(0,25)];
			GetComponent<Secret_Map_Scr>().ArraySecretItem[6] = Items.GetComponent<ItemsScripts>().DetectorIcon[Random.Range(0,2)];
			break;
		case 3:
			GetComponent<Secret_Map_Scr>().ArraySecretItem[5] = Items.GetComponent<ItemsScripts>().ArtifactArray[Random.Range(0,25)];
			GetComponent<Secret_Map_Scr>().ArraySecretItem[6] = Items.GetComponent<ItemsScripts>().ArtifactArray[Random.Range(0,25)];
			GetComponent<Secret_Map_Scr>().ArraySecretItem[7] = Items.GetComponent<ItemsScripts>().MedicArray[Random.Range(0,Items.GetComponent<ItemsScripts>().MedicArray.Length)];
			break;
		case 4:
			GetComponent<Secret_Map_Scr>().ArraySecretItem[5] = Items.GetComponent<ItemsScripts>().ArtifactArray[Random.Range(0,25)];
			GetComponent<Secret_Map_Scr>().ArraySecretItem[6] = Items.GetComponent<ItemsScripts>().ArtifactArray[Random.Range(0,25)];
			GetComponent<Secret_Map_Scr>().ArraySecretItem[7] = Items.GetComponent<ItemsScripts>().MedicArray[Random.Range(0,Items.GetComponent<ItemsScripts>().MedicArray.Length)];
			GetComponent<Secret_Map_Scr>().ArraySecretItem[8] = Items.GetComponent<ItemsScripts>().DetectorIcon[Random.Range(0,2)];
			int randlevel = 0; 
			GameObject []AllDeathSquad = GameObject.FindGameObjectsWithTag("Secret");
			// Values 0 to 3, so the rander == 2 check passes about one time in four.
			int rander = Random.Range(0,4); 
			if(AllDeathSquad.Length>0 && rander ==2)
			{
				// Stops at the first Secret-tagged object whose Identific is 0, via j = 1000.
				// randlevel therefore only reaches 1, and only slot 0's medic item is replaced.
				for(int j=0; j<AllDeathSquad.Length; j++)
				{
					if(AllDeathSquad[j]!=null && AllDeathSquad[j].GetComponent<Secret_Map_Scr>().Identific==0)
					{
						GetComponent<Secret_Map_Scr>().ArraySecretItem[randlevel] = Items.GetComponent<ItemsScripts>().QuestArray[15];
						randlevel ++;
						j=1000;
					}			
				}
			}
			break;

		}

	}

}
