/*
 * A clickable NPC entry in a UI list: a click passes Npc_Onmap to Press_Npc on MainPanel's
 * IteractionPanel_Scripts component.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

#pragma warning disable 1591

public class IteractionNpc_Scripts : MonoBehaviour, IPointerClickHandler
{

    public Text t_name_npc;
    public Image Ic_Npc;
    public GameObject Npc_Onmap, MainPanel;

    public void OnPointerClick(PointerEventData eventData)
    {
        MainPanel.GetComponent<IteractionPanel_Scripts>().Press_Npc(Npc_Onmap);
    }
}
