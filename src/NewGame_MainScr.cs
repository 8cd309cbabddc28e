using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Xml;
using System.IO;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

/// <summary>
/// Drives the new game screen: language texts, difficulty, map choice and the start of a fresh save
/// shared by the faction buttons.
/// </summary>
public class NewGame_MainScr : MonoBehaviour
{
    //ТАБЛИЦА АЙДИ РЕКЛАМЫ*********

    public string Inter_IdAds = string.Empty;

    //ТАБЛИЦА АЙДИ РЕКЛАМЫ*********




    public GameObject InfoPanel;    //панель объявленная заранее которая появляется после нажатия на группу
    public GameObject PrefabloadMap;

    /// <summary>
    /// Carries the loading screen icon: MyLocalIcon for the first map, MyLocalIcon_2 for the
    /// second.
    /// </summary>
    public Sprite checkGroupGo;   //спрайт вкратце передает информацию о том какая группа нужна

    public GameObject[] AllGroups;    //передавать все группы в этот массив
    //читатель
    XmlTextReader reader;

    public TextAsset TA_RusLang;    //объявляем сюда русиком XML
    public TextAsset TA_EngLang;   //объявляем сюда аглицкий XML


    public TextAsset Text_Lang_Main_Game;   //объявляем сюда принятый xml - который берется из вышеоб'явленных
    public Text t_but_back;
    public Text t_but_go;
    public Text t_but_start;
    public Text t_stk;
    public Text t_vet;
    public Text t_master;
    public Text t_alliesname;
    public Button tg_map1;
    public Button tg_map2;

    public string Group_Load;
    public string Map_Start_Text;
    public string Map_Start_Prefs;
    public int GroupIndex_Load;
    public int Map_Start_Index;

    //Навыки с IDшками
    public int skillValue;  //1,2,3

    public Image[] FrendIconContainer;

    public AudioSource M_SX;    //аудио по стартузвук на первой карте
    public AudioSource R_SX;    //выбрали из подразделения
    public AudioSource E_SX;    //это только для ивентовых звуков(применение при нажатии на кнопки: назад, далее, старт, се

    public bool InfoOpen;   //буль на то чтобы информация о группировке была постоянно открытой

    public bool Gold;   //открыт ли весь контент за полный картридж

    //кнопки все прослушки
    public AudioClip Pressbutton_Clip;
    public AudioClip Pressbutondef;

    //это контроллер навыков
    public Image Stalkercirclet;
    public Image VeteranCirclet;
    public Image MasterCirclet;

    public Color C_Orange;
    public Color C_Green;

    public GameObject MyAudio;


    public Text t_Info_MapName_1;
    public Text t_Info_MapName_2;

    public GameObject Go_GheckGroups;   //передаем канвасу какая группа сейчас загружена полностью, она там запоминается

    //сохранения для групп
    private InterstitialAd interstitial;
    string FilePath = "/SysfileWarGroups3.dg";
    public static List<SaveClasses> SaveList = new List<SaveClasses>();

    //выбрали первую карту
    public void Press_Map_1()
    {
        //делаем карту которая типа включена - не интерактиной
        tg_map1.interactable = false;
        tg_map2.interactable = true;

        //передаем данные в главный канвас
        Map_Start_Index = Go_GheckGroups.GetComponent<NewGame_GroupScr>().Map_Index_1;
        Map_Start_Text = Go_GheckGroups.GetComponent<NewGame_GroupScr>().Map_Text_1;
        Map_Start_Prefs = Go_GheckGroups.GetComponent<NewGame_GroupScr>().Map_Prefs_1;
        checkGroupGo = Go_GheckGroups.GetComponent<NewGame_GroupScr>().MyLocalIcon;


    }

    public void Press_Map_2()
    {
        //делаем карту которая типа включена - не интерактиной
        tg_map1.interactable = true;
        tg_map2.interactable = false;

        //передаем данные в главный канвас
        Map_Start_Index = Go_GheckGroups.GetComponent<NewGame_GroupScr>().Map_Index_2;
        Map_Start_Text = Go_GheckGroups.GetComponent<NewGame_GroupScr>().Map_Text_2;
        Map_Start_Prefs = Go_GheckGroups.GetComponent<NewGame_GroupScr>().Map_Prefs_2;
        checkGroupGo = Go_GheckGroups.GetComponent<NewGame_GroupScr>().MyLocalIcon_2;


    }
    // Returns an ad request with custom ad targeting.
    private AdRequest CreateAdRequest()
    {

        // The request always sends the same fixed gender and birthday rather than anything known
        // about the player.
        return new AdRequest.Builder()
                .SetGender(Gender.Male)
                .SetBirthday(new DateTime(2000, 1, 1))


                .Build();
    }



    public void ShowInterstitial()
    {
        // Throws if called before RequestInterstitial has created the ad.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {

        // The ad is shown as soon as it loads, with no separate call to show it.
        ShowInterstitial();


    }//окончание подгрузки реклаы

    //подгружаем рекламу
    public void RequestInterstitial()
    {
        // Initialize an InterstitialAd.
        interstitial = new InterstitialAd(Inter_IdAds);

        interstitial.OnAdLoaded += HandleInterstitialLoaded;

        // Load an interstitial ad.
        interstitial.LoadAd(CreateAdRequest());
    }



    //выбор уровня навыков
    public void Press_Stalker()
    {
        skillValue = 1;

        Stalkercirclet.color = C_Green;
        VeteranCirclet.color = C_Orange;
        MasterCirclet.color = C_Orange;
    }

    public void Press_Veteran()
    {
        skillValue = 2;

        Stalkercirclet.color = C_Orange;
        VeteranCirclet.color = C_Green;
        MasterCirclet.color = C_Orange;
    }

    public void Press_Master()
    {
        skillValue = 3;

        Stalkercirclet.color = C_Orange;
        VeteranCirclet.color = C_Orange;
        MasterCirclet.color = C_Green;
    }

    //СТАРТ


    void Start()
    {



        //проверим купленную полную версию
        if (PlayerPrefs.HasKey("Gold"))
        {

            Gold = true;
        }
        else
        {

            Gold = false;
        }





        //доустановим звуки в изначальные интерфейсы

        if (GameObject.Find("Audio") == null)
        {
            MyAudio.SetActive(true);
        }
        R_SX = GameObject.Find("R_SX").GetComponent<AudioSource>();
        M_SX = GameObject.Find("M_SX").GetComponent<AudioSource>();
        E_SX = GameObject.Find("E_SX").GetComponent<AudioSource>();



        //если у нас русский язык, тогда выполним эти оперции по переносу Text_Lang_Main_Game на русский XML
        if (PlayerPrefs.GetString("W3_Language") == "Rus")
        {
            Text_Lang_Main_Game = TA_RusLang;



            //заменяем надписи на канвасе (картинки не заменяем )а также и не заменяем картинки с группировки
            t_but_back.text = "Назад";
            t_but_go.text = "Далее";
            t_but_start.text = "Начать";




        }
        else
        {

            Text_Lang_Main_Game = TA_EngLang;
            t_but_back.text = "Back";
            t_but_go.text = "Next";
            t_but_start.text = "Start";
        }   //закончили русиковский этап


        //Ищем все группировки и запускаем резюме скриптов группировки
        for (int i = 0; i < AllGroups.Length; i++)       //перебираем в цикле группы
        {

            // Each faction needs a fresh reader, so the whole language file is read once per
            // faction.
            reader = new XmlTextReader(new StringReader(Text_Lang_Main_Game.text));     //создаем читателя ХМЛ чтоб пошел бегать по ней
            reader.XmlResolver = null;

            while (reader.Read())       //вытаскиваем все из ХМЛ
            {


                //если находим на карте нужное поле, тогда резюме в группах + перебрасываем в текст

                if (reader.Name == "Group_Name_Text")
                {
                    //нужные поля переносятся в куске переменной слов в группах
                    AllGroups[i].GetComponent<NewGame_GroupScr>().NameGroup_text = (string)reader.GetAttribute("Group_" + i);
                    // ResGroup runs after the name is set and, since this loop goes through the
                    // whole file, for every element named Group_Name_Text, including a separate
                    // closing tag.
                    AllGroups[i].GetComponent<NewGame_GroupScr>().ResGroup();       //делаем резюме - очищаем и подгружаем взамен после языка
                }


                //тут получили термины названия сталкер ветеран и мастер -> в канвас
                if (reader.Name == "Game_Event_Text")
                {
                    t_stk.text = (string)reader.GetAttribute("GameEvent_221");
                    t_vet.text = (string)reader.GetAttribute("GameEvent_222");
                    t_master.text = (string)reader.GetAttribute("GameEvent_223");

                    // These values overwrite the hardcoded Back and Next texts set above, so the
                    // XML wins whenever it has the attributes.
                    t_but_back.text = (string)reader.GetAttribute("GameEvent_5");
                    t_but_go.text = (string)reader.GetAttribute("GameEvent_6");

                    //союзники
                    t_alliesname.text = (string)reader.GetAttribute("GameEvent_152");

                }

            }   //закончили чтение ХМЛ
        }   //закончили цикл с группами





        //подержим реклаку
        RequestInterstitial();







    }

    public void Press_Next()
    {
        E_SX.PlayOneShot(Pressbutton_Clip);
        GetComponent<Animator>().Play("ToGame");


    }

    //ЖМЕМ СТАРТ - ТУТ ТОЛЬКО ПРИПОМИНАЕМПАРАМЕТРЫ
    public void Press_Start()
    {

        //подгружаем параметры и говорим в файлы что будем играть
        PlayerPrefs.SetString("W3_Map", Map_Start_Prefs);
        PlayerPrefs.SetString("W3_Group", Group_Load);
        PlayerPrefs.SetInt("W3_GroupIndex", GroupIndex_Load);
        PlayerPrefs.SetInt("W3_MapIndex", Map_Start_Index);

        PlayerPrefs.SetInt("W3_Skill", skillValue);

        //запоминаем что ТГФп изучен в начале игры
        PlayerPrefs.SetInt("W3_TGFP", 1);

        //запоминаем что один раз будет показано знакомство с тем что движемся пораженные под твм же цветом
        PlayerPrefs.SetInt("W3_RangeShow", 1);

        //удаляем информацию обо всем
        File.Delete(Application.persistentDataPath + FilePath);

        SaveClasses.current = new SaveClasses();
        SaveList.Clear();
        SaveList.Add(SaveClasses.current);

        //создаем бинарник и сохранияемся параметрами старт
        BinaryFormatter bf = new BinaryFormatter();
        // If serialization throws, the file is never closed, because there is no using or finally.
        FileStream file = File.Create(Application.persistentDataPath + FilePath);
        bf.Serialize(file, SaveList);
        file.Close();





        //НАЧАЛИ ПРОГРАММУ СТАРТАНУВШУ

        GetComponent<Animator>().Play("Plays");


        //прибиваем музон
        if (GameObject.Find("Audio") != null)
        {

            Destroy(GameObject.Find("Audio"));


        }

    }

    //spawn

    public void instanceLoads()
    {

	// The loader is kept across the scene load so that it can carry the chosen icon and map name
	// into the "Game" scene.
	GameObject LoadSceneMap = Instantiate(PrefabloadMap);

	//подготовим сцену и имя канваса фона
	LoadSceneMap.GetComponent<SceneChangerScripta>().Scenename = "Game";
		//группируем иконку(вывод и получем из переменной)
		LoadSceneMap.GetComponent<SceneChangerScripta>().I_Load_Mapicon.sprite = checkGroupGo;

		LoadSceneMap.GetComponent<SceneChangerScripta>().T_LoadText.text = Map_Start_Text;

		//обязательно закронем его для великого мира маппинга!

		DontDestroyOnLoad(LoadSceneMap.gameObject);

    }

    public void Press_ToMenuMain()
    {

        E_SX.PlayOneShot(Pressbutton_Clip);

        // While the faction info panel is open, Back only hides it; leaving the screen needs a
        // second press.
        if (!InfoOpen)
        {
            //грузим АНИМАЦИЮ ХОД конем
            Destroy(GameObject.Find("Audio"));
            GetComponent<Animator>().Play("Cllose");
        }
        else
        {   //если информация у нас открыта, тогда замениим динамичной краским без открывания и закрывания 
            GetComponent<Animator>().Play("Hide_Info");
            InfoOpen = false;
        }
    }


    //В ГЛАВНОЕ МЕНЮ
    public void LoadMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }

    public void LoadGame()
    {
        SceneManager.LoadScene("Game");
    }

}   //последний фигурный
