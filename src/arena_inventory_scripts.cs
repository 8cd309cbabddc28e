/*
 * Shows and edits the local player's inventory window. Start binds Actor to the local player's
 * warrior from arena_go.argo, fills the name and health bar, then builds the bag. RefreshInvent
 * redraws the weapon and armour info and rebuilds every item cell from Pf_cont clones. The DblClc
 * methods swap the warrior's equipped index, pass any previous nonzero index to put_item_to_actor,
 * rebuild, and broadcast the change. Update polls health every 0.2 s and closes the window once
 * the actor is gone.
 */
using UnityEngine;
using UnityEngine.UI;

public class arena_inventory_scripts : MonoBehaviour
{
	public GameObject Actor;
	/// <summary>
	/// Gates Update's polling; it becomes true only after Start has bound Actor and goes false when
	/// the actor disappears.
	/// </summary>
	private bool work = false;
	private float HSFX = 0.0f;
	public RectTransform InventRc;
	public RectTransform DescriptionPanel;
	/// <summary>
	/// Template cell. Its anchored position is the grid origin and its parent receives the clones;
	/// RefreshInvent destroys only active children of InventRc, so an inactive template is left
	/// alone.
	/// </summary>
	public GameObject Pf_cont;
	public Slider sl_health;
	public Image Icon_Weapon;
	public Image Icon_Armore;
	public Image IconActor;
	public Text t_name_actor;
	public Text t_wpn_label;
	public Text t_arm_label;
	public Text t_dscript_item;
	public Text t_stat_info;
	private int my_weapon = 0;
	private int my_armore = 0;
	/// <summary>
	/// Countdown in seconds to the next health poll; Update resets it to 0.2 each time it runs out.
	/// </summary>
	private float time_to_up = 0.2f;

	void Start ()
	{
		// Actor is resolved once here, and later destruction of that object is caught by
		// update_health.
		Actor = arena_go.argo.Players [arena_go.argo.my_player_id].actor.gameObject;
		t_name_actor.text = (arena_go.argo.Players [arena_go.argo.my_player_id].name_stalker +
		"\n<color=grey><size=6>" + arena_go.argo.Players [arena_go.argo.my_player_id].name_player + "</size></color>")
		.ToUpper ();
		sl_health.value = Actor.GetComponent<mp_warrior_scripts> ().health;
		sl_health.gameObject.SetActive (true);
		work = true;
		RefreshInvent ();
	}
	/// <summary>
	/// Looks up the description by the clicked cell's Id and TagItem, then moves the panel onto
	/// that cell's anchored position.
	/// </summary>
	public void show_descript (GameObject item)
	{
		t_dscript_item.text = "" + arena_go.argo.get_dscript_item (item.GetComponent<arena_inventory_item_scripts> ().Id, item.GetComponent<arena_inventory_item_scripts> ().TagItem);
		DescriptionPanel.GetComponent<Animator> ().SetTrigger ("show");
		DescriptionPanel.anchoredPosition = item.GetComponent<RectTransform> ().anchoredPosition;
		DescriptionPanel.gameObject.SetActive (true);

	}
	public void hide_descript ()
	{
		// The panel is moved far off-screen as well as deactivated.
		DescriptionPanel.anchoredPosition = new Vector2 (1000.0f, 1000.0f);
		DescriptionPanel.gameObject.SetActive (false);
	}

	/// <summary>
	/// Uses the warrior's current indices directly into all_weapon and all_armore; the unequip
	/// buttons set index 0, so entry 0 of each table is what is shown then.
	/// </summary>
	void refersh_weapon_armore_info ()
	{
		
		my_weapon = Actor.GetComponent<mp_warrior_scripts> ().Index_Weapon; 
		my_armore = Actor.GetComponent<mp_warrior_scripts> ().Index_Armore;
		Weapon_Class wc = arena_go.argo.prefab_items.GetComponent<Items> ().all_weapon [my_weapon];
		t_wpn_label.text = (arena_go.argo.event_strings [36] + " " + wc.Name).ToUpper ();
		Icon_Weapon.sprite = wc.Icon;
		Armore_Class ac = arena_go.argo.prefab_items.GetComponent<Items> ().all_armore [my_armore];
		Icon_Armore.sprite = ac.Icon;
		t_arm_label.text = (arena_go.argo.event_strings [37] + " " + ac.Name).ToUpper ();
		IconActor.sprite = arena_go.argo.Players [arena_go.argo.my_player_id].icon_player;
		// The first stat is Floor(Damage / Speed), e.g. Damage 45 and Speed 2 give 22.
		t_stat_info.text = 
			"<color=grey>" + arena_go.argo.event_strings[10] + "</color> " + Mathf.Floor (wc.Damage / wc.Speed) +
		"\n<color=grey>" + arena_go.argo.event_strings[11] + "</color> " + wc.SpeedClass +
		"\n<color=grey>" + arena_go.argo.event_strings[12] + "</color> " + wc.Range +
		"\n<color=grey>" + arena_go.argo.event_strings[13] + "</color> " + ac.Armore +
		"\n<color=grey>" + arena_go.argo.event_strings[14] + "</color> " + ac.RadResist +
		"\n<color=grey>" + arena_go.argo.event_strings[15] + "</color> " + ac.ArmoreMutant;
		t_stat_info.text = t_stat_info.text.ToUpper ();
	}

	/// <summary>
	/// Order matters: the old index is read before it is overwritten, and only a nonzero old index
	/// goes to put_item_to_actor. The bag is rebuilt before the "wn&amp;&lt;player
	/// id&gt;&amp;&lt;weapon id&gt;" message is sent.
	/// </summary>
	public void DblClcToWeapon (int IdWpn = 0)
	{
		int OldIndex = Actor.GetComponent<mp_warrior_scripts> ().Index_Weapon;
		Actor.GetComponent<mp_warrior_scripts> ().Index_Weapon = IdWpn;
		Actor.GetComponent<mp_warrior_scripts> ().Refresh_Weapon ();
		if (OldIndex > 0) {
			arena_go.argo.put_item_to_actor (OldIndex, "Weapon");
		}
		RefreshInvent ();
		arena_listener.send_message ("wn&" + arena_go.argo.my_player_id + "&" + IdWpn, true);
	}
	/// <summary>
	/// Same flow as DblClcToWeapon for armour, broadcasting "ar&amp;&lt;player
	/// id&gt;&amp;&lt;armour id&gt;".
	/// </summary>
	public void DblClcToArmore (int IdWArm = 0)
	{
		int OldIndex = Actor.GetComponent<mp_warrior_scripts> ().Index_Armore;
		Actor.GetComponent<mp_warrior_scripts> ().Index_Armore = IdWArm;
		Actor.GetComponent<mp_warrior_scripts> ().Refresh_Armore ();
		if (OldIndex > 0) {
			arena_go.argo.put_item_to_actor (OldIndex, "Armore");
		}
		RefreshInvent ();
		arena_listener.send_message ("ar&" + arena_go.argo.my_player_id + "&" + IdWArm, true);
	}
	/// <summary>
	/// Unequips by equipping index 0 through the same path, so the old weapon is still handed to
	/// put_item_to_actor.
	/// </summary>
	public void Press_To_WarWeapon ()
	{
		DblClcToWeapon (0);
	}
	public void Press_To_WarArmore ()
	{
		DblClcToArmore (0);
	}
	public void update_health ()
	{
		// Unity's destroyed-object check fails here once the actor is gone, so polling stops and
		// the window closes itself.
		if (!Actor) {
			work = false;
			Press_Close_Invent ();
			return;
		}
		sl_health.value = Actor.GetComponent<mp_warrior_scripts> ().health;
	}
	void Update ()
	{
		if (work) {
			time_to_up -= Time.deltaTime;
			if (time_to_up <= 0.0f) {
				time_to_up = 0.2f;
				update_health ();
			}
		}
	}

	/// <summary>
	/// Lays the bag out in two passes. Equip, Weapon and Art items go first in rows of 11 size
	/// units, stepping 30 px per unit, with rows 30 px apart. Armour follows in rows of 12 units,
	/// stepping 25 px per unit, with rows 60 px apart.
	/// </summary>
	public void RefreshInvent ()
	{
		refersh_weapon_armore_info ();
		foreach (Transform child in InventRc.transform) {
			if (child.gameObject.activeSelf) {
				GameObject.Destroy (child.gameObject);
			}
		}
		//==================ВВЫВОД ИНВЕНТАРЯ===========
		int ann = 0;
		float my_pos_x = Pf_cont.GetComponent<RectTransform> ().anchoredPosition.x;
		float my_pos_y = Pf_cont.GetComponent<RectTransform> ().anchoredPosition.y;
		int NumItemInRow = 0;
		Sprite ic = null;
		//-------Размер сумки----------
		float Razmer_sumki = 300f;
		for (int i = 0; i < Actor.GetComponent<mp_warrior_scripts> ().Inventory.Length; i++) {
			string tg_item = Actor.GetComponent<mp_warrior_scripts> ().Inventory [i].TagItem;
			int id_item = Actor.GetComponent<mp_warrior_scripts> ().Inventory [i].Id;
			int size_item = 0;
			if (tg_item == "Equip" || tg_item == "Weapon" || tg_item == "Art") {
				switch (tg_item) {
				case "Equip":
					ic = arena_go.argo.prefab_items.GetComponent<Items> ().all_equip [id_item].Icon;
					size_item = arena_go.argo.prefab_items.GetComponent<Items> ().all_equip [id_item].Size;
					break;
				case "Weapon":
					ic = arena_go.argo.prefab_items.GetComponent<Items> ().all_weapon [id_item].Icon;
					size_item = arena_go.argo.prefab_items.GetComponent<Items> ().all_weapon [id_item].Size;
					break;
				case "Art":
					ic = arena_go.argo.prefab_items.GetComponent<Items> ().all_artifact [id_item].Icon;
					size_item = arena_go.argo.prefab_items.GetComponent<Items> ().all_artifact [id_item].Size;
					break;
				}
				// kps counts the units left in the current row, and an item that doesn't fit
				// starts a new row. For example, with 9 units used, a size-3 item gives kps 2, so
				// the row wraps and the item lands at the left edge with NumItemInRow becoming 3.
				int kps = 11 - NumItemInRow;
				if (kps >= size_item) {
				
				} else { //----Перенос на другой ряд-------
					my_pos_x = Pf_cont.GetComponent<RectTransform> ().anchoredPosition.x;
					NumItemInRow = 0;
					my_pos_y -= 30f;
					Razmer_sumki -= 35f;
				}
				GameObject go = Instantiate (Pf_cont) as GameObject;
				go.transform.SetParent (Pf_cont.transform.parent);
				go.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
				go.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (my_pos_x, my_pos_y);
				go.SetActive (true);
				go.GetComponent<arena_inventory_item_scripts> ().Icn.sprite = ic;
				ic = null;
				// Cell width is 27.5 px per unit against a 30 px step, which leaves a gap between
				// cells.
				go.GetComponent<RectTransform> ().sizeDelta = new Vector2 (27.5f * size_item, 25.0f);
				go.GetComponent<arena_inventory_item_scripts> ().TagItem = tg_item;
				go.GetComponent<arena_inventory_item_scripts> ().Id = id_item;
				go.GetComponent<arena_inventory_item_scripts> ().CountItems = Actor.GetComponent<mp_warrior_scripts> ().Inventory [i].CountItems;
				go.GetComponent<arena_inventory_item_scripts> ().t_count.text = "" + go.GetComponent<arena_inventory_item_scripts> ().CountItems;
				go.GetComponent<arena_inventory_item_scripts> ().NumInInvent = i;
				ann += 1;
				my_pos_x += (30 * size_item);
				NumItemInRow += size_item;
				// A row that is exactly full wraps at once. For example, 8 used plus a size-3 item
				// gives 11, so the next item starts on a fresh row.
				if (NumItemInRow >= 11) {
					NumItemInRow = 0;
					my_pos_y -= 30f;
					my_pos_x = Pf_cont.GetComponent<RectTransform> ().anchoredPosition.x;
					Razmer_sumki -= 35f;
				}
			}
		}
		// If the first pass stopped mid-row, step down so armour starts on its own row. A full
		// last row has already wrapped, and an empty first pass moves nothing.
		if (NumItemInRow > 0) {
			NumItemInRow = 0;
			my_pos_y -= 30f;
			ann = 0;
		}
		// Armour starts at the template's left edge, continuing below the small items.
		my_pos_x = Pf_cont.GetComponent<RectTransform> ().anchoredPosition.x;
		for (int i = 0; i < Actor.GetComponent<mp_warrior_scripts> ().Inventory.Length; i++) {
			string tg_item = Actor.GetComponent<mp_warrior_scripts> ().Inventory [i].TagItem;
			int id_item = Actor.GetComponent<mp_warrior_scripts> ().Inventory [i].Id;
			if (tg_item == "Armore") {
				int size_item = 0;
				ic = arena_go.argo.prefab_items.GetComponent<Items> ().all_armore [Actor.GetComponent<mp_warrior_scripts> ().Inventory [i].Id].Icon;
				size_item = arena_go.argo.prefab_items.GetComponent<Items> ().all_armore [Actor.GetComponent<mp_warrior_scripts> ().Inventory [i].Id].Size;
				// For example, with 10 units used, a size-4 armour gives kps 2, so it drops 60 px
				// to a new row.
				int kps = 12 - NumItemInRow;
				if (kps >= size_item) {
				
				} else { //----Перенос на другой ряд-------

					my_pos_x = Pf_cont.GetComponent<RectTransform> ().anchoredPosition.x;
					NumItemInRow = 0;
					my_pos_y -= 60f;
					Razmer_sumki -= 60f;
				}
				GameObject go = Instantiate (Pf_cont) as GameObject;
				go.transform.SetParent (Pf_cont.transform.parent);
				go.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
				go.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (my_pos_x, my_pos_y);
				go.SetActive (true);
				go.GetComponent<arena_inventory_item_scripts> ().Icn.sprite = ic;
				ic = null;
				go.GetComponent<RectTransform> ().sizeDelta = new Vector2 (25f * size_item, 55.0f);
				go.GetComponent<arena_inventory_item_scripts> ().TagItem = tg_item;
				go.GetComponent<arena_inventory_item_scripts> ().Id = id_item;
				go.GetComponent<arena_inventory_item_scripts> ().CountItems = Actor.GetComponent<mp_warrior_scripts> ().Inventory [i].CountItems;
				go.GetComponent<arena_inventory_item_scripts> ().t_count.text = "" + go.GetComponent<arena_inventory_item_scripts> ().CountItems;
				go.GetComponent<arena_inventory_item_scripts> ().NumInInvent = i;
				my_pos_x += (25f * size_item);
				NumItemInRow += size_item;
				if (NumItemInRow >= 12) {
					NumItemInRow = 0;
					my_pos_y -= 60f;
					my_pos_x = Pf_cont.GetComponent<RectTransform> ().anchoredPosition.x;
					Razmer_sumki -= 60f;

				}
			}
		}
		// Height comes from the last row's y plus 300, and that y includes the template's own
		// offset. For example, a template at y -20 followed by three small-item rows ends at -110,
		// giving a height of 410.
		InventRc.sizeDelta = new Vector2 (InventRc.sizeDelta.x, Mathf.Abs (my_pos_y) + 300.0f);
	}

	/// <summary>
	/// Also called from update_health when the actor vanishes, so it ends the whole window.
	/// </summary>
	public void Press_Close_Invent ()
	{
		Destroy (gameObject);
	}

}
