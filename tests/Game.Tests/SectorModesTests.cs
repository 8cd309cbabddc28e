/*
 * Exercises the sector game's side panels and modes on the scene that Sector() builds: the perk
 * shop, item exchange between squads, the survival, operation and team-fight modes, quest
 * generation, voice cooldowns, the camera, the day cycle, capture checks, squad inventory and
 * group levels. Each test builds only the panels it needs with Fill, Build and Make and sets their
 * fields as the scene would. It then drives the scripts by calling their press and pointer
 * handlers directly. Frames.Run advances play between steps. Time.timeScale shows when a panel or
 * end card has paused the game, and several modes report their payout through the PlayerPrefs key
 * pfmn.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The sector game's panels and modes, on the sector scene that SectorTests.cs builds.
public partial class SectorTests
{
    [Fact]
    public void PerksAreBoughtWithMoneyOrPointsUpToTheirLastLevel()
    {
        Sector();
        // Panel_up is named so that Fill also gives the panel's GameObject field an object; the
        // refused purchases below are expected to deactivate it.
        var up = Fill(Build<upgrade_panel_scripts>("UpgradePanel"), "Panel_up");
        var perks = new[] { up.up_perk_capturing, up.up_sale_prices_perc, up.up_art_stalk, up.up_lootchence, up.up_deftactic, up.up_assaulttactic, up.up_arthunter, up.up_muthunter };
        for (int i = 0; i < perks.Length; i++)
        {
            // Each of the eight perk rows gets its own index and the same price and level table,
            // so any of them can be bought the same way.
            perks[i].idperc = i;
            perks[i].t_label_tx = Make<Text>("tx"); perks[i].t_lb_up_btn = Make<Text>("btn");
            perks[i].slr_value = Make<Slider>("slider"); perks[i].btn_up = Make<Button>("button");
            // The level table as the asserts read it: after one purchase msc.up_capturing is 15,
            // after the second it is 10.
            perks[i].bonus_fo_level = new[] { 20, 15, 10 };
            perks[i].MaxLevel = 2;
            perks[i].price_money = 500;
            perks[i].price_point = 1;
        }
        // 700 money and one point allow exactly one purchase by each currency: 700 - 500 leaves
        // 200, too little for a second money buy.
        gcs[0].money = 700;
        msc.upPoint = 1;
        up.gameObject.SetActive(true);
        // Enabling the panel and running a frame opens it: play pauses and the money label shows
        // the group's 700.
        Frames.Run();
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("700 <color=orange>RUB</color>", up.t_label_money.text);

        // Pressing a perk only selects it and shows its money price; press_up_money or
        // press_up_point then pays for the selected perk.
        up.press_up_capturing();
        Assert.Equal("500 RUB", up.t_lb_money.text);
        up.press_up_money();
        // One money purchase: 700 - 500 = 200, the first level's bonus of 15 and a slider at 1.
        Assert.Equal((200, 15, 1f), (gcs[0].money, msc.up_capturing, up.up_perk_capturing.slr_value.value));
        up.press_up_capturing();
        // The second level is paid with the single point, which reaches MaxLevel 2, so the row's
        // button turns off and reads MAXIMUM LEVEL.
        up.press_up_point();
        Assert.Equal((0, 10), (msc.upPoint, msc.up_capturing));
        Assert.False(up.up_perk_capturing.btn_up.interactable);
        Assert.Equal("MAXIMUM LEVEL", up.up_perk_capturing.t_lb_up_btn.text);

        // With 200 money and no points both assault-tactic purchases are refused; each refusal
        // leaves one message panel, hence the two clones, and the shop panel is deactivated.
        up.press_up_assault_tactic();
        up.press_up_money();
        up.press_up_assault_tactic();
        up.press_up_point();
        Assert.Equal((200, 0, 0), (gcs[0].money, msc.upPoint, msc.up_attacking));
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == "PanelMessage(Clone)"));
        Assert.False(up.Panel_up.activeSelf);

        // The player's squads trained after the assault perk fire with its bonus; a bot's do not.
        gcs[0].money = 500;
        up.press_up_assault_tactic();
        up.press_up_money();
        // Only the player's new squad gets the perk: 46 is the pistol's 40 raised by 15 percent,
        // the first level's bonus, while the bot's squad keeps 40.
        Assert.Equal(46, First(Squad(0, new Vector3(0, 0, 0))).Damage_Weapon);
        Assert.Equal(40, First(Squad(1, new Vector3(0, 0, 0))).Damage_Weapon);
        // Closing the shop restores normal time.
        up.Press_closePanl();
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ItemsPassBetweenTwoSquadsOneAtATime()
    {
        Sector();
        var one = Squad(0, new Vector3(0, 0, 0));
        var two = Squad(0, new Vector3(0, 0, 0));
        // Squad one holds two pistols (Weapon id 0) and one artifact; squad two starts empty.
        msc.addItemToSquade(one, "Weapon", 0, 2);
        msc.addItemToSquade(one, "Art", 0, 1);
        var panel = Fill(Make<exchange_panel_scripts>("ExchangePanel"), "rct_1", "rct_2", "Cont_1", "Cont_2");
        panel.sqi_1 = one; panel.sqi_2 = two;
        panel.Sq_inf_1 = one.GetComponent<Squade_Scripts>(); panel.Sq_inf_2 = two.GetComponent<Squade_Scripts>();
        // Each item template sits inactive inside its own container, which is why the entry counts
        // below subtract one child.
        foreach (var (cont, side) in new[] { (panel.Cont_1, 1), (panel.Cont_2, 2) })
        {
            var item = new GameObject("Item");
            item.SetActive(false);
            item.transform.SetParent(cont.transform);
            var it = item.AddComponent<exchange_panel_item_scripts>();
            it.MainPanel = panel.gameObject;
            it.t_label_item = item.AddComponent<Text>();
            it.ic_item = item.AddComponent<Image>();
            it.SpritClassItem = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
            if (side == 1) panel.Pref_1_item = item; else panel.Pref_2_item = item;
        }
        panel.rStart();
        Assert.Equal("SQ0", panel.t_1_label.text);
        // Two entries for squad one (pistols and artifact) and none for squad two.
        Assert.Equal(2, panel.Cont_1.transform.Cast<Transform>().Count() - 1);
        Assert.Equal(0, panel.Cont_2.transform.Cast<Transform>().Count() - 1);
        Assert.Equal(75, panel.rct_1.sizeDelta.y);

        var pistol = panel.Cont_1.transform.Cast<Transform>().ElementAt(1).GetComponent<exchange_panel_item_scripts>();
        Assert.Equal("PISTOL  <COLOR=GREY>(2)</COLOR>", pistol.t_label_item.text);
        // One click moves a single pistol, so each squad then holds one in slot 0.
        pistol.OnPointerClick(null);
        Frames.Run();
        var inv1 = one.GetComponent<Squade_Scripts>().Inventory;
        var inv2 = two.GetComponent<Squade_Scripts>().Inventory;
        Assert.Equal(("Weapon", 1), (inv1[0].TagItem, inv1[0].CountItems));
        Assert.Equal(("Weapon", 1), (inv2[0].TagItem, inv2[0].CountItems));
        // The second click moves the last pistol: slot 0 of squad one is emptied to tag "" and
        // squad two's count grows to 2.
        panel.Cont_1.transform.Cast<Transform>().ElementAt(1).GetComponent<exchange_panel_item_scripts>().OnPointerClick(null);
        Frames.Run();
        Assert.Equal("", inv1[0].TagItem);
        Assert.Equal(2, inv2[0].CountItems);
        Assert.Equal(1, panel.Cont_2.transform.Cast<Transform>().Count() - 1);

        // Time is paused so the check below can see that the panel's close puts it back to 1.
        Time.timeScale = 0;
        UnityEngine.Object.Destroy(two);
        Frames.Run();
        // With the pistols gone, the entry at this position is squad one's artifact; since squad
        // two is destroyed the click moves nothing, and the panel destroys itself and restores
        // time.
        pistol = panel.Cont_1.transform.Cast<Transform>().ElementAt(1).GetComponent<exchange_panel_item_scripts>();
        pistol.OnPointerClick(null);
        Frames.Run();
        Assert.Equal(1, inv1.Count(i => i.TagItem == "Art"));
        Assert.False(panel);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SurvivalWaveComesOnSkipPaysEveryGroupAndTheGameEndsWithTheLastWarrior()
    {
        // Mode 2 is read from the IdGame pref; these tests use it for the survival, operation and
        // team-fight modes.
        Sector(mode: 2);
        var mine = First(Squad(0, new Vector3(0, 0, 0)));
        // Fill supplies the panel's texts; the added Animator records the triggers the panel
        // fires.
        var surv = Fill(Build<Survive_Scripts>("SurvivePanel", typeof(Animator)));
        surv.CountPlayers = 1;
        var card = EndCard();
        surv.PrefabEndGame = card.gameObject;
        lngc.SurvivePanel = surv.gameObject;
        // The monster prefab is kept inactive under the prefab holder, and spawned mutants are put
        // under the Mutants object, where they are counted.
        msc.MonsterPrefab = Prefab("Mutant", "monster");
        msc.MonsterPrefab.SetActive(false);
        msc.MonsterPrefab.AddComponent<Monster_Scripts>();
        msc.m_mutant_cnt = new GameObject("Mutants");
        surv.gameObject.SetActive(true);
        Frames.Run();
        Assert.Equal("WAVE <COLOR=ORANGE>1</COLOR>", surv.t_wave_newxt.text);
        Assert.Equal("REWARD FOR THE WAVE: 3000 RUB", surv.t_reward_next.text);

        // Skipping the wait brings wave 1, whose mutants have come once the seven seconds have
        // run: between 3 and 7 of them, each with damage 15.
        surv.Press_SkipTime();
        Frames.Run(7, 1f);
        var mutants = msc.m_mutant_cnt.transform.Cast<Transform>().Select(t => t.GetComponent<Monster_Scripts>()).ToList();
        Assert.InRange(mutants.Count, 3, 7);
        Assert.Equal(mutants.Count, surv.MonsterLive);
        Assert.All(mutants, m => Assert.Equal(15, m.Damage));
        // Damage of 1000 kills each mutant; killing the whole wave advances to wave 2 and pays the
        // reward of 3000 to both groups, not only the player's.
        foreach (var m in mutants) m.CheckHealth(1000, 0);
        Frames.Run();
        Assert.Equal(2, surv.Wawe);
        Assert.Equal((3000, 3000), (gcs[0].money, gcs[1].money));
        Assert.Equal(new[] { "Close", "Open" }, surv.GetComponent<Animator>().Triggers);

        // A big wave comes in two parts; killing the first part does not end it.
        surv.Press_SkipTime();
        // A wave count of 14 is larger than the 7 that come at once, so killing those 7 neither
        // advances the wave nor pays.
        surv.mt_Count = 14;
        Frames.Run(7, 1f);
        mutants = msc.m_mutant_cnt.transform.Cast<Transform>().Select(t => t.GetComponent<Monster_Scripts>()).ToList();
        Assert.Equal(7, mutants.Count);
        foreach (var m in mutants) m.CheckHealth(1000, 0);
        Frames.Run();
        Assert.Equal((2, 3000), (surv.Wawe, gcs[0].money));

        // Losing the player's only warrior ends survival: play pauses and the card counts the one
        // finished wave.
        mine.GetDamage_stalker(1000);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("GAME OVER", card.t_title_endgame.text);
        Assert.Equal("WAVES SURVIVED: 1", card.t_resinfo.text);
        Assert.Equal(500, PlayerPrefs.GetInt("pfmn"));
    }

    [Fact]
    public void OperationHidesItemsCountsTheWantedOnesAndEndsInVictoryOrLoss()
    {
        Sector(mode: 2);
        // Group level 2 is set before the operation starts.
        gcs[0].LevelGroup = 2;
        var op = Fill(Make<Operation_Scripts>("OperationPanel"));
        op.iditem = 30;
        var card = EndCard();
        op.PrefabEndGame = card.gameObject;
        lngc.OperationPanel = op.gameObject;
        // Rstart picks how many items are wanted (2 to 4) and hides them in a local's secret array
        // of four, with the wanted id 30 first.
        op.Rstart();
        Assert.InRange(op.needitem, 2, 4);
        Assert.Contains(locals, l => l.array_Secret.Length == 4 && l.array_Secret[0].Id == 30);
        // An item with another id does not count toward the goal.
        op.CheckToFindItem(5);
        Assert.Equal("ITEMS FOUND: 0 / " + op.needitem, op.t_titleoperation.text);
        // Finding the wanted id needitem times ends the operation in victory, pauses play and
        // stores 3000 under pfmn.
        for (int i = 0; i < op.needitem; i++) op.CheckToFindItem(30);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("VICTORY", card.t_title_endgame.text);
        Assert.Equal(3000, PlayerPrefs.GetInt("pfmn"));

        // Losing the player's last warrior after the victory turns the same card into a loss.
        First(Squad(0, new Vector3(0, 0, 0))).GetDamage_stalker(1000);
        Assert.Equal("GAME OVER", card.t_title_endgame.text);
        Assert.Equal("YOUR SQUADS ARE LOST", card.t_resinfo.text);
    }

    [Fact]
    public void TeamFightEndsWhenATeamHoldsNoLocalAndPaysLittleForAQuickEnd()
    {
        Sector(mode: 2);
        gcs[0].LevelGroup = 2;
        var tf = Make<TeamfightPanel_Scripts>("TeamfightPanel");
        tf.gameObject.AddComponent<Animator>();
        tf.PlayerTeam = 0;
        // Unused team slots hold 999; team Blue holds group 0, the player's, and team Red holds
        // group 1.
        tf.TeamsGroups = new[] { new TeamFight_Class { NameTeam = "Blue", TEAM = new[] { 0, 999, 999, 999, 999 } }, new TeamFight_Class { NameTeam = "Red", TEAM = new[] { 1, 999, 999, 999, 999 } } };
        tf.t_label_team = new[] { Make<Text>("blue"), Make<Text>("red") };
        var card = EndCard();
        tf.Prefab_GameOwer = card.gameObject;
        // Each team still holds a local, so reStart only updates the labels and play goes on.
        tf.reStart();
        Assert.Equal("Locals of team Red: 1", tf.t_label_team[1].text);
        Assert.Equal(1, Time.timeScale);

        // With no local left for the player's group, reStart ends the fight as a loss; this quick
        // end stores only 5 under pfmn.
        gcs[0].LocalCapture = 0;
        tf.reStart();
        Assert.Equal("YOUR TEAM LOST", card.t_title_endgame.text);
        Assert.Equal(5, PlayerPrefs.GetInt("pfmn"));

        // Time is restored and eleven more seconds pass before the fight is made to end a second
        // time.
        Time.timeScale = 1;
        Frames.Run(1, 11f);
        gcs[0].LocalCapture = 1;
        gcs[1].LocalCapture = 0;
        // After the two presses the card shows the win, since now only group 1 holds no local.
        tf.PressHideShow();
        tf.PressHideShow();
        Assert.Equal("YOUR TEAM WON", card.t_title_endgame.text);
        Assert.Equal("GROUP LEVEL 2", card.t_resinfo.text);
        // The win raises pfmn from the earlier 5 to 1505, that is by 1500.
        Assert.Equal(1505, PlayerPrefs.GetInt("pfmn"));
    }

    [Fact]
    public void QuestsAskForItemsThatExistAndSquadLinesWaitTheirTurn()
    {
        Sector();
        for (int i = 0; i < 40; i++)
        {
            // Forty random tasks for npc 1 check both kinds: an artifact task asks for id 0 and
            // pays 2500 plus 300 for each item (Stone's price), any other asks for Equip ids 15 to
            // 27 and pays 10 for each item.
            var task = MainMethods_Scripts.GetNewTask(1);
            Assert.Equal(1, task.NpcReturnId);
            if (task.TagNeedItem == "Art")
                Assert.Equal((0, 2500 + 300 * task.CountNeedItem), (task.IdNeedItem, task.MoneyReward));
            else
                Assert.Equal(("Equip", true, 10 * task.CountNeedItem), (task.TagNeedItem, task.IdNeedItem >= 15 && task.IdNeedItem <= 27, task.MoneyReward));
        }
        // A squad name is one of five words followed by a two-digit number from 10 to 99.
        Assert.Matches("^Squad (Alfa|Bravo|Delta|Echo|Fox) [1-9][0-9]$", MainMethods_Scripts.get_squade_name());

        // Six seconds pass first, so the attack line plays and stamps LastTimeSays with the
        // current time.
        Frames.Run(1, 6f);
        MainMethods_Scripts.Play_Squade_Attack(0);
        float said = msc.LastTimeSays;
        Assert.Equal(Time.time, said);
        Frames.Run(1, 5f);
        // Five seconds after the attack line the move line is held back and LastTimeSays keeps its
        // value; eleven seconds after it the move line plays.
        MainMethods_Scripts.Play_Squade_Move(0);
        Assert.Equal(said, msc.LastTimeSays);
        Frames.Run(1, 6f);
        MainMethods_Scripts.Play_Squade_Move(0);
        Assert.Equal(Time.time, msc.LastTimeSays);
    }

    [Fact]
    public void CameraScrollsAndLooksEveningDarkensTheMapAndAnNpcGivesAQuest()
    {
        // Hour 17 and a camera speed of 0.5 are read from PlayerPrefs when the sector starts.
        PlayerPrefs.SetInt("wgngtime", 17);
        PlayerPrefs.SetFloat("opt_cam_speed", 0.5f);
        Sector();
        var cam = Camera.main.GetComponent<Camera_Scroll_Scr>();
        // A mouse X of 1 at speed 0.5 moves the followed position by 0.5; a mouse X of 10 would
        // pass the limit, so the position stops at Xmax.
        Input.Axes["Mouse X"] = 1;
        cam.Drag();
        Input.Axes.Clear();
        Assert.Equal(0.5f, cam.PositionFollow.x, 3);
        Input.Axes["Mouse X"] = 10;
        cam.Drag();
        Input.Axes.Clear();
        Assert.Equal(cam.Xmax, cam.PositionFollow.x, 3);

        // The path finder's agent routes to local 1, and its path ends at that local's position.
        var path = Make<PathFinder>("PathFinder");
        path.Nag = path.gameObject.AddComponent<UnityEngine.AI.NavMeshAgent>();
        path.target = locals[1].transform;
        Frames.Run();
        Assert.Equal(locals[1].transform.position, path.Nag.path.corners.Last());

        var map = GameObject.FindWithTag("Maptextures").GetComponent<Image>();
        // From hour 17 sixty one-second frames bring hour 18 and DayStatus 1; a few frames later
        // the map's red channel is partly dimmed, and five seconds on the DayStatusChange_Scripts
        // component has removed itself.
        Frames.Run(60, 1f);
        Assert.Equal((18, 1), (msc.Hour, msc.DayStatus));
        Frames.Run(3);
        Assert.InRange(map.color.r, 0.61f, 0.99f);
        Frames.Run(1, 5f);
        Assert.Null(msc.GetComponent<DayStatusChange_Scripts>());

        // An NPC placed under local 1; clicking its entry writes a task into the interaction
        // panel, ending in the count and the money reward.
        var npc = new GameObject("Npc");
        npc.transform.SetParent(locals[1].transform);
        var panel = Make<IteractionPanel_Scripts>("IteractionPanel");
        panel.t_task = Make<Text>("t_task");
        var entry = Make<IteractionNpc_Scripts>("NpcEntry");
        entry.Npc_Onmap = npc;
        entry.MainPanel = panel.gameObject;
        entry.OnPointerClick(null);
        Assert.Matches(@" X\d+  \d+ RUB$", panel.t_task.text);
    }

    [Fact]
    public void CaptureStartsOnlyOnFreeOrEnemyLocalsAndFailsWhenTheSquadLeaves()
    {
        Sector();
        var squad = Squad(0, new Vector3(0, 0, 0));
        // Group 0 cannot capture local 0, which it already holds.
        Assert.False(msc.checkCapture(0, 0, locals[0].gameObject, squad));
        gcs[1].Relative[0] = 0;
        // Once group 1 no longer counts group 0 as an enemy (Relative 0 instead of -5000), its
        // local cannot be captured either.
        Assert.False(msc.checkCapture(1, 0, locals[1].gameObject, squad));
        // With 999 the capture starts and a capture point appears as the local's only child, at
        // its position.
        Assert.True(msc.checkCapture(999, 0, locals[1].gameObject, squad));
        Assert.Equal(locals[1].transform.position, locals[1].transform.Cast<Transform>().Single().position);
        // The local's collider is off during the capture; the squad stands at the origin, four
        // units away, so after a second the capture point is gone, the collider is back and the
        // local stays with group 1.
        locals[1].GetComponent<SphereCollider>().enabled = false;
        Frames.Run(1, 1f);
        Assert.Empty(locals[1].transform.Cast<Transform>());
        Assert.True(locals[1].GetComponent<SphereCollider>().enabled);
        Assert.Equal(1, locals[1].IdGpCapture);
    }

    [Fact]
    public void SquadInventoryStacksFillsFreeSlotsAndRefusesWhenFull()
    {
        Sector();
        var squad = Squad(0, new Vector3(0, 0, 0));
        var inv = squad.GetComponent<Squade_Scripts>().Inventory;
        // The squad prefab has three slots: both Equip id 3 additions stack in slot 0 (2 + 1 = 3),
        // the artifact and pistol take slots 1 and 2, and the armor is refused.
        Assert.True(msc.addItemToSquade(squad, "Equip", 3, 2));
        Assert.True(msc.addItemToSquade(squad, "Equip", 3, 1));
        Assert.True(msc.addItemToSquade(squad, "Art", 0, 1));
        Assert.True(msc.addItemToSquade(squad, "Weapon", 0, 1));
        Assert.False(msc.addItemToSquade(squad, "Armore", 0, 1));
        Assert.Equal(3, inv[0].CountItems);
        // Removing all three Equip items empties slot 0, so the armor then fits there.
        msc.DeleteitemfromSquade(squad, 3, 3, "Equip");
        Assert.Equal(("", 0), (inv[0].TagItem, inv[0].CountItems));
        Assert.True(msc.addItemToSquade(squad, "Armore", 0, 1));
        Assert.Equal("Armore", inv[0].TagItem);
    }

    [Fact]
    public void GroupsLevelUpAndOnlyThePlayersGroupGetsAPerkPoint()
    {
        Sector();
        // 999 experience is short of level 1; one more reaches it, resetting Exp to 0 and giving
        // one perk point, while group 1's 1000 raises its level without a point.
        msc.AddExp(999, 0);
        Assert.Equal((0, 0), (gcs[0].LevelGroup, msc.upPoint));
        msc.AddExp(1, 0);
        msc.AddExp(1000, 1);
        Assert.Equal((1, 1, 0, 1), (gcs[0].LevelGroup, gcs[1].LevelGroup, gcs[0].Exp, msc.upPoint));
    }
}
