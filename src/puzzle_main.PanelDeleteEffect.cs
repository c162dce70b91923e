/*
 * Advances the removal animation of every panel slot flagged in del_setcheck_data by one step per
 * call, and resets all per-slot removal data to end the removal phase once no slot is flagged.
 * Each slot index i picks a set of parallel arrays (timers, stage numbers, saved positions, effect
 * objects) and one branch: a delay countdown, a scripted move read from comma-separated code and
 * amount strings, a short hold timer, a key effect handed to del_key_effect, a staged arc flight
 * to the enemy or a goal icon that counts toward clear goals, or a grow-and-shrink explosion. A
 * slot moves between branches only through these shared arrays; for example, a scripted move ends
 * by setting del_panel_item to 0, so later calls send the slot to the flight or explosion branch.
 * focus_flag records whether any slot was still busy, and the cleanup at the end runs only when it
 * stays false.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.Events;

public partial class puzzle_main : MonoBehaviour {

	#region　パネル消去演出
	/// <summary>
	/// パネル消去演出
	/// パネル消去演出アニメーションのメソッドです
	/// </summary>
	void panel_deleffect () {
		// Every branch below sets focus_flag for a flagged slot, so it stays false only when no
		// slot has del_setcheck_data set.
		bool focus_flag = false;
		GameObject _instance_panel,block_obj,image;
		// now_speed is reset to moveSpeed for each slot, so one slot's acceleration from
		// del_wait_box does not carry into the next.
		float now_speed = moveSpeed;
		// Slot 0 is skipped, which matches the reset loop at the end that numbers cells from 1.
		for(int i=1;i<MAIN_PANEL;i++){
			now_speed = moveSpeed;
			if (del_setcheck_data [i] == true) {
				// A positive del_time_setlag holds the slot for that many calls before any
				// animation starts, and wait_time is zeroed on each held call.
				if (del_time_setlag [i] > 0) {
					del_time_setlag [i]--;
					wait_time = 0;
					focus_flag = true;
				} else {
					bool target_flag = false;
					int target_num = 0;
					// Checks whether the removed colour feeds a clear goal: type 1 needs the exact
					// colour and an unfinished goal, type 4 with target 4 matches colour 8, and
					// type 3 matches colour 11. If several goals match, target_num takes the last
					// matching index.
					for(int tar_count=0;tar_count < gameclear;tar_count++){
						if (gameclear_target [tar_count] == 1 && delcheck_color [i] == gametarget [tar_count] && gameclear_check[tar_count] == false) {
							target_flag = true;
							target_num = tar_count;
						}

						if (gameclear_target [tar_count] == 4 && gametarget [tar_count] == 4 && delcheck_color [i] == 8) {
							target_flag = true;
							target_num = tar_count;
						}
						if (gameclear_target [tar_count] == 3 && delcheck_color [i] == 11) {
							target_flag = true;
							target_num = tar_count;
						}
					}
					// Item 1 is a scripted move: del_movese_section holds the move codes,
					// del_movese_amount the matching amounts, del_moveset_acction the current
					// index into both, and del_moveset_count the distance already covered in the
					// current step.
					if(del_panel_item[i] == 1){
						focus_flag = true;
						_instance_panel = _del_panel [i];
						// If either string is empty, the slot stays in this branch without moving.
						if (del_movese_section [i] != string.Empty && del_movese_amount [i] != string.Empty) {
							string[] column_movese = del_movese_section [i].Split (","[0]);
							string[] column_amount = del_movese_amount [i].Split (","[0]);
							// When the index reaches the number of amounts the script is finished,
							// and the slot does nothing more here.
							if(column_amount.Length > del_moveset_acction[i]){
								// A del_wait_box of 1 or more turns on acceleration: it rises by
								// SPEED_UP per call and is set to MAX_SPEED once its value minus
								// one reaches MAX_SPEED, and the step length is that value minus
								// one. A value below 1 keeps plain moveSpeed.
								if (del_wait_box [i] >= 1) {
									if (del_wait_box [i] - 1 < MAX_SPEED) {
										del_wait_box [i] += SPEED_UP;
									} else {
										del_wait_box [i] = MAX_SPEED;
									}
									now_speed = del_wait_box [i] - 1;
								}
								// del_movementdata_f is a lead-in distance: while it is above bpW
								// it is only reduced by the step, and the script codes start once
								// it falls to bpW or below.
								if (del_movementdata_f [i] > bpW) {
									//初期化した距離から残り距離を引き現在の消去減算値を導きだす　0ではないとき
									del_movementdata_f [i] -= now_speed;
								} else {
									bool target_PN = false;
									float target_x = 0;
									float target_y = 0;
									// Codes 61 to 64 jump instead of moving; 63 shifts the target
									// down by bpW and 64 shifts it up by bpW.
									if (column_movese [del_moveset_acction[i]] == "61") {
										//指定１の位置に移動
										target_PN = true;
									}
									if (column_movese [del_moveset_acction[i]] == "62") {
										//指定2の位置に移動
										target_PN = true;
									}
									if (column_movese [del_moveset_acction[i]] == "63") {
										//最端1の位置に
										target_PN = true;
										target_y -= bpW;
									}
									if (column_movese [del_moveset_acction[i]] == "64") {
										//最端2の位置に
										target_PN = true;
										target_y = bpW;
									}
									if (target_PN == true) {
										// The amount is "a.b", and a and b index setPanelPos for x
										// and y. Text without a dot, or with a non-number, makes
										// the index or int.Parse throw. The step then ends at once
										// with a zeroed counter.
										string focus_num = column_amount [del_moveset_acction [i]];
										string[] tar_num = focus_num.Split ("."[0]);
										int num_one = int.Parse (tar_num [0]);
										int num_two = int.Parse (tar_num [1]);
										_instance_panel.transform.localPosition = new Vector3 (
											setPanelPos [num_one] + target_x, 
											setPanelPos [num_two] + target_y, 
											0f);
										del_moveset_count [i] = 0;
										del_moveset_acction [i]++;
									} else {

										// For the other codes the amount is a distance in the same
										// units as now_speed, and steps repeat until
										// del_moveset_count reaches it.
										float move_num = float.Parse (column_amount [del_moveset_acction [i]]);

										if (del_moveset_count [i] < move_num) {
											// stacky_move shortens only the last step, and only
											// when the next code is "50". For example, amount 100,
											// counted 95 and speed 10 give -5, so the panel moves
											// 5 and lands exactly. In every other case a step may
											// pass the amount, and the excess is carried into the
											// next step.
											float stacky_move = move_num - (del_moveset_count [i] + now_speed);
											if (stacky_move > 0) {
												stacky_move = 0;
											} else if (column_movese [del_moveset_acction [i] + 1] != "50") {
												stacky_move = 0;
											}
											del_moveset_count [i] += now_speed;
											// Codes 1 and 41 move left, 2 and 42 right, 3 and 43
											// up, 4 and 44 down, 23 down-left and 22 down-right,
											// each by the step length.
											if (column_movese [del_moveset_acction [i]] == "1") {
												_instance_panel.transform.localPosition -= new Vector3 (now_speed + stacky_move, 0f, 0f);
											}
											if (column_movese [del_moveset_acction [i]] == "41") {
												_instance_panel.transform.localPosition -= new Vector3 (now_speed + stacky_move, 0f, 0f);
											}
											// Codes 51 to 54 show the panel and slide its child
											// "Image" back toward its local origin. The step is
											// divided by pW because this method sets the panel's
											// scale to pW, and each slide snaps to exactly zero so
											// the image never passes the origin.
											if (column_movese [del_moveset_acction [i]] == "51") {
												_instance_panel.SetActive (true);
												image = _instance_panel.transform.Find ("Image").gameObject;
												if (image.transform.localPosition.x > 0) {
													image.transform.localPosition -= new Vector3 ((now_speed + stacky_move) / pW, 0f, 0f);
													if (image.transform.localPosition.x <= 0) {
														image.transform.localPosition = Vector3.zero;
													}
												}
											}
											if (column_movese [del_moveset_acction [i]] == "2") {
												_instance_panel.transform.localPosition += new Vector3 (now_speed + stacky_move, 0f, 0f);
											}
											if (column_movese [del_moveset_acction [i]] == "42") {
												_instance_panel.transform.localPosition += new Vector3 (now_speed + stacky_move, 0f, 0f);
											}
											if (column_movese [del_moveset_acction [i]] == "52") {
												_instance_panel.SetActive (true);
												image = _instance_panel.transform.Find ("Image").gameObject;
												if (image.transform.localPosition.x < 0) {
													image.transform.localPosition += new Vector3 ((now_speed + stacky_move) / pW, 0f, 0f);
													if (image.transform.localPosition.x >= 0) {
														image.transform.localPosition = Vector3.zero;
													}
												}
											}
											if (column_movese [del_moveset_acction [i]] == "3") {
												_instance_panel.transform.localPosition += new Vector3 (0f, now_speed + stacky_move, 0f);
											}
											if (column_movese [del_moveset_acction [i]] == "43") {
												_instance_panel.transform.localPosition += new Vector3 (0f, now_speed + stacky_move, 0f);
											}
											if (column_movese [del_moveset_acction [i]] == "53") {
												_instance_panel.SetActive (true);
												image = _instance_panel.transform.Find ("Image").gameObject;
												if (image.transform.localPosition.y < 0) {
													image.transform.localPosition += new Vector3 (0f, (now_speed + stacky_move) / pW, 0f);
													if (image.transform.localPosition.y >= 0) {
														image.transform.localPosition = Vector3.zero;
													}
												}
											}
											if (column_movese [del_moveset_acction [i]] == "4") {
												_instance_panel.transform.localPosition -= new Vector3 (0f, now_speed + stacky_move, 0f);
											}
											if (column_movese [del_moveset_acction [i]] == "44") {
												_instance_panel.transform.localPosition -= new Vector3 (0f, now_speed + stacky_move, 0f);
											}
											if (column_movese [del_moveset_acction [i]] == "54") {
												_instance_panel.SetActive (true);
												image = _instance_panel.transform.Find ("Image").gameObject;
												if (image.transform.localPosition.y > 0) {
													image.transform.localPosition -= new Vector3 (0f, (now_speed + stacky_move) / pW, 0f);
													if (image.transform.localPosition.y <= 0) {
														image.transform.localPosition = Vector3.zero;
													}
												}
											}
											if (column_movese [del_moveset_acction [i]] == "23") {
												_instance_panel.transform.localPosition -= new Vector3 (now_speed + stacky_move, now_speed + stacky_move, 0f);
											}
											if (column_movese [del_moveset_acction [i]] == "22") {
												_instance_panel.transform.localPosition -= new Vector3 ((now_speed + stacky_move) * -1, now_speed + stacky_move, 0f);
											}
										} else {
											// Code "0" drops the panel by the step until it
											// reaches the landing height in del_movese_backs. It
											// then snaps to that height and sets del_panel_item to
											// 0, so from the next call the slot goes to the goal
											// flight or explosion branch.
											if (column_movese [del_moveset_acction [i]] == "0") {
												if (del_movese_backs [i] < _instance_panel.transform.localPosition.y) {
													_instance_panel.transform.localPosition -= new Vector3 (0f, now_speed, 0f);
												} else {
													float back_PanelX = _instance_panel.transform.localPosition.x;
													float back_PanelY = _instance_panel.transform.localPosition.z;
													_instance_panel.transform.localPosition = new Vector3 (back_PanelX, del_movese_backs [i], back_PanelY);
													del_panel_item [i] = 0;
													// Colours above 60 drop a treasure: the panel is
													// hidden and the first takara slot whose time is -1
													// starts at the landing point with the panel's
													// sprite. Setting t to takara_drop_count stops the
													// search after one slot, and if no slot is free
													// nothing is spawned.
													if (delcheck_color [i] > 60) {
														_del_panel [i].SetActive (false);
														for (int t = 0; t < takara_drop_count; t++) {
															if (takara_anime_times [t] == -1) {
																takara_anime_sesshin [t] = 1;
																takara_anime_times [t] = 0;
																takara_obj [t].transform.localPosition = new Vector3 (back_PanelX, del_movese_backs [i], 0f);
																GameObject image_tt = _del_panel [i].transform.Find ("Image").gameObject;
																takara_obj [t].GetComponent<Image> ().sprite = image_tt.GetComponent<SpriteRenderer> ().sprite;
																takara_obj [t].SetActive (true);
																t = takara_drop_count;
															}
														}
													}
												}
											} else {
												// Finishing a step snaps any image code's image to
												// its origin and keeps the excess distance. For
												// example, amount 100 after a count of 104 starts
												// the next step at 4.
												if (column_movese [del_moveset_acction [i]] == "51" || column_movese [del_moveset_acction [i]] == "52" || column_movese [del_moveset_acction [i]] == "53" || column_movese [del_moveset_acction [i]] == "54") {
													image = _instance_panel.transform.Find ("Image").gameObject;
													image.transform.localPosition = Vector3.zero;
												}
												float set_count = del_moveset_count [i] - move_num;
												del_moveset_count [i] = set_count;
												del_moveset_acction [i]++;
												// The next step's panel is shown when its code is a
												// plain move from 1 to 4.
												if (column_movese [del_moveset_acction [i]] == "1") {
													_instance_panel.SetActive (true);
												}
												if (column_movese [del_moveset_acction [i]] == "2") {
													_instance_panel.SetActive (true);
												}
												if (column_movese [del_moveset_acction [i]] == "3") {
													_instance_panel.SetActive (true);
												}
												if (column_movese [del_moveset_acction [i]] == "4") {
													_instance_panel.SetActive (true);
												}
											}
										}
									}
								}
							}
						}
					}else if(del_panel_item[i] == 6){
						// Item 6 is a hold of about 16 calls: the counter runs from 0 to 15, then
						// the item becomes 0 and the counter -1, which the increment below brings
						// back to 0 for the next branch.
						wait_time = 0;
						if(delcheck_time[i] == 15){
							del_panel_item[i] = 0;
							delcheck_time[i] = -1;
						}
						delcheck_time[i]++;
						focus_flag = true;
					}else if(del_panel_item[i] == 30){
						focus_flag = true;
						// The slot stays in this branch on every call until its del_panel_item
						// changes.
						del_key_effect(i);
					}else if (target_flag == true) {
						//ターゲットパネルへ移動する処理
						float x1 = 0f;
						float y1 = 0f;
						float x2 = 0f;
						float y2 = 0f;
						float movex = 0f;
						float movey = 0f;
						float ap = 0f;
						float sx = 0f;
						float sy = 0f;
						// Goal flight stages in paneldel_move: 0 waits, 1 holds at the arc start
						// until del_timelag_box runs out, 2 swings around the arc while growing, 3
						// flies straight to the enemy or goal icon while shrinking, and 4 counts
						// the goal and resets the slot.
						switch (paneldel_move [i]) {
						case 0:
							break;
						case 1:
							//柔らかジャンプ
							block_obj = _del_panel [i].transform.Find ("block").gameObject;
							block_obj.SetActive (false);
							// With positive pW, x1 > x2 is false and both y cases add 2 pW, so the
							// end point is (x1 - pW, y1 + pW). The circle's centre is the midpoint
							// (x1 - pW/2, y1 + pW/2), and ap is the chord length, pW times √2.
							x1 = _del_panel [i].transform.localPosition.x;
							y1 = _del_panel [i].transform.localPosition.y;
							x2 = x1 + pW;
							y2 = y1 - pW;
							movex = x2;
							movey = y2;
							if (x1 > x2) {
								movex += pW * 2;
							} else {
								movex -= pW * 2;
							}
							if (y2 > y1) {
								movey += pW * 2;
							} else {
								movey += pW * 2;
							}
							sx = movex - x1;
							sy = movey - y1;
							float mx = x1 + sx / 2;
							float my = y1 + sy / 2;
							// The angle from the centre to the panel, -π/4 for positive pW, is
							// stored only while the slot's angle is 0, so later calls keep it. Its
							// cosine and sine times ap/2 put the panel back on its own position.
							float radian = Mathf.Atan2 (y1 - my , x1 - mx);
							ap = Mathf.Sqrt ((movex - x1) * (movex - x1) + (movey - y1) * (movey - y1));
							if (setenmpt_del_ragian [i] == 0) {
								//丸〜い動きをつくろう
								setenmpt_del_ragian [i] = radian;
							}
							mx += Mathf.Cos (setenmpt_del_ragian [i]) * (ap / 2);
							my += Mathf.Sin (setenmpt_del_ragian [i]) * (ap / 2);
							_del_panel [i].transform.localPosition = new Vector3 (mx, my, 0);
							// When del_timelag_box runs out, the slot moves to stage 2, queues its
							// stored power skill once and plays sounds; colour 12 uses the
							// key-lock sound and sets target_reload.
							if (del_timelag_box [i] > 0) {
								del_timelag_box [i]--;

							} else {
								paneldel_move [i] = 2;
								if (del_panel_skill [i] > 0) {
									powrE_setup [del_panel_skill [i]] = 2;
									del_panel_skill [i] = 0;
									powrE_flag = true;
								}
								//音
								if (delcheck_color [i] == 12) {
									if (menu.player_se == true && key_lock_break02.isPlaying == false) {
										key_lock_break02.PlayOneShot (key_lock_break02.clip);
										target_reload = true;
									}
								} else {
									if (menu.player_se == true && panel_raise01.isPlaying == false) {
										reload01.PlayOneShot (reload01.clip);
										panel_raise01.PlayOneShot (panel_raise01.clip);
									}
								}
							}
							// The panel is moved under del_target_panel keeping its world
							// position, and both panel and image go to the "effect" layer. The
							// computed arc point is saved in del_panel_posX and del_panel_posY as
							// the base for stage 2.
							_del_panel [i].transform.SetParent (del_target_panel.transform, true);
							_del_panel [i].gameObject.layer = LayerMask.NameToLayer ("effect");
							image = _del_panel [i].transform.Find ("Image").gameObject;
							image.gameObject.layer = LayerMask.NameToLayer ("effect");
							del_panel_posX [i] = mx;
							del_panel_posY [i] = my;
							break;
						case 2:
							//柔らかジャンプ２
							focus_flag = true;
							bool rail = true;
							// Stage 2 rebuilds the same circle from the saved base point, so the
							// centre stays fixed while the angle changes by 0.10466667 radians per
							// call; rail is false for positive pW, so the angle decreases.
							x1 = del_panel_posX[i];
							y1 = del_panel_posY[i];
							x2 = x1 + pW;
							y2 = y1 - pW;
							movex = x2;
							movey = y2;
							if (x1 > x2) {
								movex += pW * 2;
							} else {
								movex -= pW * 2;
								rail = false;
							}
							if (y2 > y1) {
								movey += pW * 2;
							} else {
								movey += pW * 2;
							}
							ap = Mathf.Sqrt ((movex - x1) * (movex - x1) + (movey - y1) * (movey - y1));
							sx = movex - x1;
							sy = movey - y1;
							mx = x1 + sx / 2;
							my = y1 + sy / 2;
							mx += Mathf.Cos (setenmpt_del_ragian [i]) * (ap / 2);
							my += Mathf.Sin (setenmpt_del_ragian [i]) * (ap / 2);
							if (rail == true) {
								setenmpt_del_ragian [i] += 0.10466667f;
							} else {
								setenmpt_del_ragian [i] -= 0.10466667f;
							}
							_del_panel [i].transform.localPosition = new Vector3 (mx, my, 0f);
							// Scale grows by pW/30 per call. Once delcheck_time passes 30, the
							// point reached becomes the start point for stage 3.
							_del_panel [i].transform.localScale += new Vector3 (pW / 30, pW / 30, 0);
							delcheck_time [i]++;
							if (delcheck_time [i] > 30) {
								del_panel_posX [i] = mx;
								del_panel_posY [i] = my;
								delcheck_time [i] = 0;
								paneldel_move [i] = 3;
								if (menu.player_se == true) {
									arrow_b1.PlayOneShot (arrow_b1.clip);
								}
							}
							break;
						case 3:
							//敵座標を取得へ移動
							//ターゲットとなる座標の取得
							focus_flag = true;
							// Stage 3 aims at the enemy image, or at the goal icon for target_num
							// when gameclear_flag is set, both taken relative to
							// del_Panel_setting.
							x1 = enemy_img.transform.localPosition.x - del_Panel_setting.transform.localPosition.x;
							y1 = enemy_img.transform.localPosition.y - del_Panel_setting.transform.localPosition.y;
							if (gameclear_flag == true) {
								x1 = target_icon [target_num].transform.localPosition.x - del_Panel_setting.transform.localPosition.x;
								y1 = target_icon [target_num].transform.localPosition.y - del_Panel_setting.transform.localPosition.y;
							}
							// For the first 10 calls the scale shrinks by pW/10 each call.
							if (delcheck_time [i] < 10) {
								_del_panel [i].transform.localScale -= new Vector3 (pW / 10, pW / 10, 0);
							}
							sx = x1 - del_panel_posX [i];
							sy = y1 - del_panel_posY [i];
							// This is a straight interpolation over 20 calls; delcheck_time holds
							// floating values, so at 10 the panel is halfway. For example, moving
							// from (0,0) toward (200,100) it sits at (100,50). From 20 on it sits
							// on the target.
							if (delcheck_time [i] < 20) {
								_del_panel [i].transform.localPosition = new Vector3 (del_panel_posX [i] + sx * (delcheck_time [i] / 20), del_panel_posY [i] + sy * (delcheck_time [i] / 20), 0f);
							} else {
								_del_panel [i].transform.localPosition = new Vector3 (del_panel_posX [i] + sx, del_panel_posY [i] + sy, 0f);
							}
							delcheck_time [i]++;
							if (delcheck_time [i] > 20) {
								delcheck_time [i] = 0;
								paneldel_move [i] = 4;
							}
							break;
						case 4:
							//登録完了系

							_del_panel[i].transform.localScale = new Vector3(pW, pW, 1);
							_del_panel [i].transform.localPosition = new Vector3 (w, 0f, 1f);
							_del_panel[i].transform.SetParent(del_Panel_setting.transform, false);
							_del_panel [i].gameObject.layer = LayerMask.NameToLayer ("Default");
							image = _del_panel [i].transform.Find ("Image").gameObject;
							image.gameObject.layer = LayerMask.NameToLayer ("Default");
							_del_panel[i].SetActive(false);
							setenmpt_del_ragian [i] = 0f;
							delcheck_color [i] = 0;
							unique_addmove_panel [i] = 0;
							delcheck_time [i] = 0f;
							gameclear_count_e [target_num]++;
							del_panel_posX [i] = 0;
							del_panel_posY [i] = 0;
							paneldel_move [i] = 0;
							del_setcheck_data [i] = false;
							if (gameclear_flag == false) {
								//敵のアニメーション条件
								if (enemy_a_num == 21 || enemy_a_num == 100) {
									enemy_action = true;
									enemy_a_num = 20;
								} else {
									if (enemy_a_num == 9) {
										enemy_back_a_num = 20;
									}
								}
							}
							//ターゲット完了条件かどうか
							if(gameclear_count_e[target_num] >= gametarget_count[target_num]){
								target_text[target_num].text = "OK";
								target_text[target_num].color = new Color(
									18f / 255,
									240f / 255,
									0f / 255,
									1f
								);
							}else {
								target_text[target_num].text = string.Empty + (gametarget_count[target_num]-gameclear_count_e[target_num]);
							}

							break;
						}
						focus_flag = true;
					} else {
						// Unique panels gather into the _instance panel given by
						// unique_addmove_panel. On the first call the start point is saved, the
						// panel moves under copulation_panel and its skill is queued.
						if (unique_addmove_panel [i] > 0) {
							//ユニークパネルは、コアに移動した時の処理を行う
							if (delcheck_time [i] == 0) {
								del_panel_posX [i] = _del_panel [i].transform.localPosition.x;
								del_panel_posY [i] = _del_panel [i].transform.localPosition.y;
								_del_panel [i].transform.SetParent (copulation_panel.transform, false);
								if (del_panel_skill [i] > 0) {
									powrE_setup [del_panel_skill [i]] = 2;
									del_panel_skill [i] = 0;
									powrE_flag = true;
								}

							}
							float last_x = _instance [unique_addmove_panel [i]].transform.localPosition.x;
							float last_y = _instance [unique_addmove_panel [i]].transform.localPosition.y;
							float this_x = del_panel_posX [i];
							float this_y = del_panel_posY [i];
							float abs_x = last_x - this_x;
							float abs_y = last_y - this_y;
							// This is a linear move over 10 calls. After 10 the counter jumps to
							// 31, so the cleanup below can run on the same call after the
							// increment.
							_del_panel [i].transform.localPosition = new Vector3 (this_x + abs_x * (delcheck_time [i] / 10), this_y + abs_y * (delcheck_time [i] / 10), 0f);
							if (delcheck_time [i] > 10) {
								delcheck_time [i] = 31;
							}
						} else {
							// Item 5 bomb timeline: calls 0 to 14 tint toward red and grow by
							// pW*1.3/15 each. Call 15 restores white and starts delE_set with a
							// shake, calls 15 to 29 shrink by the same amount back to the start
							// size, and call 16 starts the setBom blast at scale 3.5 pW / w.
							if (del_panel_item [i] == 5) {
								if (delcheck_time [i] == 0) {
									//音
									if (menu.player_se == true && bomb03.isPlaying == false && bomb06.isPlaying == false) {
										bomb03.PlayOneShot (bomb03.clip);
									}
									// Both reparent calls keep the world position, and the panel
									// ends up under del_Panel_setting.
									_del_panel [i].transform.SetParent (Panel_setting.transform, true);
									_del_panel [i].transform.SetParent (del_Panel_setting.transform, true);

								}
								if (delcheck_time [i] == 16) {
									setBom [i].gameObject.SetActive (true);
									setBom [i].Play ();
									setBom [i].transform.localPosition = _del_panel [i].transform.localPosition;
									setBom [i].transform.localScale = new Vector3 (pW * 3.5f / w, pW * 3.5f / w, pW * 3.5f / w);
								}

								if (delcheck_time [i] == 15) {
									image = _del_panel [i].transform.Find ("Image").gameObject;
									image.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f);
									delE_set [i].gameObject.SetActive (true);
									delE_set [i].Play ();
									shake_flag = true;
									delE_set [i].transform.localPosition = _del_panel [i].transform.localPosition;
								}
								if (delcheck_time [i] < 15) {
									image = _del_panel [i].transform.Find ("Image").gameObject;
									image.GetComponent<SpriteRenderer> ().color = new Color (1, 1f - (delcheck_time [i] / 15), 1 - (delcheck_time [i] / 15), 1);
									_del_panel [i].transform.localScale += new Vector3 (pW * 1.3f / 15, pW * 1.3f / 15, 0);
								} else if (delcheck_time [i] < 30) {
									_del_panel [i].transform.localScale -= new Vector3 (pW * 1.3f / 15, pW * 1.3f / 15, 0);
								}

							} else if (del_panel_item [i] == 9) {
								if (delcheck_time [i] == 0) {
									//音
									if (menu.player_se == true) {
										bomb_bomb01.PlayOneShot (bomb_bomb01.clip);
									}
								}
								if (delcheck_time [i] == 20) {
									supar_bom.gameObject.SetActive (true);
									supar_bom.Play ();
									supar_bom.transform.localPosition = _del_panel [i].transform.localPosition;
								}

								if (delcheck_time [i] == 40) {
									copulation_phase = 2;
									setBom [i].gameObject.SetActive (true);
									setBom [i].Play ();
									setBom [i].transform.localPosition = _del_panel [i].transform.localPosition;
									shake_flag = true;
									setBom [i].transform.localScale = new Vector3 (pW * 6 / w, pW * 6 / w, pW * 6 / w);
								}

								if (delcheck_time [i] < 20) {
									image = _del_panel [i].transform.Find ("Image").gameObject;
									image.GetComponent<SpriteRenderer> ().color = new Color (1, 1f - (delcheck_time [i] / 20), 1 - (delcheck_time [i] / 20), 1);
									_del_panel [i].transform.localScale += new Vector3 (pW * 3f / 20, pW * 3f / 20, 0);
								} else if (delcheck_time [i] < 40) {
									_del_panel [i].transform.localScale -= new Vector3 (pW * 3f / 20, pW * 3f / 20, 0);
								}

							} else {
								// Other items play their start effect once, at call 0, except item
								// 8, which plays none.
								if (delcheck_time [i] == 0) {
									if (del_panel_item [i] != 8) {
										// Set 2 plays a blue horizontal fire and set 3 an orange
										// vertical one. Each then sets del_unique_set to 0, so the
										// plain delE_set effect and its sound below also fire on
										// the same call.
										if (del_unique_set [i] == 2) {
											//横エフェクト
											if (menu.player_se == true && vhbomb_rainbow01.isPlaying == false) {
												vh_bomb05.PlayOneShot (vh_bomb05.clip);
											}
											setFire [i].gameObject.SetActive (true);
											setFire [i].transform.localPosition = _del_panel [i].transform.localPosition;
											setFire [i].transform.localEulerAngles = new Vector3 (0, -90, 0);
											setFire [i].Play ();
											del_unique_set [i] = 0;
											setFire [i].startColor = new Color (81f / 255, 147f / 255, 255f / 255);
										}
										if (del_unique_set [i] == 3) {
											//音
											if (menu.player_se == true && vhbomb_rainbow01.isPlaying == false) {
												vh_bomb05.PlayOneShot (vh_bomb05.clip);
											}
											setFire [i].gameObject.SetActive (true);
											setFire [i].transform.localPosition = _del_panel [i].transform.localPosition;
											setFire [i].transform.localEulerAngles = new Vector3 (90, -90, 0);
											setFire [i].Play ();
											setFire [i].startColor = new Color (219f / 255, 68f / 255, 0f / 255);

											del_unique_set [i] = 0;
										}
										if (del_unique_set [i] == 0) {
											//音
											if (menu.player_se == true && sci_fi_short02.isPlaying == false) {
												sci_fi_short02.PlayOneShot (sci_fi_short02.clip);
											}
											delE_set [i].gameObject.SetActive (true);
											delE_set [i].Play ();
											delE_set [i].transform.localPosition = _del_panel [i].transform.localPosition;
										}

										// The stored power skill is queued once: its powrE_setup
										// entry becomes 2 and the slot's skill is cleared.
										if (del_panel_skill [i] > 0) {
											powrE_setup [del_panel_skill [i]] = 2;
											del_panel_skill [i] = 0;
											powrE_flag = true;
										}
									}
								}
								// Scale grows from pW to 1.28 pW over calls 0 to 14, then shrinks
								// linearly from 1.3 pW at call 15, to 0.867 pW at call 20 and
								// 0.087 pW at call 29.
								if (delcheck_time [i] < 15) {
									_del_panel [i].transform.localScale = new Vector3 (pW * (1 + ((delcheck_time [i] * 2) / 100)), pW * (1 + ((delcheck_time [i] * 2) / 100)), 1);
								} else if(delcheck_time[i] < 30) {
									_del_panel [i].transform.localScale = new Vector3 (pW * 1.3f * ((30 - delcheck_time [i]) / 15), pW * 1.3f * ((30 - delcheck_time [i]) / 15), 1);
								}
							}
							focus_flag = true;
							// The counter stops while color_bom_flag is set for set 4, and
							// whenever the set is 12, so such slots stay here until those values
							// change.
							if (color_bom_flag == true && del_unique_set [i] == 4) {
								//１００個のみなので消さない
							} else {
								//１００個以外なら毎回
								if(del_unique_set[i] != 12){
									delcheck_time [i]++;
								}

							}
							// After 30 the slot is cleaned, except item 9, which waits until after
							// 60. Cleaning clears items 5 and 8, returns the panel from the core
							// parent if it was used, stops the effect, hides and parks the panel,
							// restores scale and colour, and clears del_setcheck_data.
							if (delcheck_time[i] > 30) {
								if (del_panel_item [i] == 9) {
									if (delcheck_time [i] > 60) {
										del_panel_item [i] = 0;
										if (unique_addmove_panel [i] > 0) {
											_del_panel [i].transform.SetParent (del_Panel_setting.transform, false);
										}
										delE_set [i].Stop ();
										delE_set [i].gameObject.SetActive (false);
										_del_panel [i].SetActive (false);
										_del_panel [i].transform.localScale = new Vector3 (pW, pW, 1);
										_del_panel [i].transform.localPosition = new Vector3 (w, 0f, 1f);
										image = _del_panel [i].transform.Find ("Image").gameObject;
										image.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f);
										paneldel_move [i] = 0;
										del_setcheck_data [i] = false;
										delcheck_time [i] = 0;
										delcheck_color [i] = 0;
										unique_addmove_panel [i] = 0;

									}
								} else {

									if (del_panel_item [i] == 5 || del_panel_item [i] == 8) {
										del_panel_item [i] = 0;
									}
									if (unique_addmove_panel [i] > 0) {
										_del_panel [i].transform.SetParent (del_Panel_setting.transform, false);
									}
									if (delE_set [i].gameObject.activeSelf == true) {
										delE_set [i].Stop ();
										delE_set [i].gameObject.SetActive (false);
									}
									_del_panel [i].SetActive (false);
									_del_panel [i].transform.localScale = new Vector3 (pW, pW, 1);
									_del_panel [i].transform.localPosition = new Vector3 (w, 0f, 1f);
									image = _del_panel [i].transform.Find ("Image").gameObject;
									image.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f);
									paneldel_move [i] = 0;
									del_setcheck_data [i] = false;
									delcheck_time [i] = 0;
									delcheck_color [i] = 0;
									unique_addmove_panel [i] = 0;

								}
							}
						}
					}
				}
			}

		}
		// Reached only when no slot is flagged: per-cell effects and removal data are cleared,
		// target_reload is dropped and FallCheck is set.
		if (focus_flag == false) {
			//待ちクリアフラグ
			target_reload = false;
			FallCheck = true;
			//上にだす演出開始
			int count_num = 1;
			//盤面自体の大きさは変化しない
			for (int x = MAIN_MOVE_MIN_X; x < MAX_X; x++) {
				// count_num numbers the board cells from 1 with y varying fastest. With a 6-row
				// range, the cell at x = MAIN_MOVE_MIN_X + 1, y = MAIN_MOVE_MIN_Y is slot 7.
				for (int y = MAIN_MOVE_MIN_Y; y < MAX_Y; y++) {
					del_effect_flag [count_num] = false;

					// Every cell's effect objects are stopped and hidden, whether or not that cell
					// was used.
					setFire [count_num].gameObject.SetActive (false);
					setFire [count_num].Stop ();

					uniE_set [count_num].Stop ();
					uniE_set [count_num].gameObject.SetActive (false);

					delE_set [count_num].gameObject.SetActive (false);
					delE_set [count_num].Stop ();

					setBom [count_num].gameObject.SetActive (false);
					setBom [count_num].Stop ();

					del_movese_section [count_num] = string.Empty;
					del_movese_amount [count_num] = string.Empty;
					del_panel_item [count_num] = 0;
					del_time_setlag [count_num] = 0;
					del_wait_box[count_num] = 0f;
					del_conmb_time [count_num] = 0;
					del_timelag_box [count_num] = 0;
					del_moveset_acction [count_num] = 0;
					del_time_lag[x,y] = 0;
					delcheck_time [count_num] = 0;
					count_num++;
				}
			}

			// Both phase flags are cleared only after every cell's data has been reset.
			panel_deleffect_flag = false;
			del_time_lag_flag = false;
		}
	}
	#endregion

}
