/*
 * Keeps a list of the player's own squads standing inside this arrow's trigger area and, when
 * clicked, opens a map-change dialog for them. The dialog reads ArraySquadeDD later to decide
 * which squads travel to the next map.
 */
using UnityEngine;

using UnityEngine.UI;


public class LocalChangerArrowScripts : MonoBehaviour {
	public int NextLocal_Index;
	public int TroopIdentific;
	
	/// <summary>
	/// Fixed table of 50 slots in which null marks a free slot; once all 50 are taken, further
	/// squads entering are not recorded.
	/// </summary>
	public GameObject[] ArraySquadeDD = new GameObject[50];
	GameObject MS;

	public LocalChangerArrowScripts()
	{
		
		
		
	}

	public void Refresh()
	{

		// Only ever shows the image, when TroopIdentific is 1; no path here hides it again.
		if(TroopIdentific==1)
		{
			
			GetComponent<Image>().enabled=true;
		}
	}

	public void Onclick()
	{
		MS = GameObject.Find ("MS");
		GameObject MC = Instantiate(MS.GetComponent<Main_Scripts>().PrefabMapChanger, transform.position, Quaternion.identity) as GameObject;
		MC.GetComponent<LocalChangerManager>().MapIndexNext=NextLocal_Index;
		MC.GetComponent<LocalChangerManager>().MyLocArrow=gameObject;
		MC.GetComponent<LocalChangerManager>().MapIndexPreview= MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().MapIndex;
		// Reset must run after these assignments, because it reads MapIndexNext to look up the
		// target map's name.
		MC.GetComponent<LocalChangerManager>().Reset();
		
	}
	
	void OnTriggerEnter2D(Collider2D Coll)
	{
		if(Coll.tag=="Squade" )
		{
			if(Coll.GetComponent<Squade_Warrior>().MySquade==true)
			{
				for (int i=0; i<ArraySquadeDD.Length;i++)
				{
					if(ArraySquadeDD[i]==null)
					{
						
						ArraySquadeDD[i]=Coll.gameObject;
						// Setting i to 1000 ends the loop, so each entering squad fills only the
						// first free slot.
						i=1000;
					}
				}
			}
		}
			
	
	}
	
	void OnTriggerExit2D(Collider2D Coll)
	{
		// Leaving squads are not checked for MySquade; a squad that was never stored simply finds
		// no matching slot.
		if(Coll.tag=="Squade")
		{

			for (int i=0; i<ArraySquadeDD.Length;i++)
			{
				if(ArraySquadeDD[i]==Coll.gameObject)
				{
					
					ArraySquadeDD[i]=null;
					i=1000;
				}
			}
		}
	}
}
