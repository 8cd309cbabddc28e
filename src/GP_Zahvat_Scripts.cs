// SCAFFOLD issue 8: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GP_Zahvat_Scripts : MonoBehaviour
{
	public int KolZahvatchikSquade; //SCAFFOLD issue 8
	public string NameZahvatchikGroup; //SCAFFOLD issue 8
}
