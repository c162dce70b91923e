/*
 * Resolves matches and obstacle damage on the puzzle grid. check_color_set finds line and square
 * matches, marks nearby obstacles through obstacle_panel_check, scores each combo group by its
 * size, picks a special-panel kind per group, and then deletes matched panels or damages
 * obstacles. obstacle_damege_panel lowers an obstacle's strength and, when it breaks, rebuilds the
 * cell from the obstacle_panel and obstacle_in_panel codes, queues break effects in numbered
 * slots, and updates clear-target counters. control_check, check_next_panel and check_next_chain
 * try swapping neighbouring colours to find a move that would match, and store the result in
 * control_number and control_way. obstacle_damege_torn is shared: 0 means untouched, 1 means
 * marked next to a match, and 2 means damaged in this pass. obstacle_damege_reset sets it back to
 * 0.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;

public partial class puzzle_main : MonoBehaviour {

	private void check_color_set(){
		for (int i = MAIN_MOVE_MIN_X; i < MAX_X; i++) {
			for (int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++) {
				// Copies the colours before any cell is deleted or changed in this pass.
				unique_flick_Color[i,j] = panelToColor[i,j];
			}
		}
		int check_color = 0;
		int chain_check = 0;
		for (int i = MAIN_MOVE_MIN_X; i < MAX_X; i++) {
			for (int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++) {
				// Only colours 1 to 10 on a drawn cell count as matchable here. Values above 10
				// are item panels and are handled at the stage_item_shoot check further down.
				if (panelToColor [i, j] > 0 && panelToDrawable[i,j] > 0 && panelToColor [i, j] < 11) {
					int checkY = count_checkY (i, j);
					int checkX = count_checkX (i, j, delcheck_ball);
					check_color = 0;
					panel_back_num = 0;
					int square_check2 = square_count_check(i,j, 0);
					bool key_get_except = false;
					// A line of 4 or more takes priority over a square, so the square branch runs
					// only when neither axis reaches 4.
					if(checkY >= 4 || checkX >= 4){
						key_get_except = true;
					}
					if (square_check2 > 0 && !key_get_except) {
						chain_check++;
						// A cell that already has a combo group id (combocheck_data > 0) skips the
						// mode-1 call. Only unassigned cells make it.
						if(combocheck_data[i,j] > 0) {

						} else {
							square_check2 = square_count_check(i,j, 1);
						}
						obstacle_panel_check(i,j);
						// chain_count grows only while last_count_flag is set. The first time it
						// passes 10, COLOR_SET rises by one, and plus_color blocks further rises
						// until something clears it.
						if(last_count_flag){
							chain_count++;
							if(!plus_color && chain_count > 10){
								COLOR_SET++;
								plus_color = true;
							}
						}

					} else if (checkY >= 3 || checkX >= 3) {
						chain_check++;
						if(combocheck_data[i,j] > 0) {

						} else {
							check_color = t_count_checkX(i,j,panelToColor[i,j],panelToDrawable[i,j], 0);
						}
						obstacle_panel_check(i,j);
						if(last_count_flag){
							chain_count++;
							if(!plus_color && chain_count > 10){
								COLOR_SET++;
								plus_color = true;
							}
						}
					}
				}
			}
		}
		// Counts matched cells per combo group id. Every id in combocheck_data must therefore be
		// below MAIN_PANEL.
		int[] setConboCheck = new int[MAIN_PANEL];
		for (int i = MAIN_MOVE_MIN_X; i < MAX_X; i++) {
			for (int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++) {
				if(combocheck_data[i,j] > 0) {
					if(gametarget1 == panelToColor[i,j]){
					}
					setConboCheck[combocheck_data[i,j]]++;
				}
			}
		}
		// conbo_num rises before a group is scored, so later groups earn a larger multiplier.
		// Example: with conbo_num at 0, groups of 3 and 4 cells add 60*1 + 120*2 = 300. A group of
		// 1 or 2 cells still raises conbo_num but adds no score.
		for (int i = 0; i < MAIN_PANEL; i++) {
			if(setConboCheck[i] > 0){
				conbo_num++;
				if(setConboCheck[i] == 3){
					score_count += 60 * conbo_num;
				}
				if(setConboCheck[i] == 4){
					score_count += 120 * conbo_num;
				}
				if(setConboCheck[i] >= 5){
					score_count += 200 * conbo_num;
				}
			}
		}
		setScore_check ();
		// The four passes that follow write unique_add_panel only while it is still 0, so the
		// first pass that fits wins. The order is: a 5+ line gives 4, then 3+ on both axes gives
		// 5, then checkX 4+ gives 3, then checkY 4+ gives 2, then a square gives 1.
		for (int i = MAIN_MOVE_MIN_X; i < MAX_X; i++) {
			for (int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++) {
				if(panelToColor [i, j] > 0 && panelToDrawable[i,j] > 0 && panelToColor [i, j] < 11){
					int checkY = count_checkY (i, j);
					int checkX = count_checkX (i, j, delcheck_ball);
					if(checkY >= 5 || checkX >= 5) {
						if(unique_add_panel[combocheck_data[i,j]] == 0){
							unique_add_panel[combocheck_data[i,j]] = 4;
							unique_add_flag = true;
						}
					}
				}
			}
		}
		for (int i = MAIN_MOVE_MIN_X; i < MAX_X; i++) {
			for (int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++) {
				if(panelToColor [i, j] > 0 && panelToDrawable[i,j] > 0 && panelToColor [i, j] < 11){
					int checkY = count_checkY (i, j);
					int checkX = count_checkX (i, j, delcheck_ball);
					if(checkY >= 3 && checkX >= 3){
						if(unique_add_panel[combocheck_data[i,j]] == 0){
							unique_add_panel[combocheck_data[i,j]] = 5;
							unique_add_flag = true;
						}
					}
				}
			}
		}
		for (int i = MAIN_MOVE_MIN_X; i < MAX_X; i++) {
			for (int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++) {
				if(panelToColor [i, j] > 0 && panelToDrawable[i,j] > 0 && panelToColor [i, j] < 11){
					int checkY = count_checkY (i, j);
					int checkX = count_checkX (i, j, delcheck_ball);
					if(checkY >= 4 || checkX >= 4) {
						if(checkX >= 4){
							if(unique_add_panel[combocheck_data[i,j]] == 0){
								unique_add_panel[combocheck_data[i,j]] = 3;
								unique_add_flag = true;
							}
						} else if(checkY >= 4){
							if(unique_add_panel[combocheck_data[i,j]] == 0){
								unique_add_panel[combocheck_data[i,j]] = 2;
								unique_add_flag = true;
							}
						}
					}
				}
			}
		}
		for (int i = MAIN_MOVE_MIN_X; i < MAX_X; i++) {
			for (int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++) {
				if(panelToColor [i, j] > 0 && panelToDrawable[i,j] > 0 && panelToColor [i, j] < 11){
					int square_check = square_count_check(i,j, 0);
					if(square_check > 0){
						if(unique_add_panel[combocheck_data[i,j]] == 0){
							unique_add_panel[combocheck_data[i,j]] = 1;
							unique_add_flag = true;
						}
					}
				}
			}
		}
		// When uptest is 7 the whole deletion step is skipped, and uptest moves to 8 at the end of
		// the method.
		bool delbool = false;
		if(uptest != 7) {
			for (int i = MAIN_MOVE_MIN_X; i < MAX_X; i++) {
				for (int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++) {
					if(panelToDrawable[i,j] > 0){
						// Only colours 1 to 9 are deleted here, a narrower range than the matching
						// scans above, which take up to 10.
						if(panelToColor[i, j] > 0 && panelToColor[i, j] < 10) {
							int checkY_num = count_checkY_b (i, j);
							int checkX_num = count_checkX_b (i, j, delcheck_ball);
							int check_square = square_count_check(i,j, 0);
							if(combocheck_data[i,j] > 0) {
								if(check_square > 0 || checkY_num >= 3 || checkX_num >= 3) {
									// In a matched cell, a type-3 obstacle takes damage instead of
									// being removed. A cell whose panel id equals its group id, in
									// a group that earned a special kind, goes to
									// target_panel_deleffect. Every other matched cell is deleted
									// and sets delbool.
									if(obstacle_type[i,j] == 3){
										obstacle_damege_panel(i,j,1,obstacle_damage);
									} else if(combocheck_data[i,j] == panelToDrawable[i,j] 
									          && unique_add_panel[combocheck_data[i,j]] > 0){
										target_panel_deleffect(i,j);
									} else {
										new_panel_del(i,j);
										delbool = true;
									} 
								}
							} 
						} else if(obstacle_damege_torn[i,j] == 1 && obstacle_type[i,j] == 1) {
							obstacle_damege_panel(i,j,1,obstacle_damage);
						}
					}
					// An item panel (colour above 10) flagged stage_item_shoot is removed whenever
					// any match happened in this pass. Its move-SE entries are cleared first, and
					// del_item_check is 1 only around the new_panel_del call.
					if(stage_item_shoot[i,j] == 1 && panelToColor[i,j] > 10 && chain_check > 0){
						itemPanelDels = true;
						del_item_check[i,j] = 1;
						movese_amount[panelToDrawable[i,j]] = "0";
						movese_section[panelToDrawable[i,j]] = string.Empty;
						movese_moveline[panelToDrawable[i,j]] = "0";
						new_panel_del(i,j);
						del_item_check[i,j] = 0;
					}
					// Flags any combo group that contains a painting_panel 2 cell, so the next
					// loop can spread painting to the group's other cells.
					if(combocheck_data[i,j] > 0 && painting_panel[i,j] == 2){
						painting_combocheck[combocheck_data[i,j]] = 1;
					}
				}
			}
			for (int i = MAIN_MOVE_MIN_X; i < MAX_X; i++) {
				for (int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++) {
					if(panelToDrawable[i,j] > 0 && panelToColor[i,j] == 0 
					   && obstacle_type[i,j] == 0 && obstacle_color[i,j] > 0){
						obstacle_in_panel[i,j] = 0;
					}
					// Every painting_panel 0 cell in a flagged group becomes 1, and painting_flag
					// tells the rest of the class to handle it.
					if(painting_panel[i,j] == 0 && painting_combocheck[combocheck_data[i,j]] == 1) {
						painting_panel[i,j] = 1;
						painting_flag = true;
					}
				}
			}
			// Clears painting_combocheck for indices 1 up to the number of cells, ready for the
			// next pass. Undrawn cells also lose their colour here.
			int combocheck_set = 1;
			for (int i = MAIN_MOVE_MIN_X; i < MAX_X; i++) {
				for (int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++) {
					if(panelToDrawable[i,j] == 0) {
						panelToColor[i,j] = 0;
					} 
					painting_combocheck[combocheck_set] = 0;
					combocheck_set++;
				}
			}
		}
		// Deleting a normal panel ends the combo sequence: both combo counters and the deletion
		// timers go back to zero.
		if (delbool) {
			conbo_num = 0;
			back_conbo_num = 0;
			if(menu.player_se){
			}
			if(menu.player_se){
			}
			if(uptest != 7){
			}
			del_time_reset();
		}
		if (uptest == 7) {
			uptest = 8;
		}
	}
	/// <summary>
	/// Called repeatedly; each call plays at most one combo sound while back_conbo_num lags behind
	/// conbo_num. Sounds use indices 0 to 6. Once back_conbo_num passes 6, it plays index 6 and
	/// jumps straight to conbo_num. Example: with conbo_num 3 and back_conbo_num 0, three calls
	/// play indices 0, 1 and 2, and the fourth call clears conbo_flag.
	/// </summary>
	private void conbo_seup(){
		bool key = false;
		if (back_conbo_num < conbo_num) {
			if(back_conbo_num > 6) {
				if(menu.player_se){
					combo_bgm[6].PlayOneShot(combo_bgm[6].clip);
				}
				back_conbo_num = conbo_num;
			} else {
				if(menu.player_se){
					combo_bgm[back_conbo_num].PlayOneShot(combo_bgm[back_conbo_num].clip);
				}
				back_conbo_num++;
			}
			key = true;
		}
		if (!key) {
			conbo_flag = false;
		}
	}
	/// <summary>
	/// Searches the board for a move to suggest. control_setup stops the colour search once a
	/// strong match is found, and union_flag stops the unique-panel search once adjacent unique
	/// panels are found.
	/// </summary>
	private void control_check(){
		int del_move_back = 0;
		int now_move_count = 0;
		for (int i = MAIN_MOVE_MIN_X; i < MAX_X; i++) {
			for (int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++) {
				if(!control_setup && 
				   obstacle_panel[i,j] == 0 && panelToColor [i, j] > 0 && panelToDrawable[i,j] > 0) {
					check_next_panel(i,j,1);
				}
				if(!control_setup && !union_flag && 
				   obstacle_panel[i,j] == 0 && panelToDrawable[i,j] > 0 && unique_panel[panelToDrawable[i,j]] > 0) {
					// The first unique panel seen becomes the fallback choice with way 0, unless a
					// colour move was already stored.
					if(control_number == 0){
						control_number = panelToDrawable[i,j];
						control_way = 0;
					}
					unique_control = panelToDrawable[i,j];
					check_union_panel(i,j,1);
				}
			}
		}
		// Saves the chosen panel's local position so it can be restored later.
		if (control_number > 0) {		
			control_pm_backX = _instance [control_number].transform.localPosition.x;
			control_pm_backY = _instance [control_number].transform.localPosition.y;
		}
	}
	/// <summary>
	/// Swaps the two colours, checks for a match only at the second cell (which now holds the first
	/// cell's colour), then swaps them back, so the board never changes. way records the direction:
	/// 1 is i+1, 2 is i-1, 3 is j+1, 4 is j-1.
	/// </summary>
	private void check_next_chain(int i1, int j1, int i2, int j2, int way){
		int back_color1 = panelToColor [i1, j1];
		int back_color2 = panelToColor [i2, j2];
		int back_panelnum1 = panelToDrawable[i1, j1];
		int back_panelnum2 = panelToDrawable[i2, j2];
		panelToColor [i1, j1] = back_color2;
		panelToColor [i2, j2] = back_color1;
		int checkY = count_checkY (i2, j2);
		int checkX = count_checkX (i2, j2, delcheck_ball);
		int check_square = square_count_check (i2, j2, 0);
		// A 5-line, a cross, a 4-line or a square all count as strong. They store the move and set
		// control_setup, which stops check_next_panel and control_check from trying more swaps.
		if (checkX >= 5 || checkY >= 5) {
			control_number = back_panelnum1;
			control_way = way;
			control_setup = true;
		} 
		else if (checkX >= 3 && checkY >= 3) {
			control_number = back_panelnum1;
			control_way = way;
			control_setup = true;
		} else if (checkX >= 4 || checkY >= 4) {
			control_number = back_panelnum1;
			control_way = way;
			control_setup = true;
		} else if (check_square > 0){
			control_number = back_panelnum1;
			control_way = way;
			control_setup = true;
		} else if (checkX >= 3 || checkY >= 3) {
			if(control_way == 0){
				control_number = back_panelnum1;
				control_way = way;
			}
		}
		panelToColor [i1, j1] = back_color1;
		panelToColor [i2, j2] = back_color2;
	}
	/// <summary>
	/// Looks for a unique panel next to (i,j) that is not covered by an obstacle. The four checks
	/// run in order i-1, i+1, j+1, j-1, and a later hit overwrites control_way, so the last
	/// matching direction wins.
	/// </summary>
	private void check_union_panel(int i, int j, int select_num){
		if (i > 0 && panelToDrawable[i-1,j] > 0 && unique_panel[panelToDrawable[i-1,j]] > 0 
		    && obstacle_panel[i-1,j] == 0) {
			union_flag = true;
			control_number = panelToDrawable[i,j];
			control_way = 2;
		} 
		if (i < MAIN_MOVE_MAX_X && panelToDrawable[i+1,j] > 0 && unique_panel[panelToDrawable[i+1,j]] > 0
		    && obstacle_panel[i+1,j] == 0) {
			union_flag = true;
			control_number = panelToDrawable[i,j];
			control_way = 1;
		} 
		if (j < MAIN_MOVE_MAX_Y && panelToDrawable[i,j+1] > 0 && unique_panel[panelToDrawable[i,j+1]] > 0
		    && obstacle_panel[i,j+1] == 0) {
			union_flag = true;
			control_number = panelToDrawable[i,j];
			control_way = 3;
		} 
		if (j > 0 && panelToDrawable[i,j-1] > 0 && unique_panel[panelToDrawable[i,j-1]] > 0
		    && obstacle_panel[i,j-1] == 0) {
			union_flag = true;
			control_number = panelToDrawable[i,j];
			control_way = 4;
		}
	}
	/// <summary>
	/// Tries each in-bounds neighbour that holds a colour. MAIN_MOVE_MAX_X and MAIN_MOVE_MAX_Y act
	/// as the highest valid index, and the search stops once control_setup becomes true.
	/// </summary>
	private void check_next_panel(int i, int j, int select_num) {
		if (!control_setup && i > 0 && panelToColor [i - 1, j] > 0) {
			check_next_chain (i, j, i - 1, j, 2);
		} 
		if (!control_setup && i < MAIN_MOVE_MAX_X && panelToColor [i + 1, j] > 0) {
			check_next_chain (i, j, i + 1, j, 1);
		}
		if (!control_setup && j < MAIN_MOVE_MAX_Y && panelToColor [i, j + 1] > 0) {
			check_next_chain (i, j, i, j + 1, 3);
		} 
		if (!control_setup && j > 0 && panelToColor [i, j - 1] > 0) {
			check_next_chain (i, j, i, j - 1, 4);
		}
	}
	/// <summary>
	/// Must run between passes. Until it does, obstacle_damege_panel skips every cell already set
	/// to 2.
	/// </summary>
	private void obstacle_damege_reset(){
		for (int i = MAIN_MOVE_MIN_X; i < MAX_X; i++) {
			for (int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++) {
				obstacle_damege_torn[i,j] = 0;
			}
		}
	}
	/// <summary>
	/// adda walks the cells in x-major order as a flat index, so del_time_setlag and del_unique_set
	/// need at least as many entries as there are cells.
	/// </summary>
	private void del_time_reset(){
		int adda = 0;
		for (int x = MAIN_MOVE_MIN_X; x < MAX_X; x++) {
			for (int y = MAIN_MOVE_MIN_Y; y < MAX_Y; y++) {
				del_time_count[x,y] = 0;
				del_time_setlag[adda] = 0;
				del_time_lag[x,y] = 0;
				del_time_number[x,y] = 0;
				del_unique_set[adda] = 0;
				adda++;
			}
		}
	}
	/// <summary>
	/// A cell at 2 is skipped, so each obstacle takes damage at most once per pass. The return
	/// value is true when the broken obstacle leaves a plain or restored panel, and false when it
	/// queues a break effect, holds something inside, or is not yet broken.
	/// </summary>
	private bool obstacle_damege_panel(int i,int j, int setcheck,int damage_num){
		bool key_getpanel = false;
		if (obstacle_damege_torn [i, j] != 2) {
			obstacle_strength[i,j] -= damage_num;
			obstacle_damege_torn[i,j] = 2;
			if(obstacle_strength[i,j] <= 0) {
				score_count += 20;
				// A type-3 block hides its "block" child only for setcheck 1 or 2. With any
				// setcheck it still clears obstacle_panel and obstacle_block.
				if(obstacle_type[i,j] == 3){
					if (setcheck == 1) {
						obstacle_type[i, j] = 0;
						GameObject block = _instance[panelToDrawable[i,j]].transform.Find ("block").gameObject;
						block.SetActive (false);
					}
					if (setcheck == 2) {
						obstacle_type[i, j] = 0;
						GameObject block = _instance[panelToDrawable[i,j]].transform.Find ("block").gameObject;
						block.SetActive (false);	
					}
					if (setcheck == 3) {

					}
					obstacle_panel[i,j] = 0;
					obstacle_block[i,j] = 0;
				}
				if (obstacle_type[i,j] == 1) {
					// Breaking an obstacle_panel 3 cell clears every obstacle field, deletes the
					// panel, and counts down each target with gameclear_target 4 and gametarget 1.
					// The text shows "OK" once a count reaches 0.
					if(obstacle_panel[i,j] == 3){
						if (menu.player_se) {
							lava_panel_break01.PlayOneShot (lava_panel_break01.clip);
						}
						erosio_check = true;
						erosio_emaining = false;
						key_getpanel = true;
						obstacle_panel[i,j] = 0;
						obstacle_type[i,j] = 0;
						obstacle_block[i,j] = 0;
						obstacle_in_panel[i,j] = 0;
						new_panel_del(i,j);
						for (int ii = 0; ii < gameclear; ii++) {
							if(gameclear_target[ii] == 4 && gametarget[ii] == 1){
								gameclear_count_e[ii]--;
								if(gameclear_count_e[ii] <= 0){
									target_text[ii].text = "OK";
									target_text[ii].color = new Color(18f /255f,240f/255f,0f,1f);
								} else {
									target_text[ii].text = "" + gameclear_count_e[ii];
								}
							}
						}
					} else {
						if(obstacle_panel[i,j] == 7){
							
						} else if(obstacle_panel[i,j] == 4 || obstacle_panel[i,j] == 8 || obstacle_panel[i,j] == 10) {
							int delown = 1;
							bool keyRoop = true;
							// Takes the first slot from index 1 where both del_obstaclecheck_data
							// and del_panel_item are 0. The value 2 marks the slot as a broken
							// obstacle, where the not-yet-broken path writes 1. The effect type is
							// 2 for inner codes 22 and 23, 3 for panel 10, and 1 otherwise.
							while (keyRoop) {
								if (del_obstaclecheck_data [delown] == 0 && del_panel_item [delown] == 0) {
									keyRoop = false;
									del_obstaclecheck_data [delown] = 2;
									if (obstacle_in_panel [i, j] == 22 || obstacle_in_panel [i, j] == 23) {
										del_obstacletype_data [delown] = 2;
									} else if (obstacle_panel [i, j] == 10) {
										del_obstacletype_data [delown] = 3;
										if (menu.player_se) {

										}
									} else {
										del_obstacletype_data [delown] = 1;
										if (menu.player_se) {

										}
									}
									del_obstacle_data [delown] = panelToDrawable [i, j];
									
									// A lag of 2 takes 40 off the slot's timer. Every other lag
									// takes set_timelag.
									if (del_time_lag [i, j] == 3) {
										del_obstacle_time [delown] -= set_timelag;
									} else if (del_time_lag [i, j] == 2) {
										del_obstacle_time [delown] -= 40;
									} else {
										del_obstacle_time [delown] -= set_timelag;
									}
									
									setBrak [delown].transform.localPosition = _instance [panelToDrawable [i, j]].transform.localPosition;
									obstacle_deleffect_flag = true;
									break;
								}
								delown++;
							}
							for (int ii = 0; ii < gameclear; ii++) {
								if(gameclear_target[ii] == 4 && gametarget[ii] == 2){
									gameclear_count_e[ii]--;
									if(gameclear_count_e[ii] <= 0){
										target_text[ii].text = "OK";
										target_text[ii].color = new Color(18f /255f,240f/255f,0f,1f);
									} else {
										target_text[ii].text = "" + gameclear_count_e[ii];
									}
								}
							}
							key_getpanel = false;
							if(obstacle_panel[i,j] == 8){

							}
							if(obstacle_panel[i,j] == 10){

							}
						} else if(obstacle_panel[i,j] == 9){
							GameObject block = _instance[panelToDrawable[i,j]].transform.Find ("block").gameObject;
							block.SetActive (false);
							obstacle_panel[i,j] = 12;
							panelToColor[i,j] = obstacle_color[i,j];
							panelToColor[i,j] = obstacle_color[i,j];
							obstacle_color[i,j] = 0;
							key_getpanel = true;
						} else {
							key_getpanel = true;
						}
						// When something is held inside, the cell is rebuilt from it. Inner 8 or
						// 19 becomes panel 9 with colour 12 stored, and inner 14 gives colour 11.
						// Inner 11 becomes panel 3 and starts erosion the first time. Inner 16
						// becomes panel 7, and inner 22 or 23 becomes panel 10 with strength 1 or
						// 2. A held unique panel or colour is moved onto the panel instead.
						if(obstacle_in_panel [i, j] > 0 || obstacle_color [i, j] > 0 || obstacle_unique_panel [i, j] > 0){
							if(obstacle_in_panel[i,j] == 8) {
								obstacle_in_panel[i,j] = 0;
								obstacle_panel[i,j] = 9;
								obstacle_strength[i,j] = 1;
								obstacle_type[i,j] = 1;
								obstacle_block[i,j] = 1;
								obstacle_color[i,j] = 12;
								panelToColor[i,j] = 0;
							} else if(obstacle_in_panel[i,j] > 0){
								key_getpanel = false;
								if(obstacle_in_panel[i,j] == 14) {
									panelToColor[i,j] = 11;
								} else if(obstacle_in_panel[i,j] == 11){
									obstacle_panel[i,j] = 3;
									obstacle_type[i,j] = 1;
									obstacle_strength[i,j] = 1;
									obstacle_block[i,j] = 1;
									panelToColor[i,j] = 0;
									if(!erosio_emaining) {
										erosio_check = true;
										erosio_emaining = true;
									}
								} else if(obstacle_in_panel[i,j] == 16){
									obstacle_panel[i,j] = 7;
									obstacle_type[i,j] = 1;
									obstacle_strength[i,j] = 1;
									obstacle_block[i,j] = 1;
									panelToColor[i,j] = 0;
									GameObject block = _instance[panelToDrawable[i,j]].transform.Find ("Image").gameObject;
									block.GetComponent<SpriteRenderer>().sprite = block_image6;
								} else if(obstacle_in_panel[i,j] == 22 || obstacle_in_panel[i,j] == 23){
									obstacle_panel[i,j] = 10;
									obstacle_type[i,j] = 1;
									if(obstacle_in_panel[i,j] == 23){
										obstacle_strength[i,j] = 2;
									} else {
										obstacle_strength[i,j] = 1;
									}
									obstacle_block[i,j] = 1;
									obstacle_color[i,j] = 0;
									panelToColor[i,j] = 0;
									GameObject block = _instance[panelToDrawable[i,j]].transform.Find ("Image").gameObject;
									block.SetActive(true);
									if(obstacle_in_panel[i,j] == 23){
										block.GetComponent<SpriteRenderer>().sprite = block_image1;
									} else {
										block.GetComponent<SpriteRenderer>().sprite = block_image1_3;
									}
								} else if(obstacle_in_panel[i,j] == 19){
									obstacle_panel[i,j] = 9;
									obstacle_strength[i,j] = 1;
									obstacle_type[i,j] = 1;
									obstacle_block[i,j] = 1;
									obstacle_color[i,j] = 12;
									panelToColor[i,j] = 0;
								}
								obstacle_in_panel[i,j] = 0;
							} else if(obstacle_unique_panel[i, j] > 0){
								unique_panel[panelToDrawable[i,j]] = obstacle_unique_panel[i,j];
								obstacle_unique_panel[i, j] = 0;
								obstacle_panel[i,j] = 0;
								obstacle_type[i,j] = 0;
								obstacle_block[i,j] = 0;
							} else {
								panelToColor[i,j] = obstacle_color[i,j];
								panelToColor[i,j] = obstacle_color[i,j];
								obstacle_panel[i,j] = 0;
								obstacle_strength[i,j] = 0;
								obstacle_type[i,j] = 0;
								obstacle_block[i,j] = 0;
								obstacle_color[i,j] = 0;
							}
						} else {
							// With nothing inside, the panel is deleted. Its deletion group gets
							// set_timelag only if that group has no lag yet.
							new_panel_del(i,j);
							if(del_time_setlag[del_time_number[i,j]] == 0){
								del_time_setlag[del_time_number[i,j]] = set_timelag;
							}
							obstacle_panel[i,j] = 0;
							obstacle_type[i,j] = 0;
							obstacle_block[i,j] = 0;
						}
					}
				
				}
			} else if(obstacle_panel[i,j] == 4 || obstacle_panel[i,j] == 8 || obstacle_panel[i,j] == 10) {
				int delown = 1;
				bool keyRoop = true;
				while (keyRoop) {
					if (del_obstaclecheck_data [delown] == 0 && del_panel_item [delown] == 0) {
						keyRoop = false;
						if (obstacle_in_panel [i, j] == 22 || obstacle_in_panel [i, j] == 23) {
							del_obstacletype_data [delown] = 2;
						} else if (obstacle_panel [i, j] == 10) {
							del_obstacletype_data [delown] = 3;
							if (menu.player_se) {

							}
						} else {
							del_obstacletype_data [delown] = 1;
							if (menu.player_se) {

							}
						}
						del_obstaclecheck_data [delown] = 1;
						del_obstacle_data [delown] = panelToDrawable [i, j];
						if (del_time_lag [i, j] == 3) {
							del_obstacle_time [delown] -= set_timelag;
						} else if (del_time_lag [i, j] == 2) {
							del_obstacle_time [delown] -= 40;
						} else {
							del_obstacle_time [delown] -= set_timelag;
						}
						obstacle_deleffect_flag = true;
						setBrak [delown].transform.localPosition = _instance [panelToDrawable [i, j]].transform.localPosition;
						break;
					}
					delown++;
				}
			}
		} 
		// Runs on every call, including skipped ones, so the lag set for this cell by the match
		// step never carries into the next pass.
		del_time_lag [i, j] = 0;
		return key_getpanel;
	}
	/// <summary>
	/// The slot at counts first takes its own index. Every panel-6 cell not yet marked in
	/// del_padlockout_data is collected from index 1, and Random.Range(1, setcount) picks one of
	/// them. Example: 3 candidates give setcount 4 and a pick in 1 to 3. With no candidate, the
	/// item slot is cleared. Either way the cell at (i,j) loses its obstacle.
	/// </summary>
	private void obstacle_delkey(int i, int j, int counts){
		bool key_check = true;
		key_check = false;
		del_obstacle_data [counts] = counts;
		int[] setPanel_x = new int[MAIN_PANEL];
		int[] setPanel_y = new int[MAIN_PANEL];
		int[] setPanel_num = new int[MAIN_PANEL];
		int setcount = 1;
		for (int j2 = 0; j2 < MAX_X; j2++) {
			for (int j3 = 0; j3 < MAX_Y; j3++) {
				if(obstacle_panel[j2,j3] == 6 && del_padlockout_data[panelToDrawable[j2,j3]] == 0){
					setPanel_num[setcount] = panelToDrawable[j2,j3];
					setPanel_x[setcount] = j2;
					setPanel_y[setcount] = j3;
					setcount++;
				}
			}
		}
		if(setcount > 1){
			int bai = UnityEngine.Random.Range (1, setcount);
			del_padlock_data[counts] = setPanel_num[bai];
			del_padlockout_data[setPanel_num[bai]] = 1;
			obstacle_panel[i,j] = 0;
		} else {
			del_panel_item[counts] = 0;
			obstacle_panel[i,j] = 0;
		}	
	}
	/// <summary>
	/// Damages each in-bounds neighbour that holds a type-1 obstacle and is not yet at 2 in this
	/// pass.
	/// </summary>
	private void obstacle_panel_damege(int x,int y){
		if (y < MAIN_MOVE_MAX_Y && 
		    obstacle_damege_torn [x, y + 1] != 2 && obstacle_type [x, y + 1] == 1) {
			obstacle_damege_panel (x, y + 1, 1, obstacle_damage);
		}
		if (y > 0 && 
		    obstacle_damege_torn [x, y - 1] != 2 && obstacle_type [x, y - 1] == 1) {
			obstacle_damege_panel (x, y - 1, 1, obstacle_damage);
		}
		if (x < MAIN_MOVE_MAX_X && 
		    obstacle_damege_torn [x + 1, y] != 2 && obstacle_type [x + 1, y] == 1) {
			obstacle_damege_panel (x + 1, y, 1, obstacle_damage);
		}
		if (x > 0 && 
		    obstacle_damege_torn [x - 1, y] != 2 && obstacle_type [x - 1, y] == 1) {
			obstacle_damege_panel (x - 1, y, 1, obstacle_damage);
		}
	}
	/// <summary>
	/// Sets the cell itself to 1 whenever it holds an obstacle. Neighbours go to 1 only from 0, so
	/// a neighbour already damaged in this pass keeps its 2.
	/// </summary>
	private void obstacle_panel_check(int x,int y){
		if (obstacle_panel [x, y] > 0) {
			obstacle_damege_torn [x, y] = 1;
		}
		if (y < MAIN_MOVE_MAX_Y &&	obstacle_panel [x, y + 1] > 0 
		    && obstacle_damege_torn [x, y + 1] == 0) {
			obstacle_damege_torn [x, y + 1] = 1;
		}
		if (y > 0 &&					obstacle_panel [x, y - 1] > 0 
		    && obstacle_damege_torn [x, y - 1] == 0) {
			obstacle_damege_torn [x, y - 1] = 1;
		}
		if (x < MAIN_MOVE_MAX_X && 	obstacle_panel [x + 1, y] > 0 
		    && obstacle_damege_torn [x + 1, y] == 0) {
			obstacle_damege_torn [x + 1, y] = 1;
		}
		if (x > 0 && 					obstacle_panel [x - 1, y] > 0 
		    && obstacle_damege_torn [x - 1, y] == 0) {
			obstacle_damege_torn [x - 1, y] = 1;
		}
	}
}
