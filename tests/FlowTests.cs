// The puzzle's flow around the board, played from the home screen into stages 13..18 (Resources/CSV/stage_data rows,
// CSV/world/stage13..18*): the start of play, goals and rounds, the skill, the hammer, the clear, the game over, the
// settings and giving up, and the way back to the menu; the server stand-in answers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FlowTests
{
	static object Get(object o, string name)
	{
		return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);
	}

	static void Set(object o, string name, object v)
	{
		o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).SetValue(o, v);
	}

	// Screen point of cell (x,y)'s centre, x left to right, y bottom up.
	static string At(int x, int y)
	{
		return (86.4 + 113.4 * x).ToString(CultureInfo.InvariantCulture) + " " + (712.2 + 113.4 * y).ToString(CultureInfo.InvariantCulture);
	}

	static int State(puzzle_main pm) { return (int)Get(pm, "switchcount"); }

	// Script lines (wait, tap, drag, press) run as the example runs them.
	static void Do(Play p, params string[] lines)
	{
		foreach (string line in lines) p.host.Run(line);
	}

	// What the game and the server printed so far (read under the console's lock: the server writes from its thread).
	static string Log(Play p)
	{
		lock (Console.Out) return p.log.ToString();
	}

	// Runs frames until the condition holds (at most n frames).
	static void Until(Play p, Func<bool> done, int n = 1000)
	{
		for (int i = 0; i < n && !done(); i++) Do(p, "wait 1");
	}

	// Home → stage select on stage n's detail (it opens on stage_clear_number's; the progress is then the stages before n
	// cleared) → items in slots → start; the puzzle comes up and waits on its goal window for the tap. The engine's
	// Random is seeded, so the board's fall is the same each run.
	static puzzle_main Enter(Play p, int n, params int[] items) { return Enter(p, n, null, items); }

	// As above; arrange runs just before the start button (the menu's state as earlier plays left it).
	static puzzle_main Enter(Play p, int n, Action arrange, params int[] items)
	{
		p.ToHome();
		menu.stage_clear_number = n;
		menu.stage_clear_situation = n - 1;
		Do(p, "press menu_button 1", "wait 150");
		menu.stage_clear_number = n - 1;
		Assert.Equal(n, menu.stage_select_num);
		for (int s = 0; s < items.Length; s++) Do(p, "press itemsetBox " + (s + 1), "press itemsetCheckBox " + items[s]);
		if (arrange != null) arrange();
		typeof(UnityEngine.Random).GetField("rng", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new System.Random(7));
		Do(p, "press menu_button 5");
		puzzle_main pm = null;
		Until(p, () => (pm = Play.Script<puzzle_main>()) != null, 400);
		Assert.NotNull(pm);
		Until(p, () => State(pm) == 1 && (int)Get(pm, "start_sesson") == 3 && !(bool)Get(pm, "enemy_action") && !(bool)Get(pm, "player_chara_anime"));
		Assert.Equal(3, (int)Get(pm, "start_sesson"));
		return pm;
	}

	// The goal window's tap, READY GO, then idle.
	static void Begin(Play p, puzzle_main pm)
	{
		Do(p, "tap 540 960");
		Until(p, () => State(pm) == 2);
		Assert.Equal(2, State(pm));
	}

	// Frames until the round-clear banner is down and the enemy still (state 12 takes a tap then).
	static void Banner(Play p, puzzle_main pm)
	{
		Until(p, () => ((GameObject)Get(pm, "clear_bar")).transform.localPosition.y <= 0 && !(bool)Get(pm, "enemy_action"));
	}

	// The screen point over an object (world = screen - (540,960), the camera at the origin).
	static string Over(GameObject g)
	{
		Vector3 v = (Vector3)typeof(Transform).GetProperty("worldPosition", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(g.transform);
		return (v.x + 540).ToString(CultureInfo.InvariantCulture) + " " + (v.y + 960).ToString(CultureInfo.InvariantCulture);
	}

	// Changes the leader's record as earlier plays left it (fields: id, gauge max, gauge, level, experience, …).
	static void Leader(int field, string value)
	{
		int at = Array.FindIndex(menu.chara_database_status, r => r != null && r.StartsWith(menu.player_chara_id + ","));
		string[] rec = menu.chara_database_status[at].Split(',');
		rec[field] = value;
		menu.chara_database_status[at] = string.Join(",", rec);
	}

	// Stage 18 (one flick, "clear thirty 4s"): the flick, the game over, up to the continue question (gameover step 6).
	static puzzle_main GameOver(Play p, Action arrange = null)
	{
		puzzle_main pm = Enter(p, 18, arrange);
		Begin(p, pm);
		Flick(p, pm, 5, 1, 5, 0);
		Assert.Equal(20, State(pm));
		Until(p, () => (int)Get(pm, "gameover_setnum") == 6);
		Assert.Equal(6, (int)Get(pm, "gameover_setnum"));
		return pm;
	}

	// The server stand-in's record of the one player.
	static object ServerPlayer(Play p)
	{
		object players = Get(p.server, "players");
		return players.GetType().GetProperty("Item").GetValue(players, new object[] { start.gameids });
	}

	// The states of the last flick.
	static readonly List<int> states = new List<int>();

	// A flick, then frames until the turn is over.
	static void Flick(Play p, puzzle_main pm, int x1, int y1, int x2, int y2)
	{
		states.Clear();
		Func<bool> seen = () => { if (states.Count == 0 || states.Last() != State(pm)) states.Add(State(pm)); return false; };
		Do(p, "drag " + At(x1, y1) + " " + At(x2, y2));
		Until(p, () => !seen() && State(pm) != 2 && State(pm) != 3, 100);
		Until(p, () => !seen() && (State(pm) == 2 || State(pm) == 12 || State(pm) == 13 || State(pm) == 20 || State(pm) == 50));
	}

	[Fact]
	public void StartOfPlayShowsTheGoalsTurnsItemsIntoSpecialsAndTellsTheServer()
	{
		using (Play p = new Play())
		{
			puzzle_main pm = Enter(p, 13, 1);
			string run = Log(p);
			Assert.Contains("item.php uuid=" + start.gameids + "&setPlayerItem=1&item_setcheck1=1&item_setcheck2=0&item_setcheck3=0", run);
			Assert.Contains("life_check.php uuid=", run);
			// The server took the item and counted the lives: the menu's lists follow its replies.
			Assert.Equal(2, menu.player_itemList[1]);
			Assert.Equal(5, menu.player_life);
			Assert.Equal("3", ((Text[])Get(pm, "target_text"))[0].text);
			Assert.DoesNotContain("game_start_life.php", run);

			// The tap: READY GO, the item turns a panel into its special (item 1 → 4), then play.
			List<int> intro = new List<int>();
			Do(p, "tap 540 960");
			Until(p, () => { if (intro.Count == 0 || intro.Last() != State(pm)) intro.Add(State(pm)); return State(pm) == 2; });
			Assert.Contains(313, intro);
			int[] unique = (int[])Get(pm, "unique_panel");
			int[,] d = (int[,])Get(pm, "panelToDrawable");
			Assert.Equal(1, Enumerable.Range(0, 81).Count(i => unique[d[i % 9, i / 9]] == 4));

			// The first turn tells the server a life is in play (the special sits on (3,0): the line of 2s on the top row).
			Flick(p, pm, 2, 7, 2, 8);
			Assert.True(Log(p).Contains("game_start_life.php uuid="), "states " + string.Join(" ", states));
			Assert.DoesNotContain("exception", Log(p));
		}
	}

	[Fact]
	public void ColourGoalCountsDownAndARoundClearedTapsOnToTheNextRound()
	{
		using (Play p = new Play())
		{
			// Stage 13: two rounds, each "clear three 4s"; both boards hold one line of 4s.
			puzzle_main pm = Enter(p, 13);
			Begin(p, pm);
			Text goal = ((Text[])Get(pm, "target_text"))[0];
			Assert.Equal("3", goal.text);
			Assert.Equal(2, (int)Get(pm, "enemy_count"));
			Flick(p, pm, 5, 1, 5, 0);
			Assert.Equal("OK", goal.text);
			Assert.True(State(pm) == 12, "states " + string.Join(" ", states));
			Assert.Equal(1, (int)Get(pm, "raund_clear_num"));
			// The banner is down: the tap slides the board out, round 2's board comes in with its own goal, READY GO, play.
			Banner(p, pm);
			Do(p, "tap 540 960");
			List<int> next = new List<int>();
			Until(p, () => { if (next.Count == 0 || next.Last() != State(pm)) next.Add(State(pm)); return State(pm) == 2; });
			Assert.Equal(new[] { 14, 15, 16, 2 }, next.Where(s => s != 12).Distinct().ToArray());
			Assert.Equal("3", goal.text);
			// The next enemy came on (its entry animation, 202).
			Assert.Equal(1, (int)Get(pm, "enemy_count"));
			Flick(p, pm, 5, 1, 5, 0);
			Assert.Equal("OK", goal.text);
			// The last round: the tap goes on to the clear.
			Assert.Equal(12, State(pm));
			Banner(p, pm);
			Do(p, "tap 540 960", "wait 2");
			Assert.Equal(13, State(pm));
			Assert.DoesNotContain("exception", Log(p));
		}
	}

	[Fact]
	public void BackPanelAndObstacleGoalsCountDown()
	{
		using (Play p = new Play())
		{
			// Stage 14: paint the two unpainted cells (4,0) (5,0) (every other cell is painted), and break the one
			// statue at (4,1) over the line of 4s.
			puzzle_main pm = Enter(p, 14);
			Begin(p, pm);
			Text[] goals = (Text[])Get(pm, "target_text");
			Assert.Equal("2", goals[0].text);
			Assert.Equal("1", goals[1].text);
			Flick(p, pm, 5, 1, 5, 0);
			Until(p, () => goals[0].text == "OK", 200);
			Assert.True(goals[0].text == "OK" && goals[1].text == "OK", goals[0].text + " " + goals[1].text + " states " + string.Join(" ", states));
			Assert.Equal(12, State(pm));
			Assert.DoesNotContain("exception", Log(p));
		}
	}

	[Fact]
	public void RainbowGoalCountsWhenTheRainbowReachesItsPocket()
	{
		using (Play p = new Play())
		{
			// Stage 15: the rainbow at (4,1) falls into the pocket at (4,0) when the line of 4s goes, and is taken.
			puzzle_main pm = Enter(p, 15);
			Begin(p, pm);
			Text goal = ((Text[])Get(pm, "target_text"))[0];
			Assert.Equal("1", goal.text);
			Flick(p, pm, 5, 1, 5, 0);
			Assert.True(goal.text == "OK", goal.text + " states " + string.Join(" ", states));
			Assert.Equal(12, State(pm));
			Assert.DoesNotContain("exception", Log(p));
		}
	}

	[Fact]
	public void FullGaugeAsksAndTheSkillFiresOnTheChosenCell()
	{
		using (Play p = new Play())
		{
			// The leader (colour 2) has its gauge 3 short of full from earlier plays; stage 16's top row makes a line of 2s.
			puzzle_main pm = Enter(p, 16, () => Leader(2, "" + (int.Parse(menu.chara_database_status[0].Split(',')[1]) - 3)));
			Begin(p, pm);
			GameObject gauge = (GameObject)Get(pm, "skill_gage");
			GameObject check = (GameObject)Get(pm, "skill_check");
			Flick(p, pm, 2, 7, 2, 8);
			int full = (int)Get(pm, "database_charaRN");
			Until(p, () => (int)Get(pm, "chara_requirement") == full, 200);
			Assert.Equal(full, (int)Get(pm, "chara_requirement"));

			// No: the question closes, play goes on with the gauge full.
			Do(p, "tap " + Over(gauge), "wait 2");
			Assert.Equal(120, State(pm));
			Assert.True(check.activeSelf);
			Do(p, "press skill_select 2", "wait 2");
			Assert.Equal(2, State(pm));
			Assert.False(check.activeSelf);
			Assert.Equal(full, (int)Get(pm, "chara_requirement"));

			// Yes: choose a cell, OK: the cut-in, the blast around the cell, the gauge empties, play.
			Do(p, "tap " + Over(gauge), "wait 2", "press skill_select 1", "wait 3");
			Assert.Equal(122, State(pm));
			int[,] d = (int[,])Get(pm, "panelToDrawable");
			int before = d[4, 4];
			Do(p, "tap " + At(4, 4), "wait 2");
			Assert.True(((GameObject)Get(pm, "skill_ok")).activeSelf);
			List<int> seen = new List<int>();
			Do(p, "press skill_ok_set");
			Until(p, () => { if (seen.Count == 0 || seen.Last() != State(pm)) seen.Add(State(pm)); return State(pm) == 2; });
			Assert.Equal(new[] { 126, 123, 124 }, seen.Where(s => s > 100).Distinct().ToArray());
			Assert.Equal(0, (int)Get(pm, "chara_requirement"));
			Assert.NotEqual(before, ((int[,])Get(pm, "panelToDrawable"))[4, 4]);
			Assert.DoesNotContain("exception", Log(p));
		}
	}

	[Fact]
	public void HammerAsksTakesAPanelAndUsesOneFromTheServer()
	{
		using (Play p = new Play())
		{
			puzzle_main pm = Enter(p, 16);
			Begin(p, pm);
			int hammers = menu.player_item;
			Assert.True(hammers > 0);
			GameObject check = (GameObject)Get(pm, "Item_check");
			Text count = ((GameObject)Get(pm, "ItemShot")).transform.Find("Text").GetComponent<Text>();
			// No: back to play.
			Do(p, "press item_shot_set");
			Assert.Equal(222, State(pm));
			Assert.True(check.activeSelf);
			Assert.Equal(hammers + "　→　" + (hammers - 1), check.transform.Find("item_countcheck").GetComponent<Text>().text);
			Do(p, "press item_select 2");
			Assert.Equal(2, State(pm));
			Assert.False(check.activeSelf);
			// Yes, then a panel: the server takes a hammer, the hammer comes down on the panel, play goes on.
			for (int used = 1; used <= hammers; used++)
			{
				int before = ((int[,])Get(pm, "panelToDrawable"))[4, 4];
				List<int> seen = new List<int>();
				Do(p, "press item_shot_set", "press item_select 1", "tap " + At(4, 4));
				Until(p, () => { if (seen.Count == 0 || seen.Last() != State(pm)) seen.Add(State(pm)); return State(pm) == 2; });
				Assert.Contains(224, seen);
				Assert.Equal(hammers - used, menu.player_item);
				Assert.Equal("×" + (hammers - used), count.text);
				Assert.NotEqual(before, ((int[,])Get(pm, "panelToDrawable"))[4, 4]);
			}
			Assert.Contains("item_use.php uuid=" + start.gameids + "&item=1", Log(p));
			// None left: the server says so and play goes on.
			int last = ((int[,])Get(pm, "panelToDrawable"))[4, 4];
			Do(p, "press item_shot_set", "press item_select 1", "tap " + At(4, 4), "wait 5");
			Assert.Contains("-> not_item:0", Log(p));
			Assert.Equal(2, State(pm));
			Assert.Equal(last, ((int[,])Get(pm, "panelToDrawable"))[4, 4]);
			Assert.DoesNotContain("exception", Log(p));
		}
	}

	[Fact]
	public void ClearCountsTheBonusLevelsUpSendsTheResultAndTheRankingAndGoesHome()
	{
		using (Play p = new Play())
		{
			// Stage 17: one round, "clear three 4s", a special at (7,6); the leader is level 29, 5 short of level 30
			// (11020 in all).
			puzzle_main pm = Enter(p, 17, () => { Leader(3, "29"); Leader(4, "11015"); });
			Begin(p, pm);
			int coins = menu.player_coin;
			Flick(p, pm, 5, 1, 5, 0);
			Assert.Equal(12, State(pm));
			Banner(p, pm);
			Do(p, "tap 540 960");
			// Bonus, the leftover special goes off, the 19 flicks left turn into specials that go off too, results.
			List<int> steps = new List<int>();
			Until(p, () => { if (steps.Count == 0 || steps.Last() != (int)Get(pm, "clear_setnum")) steps.Add((int)Get(pm, "clear_setnum"));
				return (int)Get(pm, "clear_setnum") == 6 && (float)Get(pm, "clear_settime") > 550; }, 3000);
			Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, steps.Distinct().OrderBy(n => n).ToArray());
			Assert.True((float)Get(pm, "getcoin") >= 50);
			int[] unique = (int[])Get(pm, "unique_panel");
			int[,] d = (int[,])Get(pm, "panelToDrawable");
			Assert.Equal(0, Enumerable.Range(0, 81).Count(i => unique[d[i % 9, i / 9]] > 0));
			// Level 30: the second item slot opens; a level gives 50 gears.
			Assert.Equal(30, (int)Get(pm, "charaLevel"));
			Assert.True(menu.item_slot_open1);
			string run = Log(p);
			string sent = run.Substring(run.IndexOf("gameend_gia2.php?t="));
			Assert.Contains("&getcoin=" + (int)((float)Get(pm, "getcoin") + (float)Get(pm, "get_gia_total")) + "&charaD=1%2C", sent);
			Assert.Contains("&stage_id=17", sent);
			Assert.Equal("" + (int)((float)Get(pm, "getcoin") + (float)Get(pm, "get_gia_total")), ((string[,])Get(pm, "backup_stetas"))[3, 1]);

			// A tap: the ranking is sent and shown; its end button leaves through the door.
			Do(p, "tap 540 960");
			Until(p, () => (int)Get(pm, "ranking_set_select") == 5, 300);
			Assert.Contains("ranking.php?t=1 uuid=" + start.gameids + "&stage_id=17&score=", Log(p));
			Assert.True(((GameObject)Get(pm, "ranking")).activeSelf);
			Do(p, "press game_endB");
			Until(p, () => Play.Script<puzzle_main>() == null, 300);
			Assert.Equal(1, start.selectdata);
			Assert.Equal(1, start.gameout);
			Assert.Equal(17, menu.stage_clear_number);
			Assert.Equal(1, menu.new_clear);
			// Home: the coins and the leader's level come back from the server.
			menu m = p.WaitHome();
			Assert.True(menu.player_coin > coins, coins + " -> " + menu.player_coin);
			Assert.StartsWith("1,", menu.chara_database_status[0]);
			Assert.Equal("30", menu.chara_database_status[0].Split(',')[3]);
			// Stage select: the second item slot opens (level 30), then the detail of the stage cleared.
			Do(p, "press menu_button 1");
			Until(p, () => m.menu_switchcount == 120, 200);
			Assert.Equal(120, m.menu_switchcount);
			Until(p, () => m.menu_switchcount == 12, 300);
			Assert.False(menu.item_slot_open1);
			Assert.Equal(17, menu.stage_select_num);
			Assert.DoesNotContain("exception", Log(p));
		}
	}

	[Fact]
	public void ContinueFor800GearsGivesSixFlicksOrEndsWhenTheServerRefuses()
	{
		using (Play p = new Play())
		{
			puzzle_main pm = GameOver(p);
			int coins = menu.player_coin;
			// Yes, then yes to "800G?": the server takes the gears, six more flicks, play goes on.
			Do(p, "press continue_select 1", "wait 2");
			Assert.Contains("sabText: active text=\"ギアを800G消費します。\nよろしいですか？\"", Host.Show("continue_bar/sabText"));
			Do(p, "press continue_select 1");
			Until(p, () => State(pm) == 2, 400);
			Assert.Contains("continue.php uuid=" + start.gameids + "&gia=800", Log(p));
			Assert.Equal(2, State(pm));
			Assert.Equal(6, (int)Get(pm, "flick_count"));
			Assert.Equal("6", ((Text)Get(pm, "flick_text")).text);
			Assert.Equal(coins - 800, menu.player_coin);
			Assert.DoesNotContain("exception", Log(p));
		}
		using (Play p = new Play())
		{
			// The server has fewer gears than the game shows: not_continue ends the game as a "no" does.
			puzzle_main pm = GameOver(p, () => menu.player_coin = 5000);
			Set(ServerPlayer(p), "Coins", 300);
			Do(p, "press continue_select 1", "wait 2", "press continue_select 1");
			Until(p, () => (int)Get(pm, "gameover_setnum") == 8, 100);
			Assert.Contains("-> not_continue:300", Log(p));
			Assert.Equal(8, (int)Get(pm, "gameover_setnum"));
			Until(p, () => (int)Get(pm, "gameover_settime") > 160, 300);
			Assert.Contains("time_stamp.php uuid=", Log(p));
			Assert.Contains("sabText: active text=\"再挑戦しますか？\"", Host.Show("continue_bar/sabText"));
		}
	}

	[Fact]
	public void DecliningSpendsALifeThenRetryGoesToStageSelectAndNoGoesHome()
	{
		using (Play p = new Play())
		{
			puzzle_main pm = GameOver(p);
			// No: the life goes (the server is told), then "retry?".
			Do(p, "press continue_select 2");
			Until(p, () => (int)Get(pm, "gameover_settime") > 160, 300);
			Assert.Contains("time_stamp.php uuid=" + start.gameids + "&time_stamp=", Log(p));
			Assert.Equal(4, menu.player_life);
			Assert.Contains("sabText: active text=\"再挑戦しますか？\"", Host.Show("continue_bar/sabText"));
			// Yes: the leader is saved, the door closes, back to the menu's stage select.
			Do(p, "press continue_select 1");
			Until(p, () => Play.Script<puzzle_main>() == null, 300);
			Assert.Contains("chara_datas_save.php uuid=" + start.gameids + "&charaD=1%2C", Log(p));
			Assert.Equal(1, start.selectdata);
			Assert.Equal(2, start.gameout);
			Do(p, "wait 200");
			Assert.Equal(5, Play.Script<menu>().menu_switch_num);
			Assert.DoesNotContain("exception", Log(p));
		}
		using (Play p = new Play())
		{
			puzzle_main pm = GameOver(p);
			Do(p, "press continue_select 2");
			Until(p, () => (int)Get(pm, "gameover_settime") > 160, 300);
			// No: home, four lives left.
			Do(p, "press continue_select 2");
			Until(p, () => Play.Script<puzzle_main>() == null, 300);
			Assert.Equal(1, start.gameout);
			p.WaitHome();
			Assert.Equal(4, menu.player_life);
		}
		using (Play p = new Play())
		{
			// The last life (the server has four coming back later): no retry question; the leader is saved, home.
			puzzle_main pm = GameOver(p, () => ((List<long>)Get(ServerPlayer(p), "Recover")).AddRange(new long[] { 1L << 40, 1L << 40, 1L << 40, 1L << 40 }));
			Assert.Equal(1, menu.player_life);
			Do(p, "press continue_select 2");
			Until(p, () => Play.Script<puzzle_main>() == null, 400);
			Assert.Contains("chara_datas_save.php", Log(p));
			Assert.Equal(1, start.gameout);
			Assert.Equal(0, menu.player_life);
		}
		using (Play p = new Play())
		{
			// Yes to "retry?" when the lives ran out meanwhile: the code's own no-life path (save, home).
			puzzle_main pm = GameOver(p);
			Do(p, "press continue_select 2");
			Until(p, () => (int)Get(pm, "gameover_settime") > 160, 300);
			menu.player_life = 0;
			Do(p, "press continue_select 1", "wait 2");
			Until(p, () => Play.Script<puzzle_main>() == null, 400);
			Assert.Contains("chara_datas_save.php", Log(p));
			Assert.Equal(1, start.gameout);
			Assert.DoesNotContain("exception", Log(p));
		}
	}

	[Fact]
	public void SettingsSwitchMusicAndSoundOff()
	{
		using (Play p = new Play())
		{
			puzzle_main pm = Enter(p, 16);
			Begin(p, pm);
			GameObject settings = (GameObject)Get(pm, "setting_menu");
			AudioSource bgm = (AudioSource)Get(pm, "AudioSource");
			Assert.True(bgm.volume > 0);
			Do(p, "press setting_menu_setup");
			Assert.Equal(23, State(pm));
			Assert.True(settings.activeSelf);
			// Music off: it fades out; sound off.
			Do(p, "press environmental_change 1", "wait 40", "press environmental_change 2");
			Assert.False(menu.player_bgm);
			Assert.False(menu.player_se);
			Assert.Equal(0f, bgm.volume);
			Do(p, "press setting_menu_setup");
			Assert.Equal(2, State(pm));
			Assert.False(settings.activeSelf);
			// A turn makes no sound now.
			int sounds = EngineHost.OneShots.Count;
			Flick(p, pm, 2, 7, 2, 8);
			Assert.Equal(sounds, EngineHost.OneShots.Count);
			// Music on again.
			Do(p, "press setting_menu_setup", "press environmental_change 1", "press setting_menu_setup");
			Assert.True(menu.player_bgm);
			Assert.Equal(1f, bgm.volume);
			Assert.DoesNotContain("exception", Log(p));
		}
	}

	[Fact]
	public void GivingUpBeforeTheFirstMoveCostsNoLifeAfterItCountsAsAFailure()
	{
		using (Play p = new Play())
		{
			puzzle_main pm = Enter(p, 16);
			Begin(p, pm);
			Do(p, "press setting_menu_setup", "press give_upset 0");
			Assert.Contains("give_up_checkt: active text=\"ギブアップしますか？\"", Host.Show("setting_menu/give_up_checkt"));
			Do(p, "press give_upset 1");
			Until(p, () => Play.Script<puzzle_main>() == null, 300);
			Assert.Contains("chara_datas_save.php uuid=", Log(p));
			Assert.DoesNotContain("time_stamp.php", Log(p));
			Assert.Equal(1, start.gameout);
			p.WaitHome();
			Assert.Equal(5, menu.player_life);
		}
		using (Play p = new Play())
		{
			puzzle_main pm = Enter(p, 16);
			Begin(p, pm);
			Flick(p, pm, 2, 7, 2, 8);
			// After a move: the lives are shown; yes is a failure: a life goes, then "retry?".
			Do(p, "press setting_menu_setup", "press give_upset 0");
			Assert.True(((GameObject)Get(pm, "life_point")).activeSelf);
			Do(p, "press give_upset 1");
			Until(p, () => State(pm) == 20 && (int)Get(pm, "gameover_settime") > 160, 600);
			Assert.Contains("time_stamp.php uuid=", Log(p));
			Assert.Equal(4, menu.player_life);
			Assert.Contains("sabText: active text=\"再挑戦しますか？\"", Host.Show("continue_bar/sabText"));
			Assert.DoesNotContain("exception", Log(p));
		}
	}
}
