/*
 * Runs the game-over sequence as a state machine: gameover_setnum selects the stage and
 * gameover_settime counts calls within it, and each call to gameover_setup advances one step.
 * Stages fade out the music, drop a banner, slide in the character with a line, and offer a paid
 * continue. They then either charge 800 and resume play, or spend a life and offer a retry, or
 * save the character record and leave for the setup scene. continue_select, called with 1 or 2,
 * moves between these stages depending on the current stage and counter, and shop_close raises
 * check_shops for stage 6 to consume. The remaining methods trace arrow paths across the board
 * grids into route strings, queue erosion on neighbouring cells, and lay out a digit display.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

public partial class puzzle_main : MonoBehaviour
{
	//ゲームオーバー時の設定関数
	void gameover_setup ()
	{
		// Stage codes are not in sequence order. Every stage resets gameover_settime to 0 when it
		// hands over, so a check for 0 marks a stage's first call.
		switch (gameover_setnum) {
		case 100:
			if (gameover_settime == 0) {
				// On the first call, enemy action 9 is started unless an enemy action is already
				// running.
				if (!enemy_action) {
					enemy_a_num = 9;
					enemy_action = true;
				}
				// This waits until the character animation session is not 20, 21 or 22 and action
				// 9 is still current. It then queues 30 as the back action and bumps the counter
				// so this block runs only once.
				if (chara_anime_sesshon != 20 && chara_anime_sesshon != 21 && chara_anime_sesshon != 22 && enemy_a_num == 9) {
					if (enemy_a_num == 9) {
						enemy_back_a_num = 30;
					} else {
						enemy_a_num = 30;
					}
					enemy_action = true;
					gameover_settime++;
				}
			}
			if (gameover_settime > 0) {
				if (menu.player_bgm) {
					// The volume drops by 0.05 per call over 20 calls, which takes a full volume
					// of 1 to 0. Stop plus an explicit 0 clears any float drift. BGM_chenge is
					// reset at the end of stage 1 so stage 7 can run its own 20-step fade.
					if (BGM_chenge < 20) {
						AudioSource.volume -= 0.05f;
						BGM_chenge++;
						if (BGM_chenge == 20) {
							AudioSource.Stop ();
							AudioSource.volume = 0f;
						}
					}
				}
				// The stage waits until both the enemy and the player animations have finished
				// before it moves to stage 1.
				if (!enemy_action && !player_chara_anime) {
					gameover_settime = 0;
					gameover_setnum = 1;
				}
			}
			break;
		// Drops the banner to y = 0 and then hands to stage 100. gameover_moveout tells stage 1
		// that the banner is already in place, so it must not be put back at the top.
		case 20:
			if (gameover_settime == 0) {
				gameover_bar.SetActive (true);
				gameover_moveout = true;
				// The start height is half the screen height plus 905/1003 of the width, which is
				// above the visible area. For w = 1080 and h = 1920 that is 960 + about 974.5 =
				// about 1934.5.
				gameover_bar.transform.localPosition = new Vector3 (0f, (h / 2f + w / 1003f * 905f), -1f);
				gameover_settime++;
			}
			
			if (gameover_bar.transform.localPosition.y > 0f) {
				// Each call moves the banner down 0.04 × 0.65h = 0.026h. For h = 1920 that is
				// 49.92 per call, so the start height above is reached in about 39 calls.
				gameover_bar.transform.localPosition -= new Vector3 (0f, (h / 2f + (h * 0.3f / 2f)) * 0.04f, 0f);
			} else {
				// The last step overshoots below 0, so the position is snapped to exactly 0.
				gameover_bar.transform.localPosition = new Vector3 (0f, 0f, -1f);
				gameover_setnum = 100;
				gameover_settime = 0;
			}
			break;
		case 1:
			// First call of stage 1. The banner and a black backdrop are shown with alpha 0, and
			// the game-over music and sound play according to the settings. The counter is not
			// bumped here; the fade block below does that.
			if (gameover_settime == 0) {
				gameover_bar.SetActive (true);
				setting_back.SetActive (true);
				setting_back.GetComponent<Image> ().color = new Color (0f, 0f, 0f, 0f);
				if (gameover_moveout) {
					gameover_moveout = false;
				} else {
					gameover_bar.transform.localPosition = new Vector3 (0f, (h / 2f + w / 1003f * 905f), -1f);
				}
				if (menu.player_bgm) {
					InCompBGM.volume = 1f;
					InCompBGM.Play ();
				}
				if (menu.player_se) {
					result_window02.PlayOneShot (result_window02.clip);
				}
			}
			// The stage ends only when the banner is down and 20 fade steps are done. Those steps
			// leave the backdrop alpha at 20 × 0.04 = 0.8.
			if (gameover_bar.transform.localPosition.y > 0f || gameover_settime < 20) {
				if (gameover_bar.transform.localPosition.y > 0f) {
					gameover_bar.transform.localPosition -= new Vector3 (0f, (h / 2f + (h * 0.3f / 2f)) * 0.04f, 0f);
				}
				if (gameover_settime < 20) {
					Image setback_img = setting_back.GetComponent<Image> ();
					setback_img.color += new Color (0f, 0f, 0f, 0.04f);
					gameover_settime++;
				}
			} else {
				gameover_bar.transform.localPosition = new Vector3 (0f, 0f, -1f);
				gameover_setnum = 2;
				gameover_settime = 0;
				BGM_chenge = 0;
			}
			break;
		// A short pause: the counter passes 5 on the sixth call, and the sequence moves to stage
		// 5.
		case 2:
			gameover_settime++;
			if (gameover_settime > 5) {
				gameover_settime = 0;
				gameover_setnum = 5;
			}
			break;
		case 3:
			// Stage 3 counts up to 40 and then moves to stage 4. Stage 4 clears the counter and
			// calls touch_on_Event on each call.
			if (gameover_settime == 40) {
				gameover_setnum = 4;
			}
			gameover_settime++;
			break;
		case 4:
			gameover_settime = 0;
			touch_on_Event();
			break;
			case 5:
			if (gameover_settime == 0) {
				float w_wids = w;
				// w_wids is scaled by the aspect ratio only when w/h exceeds 0.7. For example, w =
				// 1080 and h = 1440 give a ratio of 0.75, so w_wids = 810.
				if (w / h > 0.700000f) {
					w_wids = w * (w / h);
				}
				float wids = select_go_yes.GetComponent<RectTransform> ().sizeDelta.y;
				// select_go_yes and out_fo_moves are shown only while shafl_out is false. The no
				// button and the character are shown in either case.
				if (!shafl_out) {
					select_go_yes.SetActive (true);
					select_go_yes.transform.localPosition = new Vector3 (w_wids * 0.2f, 0f, -1f);
					out_fo_moves.SetActive (true);
					out_fo_moves.transform.localPosition = new Vector3 (w_wids * 0.15f, (w_wids * 0.5f / 613f * 218f) * 0.85f, -1f);
				}
				bat_chara.SetActive (true);
				float kaz_x = 0.7f * (w / 1080f * 1000f);
				float kaz_y = 0.7f * (w / 1080f * 778f);
				float base_y = ((h / 2f) * 0.169f) - (w * 0.25f / 2f) - (bat_chara.transform.localScale.y / 2f);
				// The character's centre starts half its scaled width past the left edge. kaz_x =
				// 0.7 × w × 1000/1080, so for w = 1080 kaz_x = 700 and x = -540 - 350 = -890.
				bat_chara.transform.localPosition = new Vector3 (-(w * 0.5f) - (kaz_x / 2f), base_y, -1f);
				string chara_count_num = string.Empty;
				if (menu.player_chara_id >= 100) {
					chara_count_num = string.Empty + menu.player_chara_id;
				} else if (menu.player_chara_id >= 10) {
					chara_count_num = "0" + menu.player_chara_id;
				} else if (menu.player_chara_id > 0) {
					chara_count_num = "00" + menu.player_chara_id;
				}
				bat_chara.GetComponent<Image> ().sprite = chara_sprite2;
				wids = select_go_no.GetComponent<RectTransform> ().sizeDelta.y;
				select_go_no.SetActive (true);
				select_go_no.transform.localPosition = new Vector3 (w_wids * 0.2f, -(wids) - h * 0.025f, -1f);

				gameover_settime = 1;
			} else {
				// Counter values 1 to 60 each move the character 0.65w/60 to the right, a total of
				// 0.65w. For w = 1080 that is 11.7 per call, ending at about -188.
				if (gameover_settime < 61) {
					bat_chara.transform.localPosition += new Vector3 ((w * 0.65f) / 60f, 0f, 0f);
				}
				gameover_settime++;
				if (gameover_settime > 61) {
					gameover_setnum = 6;
					gameover_settime = 0;
					int bat_counts = 0;
					for (int i = 0; i < menu.chara_serihu4.Length; i++) {
						if (menu.chara_serihu4 [i] != string.Empty) {
							bat_counts++;
						}
					}
					int m_setnum = Random.Range (0, bat_counts);
					if (bat_counts <= menu.serihu_select4) {
						menu.serihu_select4 = 0;
					}
					serihu_t.text = menu.chara_serihu4 [menu.serihu_select4];
					serihu_t.transform.localPosition = new Vector3(0f,-20f,0f);
					// A negative scale on both axes flips the speech bubble image.
					serihu_i.transform.localScale = new Vector3 (-2f, -2f, 1f);
					serihu.SetActive (true);
					menu.serihu_select4++;
				}
			}
					
			break;
			case 6:
			// The counter stays at 0 until continue_select sets it to 1 after a yes with at least
			// 800 gear. This block then shows the confirmation and sets 2, which continue_select
			// needs before the second yes takes effect.
			if (gameover_settime == 1) {
				continue_bar.SetActive (true);
				continue_bar.transform.localPosition = new Vector3 (0f, 0f, -1f);
				GameObject cont_texts = continue_bar.transform.Find ("Text").gameObject;
				cont_texts.GetComponent<Text> ().text = "コンティニュー";
				cont_texts = continue_bar.transform.Find ("sabText").gameObject;
				cont_texts.GetComponent<Text> ().text = "ギアを800G消費します。\nよろしいですか？";
				cont_texts.SetActive (true);
				float w_wids = w;
				if (w / h > 0.700000f) {
					w_wids = w * (w / h);
				}
				select_yes.SetActive (true);
				select_yes.transform.localPosition = new Vector3 (-(w_wids / 1080f * 431f * 0.55f), -(w_wids / 1080f * 763f * 0.3f), 0f);
				select_no.SetActive (true);
				select_no.transform.localPosition = new Vector3 (w_wids / 1080f * 431f * 0.55f, -(w_wids / 1080f * 763f * 0.3f), 0f);
				gameover_settime = 2;
			}
			// check_shops is raised by shop_close. The gear display is refreshed from player_g
			// once, then the flag is cleared.
			if (check_shops) {
				setGia_check (player_g);
				check_shops = false;
			}
			break;
			case 70:
			// Stage 70 is entered from continue_select when debug is non-zero. It hides every
			// dialog, swaps the character sprite and records its position as the start of the
			// slide.
			if (gameover_settime == 0) {
				serihu.SetActive (false);
				continue_bar.SetActive (false);
				select_no.SetActive (false);
				select_yes.SetActive (false);
				select_go_yes.SetActive (false);
				select_go_no.SetActive (false);
				out_fo_moves.SetActive (false);
				setting_back.SetActive (false);
				string chara_count_num = string.Empty;
				if (menu.player_chara_id >= 100) {
					chara_count_num = string.Empty + menu.player_chara_id;
				} else if (menu.player_chara_id >= 10) {
					chara_count_num = "0" + menu.player_chara_id;
				} else if (menu.player_chara_id > 0) {
					chara_count_num = "00" + menu.player_chara_id;
				}
				bat_chara.GetComponent<Image> ().sprite = chara_sprite3;
				c_shadow_pos = bat_chara.transform.localPosition;
			}
			if (gameover_settime < 20) {
				// Over 20 calls the banner rises by 1/20 of its stage-1 start height per call,
				// which returns it to that height.
				gameover_bar.transform.localPosition += new Vector3 (0f, (h / 2f + w / 1003f * 905f)/20f, 0f);
			}
			if (gameover_settime >= 20 && gameover_settime < 30 + 11) {
				// The slide moves 1/20 of the offset from c_shadow_pos to (-0.25w, -0.3h) on each
				// call from 20 to 40.
				float c_calc_x = (-(w * 0.25f) - c_shadow_pos.x);
				float c_calc_y = (-(h * 0.3f) - c_shadow_pos.y);
				bat_chara.transform.localPosition += new Vector3 (c_calc_x / 20f, c_calc_y / 20f, 0f);
			}
			gameover_settime++;
			// At 42 the flat sprite is hidden, and player_chara takes its texture at the slide
			// target with z = -7.
			if (gameover_settime == 30 + 12) {
				gameover_setnum = 7;
				gameover_settime = 0;
				bat_chara.SetActive (false);
				string chara_count_num = string.Empty;
				if (menu.player_chara_id >= 100) {
					chara_count_num = string.Empty + menu.player_chara_id;
				} else if (menu.player_chara_id >= 10) {
					chara_count_num = "0" + menu.player_chara_id;
				} else if (menu.player_chara_id > 0) {
					chara_count_num = "00" + menu.player_chara_id;
				}
				player_chara.GetComponent<Renderer>().material.mainTexture = chara_texture1;
				player_chara.transform.localPosition = new Vector3 (-(w*0.25f), -(h*0.3f), -7f);
			}
					
			break;
		case 7:
			if (gameover_settime == 0) {
				gameover_bar.SetActive (false);
				select_no.SetActive (false);
				select_yes.SetActive (false);
				credit_coin.SetActive (true);
				continue_bar.SetActive (false);
				select_go_yes.SetActive (false);
				select_go_no.SetActive (false);
				out_fo_moves.SetActive (false);
				bat_chara.SetActive (false);
			}
			// Calls 21 to 40 count the displayed gear down by (t - 20)/20 of 800, so the display
			// reaches player_g - 800 at call 40. The actual deduction happens at 41.
			if (gameover_settime < 40 + 1 && gameover_settime > 20) {
				setGia_check (player_g - (int)(800f * ((gameover_settime-20f) / 20f)));
			} else if (gameover_settime > 80 + 1 && gameover_settime < 100 + 2) {
				flick_count = (int)(6f * (gameover_settime - 81f) / 20f);
				flick_text.text = string.Empty + flick_count;
				setFlick_check ();
			}
			// From 100 on, the game-over music fades in 20 steps. The main music then restarts at
			// full volume.
			if (gameover_settime >= 100) {
				if (menu.player_bgm) {
					if (BGM_chenge < 20) {
						InCompBGM.volume -= 0.05f;
						BGM_chenge++;
						if (BGM_chenge == 20) {
							AudioSource.volume = 1f;
							AudioSource.Play ();
							InCompBGM.Stop ();
							InCompBGM.volume = 0f;
						}
					}
				}
			}
			// The only real charge of 800 happens here, once. menu.player_coin is updated to match
			// player_g.
			if (gameover_settime == 41) {
				player_g -= 800;
				setGia_check (player_g);
				menu.player_coin = player_g;
			}
			gameover_settime++;
			// At 120 the board controls are reset and switchcount is set to 11. The stage returns
			// to 1 with continue_flag raised and erosio_check cleared.
			if (gameover_settime == 120) {
				BGM_chenge = 0;
				control_panel_reset(2);
				control_check ();
				switchcount = 11;
				tap_time = 0f;
				gameover_settime = 0;
				gameover_setnum = 1;
				erosio_check = false;
				continue_flag = true;
			}
					
			break;
		case 8:
			// First call of stage 8. The icon is shown at scale 0, with either the unlimited image
			// or the digit sprite for life_point_num.
			if (gameover_settime == 0) {
				serihu.SetActive (false);
				select_no.SetActive (false);
				select_yes.SetActive (false);
				float w_wids = w;
				if (w / h > 0.700000f) {
					w_wids = w * (w / h);
				}
				if (!life_point.activeSelf) {
					life_point.SetActive (true);
					life_point.transform.localPosition = new Vector3 (-(w_wids / 2f * 0.6f), h / 2f * 0.169f, 0f);
					life_point.transform.localScale = new Vector3 (0f, 0f, 1f);
				}
				GameObject life_point_bottomimg = life_point.transform.Find ("num_1").gameObject;
				if (menu.unlimi_flag) {
					life_point.GetComponent<Image> ().sprite = life_pointImage2;
					life_point_bottomimg.GetComponent<Image> ().sprite = unlimi_img;
					life_point_bottomimg.GetComponent<RectTransform> ().sizeDelta = new Vector2 (0.082f * w_wids, 0.041f * w_wids);
				} else {
					life_point.GetComponent<Image> ().sprite = life_pointImage1;
					life_point_bottomimg.GetComponent<Image> ().sprite = num_images[life_point_num];
					life_point_bottomimg.GetComponent<RectTransform> ().sizeDelta = new Vector2 (0.05f * w_wids, 0.08f * w_wids);
				}
				life_effect.GetComponent<Image> ().sprite = life_effectImage1;
				life_effect.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0f);
				life_effect.transform.localScale = new Vector3 (0f, 0f, 1f);
				life_effect.SetActive (true);
			}
			if (gameover_settime == 7) {
				if (menu.player_se) {
					life_break02m.PlayOneShot (life_break02m.clip);
				}
			}
			// The icon grows by 0.1 per call until it reaches 1, about 10 calls.
			if (gameover_settime < 10) {
				if (life_point.transform.localScale.x < 1f) {
					life_point.transform.localScale += new Vector3 (0.1f, 0.1f, 0f);
				}
			} else if (gameover_settime < 142 && gameover_settime > 20) {
				// Calls 21 to 49 grow the effect and raise its alpha by 1/30 per call. Calls 80 to
				// 140 keep growing it by 1/60 while fading it out by 1/60.
				if (gameover_settime < 50) {
					life_effect.transform.localScale += new Vector3 (1f / 30f, 1f / 30f, 0f);
					Image l_image = life_effect.GetComponent<Image> ();
					l_image.color += new Color (0f, 0f, 0f, 1f / 30f);
				}
				if (gameover_settime < 141 && gameover_settime >= 140 - 60) {
					life_effect.transform.localScale += new Vector3 (1f / 60f, 1f / 60f, 0f);
					Image l_image = life_effect.GetComponent<Image> ();
					l_image.color -= new Color (0f, 0f, 0f, 1f / 60f);
				}
				GameObject life_point_bottomimg = life_point.transform.Find ("num_1").gameObject;
				// At call 80 a limited life count drops its shown digit by one. The stored count
				// changes only at 153.
				if ( (gameover_settime == 140 - 60) && !menu.unlimi_flag) {
					life_effect.GetComponent<Image> ().sprite = life_effectImage2;
					life_point_bottomimg.GetComponent<Image> ().sprite = num_images[life_point_num - 1];
				}
			} else if (gameover_settime < 141 + 11 && gameover_settime > 141) {
				if (gameover_settime == 142 && menu.player_se) {
					menu_back02.PlayOneShot (menu_back02.clip);
				}
				life_point.transform.localScale -= new Vector3 (0.1f, 0.1f, 0f);
			}
			// This decision runs only on the call where the counter equals 153. The counter keeps
			// rising afterwards, so it never repeats. Case 13 and continue_select jump the counter
			// forward to reach it sooner.
			if (gameover_settime == 142 + 11) {
				setting_menu.SetActive (false);
				life_point.SetActive (false);
				// With lives left and no unlimited flag, the life loss is committed and a
				// timestamp is posted. The same request is also stored in backup slot 2 with
				// url_start[2] raised, whatever the value of debug.
				if (menu.player_life > 0 && !menu.unlimi_flag) {
					menu.player_life = life_point_num - 1;
					string _urlss_ = "http://game-server.example/setup/returns/time_stamp.php";
					Dictionary<string, string> post_header = new  Dictionary<string, string> ();
					post_header.Add ("uuid", start.gameids);
					post_header.Add ("time_stamp", GetUnixTime (System.DateTime.Now).ToString());
					if (debug == 0) {
						StartCoroutine (HttpPost (_urlss_, post_header));
					}
					backup_url [2] = _urlss_;
					backup_name [2,0] = "uuid";
					backup_stetas [2,0] = start.gameids;
					backup_name [2,1] = "time_stamp";
					backup_stetas [2,1] = GetUnixTime (System.DateTime.Now).ToString ();
					url_start [2] = true;
				}
				// With lives left, the retry dialog is shown and continue_flag is raised so
				// continue_select accepts the answer.
				if (menu.player_life > 0) {
					continue_bar.SetActive (true);
					continue_bar.transform.localPosition = new Vector3 (0f, 0f, -1f);
					GameObject cont_texts = continue_bar.transform.Find ("Text").gameObject;
					cont_texts.GetComponent<Text> ().text = "ミッション失敗";
					cont_texts = continue_bar.transform.Find ("sabText").gameObject;
					cont_texts.GetComponent<Text> ().text = "再挑戦しますか？";
					cont_texts.SetActive (true);
					continue_flag = true;
					float w_wids = w;
					if (w / h > 0.700000f) {
						w_wids = w * (w / h);
					}
					select_yes.SetActive (true);
					select_yes.transform.localPosition = new Vector3 (-(w_wids / 1080f * 431f * 0.55f), -(w_wids / 1080f * 763f * 0.3f), 0f);
					select_no.SetActive (true);
					select_no.transform.localPosition = new Vector3 (w_wids / 1080f * 431f * 0.55f, -(w_wids / 1080f * 763f * 0.3f), 0f);
				} else {
					// With no lives, the sequence heads to stage 10. The player's character record
					// is rewritten, the door animation starts, and chara_save_flag makes stage 10
					// wait on both.
					gameover_setnum = 10;
					string save_data = string.Empty;
					for (int i = 0; i < menu.chara_data_count; i++){
						if (menu.chara_database_status [i] != string.Empty) {
							string[] charaStatus = menu.chara_database_status [i].Split (',');
							// Records are comma-separated, with the id in field 0. The record is
							// rebuilt from fields 0 to 6 with field 2 replaced by
							// chara_requirement. int.Parse throws if field 0 is not a number.
							int set_index = int.Parse (charaStatus [0]);
							if (set_index == menu.player_chara_id) {
								save_data = charaStatus [0] + "," + charaStatus [1] + "," + chara_requirement + "," + charaStatus [3] + "," + charaStatus [4] + ","+charaStatus [5] + "," +charaStatus [6] + ",";
								menu.chara_database_status [i] = save_data;
							}
						}
					}
					string _urlss_ = string.Empty;
					chara_save_flag = true;
					Dictionary<string, string> post_header = new  Dictionary<string, string> ();
					post_header.Add ("uuid", start.gameids);
					post_header.Add ("charaD", save_data);
					_urlss_ = "http://game-server.example/setup/returns/chara_datas_save.php";
					if (debug == 0) {
						StartCoroutine (HttpPost (_urlss_, post_header));
					}
					door_animation.door_anima = true;
					door_animation.Aselectnum = 2;
				}
			}
			gameover_settime++;
					
			break;
		case 13:
			// ライフが無いので再挑戦できない：40フレーム後（「はい」なら即）に8のライフ切れの処理（保存して退出）へ
			gameover_settime++;
			if (gameover_settime > 40) {
				gameover_setnum = 8;
				gameover_settime = 142 + 11;
			}
			break;
		case 66:
			// コンティニューできなかった（not_continue:）：断った時と同じくライフの処理へ
			continue_bar.SetActive (false);
			gameover_setnum = 8;
			gameover_settime = 0;
			break;
		case 9:
			// The overlay alpha goes from 0 to 59/60 as the counter goes from 0 to 59. After 60
			// the door animation starts and stage 10 takes over.
			if (gameover_settime < 60) {
				oll_aPalne.GetComponent<CanvasGroup> ().alpha = ((float)gameover_settime / 60f);
			}
			if (gameover_settime > 60) {
				gameover_setnum = 10;
				door_animation.door_anima = true;
				door_animation.Aselectnum = 2;
			}
			gameover_settime++;
			break;
		case 10:
			// The game-over music keeps fading while the door animation runs and chara_save_flag
			// is set.
			if (menu.player_bgm) {
				InCompBGM.volume -= 0.05f;
			}
			// Once both are clear, the setup scene loads with gameout 1. Unload(false) keeps
			// objects already loaded from the bundle. Stage 11 does nothing, so the load is issued
			// only once.
			if (!door_animation.door_anima && !chara_save_flag) {
				start.selectdata = 1;
				start.gameout = 1;
				SceneManager.LoadSceneAsync ("setup_manager");
				menu.assetBundleBack.Unload (false);
				gameover_setnum = 11;
			}
			break;
		case 11:
			break;
		case 12:
			// Same as stage 10, but with a slower fade of 0.015 per call and gameout 2.
			if (menu.player_bgm) {
				InCompBGM.volume -= 0.015f;
			}
			if (!door_animation.door_anima && !chara_save_flag) {
				start.selectdata = 1;
				start.gameout = 2;
				SceneManager.LoadSceneAsync ("setup_manager");
				menu.assetBundleBack.Unload (false);
				gameover_setnum = 11;
			}
			break;

		}

	}
	/// <summary>
	/// Walks upstream from (x, y) to find a route start. A neighbour is followed when its arrow
	/// points into the current cell: left with 2, right with 1, below with 4, above with 3. A back
	/// link jumps straight to its linked cell after saving from (x, y). Otherwise the loop ends
	/// only after 101 passes.
	/// </summary>
	void panel_movement_search (int x, int y)
	{
		int b = x;
		int d = y;
		int gu = 0;
		bool go = true;
		while (go) {
			bool all = true;
			if (movepos_box [b, d] == 0 && obstacle_panel [b, d] != 1) {
				if (back_move_panel_link [b, d] != string.Empty) {
					string[] set_back = back_move_panel_link [b, d].Split (","[0]);
					b = int.Parse (set_back [0]);
					d = int.Parse (set_back [1]);
					panel_movement_save (x, y);
					go = false;
				}else {
					if (b - 1 >= MAIN_MOVE_MIN_X && all && move_panel [b - 1, d] == 2 && movepos_box [b - 1, d] == 0) {
						all = false;
						b--;
					}
					if (b + 1 <= MAIN_MOVE_MAX_X && all && move_panel [b + 1, d] == 1 && movepos_box [b + 1, d] == 0) {
						all = false;
						b++;
					}
					if (d + 1 <= MAIN_MOVE_MAX_Y && all && move_panel [b, d + 1] == 4 && movepos_box [b, d + 1] == 0) {
						all = false;
						d++;
					}
					if (d - 1 >= MAIN_MOVE_MIN_Y && all && move_panel [b, d - 1] == 3 && movepos_box [b, d - 1] == 0) {
						all = false;
						d--;
					}
				}
			}
			if (all) {
				go = true;
			}
			gu++;
			if (gu > 100) {
				break;
			}
		}
		// Saves the route from the found start, tracks the longest route's cell count in mpb_max,
		// and moves on to the next route slot.
		panel_movement_save (b,d);
		string[] mpr = movepos_root[max_movepostion].Split("@"[0]);
		if (mpb_max < mpr.Length) {
			mpb_max = mpr.Length;
		}
		max_movepostion++;
	}
	/// <summary>
	/// Follows arrows from (x, y), where 1 means x-1, 2 means x+1, 3 means y+1 and 4 means y-1.
	/// Each recorded cell is prepended, so a walk (2,3)→(3,3)→(4,3) stores "4,3@3,3@2,3". The walk
	/// stops at cells already holding a route index, at item cells, and at add_pset_box cells.
	/// </summary>
	void panel_movement_save (int x, int y)
	{
		bool add_flag = false;
		// An add_pset_box cell is left out of the route unless it is the box_xNum/box_yNum cell.
		// Either way the walk stops there.
		if (add_pset_box [x, y] == 1) {
			add_flag = true;
			if (box_xNum == x && box_yNum == y) {
				add_flag = false;
			}
		}
		if (!add_flag) {
			if (movepos_root [max_movepostion] != string.Empty) {
				movepos_root [max_movepostion] = x + "," + y + "@" + movepos_root [max_movepostion];
			} else {
				movepos_root [max_movepostion] = x + "," + y;
			}
			movepos_box [x, y] = max_movepostion;
		}
		if (stage_item_shoot [x, y] == 1 || add_flag) {
		} else if (move_panel_link [x, y] != string.Empty) {
			string[] set_back = move_panel_link [x, y].Split (","[0]);
			x = int.Parse (set_back [0]);
			y = int.Parse (set_back [1]);
			panel_movement_save (x, y);
		} else {
			if (move_panel [x, y] == 1 && x - 1 >= MAIN_MOVE_MIN_X && movepos_box [x - 1, y] == 0) {
				panel_movement_save (x - 1, y);
			}
			if (move_panel [x, y] == 2 && x + 1 <= MAIN_MOVE_MAX_X && movepos_box [x + 1, y] == 0) {
				panel_movement_save (x + 1, y);
			}
			if (move_panel [x, y] == 3 && y + 1 <= MAIN_MOVE_MAX_Y && movepos_box [x, y + 1] == 0) {
				panel_movement_save (x, y + 1);
			}
			if (move_panel [x, y] == 4 && y - 1 >= MAIN_MOVE_MIN_Y && movepos_box [x, y - 1] == 0) {
				panel_movement_save (x, y - 1);
			}
		}
	}
	/// <summary>
	/// Appends each cell with an in-bounds arrow to move_setroad and recurses along that arrow.
	/// There is no visited marker: the walk stops only at a cell with no arrow value 1 to 4 or
	/// whose arrow leaves the bounds.
	/// </summary>
	void panel_movement_check (int x, int y)
	{

		if (move_panel [x, y] == 1 && x - 1 >= MAIN_MOVE_MIN_X) {
			move_setroad [moveMax] = x + "," + y;
			moveMax++;

			panel_movement_check (x - 1, y);
		}
		if (move_panel [x, y] == 2 && x + 1 <= MAIN_MOVE_MAX_X) {
			move_setroad [moveMax] = x + "," + y;
			moveMax++;
			panel_movement_check (x + 1, y);
		}
		if (move_panel [x, y] == 3 && y + 1 <= MAIN_MOVE_MAX_Y) {
			move_setroad [moveMax] = x + "," + y;
			moveMax++;
			panel_movement_check (x, y + 1);
		}
		if (move_panel [x, y] == 4 && y - 1 >= MAIN_MOVE_MIN_Y) {
			move_setroad [moveMax] = x + "," + y;
			moveMax++;
			panel_movement_check (x, y - 1);
		}
	}
	/// <summary>
	/// Offers each in-range orthogonal neighbour of (x, y) to erosio_setup.
	/// </summary>
	void erosio_layout (int x, int y)
	{
		int set_x = x;
		int set_y = y;
		if (x > 0) {
			set_x = x - 1;
			set_y = y;
			erosio_setup (set_x, set_y);
		}
		if (x < MAIN_MOVE_MAX_X) {
			set_x = x + 1;
			set_y = y;
			erosio_setup (set_x, set_y);
		}
		if (y > 0) {
			set_x = x;
			set_y = y - 1;
			erosio_setup (set_x, set_y);
		}
		if (y < MAIN_MOVE_MAX_Y) {
			set_x = x;
			set_y = y + 1;
			erosio_setup (set_x, set_y);
		}
	}
	void erosio_setup (int x, int y)
	{
		// Only obstacle-free, not-yet-eroded cells with a colour of at most 10 are queued. The
		// target is the drawable value, or the last deleted panel when that value is 0.
		// switchcount 111 and a zero wait_time then hand control to the erosion handling.
		if (obstacle_panel [x, y] == 0 && obstacle_erosion_c [x, y] == 0) {
			if (panelToColor[x, y] <= 10) {
				if (panelToDrawable [x, y] == 0) {
					erosio_target_panel [erosio_count] = back_delpanel [back_delcount - 1];
				} else {
					erosio_target_panel [erosio_count] = panelToDrawable [x, y];
				}
				obstacle_erosion_c [x, y] = erosio_target_panel [erosio_count];
				wait_time = 0;
				switchcount = 111;
				erosio_count++;
			}
		}

	}

	/// <summary>
	/// selects is 1 for yes and 2 for no. Input is ignored unless continue_flag is raised and the
	/// shop is closed.
	/// </summary>
	public void continue_select(int selects) {
		if (continue_flag && !shop_select.activeSelf) {
			if (selects == 1) {
				if (gameover_setnum == 13) {
					// Counters below 30 jump to 40, so stage 13 leaves on its next call.
					if (gameover_settime < 30) {
						gameover_settime = 40;
					}
				}else if (gameover_setnum == 8) {
					if (menu.player_life > 0) {
						gameover_setnum = 12;
						string save_data = string.Empty;
						for (int i = 0; i < menu.chara_data_count; i++){
							if (menu.chara_database_status [i] != string.Empty) {
								string[] charaStatus = menu.chara_database_status [i].Split (',');
								int set_index = int.Parse (charaStatus [0]);
								if (set_index == menu.player_chara_id) {
									save_data = charaStatus [0] + "," + charaStatus [1] + "," + chara_requirement + "," + charaStatus [3] + "," + charaStatus [4] + ","+charaStatus [5] + "," +charaStatus [6] + ",";
									menu.chara_database_status [i] = save_data;
								}
							}
						}
						string _urlss_ = string.Empty;
						chara_save_flag = true;
						Dictionary<string, string> post_header = new  Dictionary<string, string> ();
						post_header.Add ("uuid", start.gameids);
						post_header.Add ("charaD", save_data);
						_urlss_ = "http://game-server.example/setup/returns/chara_datas_save.php";
						// Under debug no request is sent, so chara_save_flag is cleared at once
						// and stage 12 does not wait on it.
						if (debug == 0) {
							StartCoroutine (HttpPost (_urlss_, post_header));
						}else {
							chara_save_flag = false;
						}
						door_animation.door_anima = true;
						door_animation.Aselectnum = 2;
						continue_flag = false;
					} else {
						gameover_setnum = 13;
						gameover_settime = 0;
						continue_flag = false;
					}
				} else if (gameover_setnum == 6) {
					// The first yes opens the shop when gear is below 800; otherwise it sets the
					// counter to 1 so case 6 shows the confirmation. The second yes, once the
					// counter is 2, sends the continue request, or under debug jumps straight to
					// stage 70.
					if (gameover_settime == 0) {
						if (player_g < 800) {
							shop_select.SetActive (true);
						} else {
							if (menu.player_se) {
								select01.PlayOneShot (select01.clip);
							}
							gameover_settime = 1;
						}
					} 
					if (gameover_settime == 2 && player_g >= 800) {
						if (menu.player_se) {
							cz_chara_decide01.PlayOneShot (cz_chara_decide01.clip);
						}
						string _urlss_ = "http://game-server.example/setup/returns/continue.php";
						Dictionary<string, string> post_header = new  Dictionary<string, string> ();
						post_header.Add ("uuid", start.gameids);
						post_header.Add ("gia", "800");
						if (debug == 0) {
							StartCoroutine (HttpPost (_urlss_, post_header));
						} else {
							gameover_setnum = 70;
						}
						gameover_settime = 0;
						continue_flag = false;
					}
				}
			}
			if (selects == 2) {
				// Returns to stage 8 at counter 100, mid-animation, so its decision at 153 comes
				// 53 calls later.
				if (gameover_setnum == 13) {
					GameObject cont_texts = continue_bar.transform.Find ("Text").gameObject;
					cont_texts.GetComponent<Text> ().text = "ミッション失敗";
					cont_texts = continue_bar.transform.Find ("sabText").gameObject;
					cont_texts.GetComponent<Text> ().text = "再挑戦しますか？";
					cont_texts.SetActive (true);
					gameover_setnum = 8;
					gameover_settime = 100;
					continue_flag = false;
				}else if (gameover_setnum == 8) {
					if (menu.player_se) {
						power_off01m.PlayOneShot (power_off01m.clip);
					}
					continue_flag = false;
					oll_aPalne.SetActive (true);
					// Declining the retry fades in the overlay in stage 9, then exits with gameout
					// 1.
					gameover_setnum = 9;
					gameover_settime = 0;
				} else if (gameover_setnum == 6) {
					// At counter 0, declining the continue goes to stage 8 from its first frame.
					// At counter 2 it closes the confirmation and returns to the continue choice
					// with the counter at 0.
					if (gameover_settime == 0) {
						if (menu.player_se) {
							select01.PlayOneShot (select01.clip);
						}
						gameover_setnum = 8;
						select_go_no.GetComponent<Button> ().interactable = false;
						continue_flag = false;
					}
					if (gameover_settime == 2) {
						if (menu.player_se) {
							menu_back05.PlayOneShot (menu_back05.clip);
						}
						gameover_setnum = 6;
						gameover_settime = 0;
						continue_bar.SetActive (false);
						select_yes.SetActive (false);
						select_no.SetActive (false);
					}
				}
			}
		}
	}
	//ショップを閉じてコンティニューの確認へ戻る (ギア表示は case 6 で更新)
	public void shop_close() {
		shop_select.SetActive (false);
		check_shops = true;
	}
	void getCoin_setup (float setcoins)
	{
		// bu, the value returned by start.Digit, is used as the digit count. set_nums holds the
		// digits least significant first, so 345 gives [5, 4, 3].
		int bu = start.Digit ((int)setcoins);
		int gn = (int)setcoins;
		int[] set_nums = new int[12];
		for (int i = 0; i < bu; i++) {
			set_nums [i] = gn % 10;
			gn /= 10;
		}
		GameObject getdeed_num_box = get_deedbox.transform.Find ("set_score").gameObject;
		float[] setpos = new float[6];
		// The offsets are in units of wids, and num_1 holds the least significant digit at the
		// rightmost offset. For 345, the 5, 4 and 3 sit at +2, 0 and -2 units. More than six
		// digits use an alternating ±1 pattern.
		if (bu == 1) {
			setpos = new float[] {
				0f,
				0f,
				0f,
				0f,
				0f,
				0f
			};
		} else if (bu == 2) {
			setpos = new float[] {
				1f,
				-1f,
				0f,
				0f,
				0f,
				0f
			};
		} else if (bu == 3) {
			setpos = new float[] {
				2f,
				0,
				-2f,
				0f,
				0f,
				0f
			};
		} else if (bu == 4) {
			setpos = new float[] {
				3f,
				1f,
				-1f,
				-3f,
				0f,
				0f
			};
		} else if (bu == 5) {
			setpos = new float[] {
				2f,
				1f,
				0f,
				-1f,
				-2f,
				0f
			};
		} else if (bu == 6) {
			setpos = new float[] {
				2.5f,
				1.5f,
				0.5f,
				-0.5f,
				-1.5f,
				-2.5f
			};
		} else {
			setpos = new float[] {
				-1f,
				1f,
				-1f,
				1f,
				-1f,
				1f
			};
		}
		float w_wids = w;
		if (w / h > 0.700000f) {
			w_wids = w * (w / h);
		}
		// One offset unit is 0.0375 of w_wids, for example about 30 for w_wids = 810.
		float wids = w_wids * 0.0375f;
		for (int i = 0; i < 6; i++) {
			GameObject num_boxs = getdeed_num_box.transform.Find ("num_" + (i + 1)).gameObject;
			num_boxs.transform.localPosition = new Vector3 (setpos [i] * wids, 0f, 0f);
			// The first bu boxes show their digit. The rest are reset to digit 0 and hidden, and
			// only six boxes exist.
			if (i < bu) {
				num_boxs.SetActive (true);
				num_boxs.GetComponent<Image> ().sprite = num_images[set_nums [i]];
			} else {
				num_boxs.GetComponent<Image> ().sprite = num_images[0];
				num_boxs.SetActive (false);
			}
		}
	}
}
