// SCAFFOLD issue 7: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LeftJoystick : MonoBehaviour
{
	public Transform player; //SCAFFOLD issue 7
}
