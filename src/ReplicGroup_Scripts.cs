using UnityEngine;

public class ReplicGroup_Scripts : MonoBehaviour {

	//Аудио клипы для разных состояний
	public AudioClip[] Move_Clip_Array;      //Атака в движении
	public AudioClip[] Ready_Clip_Array;     //Атака готов
	public AudioClip[] Attack_Clip_Array;    //Атака начало атаки
	public AudioClip[] Death_Clip_Array;     //Смерть
	public AudioClip[] Kill_Clip_Array;      //Убил
	public AudioClip[] Control_Clip_Array;   //Приветствия при на контроле

	//Проигрывание клипов
	public void Play_Move(AudioSource PlaySources, bool Say = false){  //Атака в движении
		// Say == true suppresses the line, so callers can mute speech without checking first.
		if (Say == false) {
			// The int overload of Random.Range excludes the upper bound, so every clip can be
			// picked; an empty array throws.
			PlaySources.PlayOneShot (Move_Clip_Array [Random.Range (0, Move_Clip_Array.Length)]);
		}
	}
	
	/// <summary>
	/// Has no mute flag, so it always plays.
	/// </summary>
	public void Play_Ready(AudioSource PlaySources){  //Атака готов
		PlaySources.PlayOneShot (Ready_Clip_Array [Random.Range (0, Ready_Clip_Array.Length)]);
	}
	
	public void Play_Attack(AudioSource PlaySources, bool Say =false){  //Атака начало атаки
		if (Say == false) {
			PlaySources.PlayOneShot (Attack_Clip_Array [Random.Range (0, Attack_Clip_Array.Length)]);
		}
	}
	
	public void Play_Death(AudioSource PlaySources, bool Say = false){  //Смерть
		if (Say == false) {
			PlaySources.PlayOneShot (Death_Clip_Array [Random.Range (0, Death_Clip_Array.Length)]);
		}
	}
	
	public void Play_Kill(AudioSource PlaySources, bool Say = false){  //Убил
		if (Say == false) {
			PlaySources.PlayOneShot (Kill_Clip_Array [Random.Range (0, Kill_Clip_Array.Length)]);
		}
	}

	public void Play_Control(AudioSource PlaySources){  //Приветствия при на контроле
		PlaySources.PlayOneShot (Control_Clip_Array [Random.Range (0, Control_Clip_Array.Length)]);
	}

}
