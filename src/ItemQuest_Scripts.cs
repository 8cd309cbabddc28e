/*
 * Quest item data; inventory cells show it, and DeathPDA items unlock a secret.
 */
using UnityEngine;

public class ItemQuest_Scripts : MonoBehaviour {

    public Sprite IconItem;
    public string NameItem;
    public int Cost;
    public int IndexItem;
    public bool DeathPDA;
}
