/*
 * Fills a scroll panel with clickable icon copies laid out in rows of six, first warriors and then
 * groups, each tagged with its array index and this panel. posx and posy keep the next free slot
 * across calls, so show_groups continues below the warrior rows. The content height is recomputed
 * from how far down the rows reached.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Panel_Select_Icons : MonoBehaviour
{
    [Serializable]
    public class player_npc
    {
        public Sprite Icon;

        public Sprite Visual;
        public int id_voice;
    }

    public Sprite[] ArrayIconsWarrior;
    public Sprite[] ArrayIconGroups;

    public player_npc[] array_mp_npc;


    public GameObject Preficon;
    public GameObject Pref_gpicon;

    public GameObject GameObjectPanelWait;

    public RectTransform rct_content;


    /// <summary>
    /// Next icon slot in anchored coordinates; x advances by 65 per icon and wraps back to 5 after
    /// six icons.
    /// </summary>
    private float posx = 5f;
    private float posy = -5f;

    public void show_warriors(GameObject gpw)
    {
        GameObjectPanelWait = gpw;

        int cb = 0;
        for (int e = 0; e < ArrayIconsWarrior.Length; e++)
        {
            GameObject new_icon = Instantiate(Preficon);
            new_icon.transform.SetParent(Preficon.transform.parent);
            new_icon.transform.localScale = new Vector3(1f, 1f, 1f);
            new_icon.GetComponent<RectTransform>().anchoredPosition = new Vector2(posx, posy);
            new_icon.GetComponent<Image>().sprite = ArrayIconsWarrior[e];
            new_icon.GetComponent<mm_icon_scr>().MainPanel = gameObject;
            new_icon.GetComponent<mm_icon_scr>().Idicon = e;

            new_icon.SetActive(true);
            cb++;
            posx += 65;

            if (cb == 6)
            {
                cb = 0;
                posx = 5;
                posy -= 46;
            }
        }

        // For example, 13 warriors end on the row at y -97, so the content becomes 147 tall.
        rct_content.sizeDelta = new Vector2(rct_content.sizeDelta.x, 50f + Mathf.Abs(posy));
    }

    public void show_groups(GameObject gpw)
    {
        GameObjectPanelWait = gpw;

        int cb = 0;
        // A partly filled warrior row is closed first so groups start on a fresh line; 13 warriors
        // leave x at 70, which moves groups down to y -143.
        if (posx != 5f)
        {
            posx = 5f;
            posy -= 46;
        }
        for (int e = 0; e < ArrayIconGroups.Length; e++)
        {
            GameObject new_icon = Instantiate(Pref_gpicon);
            new_icon.transform.SetParent(Pref_gpicon.transform.parent);
            new_icon.transform.localScale = new Vector3(1f, 1f, 1f);
            new_icon.GetComponent<RectTransform>().anchoredPosition = new Vector2(posx, posy);
            new_icon.GetComponent<Image>().sprite = ArrayIconGroups[e];
            new_icon.GetComponent<mm_icon_scr>().MainPanel = gameObject;
            new_icon.GetComponent<mm_icon_scr>().Idicon = e;
            new_icon.GetComponent<mm_icon_scr>().IconClass = 1;

            new_icon.SetActive(true);
            cb++;
            posx += 65;

            if (cb == 6)
            {
                cb = 0;
                posx = 5;
                // Group rows step 32 instead of 46, and group icons get IconClass 1 while warrior
                // icons keep the prefab's value.
                posy -= 32;
            }
        }

        rct_content.sizeDelta = new Vector2(rct_content.sizeDelta.x, 40f + Mathf.Abs(posy));
    }



}
