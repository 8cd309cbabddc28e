// SCAFFOLD issue 3: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ArmoreScripts : MonoBehaviour
{
	public int ArtContainer; //SCAFFOLD issue 3
	public int Cost; //SCAFFOLD issue 3
	public int GoldStatus; //SCAFFOLD issue 3
	public int HealthAdd; //SCAFFOLD issue 3
	public Sprite Icon_Armore; //SCAFFOLD issue 3
	public int Index_Armore; //SCAFFOLD issue 3
	public string Name_Armore; //SCAFFOLD issue 3
	public int RadResist; //SCAFFOLD issue 3
}
