using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one randomly chosen promo banner; the icon, name and description arrays are read with the
/// same index, so the name and description arrays of both languages must be at least as long as
/// Array_Icons_ADSs.
/// </summary>
public class MM_ADSITEM_Scripts : MonoBehaviour
{
    public Text t_Title_ADS;
    public Text t_Descr_ADS;
    public Text t_link_ADS;
    public Image Icon_ADS;
    public GameObject ADS;
    public GameObject titlepanel;
    private int RandomADS;
    public Sprite VK;
    public Sprite FB;

    public Sprite[] Array_Icons_ADSs;
    public string[] Array_NameADS_en;
    public string[] Array_DescrADS_en;

    public string[] Array_NameADS_ru;
    public string[] Array_DescrADS_ru;

    private void Start()
    {
        //если язык RUS то сделать иначе
        if (PlayerPrefs.GetString("W3_Language") == "Rus")
        {
            //ОПРЕДЕЛЯЕМ ИЗОБРАЖЕНИЕ С НУЖНОЙ СТРАНИЦЫ (Array_Icons_ADSs[0])
            Array_Icons_ADSs [0] = VK;
        }
        else
        {
            //иначе ФЕЙСБУК
            Array_Icons_ADSs[0] = FB;

        }   //тут закончились настройки страниц в языке //////

        //ДЕЛАЕМ РАНДОМНЫЙ ВЫБОР
        RandomADS = Random.Range(0, Array_Icons_ADSs.Length);

        //ЗАМЕНЯЕМ ИКОНКУ В ЗАВИСИМОСТИ ОТ РАНДОМА
        Icon_ADS.sprite = Array_Icons_ADSs[RandomADS];

        // ИЗМЕНЯЕМ ТЕКСТ И ЗАГОЛОВОК
        if (PlayerPrefs.GetString("W3_Language") == "Rus")
        {
            //ЕСЛИ НА РУССКОМ СДЕЛАТЬ
            t_Title_ADS.text = Array_NameADS_ru[RandomADS];
            t_Descr_ADS.text = Array_DescrADS_ru[RandomADS];
            t_link_ADS.text = "Открыть"; // ОБЩИЙ ДЛЯ ВСЕХ ЯЗЫКА
        }
        else
        {
            //если на других
            t_Title_ADS.text = Array_NameADS_en[RandomADS];
            t_Descr_ADS.text = Array_DescrADS_en[RandomADS];
            t_link_ADS.text = "Open";   // ОБЩИЙ ДЛЯ ВСЕХ ЯЗЫКА
        }



    }

    /// <summary>
    /// Picks a new banner without resetting slot 0, so it relies on Start having already run.
    /// </summary>
    public void RefreshADS()

    {
        RandomADS = Random.Range(0, Array_Icons_ADSs.Length);
        Icon_ADS.sprite = Array_Icons_ADSs[RandomADS];


        // ИЗМЕНЯЕМ ТЕКСТ И ЗАГОЛОВОК
        if (PlayerPrefs.GetString("W3_Language") == "Rus")
        {
            //ЕСЛИ НА РУССКОМ СДЕЛАТЬ
            t_Title_ADS.text = Array_NameADS_ru[RandomADS];
            t_Descr_ADS.text = Array_DescrADS_ru[RandomADS];
            t_link_ADS.text = "Открыть"; // ОБЩИЙ ДЛЯ ВСЕХ ЯЗЫКА
        }
        else
        {
            //если на других
            t_Title_ADS.text = Array_NameADS_en[RandomADS];
            t_Descr_ADS.text = Array_DescrADS_en[RandomADS];
            t_link_ADS.text = "Open";   // ОБЩИЙ ДЛЯ ВСЕХ ЯЗЫКА
        }
    }



    //нажать на кнопку перейти 
    public void Press_Link()
    {
        // The link depends only on the index drawn last; indexes 3 and 4 fall through to default
        // and do nothing, and index 5 opens a panel instead of a link.
        switch (RandomADS)
        {
            case 0:
                  //проверим язык
        if (PlayerPrefs.GetString("W3_Language") == "Rus")
        {
            Application.OpenURL("https://vk.com/sellevel");
        } 
        else
        {
             Application.OpenURL("https://www.facebook.com/groups/sellevel");
        };
                break;
            case 1:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.RenviTec.WarContent");
                break;
            case 2:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.RenviTec.WarContent");
                break;


            case 5:
                titlepanel.SetActive(true);
                break;



            default:
                break;
        }

    }


}
