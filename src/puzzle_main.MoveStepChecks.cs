/*
 * Moves tile contents on a grid of cells and animates reward pieces and a speech bubble, all by
 * reading and writing fields shared across the partial class. The two move checks take one source
 * cell and a direction: a cell with a link entry jumps to its linked cell, otherwise the tile
 * tries a straight step, then, for move_panel type 4, a diagonal slide past a blocked side cell. A
 * successful move copies the drawable id and colour to the target, zeroes the source, records the
 * destination in panelmove_root and sets obstacle_setcheck; panelobj_move_check also appends
 * per-id records to the update_movese strings. get_gia_system queues a reward amount into one of
 * three slots, and get_gia_move, called once per frame, animates each slot until its pieces are
 * credited to player_g.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class puzzle_main : MonoBehaviour {

	/// <summary>
	/// Tries to move the tile at (x,y) one step and, unlike panel_move_check, logs each move into
	/// the update_movese strings keyed by the tile's drawable id. selects gates the fallbacks: 1
	/// skips the straight step, 0 skips the diagonal one, any other value allows both. The straight
	/// step reads (x+moveX, y+moveY) without a bounds guard, so callers must pass a direction that
	/// stays inside the arrays.
	/// </summary>
	void panelobj_move_check(int x,int y,int moveX,int moveY,int selects){
		bool panelmove_flag = false;
		if (move_panel_link [x, y] != string.Empty) {
			// A link is stored as "col,row"; int.Parse throws if either part is not a number.
			// Example: "3,5" splits into ["3","5"] and targets cell (3,5).
			if (0 <= move_panel_link [x, y].IndexOf (',')) {
				string[] movePanelData = (move_panel_link [x, y].Split (","[0]));
				int panelmove_link_x = int.Parse (movePanelData [0]);
				int panelmove_link_y = int.Parse (movePanelData [1]);
				// The flag is set before the target is checked, so a linked cell whose target is
				// occupied or an obstacle does not move this call and never falls through to the
				// straight or diagonal step.
				panelmove_flag = true;
				if (panelToDrawable [panelmove_link_x, panelmove_link_y] == 0 && obstacle_block [panelmove_link_x, panelmove_link_y] == 0) {
					// Each record is a comma-terminated list: section gets "7" plus this cell's
					// move_panel code, amount gets bpW, moveline gets the source "x:y", so the
					// three strings stay index-aligned per entry.
					update_movese_section [panelToDrawable [x, y]] += "7" + move_panel [x, y] + ",";
					update_movese_amount [panelToDrawable [x, y]] += "" + bpW + ",";
					update_movese_moveline [panelToDrawable [x, y]] += "" + x + ":" + y + ",";
					panelmove_root [x, y] = "" + panelmove_link_x + ":" + panelmove_link_y;
					panelToDrawable [panelmove_link_x, panelmove_link_y] = panelToDrawable [x, y];
					panelToColor [panelmove_link_x, panelmove_link_y] = panelToColor [x, y];
					if (panelmove_second [panelToDrawable [x, y]] == 0 && panelmove_start [panelToDrawable [x, y]] <= 0) {
					}
					panelmove_second [panelToDrawable [x, y]]++;
					box_xNum = panelmove_link_x;
					box_yNum = panelmove_link_y;
					panelToDrawable [x, y] = 0;
					panelToColor [x, y] = 0;
					obstacle_setcheck = true;
					// By now the id lives at the link target, so these entries land in the same
					// per-id record as the "7" entry, tagged "5" with the target's move_panel code
					// and coordinates.
					update_movese_section [panelToDrawable [panelmove_link_x, panelmove_link_y]] += "5" + move_panel [panelmove_link_x, panelmove_link_y] + ",";
					update_movese_amount [panelToDrawable [panelmove_link_x, panelmove_link_y]] += "" + bpW + ",";
					update_movese_moveline [panelToDrawable [panelmove_link_x, panelmove_link_y]] += "" + panelmove_link_x + ":" + panelmove_link_y + ",";
				}
			}
		}
		if (panelmove_flag == false) {
			// Straight step: the target must hold no tile (drawable 0) and no obstacle. Unlike the
			// linked jump, which counts every move, panelmove_second is only raised here when it
			// is zero or below.
			if (selects != 1 && panelToDrawable [x + moveX, y + moveY] == 0 && obstacle_block [x + moveX, y + moveY] == 0) {
				obstacle_setcheck = true;
				panelmove_root [x, y] = "" + (x + moveX) + ":" + (y + moveY);
				update_movese_amount [panelToDrawable [x, y]] += "" + bpW + ",";
				// The straight step logs the bare move_panel code with no prefix, and the
				// destination coordinates rather than the source.
				update_movese_section [panelToDrawable [x, y]] += "" + move_panel [x, y] + ",";
				update_movese_moveline [panelToDrawable [x, y]] += "" + (x + moveX) + ":" + (y + moveY) + ",";

				panelToDrawable [x + moveX, y + moveY] = panelToDrawable [x, y];
				panelToColor [x + moveX, y + moveY] = panelToColor [x, y];
				if (panelmove_second [panelToDrawable [x, y]] <= 0) {
					panelmove_second [panelToDrawable [x, y]]++;
				}
				box_xNum = x + moveX;
				box_yNum = y + moveY;
				panelToDrawable [x, y] = 0;
				panelToColor [x, y] = 0;
			} else if (selects != 0) {
				// next_mode_change records that one diagonal slide already succeeded, so the
				// right-hand try is skipped after a left-hand move.
				bool next_mode_change = false;
				if (move_panel [x, y] == 4) {	// 斜め移動

					if (!next_mode_change) {
						// Left slide to (x-1, y+moveY): needs a column to the left, an empty
						// unobstructed destination with no back-link entry, and an obstacle value
						// above zero in the side cell (x-1, y).
						if (
							0 < x && panelToDrawable [x - 1, y + moveY] == 0 && obstacle_block [x - 1, y + moveY] == 0 &&back_move_panel_link[x-1,y+moveY]==string.Empty) {
							bool moveable_panel = false;
							bool main_ob_flag_res = false;
							if (0 < obstacle_block [x - 1, y]) {
								moveable_panel = true;
							}
							if (main_ob_flag_res) {
								moveable_panel = true;
							}

							if (moveable_panel) {
								bool next_mode_change_2 = true;
								// A destination marked 1 in add_pset_box refuses the slide unless
								// its obstacle_block is exactly 1.
								if (add_pset_box [x - 1, y + moveY] == 1) {
									next_mode_change_2 = false;
									if (obstacle_block [x - 1, y + moveY] == 1) {
										next_mode_change_2 = true;
									}
								}
								if (panelToDrawable [x - 1, y + moveY] == 0 && next_mode_change_2) {
									// The side cell must hold no tile or have obstacle_block 1 for
									// the tile to slide diagonally past it.
									if (panelToDrawable [x - 1, y] == 0 || obstacle_block [x - 1, y] == 1) {
										obstacle_setcheck = true;
										next_mode_change = true;
										// Stop marks spread backward: if the destination already
										// has a stop count, the source cell's count is raised too.
										if (obstacle_stopCheck [x - 1, y + moveY] > 0) {
											obstacle_stopCheck [x, y]++;
										}
										movetimeBox [x, y]++;
										obstacle_setcheck = true;
										update_movese_amount [panelToDrawable [x, y]] += "" + bpW + ",";
										// Diagonal moves log fixed section codes instead of
										// move_panel: "23" for the left slide, "22" for the right.
										update_movese_section [panelToDrawable [x, y]] += "23,";
										update_movese_moveline [panelToDrawable [x, y]] += "" + (x - 1) + ":" + (y + moveY) + ",";
										panelmove_root [x, y] = "" + (x - 1) + ":" + (y + moveY);
										panelToDrawable [x - 1, y + moveY] = panelToDrawable [x, y];
										panelToColor [x - 1, y + moveY] = panelToColor [x, y];
										box_xNum = x - 1;
										box_yNum = y - 1;
										// panelmove_start is raised only on the id's first move,
										// when both counters are still zero or below;
										// panelmove_second then counts every diagonal move.
										if (panelmove_second [panelToDrawable [x, y]] == 0 && panelmove_start [panelToDrawable [x, y]] <= 0) {
											panelmove_start [panelToDrawable [x, y]] += 1;
										}
										panelmove_second [panelToDrawable [x, y]] += 1;
										panelToDrawable [x, y] = 0;
										panelToColor [x, y] = 0;
										if (obj_select == 3) {

										}
										if (obj_select == 2) {

										}
									}
								}
							}
						}
						// Right slide mirrors the left one at (x+1, y+moveY), guarded by x <
						// MAIN_MOVE_MAX_X, and runs only when the left slide did not happen.
						if (
							!next_mode_change && x < MAIN_MOVE_MAX_X && panelToDrawable [x + 1, y + moveY] == 0 && obstacle_block [x + 1, y + moveY] == 0 &&back_move_panel_link[x+1,y+moveY]==string.Empty) {
							bool moveable_panel = false;
							int anzen_x = x + 1;
							int anzen_y = y + moveY;
							bool main_ob_flag_res = false;
							int pos_fromto_select = movepos_box [anzen_x, anzen_y];
							string[] pos_data = (movepos_root [pos_fromto_select].Split ("@"[0]));
							if (0 < obstacle_block [x + 1, y]) {
								main_ob_flag_res = true;
							}
							if (main_ob_flag_res) {
								moveable_panel = true;
							}

							if (moveable_panel) {
								bool next_mode_change_2 = true;
								if (add_pset_box [x + 1, y + moveY] == 1) {
									next_mode_change_2 = false;
									if (obstacle_block [x + 1, y + moveY] == 1) {
										next_mode_change_2 = true;
									}
								}
								if (panelToDrawable [x + 1, y + moveY] == 0 && next_mode_change_2) {
									if (panelToDrawable [x + 1, y] == 0 || obstacle_block [x + 1, y] == 1) {
										obstacle_setcheck = true;
										if (obstacle_stopCheck [x + 1, y + moveY] > 0) {
											obstacle_stopCheck [x, y]++;
										}
										next_mode_change = true;
										movetimeBox [x, y]++;
										obstacle_setcheck = true;
										panelmove_root [x, y] = "" + (x + 1) + ":" + (y + moveY);
										update_movese_amount [panelToDrawable [x, y]] += "" + bpW + ",";
										update_movese_section [panelToDrawable [x, y]] += "22,";
										update_movese_moveline [panelToDrawable [x, y]] += "" + (x + 1) + ":" + (y + moveY) + ",";
										panelToDrawable [x + 1, y + moveY] = panelToDrawable [x, y];
										panelToColor [x + 1, y + moveY] = panelToColor [x, y];
										box_xNum = x + 1;
										box_yNum = y - 1;
										if (panelmove_second [panelToDrawable [x, y]] == 0 && panelmove_start [panelToDrawable [x, y]] <= 0) {
											panelmove_start [panelToDrawable [x, y]] += 1;
										}
										panelmove_second [panelToDrawable [x, y]] += 1;
										panelToDrawable [x, y] = 0;
										panelToColor [x, y] = 0;
										if (obj_select == 3) {

										}
										if (obj_select == 2) {

										}
									}
								}
							}
						}


					}
				}
			}



		}



	}
	/// <summary>
	/// Same move rules as panelobj_move_check but without the update_movese logs, counting moves in
	/// paneltowr_second and paneltowr_start instead. Its diagonal slides refuse any destination
	/// marked 1 in add_pset_box, and after a slide they raise obstacle_stopCheck at the destination
	/// and may raise stop_count.
	/// </summary>
	void panel_move_check(int x,int y,int moveX,int moveY,int selects){
		bool panelmove_flag = false;
		if (move_panel_link [x, y] != string.Empty) {
			if (0 <= move_panel_link [x, y].IndexOf (',')) {
				string[] movePanelData = (move_panel_link [x, y].Split (","[0]));
				int panelmove_link_x = int.Parse (movePanelData [0]);
				int panelmove_link_y = int.Parse (movePanelData [1]);
				panelmove_flag = true;
				if (panelToDrawable [panelmove_link_x, panelmove_link_y] == 0 && obstacle_block [panelmove_link_x, panelmove_link_y] == 0) {
					panelmove_root [x, y] = "" + panelmove_link_x + ":" + panelmove_link_y;
					panelToDrawable [panelmove_link_x, panelmove_link_y] = panelToDrawable [x, y];
					panelToColor [panelmove_link_x, panelmove_link_y] = panelToColor [x, y];
					box_xNum = panelmove_link_x;
					box_yNum = panelmove_link_y;
					panelToDrawable [x, y] = 0;
					panelToColor [x, y] = 0;
					obstacle_setcheck = true;
				}
			}
		}

		if (panelmove_flag == false) {
			// paneltowr_second is raised here only from zero or below, so it flags that the id has
			// moved rather than counting straight steps.
			if (selects != 1 && panelToDrawable [x + moveX, y + moveY] == 0 && obstacle_block [x + moveX, y + moveY] == 0) {
				obstacle_setcheck = true;
				panelmove_root [x, y] = "" + (x + moveX) + ":" + (y + moveY);
				panelToDrawable [x + moveX, y + moveY] = panelToDrawable [x, y];
				panelToColor [x + moveX, y + moveY] = panelToColor [x, y];
				if (paneltowr_second [panelToDrawable [x, y]] <= 0) {
					paneltowr_second [panelToDrawable [x, y]]++;
				}
				box_xNum = x + moveX;
				box_yNum = y + moveY;
				panelToDrawable [x, y] = 0;
				panelToColor [x, y] = 0;
			} else if (selects != 0) {
				bool next_mode_change = false;
				if (move_panel [x, y] == 4) {	// 斜め移動
				if (!next_mode_change) {
						if (
							0 < x && panelToDrawable [x - 1, y + moveY] == 0 && obstacle_block [x - 1, y + moveY] == 0 &&back_move_panel_link[x-1,y+moveY]==string.Empty) {
							bool moveable_panel = false;
							bool main_ob_flag_res = false;
							if (0 < obstacle_block [x - 1, y]) {
								moveable_panel = true;
							}
							if (main_ob_flag_res) {
								moveable_panel = true;
							}
							if (moveable_panel && add_pset_box [x - 1, y + moveY] != 1) {
								if (panelToDrawable [x - 1, y] == 0 || obstacle_block [x - 1, y] == 1) {
									obstacle_setcheck = true;
									next_mode_change = true;
									if (obstacle_stopCheck [x - 1, y + moveY] > 0) {
										obstacle_stopCheck [x, y]++;
									}
									movetimeBox [x, y]++;
									obstacle_setcheck = true;
									if (stop_count > 0 && movementdata_f [panelToDrawable [x, y]] == 0) {
									}
									panelmove_root [x, y] = "" + (x - 1) + ":" + (y + moveY);
									panelToDrawable [x - 1, y + moveY] = panelToDrawable [x, y];
									panelToColor [x - 1, y + moveY] = panelToColor [x, y];
									box_xNum = x - 1;
									box_yNum = y - 1;
									// paneltowr_start is set only on the id's first move;
									// paneltowr_second counts each diagonal move.
									if (paneltowr_second [panelToDrawable [x, y]] == 0 && paneltowr_start [panelToDrawable [x, y]] <= 0) {
										paneltowr_start [panelToDrawable [x, y]] += 1;
									}
									paneltowr_second [panelToDrawable [x, y]]++;
									panelToDrawable [x, y] = 0;
									panelToColor [x, y] = 0;
									// stop_count grows by one per diagonal slide when uptest is 2
									// or 3; other uptest values leave it unchanged.
									if (uptest == 3) {
										stop_count++;

									}
									if (uptest == 2) {
										stop_count++;

									}
									// Marks the destination as a stop cell, so a later slide into
									// it raises that slide's source cell obstacle_stopCheck as
									// well.
									obstacle_stopCheck [x - 1, y + moveY]++;
								}
							}
						}
						if (
							!next_mode_change && x < MAIN_MOVE_MAX_X && panelToDrawable [x + 1, y + moveY] == 0 && obstacle_block [x + 1, y + moveY] == 0 &&back_move_panel_link[x+1,y+moveY]==string.Empty) {
							bool moveable_panel = false;
							int anzen_x = x + 1;
							int anzen_y = y + moveY;
							bool main_ob_flag_res = false;
							int pos_fromto_select = movepos_box [anzen_x, anzen_y];
							string[] pos_data = (movepos_root [pos_fromto_select].Split ("@"[0]));
							if (0 < obstacle_block [x + 1, y]) {
								main_ob_flag_res = true;
							}
							if (main_ob_flag_res) {
								moveable_panel = true;
							}
							if (moveable_panel && add_pset_box [x + 1, y + moveY] != 1) {
								if (panelToDrawable [x + 1, y] == 0 || obstacle_block [x + 1, y] == 1) {
									obstacle_setcheck = true;
									if (obstacle_stopCheck [x + 1, y + moveY] > 0) {
										obstacle_stopCheck [x, y]++;
									}
									next_mode_change = true;
									movetimeBox [x, y]++;
									obstacle_setcheck = true;
									panelmove_root [x, y] = "" + (x + 1) + ":" + (y + moveY);
									if (stop_count > 0 && movementdata_f [panelToDrawable [x, y]] == 0) {
									}

									panelToDrawable [x + 1, y + moveY] = panelToDrawable [x, y];
									panelToColor [x + 1, y + moveY] = panelToColor [x, y];
									// Only the right slide also copies the colour into
									// panelToTarget at the destination.
									panelToTarget [x + 1, y + moveY] = panelToColor [x, y];
									box_xNum = x + 1;
									box_yNum = y - 1;
									if (paneltowr_second [panelToDrawable [x, y]] == 0 && paneltowr_start [panelToDrawable [x, y]] <= 0) {
										paneltowr_start [panelToDrawable [x, y]] += 1;
									}
									paneltowr_second [panelToDrawable [x, y]]++;
									panelToDrawable [x, y] = 0;
									panelToColor [x, y] = 0;
									if (uptest == 3) {
										stop_count++;

									}
									if (uptest == 2) {
										stop_count++;

									}
									obstacle_stopCheck [x + 1, y + moveY]++;
								}
							}
						}
				}
				}
			}
		}
	}


	/// <summary>
	/// Queues a random reward amount into the first empty one of three slots in get_gia_box for
	/// get_gia_move to animate. If all three slots are busy, select_load_gia stays 0 and slot 0 is
	/// overwritten. get_gia_blurring picks the range: 1 gives 1–3, 2 gives 3–6, 3 gives 5–9, since
	/// integer Random.Range excludes its maximum; any other value adds nothing.
	/// </summary>
	void get_gia_system(){
		int select_load_gia = 0;
		for (int i = 0; i < 3; i++) {
			if (get_gia_box [i] == 0) {
				select_load_gia = i;
				break;
			}
		}
		if (get_gia_blurring == 1) {
			get_gia_num = Random.Range (1, 4);
			// The bonus is chara_over_count as a percentage plus a 0.5 base, truncated. Example:
			// roll 4 with chara_over_count 50 gives 4*(0.5+0.5)=4, so 8 is stored; with count 0,
			// 4*0.5=2 gives 6.
			int over_gia = (int)(get_gia_num * ((float)chara_over_count / 100.0f + 0.5f));
			get_gia_num += over_gia;
			get_gia_box [select_load_gia] = get_gia_num;
			get_gia_total += get_gia_num;
		}
		if (get_gia_blurring == 2) {
			get_gia_num = Random.Range (3, 7);
			int over_gia = (int)(get_gia_num * ((float)chara_over_count / 100.0f + 0.5f));
			get_gia_num += over_gia;
			get_gia_box [select_load_gia] = get_gia_num;
			get_gia_total += get_gia_num;
		}
		if (get_gia_blurring == 3) {
			get_gia_num = Random.Range (5, 10);
			int over_gia = (int)(get_gia_num * ((float)chara_over_count / 100.0f + 0.5f));
			get_gia_num += over_gia;
			get_gia_box [select_load_gia] = get_gia_num;
			get_gia_total += get_gia_num;
		}
	}



	/// <summary>
	/// Runs once per frame while a speech bubble shows, with serihu_time as the frame counter:
	/// frame 0 picks the next line, then the bubble's scale pulses, and after frame 180 it hides
	/// and serihu_flag is cleared.
	/// </summary>
	void serihu_setup () {
		if (serihu_time == 0) {
			serihu.SetActive (true);
			serihu.gameObject.transform.localScale = new Vector3 (1, 1, 1);
			int serihu_check = 0;
			// Counts non-empty entries among the first ten lines; lines are shown in order from
			// menu.serihu_select3, wrapping to 0 once the index reaches that count.
			for (int i = 0; i < 10; i++) {
				if (menu.chara_serihu3 [i] != string.Empty) {
					serihu_check++;
				}
			}
			int select_kyo = Random.Range (0, serihu_check);
			if (serihu_check <= menu.serihu_select3) {
				menu.serihu_select3 = 0;
			}
			serihu_t.text = menu.chara_serihu3 [menu.serihu_select3];
			serihu_t.transform.localPosition = new Vector3 (0f, 20f, 0f);
			serihu_t.gameObject.transform.localScale = new Vector3 (1, 1, 1);
			serihu_i.transform.localScale = new Vector3 (-2, 2, 1);
			menu.serihu_select3++;
		}
		// Each 30-frame phase changes scale by 30/120 = 0.25, giving three pulses between 1 and
		// 1.25 that end back at 1.
		if (serihu_time < 30) {
			serihu.gameObject.transform.localScale += new Vector3 (1.0f / 120f, 1.0f / 120f, 0);
		} else if (serihu_time <  60) {
			serihu.gameObject.transform.localScale -= new Vector3 (1.0f / 120f, 1.0f / 120f, 0);
		} else if (serihu_time <  90) {
			serihu.gameObject.transform.localScale += new Vector3 (1.0f / 120f, 1.0f / 120f, 0);
		} else if (serihu_time <  120) {
			serihu.gameObject.transform.localScale -= new Vector3 (1.0f / 120f, 1.0f / 120f, 0);
		} else if (serihu_time <  150) {
			serihu.gameObject.transform.localScale += new Vector3 (1.0f / 120f, 1.0f / 120f, 0);
		} else if (serihu_time <  180) {
			serihu.gameObject.transform.localScale -= new Vector3 (1.0f / 120f, 1.0f / 120f, 0);


		}
		serihu_time++;
		// Frame 180 changes no scale; the counter then reaches 181, which hides and resets, so one
		// display spans 181 calls.
		if (serihu_time > 180) {
			serihu.SetActive (false);
			serihu_time = 0;
			serihu_flag = false;
		}

	
	}

	/// <summary>
	/// Animates reward pieces for the three slots once per frame. A slot with amount n uses sprites
	/// i*10 to i*10+min(n,10)-1, each passing states 1 to 5: an arc from the enemy image, two
	/// bounces on a floor w*0.2 below it, a wait, a flight toward set_gia, then credit. When all of
	/// a slot's sprites reach state 5, any amount above 10 is credited at once and the slot is
	/// freed.
	/// </summary>
	void get_gia_move(){
		bool get_flag = false;
		int stop_set;
		for (int i = 0; i < 3; i++) {
			stop_set = 0;
			if (get_gia_box [i] > 0) {
				get_flag = true;
				int load_loc_get_gia = i * 10;
				int gia_count = Mathf.Min (get_gia_box [i], 10);
				// Frame 0 of a slot: each sprite starts hidden at the enemy image at scale 1, with
				// x velocity -w*0.003*r and y velocity w*0.03*r for its own random r in [1,3).
				if (get_gia_time [i] == 0) {
					for (int j = load_loc_get_gia; j < gia_count + load_loc_get_gia; j++) {
						//保護は向き左指定です
						get_gia_upX [j] = Random.Range (1f, 3f);
						get_gia_upX [j] = -(w * 0.01f * (0.3f * get_gia_upX [j]));
						get_gia_upY [j] = Random.Range (1f, 3f);
						get_gia_upY [j] = (w * 0.1f * (0.3f * get_gia_upY [j]));
						get_gia_select [j] = 1;
						get_gia_stopT [j] = 0;
						get_gia [j].SetActive (false);

						get_gia [j].transform.localPosition = new Vector3 (enemy_img.transform.localPosition.x,enemy_img.transform.localPosition.y,-3f);
						get_gia [j].transform.localScale = new Vector3 (1, 1, 1);
					}
				}
				for (int j = load_loc_get_gia; j < gia_count + load_loc_get_gia; j++) {
					// j counts sprites across all slots, so sprite 3 of slot 0 appears at frame 31
					// and the first sprite of slot 1 (j=10) at frame 101.
					if (get_gia_time [i] == 1 + j*10) {
						
						get_gia [j].SetActive (true);
					}
					if (get_gia_select [j] == 1) {
						float gia_move_time = 10f;
						// Launch spacing is 10 frames per sprite, shortened to 5 when the slot
						// holds 10 or more.
						if (get_gia_box [i] >= 10) {
							gia_move_time = 5f;
						}
						if (get_gia_time [i] >= 1 + j * gia_move_time) {
							// Vertical speed drops by w*0.005 each frame. Crossing the floor snaps
							// the sprite onto it and starts a bounce of w*0.05, with the drop
							// sound if menu.player_se is on.
							get_gia_upY [j] -= (w * 0.05f / 10f);
							get_gia [j].transform.localPosition += new Vector3 (get_gia_upX [j], get_gia_upY [j], 0);
							if (get_gia [j].transform.localPosition.y < enemy_img.transform.localPosition.y - w * 0.4f / 2) {
								get_gia [j].transform.localPosition = new Vector3 (get_gia [j].transform.localPosition.x, enemy_img.transform.localPosition.y - w * 0.4f / 2, -3f);
								get_gia_select [j] = 2;
								get_gia_upX [j] = -(w * 0.01f);
								get_gia_upY [j] = (w * 0.05f);
								if (menu.player_se) {
									coin_drop02.PlayOneShot (coin_drop02.clip);
								}
							}
						}
					} else if (get_gia_select [j] == 2) {
						get_gia_upY [j] -= (w * 0.05f / 10f);
						get_gia [j].transform.localPosition += new Vector3 (get_gia_upX [j], get_gia_upY [j], 0);
						if (get_gia [j].transform.localPosition.y < enemy_img.transform.localPosition.y - w * 0.4f / 2) {
							get_gia [j].transform.localPosition = new Vector3 (get_gia [j].transform.localPosition.x, enemy_img.transform.localPosition.y - w * 0.4f / 2, -3f);
							// Second landing starts a smaller bounce of w*0.01.
							get_gia_select [j] = 3;

							get_gia_upX [j] = -(w * 0.01f);
							get_gia_upY [j] = (w * 0.01f);

						}
					} else if (get_gia_select [j] == 3) {
						get_gia_upY [j] -= (w * 0.05f / 10f);
						get_gia [j].transform.localPosition += new Vector3 (get_gia_upX [j], get_gia_upY [j], 0);
						if (get_gia [j].transform.localPosition.y < enemy_img.transform.localPosition.y - w * 0.4f / 2) {
							get_gia [j].transform.localPosition = new Vector3 (get_gia [j].transform.localPosition.x, enemy_img.transform.localPosition.y - w * 0.4f / 2, -3f);
							get_gia_select [j] = 4;
							get_gia_upX [j] = -(w * 0.01f);
							get_gia_upY [j] = (w * 0.01f);
							float gia_move_timeXX = 10f;
							if (get_gia_box [i] >= 10) {
								gia_move_timeXX = 5f;
							}
							// Third landing ends the bounces; the sprite waits until frame
							// time+(j+1)*spacing, and its resting position becomes the start of
							// the flight.
							get_gia_stopT [j] = get_gia_time [i] + (j+1)*gia_move_timeXX;
							get_gia_pos [j] = get_gia [j].transform.localPosition;
						}
					} else if (get_gia_select [j] == 4) {
						if (get_gia_time [i] >= get_gia_stopT [j]) {
							// Each frame adds one twentieth of the vector from the stored position
							// to a point w*0.15 left of set_gia, and shrinks the scale by 0.025.
							float gia_cool = (set_gia.transform.localPosition.x - w * 0.15f - get_gia_pos [j].x) / 20f;
							float gia_cool2 = (set_gia.transform.localPosition.y - get_gia_pos [j].y) / 20f;
							get_gia [j].transform.localPosition += new Vector3 (gia_cool, gia_cool2, 0);
							get_gia [j].transform.localScale -= new Vector3 (2.0f / 80f, 2.0f / 80f, 0);
							// The step above also runs on frame stopT+20; then the sprite hides,
							// enters state 5 and adds one to player_g and gia_getcount, and
							// setGia_check receives the new total.
							if (get_gia_time [i] >= get_gia_stopT [j] + 20) {
								get_gia [j].SetActive (false);
								get_gia_select [j] = 5;
								player_g++;
								gia_getcount++;
								setGia_check (player_g);

							}
						}
					} else if (get_gia_select [j] == 5) {
						stop_set++;
					}


				}
				get_gia_time [i]++;
				// Once all shown sprites are done, the remainder beyond 10 is credited in one go,
				// e.g. an amount of 14 shows 10 sprites and adds 4 here; the slot's timer and
				// amount then reset to 0 so get_gia_system can reuse it.
				if (stop_set == gia_count) {
					if (gia_count < get_gia_box [i]) {
						player_g += get_gia_box [i] - gia_count;
						gia_getcount += get_gia_box [i] - gia_count;
						setGia_check (player_g);
					}
					get_gia_time [i] = 0;
					get_gia_box [i] = 0;
				}
			}
		}
		// get_gia_flag is cleared only when no slot holds an amount.
		if (get_flag == false) {
			get_gia_flag = false;
		}
	}
}
