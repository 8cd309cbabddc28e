/*
 * Places or cancels a construction at this object's position. Start caches the main controller,
 * the player's group controller and the save loader, and every other method relies on those cached
 * references. Construction_Complete builds what IndexStructure selects, announces it and
 * re-enables the colliders of the linked squad. Press_Cancel_Construct re-enables the same
 * colliders, refunds the cost and removes this object.
 */
using UnityEngine;
using UnityEngine.UI; 

public class Structure_createor_Scripts : MonoBehaviour
{
    GameObject MS, MGC, SLV;
    public int IndexStructure,CostConstuction;
    public GameObject Squade_Teches;

    void Start()
    {
        MS = GameObject.Find("MS");
        MGC = MS.GetComponent<Main_Scripts>().MGC;
        SLV = MS.GetComponent<Main_Scripts>().Save_Loader;
    }

    public void Construction_Complete()
    {
        bool Comparison = false;
        GameObject MyMessage;


        switch (IndexStructure)
        {
            case 0:
                {

                    // Builds a tower at this object's x/y position for the player's group. The
                    // 2000 and 5 go straight to Create_Tower.
                    MS.GetComponent<Main_Scripts>().Create_Tower(new Vector2
                        (transform.position.x,transform.position.y), MGC.GetComponent<Group_Scripts>().Group_Name_Pref, 2000, 5);
                    Comparison = true;
                    break;
                }

        }



        // Because == binds tighter than &, this reads as Comparison & (no Mes_Bot message exists).
        // A message therefore appears only for a handled index, and never on top of another bottom
        // message.
        if (Comparison & GameObject.FindWithTag("Mes_Bot") == null)
        {
 
                MyMessage = Instantiate(MS.GetComponent<Main_Scripts>().Prefab_Bot_Message, transform.position, Quaternion.identity) as GameObject;
                MyMessage.GetComponent<PanelMessage_Scripts>().Icon.sprite = MS.GetComponent<Main_Scripts>().Tcon_construct;
               MyMessage.GetComponent<PanelMessage_Scripts>().Tx_TitleMes.text = MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[211];
                MyMessage.GetComponent<PanelMessage_Scripts>().Tx_DescrMes.text = MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[214];


        }


        if (Squade_Teches)
        {
            Squade_Teches.GetComponent<Squade_Warrior>().Warriors[0].GetComponent<CircleCollider2D>().enabled = true;
 
            Squade_Teches.GetComponent<CircleCollider2D>().enabled = true;

        }
    }

    public void Press_Cancel_Construct()
    {
        
        if (Squade_Teches)
        {
            Squade_Teches.GetComponent<Squade_Warrior>().Warriors[0].GetComponent<CircleCollider2D>().enabled = true;
           
            Squade_Teches.GetComponent<CircleCollider2D>().enabled = true;

        }
        // Refunds the stored CostConstuction to the player's group before the object is removed.
        MGC.GetComponent<Group_Scripts>().Money += CostConstuction;
         
        Destroy(gameObject);
    }

    public void Destroy_Creater()
    {
        Destroy(gameObject);
    }
}
