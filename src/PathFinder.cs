using UnityEngine;
using UnityEngine.AI;
public class PathFinder : MonoBehaviour
{
    public Transform target;

    public NavMeshAgent Nag;

    // Update is called once per frame
    void Update()
    {
        if (target)
        {
            // The destination is set again every frame so the agent follows a moving target.
            Nag.SetDestination(target.position);
        }

    }
}
