// SCAFFOLD issue 5: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Monster
{
	public AudioClip[] AttackSound; //SCAFFOLD issue 5
	public AudioClip[] DeathSound; //SCAFFOLD issue 5
}
