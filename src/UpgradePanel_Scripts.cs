/*
 * Shows a paused upgrade screen for one squad, where weapon and armour stats, an artifact skill
 * and the squad level are bought with group money. ReStart looks up the scene objects, fills the
 * labels and icons, then calls Refresh_Slider, which copies the squad's upgrade counters onto the
 * sliders. Each upgrade button stores a case code in ValueUp and a price in CostMod, writes a
 * confirmation text and opens Pn_UP. Prss_DoneUp then uses that pair to apply the change and take
 * the money. ReStart has to run before any button, because MS, MGC and Saveloader stay null until
 * it does.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradePanel_Scripts : MonoBehaviour {

/// <summary>
/// Squad being upgraded; every method reads or changes its Squade_Warrior component. ReStart uses
/// it for the icon before its null check, so it has to be assigned before ReStart is called.
/// </summary>
public GameObject SquadeUpgrader;
//Слайдеры
public  Slider Sl_W_Damage,Sl_W_Range,Sl_W_ASpeed,Sl_A_Health,Sl_A_RadRes,Sl_A_Cont,slider_level;
//Текстовые поля
public  Text t_kol_arm,t_kol_wpn,t_title_mod,t_squadename,t_techname;//тексты
public  Text t_w_range,t_w_aspeed,t_w_damage;//слайдерные тексты оружия
public  Text t_a_hp,t_a_cont,t_a_rres; //слайдерные тексты брони
public  Text t_mmoney;
public  Text t_pnb_dscr,t_pnb_ok;//тексты панели подтверждения изменений
public  Text t_skill_level; // для модификации. Текст описывающий навык

public  Image Ic_wpn,Ic_arm;//иконки
public  Image Ic_mysquade;//иконка отряда
public  Image ic_teech;

public  Toggle Tog_Skill_art; // Офф Он артефакта для модификации в отряде

public  GameObject Pan_tech_W,Pan_tech_A,Ch_Arm,Ch_Wpn,Pn_UP;//панели
public  GameObject pn_Skill; // панель для Модификации мода в отряде

/// <summary>
/// MS, MGC and Saveloader are found in ReStart. WPN_PFB and ARM_PFB are set there only when
/// SquadeUpgrader is present, and the weapon and armour tabs read them.
/// </summary>
private GameObject MS,MGC,WPN_PFB,ARM_PFB,Saveloader; // Ссылки на объекты игры
/// <summary>
/// ValueUp (0 to 7) selects the branch in Prss_DoneUp and CostMod is its price. Both are kept from
/// the button press until the confirmation, so the last button pressed decides what gets bought.
/// </summary>
private int ValueUp,CostMod;


public void DestroyPress()
{
	Destroy(gameObject);
	// Restores normal time, undoing the pause set in ReStart.
	Time.timeScale = 1;
}    
	public void ReStart () 
	{
	// A time scale of 0 stops scaled time and physics while the panel is open.
	Time.timeScale = 0;
		 MS = GameObject.Find("MS"); 
		 MGC = MS.GetComponent<Main_Scripts>().MGC;
		 Saveloader = MS.GetComponent<Main_Scripts>().Save_Loader;
			Refresh_Slider();	
			
			// Stat labels come from the loaded text table. The Prss_ methods later add them into
			// the confirmation text.
			t_w_range.text  = Saveloader.GetComponent<SaveLoadGame_Scr>().Event_Text[198];
			t_w_aspeed.text = Saveloader.GetComponent<SaveLoadGame_Scr>().Event_Text[200];
			t_w_damage.text = Saveloader.GetComponent<SaveLoadGame_Scr>().Event_Text[199];
			t_a_hp.text     = Saveloader.GetComponent<SaveLoadGame_Scr>().Event_Text[201];
			t_a_cont.text   = Saveloader.GetComponent<SaveLoadGame_Scr>().Event_Text[203];
			t_a_rres.text   = Saveloader.GetComponent<SaveLoadGame_Scr>().Event_Text[202];
			t_techname.text = Saveloader.GetComponent<SaveLoadGame_Scr>().Event_Text[204];
     
			// The squad icon is picked from the group's icon array by the squad's index.
			Ic_mysquade.sprite = MGC.GetComponent<Group_Scripts>().MySquadeIcon[SquadeUpgrader.GetComponent<Squade_Warrior>().Index_Squade];
			//---
		if(SquadeUpgrader != null)
		{
			WPN_PFB = SquadeUpgrader.GetComponent<Squade_Warrior>().Weapon;
			ARM_PFB = SquadeUpgrader.GetComponent<Squade_Warrior>().Armore;

			// Both counters show the number of active warriors, which is also the multiplier for
			// the stat prices.
			t_kol_arm.text = "X"+SquadeUpgrader.GetComponent<Squade_Warrior>().ActivWarrior;
			t_kol_wpn.text = "X"+SquadeUpgrader.GetComponent<Squade_Warrior>().ActivWarrior;
			Ic_wpn.sprite = WPN_PFB.GetComponent<WeaponScripts>().Icon_Weapon;
			Ic_arm.sprite = ARM_PFB.GetComponent<ArmoreScripts>().Icon_Armore;
			
			//================
			t_squadename.text = SquadeUpgrader.GetComponent<Squade_Warrior>().Squade_Classs;
			//===============
		}
}
//=====================================
public void Refresh_Slider() // Обновление слайдера рейтинга
{
		//===Текст монет
		t_mmoney.text    = string.Empty+MGC.GetComponent<Group_Scripts>().Money+" $";
	
		//= Обновление слайдера
		Sl_W_Damage.value   = SquadeUpgrader.GetComponent<Squade_Warrior>().UP_W_Damage;
		// Attack-speed upgrades are stored as negative steps of -0.01, so the slider shows the
		// size of the change. For example, two purchases give -0.02, which the slider shows as
		// 0.02.
		Sl_W_ASpeed.value   = Mathf.Abs(SquadeUpgrader.GetComponent<Squade_Warrior>().UP_W_ASpeed);
		Sl_W_Range.value    = SquadeUpgrader.GetComponent<Squade_Warrior>().UP_W_Range;
		// Adds the purchased slots to the armour's own ArtContainer, so the cap checked in case 5
		// counts both.
		Sl_A_Cont.value     = SquadeUpgrader.GetComponent<Squade_Warrior>().UP_A_Container+SquadeUpgrader.GetComponent<Squade_Warrior>().Armore.GetComponent<ArmoreScripts>().ArtContainer;
		Sl_A_Health.value   = SquadeUpgrader.GetComponent<Squade_Warrior>().UP_A_Health;
		Sl_A_RadRes.value   = SquadeUpgrader.GetComponent<Squade_Warrior>().UP_A_RadResist;
		// The level slider mirrors LevelSquade, which Press_Level_up keeps at 4 or below.
		slider_level.value  = SquadeUpgrader.GetComponent<Squade_Warrior>().LevelSquade; 
		// Для Новых Апгрейдов
		if(SquadeUpgrader.GetComponent<Squade_Warrior>().ArtFind_Skills == 1){ Tog_Skill_art.isOn = true; }else{ Tog_Skill_art.isOn = false; }
	
}
//--
public void Prss_UP_ASP()
{
	ValueUp = 0;
	// The price scales with active warriors: 4 warriors give 1000 × 4 = 4000. The other stats use
	// factors of 1000, 2500, 1500, 2000 and 1500.
	CostMod = 1000 * SquadeUpgrader.GetComponent<Squade_Warrior>().ActivWarrior;
	// The confirmation text joins the section title, the stat label, the bonus and the price label
	// with the amount.
	t_pnb_dscr.text = string.Empty + t_title_mod.text + " \n" +t_w_aspeed.text+" +3% \n \n" +Saveloader.GetComponent<SaveLoadGame_Scr>().Event_Text[51]+": "+CostMod+"$";
	Pn_UP.SetActive(true);
}
public void Prss_UP_DMG()
{
	 ValueUp = 1;
	 CostMod = 1000 * SquadeUpgrader.GetComponent<Squade_Warrior>().ActivWarrior;
			t_pnb_dscr.text = string.Empty + t_title_mod.text + " \n" +t_w_damage.text+" +5  \n \n" +Saveloader.GetComponent<SaveLoadGame_Scr>().Event_Text[51]+": "+CostMod+"$";
	Pn_UP.SetActive(true);
}
public void Prss_UP_range()
{
	ValueUp = 2;
	CostMod = 2500 * SquadeUpgrader.GetComponent<Squade_Warrior>().ActivWarrior;
	t_pnb_dscr.text = string.Empty + t_title_mod.text + " \n" +t_w_range.text+" +5% \n \n" +Saveloader.GetComponent<SaveLoadGame_Scr>().Event_Text[51]+": "+CostMod+"$";
	Pn_UP.SetActive(true);
}
public void Prss_UP_HP()
{
	ValueUp = 3;
	CostMod = 1500 * SquadeUpgrader.GetComponent<Squade_Warrior>().ActivWarrior;
	t_pnb_dscr.text = string.Empty + t_title_mod.text + " \n" +t_a_hp.text+" +50 \n \n" +Saveloader.GetComponent<SaveLoadGame_Scr>().Event_Text[51]+": "+CostMod+"$";
	Pn_UP.SetActive(true);
}
public void Prss_UP_RRES()
{
	ValueUp = 4;
	CostMod = 2000 * SquadeUpgrader.GetComponent<Squade_Warrior>().ActivWarrior;
	t_pnb_dscr.text = string.Empty + t_title_mod.text + " \n" +t_a_rres.text+" +1 \n \n" +Saveloader.GetComponent<SaveLoadGame_Scr>().Event_Text[51]+": "+CostMod+"$";
	Pn_UP.SetActive(true);
}
public void Prss_UP_CONT()
{
	ValueUp = 5;
	CostMod = 1500 * SquadeUpgrader.GetComponent<Squade_Warrior>().ActivWarrior;
	t_pnb_dscr.text = string.Empty + t_title_mod.text + " \n" +t_a_cont.text+" +1 \n \n" +Saveloader.GetComponent<SaveLoadGame_Scr>().Event_Text[51]+": "+CostMod+"$";
	Pn_UP.SetActive(true);
}
public void Prss_DoneUp() //Подтв апгрейда
{
	// Money equal to the price is enough. If there is not enough, nothing is changed and a message
	// is shown.
	if(CostMod <= MGC.GetComponent<Group_Scripts>().Money)
	{
		switch(ValueUp)
		{
			case 0:
			    // The cap here is a fixed 0.03 rather than the slider's maxValue, so three steps
			    // of 0.01 reach it. AttackSPConst is lowered together with the stored counter.
			    if(Sl_W_ASpeed.value < 0.03f){ SquadeUpgrader.GetComponent<Squade_Warrior>().UP_W_ASpeed += -0.01f; SquadeUpgrader.GetComponent<Squade_Warrior>().AttackSPConst -= 0.01f; MGC.GetComponent<Group_Scripts>().Money -= CostMod; Refresh_Slider(); }else{ Mes_Fumm_mod(); }
			break;
		
			case 1:
				// The slider's maxValue acts as the stat cap. Both the upgrade counter and the
				// live DamageWar value grow by 5.
				if(Sl_W_Damage.value < Sl_W_Damage.maxValue){ SquadeUpgrader.GetComponent<Squade_Warrior>().UP_W_Damage += 5; SquadeUpgrader.GetComponent<Squade_Warrior>().DamageWar += 5; MGC.GetComponent<Group_Scripts>().Money -= CostMod; Refresh_Slider(); }else{ Mes_Fumm_mod(); }
			break;
		
			case 2:
			   // Range also widens the squad's CircleCollider2D radius by 3, so the trigger area
			   // grows with the counter.
			   if(Sl_W_Range.value < Sl_W_Range.maxValue){ SquadeUpgrader.GetComponent<Squade_Warrior>().UP_W_Range +=3; SquadeUpgrader.GetComponent<CircleCollider2D>().radius += 3; MGC.GetComponent<Group_Scripts>().Money -= CostMod; Refresh_Slider(); }else{ Mes_Fumm_mod(); }
			break;
	   
			case 3:
			   // Health and OldHealth both rise by 50, so current and reference health stay in
			   // step.
			   if(Sl_A_Health.value < Sl_A_Health.maxValue){ SquadeUpgrader.GetComponent<Squade_Warrior>().UP_A_Health += 50; SquadeUpgrader.GetComponent<Squade_Warrior>().Health += 50; SquadeUpgrader.GetComponent<Squade_Warrior>().OldHealth += 50; MGC.GetComponent<Group_Scripts>().Money -= CostMod; Refresh_Slider(); }else{ Mes_Fumm_mod(); }
			break;
			
			case 4:
			  // Only the counter changes here; no live stat is touched in this method.
			  if(Sl_A_RadRes.value < Sl_A_RadRes.maxValue){ SquadeUpgrader.GetComponent<Squade_Warrior>().UP_A_RadResist ++; MGC.GetComponent<Group_Scripts>().Money -= CostMod; Refresh_Slider(); }else{ Mes_Fumm_mod(); }
			break;
			
			case 5:
			  if(Sl_A_Cont.value < Sl_A_Cont.maxValue){ SquadeUpgrader.GetComponent<Squade_Warrior>().UP_A_Container ++; MGC.GetComponent<Group_Scripts>().Money -= CostMod; Refresh_Slider(); }else{ Mes_Fumm_mod(); }
			break;
			//----НОВОЕ ДЛЯ МОДОВ
			case 6:
				// Case 6 has no cap check. It sets the skill flag, which Refresh_Slider turns into
				// a checked Tog_Skill_art.
				SquadeUpgrader.GetComponent<Squade_Warrior>().ArtFind_Skills = 1; MGC.GetComponent<Group_Scripts>().Money -= CostMod;Refresh_Slider();
			break;
			
			case 7:
				// The new level resets experience to 0. Press_Skill_mod runs to show the text for
				// the new level.
				SquadeUpgrader.GetComponent<Squade_Warrior>().LevelSquade ++; SquadeUpgrader.GetComponent<Squade_Warrior>().Expirence = 0; MGC.GetComponent<Group_Scripts>().Money -= CostMod; Press_Skill_mod(); Refresh_Slider();
			break;
		}
		
	}else
	{
		
		// The message panel is created at this panel's position with the shared title and the
		// not-enough-money description.
		GameObject Instance = Instantiate(MS.GetComponent<Main_Scripts>().Prefab_Panl_Message, transform.position, Quaternion.identity) as GameObject;
		Instance.GetComponent<PanelMessage_Scripts>().Tx_TitleMes.text = string.Empty +Saveloader.GetComponent<SaveLoadGame_Scr>().Event_Text[53]; 
		Instance.GetComponent<PanelMessage_Scripts>().Tx_DescrMes.text = string.Empty +Saveloader.GetComponent<SaveLoadGame_Scr>().Event_Text[52];
	}
	// The confirmation panel closes on every path, whether the purchase succeeds, is refused or
	// hits a cap.
	Pn_UP.SetActive(false);
}
//========================
void Mes_Fumm_mod()
	{
		
			// Shown when a stat is already at its cap. It has the same title as the money message
			// but a different description.
			GameObject Instance = Instantiate(MS.GetComponent<Main_Scripts>().Prefab_Panl_Message, transform.position, Quaternion.identity) as GameObject;
			Instance.GetComponent<PanelMessage_Scripts>().Tx_TitleMes.text = string.Empty +Saveloader.GetComponent<SaveLoadGame_Scr>().Event_Text[53]; 
			Instance.GetComponent<PanelMessage_Scripts>().Tx_DescrMes.text = string.Empty +Saveloader.GetComponent<SaveLoadGame_Scr>().Event_Text[205];
	}
//====================
public void Press_weapon_mod()// Модификации оружия отряда
{
	// Switches to the weapon tab by showing the weapon panels and hiding the armour and skill
	// panels.
	Ch_Arm.SetActive(false);
	Ch_Wpn.SetActive(true);
	Pan_tech_A.SetActive(false);
	Pan_tech_W.SetActive(true);
	pn_Skill.SetActive(false);
	 // The title is a shared prefix plus the weapon name. WPN_PFB is only set if ReStart found a
	 // squad.
	 t_title_mod.text = Saveloader.GetComponent<SaveLoadGame_Scr>().Event_Text[197]+WPN_PFB.GetComponent<WeaponScripts>().Name_Weapon;
}
public void Press_Armore_mod() // Модификации Броня отряда
{
	Ch_Arm.SetActive(true);
	Ch_Wpn.SetActive(false);
	Pan_tech_A.SetActive(true);
	Pan_tech_W.SetActive(false);	
	pn_Skill.SetActive(false);
	// The title is the same prefix plus the armour name.
	t_title_mod.text = Saveloader.GetComponent<SaveLoadGame_Scr>().Event_Text[197]+ARM_PFB.GetComponent<ArmoreScripts>().Name_Armore;
}
//=== НОВОЕ для модов Артефактов
public void Press_Art_up(){ ValueUp = 6; CostMod = 5000;t_pnb_dscr.text = Saveloader.GetComponent<SaveLoadGame_Scr>().Event_Text[224]+": "+Saveloader.GetComponent<SaveLoadGame_Scr>().Event_Text[51]+": "+CostMod+"$"; Pn_UP.SetActive(true); }
/// <summary>
/// The button does nothing once the level reaches 4, so LevelSquade never goes past 4 through this
/// panel.
/// </summary>
public void Press_Level_up(){ if(SquadeUpgrader.GetComponent<Squade_Warrior>().LevelSquade < 4) { ValueUp = 7; CostMod = 2000;t_pnb_dscr.text = Saveloader.GetComponent<SaveLoadGame_Scr>().Event_Text[225]+": "+Saveloader.GetComponent<SaveLoadGame_Scr>().Event_Text[51]+": "+CostMod+"$"; Pn_UP.SetActive(true); }}
public void Press_Skill_mod() // Навык отряда его уровень и перки
{
	// Without a squad, the panel stays as it is.
	if(SquadeUpgrader != null)
	{
	Ch_Arm.SetActive(false);
	Ch_Wpn.SetActive(false);
	Pan_tech_A.SetActive(false);
	Pan_tech_W.SetActive(false);
	pn_Skill.SetActive(true);
	if(SquadeUpgrader.GetComponent<Squade_Warrior>().ArtFind_Skills == 1){ Tog_Skill_art.isOn = true; }else{ Tog_Skill_art.isOn = false; }

			// Levels 0 to 4 each map to their own text. Any other value leaves the previous text.
			switch(SquadeUpgrader.GetComponent<Squade_Warrior>().LevelSquade)
			{
				case 0: t_skill_level.text =  Saveloader.GetComponent<SaveLoadGame_Scr>().Event_Text[220];break;
				case 1: t_skill_level.text =  Saveloader.GetComponent<SaveLoadGame_Scr>().Event_Text[221];break;
				case 2: t_skill_level.text =  Saveloader.GetComponent<SaveLoadGame_Scr>().Event_Text[222];break;
				case 3: t_skill_level.text =  Saveloader.GetComponent<SaveLoadGame_Scr>().Event_Text[223];break;
				case 4: t_skill_level.text =  Saveloader.GetComponent<SaveLoadGame_Scr>().Event_Text[219];break;
			}
	// The title switches to the skill heading, replacing the weapon or armour title.
	t_title_mod.text   = Saveloader.GetComponent<SaveLoadGame_Scr>().Event_Text[217];

	}
}
}
