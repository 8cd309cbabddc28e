/*
 * Every five seconds deals the squad's Radiation value as radiation damage to each of its
 * remaining warriors, starting on the first frame because the timer begins at zero.
 */
using UnityEngine;

public class Rdiation_effect_scripts : MonoBehaviour
{
    public GameObject CoreSq;

    private float timework = 0;

    private float timetohit = 5f;

    // Use this for initialization
    void Start()
    {

        CoreSq = gameObject;
    }

    // Update is called once per frame
    void Update()
    {

        timework -= Time.deltaTime;

        if (timework <= 0)
        {
            timework = timetohit;
            hit();
        }
    }

    private void hit()
    {
        int dmg = CoreSq.GetComponent<Squade_Scripts>().Radiation;

        foreach (GameObject w in CoreSq.GetComponent<Squade_Scripts>().Warriors)
        {
            // Destroyed warriors left in the list are skipped.
            if (w)
            {
                w.GetComponent<Warrior_Scripts>().HitRad(dmg);
            }
        }

    }
}
