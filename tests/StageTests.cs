// Stage select, the stage detail with its item slots, and the stage start into the puzzle, played from the home
// screen with the shipped stages (Resources/CSV/stage_data, CSV/world/stage*) and the server stand-in.
using System;
using UnityEngine;
using Xunit;

public class StageTests
{
	// Home, then the stage select screen (it opens on the detail of the cleared stage).
	static menu StageSelect(Play p)
	{
		menu m = p.ToHome();
		p.Run("press menu_button 1", "wait 150");
		Assert.Equal(5, m.menu_switch_num);
		Assert.Equal(12, m.menu_switchcount);
		return m;
	}

	// Plate n of the map: plates sit three to a row, from near the bottom of the screen upwards.
	public static string Plate(int n) { return "tap " + (216 + 324 * ((n - 1) % 3)) + " " + (288 + 192 * ((n - 1) / 3)); }

	[Fact]
	public void StageSelectShowsTheShippedStagesAndGoesBackHome()
	{
		using (Play p = new Play())
		{
			menu m = StageSelect(p);
			int shipped = System.IO.File.ReadAllLines("../../../../Resources/CSV/stage_data.csv").Length;
			string shown = p.Run("show stage_back_img/stage_plateM1", "show stage_back_img/stage_plateM2", "show stage_back_img/stage_plateM3",
				"show stage_back_img/stage_plateM" + shipped, "show stage_back_img/stage_plateM" + (shipped + 1), "show stage_select_menu/clear/stage_name/num_1", "show stage_select_menu/coming_soon");
			Assert.Contains("stage_plateM1: active text=\"STAGE1\"", shown);
			Assert.Contains("stage_plateM2: active text=\"STAGE2\"", shown);
			Assert.Contains("stage_plateM3: active text=\"STAGE3\"", shown);
			Assert.Contains("stage_plateM" + shipped + ": active text=\"STAGE" + shipped + "\"", shown);
			Assert.Contains("stage_plateM" + (shipped + 1) + ": not found", shown);
			Assert.Contains("num_1: active image=stage_n_1.png", shown);
			// The number sits in the middle of its digit cell: half of sabunn/94*65, where its y is -sabunn*0.15.
			Transform digit = EngineHost.Find("stage_select_menu/clear/stage_name/num_1").transform;
			Assert.Equal(-digit.localPosition.y / 0.15f / 94 * 65 / 2, digit.localPosition.x, 1);
			Assert.Contains("coming_soon: inactive", shown);
			// The world button leaves the screen working.
			p.Run("press world_button 1", "wait 5");
			Assert.Equal(12, m.menu_switchcount);
			p.Run("press menu_button 6", "wait 80");
			Assert.Equal(4, m.menu_switch_num);
			Assert.Equal(1, m.menu_switchcount);
		}
	}

	[Fact]
	public void PlateOpensItsStageAndItemsComeFromTheServerList()
	{
		using (Play p = new Play())
		{
			StageSelect(p);
			Assert.Equal(new[] { 0, 3, 3, 3, 3, 3 }, new ArraySegment<int>(menu.player_itemList, 0, 6));
			string shown = p.Run(Plate(2), "wait 5", "show stage_select_menu/clear/stage_name/num_1", "show stage_select_menu/clear/target_1");
			Assert.Equal(2, menu.stage_select_num);
			Assert.Contains("num_1: active image=stage_n_2.png", shown);
			Assert.Contains("target_1: active image=game_start_panel_002.png", shown);
			// Slot 1: item 1 picked, then removed again.
			Assert.Contains("item_box: active", p.Run("press itemsetBox 1", "show stage_select_menu/item_box"));
			p.Run("press itemsetCheckBox 1");
			Assert.Equal(1, menu.item_setcheck[1]);
			Assert.Equal(2, menu.player_itemList[1]);
			p.Run("press itemsetBox 1", "press itemsetCheckBox 6");
			Assert.Equal(0, menu.item_setcheck[1]);
			Assert.Equal(3, menu.player_itemList[1]);
			// Slot 2 opens at level 30; the leader is level 1.
			Assert.Contains("item_box: inactive", p.Run("press itemsetBox 2", "show stage_select_menu/item_box"));
			// A plate past the next stage opens nothing.
			p.Run(Plate(3), "wait 5");
			Assert.Equal(2, menu.stage_select_num);
		}
	}

	[Fact]
	public void StageStartLoadsTheStageAndStartsThePuzzle()
	{
		using (Play p = new Play())
		{
			StageSelect(p);
			string run = p.Run(Plate(2), "wait 5", "press itemsetBox 1", "press itemsetCheckBox 1", "press menu_button 5", "wait 200",
				"show stage_numbers/num_1", "show flick_text");
			Assert.Contains("game_start_check.php?t=", run);
			Assert.Contains("-> game_start:5", run);
			Assert.Equal(2, start.selectdata);
			Assert.StartsWith("2,0,2,25,", menu.stage_data);
			Assert.StartsWith("4,4,4,4,4,4,4,4,4\n", menu.stage_movedata[0]);
			Assert.NotNull(Play.Script<puzzle_main>());
			Assert.Contains("item_setcheck1=1", run);
			Assert.Contains("num_1: active image=stage_n_2.png", run);
			Assert.Contains("flick_text: active text=\"25\"", run);
			Assert.DoesNotContain("exception", run);
		}
	}

	[Fact]
	public void StageStartWithNoLifeOpensTheLifePanel()
	{
		using (Play p = new Play())
		{
			menu m = StageSelect(p);
			menu.player_life = 0;
			string run = p.Run("press menu_button 5", "wait 60", "show life_recovery");
			Assert.Equal(55, m.menu_switch_num);
			Assert.Contains("life_recovery: active", run);
			Assert.DoesNotContain("game_start_check", run);
			Assert.Equal(1, start.selectdata);
		}
	}
	// What the puzzle does on leaving (puzzle_main.StageClear.cs on a clear, puzzle_main.GameOver.cs on a retry).
	static void LeavePuzzle(Play p, bool clear)
	{
		start.selectdata = 1;
		start.gameout = clear ? 1 : 2;
		if (clear && menu.stage_select_num == menu.stage_clear_number + 1)
		{
			menu.new_clear = 1;
			menu.stage_clear_number += 1;
		}
		UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("setup_manager");
		p.Run("wait 100");
	}

	[Fact]
	public void BackFromThePuzzleShowsTheNewProgress()
	{
		using (Play p = new Play())
		{
			StageSelect(p);
			p.Run(Plate(2), "wait 5");
			// Stage 2 cleared: home, and stage select opens on stage 2 with plate 3 now open.
			LeavePuzzle(p, true);
			menu m = Play.Script<menu>();
			Assert.Equal(4, m.menu_switch_num);
			string shown = p.Run("press menu_button 1", "wait 150", "show stage_select_menu/clear/stage_name/num_1");
			Assert.Contains("num_1: active image=stage_n_2.png", shown);
			Assert.Contains("num_1: active image=stage_n_3.png", p.Run(Plate(3), "wait 5", "show stage_select_menu/clear/stage_name/num_1"));
			Assert.Equal(3, menu.stage_select_num);
			// Stage 3 failed, retry: straight back on stage select, and its back button goes home.
			LeavePuzzle(p, false);
			m = Play.Script<menu>();
			Assert.Equal(5, m.menu_switch_num);
			Assert.Equal(12, m.menu_switchcount);
			Assert.Contains("stage_select_menu: active", p.Run("show stage_select_menu"));
			Assert.Contains("num_1: active image=stage_n_3.png", p.Run("show stage_select_menu/clear/stage_name/num_1"));
			p.Run("press menu_button 6", "wait 80");
			Assert.Equal(4, m.menu_switch_num);
		}
	}
}
