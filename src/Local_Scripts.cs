/*
 * A map location that tints itself in its owner's color, opens the info panel for itself when
 * clicked, and reacts to warrior colliders entering its trigger. An entering warrior may be marked
 * as sheltered from a blowout, may start a capture through checkCapture and, in game mode 1,
 * reveals the next-way object for the player's group. A second set of fields and methods runs an
 * older capture flow built on a "ZP" progress bar child and group objects found by name prefix
 * plus "_GC".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Local_Scripts : MonoBehaviour,IPointerClickHandler
{

    public string NameLocal;
    public Sprite Prewiw;
    public int LocalId, ProtectId, IdGpCapture, Status, Base;
    public GameObject [] Npc_on_local;
    public InventItem_Class[] array_Secret;

    public GameObject Way;

    public void GetColor() {
        // 999 in IdGpCapture means no capturing group, so the current color is left as it is.
        if (IdGpCapture != 999)
        {
            GetComponent<Image>().color = Loader.msc.GetColorToActor(IdGpCapture);
        }
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        // Informer is stored before the panel opens, so the panel is opened with this location
        // already set.
        Loader.lngc.GameUI.GetComponent<GameUI_Scripts>().Informer = this.gameObject;
        Loader.lngc.GameUI.GetComponent<GameUI_Scripts>().Press_Open_Panel();
    }
    public void OnTriggerEnter(Collider Coll)
    {
        // The collider sits on a child of the warrior: its parent carries Warrior_Scripts, and
        // that parent's parent is passed to checkCapture as the squad object.
        if (Coll.tag == "warrior")
        {
            if (ProtectId == 2)
            {
                // Only a blowSafe of 0 is raised to 1, and OnTriggerExit lowers only a 1 back to
                // 0; any other value is left untouched both ways.
                if (Coll.transform.parent.gameObject.GetComponent<Warrior_Scripts>().blowSafe == 0)
                {
                    Coll.transform.parent.gameObject.GetComponent<Warrior_Scripts>().blowSafe = 1;
                }
            }
            //проверяем захват
            if (Loader.msc.GetComponent<MainScript>().checkCapture(IdGpCapture, Coll.transform.parent.gameObject.GetComponent<Warrior_Scripts>().IdGroups, this.gameObject, Coll.gameObject.transform.parent.transform.parent.gameObject)) {
                // When checkCapture returns true the trigger collider is switched off, so further
                // warriors are not handled here until something re-enables it.
                this.gameObject.GetComponent<SphereCollider>().enabled = false;
            }
            if (Way)
            {
                if (Loader.lngc.IdGame == 1 & Coll.transform.parent.gameObject.GetComponent<Warrior_Scripts>().IdGroups == Loader.lngc.IdGroup) {
                    // The activeSelf check makes the way appear, and its panel get created, only
                    // on the first arrival of a player's warrior.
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

    //Старый захват (W3): группа с базой здесь, группа владелец и её имя
    public string BaseGroup;
    public string ControlPref;
    public string ControlName;
    public string IndexLocal;
    public int Identific;
    //укрытие от выброса
    public bool BlowResisance;
    //захват идёт, и чья группа захватывает
    public bool Zahvat;
    public string PrefNameGroupZahvatchik;
    //мой отряд на локации
    public GameObject collSquadeMy;

    //создает полосу захвата цвета захватчика
    public void Start_Zahvat(Color ColorZahvatchik)
    {
        // The bar is named "ZP" so divzahvat can find it with transform.Find, and it starts with
        // one capturing squad.
        GameObject ZahvatingSP = Instantiate(GameObject.Find("MS").GetComponent<Main_Scripts>().PrefabZahvatLocal, transform.position, Quaternion.identity) as GameObject;
        ZahvatingSP.name = "ZP";
        ZahvatingSP.transform.SetParent(transform);
        ZahvatingSP.transform.localScale = new Vector3(1, 1, 1);
        ZahvatingSP.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        ZahvatingSP.GetComponent<ZahvatPrecess_Scripts>().KolZahvatchikSquade = 1;
        ZahvatingSP.GetComponent<Image>().color = ColorZahvatchik;
        Zahvat = true;
    }

    // The bar is full: the location passes to the capturing group, which takes one location from
    // the old owner and gets it as its base if it has none.
    public void FinishZahvat()
    {
        Zahvat = false;
        GameObject MS = GameObject.Find("MS");
        // The old owner loses one location if its object exists; ControlPref is switched before
        // the next lookup, so the new owner is found under the captor's prefix.
        GameObject OldGC = GameObject.Find(ControlPref + "_GC");
        if (OldGC) { OldGC.GetComponent<Group_Scripts>().Local--; }
        ControlPref = PrefNameGroupZahvatchik;
        GameObject GC = GameObject.Find(ControlPref + "_GC");
        GC.GetComponent<Group_Scripts>().Local++;
        RefreshLocal();
        if (GC == MS.GetComponent<Main_Scripts>().MGC)
        {
            GC.GetComponent<Group_Scripts>().Say_Control_Squade();
            MS.GetComponent<Main_Scripts>().Message_PosControl_MySquade(gameObject);
            //цель миссии взята - следующая
            if (gameObject == MS.GetComponent<Main_Scripts>().TargetLocal) { MS.GetComponent<Main_Scripts>().MissionLocalReload(); }
        }
        if (BaseGroup == string.Empty)
        {
            MS.GetComponent<Main_Scripts>().CheckGroupBaseFromBot(GC, gameObject);
        }
    }

    public void StopZahvat()
    {
        Zahvat = false;
    }

    //колор и имя владельца после загрузки или захвата
    public void RefreshLocal()
    {
        // If no object with that name exists, ControlName and the color keep their previous
        // values.
        GameObject GC = GameObject.Find(ControlPref + "_GC");
        if (GC)
        {
            ControlName = GC.GetComponent<Group_Scripts>().Group_Name_Text;
            GetComponent<Image>().color = GC.GetComponent<Group_Scripts>().ColorToActor;
        }
    }

    //отряд захватчик погиб: на одного захватчика меньше
    public void divzahvat()
    {
        // Nothing happens when no ZP bar is present.
        Transform ZP = transform.Find("ZP");
        if (ZP)
        {
            ZP.GetComponent<ZahvatPrecess_Scripts>().KolZahvatchikSquade--;
        }
    }
}
