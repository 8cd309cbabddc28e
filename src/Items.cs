/*
 * Catalogue component holding every weapon, armor, equipment and artifact record plus mutant, NPC
 * and zombie icon arrays. The shown code looks artifacts up by using the artifact id as the list
 * index, so list position has to match the id.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

[System.Serializable]
public class Items : MonoBehaviour {
    
    public List<Weapon_Class> all_weapon = new List<Weapon_Class>();
    public List<Armore_Class> all_armore = new List<Armore_Class>();
    public List<Equip_Class> all_equip = new List<Equip_Class>();
    public List<Artifact_Class> all_artifact = new List<Artifact_Class>();

    public Monster[] array_all_mutant;
    public Global_npc_class[] array_all_npc;

    public Sprite[] ZombieIcon;

}
