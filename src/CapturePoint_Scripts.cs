/*
 * Uses a filled Image as a capture timer for a location. The fill rises every frame until it
 * reaches 1, and every half second the capturing squad is checked for a warrior within 0.4 units
 * of the location. If the squad is gone or no warrior is close enough, Abort_Capturing re-enables
 * the location's SphereCollider, clears blowSafe flags and destroys this object. A full fill runs
 * True_Capturing instead, which aborts first, then reports the capture through Loader.msc and
 * notifies the bot group controllers.
 */
using UnityEngine;
using UnityEngine.UI;

public class CapturePoint_Scripts : MonoBehaviour
{

    Image ImageMycircle;

    public GameObject LocalZahvat;
    public GameObject SquafeZahvat;


    float Val;
    public int id_zhv;
    float ttc=0.5f;

    int Speed_capt_value = 20;



  
    void Awake()
    {
        ImageMycircle = GetComponent<Image>();

        Speed_capt_value = 20;//Несколько изменить скорость захвата Захватчикам

        // The group matching Loader.lngc.IdGroup takes its capture duration from
        // Loader.msc.up_capturing instead of the default 20.
        if(id_zhv==Loader.lngc.IdGroup)
        Speed_capt_value = Loader.msc.up_capturing;
    }





    void Update()
    {

        // Val reaches 1 after Speed_capt_value seconds, so with the default 20 the circle fills in
        // about 20 s.
        Val += Time.deltaTime / Speed_capt_value;
        ImageMycircle.fillAmount = Val;


        ttc -= Time.deltaTime;
        if(ttc<0)
        {
            ttc=0.5f;
            CheckTosquade();
        }
 
        if (Val >= 1)
        {
            True_Capturing();
        }


    }




    void CheckTosquade()
    {
        // mintr starts at 5000, so a squad with no surviving warriors leaves it above 0.4 and the
        // capture is aborted.
        float addtr = 0, mintr = 5000;

        if(SquafeZahvat)
        {
            for(int i=0;i<SquafeZahvat.GetComponent<Squade_Scripts>().Warriors.Length;i++)
            {
                if(SquafeZahvat.GetComponent<Squade_Scripts>().Warriors[i])
                {
                    addtr = Vector3.Distance(SquafeZahvat.GetComponent<Squade_Scripts>().Warriors[i].transform.position, LocalZahvat.transform.position);
                    if (addtr < mintr)
                    {
                        mintr = addtr;
                    }

                }

            }

            if(mintr>0.4f)
            {
                Abort_Capturing();
            }


        }
        else
        {
            Abort_Capturing();
        }


    }





    void Abort_Capturing()
    {
        LocalZahvat.GetComponent<SphereCollider>().enabled=true;

        if(SquafeZahvat)
        {
            for(int i=0;i<SquafeZahvat.GetComponent<Squade_Scripts>().Warriors.Length;i++)
            {
                if(SquafeZahvat.GetComponent<Squade_Scripts>().Warriors[i] && SquafeZahvat.GetComponent<Squade_Scripts>().Warriors[i].GetComponent<Warrior_Scripts>().blowSafe==1)
                {
                    SquafeZahvat.GetComponent<Squade_Scripts>().Warriors[i].GetComponent<Warrior_Scripts>().blowSafe = 0;
                }


            }

        }


        Destroy(gameObject);
    }




    void True_Capturing()
    {
        // Destroy takes effect at the end of the frame, so the reporting below still runs, and
        // disabling the component stops any further Update call.
        Abort_Capturing();
        enabled = false;


        int   id_nm = LocalZahvat.GetComponent<Local_Scripts>().IdGpCapture;
        int id_nmo = SquafeZahvat.GetComponent<Squade_Scripts>().GroupId;
        int id_lnm = LocalZahvat.GetComponent<Local_Scripts>().LocalId;
        Loader.msc.Local_Captured(id_lnm, id_nmo, id_nm, false);


        // The value 999 is excluded before AllGC is indexed with the previous owner id.
        if(id_nm!=999 && Loader.msc.AllGC[id_nm].GetComponent<Bot_gc_Scripts>())
        {
            Loader.msc.AllGC[id_nm].GetComponent<Bot_gc_Scripts>().check_group_to_new_warriors();
            Loader.msc.AllGC[id_nm].GetComponent<Bot_gc_Scripts>().sq_to_recoll(transform);
        }

        if(Loader.msc.AllGC[id_nmo].GetComponent<Bot_gc_Scripts>())
        {
            Loader.msc.AllGC[id_nmo].GetComponent<Bot_gc_Scripts>().Squade_go_to_zone(SquafeZahvat);
        }





    }




}
