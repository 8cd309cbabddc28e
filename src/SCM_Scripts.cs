// SCAFFOLD issue 8: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SCM_Scripts : MonoBehaviour
{
	public string SceneName; //SCAFFOLD issue 8
}
