/*
 * Opens a shop from a squad's trade button. ShowTrader picks the shop by TagPanel, hands the
 * collided object and squad to Main_Scripts, and pauses the game with Time.timeScale 0.
 */
using UnityEngine;

public class SquadeTradePref_Scripts : MonoBehaviour {

	public GameObject CollOnject;
	public GameObject SquadeInformer;
	public string TagPanel = "Untag";
	private GameObject MS;



	public void ShowTrader(){
		MS = GameObject.Find ("MS");
		// The default "Untag" matches no case, so nothing opens; Secret and Death both open the
		// secret shop and destroy their button.
		switch (TagPanel) {
		case "Shop":
			MS.GetComponent<Main_Scripts> ().ShowTradeShop (CollOnject, SquadeInformer);
			Time.timeScale = 0;
			break;
		case "Tech":
			MS.GetComponent<Main_Scripts> ().ShowTechShop (SquadeInformer);
			Time.timeScale = 0;
			break;
		case "Secret":
			MS.GetComponent<Main_Scripts> ().ShowSecretShop (CollOnject, SquadeInformer);
			Time.timeScale = 0;
			Object.Destroy (SquadeInformer.GetComponent<Squade_Warrior> ().secretButton.gameObject);
			break;
		case "Death":
			MS.GetComponent<Main_Scripts> ().ShowSecretShop (CollOnject, SquadeInformer);
			Time.timeScale = 0;
			Object.Destroy (SquadeInformer.GetComponent<Squade_Warrior> ().DeathButton.gameObject);
			break;
		}
	}

}
