/*
 * Tints the map image tagged Maptextures toward one of three grey levels, chosen by index in Enbl,
 * easing the colour a little each frame and removing this component five seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;

public class DayStatusChange_Scripts : MonoBehaviour
{
    public Color Nowcolor;
    public Image MapTx;

    public Color[] ColorStat = new Color[3];
    public float speed = 1.2f;


    public void Enbl(int Colorstatid=0)
    {
        ColorStat[0]= Color.white;
        ColorStat[1] = new Color(0.6f,0.6f,0.6f, 1f);
        ColorStat[2] = new Color(0.4f, 0.4f, 0.4f, 1f);
        MapTx = GameObject.FindGameObjectWithTag("Maptextures").GetComponent<Image>();


        Nowcolor = ColorStat[Colorstatid];
        enabled = true;    
        Destroy(this, 5);
    }











    void Update()
    {
        // Each frame covers only a fraction of the remaining colour difference, so the change
        // slows as it nears the target.
        MapTx.color = Color.Lerp(MapTx.color, Nowcolor, speed * Time.fixedDeltaTime);
    }






}
