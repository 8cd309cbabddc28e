/*
 * Draws a LineRenderer along a NavMeshAgent's current path and owns a flag object marking its
 * destination. reload_sq_informer swaps in a new agent and flag, then activates the object; once
 * the agent is gone, Update deactivates it and OnDisable destroys the flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

public class MoveLiner_Scripts : MonoBehaviour
{

    public NavMeshAgent Agent;

    LineRenderer LinerThis;

    private GameObject FlagMoveNow;
    // Use this for initialization
    void Awake()
    {
        LinerThis = gameObject.GetComponent<LineRenderer>();
    }

    public void reload_sq_informer(GameObject FlagNew, NavMeshAgent newagent)
    {
        Agent = newagent;

        if (FlagMoveNow)
        {
            Destroy(FlagMoveNow);
        }

        FlagMoveNow = FlagNew;

        gameObject.SetActive(true);
    }

    void OnEnable()
    {
        // Each activation starts with an empty line until Update copies the new path corners.
        LinerThis.positionCount = 0;
    }

    void OnDisable()
    {
        Agent = null;

        if (FlagMoveNow)
        {
            Destroy(FlagMoveNow);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Agent)
        {
            LinerThis.positionCount = Agent.path.corners.Length;
            for (int i = 0; i < Agent.path.corners.Length; i++)
            {
                LinerThis.SetPosition(i, Agent.path.corners[i]);
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
