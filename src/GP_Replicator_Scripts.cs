/*
 * Holds voice-line clip arrays for ready, move, attack, kill and control events.
 */
using UnityEngine;

public class GP_Replicator_Scripts : MonoBehaviour
{
    public AudioClip[] Ready_AClip;

    public AudioClip[] Move_AClip;

    public AudioClip[] Attack_AClip;

    public AudioClip[] Kill_AClip;
    public AudioClip[] Control_AClip;
}
