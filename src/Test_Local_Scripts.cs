using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A tutorial location that a squad can capture. When the capture finishes, it takes the capturer's
/// colour and group.
/// </summary>
public class Test_Local_Scripts : MonoBehaviour {


    public string NameLocal_Text;

    public string GroupsColl;

    public bool MisGetPolustanok;

    //захват###############################
    public bool Zahvat;

    //префаб создаеться в локации при выдаче задания

    //при выдаче задания тут будет 
    public GameObject ZahvatPFB;

    //объект по окончании
    public GameObject ZahvatEndPfb;

    //наш обьект по дефолту неактивный
    public GameObject Zahvatgobject;

    //захватчик!!!!!!!!!!!!
    public GameObject Zahvatchik;

    //===================
    //создает объект при начале захвата, публичный метод в сквлах
    public void Start_Zahvat(Color ColorZahvatchik)
    {
        GameObject ZahvatingSP = Instantiate(ZahvatPFB, transform.position, Quaternion.identity) as GameObject;
        ZahvatingSP.name = "ZP";

        Zahvatgobject = ZahvatingSP;
        ZahvatingSP.transform.SetParent(transform);
        // SetParent keeps the world scale, so the local scale is reset to match the parent, and
        // the anchored position then centres it on the location.
        ZahvatingSP.transform.localScale = new Vector3(1, 1, 1);

        ZahvatingSP.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);

        // A capture always starts with a single capturing squad.
        ZahvatingSP.GetComponent<ZahvatPrecess_Scripts>().KolZahvatchikSquade = 1; //устанавливаем число отрядов захватчиков на 1

        ZahvatingSP.GetComponent<Image>().color = ColorZahvatchik;

        //будет работать
        Zahvat = true;

    }

    public void FinishZahvat()
    {
        
        GameObject ZaoevSet = Instantiate(ZahvatEndPfb);
        ZaoevSet.transform.SetParent(gameObject.transform);
        ZaoevSet.transform.localScale = new Vector2(1, 1);
        ZaoevSet.transform.localPosition = new Vector2(0, 0);

        // The finish effect removes itself after 1 second.
        Destroy(ZaoevSet.gameObject, 1);

        // Zahvatchik must be set and have at least one entry in Warriors, since its colour comes
        // from Warriors[0].
        gameObject.GetComponent<Image>().color = Zahvatchik.GetComponent<Test_Squade_Scripts>().Warriors[0].GetComponent<Image>().color;

        GroupsColl = Zahvatchik.GetComponent<Test_Squade_Scripts>().Group_Pref; //обьявляем нашу к кодну из группировок, но не сохраняем

        //если задание по захвату полустанка
        if (MisGetPolustanok)
        {
            //выполнили задание!!!!
            Zahvatchik.GetComponent<Test_Squade_Scripts>().StudyScriptsGo.GetComponent<Study_Scripts>().MissionZahvat_complete(); //звершаем задачу
        }
    }

    public void StopZahvat ()
    {
        Zahvat = false;
        // Call only after Start_Zahvat, which sets Zahvatgobject.
        Destroy(Zahvatgobject.gameObject);
    }

}
