using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A mutant kind of Items.array_all_mutant, indexed by Monster_Scripts.IdMonster: its sounds.
/// </summary>
[System.Serializable]
public class Monster
{
	public AudioClip[] AttackSound;
	public AudioClip[] DeathSound;
}
