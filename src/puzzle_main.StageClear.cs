/*
 * Runs the stage-clear sequence as a state machine that moves one step per call of clear_setup:
 * clear_setnum picks the phase and clear_settime counts calls within it. Phase 1 pops in the score
 * box, phase 2 counts getcoin up to stage_getbonus, and phase 3 bursts the remaining unique panels
 * one by one. Phase 4 then waits on switchcount and loops back to phase 3, spends leftover flicks
 * in phase 5, or moves on to phase 6 (phase 7 when debug is 1). Phase 6 is a long timeline keyed
 * to clear_settime: it saves the character row, animates the coin total, the experience gauge,
 * level-ups, dialogue and flying coins, and then hands later calls to touch_on_Event. Phase 7
 * plays the door animation and loads the setup_manager scene, and phase 9 runs ranking_setup while
 * its flag holds; shared state lives in menu and start through their static fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Net.Sockets;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;


public partial class puzzle_main : MonoBehaviour {

	//----------------------------------------------------------------------//

	//フィールド内のパネル数が0になったときに行うクリア処理一覧
	void clear_setup() {

		// Numbering counter shared by phases 3 and 4. Each unique panel found takes the current
		// value, so after a pass blocknum is one more than the number found, and blocknum > 1
		// means at least one was found.
		int blocknum = 1;

		//青コインを数秒かけて数える所まで予めやっておく
		if(clear_setnum == 1) {
			// First call of the phase only: show the score box at zero scale and draw the current
			// getcoin before the zoom starts.
			if(clear_settime == 0) {
				GameObject hiscaa = get_deedbox.transform.Find ("set_score").gameObject;
				hiscaa.SetActive(true);
				hiscaa.transform.localScale = new Vector3 (0,0,1);

				getCoin_setup (getcoin);
			}

			clear_settime++;

			// After the increment the counter runs 1 to 20 on the growing calls, so x and y grow
			// by 0.05 twenty times and reach 1.0. The 21st call resets the counter and hands over
			// to the count-up.
			if (clear_settime < 21) {
				GameObject hiscaa = get_deedbox.transform.Find ("set_score").gameObject;
				hiscaa.transform.localScale = hiscaa.transform.localScale + new Vector3(0.05f,0.05f,1);

			} else {
				clear_settime = 0;
				clear_setnum = 2;
			}
		}

		//数える前初めの文章来る所まで予めやっておく
		else if(clear_setnum == 2) {

			// The count sound starts on the third call of the phase, when clear_settime is 2.
			if (clear_settime == 2 && menu.player_se) {

				score_count01.Play ();
			}

			bool storpca = false;

			// getcoin rises by one on every even tick, so each coin takes two calls. For example,
			// with getcoin 0 and stage_getbonus 5 the increments land on ticks 0, 2, 4, 6 and 8,
			// and tick 10 finds nothing left and sets the stop flag.
			if (clear_settime % 2 == 0) {
				GameObject coin = get_coin.transform.Find ("Text").gameObject;
				if (stage_getbonus > getcoin) {
					getcoin++;
				}else{
					storpca = true;
				}

				// Looping is switched off once getcoin is two short of the bonus, so the clip ends
				// on its own near the end of the count. This test runs only on even ticks, after
				// the increment.
				if (stage_getbonus-2 == getcoin) {
					score_count01.loop = false;
				}

				getCoin_setup (getcoin);
			}

			clear_settime++;

			//ストップフラグを見て実行
			if (storpca) {
				clear_settime = 0;
				clear_setnum = 3;
			}
		}

		//パネル消すとこと(必要なアイコンは除外対象で、場所を検索し、必要数の情報をセット、ディレクションをセット済み
		else if(clear_setnum == 3) {

			// On entry to the phase, every cell whose drawable holds a unique panel gets a
			// sequence number 1, 2, 3 and so on, in column order (t outer, r inner). That number
			// sets when the panel bursts below.
			if (clear_settime == 0) {

				blocknum = 1;
				for (int t = MAIN_MOVE_MIN_X; t < MAX_X; t++) {
					for (int r = MAIN_MOVE_MIN_Y; r < MAX_Y; r++) {
						if (unique_panel [panelToDrawable [t, r]] > 0) {
							unique_effect [t, r] = blocknum;
							blocknum++;
						}
					}
				}

			}

			// Bursting starts only after 20 calls of the phase. Phase 4 re-enters at clear_settime
			// 20, so that entry skips the numbering above and waits one call.
			if (clear_settime > 20) {
				
				//パネルのカウントが全部終わったら、他の処理に移行するときのフラグを発動
				bool listed = true;

				//ユニークパネルがあるかどうか
				bool unique_check = false;


				// Each qualifying cell keeps its own unique_time, and the panel numbered n bursts
				// when unique_time reaches 2n, so panels go off two calls apart in numbering
				// order. For example, panels 1, 2 and 3 burst on the 3rd, 5th and 7th calls past
				// tick 20. While color_bom_flag is set, no cell qualifies and listed stays true.
				for (int t = MAIN_MOVE_MIN_X; t < MAX_X; t++) {
					for (int r = MAIN_MOVE_MIN_Y; r < MAX_Y; r++) {
						if (obstacle_panel [t, r] == 0 && unique_panel [panelToDrawable [t, r]] > 0 && !color_bom_flag) {
							// A qualifying panel still short of its time keeps the phase open for
							// another call.
							if (unique_time [t, r] < unique_effect [t, r] * 2) {
								listed = false;
							}
							unique_check= true;

							// Burst: add 60 to score_count, delete the panel through
							// new_panel_del, and zero its number so it can no longer hold the
							// phase open.
							if (unique_time [t, r] == unique_effect [t, r] * 2) {

								bool bom_flag = true;
								if (obstacle_panel [t, r] > 0) {
									bom_flag = obstacle_damege_panel (t, r, 2, obstacle_damage);
								}

								if (bom_flag) {
									score_count += 60;
									new_panel_del (t, r);
								}
								unique_effect [t, r] = 0;
							}

							unique_time [t, r]+=1;


							// unique_operation(0) runs for every qualifying cell on every call of
							// this stage, not once per burst.
							unique_operation (0);
						}
					}
				}

				//消したときにtrueになったらすっ飛ばす
				if (listed) {

					//前の処理の捕捉作用
					for (int t = MAIN_MOVE_MIN_X; t < MAX_X; t++) {
						// All bursts are done: clear each cell's unique_time so the next numbering
						// pass starts its timers from zero.
						for (int r = MAIN_MOVE_MIN_Y; r < MAX_Y; r++) {
							unique_time [t, r] = 0;
						}
					}

					//次の処理は落下、移動なのでフラグをそれにしておく
					panelMovecheck = true;
					// Flags the board for falling and movement, which the following phase waits
					// on.
					falling_flag = true;
					FallCheck = true;

					//ユニークパネルを消したときは、奇数遅らせて処理する
					if (unique_check) {
						// The starting switchcount depends on whether any unique panel was
						// handled: 5 if so, 30 if not. Phase 4 does its work only on a call where
						// switchcount equals 13, and nothing in this method moves it there.
						switchcount = 5;
						clear_setnum = 4;
					} else {
						switchcount = 30;
						clear_setnum = 4;
					}
				}
			}
			clear_settime++;
		}
			

		//パネルの修正を行う。パネルに対する実際のマス数が変わっている場合もあるので、再度空きマスの確認を行って番号を用意
		else if(clear_setnum == 4) {
			// On any call where switchcount is not 13, phase 4 does nothing. Falling may have
			// moved panels, so the unique panels on obstacle-free cells are numbered again.
			if(switchcount == 13) {

				blocknum = 1;
				for (int t = MAIN_MOVE_MIN_X; t < MAX_X; t++) {
					for (int r = MAIN_MOVE_MIN_Y; r < MAX_Y; r++) {
						unique_effect [t, r] = 0;
						if (obstacle_panel [t, r] == 0 && unique_panel [panelToDrawable [t, r]] > 0) {
							unique_effect [t, r] = blocknum;
							blocknum++;
						}
					}
				}


				// Picks the next phase. Any unique panel left (blocknum > 1) goes back to bursting
				// at tick 20, leftover flicks go to phase 5, and otherwise phase 6 starts.
				if (blocknum > 1) {
					clear_settime = 20;
					clear_setnum = 3;
					FallCheck = true;
				} else if (flick_count > 0) {
					FallCheck = true;
					clear_setnum = 5;
					clear_settime = 0;
				} else {
					FallCheck = true;
					clear_setnum = 6;
					clear_settime = 0;

					// Debug mode 1 skips the result screen and goes straight to the exit phase.
					if (debug == 1) {
						clear_setnum = 7;
						clear_settime = 0;
					}
				}
			}

		}

		//ふりっく効果が残っていたら、それをここで処理する
		else if(clear_setnum == 5) {

			// First call: leftover flicks count as bonus experience, and each one then turns a
			// random plain panel into a pending unique panel.
			if(clear_settime == 0) {

				//クリアボーナスで記録
				exp_plus += flick_count;

				//ふりっく効果で消えるパネルを取得するためのカウントを数え、記録
				int flick_count_west = 0;
				// Collects candidates: cells with a drawable, colour 1 to 10 and no obstacle. The
				// array is MAIN_PANEL long, which bounds how many candidates it can hold.
				int[] flick_stock = new int[MAIN_PANEL];
				for (int t = MAIN_MOVE_MIN_X; t < MAX_X; t++) {
					for (int r = MAIN_MOVE_MIN_Y; r < MAX_Y; r++) {
						if (panelToDrawable [t, r] > 0 && panelToColor [t, r] > 0 && panelToColor [t, r] < 11 && obstacle_panel [t, r] == 0) {
							flick_stock [flick_count_west] = panelToDrawable [t, r];
							flick_count_west++;
						}
					}
				}

				int[] flick_type = new int[]{1,2,3,5};
				// Draws without replacement: the picked entry is overwritten by the last one and
				// the count shrinks, so no panel is picked twice. When flicks outnumber
				// candidates, the extra flicks pick nothing.
				for (int i = 0; i < flick_count; i ++) {
					int now_panel = 0;
					if (flick_count_west > 0) {
						int hoy = UnityEngine.Random.Range (0, flick_count_west);
						now_panel = flick_stock [hoy];
						// With int arguments Random.Range excludes the upper bound, so hoy2 is 1,
						// 2 or 3 and the type is 2, 3 or 5. Index 0, type 1, is never drawn here.
						int hoy2 = UnityEngine.Random.Range(1,4);
						unique_last_panel [now_panel] = flick_type [hoy2];
						flick_stock [hoy] = flick_stock [flick_count_west - 1];
						flick_stock [flick_count_west - 1] = 0;
						flick_count_west--;
					}
				}

				// Gives each pending panel a start delay of 10, 20, 30 and so on, in column order,
				// and zeroes its timer.
				flick_count_west = 1;
				for (int t = MAIN_MOVE_MIN_X; t < MAX_X; t++) {
					for (int r = MAIN_MOVE_MIN_Y; r < MAX_Y; r++) {
						if (unique_last_panel [panelToDrawable [t, r]] > 0) {
							unique_time [t, r] = 0;
							unique_effect [t, r] = (flick_count_west*10);
							flick_count_west++;
						}
					}
				}

				// Phase 5 then stays at clear_settime 1 until every pending panel has landed,
				// because the counter is not advanced in between.
				clear_settime=1;
			}


			// For each pending cell, unique_time is compared with its delay e. Below e it waits,
			// at e the effect appears at the flick counter, from e+1 to e+19 it moves toward the
			// cell, and at e+20 the panel becomes unique. For example, two flicks get delays 10
			// and 20 and become unique at timer values 30 and 40.
			if(clear_settime == 1) {

				bool puchi_flag = true;

				for (int t = MAIN_MOVE_MIN_X; t < MAX_X; t++) {
					for (int r = MAIN_MOVE_MIN_Y; r < MAX_Y; r++) {
						if (unique_last_panel [panelToDrawable [t, r]] > 0) {
							if (unique_time [t, r] < unique_effect [t, r]) {
								puchi_flag = false;
							}

							//消える数を減らして、次に進める
							if (unique_time [t, r] == unique_effect [t, r]) {

								if (menu.player_se) {
									short79.PlayOneShot (short79.clip);
								}

								float save_dataA = data_text.transform.localPosition.x-del_Panel_setting.transform.localPosition.x;
								float save_dataA2 = data_text.transform.localPosition.y-del_Panel_setting.transform.localPosition.y;
								// Each flight starts from data_text's position taken relative to
								// del_Panel_setting.
								hitE_set [bpanel_count [t, r]].transform.localPosition = new Vector3 (save_dataA, save_dataA2, 0);
								hitE_set [bpanel_count [t, r]].GetComponent<TrailRenderer> ().endWidth = 1;
								hitE_set [bpanel_count [t, r]].GetComponent<TrailRenderer> ().startWidth = 1;
								hitE_set [bpanel_count [t, r]].gameObject.SetActive (true);

								// One flick is spent per launch. The count is floored at 0 and the
								// on-screen counter is refreshed.
								flick_count--;
								if (flick_count < 0) {
									flick_count = 0;
								}
								flick_text.text = "" + flick_count;
								setFlick_check ();
								puchi_flag = false;

							} else if (unique_time [t, r] > unique_effect [t, r]) {

								//---移動---//
								if (unique_time [t, r] == unique_effect [t, r]+1) {
									hitE_set [bpanel_count [t, r]].GetComponent<TrailRenderer> ().time = 0.75f;
								}


								// Linear move in 20 steps: offset = (target - start) * k/20, where
								// k = timer - e. For example, at k = 10 the effect is halfway
								// between the counter and setPanelPos[t], setPanelPos[r].
								if (unique_time [t, r] - unique_effect [t, r] < 20) {
									float akeru = setPanelPos [t];
									float akeru2 = setPanelPos [r];

									float save_dataA = data_text.transform.localPosition.x-del_Panel_setting.transform.localPosition.x;
									float save_dataA2 = data_text.transform.localPosition.y-del_Panel_setting.transform.localPosition.y;

									float keru = (akeru - save_dataA) * ((unique_time [t,r]-unique_effect [t, r]) / 20f);
									float keru2 = (akeru2 - save_dataA2) * ((unique_time [t,r]-unique_effect [t, r]) / 20f);
									hitE_set [bpanel_count [t, r]].transform.localPosition = new Vector3 (save_dataA + keru, save_dataA2 + keru2, 0);
									puchi_flag = false;
								}


								// Landing, twenty calls after launch.
								if (unique_time [t, r] - unique_effect [t, r] == 20) {


									//ダメージパネルお塗りつぶし開始
									if (menu.player_se) {
										short78.PlayOneShot (short78.clip);
									}

									//指届いたパネルの色が、点滅開始になるだったらお塗りつぶし（マイナスは除く）
									if(painting_panel [targetX, targetY] == 2 && painting_panel [t, r] != 2) {
										// If the panel at targetX, targetY is in painting state 2,
										// the landed cell becomes 1 unless it is already 2, and
										// painting_flag is raised.
										painting_panel [t, r] = 1;
										painting_flag = true;
									}

									hitE_set [bpanel_count [t, r]].GetComponent<TrailRenderer> ().time = 0;
									hitE_set [bpanel_count [t, r]].gameObject.SetActive (false);
									// Commits the pending type as the real unique panel and clears
									// the pending slot, so from the next call this cell drops out
									// of the loop.
									unique_panel [panelToDrawable [t, r]] = unique_last_panel [panelToDrawable [t, r]];
									unique_last_panel [panelToDrawable [t, r]] = 0;

									//---ぎゃぱわーゲットのくるりん---//
									eb_giapower_count++;
									//ぎゃぱわーコインのエフェクト
									for (int u = 1; u < 33; u++) {
										// Uses the first idle coin effect among entries 1 to 32,
										// and setting u to 33 ends the search. When all are busy,
										// no effect is shown.
										if (!ErekiBall_giapower [u].gameObject.activeSelf) {
											ErekiBall_giapower [u].transform.localPosition = _instance[panelToDrawable [t, r]].transform.localPosition;
											ErekiBall_giapower [u].gameObject.SetActive (true);
											ErekiBall_giapower [u].Play ();
											u = 33;
										}
									}

									//---ユニークパネルのくるりん---//
									uniE_set [unique_panel [panelToDrawable [t, r]]].transform.localPosition = _instance[panelToDrawable [t, r]].transform.localPosition;
									uniE_set [unique_panel [panelToDrawable [t, r]]].gameObject.SetActive (true);
									uniE_set [unique_panel [panelToDrawable [t, r]]].Play ();

									//---ユニークパネルのイメージ変更---//
									if (unique_panel [panelToDrawable [t, r]] == 1) {
										// Types 1, 2, 3 and 5 each get their own image. Any other
										// type keeps its current sprite.
										GameObject bspritechange = _instance[panelToDrawable [t, r]].transform.Find ("Image").gameObject;
										bspritechange.GetComponent<SpriteRenderer> ().sprite = b_image4;
									}
									if (unique_panel [panelToDrawable [t, r]] == 2) {
										GameObject bspritechange = _instance[panelToDrawable [t, r]].transform.Find ("Image").gameObject;
										bspritechange.GetComponent<SpriteRenderer> ().sprite = b_image1;
									}
									if (unique_panel [panelToDrawable [t, r]] == 3) {
										GameObject bspritechange = _instance[panelToDrawable [t, r]].transform.Find ("Image").gameObject;
										bspritechange.GetComponent<SpriteRenderer> ().sprite = b_image2;
									}
									if (unique_panel [panelToDrawable [t, r]] == 5) {
										GameObject bspritechange = _instance[panelToDrawable [t, r]].transform.Find ("Image").gameObject;
										bspritechange.GetComponent<SpriteRenderer> ().sprite = b_image3;
									}

									// Set to -1 so the shared increment below leaves the timer at
									// 0.
									unique_time [t, r] = -1;
								}
							}

							unique_time [t, r]++;
						}
					}
				}

				//全部消えたら、フラグをして、クリア処理のリセットをかける時に、fallした台詞と、貯めたユニークパネルを調べるための位置記録フラグを発動する
				if (puchi_flag) {
					// puchi_flag stays true only when no pending panel is waiting, launching or in
					// flight. Then phase 3 numbers from tick 0 again and bursts the new unique
					// panels.
					clear_settime = 0;
					clear_setnum = 3;
				}
			}
		}

		//落下処理が終わった時、左上の値をリセットしていく
		else if(clear_setnum == 6) {
			// Tick 0 of the result phase: play the result sound, take snapshots of coins and gold
			// for the later count-down, and save the character's new experience.
			if(clear_settime == 0) {

				if (menu.player_se) {
					//---クリア時に効果音を流す所---//
					result_window01.PlayOneShot (result_window01.clip);
				}

				back_getcoin = getcoin;
				back_player_g = player_g;
				tap_time = 0;

				string storage_data = string.Empty;
				//ディスク上のキャラのやいさと値をリストに記録
				for(int i = 0; i < menu.chara_data_count; i++) {
					// Each status row of the current character is rebuilt with field 2 replaced by
					// chara_requirement and field 4 raised by exp_plus, the rest kept, plus a
					// trailing comma. For example, "7,10,5,2,40,0,1" with chara_requirement 6 and
					// exp_plus 15 becomes "7,10,6,2,55,0,1,". If no row matches, storage_data
					// stays empty.
					if(menu.chara_database_status [i] != string.Empty) {
						string[] chara_data = menu.chara_database_status [i].Split (',');
						int sysco = int.Parse (chara_data [0]);
						if (sysco == menu.player_chara_id) {

							storage_data = (chara_data [0] + "," + chara_data [1] + "," + chara_requirement + "," + chara_data [3] + "," 
								+ (int.Parse(chara_data [4]) + (int)exp_plus) + "," + chara_data [5] + "," + chara_data [6] + ",");


							menu.chara_database_status [i] = storage_data;
						}
					}
				}

				//キャラの情報のup
				string send_Url4 = string.Empty;

				// getcoin_check makes this block run once per clear. The request starts only when
				// debug is 0, but backup slot 3 and url_start[3] are filled either way.
				if (!getcoin_check) {
					// The t query value is the current Unix time from GetUnixTime, cast to int.
					string send_urlA = "http://game-api.example/setup/returns/gameend_gia2.php" + "?t=" + (int)GetUnixTime (System.DateTime.Now);
					Dictionary<string, string> saveA = new Dictionary<string, string> ();
					saveA.Add ("uuid", start.gameids);
					saveA.Add ("getcoin", "" + (getcoin+get_gia_total));
					saveA.Add ("charaD", storage_data);
					saveA.Add ("getItem_set", "" + getItem_set);
					saveA.Add ("stage_id", "" + stage_id);
					if (debug == 0) {
						StartCoroutine (HttpPost (send_urlA, saveA));
					}

					// Backup slot 3 keeps the address and only the uuid and coin-total fields.
					backup_url [3] = send_urlA;
					backup_name [3,0] = "uuid";
					backup_stetas [3,0] = start.gameids;
					backup_name [3,1] = "getcoin";
					backup_stetas [3,1] = "" + (getcoin+get_gia_total);
					url_start [3] = true;

					getcoin_check = true;
				}

				// Backup slot 5 pairs uuid with the rebuilt character row.
				backup_url [5] = send_Url4;
				backup_name [5,0] = "uuid";
				backup_stetas [5,0] = start.gameids;
				backup_name [5,1] = "charaD";
				backup_stetas [5,1] = storage_data;
				url_start [5] = true;



				// The ranking fields are uuid, the stage number, score_count and the character id,
				// and backup slot 7 holds the same four pairs.
				Dictionary<string, string> saveB = new Dictionary<string, string>();

				send_Url4 = "http://game-api.example/setup/returns/ranking.php" + "?t=" + "1";
				saveB.Add("uuid", start.gameids);
				saveB.Add("stage_id", menu.stage_select_num.ToString());
				saveB.Add("score",""+score_count);
				saveB.Add("player_chara",""+menu.player_chara_id);
				backup_url [7] = send_Url4;
				backup_name [7, 0] = "uuid";
				backup_stetas [7, 0] = start.gameids;
				backup_name [7, 1] = "stage_id";
				backup_stetas [7, 1] = menu.stage_select_num.ToString ();
				backup_name [7, 2] = "score";
				backup_stetas [7, 2] = "" + score_count;
				backup_name [7, 3] = "player_chara";
				backup_stetas [7, 3] = "" + menu.player_chara_id;

				//結果画面に切り向けの文章を入れている
				result.SetActive (true);
				// Shows the result window and its backdrop, and empties the dialogue text before
				// the grow-in.
				result_back.SetActive (true);
				serihu_t.text = string.Empty;





			}

			//文章を収める所に向かって広げる
			else if(clear_settime < 30) {
				// This width rule repeats through the phase: w, or w*(w/h) when the aspect ratio
				// is over 0.7. For example, w 800 and h 1000 give 640.
				float pipa = w;
				if ((w / h) > 0.7f) {
					pipa = w * (w / h);
				}
				// Ticks 1 to 29: each call the window grows by a thirtieth of pipa in width and of
				// pipa*767/960 in height, and the backdrop gains 0.0255 alpha. Tick 30 matches no
				// branch and only advances the counter.
				result.GetComponent<RectTransform> ().sizeDelta = result.GetComponent<RectTransform> ().sizeDelta + new Vector2 (pipa / 30, (pipa / 960 * 767 / 30));

				Image result_back3 = result_back.GetComponent<Image> ();
				result_back3.color = result_back3.color + new Color (0,0,0,0.025490196f);
			}




			//文章を表示する所がきたら、文章部分はけして、文章出す
			else if(clear_settime == 31) {

				//文章だったの消す
				GameObject words = result.transform.Find ("Image").gameObject;
				// Tick 31: the title image is shown at zero scale and zero alpha, 0.4 of nnn wide
				// with a 432:166 shape, in the upper half of the window.
				words.SetActive(true);


				//スコアとか書いてあるように、インスタンスボックスをResultのワインドウが持つように変更
				set_gia.transform.SetParent(result.transform,true);
				// Moves the coin and score boxes under the result window. The true argument keeps
				// their world positions.
				get_deedbox.transform.SetParent(result.transform,true);

				float nnn = w;
				if ((w / h) > 0.7f) {
					nnn = w * (w / h);
				}

				float nn = 0.4f * nnn;
				float nn2 = (nn / 432 * 166);
				words.transform.localScale = new Vector3 (0,0,1);
				words.GetComponent<RectTransform> ().sizeDelta = new Vector2 (nn, nn2);
				words.transform.localPosition = new Vector3 (0, nnn / 960 * 767 / 2, 0);

				words.GetComponent<Image> ().color = new Color (1,1,1,0);

				// Starts the character animation with movetime 0 and session 15.
				chara_anime_movetime = 0;
				chara_anime_sesshon = 15;
				player_chara_anime = true;
			}


			//文章がガンガン消えていく、メインワインドウもガンガンでかくなる
			else if(clear_settime > 31 && clear_settime < 62) {
				// Ticks 32 to 61: thirty steps of 0.2/6 bring the title's alpha and scale from 0
				// to 1.
				GameObject words = result.transform.Find ("Image").gameObject;
				Image result_back2 = words.GetComponent<Image> ();
				result_back2.color = result_back2.color + new Color (0,0,0,0.2f/6f);
				words.transform.localScale += new Vector3(0.2f/6,0.2f/6,0);
			}


			//コイン画像やら顔写真画像やらランクやらを発生
			else if(clear_settime == 63) {

				float nnn = w;
				if ((w / h) > 0.7f) {
					nnn = w * (w / h);
				}

				// Tick 63 prepares the caption, with font size 4.6% of nnn, and the coin-total
				// digits, all at zero scale or zero alpha for the fade-in.
				GameObject gira = result.transform.Find ("gira").gameObject;
				gira.SetActive(true);

				float mmj = (nnn / 1080 * 365);
				float mmj2 = (mmj / 265 * 89);

				//文字を収める枠を用意する
				gira.transform.localPosition = new Vector3(0,nnn / 960 * 767 / 2 *0.668f ,0);
				gira.GetComponent<RectTransform> ().sizeDelta = new Vector2 (nnn , mmj);
				gira.transform.localScale = new Vector3(0,0,1);

				//フォントサイズも限界まであげる
				gira.GetComponent<Text>().fontSize = (int)(nnn*0.046f);

				//ハイスコアをセットするところ、数の準備（７桁まで）
				GameObject set_score = result.transform.Find ("set_score").gameObject;

				float sc_New = (nnn*0.025f/227f*312f);

				set_score.SetActive (true);
				set_score.transform.localScale = new Vector3 (0, 0, 1);
				set_score.transform.localPosition = new Vector3 (0, nnn / 960 * 767 / 2 * 0.449f, 0);



				//獲得金貨数の表示するところ
				int score_counting = (int)(getcoin+get_gia_total+takara_gia_num);
				// Splits the coin total getcoin + get_gia_total + takara_gia_num into digits, ones
				// digit first. For example, 290 gives [0,9,2] with 3 digits.
				int score_counting2 = start.Digit (score_counting);
				int score_counting3 = score_counting;
				int[] scorenum = new int[12];

				for (int k = 0; k < score_counting2; k++) {

					scorenum [k] = score_counting3 % 10;
					score_counting3 /= 10;
				}

				// Centres the digits on x = 0 with cell width c = nnn*0.025. untep starts at
				// (d-1)/2 rounded down and drops by one per slot, and an odd digit count d shifts
				// every slot left by c/2. For example, d 3 puts num_1, num_2 and num_3 at c, 0 and
				// -c, and d 4 puts num_1 to num_4 at 1.5c, 0.5c, -0.5c and -1.5c, so num_1 is the
				// ones digit, on the right.
				int score_counting28 = 1;


				//通常ブロック計算
				if (score_counting2 % 2 == 0) {
					score_counting28 = 0;
				}

				score_counting2-=1;

				float untep = Mathf.Floor (score_counting2 / 2);


				GameObject etn1 = set_score.transform.Find ("num_1").gameObject;
				etn1.GetComponent<RectTransform> ().sizeDelta = new Vector3(nnn*0.025f, sc_New, 0);

				etn1.transform.localPosition = new Vector3 ((nnn*0.025f) * untep + (nnn*0.025f)/2 - (score_counting28*nnn*0.025f)/2 , 0,0);
				etn1.GetComponent<Image>().color = new Color( 1,1,1,0);
				// num_1 starts as zero and stays active. num_2 to num_6 stay hidden until the
				// count-up shows them.
				etn1.GetComponent<Image>().sprite = num_images [0];

				untep--;
				GameObject etn2 = set_score.transform.Find ("num_2").gameObject;
				etn2.GetComponent<RectTransform> ().sizeDelta = new Vector3(nnn*0.025f, sc_New, 0);
				etn2.transform.localPosition = new Vector3 ((nnn*0.025f) * untep + (nnn*0.025f)/2 - (score_counting28*nnn*0.025f)/2 , 0,0);
				etn2.GetComponent<Image>().color = new Color( 1,1,1,0);
				etn2.SetActive(false);

				untep--;
				GameObject etn3 = set_score.transform.Find ("num_3").gameObject;
				etn3.GetComponent<RectTransform> ().sizeDelta = new Vector3(nnn*0.025f, sc_New, 0);
				etn3.transform.localPosition = new Vector3 ((nnn*0.025f) * untep + (nnn*0.025f)/2 - (score_counting28*nnn*0.025f)/2 , 0, 0);
				etn3.GetComponent<Image>().color = new Color( 1,1,1,0);
				etn3.SetActive(false);

				untep--;
				GameObject etn4 = set_score.transform.Find ("num_4").gameObject;
				etn4.GetComponent<RectTransform> ().sizeDelta = new Vector3(nnn*0.025f, sc_New, 0);
				etn4.transform.localPosition = new Vector3 ((nnn*0.025f) * untep + (nnn*0.025f)/2 - (score_counting28*nnn*0.025f)/2, 0,0);
				etn4.GetComponent<Image>().color = new Color( 1,1,1,0);
				etn4.SetActive(false);

				untep--;

				GameObject etn5 = set_score.transform.Find ("num_5").gameObject;
				etn5.GetComponent<RectTransform> ().sizeDelta = new Vector3(w*0.025f, sc_New, 0);
				etn5.transform.localPosition = new Vector3 ((nnn*0.025f) * untep + (nnn*0.025f)/2 - (score_counting28*nnn*0.025f)/2, 0,0);
				etn5.GetComponent<Image>().color = new Color( 1,1,1,0);
				etn5.SetActive(false);

				untep--;
				GameObject etn6 = set_score.transform.Find ("num_6").gameObject;
				etn6.GetComponent<RectTransform> ().sizeDelta = new Vector3(nnn*0.025f, sc_New, 0);
				etn6.transform.localPosition = new Vector3 ((nnn*0.025f) * untep + (nnn*0.025f)/2 - (score_counting28*nnn*0.025f)/2, 0,0);
				etn6.GetComponent<Image>().color = new Color( 1,1,1,0);
				etn6.SetActive(false);
				etn6.GetComponent<Image>().sprite = num_images [0];

				untep--;
			}

			//完成文章収まり終わったらこちらを使う
			else if(clear_settime > 63 && clear_settime < 94) {
				// Ticks 64 to 93: the caption fades and scales in over thirty steps, reaching 1.
				GameObject gira = result.transform.Find ("gira").gameObject;
				Text result_back2 = gira.GetComponent<Text> ();
				result_back2.color = result_back2.color + new Color (0,0,0,0.2f/6f);
				gira.transform.localScale += new Vector3(0.2f/6,0.2f/6,0);
			}



			//獲得金貨数を表示
			else if(clear_settime > 94 && clear_settime < 124) {

				//隠してたやつ用意
				GameObject set_score = result.transform.Find ("set_score").gameObject;

				// Ticks 95 to 123: the score box grows by 0.08 per call, to about 2.32 after 29
				// calls, and each digit gains 0.2/6 alpha per call.
				set_score.transform.localScale += new Vector3(0.080000006f,0.080000006f,0); 

				for(int i = 0; i < 6;i++) {
					GameObject numbers = set_score.transform.Find ("num_"+(i+1)).gameObject;
					Image result_back2 = numbers.GetComponent<Image> ();
					result_back2.color = result_back2.color + new Color (0,0,0,0.2f/6f);
				}

			}

			else if(clear_settime > 124 && clear_settime < 155) {

				//隠してたやつ用意
				GameObject get_coinn = result.transform.Find ("set_score").gameObject;

				// The count sound loops from tick 125, and its looping is switched off at tick
				// 150.
				if (clear_settime == 125 && menu.player_se) {
					score_count01.loop = true;
					score_count01.Play ();
				}

				// Ticks 125 to 154 count up as total/(30 - (tick - 124)), so the shown value
				// climbs to the full total. For example, a total of 290 shows 10 at tick 125, 14
				// at tick 134 and 290 at tick 153. Tick 154 uses the exact total.
				int now_score_charaB = (int)((getcoin+get_gia_total+takara_gia_num)/(30-(clear_settime-124)));
				if (clear_settime == 154) {
					now_score_charaB = (int)(getcoin+get_gia_total+takara_gia_num);
				}

				if (clear_settime == 150 && menu.player_se) {
					score_count01.loop = false;
				}


				int score_counting = start.Digit (now_score_charaB);
				int score_counting2 = now_score_charaB;
				int[] scorenum = new int[12];

				for (int k = 0; k < score_counting; k++) {

					scorenum [k] = score_counting2 % 10;
					score_counting2 /= 10;
				}

				// Digits within the value's length get their sprite and are shown. Slots past it
				// get the zero sprite and keep whatever active state they had.
				for(int i = 0; i < 6;i++) {
					GameObject numbers = get_coinn.transform.Find ("num_"+(i+1)).gameObject;
					if (i < score_counting) {
						if (!numbers.activeSelf) {
							numbers.SetActive (true);
						}				
						numbers.GetComponent<UnityEngine.UI.Image>().sprite = num_images [scorenum [i]];			
					} else {
						numbers.GetComponent<UnityEngine.UI.Image>().sprite = num_images [0];	
					}
				}

			}

			else if(clear_settime > 181 && clear_settime < 212) {

				//---キャラのレベルを表示する---//
				GameObject get_exp1 = result.transform.Find ("aityaku_img").gameObject;

				//ＭＡＸレベルなら、効果音鳴らしスキップ
				if (charaLevel >= 200) {
					// At level 200 or more the gauge steps are skipped: tick 211 jumps to 295, the
					// character slide-in.
					if (clear_settime == 211) {
						clear_settime = 295;
					}

				}else{

					if (clear_settime == 182 && menu.player_se) {
						level_window01.PlayOneShot (level_window01.clip);
					}

				}

				float nnn = w;
				if ((w / h) > 0.7f) {
					nnn = w * (w / h);
				}

				float get_exp_size1 = (0.364f * nnn);
				// get_exp_size2 equals get_exp_size1, so the panel scales evenly. Over ticks 182
				// to 211 its scale grows from 0 to 0.364*nnn in thirty steps.
				float get_exp_size2 = (get_exp_size1 / 364 * 364);

				//表示範囲を拡張
				get_exp1.transform.localScale += new Vector3(get_exp_size1/30, get_exp_size2/30,0);

			}


			//経験値を表示
			else if(clear_settime > 212 && clear_settime < 243) {

				GameObject get_exp1 = result.transform.Find ("aityaku_img").gameObject;
				GameObject get_exp2 = get_exp1.transform.Find ("gagi").gameObject;

				if (clear_settime == 213 && menu.player_se) {
					lazer_long_07.Play();
				}

				if (clear_settime == 237) {
					lazer_long_07.Stop();
				}

				string[] data = setup_data_box.Split(',');
				float plus_gagi = 0;
				// Ticks 213 to 242 move the gauge in thirty steps. If exp_plus reaches
				// emprical_value[1], it fills from its start value to 1. Otherwise it rises by
				// exp_plus/emprical_value[1] in total. For example, a start of 0.7 with
				// emprical_value[1] 100 and exp_plus 20 ends at 0.9.
				if (emprical_value [1] <= (int)exp_plus) {
					plus_gagi = 1 - backgagi_set_metr;
					gagi_set_metr += plus_gagi / 30;
					get_exp2.GetComponent<UnityEngine.UI.Image> ().fillAmount = gagi_set_metr;

				} else {
					plus_gagi = exp_plus / emprical_value [1];
					gagi_set_metr += plus_gagi / 30;
					get_exp2.GetComponent<UnityEngine.UI.Image> ().fillAmount = gagi_set_metr;
				}

				//levelupしたら、それ用のandも発動
				//そうでないなら、即表示
				if (clear_settime >= 242) {
					// Tick 242 decides. A level-up happens when chara_exp + exp_plus reaches
					// emprical_value[2]: the level-up banner is shown at zero scale and exp_flag
					// is set. Otherwise the timeline jumps to tick 295.
					if (emprical_value [2] <= chara_exp + (int)exp_plus) {


						GameObject levelup = result.transform.Find ("friendly_levelup").gameObject;
						float nnn = w;
						if ((w / h) > 0.7f) {
							nnn = w * (w / h);
						}

						float mmj = (0.584f * nnn);
						float mmj2 = (mmj / 584 * 337);

						levelup.GetComponent<RectTransform> ().sizeDelta = new Vector2 (mmj, mmj2);
						levelup.GetComponent<Image> ().color = new Color (1, 1, 1, 0);
						levelup.transform.localScale = new Vector3 (0, 0, 1);

						levelup.SetActive (true);

						//スキル習得は特定のレベルで出てくる
						if (charaLevel == 49 || charaLevel == 99) {
							// At levels 49 and 99 the skill banner also appears, placed above the
							// level-up banner, and the skill icon becomes skill_icons[pb_num + 1].
							GameObject sk_levelup = result.transform.Find ("skill_levelup").gameObject;
							sk_levelup.transform.localPosition = new Vector3 (0, mmj2, 0);
							mmj = (0.586f * nnn);
							mmj2 = (mmj / 586 * 190);

							sk_levelup.GetComponent<RectTransform> ().sizeDelta = new Vector2 (mmj, mmj2);
							sk_levelup.GetComponent<Image> ().color = new Color (1, 1, 1, 0);
							sk_levelup.transform.localScale = new Vector3 (0, 0, 1);

							sk_levelup.SetActive (true);

							GameObject skill_ico = skill_gage.transform.Find ("skill_icon").gameObject;
							skill_ico.GetComponent<UnityEngine.UI.Image>().sprite = skill_icons[pb_num+1];


						}



						//経験値終わり


						exp_flag = true; 

					} else {
						clear_settime = 295;					
					}
				}
			}

			//金貨、キャラレベル完成時の完成終わり

			else if(clear_settime > 243 && clear_settime < 294) {

				GameObject levelup = result.transform.Find ("friendly_levelup").gameObject;
				GameObject sk_levelup = result.transform.Find ("skill_levelup").gameObject;
				// Ticks 244 to 263 grow both banners by 0.075 per call to 1.5 and fade them in by
				// 0.05 to full. Ticks 264 to 273 shrink them by 0.05 back to 1.0. The skill banner
				// is animated even when it is not shown.
				if (clear_settime < 264f) {
					levelup.transform.localScale += new Vector3 (0.075f, 0.075f, 0);
					Image result_back222 = levelup.GetComponent<Image> ();
					result_back222.color = result_back222.color + new Color (0,0,0,1f/20);


					sk_levelup.transform.localScale += new Vector3 (0.075f, 0.075f, 0);
					Image sk_back22 = sk_levelup.GetComponent<Image> ();
					sk_back22.color = sk_back22.color + new Color (0,0,0,1f/20);
				}
				else if (clear_settime < 274f) {
					levelup.transform.localScale -= new Vector3 (0.05f, 0.05f, 0);
					sk_levelup.transform.localScale -= new Vector3 (0.05f, 0.05f, 0);
				}

				if (clear_settime == 253f && menu.player_se) {
					high_score02.PlayOneShot (high_score02.clip);
				}

				if (clear_settime >= 273f && clear_settime < 293f) {
					// nakayosi grows by 0.2/6 per call through tick 272 and shrinks by 0.05 per
					// call from 273 to 292.
					nakayosi.transform.localScale -= new Vector3(0.05f, 0.05f, 0);
				}

				if (clear_settime < 273f) {
					nakayosi.transform.localScale += new Vector3(0.2f/6, 0.2f/6, 0);
				}

				// Tick 293 below level 200 loops back to tick 212, so the gauge runs again with
				// the next level's values. This repeats once for each level-up the experience
				// covers.
				if (clear_settime == 293f) {
					if (charaLevel < 200) {
						clear_settime = 212;
					}
				}

				if (clear_settime == 273f) {
					string[] data = setup_data_box.Split(',');
					int now_chara = int.Parse (data [0]);

					GameObject get_exp1 = result.transform.Find ("aityaku_img").gameObject;

					// Tick 273 applies one level-up and reduces the carried experience by this
					// level's cost. With the gauge started at 0, exp_plus drops by
					// emprical_value[1]. Otherwise it becomes chara_exp + exp_plus -
					// emprical_value[2]. For example, chara_exp 50, exp_plus 40 and
					// emprical_value[2] 80 leave exp_plus 10, and chara_exp becomes 80.
					int plus_mod = charaLevel+1;
					//キャラレベル更新
					if (backgagi_set_metr == 0) {
						exp_plus = exp_plus - emprical_value [1];
					} else {
						exp_plus = chara_exp + exp_plus - emprical_value [2];
					}

					chara_exp = emprical_value [2];

					//--解禁フラグ--//
					if (charaLevel == 29) {
						// Going from level 29 to 30 sets item_slot_open1, and going from 49 to 50
						// sets item_slot_open2.
						menu.item_slot_open1 = true;
					}

					if (charaLevel == 49) {
						menu.item_slot_open2 = true;
					}

					charaLevel += 1;

					// Each level-up grants 50 player_g and refreshes the gold display.
					player_g += 50;
					back_player_g = player_g;
					setGia_check (back_player_g);

					//最大まで行ったら、ゲージの移動を終え、終了
					if (charaLevel >= 200) {
						GameObject get_exp2 = get_exp1.transform.Find ("gagi").gameObject;
						get_exp2.SetActive (false);
						GameObject get_exp3 = get_exp1.transform.Find ("gagi_max").gameObject;
						get_exp3.SetActive (true);
					}

					//次の経験値数値の更新
					for (int i = 0; i < 200; i++) {
						// Loads the new level's row from menu.emprical_value, read as level, then
						// two values. Only the first 200 rows are searched, and if several match,
						// the last one wins.
						string[] data2 = menu.emprical_value[i].Split (',');
						if(int.Parse(data2 [0]) == charaLevel) {
							emprical_value [0] = int.Parse (data2 [0]);
							emprical_value [1] = int.Parse (data2 [1]);
							emprical_value [2] = int.Parse (data2 [2]);
						}
					}

					// Zeroing backgagi_set_metr makes the next pass use the first carry branch
					// above and fill from an empty gauge.
					backgagi_set_metr = 0;
					gagi_set_metr = 0;

					// plus_mod is the level before the increment plus one, which equals the new
					// charaLevel.
					chara_leverSet(nakayosi,plus_mod);

				}
			}

			//文章と、アイテムのいをしつけのウィンドウが出せます
			else if(clear_settime > 294 && clear_settime < 315) {

				if (clear_settime == 296 && menu.player_se) {
					chara_select01b.PlayOneShot (chara_select01b.clip);
				}

				GameObject player_chara = result.transform.Find ("r_chara").gameObject;


				float nnn = w;
				if ((w / h) > 0.7f) {
					nnn = w * (w / h);
				}

				// Ticks 295 to 314: the character slides in steps of a twentieth of the distance,
				// from the start x -(w/2 + pc_w/2) set at tick 181 toward bbb, which simplifies to
				// -(nnn/2 - pc_w/2).
				float bbb = -((nnn/2-pc_w/2)/2)*2;



				float aaa = -((w/2+pc_w/2));
				float origin = bbb-aaa;
				float origin2 = origin/20;

				player_chara.transform.localPosition +=new Vector3 (origin2*1, 0, 0);


			}

			else if (clear_settime == 181) {

				//---経験値の計算と取得---//
				//キャラレベルは前のデータから引っ張る
				string[] data = setup_data_box.Split(',');
				// Tick 181 is reached only after every earlier range in the chain has missed. It
				// shows the experience panel at zero scale, places the character off-screen at the
				// left, and sets the gauge from the saved row.
				int now_chara = int.Parse (data [0]);

				GameObject get_exp1 = result.transform.Find ("aityaku_img").gameObject;
				get_exp1.SetActive (true);
				get_exp1.transform.localScale = new Vector3 (0, 0, 1);

				float nnn = w;
				if ((w / h) > 0.7f) {
					nnn = w * (w / h);
				}

				float get_exp_size1 = (0.364f * nnn);
				float get_exp_size2 = (get_exp_size1 / 364 * 364);

				get_exp1.transform.localScale = new Vector3 (0, 0, 1);
				get_exp1.transform.localPosition = new Vector3 (nnn * 0.8f / 2 - get_exp_size1 / 2, -(nnn / 960 * 767 / 2 * 0.19f), 0);

				//以下表示キャラの所の設定

				//キャラ位置の表示
				GameObject player_chara = result.transform.Find ("r_chara").gameObject;
				player_chara.SetActive (true);

				//----進化していたら、数字を入れ替え----//

				int get_evo = int.Parse (data [3]);

				chara_leverSet(nakayosi,charaLevel);


				//---ゲージを計算する---//

				//ゲージの減りを取得する計算
				GameObject get_exp2 = get_exp1.transform.Find ("gagi").gameObject;

				// The starting fill comes from the saved experience field: (emprical_value[1] -
				// (emprical_value[2] - saved)) / emprical_value[1]. For example, 100, 80 and 50
				// give 70/100 = 0.7. The value is also kept in backgagi_set_metr for the gauge
				// pass.
				float start_gagi_metr = float.Parse(data [4]);
				float sabun = emprical_value [1] - (emprical_value [2] - start_gagi_metr);

				gagi_set_metr = sabun / emprical_value [1];
				backgagi_set_metr = gagi_set_metr;
				get_exp2.GetComponent<UnityEngine.UI.Image> ().fillAmount = gagi_set_metr;

				//ＭＡＸレベルなら、即至急終わり
				if (charaLevel >= 200) {
					get_exp2.SetActive (false);
					GameObject get_exp3 = get_exp1.transform.Find ("gagi_max").gameObject;
					get_exp3.SetActive (true);
				}


				//キャラクター画像の紐付けと表示
				string config_num = string.Empty;
				if (menu.player_chara_id >= 100) {
					config_num = "" + menu.player_chara_id;
				} else if (menu.player_chara_id >= 10) {
					config_num = "0" + menu.player_chara_id;
				} else if (menu.player_chara_id > 0) {
					config_num = "00" + menu.player_chara_id;
				}

				player_chara.GetComponent<Image> ().sprite = chara_sprite3;

				//---キャラクターのサイズ決定---//

				player_chara.transform.localScale = new Vector3 (pc_w, pc_h, 1);
				player_chara.transform.localPosition = new Vector3(-(w / 2+pc_w/2), -(h*0.5f*0.283f), 0);

			}
			//文章くるくるん反応
			else if (clear_settime > 316 && clear_settime < 327) {
				GameObject words = result.transform.Find ("words").gameObject;
				// Ticks 317 to 326: x shrinks and y grows by 0.08 per call, so the box ends at
				// scale (-0.8, 0.8), mirrored along x.
				words.transform.localScale += new Vector3 (-0.08f, 0.08f, 0);

			}

			//ゲージ完成時の履行文章
			else if (clear_settime > 327f && clear_settime < 358f) {

				// Ticks 348 to 357: both banners lose 0.1 alpha per call and rise by mmj2/10 per
				// call, mmj2 in total.
				if (clear_settime < 358f  && clear_settime >= 348f) {
					float nnn = w;
					if ((w / h) > 0.7f) {
						nnn = w * (w / h);
					}
					float mmj = (0.597f * nnn);
					float mmj2 = (mmj / 597 * 165);

					GameObject levelup = result.transform.Find ("friendly_levelup").gameObject;
					Image result_back222 = levelup.GetComponent<Image> ();

					result_back222.color = result_back222.color - new Color (0,0,0,0.1f);
					levelup.transform.localPosition += new Vector3 (0, mmj2/10, 0);

					GameObject skill_up = result.transform.Find ("skill_levelup").gameObject;
					Image skill_back222 = skill_up.GetComponent<Image> ();

					skill_back222.color = skill_back222.color - new Color (0,0,0,0.1f);
					skill_up.transform.localPosition += new Vector3 (0, mmj2/10, 0);
				}

				GameObject higa_score = result.transform.Find ("hi_scora_img").gameObject;
				// The high-score image grows to 1.5 with full alpha over ticks 328 to 347 and
				// shrinks back to 1.0 over 348 to 357.
				if (clear_settime < 348) {
					higa_score.transform.localScale += new Vector3 (0.075f, 0.075f, 0);
					Image result_back223 = higa_score.GetComponent<Image> ();
					result_back223.color = result_back223.color + new Color (0,0,0,1f/20);
				}
				else if (clear_settime < 358) {
					higa_score.transform.localScale -= new Vector3 (0.05f, 0.05f, 0);

				}
			}

			//金貨を飛ばして所持金に加算する
			else if (clear_settime > 380 && clear_settime <= 550) {

				//一回目起動時に、ゲットの所を発動
				if (shot_gia == 0) {

					// First call of the flight, while shot_gia is still 0: reset all ten coin
					// sprites and start the coin loop sound.
					shot_gia_c = 0;
					for (int lk = 0; lk < 10; lk++) {
						get_gia_imgC [lk] = 0;
						gia_ragian [lk] = 0;
						get_gia [lk].SetActive (false);
					}

					if (menu.player_se) {
						coin_loop01.Play ();
					}
				}
					
				//カウントダウンして、終わり
				if (getcoin > shot_gia && shot_gia_c < 9) {
					// Coins launch while the launched amount is under getcoin and fewer than nine
					// have been launched. Each call lowers back_getcoin by ceil(getcoin/100),
					// shown as 0 once it drops that far. Every tenth tick sends a coin worth
					// getcoin/10 + 1 from the score box. For example, getcoin 50 makes coins worth
					// 6, and nine launches cover it.
					if (shot_gia_c < 9) {
						back_getcoin-=Mathf.Ceil(getcoin/100);

						if(back_getcoin > 0) {
							getCoin_setup (back_getcoin);
						}else{
							getCoin_setup (0);
						}

					}

					if (clear_settime % 10 == 0) {
						get_gia [shot_gia_c].SetActive (true);
						get_gia [shot_gia_c].GetComponent<Image> ().sprite = coins [get_gia_imgC [shot_gia_c]];
						get_gia [shot_gia_c].transform.localPosition = get_deedbox.transform.localPosition;
						get_gia [shot_gia_c].transform.localScale = new Vector3 (0.2f, 0.2f, 1);
						gia_moveTimes [shot_gia_c] = 0;
						shot_gia += (int)(getcoin / 10) + 1;
						shot_gia_c+=1;
					}

				}

				float hohow;
				float jopa;
				float jopa2;
				float jopa3;

				bool setc = false;
				for (int i = 0; i < 10; i++) {
					
					//値が起動してる物にしか処理しない
					if (get_gia[i].activeSelf) {
						// Each coin flies for 60 calls. y moves by a sixtieth of the gap from the
						// score box to set_gia per call. x is set each call to the score box x
						// minus bpW/2 plus cos(angle)*bpW, where the angle starts at the atan2
						// angle between the score box and the target point and falls by 0.0476 per
						// call, bending the path.
						if (gia_moveTimes [i] < 60) {
							float kamo = get_deedbox.transform.localPosition.x;
							float kamo2 = get_deedbox.transform.localPosition.y;

							float kamo3 = set_gia.transform.localPosition.x;
							float kamo4 = set_gia.transform.localPosition.y;

							//スタート側の位置を調製
							hohow = set_gia.transform.localPosition.x-(w*0.5f * 0.88f);
							jopa = set_gia.transform.localPosition.y;
							//飛ばす距離
							float model = Mathf.Sqrt((kamo3 - kamo) * (kamo3 - kamo) + (kamo4 - kamo2) * (kamo4 - kamo2));


							//移動の横軸
							jopa2= (set_gia.transform.localPosition.x-(w*0.5f * 0.88f))-kamo;
							//移動距離、
							jopa3 = jopa-kamo2;

							float holo = kamo-(bpW/2);
							float holo2 = get_gia[i].transform.localPosition.y;

							//スタートの角度を設定
							if (gia_moveTimes [i] == 0) {
								float getAngle = Mathf.Atan2 ((get_deedbox.transform.localPosition.y)-jopa,
									(get_deedbox.transform.localPosition.x)-(set_gia.transform.localPosition.x-(w*0.5f * 0.88f)));
								gia_ragian [i] = getAngle;
								holo2 = get_gia[i].transform.localPosition.y;
							}

							//設定したスタート位置から向けて持ってく
							holo+=Mathf.Cos (gia_ragian[i])*bpW;
							gia_ragian[i]-=0.04757576f;


							get_gia[i].transform.localPosition = new Vector3 (holo,(holo2),0);



							jopa = set_gia.transform.localPosition.y-get_deedbox.transform.localPosition.y;
							jopa /= 60;

							//金貨の描画変更
							if (gia_moveTimes [i] % 2 == 0) {
								// Cycles through coin frames 0 to 4, one step every other call.
								get_gia [i].GetComponent<Image> ().sprite = coins [get_gia_imgC [i]];
								get_gia_imgC [i]++;
								if (get_gia_imgC [i] > 4) {
									get_gia_imgC [i] = 0;
								}
							}

							//最初と最後に大きさを変える
							if (gia_moveTimes [i] < 4) {
								// Scale rises from 0.2 to 1.0 over the first four calls and drops
								// by 0.2 per call over the last four.
								get_gia [i].transform.localScale += new Vector3 (0.2f, 0.2f, 0);
							} 
							if (gia_moveTimes [i] >= 56) {
								get_gia [i].transform.localScale -= new Vector3 (0.2f, 0.2f, 0);
							}

							get_gia [i].transform.localPosition += new Vector3 (0, jopa, 0);
							setc = true;

						} else {
							// Arrival: the coin's value is added to shot_end and back_player_g,
							// and the gold display is refreshed.
							get_gia_imgC [i] = 0;
							get_gia [i].SetActive (false);
							gia_getcount++;
							shot_end += (int)(getcoin / 10) + 1;

							back_player_g += (int)(getcoin / 10) + 1;
							if (i == 9) {
								shot_end = (int)getcoin;
							}
							setGia_check (back_player_g);
						}
						gia_moveTimes [i]++;
					}
				}
				// Past tick 540 the counter wraps to 400, which keeps the flight window open until
				// the coins have arrived.
				if (clear_settime > 540) {
					clear_settime = 400;
				}

				//すべてなくなっていたら全部の数値をプラスして終了
				if ((!setc) && (shot_gia_c > 8)) {
					// With nine coins launched and none in flight, shot_end is set to getcoin so
					// the flight can end.
					shot_end = (int)getcoin;
				}

				//全部移動を終えたら次へ
				if (shot_end >= getcoin) {
					// Done: show getcoin + player_g, stop the loop, and jump to 551 so later calls
					// go to touch_on_Event.
					setGia_check ((int)getcoin + player_g);
					coin_loop01.loop = false;
					clear_settime = 551;
				}
			}

			//タッチしたらのイベント
			else if (clear_settime > 550f) {

				// From tick 551 each call goes to touch_on_Event, and the counter stops advancing
				// at 555.
				touch_on_Event ();

			}

			//台詞表示テンプレート
			if (clear_settime == 316) {

				// Tick 316 is checked apart from the chain above. It sizes the dialogue box at
				// 552/1080 by 316/1080 of nnn, sets the font size to words_width*0.95/11*0.8, and
				// picks a line.
				float nnn = w;
				if ((w / h) > 0.7f) {
					nnn = w * (w / h);
				}

				//台詞収める所だよ
				GameObject player_chara = result.transform.Find ("r_chara").gameObject;

				GameObject words = result.transform.Find ("words").gameObject;
				//ワード枠の大きさ決める
				float words_width = nnn/1080*276*2;
				float words_height = nnn/1080*158*2;
				words.SetActive(true);
				words.transform.localScale = new Vector3(0,0,1);
				words.GetComponent<RectTransform> ().sizeDelta = new Vector2 (words_width, words_height);
				words.transform.localPosition = new Vector3 (-(nnn/2-words_width/2*0.75f), player_chara.transform.localPosition.y+ (h/ 2*0.325f), 0);

				//文章は文字がはみ出ないように調整
				GameObject words_text = words.transform.Find ("Text").gameObject;
				words_text.GetComponent<RectTransform> ().sizeDelta = new Vector2 (words_width*0.8f, words_height);
				words_text.GetComponent<Text> ().fontSize = (int)(words_width*0.95f/11*0.8f);
				words_text.transform.localPosition = new Vector3 (0, words_height*0.06f, 0);

				//レベルアップしてたら、台詞を変更
				if (exp_flag) {

					// After a level-up the line comes from chara_serihu6, otherwise from
					// chara_serihu5. The shared index goes back to 0 once it reaches the count of
					// non-empty entries and then advances by one, so successive clears show
					// successive lines.
					int slp = 0;
					for (int i = 0; i < menu.chara_serihu6.Length; i++) {
						if (menu.chara_serihu6 [i] != string.Empty) {
							slp++;
						}
					}
					if (slp <= menu.serihu_select6) {
						menu.serihu_select6 = 0;
					}
					int jopa = UnityEngine.Random.Range(0,slp);
					words_text.GetComponent<Text> ().text = menu.chara_serihu6 [menu.serihu_select6];
					menu.serihu_select6++;

				} else {

					int slp = 0;
					for (int i = 0; i < menu.chara_serihu5.Length; i++) {
						if (menu.chara_serihu5 [i] != string.Empty) {
							slp++;
						}
					}
					if (slp <= menu.serihu_select5) {
						menu.serihu_select5 = 0;
					}
					int jopa = UnityEngine.Random.Range(0,slp);
					words_text.GetComponent<Text> ().text = menu.chara_serihu5 [menu.serihu_select5];
					menu.serihu_select5++;

				}
			}

			//獲得金貨表示の表示場所を移動
			if (clear_settime == 380) {
				// Tick 380 shows six coins at the score box. The first flight call then resets and
				// hides all ten.
				for (int i = 0; i < 6; i++) {
					get_gia [i].SetActive (true);
					get_gia [i].transform.localPosition = get_deedbox.transform.localPosition;
				}
			}

			// clear_settime stops advancing at 555.
			if (clear_settime < 555f) {
				clear_settime++;
			}

		}

		//音楽のフェードと号令処理、データ取り崩しつつFNスタートへ
		else if(clear_setnum == 7) {
			// Tick 0 starts the door animation with Aselectnum 2 and calls del_stage_file.
			if(clear_settime == 0) {
				door_animation.door_anima = true;
				door_animation.Aselectnum = 2;
				del_stage_file ();

			}

			if (clear_settime > 30) {

				// From tick 31 the BGM volume drops by 0.05 per call while BGM is enabled, until
				// door_animation.door_anima turns false.
				if (menu.player_bgm) {
					CompBGM.volume -= 0.05f;
				}
				//---スタートへ行くまでの処理---//
				if (!door_animation.door_anima) {

					//取得ゴールドを所持通貨に加算して、終了
					menu.player_coin += (int)getcoin;
					// Adds the coins to menu.player_coin and sets start.selectdata and
					// start.gameout to 1 before the scene change.
					start.selectdata = 1;
					start.gameout = 1;

					//クリアしたステージ数を更新
					if (menu.stage_select_num == menu.stage_clear_number + 1) {
						// Only clearing the next uncleared stage advances stage_clear_number and
						// sets new_clear. Replaying an earlier stage leaves both unchanged.
						menu.new_clear = 1;
						menu.stage_clear_number+=1;
					}

					// Stage numbers that are multiples of 100 store select_stage_num/100 in
					// clear_check. For example, 200 gives 2.
					if (select_stage_num % 100 == 0) {
						menu.clear_check = select_stage_num / 100;
					}

					SceneManager.LoadSceneAsync ("setup_manager");

					// Unload(false) releases the asset bundle but keeps objects already loaded
					// from it. clear_setnum 8 matches no branch, so this exit runs once.
					menu.assetBundleBack.Unload (false);
					clear_setnum = 8;
				}
			}
			clear_settime++;
		}
		else if (clear_setnum == 9) {

			//スコア送信
			if(clear_settime == 0) {
				// Phase 9 sets up once, moving clear_settime to 1, and then calls ranking_setup on
				// each call while ranking_setcheck holds.
				float save_data_A = score_count;
				ranking_setcheck = true;
				clear_settime = 1;
				ranking_set_select = 0;
			}
			if (ranking_setcheck) {
				ranking_setup ();
			}
		}
	}
}
