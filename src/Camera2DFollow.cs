// SCAFFOLD issue 7: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Camera2DFollow : MonoBehaviour
{
	public Vector3 look_position; //SCAFFOLD issue 7
	public Transform look_target; //SCAFFOLD issue 7
}
