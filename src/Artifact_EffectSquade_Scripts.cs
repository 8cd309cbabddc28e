/*
 * Every five seconds, starting five seconds after Start, applies its deltas to the Squade_Scripts
 * on the same object. Radiation and hunger are shifted and clamped to 0..100, and each warrior
 * slot that is set has its health shifted and clamped to 0..500. Then the squad's checkToRad runs.
 */
using UnityEngine;

public class Artifact_EffectSquade_Scripts : MonoBehaviour
{
    public int Rad_added_removed;
    public int Hel_added;
    public int Hun_added_removed;

    void Start()
    {

        Invoke("GetEffect", 5f);
    }

    private void GetEffect()
    {
         // Example: Radiation 95 with Rad_added_removed 10 gives 100; a negative delta lowers it
         // but never below 0.
         gameObject.GetComponent<Squade_Scripts>().Radiation = Mathf.Clamp(gameObject.GetComponent<Squade_Scripts>().Radiation + Rad_added_removed, 0, 100);
         gameObject.GetComponent<Squade_Scripts>().Hunger = Mathf.Clamp(gameObject.GetComponent<Squade_Scripts>().Hunger + Hun_added_removed, 0, 100);

        for (int i =0; i < gameObject.GetComponent<Squade_Scripts>().Warriors.Length; i++)
        {
            if (gameObject.GetComponent<Squade_Scripts>().Warriors[i])
            {
                gameObject.GetComponent<Squade_Scripts>().Warriors[i].GetComponent<Warrior_Scripts>().Health = Mathf.Clamp(gameObject.GetComponent<Squade_Scripts>().Warriors[i].GetComponent<Warrior_Scripts>().Health + Hel_added, 0, 500);

            }
        }

        gameObject.GetComponent<Squade_Scripts>().checkToRad();

        Invoke("GetEffect", 5f);
    }

}
