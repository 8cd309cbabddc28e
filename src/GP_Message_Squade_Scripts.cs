/*
 * Drives a squad radio-message popup. On Start it closes an earlier popup tagged Mes_Sq,
 * ShowMessage fills in the group, the text and the current time and plays a sound, and a press
 * closes the popup and points the camera at the caller.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class GP_Message_Squade_Scripts : MonoBehaviour {
	public Transform ObjectCaller;
	public Text t_NaneGroup;
	public Text t_Message;
	public Text Timechannel;
	public Image IconGroup;
	public string NameGroup, Messages;
	public AudioClip MyMesSound;

void Start()
{
// FindWithTag returns a single tagged object, and nothing is closed when that object is this popup
// itself.
if((GameObject.FindWithTag ("Mes_Sq")) !=null & (GameObject.FindWithTag ("Mes_Sq")) != this.gameObject)
{
GameObject.FindWithTag ("Mes_Sq").GetComponent<Animator> ().Play ("Close");
}
}

public void ShowMessage()
	{
	this.gameObject.GetComponent<AudioSource>().PlayOneShot(MyMesSound);
t_NaneGroup.text = ""+NameGroup;
t_Message.text = ""+Messages;
Timechannel.text = ""+DateTime.Now.ToString("hh:mm")+" Общий канал";
	}
public void PressToMessage()
	{
	GameObject.FindWithTag ("Mes_Sq").GetComponent<Animator> ().Play ("Close");

	// Without a caller the popup only closes, and the camera stays where it is.
	if(ObjectCaller)
	{
	Camera.main.GetComponent<CameraScroller>().ObjectLook = ObjectCaller;
	Camera.main.GetComponent<CameraScroller>().Follow = true;
	}
	}

	public void DEsroyMes()
	{
	Destroy(this.gameObject);
	}
}
