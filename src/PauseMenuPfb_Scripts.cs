using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pause menu; while it is open the game runs at time scale 0, and every exit path sets it back to
/// 1.
/// </summary>
public class PauseMenuPfb_Scripts : MonoBehaviour {

	//Строки текста
	public Text t_cont;  
	public Text t_Global; 
	public Text t_Save;
	public Text t_load;
	public Text t_setting;   
	public Text t_exit;
	public Text t_mus;
	public Text t_eff;
	public Text t_rep;
	public Text t_war;
	public Text t_Yes;
	public Text t_no;
	public Text T_label_toggle;

	//Основные переменные
	private GameObject MS;
	private GameObject SLV;

	public GameObject LoadPFB;
	public GameObject savebutton;

	//Детали меню настроек
	public GameObject SettingPanel;
	public Slider S_vol_music;     //Громкость музыки меню
	public Slider s_vol_war;       //Громкость звуков боя
	public Slider s_vol_effect;    //Громкость звуков эффектов включая перемещения
	public Slider s_vol_replic;    //Громкость реплик
	public Toggle tooggle_range;   //Тогл отображения радиуса атаки

	//Изменение громкости в реальном времени
	public void Change_Mus(){
		// Slider changes go straight to the live audio source; they are written to PlayerPrefs
		// only when the settings panel closes.
		MS.GetComponent<Main_Scripts>().M_SX.volume = S_vol_music.value;
	}

	public void Change_Eff(){
		MS.GetComponent<Main_Scripts>().E_SX.volume = s_vol_effect.value;
	}

	public void Change_Replic(){
		MS.GetComponent<Main_Scripts>().R_SX.volume = s_vol_replic.value;
	}

	public void Change_War(){
		MS.GetComponent<Main_Scripts>().F_SX.volume = s_vol_war.value;
	}

	// Use this for initialization
	void Start () {

		//Ищем MS и присваиваем переменные
		MS = GameObject.Find ("MS");
		// Needs an object named "MS" in the scene with Main_Scripts and its Save_Loader set, or
		// Start throws before any text is filled in.
		SLV = MS.GetComponent<Main_Scripts>().Save_Loader;

		//Запись текста
		t_cont.text = SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[140];  //Continue button
		// Button captions come from fixed indices 140–145 of Event_Text, so that table must keep
		// these positions.
		t_Global.text =  SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[141];  //Global map button
		t_Save.text =  SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[142];  //Save button
		t_load.text =  SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[143];  //Load button
		t_setting.text =  SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[144];  //Setting button
		t_exit.text =  SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[145];  //Exit button

		//Запись текста меню колонки настроек
		//Отображать радиус атаки отряда - переключатель выключатель
		if (MS.GetComponent<Main_Scripts>().Setting_Rangeshow == 1){
			tooggle_range.isOn = true;
		} else {
			tooggle_range.isOn = false;
		}

		//Языковый блок
		if (PlayerPrefs.GetString("W3_Language") == "Rus") {
			t_mus.text = "Громкость музыки";
			t_rep.text = "Громкость речи";
			t_eff.text = "Громкость эффектов";
			t_war.text = "Громкость боя";
			t_Yes.text = "Да";
			t_no.text = "Нет" ;
			T_label_toggle.text = "Радиус атаки отряда";
		} else {
			t_mus.text = "Volume music";
			t_rep.text = "Volume speech";
			t_eff.text = "Volume effects";
			t_war.text = "Volume fight";
			t_Yes.text = "Yes";
			t_no.text = "No" ;
			T_label_toggle.text = "Show attack range";
		}

	}

	//Перезапись значений MS по кнопке переключателя
	public void Press_ToogleRange(){
		//Если переключатель переключен - истина
		if (!tooggle_range.isOn) {
			MS.GetComponent<Main_Scripts>().Setting_Rangeshow = 0;
			PlayerPrefs.SetInt("W3_RangeShow", 0);
		} else {
			MS.GetComponent<Main_Scripts>().Setting_Rangeshow = 1;
			PlayerPrefs.SetInt("W3_RangeShow", 1);
		}
	}

	//Открыть панель настроек
	public void Press_Open_Setting(){
		SettingPanel.SetActive(true);

		//Подгружаем настройки
		S_vol_music.value = PlayerPrefs.GetFloat("SM_VOL");
		// GetFloat returns 0 for a missing key, so on a first run every slider opens at zero
		// volume.
		s_vol_war.value = PlayerPrefs.GetFloat("SW_VOL");
		s_vol_effect.value = PlayerPrefs.GetFloat("SE_VOL");
		s_vol_replic.value = PlayerPrefs.GetFloat("SR_VOL");
	}

	//Закрыть панель настроек
	public void Press_Close_Setting(){
		SettingPanel.SetActive(false);

		//Записываем данные в PlayerPrefs
		PlayerPrefs.SetFloat("SM_VOL", S_vol_music.value); //Громкость музыки меню    
		PlayerPrefs.SetFloat("SW_VOL", s_vol_war.value);      //Громкость звуков боя
		PlayerPrefs.SetFloat("SE_VOL", s_vol_effect.value); //Громкость звуков эффектов включая перемещения
		PlayerPrefs.SetFloat("SR_VOL", s_vol_replic.value);    //Громкость реплик
	}

	//Очищает реплики в бою - удаляет введенные строки
	private void ClearMesPrefs(){
		// Message keys are only cleared for "Wmes_0" to "Wmes_24"; anything above index 24 stays.
		for (int i = 0; i < 25; i++) {
			if  (PlayerPrefs.HasKey("Wmes_" + i)) {
				PlayerPrefs.DeleteKey("Wmes_" + i);
			}
		}
		MS.GetComponent<Main_Scripts>().MesCount = 0;
	}

	//Нажатие на кнопку Save
	public void PressSaveGame(){
		// SGC is set before SaveGame runs.
		MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().SGC = true;
		MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().SaveGame();
		// Disabling the button allows only one save per menu instance.
		savebutton.GetComponent<Button>().interactable = false;
	}

	//Нажатие на кнопку Load
	public void PressLoadGame(){
		ClearMesPrefs();
		GameObject Load = (GameObject) Instantiate(LoadPFB);
		// The loader must survive the scene change it starts, so it is kept across loads.
		DontDestroyOnLoad(Load.gameObject);
		Load.transform.FindChild("Core").GetComponent<Small_Loader_Scripts>().SceneName = "Game";
		gameObject.GetComponent<Animator>().Play("Close");
		// Time is restored after the Close animation starts, so the animation can advance and the
		// next scene does not start frozen.
		Time.timeScale = 1;
	}

	//Тайм-слоу для лоадинга
	public void AnimStar_load(){
		// Set back to 0 when the loading animation begins.
		Time.timeScale = 0;
	}
	
	//Работа кнопки Продолжить
	public void Press_Continue(){
		Time.timeScale = 1;
		gameObject.GetComponent<Animator>().Play("Close");
	}
	
	//Нажатие на кнопку на глобал мап
	public void Press_GlobalMap(){
		ClearMesPrefs();
		// Leaving for the global map always saves first; that save also disables the Save button.
		PressSaveGame();   //Нажимаем сейв при выходе
		GameObject Load = (GameObject) Instantiate(LoadPFB);
		DontDestroyOnLoad(Load.gameObject);
		Load.transform.FindChild("Core").GetComponent<Small_Loader_Scripts>().SceneName = "Global";
		gameObject.GetComponent<Animator>().Play("Close");
		Time.timeScale = 1;
	}

	//Нажатие на кнопку эксит, назад в меню
	public void Press_Exit_to_Menu(){
		ClearMesPrefs();
		GameObject Load = (GameObject) Instantiate(LoadPFB);
		DontDestroyOnLoad(Load.gameObject);
		Load.transform.FindChild("Core").GetComponent<Small_Loader_Scripts>().SceneName = "MainMenu";
		gameObject.GetComponent<Animator>().Play("Close");
		Time.timeScale = 1;
	}
	
	//Уничтожение меню паузы
	public void DestroyThis(){
		Destroy (gameObject);
	}
}
