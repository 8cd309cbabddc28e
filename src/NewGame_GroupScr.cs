using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using System.IO;

public class NewGame_GroupScr : MonoBehaviour {

    public GameObject UIMain;
    public GameObject PrefMessag;


    public string NameGroup_text;   //имя на этом канвасе юнити
    public string NameGroup_Pref;    //настоящее заводское имя для сохранения
    public int Group_Index;     //индекс какой группы
    public Text t_Info_nameGroup;   //не указывать
    public Text t_Info_DescriptsText;   //не указывать
    public Image i_info_prewiew;

    //нужно для работы ХМЛ
    XmlTextReader reader;
    public TextAsset Text_Lang_Main_Game;


    //звук при нажатии на кнопку
    public AudioClip ThisGroup_Say;
    public Sprite MyLocalIcon;
	public Sprite MyLocalIcon_2;
	public Sprite[] FrendIcon;//тут обявляем френда модели для этой группы
    public int GoldStatus;   //для открытых групп указывать 0, если закрытая указываем количество монеток для открытия

    //сообщение с панельки о том что группа закрыта
    private string Mes_Title;
    private string Mes_Descr;

    public string Map_Prefs_1;  //указывается как трем.4
    public string Map_Prefs_2;  //указывается как трем.4
    public string Map_Text_1;
    public string Map_Text_2;
    public int Map_Index_1;
    public int Map_Index_2;

    //резюме для групп
    public void ResGroup()
    {
        //прочитай из хмл
        Text_Lang_Main_Game = UIMain.GetComponent<NewGame_MainScr>().Text_Lang_Main_Game;   //связываем ХМЛ с главного канваса с ХМЛ тута
        // Each pass builds a fresh reader because XmlTextReader reads forward only and cannot be
        // rewound.
        reader = new XmlTextReader(new StringReader(Text_Lang_Main_Game.text));             //вытаскиваем полный текст
        // With no resolver, external entities and DTD references in the text are not fetched.
        reader.XmlResolver = null;

        while (reader.Read())       //вытаскиваем все из ХМЛ
        {
            // Reader.Name also matches the end tag of an element; if that element is written with
            // a separate closing tag, GetAttribute returns null there and the concatenation turns
            // the field into an empty string.
            if (reader.Name == "Map_Name_Text")
            {
                //нужные поля получаем по счету
                Map_Text_1 = "" + reader.GetAttribute("MapName_" + Map_Index_1);
                Map_Text_2 = "" + reader.GetAttribute("MapName_" + Map_Index_2);

            }
        }   //закончили чтение ХМЛ




    }



    //нажатие на кнопку
    public void Pres()
    {
        //приготовимся открывать или не открывать

        if (GoldStatus == 0 || UIMain.GetComponent<NewGame_MainScr>().Gold == true)       //проверим... если группа открыта или у юзера есть все...
        {
            //меняем иконку в панели
            i_info_prewiew.sprite = gameObject.GetComponent<Image>().sprite;

            //передаем на канвас главный информацию о том что эта группа загружена, и что с этим дальше делать
            UIMain.GetComponent<NewGame_MainScr>().Go_GheckGroups = gameObject;

            // Selecting a faction always resets the choice to its first map, which is why the
            // first map button is disabled and the second enabled below.
            UIMain.GetComponent<NewGame_MainScr>().Map_Start_Prefs = Map_Prefs_1;   //запустим вначале первую карту
            UIMain.GetComponent<NewGame_MainScr>().Map_Start_Text = Map_Text_1; //передадим сначала первую карту

            UIMain.GetComponent<NewGame_MainScr>().checkGroupGo = MyLocalIcon;

            UIMain.GetComponent<NewGame_MainScr>().Group_Load = NameGroup_Pref;

            UIMain.GetComponent<NewGame_MainScr>().Map_Start_Index = Map_Index_1;   //передали индекс  карты
            UIMain.GetComponent<NewGame_MainScr>().GroupIndex_Load = Group_Index;   //передали индекс группы

            UIMain.GetComponent<NewGame_MainScr>().tg_map1.interactable = false;
            UIMain.GetComponent<NewGame_MainScr>().tg_map2.interactable = true;

            //Выведем имена карт
            UIMain.GetComponent<NewGame_MainScr>().t_Info_MapName_1.text = Map_Text_1;
            UIMain.GetComponent<NewGame_MainScr>().t_Info_MapName_2.text = Map_Text_2;

            //проверим должна ли быть вторая карта
            if (Map_Prefs_2 == string.Empty)
            {
                UIMain.GetComponent<NewGame_MainScr>().tg_map2.gameObject.SetActive(false);
            }
            else
            {
                UIMain.GetComponent<NewGame_MainScr>().tg_map2.gameObject.SetActive(true);
            }




            //передадим френдов//
			for (int i = 0; i < UIMain.GetComponent<NewGame_MainScr>().FrendIconContainer.Length; i++) {

				UIMain.GetComponent<NewGame_MainScr>().FrendIconContainer[i].enabled = false;
		}

		// FrendIcon must not be longer than FrendIconContainer, or the indexing throws.
		for (int i = 0; i < FrendIcon.Length; i++) {
			UIMain.GetComponent<NewGame_MainScr>().FrendIconContainer[i].sprite = FrendIcon[i];
			UIMain.GetComponent<NewGame_MainScr>().FrendIconContainer[i].enabled = true;
		}



		//тут будем манипулировать с ХМЛ
		reader = new XmlTextReader(new StringReader(Text_Lang_Main_Game.text));             //вытаскиваем полный текст
		reader.XmlResolver = null;
		//для того чтоб перечислить что нам нужно

		while (reader.Read())       //вытаскиваем все из ХМЛ
		{
			if (reader.Name == "Game_Event_Text")
			{
				
                    t_Info_nameGroup.text = (string)reader.GetAttribute("GameEvent_0") +": "+ NameGroup_text;
				
			}
		}   //закончили чтение ХМЛ



		//прочитай из хмл
		reader = new XmlTextReader(new StringReader(Text_Lang_Main_Game.text));             //вытаскиваем полный текст
		reader.XmlResolver = null;
		//для того чтоб перечислить что нам нужно

		while (reader.Read())       //вытаскиваем все из ХМЛ
		{
			if (reader.Name == "Group_Descr_Text")
			{

				

					// With Group_Index = 2 the attribute read is "GroupDescr_2".
					t_Info_DescriptsText.text = "" + reader.GetAttribute("GroupDescr_" + Group_Index);

				

			}
		}   //закончили чтение ХМЛ

		
		
		

            //открываем инфо и говорим канвасу чтоб остался открытым
            UIMain.GetComponent<NewGame_MainScr>().InfoOpen = true;
            UIMain.GetComponent<Animator>().Play("Show_Info");

        
    }   //накинулись фигурные

        else        //ELSE - ЛИБО СРАБОТАЕТ И В ИНФО ВЕРНЕТ ЧТО ГРУППА ЗАКРЫТА! ЛИБО СРАБОТАЕТ И ВЫДАСТ СООБЩЕНИЕ ЧТО ШОб ее откроить нужно 1000 монет
        {


            if (PlayerPrefs.GetString("W3_Language") == "Rus")
            {
                Mes_Title = "Сообщение";
                Mes_Descr = "Группировка " + NameGroup_text + " - закрыта. Для того чтобы открыть её и другие, загрузите приложение WAR CONTENT.";
            }

            else
            {
                Mes_Title = "Message";
                Mes_Descr = "Faction " + NameGroup_text + " - blocked. To open it and others, download the WAR CONTENT application";
            }



            //закончили заполнение 

            //выводим сообщеньку
            GameObject panell = Instantiate(PrefMessag, transform.position, Quaternion.identity) as GameObject;
            //панельке говорим вывести сообщеньку не обращая внимания на что группа закрыта
            panell.GetComponent<PanelMessage_Scripts>().Silence = true;

            //говорим сообщенке не добавлять эту информацию в массив сообщений
            panell.GetComponent<PanelMessage_Scripts>().Mis = false;
            panell.GetComponent<PanelMessage_Scripts>().GoldShow = true;


            //подготовим нужные поля в панельке сообщений
            panell.GetComponent<PanelMessage_Scripts>().Tx_TitleMes.text = Mes_Title;
            panell.GetComponent<PanelMessage_Scripts>().Tx_DescrMes.text = Mes_Descr;





        }   //заверлась некст инфо



        //проигрываем звук группировки
        if (UIMain.GetComponent<NewGame_MainScr>().R_SX != null)
        {
            UIMain.GetComponent<NewGame_MainScr>().R_SX.clip = ThisGroup_Say;
            UIMain.GetComponent<NewGame_MainScr>().R_SX.Play();
        }


    }

}   //последний фигурный
