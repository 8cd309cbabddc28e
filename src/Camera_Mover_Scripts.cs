// SCAFFOLD issue 8: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Camera_Mover_Scripts : MonoBehaviour
{
	public bool Follow; //SCAFFOLD issue 8
	public Transform ObjectLook; //SCAFFOLD issue 8
}
