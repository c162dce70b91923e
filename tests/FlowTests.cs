// The puzzle's flow around the board, played from the home screen into stages 13..18 (Resources/CSV/stage_data rows,
// CSV/world/stage13..18*): the start of play, goals and rounds, the skill, the hammer, the clear, the game over, the
// settings and giving up, and the way back to the menu; the server stand-in answers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class FlowTests
{
	// The engine's Random seed the stages are entered with (Play.Enter): the board's fall is the same each run.
	const int Seed = 7;

	// What the game and the server printed so far (read under the console's lock: the server writes from its thread).
	// Frames until the round-clear banner is down and the enemy still (state 12 takes a tap then).
	static void Banner(Play p, puzzle_main pm)
	{
		p.Until(() => ((GameObject)Get(pm, "clear_bar")).transform.localPosition.y <= 0 && !(bool)Get(pm, "enemy_action"));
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
		puzzle_main pm = p.Begin(p.Enter(18, Seed, arrange));
		p.Flick(pm, 5, 1, 5, 0);
		Assert.Equal(20, State(pm));
		p.Until(() => (int)Get(pm, "gameover_setnum") == 6);
		Assert.Equal(6, (int)Get(pm, "gameover_setnum"));
		return pm;
	}

	// Frames until play is idle (2); the states passed.
	static List<int> ToIdle(Play p, puzzle_main pm)
	{
		List<int> seen = new List<int>();
		p.Until(() => { if (seen.Count == 0 || seen.Last() != State(pm)) seen.Add(State(pm)); return State(pm) == 2; });
		return seen;
	}

	// The server stand-in's record of the one player.
	static object ServerPlayer(Play p)
	{
		object players = Get(p.server, "players");
		return players.GetType().GetProperty("Item").GetValue(players, new object[] { start.gameids });
	}

	[Fact]
	public void StartOfPlayShowsTheGoalsTurnsItemsIntoSpecialsAndTellsTheServer()
	{
		using (Play p = new Play())
		{
			puzzle_main pm = p.Enter(13, Seed, null, 1);
			string run = p.log.ToString();
			Assert.Contains("item.php uuid=" + start.gameids + "&setPlayerItem=1&item_setcheck1=1&item_setcheck2=0&item_setcheck3=0", run);
			Assert.Contains("life_check.php uuid=", run);
			// The server took the item and counted the lives: the menu's lists follow its replies.
			Assert.Equal(2, menu.player_itemList[1]);
			Assert.Equal(5, menu.player_life);
			Assert.Equal("3", ((Text[])Get(pm, "target_text"))[0].text);
			Assert.DoesNotContain("game_start_life.php", run);

			// The tap: READY GO, the item turns a panel into its special (item 1 → 4), then play.
			p.Run("tap 540 960");
			List<int> intro = ToIdle(p, pm);
			Assert.Contains(313, intro);
			int[] unique = (int[])Get(pm, "unique_panel");
			int[,] d = (int[,])Get(pm, "panelToDrawable");
			Assert.Equal(1, Enumerable.Range(0, 81).Count(i => unique[d[i % 9, i / 9]] == 4));

			// The first turn tells the server a life is in play (the special sits on (3,0): the line of 2s on the top row).
			List<int> states = p.Flick(pm, 2, 7, 2, 8);
			Assert.True(p.log.ToString().Contains("game_start_life.php uuid="), "states " + string.Join(" ", states));
			Assert.DoesNotContain("exception", p.log.ToString());
		}
	}

	[Fact]
	public void ColourGoalCountsDownAndARoundClearedTapsOnToTheNextRound()
	{
		using (Play p = new Play())
		{
			// Stage 13: two rounds, each "clear three 4s"; both boards hold one line of 4s.
			puzzle_main pm = p.Begin(p.Enter(13, Seed));
			Text goal = ((Text[])Get(pm, "target_text"))[0];
			Assert.Equal("3", goal.text);
			Assert.Equal(2, (int)Get(pm, "enemy_count"));
			List<int> states = p.Flick(pm, 5, 1, 5, 0);
			Assert.Equal("OK", goal.text);
			Assert.True(State(pm) == 12, "states " + string.Join(" ", states));
			Assert.Equal(1, (int)Get(pm, "raund_clear_num"));
			// The banner is down: the tap slides the board out, round 2's board comes in with its own goal, READY GO, play.
			Banner(p, pm);
			p.Run("tap 540 960");
			List<int> next = ToIdle(p, pm);
			Assert.Equal(new[] { 14, 15, 16, 2 }, next.Where(s => s != 12).Distinct().ToArray());
			Assert.Equal("3", goal.text);
			// The next enemy came on (its entry animation, 202).
			Assert.Equal(1, (int)Get(pm, "enemy_count"));
			p.Flick(pm, 5, 1, 5, 0);
			Assert.Equal("OK", goal.text);
			// The last round: the tap goes on to the clear.
			Assert.Equal(12, State(pm));
			Banner(p, pm);
			p.Run("tap 540 960", "wait 2");
			Assert.Equal(13, State(pm));
			Assert.DoesNotContain("exception", p.log.ToString());
		}
	}

	[Fact]
	public void BackPanelAndObstacleGoalsCountDown()
	{
		using (Play p = new Play())
		{
			// Stage 14: paint the two unpainted cells (4,0) (5,0) (every other cell is painted), and break the one
			// statue at (4,1) over the line of 4s.
			puzzle_main pm = p.Begin(p.Enter(14, Seed));
			Text[] goals = (Text[])Get(pm, "target_text");
			Assert.Equal("2", goals[0].text);
			Assert.Equal("1", goals[1].text);
			List<int> states = p.Flick(pm, 5, 1, 5, 0);
			p.Until(() => goals[0].text == "OK", 200);
			Assert.True(goals[0].text == "OK" && goals[1].text == "OK", goals[0].text + " " + goals[1].text + " states " + string.Join(" ", states));
			Assert.Equal(12, State(pm));
			Assert.DoesNotContain("exception", p.log.ToString());
		}
	}

	[Fact]
	public void RainbowGoalCountsWhenTheRainbowReachesItsPocket()
	{
		using (Play p = new Play())
		{
			// Stage 15: the rainbow at (4,1) falls into the pocket at (4,0) when the line of 4s goes, and is taken.
			puzzle_main pm = p.Begin(p.Enter(15, Seed));
			Text goal = ((Text[])Get(pm, "target_text"))[0];
			Assert.Equal("1", goal.text);
			List<int> states = p.Flick(pm, 5, 1, 5, 0);
			Assert.True(goal.text == "OK", goal.text + " states " + string.Join(" ", states));
			Assert.Equal(12, State(pm));
			Assert.DoesNotContain("exception", p.log.ToString());
		}
	}

	[Fact]
	public void FullGaugeAsksAndTheSkillFiresOnTheChosenCell()
	{
		using (Play p = new Play())
		{
			// The leader (colour 2) has its gauge 3 short of full from earlier plays; stage 16's top row makes a line of 2s.
			puzzle_main pm = p.Begin(p.Enter(16, Seed, () => Leader(2, "" + (int.Parse(menu.chara_database_status[0].Split(',')[1]) - 3))));
			GameObject gauge = (GameObject)Get(pm, "skill_gage");
			GameObject check = (GameObject)Get(pm, "skill_check");
			p.Flick(pm, 2, 7, 2, 8);
			int full = (int)Get(pm, "database_charaRN");
			p.Until(() => (int)Get(pm, "chara_requirement") == full, 200);
			Assert.Equal(full, (int)Get(pm, "chara_requirement"));

			// No: the question closes, play goes on with the gauge full.
			p.Run("tap " + Over(gauge), "wait 2");
			Assert.Equal(120, State(pm));
			Assert.True(check.activeSelf);
			p.Run("press skill_select 2", "wait 2");
			Assert.Equal(2, State(pm));
			Assert.False(check.activeSelf);
			Assert.Equal(full, (int)Get(pm, "chara_requirement"));

			// Yes: choose a cell, OK: the cut-in, the blast around the cell, the gauge empties, play.
			p.Run("tap " + Over(gauge), "wait 2", "press skill_select 1", "wait 3");
			Assert.Equal(122, State(pm));
			int[,] d = (int[,])Get(pm, "panelToDrawable");
			int before = d[4, 4];
			p.Run("tap " + At(4, 4), "wait 2");
			Assert.True(((GameObject)Get(pm, "skill_ok")).activeSelf);
			p.Run("press skill_ok_set");
			List<int> seen = ToIdle(p, pm);
			Assert.Equal(new[] { 126, 123, 124 }, seen.Where(s => s > 100).Distinct().ToArray());
			Assert.Equal(0, (int)Get(pm, "chara_requirement"));
			Assert.NotEqual(before, ((int[,])Get(pm, "panelToDrawable"))[4, 4]);
			Assert.DoesNotContain("exception", p.log.ToString());
		}
	}

	[Fact]
	public void HammerAsksTakesAPanelAndUsesOneFromTheServer()
	{
		using (Play p = new Play())
		{
			puzzle_main pm = p.Begin(p.Enter(16, Seed));
			int hammers = menu.player_item;
			Assert.True(hammers > 0);
			GameObject check = (GameObject)Get(pm, "Item_check");
			Text count = ((GameObject)Get(pm, "ItemShot")).transform.Find("Text").GetComponent<Text>();
			// No: back to play.
			p.Run("press item_shot_set");
			Assert.Equal(222, State(pm));
			Assert.True(check.activeSelf);
			Assert.Equal(hammers + "　→　" + (hammers - 1), check.transform.Find("item_countcheck").GetComponent<Text>().text);
			p.Run("press item_select 2");
			Assert.Equal(2, State(pm));
			Assert.False(check.activeSelf);
			// Yes, then a panel: the server takes a hammer, the hammer comes down on the panel, play goes on.
			for (int used = 1; used <= hammers; used++)
			{
				int before = ((int[,])Get(pm, "panelToDrawable"))[4, 4];
				p.Run("press item_shot_set", "press item_select 1", "tap " + At(4, 4));
				List<int> seen = ToIdle(p, pm);
				Assert.Contains(224, seen);
				Assert.Equal(hammers - used, menu.player_item);
				Assert.Equal("×" + (hammers - used), count.text);
				Assert.NotEqual(before, ((int[,])Get(pm, "panelToDrawable"))[4, 4]);
			}
			Assert.Contains("item_use.php uuid=" + start.gameids + "&item=1", p.log.ToString());
			// None left: the server says so and play goes on.
			int last = ((int[,])Get(pm, "panelToDrawable"))[4, 4];
			p.Run("press item_shot_set", "press item_select 1", "tap " + At(4, 4), "wait 5");
			Assert.Contains("-> not_item:0", p.log.ToString());
			Assert.Equal(2, State(pm));
			Assert.Equal(last, ((int[,])Get(pm, "panelToDrawable"))[4, 4]);
			Assert.DoesNotContain("exception", p.log.ToString());
		}
	}

	[Fact]
	public void ARequestLostInPlayAfterAContinueIsSentAgainFromTheNoticeAndPlayGoesOn()
	{
		using (Play p = new Play())
		{
			puzzle_main pm = GameOver(p);
			p.Run("press continue_select 1", "wait 2", "press continue_select 1");
			p.Until(() => State(pm) == 2, 400);
			GameObject notice = (GameObject)Get(pm, "correspondence");
			Assert.False(notice.activeSelf);
			int hammers = menu.player_item;
			// The server down: the hammer's item_use.php fails, the notice shows and the request waits in the queue.
			p.server.Stop();
			p.Run("press item_shot_set", "press item_select 1", "tap " + At(4, 4), "wait 5");
			Assert.True(notice.activeSelf);
			Assert.Equal(1, timeout_check._url_count);
			// The server back, the notice's button: the request goes again and its reply brings the hammer down.
			p.server.Start();
			p.Run("press url_retry");
			Assert.False(notice.activeSelf);
			Assert.Contains(224, ToIdle(p, pm));
			Assert.Equal(0, timeout_check._url_count);
			Assert.Equal(hammers - 1, menu.player_item);
			// Play goes on: the next hammer comes down too.
			p.Run("press item_shot_set", "press item_select 1", "tap " + At(4, 4));
			Assert.Contains(224, ToIdle(p, pm));
			Assert.Equal(hammers - 2, menu.player_item);
			// A server that takes the request and never answers: once the puzzle's timeout has run out the notice shows.
			p.server.Stop();
			TcpListener silent = new TcpListener(IPAddress.Loopback, p.port);
			silent.Start();
			p.Run("press item_shot_set", "press item_select 1", "tap " + At(4, 4));
			p.Until(() => notice.activeSelf, 900);
			Assert.True(notice.activeSelf);
			silent.Stop();
			p.server.Start();
			p.Run("press url_retry");
			Assert.Contains(224, ToIdle(p, pm));
			Assert.Equal(hammers - 3, menu.player_item);
		}
	}

	[Fact]
	public void AClearWhoseResultIsLostGoesOnToTheRankingOnceARetryGetsThrough()
	{
		using (Play p = new Play())
		{
			puzzle_main pm = p.Begin(p.Enter(17, Seed));
			GameObject notice = (GameObject)Get(pm, "correspondence");
			// The server down from the clearing flick on: the result (gameend_gia2.php) fails and the notice shows.
			p.server.Stop();
			p.Flick(pm, 5, 1, 5, 0);
			Banner(p, pm);
			p.Run("tap 540 960");
			p.Until(() => (int)Get(pm, "clear_setnum") == 6 && (float)Get(pm, "clear_settime") > 550, 3000);
			Assert.True(notice.activeSelf);
			// A retry while it is still down fails again and the notice is back; with the server back the next one gets through.
			p.Run("press url_retry");
			Assert.False(notice.activeSelf);
			p.Until(() => notice.activeSelf, 300);
			Assert.True(notice.activeSelf);
			p.server.Start();
			p.Run("press url_retry");
			p.Until(() => !(bool)Get(pm, "timeout_set"), 300);
			// The results' tap: the ranking is sent and shown; its end button goes home.
			p.Run("tap 540 960");
			p.Until(() => (int)Get(pm, "ranking_set_select") == 5, 300);
			Assert.True(((GameObject)Get(pm, "ranking")).activeSelf);
			p.Run("press game_endB");
			p.WaitHome();
		}
	}

	[Fact]
	public void ClearCountsTheBonusLevelsUpSendsTheResultAndTheRankingAndGoesHome()
	{
		using (Play p = new Play())
		{
			// Stage 17: one round, "clear three 4s", a special at (7,6); the leader is level 29, 5 short of level 30
			// (11020 in all).
			puzzle_main pm = p.Begin(p.Enter(17, Seed, () => { Leader(3, "29"); Leader(4, "11015"); }));
			int coins = menu.player_coin;
			p.Flick(pm, 5, 1, 5, 0);
			Assert.Equal(12, State(pm));
			Banner(p, pm);
			p.Run("tap 540 960");
			// Bonus, the leftover special goes off, the 19 flicks left turn into specials that go off too, results.
			List<int> steps = new List<int>();
			p.Until(() => { if (steps.Count == 0 || steps.Last() != (int)Get(pm, "clear_setnum")) steps.Add((int)Get(pm, "clear_setnum"));
				return (int)Get(pm, "clear_setnum") == 6 && (float)Get(pm, "clear_settime") > 550; }, 3000);
			Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, steps.Distinct().OrderBy(n => n).ToArray());
			Assert.True((float)Get(pm, "getcoin") >= 50);
			int[] unique = (int[])Get(pm, "unique_panel");
			int[,] d = (int[,])Get(pm, "panelToDrawable");
			Assert.Equal(0, Enumerable.Range(0, 81).Count(i => unique[d[i % 9, i / 9]] > 0));
			// Level 30: the second item slot opens; a level gives 50 gears.
			Assert.Equal(30, (int)Get(pm, "charaLevel"));
			Assert.True(menu.item_slot_open1);
			string run = p.log.ToString();
			string sent = run.Substring(run.IndexOf("gameend_gia2.php?t="));
			Assert.Contains("&getcoin=" + (int)((float)Get(pm, "getcoin") + (float)Get(pm, "get_gia_total")) + "&charaD=1%2C", sent);
			Assert.Contains("&stage_id=17", sent);
			Assert.Equal("" + (int)((float)Get(pm, "getcoin") + (float)Get(pm, "get_gia_total")), ((string[,])Get(pm, "backup_stetas"))[3, 1]);

			// A tap: the ranking is sent and shown; its end button leaves through the door.
			p.Run("tap 540 960");
			p.Until(() => (int)Get(pm, "ranking_set_select") == 5, 300);
			Assert.Contains("ranking.php?t=1 uuid=" + start.gameids + "&stage_id=17&score=", p.log.ToString());
			Assert.True(((GameObject)Get(pm, "ranking")).activeSelf);
			p.Run("press game_endB");
			p.Until(() => Play.Script<puzzle_main>() == null, 300);
			Assert.Equal(1, start.selectdata);
			Assert.Equal(1, start.gameout);
			Assert.Equal(17, menu.stage_clear_number);
			Assert.Equal(1, menu.new_clear);
			// Home: the coins and the leader's level come back from the server.
			menu m = p.WaitHome();
			Assert.True(menu.player_coin > coins, coins + " -> " + menu.player_coin);
			Assert.Equal(p.Post("player_data_check.php", "uuid=" + start.gameids).Split(',')[2], "" + menu.player_coin);
			Assert.StartsWith("1,", menu.chara_database_status[0]);
			Assert.Equal("30", menu.chara_database_status[0].Split(',')[3]);
			// Stage select: the second item slot opens (level 30), then the detail of the stage cleared.
			p.Run("press menu_button 1");
			p.Until(() => m.menu_switchcount == 120, 200);
			Assert.Equal(120, m.menu_switchcount);
			p.Until(() => m.menu_switchcount == 12, 300);
			Assert.False(menu.item_slot_open1);
			Assert.Equal(17, menu.stage_select_num);
			Assert.DoesNotContain("exception", p.log.ToString());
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
			p.Run("press continue_select 1", "wait 2");
			Assert.Contains("sabText: active text=\"ギアを800G消費します。\nよろしいですか？\"", Host.Show("continue_bar/sabText"));
			p.Run("press continue_select 1");
			p.Until(() => State(pm) == 2, 400);
			Assert.Contains("continue.php uuid=" + start.gameids + "&gia=800", p.log.ToString());
			Assert.Equal(2, State(pm));
			Assert.Equal(6, (int)Get(pm, "flick_count"));
			Assert.Equal("6", ((Text)Get(pm, "flick_text")).text);
			Assert.Equal(coins - 800, menu.player_coin);
			Assert.DoesNotContain("exception", p.log.ToString());
		}
		using (Play p = new Play())
		{
			// The server has fewer gears than the game shows: not_continue ends the game as a "no" does.
			puzzle_main pm = GameOver(p, () => menu.player_coin = 5000);
			Set(ServerPlayer(p), "Coins", 300);
			p.Run("press continue_select 1", "wait 2", "press continue_select 1");
			p.Until(() => (int)Get(pm, "gameover_setnum") == 8, 100);
			Assert.Contains("-> not_continue:300", p.log.ToString());
			Assert.Equal(8, (int)Get(pm, "gameover_setnum"));
			p.Until(() => (int)Get(pm, "gameover_settime") > 160, 300);
			Assert.Contains("time_stamp.php uuid=", p.log.ToString());
			Assert.Contains("sabText: active text=\"再挑戦しますか？\"", Host.Show("continue_bar/sabText"));
		}
	}

	[Fact]
	public void TooFewGearsOpenTheShopWhoseCloseGoesBackToTheQuestion()
	{
		using (Play p = new Play())
		{
			puzzle_main pm = GameOver(p, () => { menu.player_coin = 300; Set(ServerPlayer(p), "Coins", 300); });
			GameObject shop = (GameObject)Get(pm, "shop_select");
			p.Run("press continue_select 1", "wait 2");
			Assert.True(shop.activeSelf);
			p.Run("press shop_close", "wait 2", "press continue_select 2");
			Assert.False(shop.activeSelf);
			p.Until(() => (int)Get(pm, "gameover_settime") > 160, 300);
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
			p.Run("press continue_select 2");
			p.Until(() => (int)Get(pm, "gameover_settime") > 160, 300);
			Assert.Contains("time_stamp.php uuid=" + start.gameids + "&time_stamp=", p.log.ToString());
			Assert.Equal(4, menu.player_life);
			Assert.Contains("sabText: active text=\"再挑戦しますか？\"", Host.Show("continue_bar/sabText"));
			// Yes: the leader is saved, the door closes, back to the menu's stage select.
			p.Run("press continue_select 1");
			p.Until(() => Play.Script<puzzle_main>() == null, 300);
			Assert.Contains("chara_datas_save.php uuid=" + start.gameids + "&charaD=1%2C", p.log.ToString());
			Assert.Equal(1, start.selectdata);
			Assert.Equal(2, start.gameout);
			p.Run("wait 200");
			Assert.Equal(5, Play.Script<menu>().menu_switch_num);
			Assert.DoesNotContain("exception", p.log.ToString());
		}
		using (Play p = new Play())
		{
			puzzle_main pm = GameOver(p);
			p.Run("press continue_select 2");
			p.Until(() => (int)Get(pm, "gameover_settime") > 160, 300);
			// No: home, four lives left.
			p.Run("press continue_select 2");
			p.Until(() => Play.Script<puzzle_main>() == null, 300);
			Assert.Equal(1, start.gameout);
			p.WaitHome();
			Assert.Equal(4, menu.player_life);
		}
		using (Play p = new Play())
		{
			// The last life (the server has four coming back later): no retry question; the leader is saved, home.
			puzzle_main pm = GameOver(p, () => ((List<long>)Get(ServerPlayer(p), "Recover")).AddRange(new long[] { 1L << 40, 1L << 40, 1L << 40, 1L << 40 }));
			Assert.Equal(1, menu.player_life);
			p.Run("press continue_select 2");
			p.Until(() => Play.Script<puzzle_main>() == null, 400);
			Assert.Contains("chara_datas_save.php", p.log.ToString());
			Assert.Equal(1, start.gameout);
			Assert.Equal(0, menu.player_life);
		}
		using (Play p = new Play())
		{
			// Yes to "retry?" when the lives ran out meanwhile: the code's own no-life path (save, home).
			puzzle_main pm = GameOver(p);
			p.Run("press continue_select 2");
			p.Until(() => (int)Get(pm, "gameover_settime") > 160, 300);
			menu.player_life = 0;
			p.Run("press continue_select 1", "wait 2");
			p.Until(() => Play.Script<puzzle_main>() == null, 400);
			Assert.Contains("chara_datas_save.php", p.log.ToString());
			Assert.Equal(1, start.gameout);
			Assert.DoesNotContain("exception", p.log.ToString());
		}
	}

	[Fact]
	public void AnItemUsedUpIsNotPutBackInItsSlotOnRetryAndOneLeftStays()
	{
		using (Play p = new Play())
		{
			// Item 1 in slot 1, the server holding the last one, and item 2 in slot 2: item.php answers item_save:1,0@2,…
			// A move, a give-up, retry.
			puzzle_main pm = p.Enter(16, Seed, () => { ((int[])Get(ServerPlayer(p), "Items"))[1] = 1; menu.item_setcheck[2] = 2; }, 1);
			Assert.Contains("-> item_save:1,0@2,", p.log.ToString());
			p.Run("tap 540 960");
			ToIdle(p, pm);
			p.Flick(pm, 2, 7, 2, 8);
			p.Run("press setting_menu_setup", "press give_upset 0", "press give_upset 1");
			p.Until(() => State(pm) == 20 && (int)Get(pm, "gameover_settime") > 160, 600);
			p.Run("press continue_select 1");
			p.Until(() => Play.Script<puzzle_main>() == null, 300);
			p.Run("wait 200");
			Assert.Equal(5, Play.Script<menu>().menu_switch_num);
			Assert.Equal(0, menu.item_setcheck[1]);
			Assert.Equal(2, menu.item_setcheck[2]);
		}
	}

	[Fact]
	public void SettingsSwitchMusicAndSoundOff()
	{
		using (Play p = new Play())
		{
			puzzle_main pm = p.Begin(p.Enter(16, Seed));
			GameObject settings = (GameObject)Get(pm, "setting_menu");
			AudioSource bgm = (AudioSource)Get(pm, "AudioSource");
			Assert.True(bgm.volume > 0);
			p.Run("press setting_menu_setup");
			Assert.Equal(23, State(pm));
			Assert.True(settings.activeSelf);
			// Music off: it fades out; sound off.
			p.Run("press environmental_change 1", "wait 40", "press environmental_change 2");
			Assert.False(menu.player_bgm);
			Assert.False(menu.player_se);
			Assert.Equal(0f, bgm.volume);
			p.Run("press setting_menu_setup");
			Assert.Equal(2, State(pm));
			Assert.False(settings.activeSelf);
			// A turn makes no sound now.
			int sounds = EngineHost.OneShots.Count;
			p.Flick(pm, 2, 7, 2, 8);
			Assert.Equal(sounds, EngineHost.OneShots.Count);
			// Music on again.
			p.Run("press setting_menu_setup", "press environmental_change 1", "press setting_menu_setup");
			Assert.True(menu.player_bgm);
			Assert.Equal(1f, bgm.volume);
			Assert.DoesNotContain("exception", p.log.ToString());
		}
	}

	[Fact]
	public void GivingUpBeforeTheFirstMoveCostsNoLifeAfterItCountsAsAFailure()
	{
		using (Play p = new Play())
		{
			puzzle_main pm = p.Begin(p.Enter(16, Seed));
			p.Run("press setting_menu_setup", "press give_upset 0");
			Assert.Contains("give_up_checkt: active text=\"ギブアップしますか？\"", Host.Show("setting_menu/give_up_checkt"));
			p.Run("press give_upset 1");
			p.Until(() => Play.Script<puzzle_main>() == null, 300);
			Assert.Contains("chara_datas_save.php uuid=", p.log.ToString());
			Assert.DoesNotContain("time_stamp.php", p.log.ToString());
			Assert.Equal(1, start.gameout);
			p.WaitHome();
			Assert.Equal(5, menu.player_life);
		}
		using (Play p = new Play())
		{
			puzzle_main pm = p.Begin(p.Enter(16, Seed));
			p.Flick(pm, 2, 7, 2, 8);
			// After a move: the lives are shown; yes is a failure: a life goes, then "retry?".
			p.Run("press setting_menu_setup", "press give_upset 0");
			Assert.True(((GameObject)Get(pm, "life_point")).activeSelf);
			p.Run("press give_upset 1");
			p.Until(() => State(pm) == 20 && (int)Get(pm, "gameover_settime") > 160, 600);
			Assert.Contains("time_stamp.php uuid=", p.log.ToString());
			Assert.Equal(4, menu.player_life);
			Assert.Contains("sabText: active text=\"再挑戦しますか？\"", Host.Show("continue_bar/sabText"));
			Assert.DoesNotContain("exception", p.log.ToString());
		}
	}
}
