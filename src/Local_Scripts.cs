using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// A map location. Clicking opens its info panel, and its trigger handles capture and path reveal.
/// </summary>
public class Local_Scripts : MonoBehaviour,IPointerClickHandler
{

    public string NameLocal;
    public Sprite Prewiw;
    public int LocalId, ProtectId, IdGpCapture, Status, Base;
    public GameObject [] Npc_on_local;
    public InventItem_Class[] array_Secret;

    public GameObject Way;

    public void GetColor() {
        // 999 means not captured, so the colour stays unchanged.
        if (IdGpCapture != 999)
        {
            GetComponent<Image>().color = Loader.msc.GetColorToActor(IdGpCapture);
        }
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        Loader.lngc.GameUI.GetComponent<GameUI_Scripts>().Informer = this.gameObject;
        Loader.lngc.GameUI.GetComponent<GameUI_Scripts>().Press_Open_Panel();
    }
    public void OnTriggerEnter(Collider Coll)
    {
        if (Coll.tag == "warrior")
        {
            // Protect type 2 sets blowSafe on warriors inside; it is cleared on exit.
            if (ProtectId == 2)
            {
                if (Coll.transform.parent.gameObject.GetComponent<Warrior_Scripts>().blowSafe == 0)
                {
                    Coll.transform.parent.gameObject.GetComponent<Warrior_Scripts>().blowSafe = 1;
                }
            }
            //проверяем захват
            if (Loader.msc.GetComponent<MainScript>().checkCapture(IdGpCapture, Coll.transform.parent.gameObject.GetComponent<Warrior_Scripts>().IdGroups, this.gameObject, Coll.gameObject.transform.parent.transform.parent.gameObject)) {
                // Disables the trigger once a capture succeeds.
                this.gameObject.GetComponent<SphereCollider>().enabled = false;
            }
            if (Way)
            {
                // Only in game mode 1, and only for the player's group, the first entry reveals
                // the path and its panel. & evaluates both sides.
                if (Loader.lngc.IdGame == 1 & Coll.transform.parent.gameObject.GetComponent<Warrior_Scripts>().IdGroups == Loader.lngc.IdGroup) {
                    if (Way.activeSelf==false) {
                        Way.gameObject.SetActive(true);
                        Loader.msc.Create_Panle_new_way(Way.GetComponent<Way_Scripts>().IdNextLocal);
                    }
                }
            }
        }
    }

    public void OnTriggerExit(Collider Coll)
    {
        if (Coll.tag == "warrior")
        {
            if (Coll.transform.parent.gameObject.GetComponent<Warrior_Scripts>().blowSafe == 1)
            {
                Coll.transform.parent.gameObject.GetComponent<Warrior_Scripts>().blowSafe = 0;
            }
        }
    }
	public string BaseGroup; //SCAFFOLD issue 3
	public bool BlowResisance; //SCAFFOLD issue 3
	public string ControlName; //SCAFFOLD issue 3
	public string ControlPref; //SCAFFOLD issue 3
	public void FinishZahvat() { } //SCAFFOLD issue 3
	public int Identific; //SCAFFOLD issue 3
	public string IndexLocal; //SCAFFOLD issue 3
	public string PrefNameGroupZahvatchik; //SCAFFOLD issue 3
	public void RefreshLocal() { } //SCAFFOLD issue 3
	public void Start_Zahvat(Color p0) { } //SCAFFOLD issue 3
	public void StopZahvat() { } //SCAFFOLD issue 3
	public bool Zahvat; //SCAFFOLD issue 3
	public GameObject collSquadeMy; //SCAFFOLD issue 3
	public void divzahvat() { } //SCAFFOLD issue 3
}
