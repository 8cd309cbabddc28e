/*
 * Keeps its game object alive across scene loads and drives its Animator from a saved language
 * choice. checklanguage fires "close" if a language is already stored and "show" if not. SetLang
 * saves the chosen index and fires "hide".
 */
using System;
using Candlelight.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScripts : MonoBehaviour
{
	private void Start()
	{
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
	}

	public void checklanguage()
	{
		if (PlayerPrefs.HasKey("Lang_wgr"))
		{
			base.gameObject.GetComponent<Animator>().SetTrigger("close");
		}
		else
		{
			base.gameObject.GetComponent<Animator>().SetTrigger("show");
		}
	}

	public void SetLang(int lang = 0)
	{
		PlayerPrefs.SetInt("Lang_wgr", lang);
		base.gameObject.GetComponent<Animator>().SetTrigger("hide");
	}

	public void LoadScene()
	{
		SceneManager.LoadScene("MainMenuScene");
	}

	public void destroyThis()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
