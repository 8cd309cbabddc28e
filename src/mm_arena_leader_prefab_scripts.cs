/*
 * Holds the two text fields of one leaderboard row prefab.
 */
using UnityEngine;
using UnityEngine.UI;

public class mm_arena_leader_prefab_scripts : MonoBehaviour
{
    public Text t_name_leader;
    public Text t_nrate_leader;
}
