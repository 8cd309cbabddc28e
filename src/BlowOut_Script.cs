/*
 * Runs one blowout event. On Start it plays the blowout sound, signals stage 1 to
 * MainMethods_Scripts and posts a history message and a quick message. The public methods move the
 * event on with particles, thunder and further messages. kills_warriors kills every "wrc"-tagged
 * warrior whose blowSafe is 0 and clears blowSafe on the rest. ends_blow signals stage 2, sets a
 * new HourToBlow and reloads all anomalies.
 */
using UnityEngine;

public class BlowOut_Script : MonoBehaviour
{

    public AudioClip blow_out_sound;
    public AudioClip[] clips_thunder;
    public GameObject OcjrctParticle;

    void Start()
    {
        Loader.msc.AS_Ambient.PlayOneShot(blow_out_sound);
        MainMethods_Scripts.BlowMessageComes(1);
        Loader.msc.Add_New_Message_in_Histroy(Loader.lngc.EventsText[136]);

        Loader.msc.SendFastMessage(Loader.lngc.EventsText[323]);
        
    }

    public void enable_particle()
    {
        OcjrctParticle.SetActive(true);
    }

    public void play_thunder()
    {
        Loader.msc.AS_Ambient.PlayOneShot(clips_thunder[Random.Range(0, clips_thunder.Length)]);
    }


    public void start_blow()
    {
        Loader.msc.SendFastMessage(Loader.lngc.EventsText[136]);
        Loader.msc.Add_New_Message_in_Histroy(Loader.lngc.EventsText[320]);
    }

    private void kills_warriors()
    {
        GameObject[] wrcs = GameObject.FindGameObjectsWithTag("wrc");
        for (int i = 0; i < wrcs.Length; i ++)
        {
            if (wrcs[i])
            {
                if (wrcs[i].GetComponent<Warrior_Scripts>().blowSafe == 0)
                {
                    wrcs[i].GetComponent<Warrior_Scripts>().Death(false);
                    Loader.msc.Add_New_Message_in_Histroy( wrcs[i].GetComponent<Warrior_Scripts>().NameWarrior+": " + Loader.lngc.EventsText[321]);
                }
                else
                {
                    // Protection covers one blowout only: a sheltered warrior survives this one,
                    // but its blowSafe is reset so it is exposed to the next unless set again.
                    wrcs[i].GetComponent<Warrior_Scripts>().blowSafe = 0;
                }
            }
        }
    }

    public void ends_blow()
    {

  
        // Random.Range with ints excludes the upper bound, so the value is 6, 7, 8 or 9.
        Loader.msc.HourToBlow = Random.Range(6, 10);
        MainMethods_Scripts.BlowMessageComes(2);

        Loader.msc.Add_New_Message_in_Histroy(Loader.lngc.EventsText[322]);

        Loader.msc.SendFastMessage(Loader.lngc.EventsText[324]);
        Loader.msc.ReloadAllAnomalies();
    }

    public void destroy_blow()
    {
        Destroy(gameObject);
    }



}
