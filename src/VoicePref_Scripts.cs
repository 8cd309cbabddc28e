/*
 * Holds the audio clips that MainMethods_Scripts picks from at random. Each array it indexes must
 * be non-empty, and the three BlowMes arrays are indexed by sector band 0 to 2.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class VoicePref_Scripts : MonoBehaviour
{

    [Serializable]
    public class GroupVoice
    {
        public AudioClip[] Attack;
        public AudioClip[] Move;
        public AudioClip[] Spawn;
        public AudioClip[] Kill;
        public AudioClip[] Death;
        public AudioClip[] CapturePoint;
    }

    public GroupVoice[] ArrayGroup_voice;

    public AudioClip[] ambientDay;
    public AudioClip[] ambientNight;
    public AudioClip[] ShootDistanceArray;
    public AudioClip WeaponChange;
    public AudioClip MedkitEat;
    public AudioClip ConservEat;
    public AudioClip Antirad;
    public AudioClip Tablet;
    public AudioClip InventClick;
    public AudioClip DetectorOpen;

    public AudioClip[] BlowMes_Phase_1;
    public AudioClip[] BlowMes_Phase_2;
    public AudioClip[] BlowMes_Phase_3;
}
