/*
 * Plays monster voice lines through the R_SX audio source. Each Say method picks the clip array by
 * monster index, then picks a random clip from that action's slice of the array. All four methods
 * share the SayAny flag on Main_Scripts, which every playback sets, so once any line has played no
 * further line plays until the flag is cleared.
 */
using UnityEngine;
using UnityEngine.UI;

public class Monster_Replicator : MonoBehaviour {

/// <summary>
/// Each array is laid out by action: indexes 0 to 4 are move, 6 to 9 ready, 11 to 14 attack and 16
/// to 19 death. Every array therefore needs at least 20 clips, and indexes 5, 10 and 15 are never
/// picked.
/// </summary>
public AudioClip[] Dog_Clips;
public AudioClip[] Pdog_Clips;
public AudioClip[] Boar_Clips;
public AudioClip[] Snork_Clips;
public AudioClip[] Burer_Clips;
public AudioClip[] Bloodsucker_Clips;
public AudioClip[] Controoler_Clips;

private AudioSource AS_Replic;
private GameObject MS;




/// <summary>
/// Start must run before any Say call, since AS_Replic and MS are only found here.
/// </summary>
void Start () {
        AS_Replic = GameObject.Find("R_SX").GetComponent<AudioSource>();
        MS = GameObject.Find("MS");
	}
	
/// <summary>
/// Index 0 maps to Dog_Clips, 1 to Pdog, 2 to Boar, 3 to Snork, 4 to Bloodsucker, 5 to Controoler
/// and 7 to Burer. Any other index, including 6, matches no case and plays nothing.
/// </summary>
public void Say_Move_Monster (int IndexMonster)
{
switch (IndexMonster) { //play sound Move
case 0:            
// A line plays only while SayAny is false, and playing it sets the flag, so a call made while the
// flag is held is dropped rather than queued.
if (!MS.GetComponent<Main_Scripts>().SayAny){
// The integer Random.Range excludes its maximum, so this picks an index from 0 to 4.
AS_Replic.PlayOneShot(Dog_Clips[Random.Range(0,5)]);
MS.GetComponent<Main_Scripts>().SayAny = true;
}
break;
case 1:
if (!MS.GetComponent<Main_Scripts>().SayAny){
AS_Replic.PlayOneShot(Pdog_Clips[Random.Range(0,5)]);
MS.GetComponent<Main_Scripts>().SayAny = true;
}
break;
case 2:
if (!MS.GetComponent<Main_Scripts>().SayAny){
AS_Replic.PlayOneShot(Boar_Clips[Random.Range(0,5)]);
MS.GetComponent<Main_Scripts>().SayAny = true;
}
break;
case 3:
if (!MS.GetComponent<Main_Scripts>().SayAny){
AS_Replic.PlayOneShot(Snork_Clips[Random.Range(0,5)]);
MS.GetComponent<Main_Scripts>().SayAny = true;
}
break;
case 4:
if (!MS.GetComponent<Main_Scripts>().SayAny){
AS_Replic.PlayOneShot(Bloodsucker_Clips[Random.Range(0,5)]);
MS.GetComponent<Main_Scripts>().SayAny = true;
}
break;
case 5:
if (!MS.GetComponent<Main_Scripts>().SayAny){
AS_Replic.PlayOneShot(Controoler_Clips[Random.Range(0,5)]);
MS.GetComponent<Main_Scripts>().SayAny = true;
}
break;
case 7:
if (!MS.GetComponent<Main_Scripts>().SayAny){
AS_Replic.PlayOneShot(Burer_Clips[Random.Range(0,5)]);
MS.GetComponent<Main_Scripts>().SayAny = true;
}
break; //end play sound Move
    }
}   
/// <summary>
/// Uses the same index-to-array mapping as Say_Move_Monster, drawing from the ready slice.
/// </summary>
public void Say_Ready_Monster (int IndexMonster)
{
switch (IndexMonster) { //play sound Ready
case 0:            
if (!MS.GetComponent<Main_Scripts>().SayAny){
// Random.Range(6,10) yields an index from 6 to 9.
AS_Replic.PlayOneShot(Dog_Clips[Random.Range(6,10)]);
MS.GetComponent<Main_Scripts>().SayAny = true;
}
break;
case 1:
if (!MS.GetComponent<Main_Scripts>().SayAny){
AS_Replic.PlayOneShot(Pdog_Clips[Random.Range(6,10)]);
MS.GetComponent<Main_Scripts>().SayAny = true;
}
break;
case 2:
if (!MS.GetComponent<Main_Scripts>().SayAny){
AS_Replic.PlayOneShot(Boar_Clips[Random.Range(6,10)]);
MS.GetComponent<Main_Scripts>().SayAny = true;
}
break;
case 3:
if (!MS.GetComponent<Main_Scripts>().SayAny){
AS_Replic.PlayOneShot(Snork_Clips[Random.Range(6,10)]);
MS.GetComponent<Main_Scripts>().SayAny = true;
}
break;
case 4:
if (!MS.GetComponent<Main_Scripts>().SayAny){
AS_Replic.PlayOneShot(Bloodsucker_Clips[Random.Range(6,10)]);
MS.GetComponent<Main_Scripts>().SayAny = true;
}
break;
case 5:
if (!MS.GetComponent<Main_Scripts>().SayAny){
AS_Replic.PlayOneShot(Controoler_Clips[Random.Range(6,10)]);
MS.GetComponent<Main_Scripts>().SayAny = true;
}
break;
case 7:
if (!MS.GetComponent<Main_Scripts>().SayAny){
AS_Replic.PlayOneShot(Burer_Clips[Random.Range(6,10)]);
MS.GetComponent<Main_Scripts>().SayAny = true;
}
break; //end play sound Ready
    }
} 
/// <summary>
/// Attack lines come from indexes 11 to 14 of the chosen array.
/// </summary>
public void Say_Attack_Monster (int IndexMonster)
{
switch (IndexMonster) { //play sound Attack
case 0:            
if (!MS.GetComponent<Main_Scripts>().SayAny){
AS_Replic.PlayOneShot(Dog_Clips[Random.Range(11,15)]);
MS.GetComponent<Main_Scripts>().SayAny = true;
}
break;
case 1:
if (!MS.GetComponent<Main_Scripts>().SayAny){
AS_Replic.PlayOneShot(Pdog_Clips[Random.Range(11,15)]);
MS.GetComponent<Main_Scripts>().SayAny = true;
}
break;
case 2:
if (!MS.GetComponent<Main_Scripts>().SayAny){
AS_Replic.PlayOneShot(Boar_Clips[Random.Range(11,15)]);
MS.GetComponent<Main_Scripts>().SayAny = true;
}
break;
case 3:
if (!MS.GetComponent<Main_Scripts>().SayAny){
AS_Replic.PlayOneShot(Snork_Clips[Random.Range(11,15)]);
MS.GetComponent<Main_Scripts>().SayAny = true;
}
break;
case 4:
if (!MS.GetComponent<Main_Scripts>().SayAny){
AS_Replic.PlayOneShot(Bloodsucker_Clips[Random.Range(11,15)]);
MS.GetComponent<Main_Scripts>().SayAny = true;
}
break;
case 5:
if (!MS.GetComponent<Main_Scripts>().SayAny){
AS_Replic.PlayOneShot(Controoler_Clips[Random.Range(11,15)]);
MS.GetComponent<Main_Scripts>().SayAny = true;
}
break;
case 7:
if (!MS.GetComponent<Main_Scripts>().SayAny){
AS_Replic.PlayOneShot(Burer_Clips[Random.Range(11,15)]);
MS.GetComponent<Main_Scripts>().SayAny = true;
}
break; //end play sound Attack        
} 
}

/// <summary>
/// Death lines come from indexes 16 to 19, the highest used, which is what sets the minimum array
/// length of 20.
/// </summary>
public void Say_Death_Monster (int IndexMonster)
{
switch (IndexMonster) { //play sound Death
case 0:            
if (!MS.GetComponent<Main_Scripts>().SayAny){
AS_Replic.PlayOneShot(Dog_Clips[Random.Range(16,20)]);
MS.GetComponent<Main_Scripts>().SayAny = true;
}
break;
case 1:
if (!MS.GetComponent<Main_Scripts>().SayAny){
AS_Replic.PlayOneShot(Pdog_Clips[Random.Range(16,20)]);
MS.GetComponent<Main_Scripts>().SayAny = true;
}
break;
case 2:
if (!MS.GetComponent<Main_Scripts>().SayAny){
AS_Replic.PlayOneShot(Boar_Clips[Random.Range(16,20)]);
MS.GetComponent<Main_Scripts>().SayAny = true;
}
break;
case 3:
if (!MS.GetComponent<Main_Scripts>().SayAny){
AS_Replic.PlayOneShot(Snork_Clips[Random.Range(16,20)]);
MS.GetComponent<Main_Scripts>().SayAny = true;
}
break;
case 4:
if (!MS.GetComponent<Main_Scripts>().SayAny){
AS_Replic.PlayOneShot(Bloodsucker_Clips[Random.Range(16,20)]);
MS.GetComponent<Main_Scripts>().SayAny = true;
}
break;
case 5:
if (!MS.GetComponent<Main_Scripts>().SayAny){
AS_Replic.PlayOneShot(Controoler_Clips[Random.Range(16,20)]);
MS.GetComponent<Main_Scripts>().SayAny = true;
}
break;
case 7:
if (!MS.GetComponent<Main_Scripts>().SayAny){
AS_Replic.PlayOneShot(Burer_Clips[Random.Range(16,20)]);
MS.GetComponent<Main_Scripts>().SayAny = true;
}
break; //end play sound Death
    }
} 

}
