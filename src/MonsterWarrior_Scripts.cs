/*
 * Moves this object straight toward MyMover at Movespeed units per second, independent of frame
 * rate, while Move is set.
 */
using UnityEngine;

public class MonsterWarrior_Scripts : MonoBehaviour {

    public float Movespeed;
    public Transform MyMover;
    public bool Move;
    public GameObject Core;
	
	void Update () {
        if (Move)
        {
            transform.position = Vector2.MoveTowards(transform.position, MyMover.position, Movespeed * Time.deltaTime);
        }
	}
}
