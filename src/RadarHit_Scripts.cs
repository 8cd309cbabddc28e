using UnityEngine;

public class RadarHit_Scripts : MonoBehaviour {

	private AudioSource N_AS; //АудиоСурс
	public AudioClip RadarHit;//Завывание
	private GameObject MS;  //Мэйн скрипт
	private GameObject MGC; //мэйн групп контроллер

	// Use this for initialization
	void Start () {
	
		//находим и присваиваем МС, и его компоненты
		MS = GameObject.Find ("MS");
		MGC = MS.GetComponent<Main_Scripts>().MGC;
		
		//АудиоСурс
		N_AS = gameObject.GetComponent<AudioSource>();
		
		//Громкость из песефлс
		N_AS.volume = PlayerPrefs.GetFloat("SE_VOL");
		
		//Берем завывание
		N_AS.clip = RadarHit;
		
		//Воспроиводим звук
		N_AS.Play ();
	}

	//Вход в триггер
	void OnTriggerEnter2D(Collider2D Coll){

		//Если войдет отряд монстров - меняем на зомби если не заблокирован и только рота целая (ActivWarrior)
		if(Coll.tag == "Squade" && Coll.gameObject.GetComponent<Squade_Warrior>().ActivWarrior > 1 & 
		   !Coll.gameObject.GetComponent<Squade_Warrior>().TGC.GetComponent<Group_Scripts>().MonolithBlock){
			//Меняем группу
			Coll.gameObject.GetComponent<Squade_Warrior>().Group_Pref = "Zombie";
			//Ищем контроллер группы
			Coll.gameObject.GetComponent<Squade_Warrior>().TGC = GameObject.Find(Coll.gameObject.GetComponent<Squade_Warrior>().Group_Pref +"_GC");
			//Меняем текст в строке группы
			Coll.gameObject.GetComponent<Squade_Warrior>().Group_Text = Coll.gameObject.GetComponent<Squade_Warrior>().TGC.GetComponent<Group_Scripts>().Group_Name_Text;
			//Меняем хп
			Coll.gameObject.GetComponent<Squade_Warrior>().Health = Coll.gameObject.GetComponent<Squade_Warrior>().Health/2;
			//Меняем цвет
			Coll.gameObject.GetComponent<Squade_Warrior>().RefreshColor();
		}
	}

	//Уничтожаем завывание - вызвается анимацией самоуничтожения
	public void DestroyHit(){
		Destroy (gameObject);
	}
	
}
