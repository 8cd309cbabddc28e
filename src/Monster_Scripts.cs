using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// A mutant on the map: walks to its target, bites the warrior that engaged it when close, and dies
/// at zero health.
/// </summary>
public class Monster_Scripts : MonoBehaviour
{
	public int IdMonster, Damage, Armore, Health = 100;
	public float SpeedAttack = 1.5f, RangeAttack = 0.3f;
	public Vector3 MovePosition;
	public Transform TargetMove;

	private Transform AttackTarget;
	private NavMeshAgent my_agent;
	private float nextAttack;

	public void Activate()
	{
		Loader.msc.AddedNavMesh(gameObject);
		my_agent = GetComponent<NavMeshAgent>();
		gameObject.SetActive(true);
	}

	public void AttackStart(GameObject Target)
	{
		if (!AttackTarget) { AttackTarget = Target.transform; }
	}

	/// <summary>
	/// Armore is a percentage of the hit, as for warriors.
	/// </summary>
	public void CheckHealth(int DamageInpt, int IdGpAttacker)
	{
		if (Health < 1) { return; }  // already dead: it goes at the end of the frame
		Health -= DamageInpt - Armore * DamageInpt / 100;
		if (Health < 1)
		{
			MainMethods_Scripts.MutantDead(IdMonster);
			Destroy(gameObject);
		}
	}

	void Update()
	{
		if (Health < 1) { return; }
		if (AttackTarget)
		{
			MovePosition = AttackTarget.position;
			if (Time.time > nextAttack && Vector3.Distance(transform.position, AttackTarget.position) <= RangeAttack)
			{
				nextAttack = Time.time + SpeedAttack;
				MainMethods_Scripts.MutantAttack(IdMonster);
				AttackTarget.GetComponent<Warrior_Scripts>().GetDamage_mutant(Damage);
			}
		}
		else if (TargetMove)
		{
			MovePosition = TargetMove.position;
		}
		if (my_agent) { my_agent.SetDestination(MovePosition); }
	}
}
