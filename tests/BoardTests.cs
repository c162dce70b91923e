// The board's rules on small shipped stages (Resources/CSV/stage_data.csv rows 4-12, CSV/world/stage{4..12}*),
// each entered from the home screen through stage select as a player enters it, then played with flicks.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class BoardTests
{
	const int N = 9;
	// The cells a flick's resolution emptied (seen as it starts the fall), top row first: x emptied, . not.
	static string Cleared;

	static string Empty(puzzle_main pm)
	{
		int[,] d = (int[,])Get(pm, "panelToDrawable");
		int[,] c = (int[,])Get(pm, "panelToColor");
		int[,] ob = (int[,])Get(pm, "obstacle_panel");
		int[] u = (int[])Get(pm, "unique_panel");
		string s = "";
		for (int y = N - 1; y >= 0; y--)
		{
			for (int x = 0; x < N; x++) s += (ob[x, y] == 0 && c[x, y] == 0 && (d[x, y] == 0 || u[d[x, y]] == 0)) ? "x" : ".";
			s += "\n";
		}
		return s;
	}

	// A flick (Play.Flick); Cleared is taken as the fall starts (30).
	static List<int> Flick(Play p, puzzle_main pm, int ax, int ay, int bx, int by)
	{
		Cleared = null;
		return p.Flick(pm, ax, ay, bx, by, s => { if (Cleared == null && s == 30) Cleared = Empty(pm); });
	}

	// The colours, top row first.
	static string Board(puzzle_main pm)
	{
		int[,] c = (int[,])Get(pm, "panelToColor");
		string s = "";
		for (int y = N - 1; y >= 0; y--)
		{
			for (int x = 0; x < N; x++) s += c[x, y] + " ";
			s += "\n";
		}
		return s;
	}

	static int[,] Ints(puzzle_main pm, string name) { return (int[,])Get(pm, name); }

	[Fact]
	public void StageSetupFollowsTheStageData()
	{
		using (Play p = new Play())
		{
			puzzle_main pm = p.Begin(p.Enter(4, 1));
			int[,] ob = Ints(pm, "obstacle_panel"), st = Ints(pm, "obstacle_strength"), c = Ints(pm, "panelToColor"), d = Ints(pm, "panelToDrawable");
			// Stage 4: 15 flicks; goals: 2 stones, the back panels, 1 lava.
			Assert.Equal(15, (int)Get(pm, "flick_count"));
			Assert.Equal("15", ((Text)Get(pm, "flick_text")).text);
			Text[] goals = (Text[])Get(pm, "target_text");
			Assert.Equal("2", goals[0].text);
			Assert.Equal("75", goals[1].text);
			Assert.Equal("1", goals[2].text);
			// Holes (stage4.txt -1) at the bottom corners: no panel shown.
			GameObject[] panels = (GameObject[])Get(pm, "_instance");
			Assert.Equal(1, ob[0, 0]);
			Assert.Equal(1, ob[8, 0]);
			Assert.False(panels[d[0, 0]].activeSelf);
			// Lava (panels 11), a stock block (19), gem blocks (22, 23: strength 1, 2), stones (cover 12, 20: strength 2,
			// 1), a padlock (cover 15) and its key (panels 16).
			Assert.Equal(3, ob[0, 3]);
			Assert.Equal(9, ob[4, 8]);
			Assert.Equal(10, ob[8, 5]); Assert.Equal(1, st[8, 5]);
			Assert.Equal(10, ob[8, 6]); Assert.Equal(2, st[8, 6]);
			Assert.Equal(4, ob[2, 2]); Assert.Equal(2, st[2, 2]);
			Assert.Equal(4, ob[3, 2]); Assert.Equal(1, st[3, 2]);
			Assert.Equal(6, ob[6, 1]);
			Assert.Equal(7, ob[0, 6]);
			// Background 2 and enemy 2 (fields 17, 18).
			Assert.Equal(2, (int)Get(pm, "stage_settype"));
			Assert.Equal(2, ((int[])Get(pm, "enemy_type"))[0]);
			// Back panels (_set 18 and 50) and the treasure (column 2, row 1: gear ×100).
			Assert.Equal(2, Ints(pm, "painting_panel")[2, 4]);
			Assert.Equal(2, Ints(pm, "painting_panel_out")[4, 5]);
			Assert.Equal(61, c[1, 8]);
			// Everything else plain colours, and no line of 3 or 2x2 square stands.
			int plain = 0;
			for (int x = 0; x < N; x++)
				for (int y = 0; y < N; y++)
				{
					if (ob[x, y] != 0 || c[x, y] > 5) continue;
					plain++;
					Assert.InRange(c[x, y], 1, 5);
					if (x + 2 < N) Assert.False(c[x, y] == c[x + 1, y] && c[x, y] == c[x + 2, y], Board(pm));
					if (y + 2 < N) Assert.False(c[x, y] == c[x, y + 1] && c[x, y] == c[x, y + 2], Board(pm));
					if (x + 1 < N && y + 1 < N) Assert.False(c[x, y] == c[x + 1, y] && c[x, y] == c[x, y + 1] && c[x, y] == c[x + 1, y + 1], Board(pm));
				}
			Assert.Equal(81 - 11, plain);
			Assert.DoesNotContain("exception", p.log.ToString());
		}
	}

	[Fact]
	public void AStageSwitchingNoColourOnGetsAllSixPanels()
	{
		using (Play p = new Play())
		{
			// Stage 4 with field 16 switching none of the six rarity panels on: the board still deals colours 1 to 5.
			puzzle_main pm = p.Enter(4, 1, () =>
			{
				string[] rows = (string[])Get(Script<menu>(), "set_stage_data"), f = rows[4].Split(',');
				f[16] = "0@0@0@0@0@0";
				rows[4] = string.Join(",", f);
			});
			int[,] ob = Ints(pm, "obstacle_panel"), c = Ints(pm, "panelToColor");
			Assert.Equal(5, Enumerable.Range(0, N * N).Where(i => ob[i % N, i / N] == 0 && c[i % N, i / N] <= 5).Select(i => c[i % N, i / N]).Distinct().Count());
			Assert.Same(Get(pm, "sp_set_image1"), Get(pm, "sp_image1"));
		}
	}

	static int Score(puzzle_main pm) { return (int)(float)Get(pm, "score_count"); }

	// The score digits on screen (set_score/num_1.. lowest digit first), as a number.
	static int ScoreShown(puzzle_main pm)
	{
		Transform t = ((GameObject)Get(pm, "set_score")).transform;
		Sprite[] nums = (Sprite[])Get(pm, "num_images");
		int v = 0;
		for (int i = 6; i >= 1; i--)
		{
			GameObject g = t.Find("num_" + i).gameObject;
			if (g.activeSelf) v = v * 10 + Array.IndexOf(nums, g.GetComponent<Image>().sprite);
		}
		return v;
	}

	[Fact]
	public void FlickMatchesScoresAndFalls()
	{
		using (Play p = new Play())
		{
			puzzle_main pm = p.Begin(p.Enter(5, 2));
			int[,] c = Ints(pm, "panelToColor");
			string start = Board(pm);
			// A swap that makes nothing goes back and costs nothing.
			List<int> states = Flick(p, pm, 8, 8, 7, 8);
			Assert.Equal(new[] { 3, 2 }, states.ToArray());
			Assert.Equal(start, Board(pm));
			Assert.Equal(20, (int)Get(pm, "flick_count"));
			// 4 4 4 on the bottom row: 60 × 1. The panels above fall, and row 1 becomes 4 4 4: the chain starts, 60 × 1;
			// with this seed a new panel makes one more line at the top: 60 × 2.
			states = Flick(p, pm, 5, 1, 5, 0);
			Assert.Equal(new[] { 3, 5, 30, 4, 11, 2 }, states.ToArray());
			Assert.Equal(19, (int)Get(pm, "flick_count"));
			Assert.Equal("19", ((Text)Get(pm, "flick_text")).text);
			Assert.Equal(240, Score(pm));
			Assert.Equal(240, ScoreShown(pm));
			// Rows 0 and 1 after the fall: the two lines gone, what stood above them fell.
			Assert.Equal(new[] { 1, 2, 3, 1, 2, 1, 2, 3, 4 }, Enumerable.Range(0, N).Select(x => c[x, 0]).ToArray());
			Assert.Equal(new[] { 3, 4, 5, 3, 1, 2, 1, 5, 1 }, Enumerable.Range(0, N).Select(x => c[x, 1]).ToArray());
			// A 2x2 square (top left, colour 3): 4 panels, 120 × 1; it leaves a special 1 that falls to (1,6).
			states = Flick(p, pm, 2, 7, 1, 7);
			Assert.Equal(18, (int)Get(pm, "flick_count"));
			Assert.Equal(360, Score(pm));
			Assert.Equal(360, ScoreShown(pm));
			Assert.Equal(1, ((int[])Get(pm, "unique_panel"))[Ints(pm, "panelToDrawable")[1, 6]]);
			Assert.Equal("24", ((Text[])Get(pm, "target_text"))[0].text);
			Assert.DoesNotContain("exception", p.log.ToString());
		}
	}

	[Fact]
	public void PanelsSlideDiagonallyAndWarp()
	{
		using (Play p = new Play())
		{
			puzzle_main pm = p.Begin(p.Enter(6, 1));
			int[,] ob = Ints(pm, "obstacle_panel"), c = Ints(pm, "panelToColor");
			// Stage 6: holes at (2,4) and (6,4); a warp takes column 6 from (6,5) past the hole to (6,3).
			Assert.Equal(1, ob[2, 4]);
			Assert.Equal(1, ob[6, 4]);
			int[,] before = (int[,])Ints(pm, "panelToDrawable").Clone();
			// 5 5 5 on row 3 under the hole at (2,4): nothing can fall into (2,3) from above, so a panel of column 1
			// slides in diagonally; column 2 above the hole does not move.
			Flick(p, pm, 2, 2, 2, 3);
			int[,] d = Ints(pm, "panelToDrawable");
			Assert.InRange(d[2, 3], before[1, 0], before[1, 8]);
			for (int y = 5; y < N; y++) Assert.Equal(before[2, y], d[2, y]);
			// 2 2 2 in column 6 under the other hole: the panel at (6,3) falls to the bottom, and the ones above the
			// hole come through the warp into (6,1)-(6,3).
			before = (int[,])d.Clone();
			Flick(p, pm, 7, 2, 6, 2);
			Assert.Equal(before[6, 3], d[6, 0]);
			for (int y = 1; y <= 3; y++) Assert.Equal(before[6, y + 4], d[6, y]);
			Assert.Equal(18, (int)Get(pm, "flick_count"));
			// No empty cell is left; the holes stay empty.
			GameObject[] panels = (GameObject[])Get(pm, "_instance");
			float[] pos = (float[])Get(pm, "setPanelPos");
			for (int x = 0; x < N; x++)
				for (int y = 0; y < N; y++)
					if (ob[x, y] != 1)
					{
						Assert.InRange(c[x, y], 1, 5);
						Assert.Equal(pos[y], panels[d[x, y]].transform.localPosition.y, 1);
					}
			Assert.DoesNotContain("exception", p.log.ToString());
		}
	}

	// The specials on the board: "type@x,y" each.
	static List<string> Specials(puzzle_main pm)
	{
		int[,] d = Ints(pm, "panelToDrawable");
		int[] u = (int[])Get(pm, "unique_panel");
		List<string> l = new List<string>();
		for (int y = 0; y < N; y++)
			for (int x = 0; x < N; x++)
				if (d[x, y] > 0 && u[d[x, y]] > 0) l.Add(u[d[x, y]] + "@" + x + "," + y);
		return l;
	}

	// Cells (x,y) as the Cleared picture marks them.
	static string Marks(params int[] xy)
	{
		char[,] m = new char[N, N];
		for (int x = 0; x < N; x++) for (int y = 0; y < N; y++) m[x, y] = '.';
		for (int i = 0; i < xy.Length; i += 2) m[xy[i], xy[i + 1]] = 'x';
		string s = "";
		for (int y = N - 1; y >= 0; y--)
		{
			for (int x = 0; x < N; x++) s += m[x, y];
			s += "\n";
		}
		return s;
	}

	static int[] Row(int y) { return Enumerable.Range(0, N).SelectMany(x => new[] { x, y }).ToArray(); }
	static int[] Column(int x) { return Enumerable.Range(0, N).SelectMany(y => new[] { x, y }).ToArray(); }
	static int[] Block(int cx, int cy) { return Enumerable.Range(0, 9).SelectMany(i => new[] { cx - 1 + i % 3, cy - 1 + i / 3 }).ToArray(); }

	[Fact]
	public void MatchesOfFourFiveAndCrossesMakeSpecials()
	{
		using (Play p = new Play())
		{
			puzzle_main pm = p.Begin(p.Enter(7, 1));
			// Vertical 4 in column 0 → special 2 (120).
			Flick(p, pm, 1, 2, 0, 2);
			Assert.Equal(new[] { "2@0,0" }, Specials(pm));
			Assert.Equal(120, Score(pm));
			// Row 5 x 1-3 and column 2 y 3-5 (a cross of 5 panels) → special 5 (200), fallen to (2,3).
			Flick(p, pm, 2, 6, 2, 5);
			Assert.Contains("5@2,3", Specials(pm));
			Assert.Equal(320, Score(pm));
			// Horizontal 4 on the top row → special 3 (120).
			Flick(p, pm, 6, 7, 6, 8);
			Assert.Contains("3@6,8", Specials(pm));
			Assert.Equal(440, Score(pm));
			// Line of 5 on the bottom row → special 4 (200).
			Flick(p, pm, 6, 1, 6, 0);
			Assert.Contains("4@6,0", Specials(pm));
			Assert.Equal(4, Specials(pm).Count);
			Assert.Equal(640, Score(pm));
			Assert.Equal(16, (int)Get(pm, "flick_count"));
			Assert.DoesNotContain("exception", p.log.ToString());
		}
	}

	[Fact]
	public void SpecialsGoOffWhenFlicked()
	{
		using (Play p = new Play())
		{
			puzzle_main pm = p.Begin(p.Enter(8, 1));
			// Stage 8 places specials 2 (1,1), 3 (7,3), 5 (4,5), 1 (0,8), 4 (8,8); no other move stands.
			Assert.Equal(new[] { "2@1,1", "3@7,3", "5@4,5", "1@0,8", "4@8,8" }, Specials(pm));
			// 5 flicked to (5,5): the 3x3 around it, 9 × 60.
			Flick(p, pm, 4, 5, 5, 5);
			Assert.Equal(Marks(Block(5, 5)), Cleared);
			Assert.Equal(540, Score(pm));
			// 2 flicked to (2,1): its row. Everything above falls one row.
			Flick(p, pm, 1, 1, 2, 1);
			Assert.Equal(Marks(Row(1)), Cleared);
			Assert.Equal(1080, Score(pm));
			// 3 (now at (7,2)) flicked up: its column.
			Flick(p, pm, 7, 2, 7, 3);
			Assert.Equal(Marks(Column(7)), Cleared);
			Assert.Equal(1620, Score(pm));
			// 1 (now at (0,7)) flicked right: it flies off and takes one panel with it.
			Flick(p, pm, 0, 7, 1, 7);
			Assert.Equal(2, Cleared.Count(ch => ch == 'x'));
			Assert.Equal(1680, Score(pm));
			// 4 (now at (8,7)) flicked onto a 5: every 5 on the board, and the 4 itself.
			int[,] c = (int[,])Ints(pm, "panelToColor").Clone();
			Assert.Equal(5, c[7, 7]);
			Flick(p, pm, 8, 7, 7, 7);
			List<int> fives = new List<int>();
			for (int x = 0; x < N; x++) for (int y = 0; y < N; y++) if (c[x, y] == 5 || y == 7 && x >= 7) fives.AddRange(new[] { x, y });
			Assert.Equal(Marks(fives.ToArray()), Cleared);
			Assert.Equal(15, (int)Get(pm, "flick_count"));
			Assert.DoesNotContain("exception", p.log.ToString());
		}
	}

	[Fact]
	public void SpecialsChainAndCombine()
	{
		using (Play p = new Play())
		{
			puzzle_main pm = p.Begin(p.Enter(9, 1));
			Assert.Equal(new[] { "2@1,1", "5@6,1", "2@3,5", "3@4,5" }, Specials(pm));
			// 2 flicked to (2,1) clears row 1, which hits the 5 at (6,1): its 3x3 goes too.
			Flick(p, pm, 1, 1, 2, 1);
			Assert.Equal(Marks(Row(1).Concat(Block(6, 1)).ToArray()), Cleared);
			Assert.Equal(new[] { "2@3,4", "3@4,4" }, Specials(pm));
			// The two specials flicked together (33 → 7, copulation_move): row and column through (4,4).
			int before = Score(pm);
			List<int> states = Flick(p, pm, 3, 4, 4, 4);
			Assert.Equal(new[] { 33, 5, 7, 5, 30, 4, 11, 2 }, states.ToArray());
			Assert.Equal(Marks(Row(4).Concat(Column(4)).ToArray()), Cleared);
			Assert.Empty(Specials(pm));
			Assert.True(Score(pm) > before);
			Assert.Equal(18, (int)Get(pm, "flick_count"));
			Assert.DoesNotContain("exception", p.log.ToString());
		}
	}

	[Fact]
	public void StonesGemsKeysAndPadlocks()
	{
		using (Play p = new Play())
		{
			puzzle_main pm = p.Begin(p.Enter(10, 1));
			int[,] ob = Ints(pm, "obstacle_panel"), st = Ints(pm, "obstacle_strength"), c = Ints(pm, "panelToColor");
			Text goal = ((Text[])Get(pm, "target_text"))[0];
			// Stage 10: stones (0,0) strength 1 and (1,0) strength 2 over colours 1 and 2, a gem (2,0), a key (5,0), a
			// padlock (8,8) over a 5; goal: break 3 stones.
			Assert.Equal("4/1 4/2 10/1 7/1 6/100", ob[0, 0] + "/" + st[0, 0] + " " + ob[1, 0] + "/" + st[1, 0] + " " + ob[2, 0] + "/" + st[2, 0] + " " + ob[5, 0] + "/" + st[5, 0] + " " + ob[8, 8] + "/" + st[8, 8]);
			Assert.Equal("3", goal.text);
			// 3 3 3 on row 1, over the stones and the gem: the gem breaks (its panel goes), the weak stone breaks and leaves
			// its colour, the strong one cracks; the gem and the broken stone count for the goal.
			Flick(p, pm, 3, 1, 2, 1);
			Assert.Equal(Marks(0, 1, 1, 1, 2, 1, 2, 0), Cleared);
			Assert.Equal(0, ob[0, 0]);
			Assert.Equal(1, c[0, 0]);
			Assert.Equal("4/1", ob[1, 0] + "/" + st[1, 0]);
			Assert.Equal(0, ob[2, 0]);
			Assert.Equal("1", goal.text);
			// 2 2 2 on row 1 over the key: the key goes, flies to the padlock and opens it, which leaves its 5.
			Flick(p, pm, 6, 2, 6, 1);
			Assert.Equal(Marks(4, 1, 5, 1, 6, 1, 5, 0), Cleared);
			Assert.Equal(0, ob[5, 0]);
			p.Until(() => ob[8, 8] == 0, 100);
			Assert.Equal(0, ob[8, 8]);
			Assert.Equal(5, c[8, 8]);
			Assert.Equal(2, State(pm));
			Assert.DoesNotContain("exception", p.log.ToString());
		}
	}

	static int Count(int[,] a, int v)
	{
		int n = 0;
		foreach (int e in a) if (e == v) n++;
		return n;
	}

	[Fact]
	public void LavaPaintAndTreasure()
	{
		using (Play p = new Play())
		{
			puzzle_main pm = p.Begin(p.Enter(11, 1));
			int[,] ob = Ints(pm, "obstacle_panel"), paint = Ints(pm, "painting_panel"), c = Ints(pm, "panelToColor");
			Text[] goals = (Text[])Get(pm, "target_text");
			// Stage 11: lava at (1,2) and (4,6); a painted back panel at (0,1); a treasure (gear ×100) at (7,1) over the
			// pocket of column 7; goals: paint the 80 other back panels, clear 2 lava.
			Assert.Equal(3, ob[1, 2]);
			Assert.Equal(3, ob[4, 6]);
			Assert.Equal(61, c[7, 1]);
			Assert.Equal("80 2", goals[0].text + " " + goals[1].text);
			// 3 3 3 on row 1 from the painted cell, under the lava at (1,2): the lava goes, the line's cells are painted;
			// lava was cleared, so none spreads.
			List<int> states = Flick(p, pm, 3, 1, 2, 1);
			Assert.Equal(Marks(0, 1, 1, 1, 2, 1, 1, 2), Cleared);
			Assert.DoesNotContain(111, states);
			Assert.Equal(0, ob[1, 2]);
			Assert.Equal(new[] { 2, 2, 2, 0 }, Enumerable.Range(0, 4).Select(x => paint[x, 1]).ToArray());
			Assert.Equal("78 1", goals[0].text + " " + goals[1].text);
			// 1 1 1 on row 0 under the treasure: it falls into the pocket and is collected (its item line, 100 gear);
			// no lava was cleared, so the lava spreads to a neighbour (111).
			states = Flick(p, pm, 8, 0, 7, 0);
			Assert.Contains(111, states);
			Assert.Equal(2, Count(ob, 3));
			Assert.True(ob[3, 6] == 3 || ob[5, 6] == 3 || ob[4, 5] == 3 || ob[4, 7] == 3);
			Assert.Equal("0,100@", Get(pm, "getItem_set"));
			p.Until(() => Count(c, 61) > 0 || (int)Get(pm, "takara_drop_count") <= 0, 100);
			Assert.Equal(100f, (float)Get(pm, "takara_gia_num"));
			Assert.Equal(0, Count(c, 61));
			Assert.Equal(2, State(pm));
			Assert.DoesNotContain("exception", p.log.ToString());
		}
	}

	// The hinted flick: the hint panel's cell and the cell in the hint's direction (1 right, 2 left, 3 up, 4 down).
	static int[] Hint(puzzle_main pm)
	{
		int n = (int)Get(pm, "control_number"), way = (int)Get(pm, "control_way");
		int[,] d = Ints(pm, "panelToDrawable");
		for (int x = 0; x < N; x++)
			for (int y = 0; y < N; y++)
				if (d[x, y] == n && n > 0) return new[] { x, y, x + (way == 1 ? 1 : way == 2 ? -1 : 0), y + (way == 3 ? 1 : way == 4 ? -1 : 0) };
		return null;
	}

	[Fact]
	public void HintShuffleAndNoShuffleLeft()
	{
		using (Play p = new Play())
		{
			puzzle_main pm = p.Begin(p.Enter(12, 1));
			int[,] c = Ints(pm, "panelToColor"), ob = Ints(pm, "obstacle_panel");
			// Stage 12: only (0,8) (1,8) (2,8) and (1,7) below the middle are open, lava at (1,6) under them. The one
			// move: (1,7) up.
			Assert.Equal(new[] { 1, 7, 1, 8 }, Hint(pm));
			// The hint mark comes onto the hinted panel after 180 idle frames.
			GameObject hint = (GameObject)Get(pm, "control_panel");
			Vector3 at = ((GameObject[])Get(pm, "_instance"))[Ints(pm, "panelToDrawable")[1, 7]].transform.localPosition;
			p.host.Run("wait 170");
			Assert.NotEqual(at.y, hint.transform.localPosition.y, 1);
			p.host.Run("wait 15");
			Assert.True(hint.activeSelf);
			Assert.Equal(at.x, hint.transform.localPosition.x, 1);
			Assert.Equal(at.y, hint.transform.localPosition.y, 1);
			// The move; the new panels leave no move: the shuffle (50) recolours so that one stands again.
			List<int> states = Flick(p, pm, 1, 7, 1, 8);
			Assert.Equal(new[] { 3, 5, 30, 4, 11, 50, 2 }, states.ToArray());
			Assert.True(c[0, 8] == c[2, 8] && c[0, 8] == c[1, 7] && c[1, 8] != c[0, 8], Board(pm));
			Assert.Equal(new[] { 1, 7, 1, 8 }, Hint(pm));
			// That move; this time one is left, so the lava spreads (111) into (1,7); then none is left and no shuffle
			// can make one: the stage is lost (20).
			states = Flick(p, pm, 1, 7, 1, 8);
			Assert.Equal(new[] { 3, 5, 30, 4, 11, 111, 20 }, states.ToArray());
			Assert.Equal(3, ob[1, 7]);
			Assert.True((bool)Get(pm, "shafl_out"));
			Assert.Equal(18, (int)Get(pm, "flick_count"));
			Assert.DoesNotContain("exception", p.log.ToString());
		}
	}
}
