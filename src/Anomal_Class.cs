using UnityEngine;

//размещение аномалий ресов в локации

[System.Serializable]
public class Anomal_Class
{
    public int ArtKol;

    /// <summary>
    /// A new anomaly starts with ArtKol at 3; every other field starts at zero.
    /// </summary>
    public Anomal_Class ()
    {
        ArtKol = 3;
    }
}
