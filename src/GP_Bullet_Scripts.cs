// SCAFFOLD issue 8: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GP_Bullet_Scripts : MonoBehaviour
{
	public Transform Target; //SCAFFOLD issue 8
	public float speedbullet; //SCAFFOLD issue 8
}
