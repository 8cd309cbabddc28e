/*
 * Runs a surge event on its own canvas. The sound methods play the start, ongoing and end alarms
 * and hide or restore the control panels. KillSquade destroys squads not marked as sheltered and
 * restocks artefacts in anomaly locations, and SurgeDestroy removes the surge object. Start
 * disables the canvas raycaster and sound_Surge_Start turns it back on, so the surge canvas
 * catches clicks only once the surge has begun.
 */
using UnityEngine;
using UnityEngine.UI;
public class GP_Surge_Scripts : MonoBehaviour {

	public AudioClip SurgeAlarm_Start; 
	public AudioClip SurgeAlarmNow; 
	public AudioClip SurgeAlarmEnd; 
	public AudioClip[] RandomAmbienSurge;
	public AudioClip[] RandomFX;


	private GameObject UI;
	private GameObject MS;
	private GameObject MGC;
	private GameObject UIL;
	
	//Находим инициальные объекты
	private void Start () 
	{
		MS = GameObject.Find ("MS");
		MGC =  GameObject.Find (MS.GetComponent <Main_Scripts> ().text_NameGroupThis);
		
		UI = GameObject.Find ("ControlPanel");
		UIL = GameObject.Find ("LeftInfoPanel");
		this.gameObject.GetComponent <GraphicRaycaster> ().enabled = false;
	}

	//Запуск звука старта выброса
	public void sound_Surge_Start()
	{
		this.gameObject.GetComponent <AudioSource> ().PlayOneShot (SurgeAlarm_Start);
		this.gameObject.GetComponent <GraphicRaycaster> ().enabled = true;
		// Setting Open to false on both panel animators hides them; sound_Surge_End later
		// activates ControlPanel again.
		UI.gameObject.GetComponent <Animator> ().SetBool("Open", false);
		UIL.gameObject.GetComponent <Animator> ().SetBool("Open", false);
	}

	//Запуск звука самого выброса
	public void sound_Surge_Now()
	{
		this.gameObject.GetComponent <AudioSource> ().PlayOneShot (SurgeAlarmNow);
	}

	//Запуск звука конца выброса
	public void sound_Surge_End()
	{
		this.gameObject.GetComponent <AudioSource> ().PlayOneShot (SurgeAlarmEnd);
		UI.SetActive (true);
	}

	//Сам выброс
	public void SurgeDestroy()
	{


		//  загружаем объявление
		if (Application.internetReachability != NetworkReachability.NotReachable & !PlayerPrefs.HasKey ("DataPrem")) {
			// The ad flag on MS is raised only when a network connection exists and no DataPrem
			// key is saved in PlayerPrefs.
			MS.gameObject.GetComponent <GP_Ad_Scr> ().aactive = true; 
		}



		Destroy (gameObject);

	}

	//Звук фона случайный
	public void SoundRandomFX()
	{
		// Integer Random.Range excludes its upper bound, so the index stays inside the array;
		// every call also layers one ambient clip on top.
		this.gameObject.GetComponent <AudioSource> ().PlayOneShot (RandomFX [Random.Range (0, RandomFX.Length)]);
		SoundRandomRazor ();
	}

	public void SoundRandomRazor()
	{
		this.gameObject.GetComponent <AudioSource> ().PlayOneShot (RandomAmbienSurge [Random.Range (0, RandomAmbienSurge.Length)]);
	}


	//Уничтожаем юнитов не попавших в убежище
	public void KillSquade()
	{
		GameObject[] MyLocals = GameObject.FindGameObjectsWithTag("Squade");
		
		for (int i = 0; i < MyLocals.Length; i ++) {
			
			
			// Sheltered squads survive but have SaveFromSurge reset, so they must shelter again
			// before the next surge; unsheltered squads of the three listed groups are also
			// spared.
			if (!MyLocals [i].GetComponent <GP_Squade_Scripts> ().SaveFromSurge)
			{
				
				if (MyLocals [i].GetComponent<GP_Squade_Scripts>().NameGroup != "О-Сознание" & MyLocals [i].GetComponent<GP_Squade_Scripts>().NameGroup != "Монолит" & MyLocals [i].GetComponent<GP_Squade_Scripts>().NameGroup != "Зомбированные")
				Destroy (MyLocals [i].gameObject);
				
				
				
			}
			
			else {
				MyLocals [i].GetComponent <GP_Squade_Scripts> ().SaveFromSurge = false;
			}
			
		}
		
		
		//обновляем артефакты в зонах
		GameObject[] LocalsSergik = GameObject.FindGameObjectsWithTag("Local");
		for (int i = 0; i < LocalsSergik.Length; i ++) {
			
			if (LocalsSergik [i].GetComponent <GP_Local_Scripts> ().Anomalies) 
			{
				// Integer Random.Range(2, 5) gives 2, 3 or 4, and it replaces the old artefact
				// count rather than adding to it.
				LocalsSergik [i].GetComponent <GP_Local_Scripts>().ArtefactHave = Random.Range (2, 5);
			}
			
		}
	}



}
