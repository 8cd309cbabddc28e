/*
 * Handles one inventory slot's pointer input. Pressing and releasing show and hide its description
 * through the main panel, and two clicks within 0.4 unscaled seconds call Use. Use acts on
 * TagItem: weapons and armour go to the panel, a detector starts artifact finding, and a medkit
 * creates a heal. Delete takes one unit from the actor's inventory entry at NumInInvent. use_arena
 * moves one unit from the open trader's stock to the actor.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class arena_inventory_item_scripts : MonoBehaviour , IPointerClickHandler, IPointerUpHandler, IPointerDownHandler {

	public GameObject MainPanel;
	public Image Icn;
	public int Id, CountItems, NumInInvent;
	public Text t_count;
	public string NameItem, TagItem;
	/// <summary>
	/// lastClick is the unscaled time of the last click that started a double-click window;
	/// interval is that window in seconds.
	/// </summary>
	float lastClick, interval =0.4f;
	/// <summary>
	/// When set, all three pointer handlers ignore input.
	/// </summary>
	public bool block;
	


		public  void OnPointerDown(PointerEventData eventData)
		{
			if(!block)
				MainPanel.GetComponent<arena_inventory_scripts>().show_descript(gameObject);
		}

		public  void OnPointerUp(PointerEventData eventData)
		{
			if(!block)
				MainPanel.GetComponent<arena_inventory_scripts>().hide_descript();
		}

	public  void OnPointerClick(PointerEventData eventData)
	{
		if (!block) {
			// With a first click at 10.0, a second at 10.3 runs Use, while one at 10.5 only
			// restarts the window. Unscaled time keeps this working while the time scale is zero.
			if (lastClick + interval  > Time.unscaledTime)
				Use ();
			else
				lastClick = Time.unscaledTime;	
		}
	}

	public void use_arena()
	{
		GameObject trader = arena_go.argo.ui_player_interface.GetComponent<arena_players_ui_scripts> ().nowtrader;
		if (trader) {
			arena_go.argo.asource.PlayOneShot(arena_go.argo.clip_click);
			arena_go.argo.put_item_to_actor(Id,TagItem);
			// Only the first trader slot matching both tag and Id loses a unit; the break stops
			// the search there.
			for (int i = 0; i < trader.GetComponent<Trader_Scripts>().ArrayItems.Length; i++) {
				if (trader.GetComponent<Trader_Scripts>().ArrayItems[i].TagItem == TagItem && trader.GetComponent<Trader_Scripts>().ArrayItems[i].Id == Id) 
				{
					trader.GetComponent<Trader_Scripts>().ArrayItems[i].CountItems--;
					// An emptied slot gets an empty tag and Id 0.
					if(trader.GetComponent<Trader_Scripts>().ArrayItems[i].CountItems <=0)
					{
						trader.GetComponent<Trader_Scripts>().ArrayItems[i].TagItem=string.Empty;
						trader.GetComponent<Trader_Scripts>().ArrayItems[i].Id = 0;
					}
					MainPanel.GetComponent<arena_secret_getpanel_scripts> () .RefreshItems ();
					break;
				}
			}
		}
	}

	public void Use()
	{
		switch (TagItem) 
		{
		case "Weapon":
			// One unit is removed from the actor's inventory before the panel receives the weapon
			// Id.
			Delete ();
			MainPanel.GetComponent<arena_inventory_scripts> ().DblClcToWeapon (Id);
			arena_go.argo.asource.PlayOneShot(arena_go.argo.click_equip_change);
			break;
		case "Armore":
			Delete ();
			MainPanel.GetComponent<arena_inventory_scripts> ().DblClcToArmore (Id);
			arena_go.argo.asource.PlayOneShot(arena_go.argo.click_equip_change);
			break;

		case "Equip":
			Equip_Class item;
			item = arena_go.argo.prefab_items.GetComponent<Items> ().all_equip [Id];
			switch (item.Addtag)
			{
			// The detector is never deleted, so it stays in the inventory after use.
			case "detector":
				arena_go.argo.ui_player_interface.GetComponent<arena_players_ui_scripts> ().press_art_finding();
				MainPanel.GetComponent<arena_inventory_scripts> ().Press_Close_Invent();
				arena_go.argo.asource.PlayOneShot(arena_go.argo.clip_detectorstart);
				break;

			case "medkit":
				// Heal size grows with the medkit index: Id 0 heals 150, Id 2 heals 450.
				arena_go.argo.ui_player_interface.GetComponent<arena_players_ui_scripts>().create_heal(150 * (Id + 1));
				Delete ();
				MainPanel.GetComponent<arena_inventory_scripts> ().Press_Close_Invent();
				break;
			}
			break;
		}
	}

	void Delete()
	{
		GameObject Actor=MainPanel.GetComponent<arena_inventory_scripts>().Actor;
		Actor.GetComponent<mp_warrior_scripts>().Inventory[NumInInvent].CountItems--;
		// When the count falls below one, the whole entry is reset, including a zeroed count.
		if(Actor.GetComponent<mp_warrior_scripts>().Inventory[NumInInvent].CountItems<1)
		{
			Actor.GetComponent<mp_warrior_scripts>().Inventory[NumInInvent].TagItem=string.Empty;
			Actor.GetComponent<mp_warrior_scripts>().Inventory[NumInInvent].CountItems=0;
			Actor.GetComponent<mp_warrior_scripts>().Inventory[NumInInvent].Id=0;
		}
	}
}
