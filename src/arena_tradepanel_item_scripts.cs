/*
 * Item row in the trade panel: holding the pointer down shows the item's description and releasing
 * hides it. Two clicks within 0.4 seconds sell the item when Bstat is 0, or buy it when Bstat is
 * 1, unless donateblockstat is set; in that case a message is shown instead. Click timing uses
 * unscaled time, so double clicks still register while the game's time scale is changed.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class arena_tradepanel_item_scripts : MonoBehaviour, IPointerClickHandler, IPointerUpHandler, IPointerDownHandler
{
    public GameObject MainPanel;
    public Image Icn;
    public int Id;
    public int CountItems;
    public int NumInInvent;
    public Text t_count;
    public string NameItem;
    public string TagItem;
    /// <summary>
    /// 0 marks a row to sell and 1 a row to buy; other values give no click action.
    /// </summary>
    public int Bstat = 1;
    public int donateblockstat;

    private float lastClick;
    private float interval = 0.4f;

    public void OnPointerDown(PointerEventData eventData)
    {
        MainPanel.GetComponent<arena_tradepanel_scripts>().show_descript(gameObject, Bstat);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        MainPanel.GetComponent<arena_tradepanel_scripts>().hide_descript();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // The first click only records its time; a second click before lastClick + 0.4 counts as a
        // double click.
        if (lastClick + interval > Time.unscaledTime)
        {
            switch (Bstat)
            {
                case 0:
                    MainPanel.GetComponent<arena_tradepanel_scripts>().show_sell(gameObject);
                    break;
                case 1:
                    if (donateblockstat == 0)
                    {
                        MainPanel.GetComponent<arena_tradepanel_scripts>().show_buy(gameObject);
                    }
                    else
                    {
                        arena_go.argo.show_panel_message(arena_go.argo.event_strings[68]);
                    }
                    break;
            }
        }
        else lastClick = Time.unscaledTime;
    }
}
