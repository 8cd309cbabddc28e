using UnityEngine;

/// <summary>
/// A squad's core on the map: its warriors are its children. Moves, stops and fights them together
/// and holds the squad's inventory, radiation and hunger.
/// </summary>
public class Squade_Scripts : MonoBehaviour
{
	public int GroupId, Hunger, Radiation;
	public string PlNameSq;
	public GameObject FingArt;
	public GameObject[] Warriors;
	public InventItem_Class[] Inventory;

	public void SquadeMoveStart(Vector3 MovePos)
	{
		foreach (GameObject w in Warriors)
		{
			if (w)
			{
				w.GetComponent<Warrior_Scripts>().SetNewMovePos(MovePos + new Vector3(Random.Range(-0.1f, 0.1f), 0, Random.Range(-0.1f, 0.1f)), false);
			}
		}
	}

	public void SquadeMoveStop()
	{
		foreach (GameObject w in Warriors)
		{
			if (w) { w.GetComponent<Warrior_Scripts>().squade_stop(false); }
		}
	}

	/// <summary>
	/// The squad stops fighting only when none of its warriors has a target left.
	/// </summary>
	public void check_sq_all_stop()
	{
		foreach (GameObject w in Warriors)
		{
			if (w && w.GetComponent<Warrior_Scripts>().AttackTarget) { return; }
		}
		sq_all_stop();
	}

	public void sq_all_stop()
	{
		foreach (GameObject w in Warriors)
		{
			if (w && w.GetComponent<Warrior_Scripts>().Attack) { w.GetComponent<Warrior_Scripts>().attack_stop(); }
		}
	}

	/// <summary>
	/// A bot squad under fire turns its free warriors on the attacker.
	/// </summary>
	public void squade_under_attack(Transform Enemy)
	{
		if (GroupId == Loader.lngc.IdGroup) { return; }
		foreach (GameObject w in Warriors)
		{
			if (w) { w.GetComponent<Warrior_Scripts>().bot_under_attack(Enemy); }
		}
	}

	/// <summary>
	/// Removes a dead warrior; the squad goes when none is left.
	/// </summary>
	public void DestroyMe(GameObject Warrior)
	{
		Destroy(Warrior);
		for (int i = 0; i < Warriors.Length; i++)
		{
			if (Warriors[i] == Warrior) { Warriors[i] = null; }
		}
		foreach (GameObject w in Warriors)
		{
			if (w) { return; }
		}
		Destroy(gameObject);
	}

	/// <summary>
	/// Radiation above 0 hurts the warriors every few seconds until it is gone.
	/// </summary>
	public void checkToRad()
	{
		if (Radiation > 0 && !GetComponent<Rdiation_effect_scripts>())
		{
			gameObject.AddComponent<Rdiation_effect_scripts>();
		}
		else if (Radiation <= 0 && GetComponent<Rdiation_effect_scripts>())
		{
			Destroy(GetComponent<Rdiation_effect_scripts>());
		}
	}
}
