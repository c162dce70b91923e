// The puzzle scene on a small stage written here: entered from the menu's home as the menu enters it, the intro
// tapped through, one flick fed through Input that makes a line of three; then the line is gone, the panels above
// fell into place, new ones came in and one flick was used.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class PuzzleTests
{
	const int N = 9;

	// Colours (1-5) by cell, x left to right, y bottom up. No two neighbours share a colour except the pairs the
	// lines need: (3,0) (4,0) are 4, (5,1) is 4 over (5,0) 1; flicking (5,1) down makes 4 4 4 on the bottom row.
	static int[,] Board()
	{
		int[,] c = new int[N, N];
		for (int x = 0; x < N; x++)
			for (int y = 0; y < N; y++)
				c[x, y] = (x + 2 * y) % 5 + 1;
		c[4, 0] = 4;
		c[5, 0] = 1;
		c[5, 1] = 4;
		// A move left for after it (flicking (2,7) up makes 2 2 2 on the top row), so no reshuffle is needed.
		c[1, 8] = 2;
		return c;
	}

	// A 9x9 grid as the stage files hold it: top row first, comma cells.
	static string Grid(Func<int, int, int> cell)
	{
		return string.Join("\n", Enumerable.Range(0, N).Select(r => string.Join(",", Enumerable.Range(0, N).Select(x => "" + cell(x, N - 1 - r)))));
	}

	static void SetStage()
	{
		int[,] c = Board();
		// id, -, shown number, flicks, goal 1 colour (kind 4, 30 of them), goal 2, goal 3, rounds, -, -, round counts,
		// -, -, colours 1-5 on, background, enemy.
		menu.stage_data = "1,,1,20,1,4@30,0,,0,,1,,,,,,1@1@1@1@1@0,x@1,1";
		menu.stage_panel_setting[0] = Grid((x, y) => c[x, y]);
		menu.stage_setdata[0] = Grid((x, y) => 0);
		menu.stage_panel_cover[0] = Grid((x, y) => 0);
		menu.stage_backP_data[0] = Grid((x, y) => 0);
		// Every cell falls (4 = down); new panels enter at the top of each column (row 0 of the file, column x).
		menu.stage_movedata[0] = Grid((x, y) => 4);
		menu.stage_adddata[0] = string.Join("\n", Enumerable.Range(0, N).Select(x => "1,0," + x));
		menu.stage_warp_set[0] = string.Empty;
		menu.stage_takara_set[0] = string.Empty;
		menu.stage_item_pocket[0] = Grid((x, y) => 0);
	}

	// States seen, the board (id:colour, top row first) and the exceptions printed, for a failure's message.
	static string Why(Play p, puzzle_main pm, List<int> states)
	{
		int[,] d = (int[,])Get(pm, "panelToDrawable");
		int[,] c = (int[,])Get(pm, "panelToColor");
		string s = "";
		for (int y = N - 1; y >= 0; y--)
		{
			for (int x = 0; x < N; x++) s += d[x, y] + ":" + c[x, y] + " ";
			s += "\n";
		}
		return "states " + string.Join(" ", states) + "\n" + s + string.Join("\n", p.log.ToString().Split('\n').Where(l => l.Contains("exception")));
	}

	[Fact]
	public void FlickMakesALineOfThree()
	{
		using (Play p = new Play())
		{
			p.ToHome();
			// The same fall of new colours each run.
			typeof(UnityEngine.Random).GetField("rng", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new System.Random(7));
			SetStage();
			// What the menu sets on its way out to the stage (menu.StageMapTouch.cs stage select, menu.StageSelectTransitions.cs case 13).
			menu.stage_select_num = 1;
			menu.assetBundleBack = AssetBundle.LoadFromFile(Application.persistentDataPath + "/backs_001");
			start.selectdata = 2;
			UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("setup_manager");
			p.Run("wait 2");
			puzzle_main pm = Play.Script<puzzle_main>();
			Assert.NotNull(pm);

			List<int> states = new List<int>();
			Action<int> frames = n =>
			{
				for (int i = 0; i < n; i++)
				{
					p.Run("wait 1");
					if (states.Count == 0 || states[states.Count - 1] != State(pm)) states.Add(State(pm));
				}
			};

			// Intro: the door opens (0), the goal window slides in and waits for a tap (1).
			for (int i = 0; i < 100 && !(State(pm) == 1 && (int)Get(pm, "start_sesson") == 3 && !(bool)Get(pm, "enemy_action") && !(bool)Get(pm, "player_chara_anime")); i++) frames(5);
			Assert.Equal(3, (int)Get(pm, "start_sesson"));
			p.Run("tap 540 960");
			// READY GO, then idle (2).
			for (int i = 0; i < 100 && State(pm) != 2; i++) frames(5);
			Assert.True(State(pm) == 2, Why(p, pm, states));

			int[,] ids = (int[,])((int[,])Get(pm, "panelToDrawable")).Clone();
			int[,] colours = (int[,])Get(pm, "panelToColor");
			int[,] want = Board();
			for (int x = 0; x < N; x++)
				for (int y = 0; y < N; y++)
					Assert.Equal(want[x, y], colours[x, y]);
			int flicks = (int)Get(pm, "flick_count");
			Assert.Equal(20, flicks);
			Text goal = ((Text[])Get(pm, "target_text"))[0];
			Assert.Equal("30", goal.text);
			GameObject[] panels = (GameObject[])Get(pm, "_instance");

			// Flick (5,1) down onto (5,0).
			p.Run("drag " + At(5, 1) + " " + At(5, 0));
			for (int i = 0; i < 200 && (State(pm) != 2 || i < 2); i++) frames(1);
			Assert.True(State(pm) == 2, Why(p, pm, states));
			Assert.Contains(3, states);
			Assert.Contains(4, states);
			Assert.Contains(11, states);

			int[,] now = (int[,])Get(pm, "panelToDrawable");
			float[] pos = (float[])Get(pm, "setPanelPos");
			// The line's panels left their cells (a deleted panel may come back as a new one at the top).
			Assert.NotEqual(ids[3, 0], now[3, 0]);
			Assert.NotEqual(ids[4, 0], now[4, 0]);
			Assert.NotEqual(ids[5, 1], now[5, 0]);
			// Each of columns 3-5 fell one cell: the panel that was at y+1 is at y (column 5 under the swap: the panel
			// swapped up to (5,1) fell back to (5,0)), and sits there on screen.
			for (int x = 3; x <= 5; x++)
				for (int y = 0; y < N - 1; y++)
				{
					int from = (x == 5 && y == 0) ? ids[5, 0] : ids[x, y + 1];
					Assert.Equal(from, now[x, y]);
					Assert.Equal(pos[x], panels[from].transform.localPosition.x, 1);
					Assert.Equal(pos[y], panels[from].transform.localPosition.y, 1);
				}
			// The other columns did not move; new panels came in at the top of columns 3-5.
			for (int x = 0; x < N; x++)
				for (int y = 0; y < N; y++)
					if (x < 3 || x > 5) Assert.Equal(ids[x, y], now[x, y]);
			for (int x = 3; x <= 5; x++)
			{
				Assert.True(now[x, N - 1] > 0);
				Assert.InRange(colours[x, N - 1], 1, 5);
				Assert.True(panels[now[x, N - 1]].activeSelf);
				Assert.Same(Get(pm, "sp_image" + colours[x, N - 1]), panels[now[x, N - 1]].transform.Find("Image").GetComponent<SpriteRenderer>().sprite);
			}
			// They are the three deleted panels, put back in play (the panel pool).
			Assert.Equal(new[] { ids[3, 0], ids[4, 0], ids[5, 1] }.OrderBy(i => i), new[] { now[3, N - 1], now[4, N - 1], now[5, N - 1] }.OrderBy(i => i));
			// Three of the goal's colour were cleared.
			Assert.Equal("27", goal.text);
			Assert.Equal(flicks - 1, (int)Get(pm, "flick_count"));
			Assert.Equal("" + (flicks - 1), ((Text)Get(pm, "flick_text")).text);
			Assert.DoesNotContain("exception", p.log.ToString());
		}
	}
}
