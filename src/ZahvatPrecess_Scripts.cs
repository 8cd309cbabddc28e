/*
 * Fills a capture-progress Image toward full while capturing squads are present, at
 * KolZahvatchikSquade / 20 per second, so four squads fill an empty bar in 5 seconds. When full,
 * it notifies whichever location scripts its parent carries and destroys itself. When the count
 * drops to zero, it reports failure or a stop and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZahvatPrecess_Scripts : MonoBehaviour {

	public float SpeedZahvat;
	public float SpeedZahConst;
	Image ZahvatProcess;
	public int KolZahvatchikSquade;
	public string NameZahvatchikGroup;

	void Start () {
		ZahvatProcess = gameObject.GetComponent<Image> ();
		// Always replaced with 20 here, whatever the inspector holds.
		SpeedZahConst=20;
	}
	void Update () {
		if(KolZahvatchikSquade>0)
		{
			// SpeedZahConst is a float, so the division is not truncated: 3 squads give 0.15 per
			// second.
			SpeedZahvat=KolZahvatchikSquade/SpeedZahConst;
			ZahvatProcess.fillAmount=Mathf.MoveTowards(ZahvatProcess.fillAmount,1,SpeedZahvat*Time.deltaTime);
			if(ZahvatProcess.fillAmount>=1)
			{
				// Each of the three parent scripts is checked on its own, so a parent carrying
				// more than one has each of them notified.
				if(transform.parent.GetComponent<Local_Scripts>()!=null)
				{
					transform.parent.GetComponent<Local_Scripts> ().FinishZahvat();
				}
				if(transform.parent.GetComponent<Test_Local_Scripts>()!=null)
				{
					transform.parent.GetComponent<Test_Local_Scripts> ().FinishZahvat();
				}
				if(transform.parent.GetComponent<GP_Local_Scripts>()!=null){transform.parent.GetComponent<GP_Local_Scripts>().ZahvatComplete();}
				Destroy(this.gameObject);
			}
		}
		else
		{
				// With no capturers left the capture stops and the bar is removed; this requires a
				// Local_Scripts (or, for GP, a GP_Local_Scripts) on the parent.
				if(transform.parent.GetComponent<GP_Local_Scripts>()!=null){transform.parent.GetComponent<GP_Local_Scripts>().ZahvatFailed();}
				else{transform.parent.GetComponent<Local_Scripts>().StopZahvat();}
				Destroy(this.gameObject);
		}

	}
}
