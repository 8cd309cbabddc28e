// SCAFFOLD issue 5: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameUI_Scripts : MonoBehaviour
{
	public GameObject Informer; //SCAFFOLD issue 5
	public void Press_Open_Panel() { } //SCAFFOLD issue 5
	public GameObject SquadeInformer; //SCAFFOLD issue 5
}
