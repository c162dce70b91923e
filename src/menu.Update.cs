/*
 * Drives the main menu every frame from a single Update method. It first does shared per-frame
 * work: it resends pending HTTP requests, fades out the BGM, turns the gears, and runs the
 * life-recovery and unlimited-life countdowns. It then dispatches on menu_switch_num, and each
 * screen state moves itself forward by changing that number and resetting the shared moveTime
 * frame counter. The settings panel runs its own sub-state in menu_switchcount: setting_select
 * opens a dialog only while that value is 50, and setting() animates the opening, closing and
 * picture-book page moves. The helper methods draw numbers as digit sprites from num_images.
 */
using UnityEngine;
using System.Security.Cryptography;
using System;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.Networking;
using System.Collections.Generic;
using UnityEngine.Purchasing;

public partial class menu : MonoBehaviour
{

	/// <summary>
	/// The order matters: timeout and countdown bookkeeping run before the switch, so a state
	/// handler in the same frame sees the updated flags. moveTime is a frame counter shared by all
	/// the states, and most transitions reset it to 0.
	/// </summary>
	void Update()
	{
		//返信待ち
		if (timeout_check._url_count > 0) {
			//返信待ちがあるため通信中
			if (timeout_check.time_out_move == 0) {
				// This is the first frame that sees pending requests, so the wait is only marked
				// as started; resending waits for time_checkon on a later frame.
				timeout_check.time_out_move = 1;
			}else{
				//返信あり
				if (timeout_check.time_checkon) {
					//通信返信待ちが1秒以内に来るためここではキャンセルし処理を再リクエストする
					for (int i = 0; i < timeout_check._url_count; i++) {
						//再リクエスト
						returnPost(timeout_check._url_name[i],timeout_check._url_postDictJson[i]);
						// Each resent slot is cleared so the same URL and payload are not sent
						// again on a later pass.
						timeout_check._url_name [i]=string.Empty;
						timeout_check._url_postDictJson [i]=string.Empty;
					}
					// Resetting the count, phase and flag together returns the checker to idle
					// until a new request is queued.
					timeout_check._url_count = 0;
					timeout_check.time_out_move = 0;
					timeout_check.time_checkon = false;
				}
			}
		}
        //BGM OFF
        if (player_bgm)
        {

        }
        else {
            // This is a per-frame linear fade. If volume_mute starts at 30, the volume goes 1.0,
            // 0.967 and so on, and after 30 frames it is forced to exactly 0.
            if (volume_mute > 0)
            {
                AudioSource.volume = volume_mute / 30f;
                volume_mute -= 1;
                if (volume_mute == 0) {
                    AudioSource.volume = 0;
                }
            }
        }
			
		//ギア
		gear_1.transform.Rotate (new Vector3(0,0,1) , 0.6f);
		gear_3.transform.Rotate (new Vector3(0,0,1) , 0.6f);

		//タイマーチェック

		if (timeout_check._url_count > 0) {
			// This repeats the arming from the top block. It catches requests queued during this
			// frame's earlier work.
			if (timeout_check.time_out_move == 0) {
				timeout_check.time_out_move = 1;
			}
		}

        if (stage_roll_flag) {
            stage_back_img.transform.Rotate(new Vector3(0, 0, 1), 0.1f);
        }

		//ライフ時間
		if (getLife_flag == true) {
			// The recovery timer matters only below 5 lives. At 5 or more, getLife_flag is cleared
			// and the check stops.
			if (player_life < 5) {
				// The differences below are used as seconds, measured against the stored access
				// time.
				lapsed_time = (int)GetUnixTime (DateTime.Now);

				if (aout_time_access > 0) {
					int moveTime = lapsed_time - aout_time_access;

					// getlife_set is a list of entries separated by '@'. kaihuku_num selects one
					// entry, and that entry's third comma-separated field is the threshold.
					// int.Parse throws if that field is not a whole number.
					string[] sp = getlife_set.Split ('@');
					string[] sp2 = sp [kaihuku_num].Split (',');
					if (sp2[2] != string.Empty) {
						int se = int.Parse(sp2[2]);
						// The elapsed time is added to getphp_time. For example, getphp_time 100,
						// moveTime 250 and threshold 300 give 350 > 300, so the server check
						// fires.
						if (getphp_time + moveTime > se) {
							// return_flag makes the check fire once, not every frame that the
							// threshold stays exceeded.
							if (return_flag == false) {
								return_flag = true;
								string url = "http://game-api.example/setup/returns/player_time_check.php";
								Dictionary<string, string> force = new Dictionary<string, string>();
								force.Add ("uuid", start.gameids);
								StartCoroutine (HttpPost (url, force));
							}
						}
					}
				}
			} else {
				getLife_flag = false;
			}
		}

		//無制限化中
		if (unlimi_flag == true) {
			// un_pa_time is the stored start point. While it is 0, only the flag check below runs.
			if (un_pa_time > 0) {
				un_la_time = (int)GetUnixTime (DateTime.Now);
				int moveTime = un_la_time - un_pa_time;

				// When the elapsed time reaches un_time_remaining, the else branch ends unlimited
				// mode.
				if (un_time_remaining > moveTime) {

					int remaining = un_time_remaining - moveTime;
					if (remaining <= 0) {
						unlimi_flag = false;
					}

					// remaining / 60 is integer division, so this gives whole minutes; hours are
					// then split off. For 3725 remaining, that is 62 minutes, so re = 1 and second
					// = 2. The variable named second holds minutes.
					double second = Math.Truncate ((double)(remaining / 60));
					int re = 0;
					if (second >= 60) {
						re = (int)second / 60;
						second -= re * 60;
					}
					// The digits are redrawn only on change. Hours go to slots num_1 and num_2,
					// and minutes go to num_3 and num_4.
					if (un_time_zi != re) {
						un_time_zi = re;
						set_un_second_check (un_time_zi,1);
					}

					if (un_time_hun != (int)second) {
						un_time_hun = (int)second;
						set_un_second_check (un_time_hun,3);
					}
				} else {
					unlimi_flag = false;
				}
			}

			if (unlimi_flag == false) {
				un_life_time.SetActive (false);
				GameObject life = backImageTop.transform.Find ("life").gameObject;
				GameObject life_num = life.transform.Find ("life_num").gameObject;
				// When unlimited mode ends, the timer is hidden and the life counter sprite is
				// restored, indexed by the current player_life.
				life_num.GetComponent<Image> ().sprite = num_images_s [player_life];
			}
		}

        switch (menu_switch_num)
        {
            // This is the startup state. While the door animation runs it only counts frames and
            // swaps in the video banner; once the door stops it chooses the next screen.
            case (1):
                //初期起動時

                if (door_animation.door_anima == true)
                {
                    //扉のアニメーション作動中

                    if (Advertisement.IsReady() == true)
                    {
                        // douga_check keeps the banner texture from being reassigned on every
                        // frame once an ad is ready.
                        if (douga_check == false)
                        {
                            GameObject banerNums07 = baner.transform.Find("nums1").gameObject;
                            banerNums07.GetComponent<RawImage>().texture = douga_baner;
                            douga_check = true;
                        }
                    }

                    moveTime++;

                }
                else
                {
                    //扉のアニメーション終了,メニュー画面表示
                    //BGM再生
                    AudioSource.Play();
                    // AudioSource.Play runs regardless, and volume is raised only when BGM is
                    // enabled.
                    if (player_bgm == true)
                    {
                        AudioSource.volume = 0.8f;
                    }

                    oll_aPalne.SetActive(false);

					//アカウント引継ぎ選択時
					if (start.gameout == 2) {
						//アカウント引継ぎ中
						menu_switch_num = 5;
						// The account-transfer path jumps straight to the scenario state with
						// sub-state 12 and skips the login bonus, tutorial and clear checks.
						menu_switchcount = 12;
						tap_time = 0;
						moveTime = 0;
					} else {
						//ログイン画面が出ていない場合
						if (login_check == true) {
							//ログイン画面に遷移する場合
							menu_switch_num = 2;
							//ログインボーナス表示
							login_bar.SetActive (true);
							//ログインボーナス選択パネルも表示
							login_nextItem.SetActive (true);
							// The overlay is turned on at alpha 0 so the login bonus state can
							// fade it in.
							oll_aPalne.SetActive (true);
							oll_aPalne.GetComponent<CanvasGroup> ().alpha = 0.0f;
							//表示アイテム切り分け
							if (get_login_type == 1) {
								//コイン
								login_mainItem_img.GetComponent<Image> ().sprite = login_item_img [1];
								// get_login_type picks the sprite: 1 is coin (sprite 1), 2 uses
								// get_login_num as the index, 3 is sprite 7 and 4 is sprite 8.
								// Type 3 gets a flatter box, 0.68 of the width.
								login_mainItem_img.GetComponent<RectTransform> ().sizeDelta = new Vector2 (w * 0.3f, w * 0.3f);
							}
							if (get_login_type == 2) {
								//アイテム
								login_mainItem_img.GetComponent<Image> ().sprite = login_item_img [get_login_num];
								login_mainItem_img.GetComponent<RectTransform> ().sizeDelta = new Vector2 (w * 0.3f, w * 0.3f);
							}
							if (get_login_type == 3) {
								//CP
								login_mainItem_img.GetComponent<Image> ().sprite = login_item_img [7];
								login_mainItem_img.GetComponent<RectTransform> ().sizeDelta = new Vector2 (w * 0.3f, w * 0.3f * 0.68f);
							}
							if (get_login_type == 4) {
								//チケット
								login_mainItem_img.GetComponent<Image> ().sprite = login_item_img [8];
								login_mainItem_img.GetComponent<RectTransform> ().sizeDelta = new Vector2 (w * 0.3f, w * 0.3f);
							}
							// The z offset is reduced by 1 each time this branch runs.
							login_mainItem.transform.localPosition -= new Vector3 (0, 0, 1);

							menu_switchcount = 1;
							moveTime = 0;
						} else {

							//チュートリアルチェック
							if (first_check == 1) {
								// back_menuswichs records where the notice screen goes next for
								// first-time players.
								menu_switch_num = 3;
								//お知らせ用画面遷移先
								back_menuswichs = 2;
							} else {
								//通常の画面遷移(メインメニュー画面)
								menu_switch_num = 4;
							}
						}

						//クリア時のオープン窓遷移
						if (clear_check >= 1) {
							// A pending clear reward overrides whichever screen was chosen above
							// and sends the menu to the reward sequence.
							menu_switch_num = 100;
						}
					}

				}

				break;
            case (2):
                //ログイン画面
                login_bonus();
                break;
            case (3):
                //お知らせを見る画面

                notice();

                break;
            case (4):
                //メインメニュー画面


                if (Advertisement.IsReady() == true)
                {
                    if (douga_check == false)
                    {
                        GameObject banerNums07 = baner.transform.Find("nums1").gameObject;
                        banerNums07.GetComponent<RawImage>().texture = douga_baner;
                        douga_check = true;
                    }
                }

                break;

			// world_select_flag chooses between the world selection and the chronicle zone
			// handlers inside the same state.
			case (5):
				//シナリオ画面

				if (world_select_flag == true)
				{
					//ワールド選択画面
					world_setup ();
				}else{
					//クロニクルゾーン

					chronicle_zone ();
				}

				break;
			case (6):
				//クロニクル,料理選択(スカウト)画面

				chronicle_scout ();

				break;

			case (7):
				//ショップ画面
				shopset ();
				break;
			case (8):
				//コレクション画面

				chara_lists ();

				break;

			case (9):
                //設定


                if (moveTime == 0)
                {
                    // The bar starts at x = w/2 + 0.45w so that case 501 in setting() can slide it
                    // to 0 in ten equal steps.
                    setting_bar.SetActive(true);
                    setting_bar.transform.localPosition = new Vector3(w / 2 + w * 0.9f / 2, 0, 0);
                    moveTime++;
                }
                setting();
                break;

				//タイムアップ
		case (100):
			// This waits 300 frames while still accepting touches, then starts the reward
			// animation.
			touch_Event ();
			moveTime++;
			if (moveTime > 300) {
				menu_switch_num = 101;
				moveTime = 0;
			}
			break;
			
		//タイムアップ後時間経過
		case (101):

				// The sound plays only on the first frame of state 101.
				if (moveTime == 0) {
					if (player_se == true) {
						fall_01.volume = 0.2f;
						fall_01.PlayOneShot (fall_01.clip);
					}
				}

				if (moveTime > 10 && moveTime <= 40) {
					if (moveTime == 11) {
						clear_hako.SetActive (true);
					}

					// On frames 11–40 the box falls in 30 equal steps covering h*0.65 plus half of
					// a 304-unit height scaled by w/1080. At frame 40 it snaps to y = -0.15h so
					// rounding cannot leave it off position.
					clear_hako.transform.localPosition -= new Vector3 (0, (h*0.65f + w/1080f*304f/2f) / 30, 0);
							if (moveTime == 40) {
								clear_get.SetActive (true);
						clear_hako.transform.localPosition = new Vector3 (0, -(h*0.15f), 0);

					}
				} else if (moveTime > 50 && moveTime <= 80) {
					// At frame 51 the box switches to the open sprite and resizes, and the effect
					// is placed on it.
					if (moveTime == 51) {
						clear_hako.GetComponent<Image> ().sprite = login_hakoOpen;
						clear_hako.GetComponent<RectTransform> ().sizeDelta = new Vector2 (w / 1080f * 457f, w / 1080f * 240f);
						clear_hako.transform.localPosition = new Vector3 (0, -(h*0.15f), 0);
						shotEffect.gameObject.SetActive (true);
						shotEffect.Play ();
						shotEffect.transform.localPosition = clear_hako.transform.localPosition;
						if (player_se == true) {
							treasure_get02.PlayOneShot (treasure_get02.clip);
						}
					}

					// Over frames 51–80 the scale grows by 0.2/6 per frame, which adds 1.0 in
					// total.
					clear_get.transform.localScale += new Vector3(0.2f/6, 0.2f/6, 0);

					// The reward is granted once, at frame 80: 1000 coins are added locally and
					// posted to the server.
					if (moveTime == 80) {
						clear_getGia.SetActive (true);
						setCoin_loginz (1000,clear_getGia);
						clear_get.SetActive (true);
						//報酬を加算してサーバーへ
						player_coin += 1000;
						setCoin_check ();
						Dictionary<string, string> force = new Dictionary<string, string> ();
						force.Add ("uuid", string.Empty + start.gameids);
						force.Add ("setup", "1000");
						StartCoroutine (HttpPost ("http://game-api.example/setup/returns/get_housyu.php", force));

					}
				}
				// moveTime stops at 220 so the frame windows above are not re-entered and the
				// counter cannot grow without bound.
				if (moveTime < 220) {
					moveTime++;
				}

				touch_Event ();

			break;
		case (102):

			//扉の作動状態チェック
			if (door_animation.door_anima == false) {
				// This waits until the door has stopped and 10 more frames have passed. It then
				// restarts the door and goes back to state 1, with moveTime at 11 and clear_check
				// at 0 so state 1 does not return here.
				if (moveTime >= 10) {
					clear_bonas.SetActive (false);
					menu_switch_num = 1;
					// While the door is animating, the counter is held at 0, so the 10-frame wait
					// starts only after the door stops.
					moveTime = 11;
					clear_check = 0;
					door_animation.door_anima = true;
					door_animation.Aselectnum = 1;
				}
				moveTime++;
			} else {
				moveTime = 0;
			}
			break;
		//メインメニュー画面に戻る場合でUI表示の場合
		case(555):
			moveTime = 0;
			break;
	//スカウトガチャ以降の文字消失
	case(556):
			// On the first frame it rolls the reward, posts it to the server, shows the popup and
			// hides the coin digits.
			if (moveTime == 0) {
				
				if (player_se == true) {
					treasure_get02.PlayOneShot (treasure_get02.clip);
				}

				// The integer Random.Range excludes its upper bound, so re is 1–20 and the reward
				// is 41–60 coins.
				int re = UnityEngine.Random.Range (1, 21);	
				get_housyuu_coin = 40 + re;
				string url = "http://game-api.example/setup/returns/get_housyu.php";
				Dictionary<string, string> force = new Dictionary<string, string> ();
				force.Add ("uuid", string.Empty + start.gameids);
				force.Add ("setup", string.Empty + get_housyuu_coin);
				StartCoroutine (HttpPost (url, force));
				setting_alpha.SetActive (true);
				housyuu.SetActive (true);
				setCoin_loginz (get_housyuu_coin, housyuu_coin);
				housyuu_coin.SetActive (false);
			}
			// The popup grows 0.2/6 per frame for 30 frames. At frame 30 the coin amount is shown,
			// and the counter stops at 35.
			if (moveTime < 30) {
				housyuu.transform.localScale += new Vector3(0.2f/6, 0.2f/6, 0);
			}
			if (moveTime == 30) {
				housyuu_coin.SetActive (true);	
			} 
			if (moveTime < 35) {
				moveTime++;
			}
			break;
		case(557):
			// The coins rolled in state 556 are added to player_coin here, when the popup closes.
			if (moveTime == 0) {
				setting_alpha.SetActive (false);
				player_coin += get_housyuu_coin;
				setCoin_check ();

			}

			// The popup shrinks for 29 frames while moveTime is 0–28. At frame 30 it is hidden and
			// the menu returns to the main screen.
			if (moveTime < 29) {
				housyuu.transform.localScale -= new Vector3(0.2f/5.8f, 0.2f/5.8f, 0);
			}
			if (moveTime == 30) {
				housyuu.SetActive (false);
				menu_switch_num = 4;
			}
			moveTime++;
			break;

		case (55):
			//回復待ち

			if (protection_time_access > 0) {
				// The local moveTime holds elapsed seconds and hides the frame-counter field
				// inside this block.
				lapsed_time = (int)GetUnixTime (DateTime.Now);
				int moveTime = lapsed_time - protection_time_access;
				if (time_remaining > moveTime) {
					// get_accessTimes keeps the last elapsed value that was drawn, so the digits
					// are redrawn only when the elapsed second changes.
					if (moveTime != get_accessTimes) {
						//前フレームも差異がない
						get_accessTimes = moveTime;
						int remaining = time_remaining - moveTime;
						// For 3725 remaining, second = 62 minutes and sec = 3725 − 3720 = 5. The
						// split then gives hours 1 and second 2.
						double second = Math.Truncate ((double)(remaining / 60));
						int sec = remaining - (int)(second * 60);
						int hours = 0;
						if (second >= 60) {
							hours = (int)second / 60;
							second -= hours * 60;
						}
						sethour_check (hours);
						setamount_check ((int)second);
						setsecond_check (sec);
					}
				}
			}
			break;
        }


    }

	/// <summary>
	/// This draws the hours as a single sprite in num_3 of set_timer, indexed directly by amount.
	/// The digit count and the copy of amount are computed but not used.
	/// </summary>
	void sethour_check(int amount){
		int i = start.Digit (amount);
		int num = amount;
		GameObject life_set = life_recovery.transform.Find ("set_timer").gameObject;
			GameObject re = life_set.transform.Find ("num_3").gameObject;
			// The slot is activated only when its GameObject is not marked static.
			if (re.isStatic == false) {
				re.SetActive (true);
			}
			if (amount > 0) {
				re.GetComponent<Image> ().sprite = num_images [amount];
			} else {
				re.GetComponent<Image> ().sprite = num_images [0];
			}
	}

	/// <summary>
	/// This writes minutes into slots num_1 and num_2. Digits are taken least significant first, so
	/// if start.Digit gives 2 for 42, num_1 shows 2 and num_2 shows 4.
	/// </summary>
	void setamount_check(int amount){
		int keta = start.Digit (amount);
		int num = amount;
		int[] re_nums = new int[ 12 ];
		for (int i = 0; i < keta; i++) {
			re_nums [i] = num % 10;
			num /= 10;
		}
		GameObject life_set = life_recovery.transform.Find ("set_timer").gameObject;
		//時間数
		for (int i = 0; i < 2; i++) {
			// Slots beyond the digit count get the 0 sprite, so 7 shows as 7 and 0.
			GameObject re = life_set.transform.Find ("num_"+(i+1)).gameObject;
			if (re.isStatic == false) {
				re.SetActive (true);
			}
			if (i < keta) {
				re.GetComponent<Image> ().sprite = num_images [re_nums [i]];
			} else{
				re.GetComponent<Image> ().sprite = num_images [0];
			}
		}

	}

	/// <summary>
	/// This writes a two-digit value into un_life_time starting at slot num_&lt;sets&gt;. sets 1
	/// uses num_1 and num_2, and sets 3 uses num_3 and num_4, with the ones digit first.
	/// </summary>
	void set_un_second_check(int second,int sets){
		int times = start.Digit (second);
		int n_time = second;
		int[] re_n_time = new int[ 12 ];
		for (int i = 0; i < times; i++) {
			re_n_time [i] = n_time % 10;
			n_time /= 10;
		}
		GameObject u_zikan = un_life_time;
		for (int i = 0; i < 2; i++) {
			GameObject re = u_zikan.transform.Find ("num_"+(i+sets)).gameObject;
			if (re.isStatic == false) {
				re.SetActive (true);
			}
			if (i < times) {
				re.GetComponent<Image> ().sprite = num_images [re_n_time [i]];
			} else{
				re.GetComponent<Image> ().sprite = num_images [0];
			}
		}
	}

	/// <summary>
	/// This writes seconds into slots num_4 and num_5 of set_timer, with the ones digit in num_4.
	/// </summary>
	void setsecond_check(int second){
		int keta = start.Digit (second);
		int num = second;
		int[] re_nums = new int[ 12 ];
		for (int i = 0; i < keta; i++) {
			re_nums [i] = num % 10;
			num /= 10;
		}
		GameObject life_set = life_recovery.transform.Find ("set_timer").gameObject;
		//時間数
		for (int i = 0; i < 2; i++) {
			GameObject re = life_set.transform.Find ("num_"+(i+4)).gameObject;
			if (re.isStatic == false) {
				re.SetActive (true);
			}
			if (i < keta) {
				re.GetComponent<Image> ().sprite = num_images [re_nums [i]];
			} else{
				re.GetComponent<Image> ().sprite = num_images [0];
			}
		}

	}
		
        /// <summary>
        /// setting() advances the settings panel's sub-state once per frame. The states 501 and 502
        /// animate it open and closed, both end in the idle value 50, and setting_select acts only
        /// in that idle value.
        /// </summary>
        void setting(){

            switch (menu_switchcount)
            {
                //設定メニューicon
                case ( 50 ):

                    break;
			// Touch handling for the base-query view is active only in this sub-state.
			case (58):
				//タッチ判定
				touch_base_Event ();
				break;


				//ピクチャブックオープン時
			case (592):

				picbook_gia.transform.Rotate (new Vector3(0,0,1) , 0.6f);

				break;
			case(591):
				//左右にタッチされた時

				if (setting_move_time == 0) {
					// On the first frame of a page turn, the selected list flips between 1 and 2
					// and the incoming list is shown.
					if (chara_select_type == 1) {
						chara_select_type = 2;
						pb_back_list2.SetActive (true);
					} else {
						chara_select_type = 1;
						pb_back_list1.SetActive (true);
					}
				}

				if (setting_move_time < 30) {
					if (set_movement == 1) {
						
						// Both lists move together by (0.45w + 0.5w)/30 per frame, which is 0.95w
						// over 30 frames. set_movement 1 moves right and 2 moves left.
						pb_back_list1.transform.localPosition += new Vector3 (((w*0.9f/2) + (w*0.5f)) / 30, 0, 0);
						pb_back_list2.transform.localPosition += new Vector3 (((w*0.9f/2) + (w*0.5f)) / 30, 0, 0);
					}
					if (set_movement == 2) {
						
						pb_back_list1.transform.localPosition -= new Vector3 (((w*0.9f/2) + (w*0.5f)) / 30, 0, 0);
						pb_back_list2.transform.localPosition -= new Vector3 (((w*0.9f/2) + (w*0.5f)) / 30, 0, 0);
					}

				} else {
					// After 30 frames the outgoing list is hidden and the sub-state returns to the
					// picture book idle state 59.
					menu_switchcount = 59;
					if (chara_select_type == 1) {
						pb_back_list2.SetActive (false);
					} else {
						pb_back_list1.SetActive (false);
					}
				}

				setting_move_time++;

				break;


			//開く処理
			case (501):

				// The bar slides left in steps of (w/2 + 0.45w)/10 and is clamped to 0 on the
				// frame it would pass it. Swipe and tap state are cleared so the opening gesture
				// is not reused.
				if (setting_bar.transform.localPosition.x > 0) {
					setting_bar.transform.localPosition -= new Vector3((w/2 + w*0.9f/2) / 10, 0, 0);
				} else {
					setting_bar.transform.localPosition = new Vector3(0, 0, 0);
					menu_switchcount = 50;
					swipe_on = false;
					tapPoint = Vector3.zero;
					tap_time = 0;
				}

                    break;

                //閉じる処理
                case(502):
                    // Closing mirrors opening: the bar slides right to the start position, then
                    // the overlay and the notice are closed.
                    if (setting_bar.transform.localPosition.x < w / 2 + w * 0.9f / 2)

                    {
                        setting_bar.transform.localPosition += new Vector3((w / 2 + w * 0.9f / 2) / 10, 0, 0);
                    }
                    else {
                        setting_bar.transform.localPosition = new Vector3(w / 2 + w * 0.9f / 2, 0, 0);
                        menu_switchcount = 50;

                        setting_alpha_sab.SetActive(false);

                        //お知らせ
                        close_notice();
                    }
                    break;
            }
        }

        /// <summary>
        /// setting_select is the entry point for the settings menu items. Each number opens its
        /// dialog and sets menu_switchcount to a per-dialog state, which takes it out of the idle
        /// state 50.
        /// </summary>
        public void setting_select(int number)
		{
        // Selections are ignored while the panel is moving or a dialog is already open, because
        // those states are not 50.
        if (menu_switchcount == 50) {


			GameObject setting_ok = setting_setup.transform.Find ("setting_ok").gameObject;
			GameObject setting_no = setting_setup.transform.Find ("setting_close").gameObject;
			GameObject setting_cancel = setting_setup.transform.Find ("setting_cancel").gameObject;


			//上段切替時ポジション
			float hnk2 = w/1080*177;	//OKボタン
			float hnk3 = w/1080*177;	//戻るボタン

				// Items 2–9 replace the close arrow with the full dim overlay. Item 1 and item 10
				// do not change the overlay.
				if (number > 1 && number < 10) {
					//矢印非表示
						GameObject hide = setting_bar.transform.Find ("close_b").gameObject;
						hide.SetActive (false);
						setting_alpha_sab.SetActive(false);
						setting_alpha.SetActive(true);
				}
				switch (number) {
					case (1):
						
						break;

				//名前変更
				case (2):
						if (player_se == true) {
							select_01.PlayOneShot (select_01.clip);
						}
						GameObject tes;
						tes = setting_setup.transform.Find ("Text").gameObject;
						tes.GetComponent<Text> ().text = "名前の変更";
						setting_setup.SetActive (true);
						menu_switchcount = 52;
						
						tes = InputField.transform.Find ("Text").gameObject;
						// The input field is prefilled with the current player name.
						InputField.GetComponent<InputField> ().text = player_name;
						InputField.SetActive (true);

						//OKボタン押下
						setting_ok.transform.localPosition = new Vector3(0, -(w*0.6f/2) + (w*0.6f*0.2f), 0);

						itemlist_set.SetActive (false);

						setting_ok.SetActive (true);
						setting_no.SetActive (false);
						setting_cancel.SetActive (true);

						break;


				//通知
				case (3):

						if (player_se == true) {
							select_01.PlayOneShot (select_01.clip);
						}

						setting_setup.SetActive (true);
						tes = setting_setup.transform.Find ("Text").gameObject;
						tes.GetComponent<Text> ().text = "通知";


						menu_switchcount = 53;

						GameObject up = info_set.transform.Find ("on").gameObject;
						up.SetActive (true);

						GameObject down = info_set.transform.Find ("off").gameObject;
						down.SetActive (true);

						tes = setting_setup.transform.Find ("setup_text").gameObject;
						tes.GetComponent<Text> ().text = "通知をONにするとライフが\n全回復した時に通知が届くようになります";
						tes.SetActive (true);

						//onoffチェック
						if(push_check == 1){
							// The button that matches push_check is drawn white and the other is
							// drawn grey. push_check 1 highlights "on".
							ColorBlock on_back = up.GetComponent<Button>().colors;
							on_back.normalColor = new Color(1.0f, 1.0f, 1.0f);
							up.GetComponent<Button>().colors = on_back;
							ColorBlock off_back = down.GetComponent<Button>().colors;
							off_back.normalColor = new Color(0.7294118f, 0.7294118f, 0.7294118f);
							down.GetComponent<Button>().colors = off_back;
						}else{
							ColorBlock on_back = up.GetComponent<Button>().colors;
							on_back.normalColor = new Color(0.7294118f, 0.7294118f, 0.7294118f);
							up.GetComponent<Button>().colors = on_back;
							ColorBlock off_back = down.GetComponent<Button>().colors;
							off_back.normalColor = new Color(1.0f, 1.0f, 1.0f);
							down.GetComponent<Button>().colors = off_back;
						}


						//okの下に設置
						setting_ok.transform.localPosition = new Vector3(-(w*0.8f)*0.25f, -(w*0.6f/2) + (w*0.6f*0.2f), 0);
						info_set.SetActive (true);
						itemlist_set.SetActive (false);

						InputField.SetActive (false);
						setting_ok.SetActive (false);
						setting_cancel.SetActive (false);


						setting_no.SetActive(false);
						setting_cancel.SetActive (true);

						break;


				//言語選択
				case(4):
						if (player_se == true) {
							select_01.PlayOneShot (select_01.clip);
						}

						setting_setup.SetActive (true);
						tes = setting_setup.transform.Find ("Text").gameObject;
						tes.GetComponent<Text> ().text = "言語選択";

						menu_switchcount = 54;
						InputField.SetActive (false);

						//okの下に設置
						setting_ok.transform.localPosition = new Vector3(-(w*0.8f)*0.25f, -(w*0.6f/2) + (w*0.6f*0.2f), 0);

						itemlist_set.SetActive (false);

						setting_ok.SetActive (false);
						setting_cancel.SetActive (true);

						break;

				//効果音＆BGM
				case(5):
						if (player_se == true) {
							select_01.PlayOneShot (select_01.clip);
						}

						setting_setup.SetActive (true);
						tes = setting_setup.transform.Find ("Text").gameObject;
						tes.GetComponent<Text> ().text = "効果音＆ＢＧＭ";
						


						menu_switchcount = 55;

						GameObject bgm_object = setting_setup.transform.Find ("setting_bgm").gameObject;
						bgm_object.SetActive (true);
						GameObject se_object = setting_setup.transform.Find ("setting_se").gameObject;
						se_object.SetActive (true);

						//見出し
						tes = setting_setup.transform.Find ("titletext4").gameObject;
						tes.SetActive (true);
						tes = setting_setup.transform.Find ("titletext5").gameObject;
						tes.SetActive (true);

						itemlist_set.SetActive (false);
						InputField.SetActive (false);
						setting_ok.SetActive (false);
						setting_no.SetActive(false);
						setting_cancel.SetActive (true);

						break;
				//アイテムリスト
				case (6):
						if (player_se == true) {
							select_01.PlayOneShot (select_01.clip);
						}

						//アイテムリスト表示
						tes = setting_setup.transform.Find ("Text").gameObject;
						tes.GetComponent<Text> ().text = "アイテム一覧";
						setting_setup.SetActive (true);


						//okの下に設置
						setting_ok.transform.localPosition = new Vector3(-(w*0.8f)*0.25f, -(w*0.6f/2) + (w*0.6f*0.2f), 0);

						setting_no.SetActive(false);
						itemlist_set.SetActive (true);
						menu_switchcount = 566;

						// Slot 6 uses item_sprites[7], which is itemlist_set7. Slots 0–4 show
						// counts from player_itemList[1..5], slot 5 shows player_gatya, and slots
						// 7–14 are hidden.
						Sprite[] item_sprites = new Sprite[] { itemlist_set1, itemlist_set2, itemlist_set3, itemlist_set4, itemlist_set5, itemlist_set6, itemlist_set6, itemlist_set7 };
						for (int i = 0; i < 15; i++) {
							if (i >= 0 && i <= 4) {
								item_setIcon [i].GetComponent<Image> ().sprite = item_sprites [i];
								chara_no_setup (item_setIcon [i], player_itemList [i + 1], 2);
							} else if (i == 5) {
								item_setIcon [i].GetComponent<Image> ().sprite = item_sprites [i];
								chara_no_setup (item_setIcon [i], player_gatya, 2);
							} else if (i == 6) {
								item_setIcon [i].GetComponent<Image> ().sprite = item_sprites [i + 1];
								chara_no_setup (item_setIcon [i], player_item, 2);
							} else {
								item_setIcon [i].SetActive (false);
							}
						}

						setting_ok.SetActive (false);
						setting_no.SetActive (false);
						setting_cancel.SetActive (true);
						InputField.SetActive (false);

						break;


					//ベースクエリ閲覧
					case (8):

						base_setting.SetActive (true);
						menu_switchcount = 58;

						if (player_se == true) {
							select_01.PlayOneShot (select_01.clip);
						}

						break;

					//ピクチャブック
				case(9):
						picbook_setting.SetActive(true);
						menu_switchcount = 59;
						if (player_se == true) {
							select_01.PlayOneShot (select_01.clip);
						}
						//一番初めのメニュー選択でリスト二
						picbook_select_list = 0;
						// picbook_select_list is reset to 0 before loading, so the picture book
						// opens on its first list.
						picbook_load (-1);

						break;

					//引継ぎ
					case (7):
						//画面比率計算
						float hnk4 = w;
						// The panel keeps a 1080:1722 aspect ratio. With w = 1080 and h = 1600,
						// the default height of 1722 is too tall, so hnk5 becomes 1440 and hnk4
						// becomes about 903.
						float hnk5 = w/1080*1722;
						float hnk6 = 0;
						if (h < (w/1080*1722)) {
							hnk6 = 1;
							hnk5 = h * 0.9f;
							hnk4 = h*0.9f/1722*1080;
						}

						if (player_se == true) {
							select_01.PlayOneShot (select_01.clip);
						}

						float setPlus = 0;

						InputField.SetActive(false);

					// setPlus is a running y offset that starts near the top of the panel. Each
					// element placed below subtracts its spacing from it.
					setPlus = (hnk5*0.6f/2) - (hnk5*0.075f*0.6f);
						//タイトル表示
						tes = setting_setup.transform.Find ("Text").gameObject;
						tes.GetComponent<Text> ().text = "引継ぎ設定";
						setting_setup.SetActive (true);
						//案内文表示
						tes = setting_setup.transform.Find ("setup_text").gameObject;
					tes.GetComponent<Text> ().text = "8文字以内のパスワードを設定してください\n";
						tes.GetComponent<Text> ().text += "登録後にIDが表示されます\n設定したIDとパスワードは保管してください";
						setPlus -= (hnk4*0.075f*1.5f)*1.5f;
						tes.transform.localPosition = new Vector3 (0, setPlus, 0);
						tes.SetActive (true);
						menu_switchcount = 57;


						// A non-empty main_id means the transfer is already registered. The stored
						// ID is decrypted and displayed, and the password input is hidden.
						if (main_id != string.Empty) {
							string eyyes = "RJ256_KEY_PLACEHOLDER";
							string taps = "RJ256_IV_PLACEHOLDER";
							string tapa = main_id;
							string que = DecryptRJ256 (eyyes, taps, tapa);

							//登録済み
							//案内文表示
							tes = setting_setup.transform.Find ("setup_text").gameObject;
							tes.GetComponent<Text> ().text = "引継ぎ登録は完了済みです\n";
							tes.GetComponent<Text> ().text += "パスワードの再設定は下記の\n「パスワードを変更」ボタンから行えます";
						setPlus -= ((hnk4*0.075f) + (hnk4*0.075f)/2 + (hnk4*0.075f)/2);
							//IDとタイトル表示
							tes = setting_setup.transform.Find ("titletext1").gameObject;
							tes.GetComponent<Text> ().text = "～ID～";
							tes.transform.localPosition = new Vector3 (0, setPlus, 0);
							tes.SetActive (true);
						setPlus -= ((hnk4*0.075f) + (hnk4*0.075f)/2);
							//id番号
							tes = setting_setup.transform.Find ("titletext3").gameObject;
							tes.GetComponent<Text> ().text = que;
							tes.transform.localPosition = new Vector3 (0, setPlus, 0);
							tes.SetActive (true);
							//パスワード
							tes = setting_setup.transform.Find ("titletext2").gameObject;
							tes.SetActive (false);
							set_userpass.gameObject.SetActive (false);

							setting_ok.SetActive (false);
							setting_no.SetActive (true);

						}else{
							//パスワード設定
							setPlus -= ((hnk4*0.075f) + (hnk4*0.05f)/2 + (hnk4*0.075f)/2);
							//タイトル表示
							tes = setting_setup.transform.Find ("titletext2").gameObject;
							tes.GetComponent<Text> ().text = "～パスワード～";
							tes.transform.localPosition = new Vector3 (0, setPlus, 0);
							tes.SetActive (true);
						// When no ID is stored, the password title and input are placed below one
						// another, and OK is offered to register.
						setPlus -=  (hnk4*0.1f/2) + (hnk4*0.075f)/2;
							InputField_pass.SetActive (true);
							InputField_pass.transform.localPosition = new Vector3 (0, setPlus, 0);
							set_userpass.gameObject.SetActive (true);

						setting_ok.SetActive (true);
							setting_no.SetActive (false);

						}

						set_useradd.gameObject.SetActive(true);
						//選択肢の配置
						setting_ok.transform.localPosition = new Vector3(0, -(hnk5*0.6f/2), 0);
						setting_no.transform.localPosition = new Vector3(0, -(hnk5*0.6f/2), 0);

						itemlist_set.SetActive (false);
							setting_cancel.SetActive(true);

							break;

                    //利用規約
                    case (10):
                        // This opens an external page and leaves menu_switchcount at 50, so the
                        // panel stays usable.
                        Application.OpenURL("http://www.game-site.example/use/riyou.html");

                    break;


                }

            }
        }

    /// <summary>
    /// Closing the picture book detail returns to the picture book idle state 59. When
    /// menu_backcount is 41, it goes to state 41 and resets Pchecks.
    /// </summary>
    public void picbook_visible_of() {

        picbook_elaborated.SetActive(false);

			menu_switchcount = 59;
		if(menu_backcount == 41){
			menu_switchcount = 41;
			Pchecks = 0;
		}

			//書記音

	if (player_se == true) {
			menu_back05.PlayOneShot (menu_back05.clip);
	}
	}
}
