/*
 * Drives the menu's frame-counted animations, tap handling, character page building, CSV loading,
 * digit sprites and server traffic for the menu class. Timed screens read menu_switchcount as the
 * phase and moveTime as a counter that advances once per call, and touch_Event moves them between
 * phases. HttpPost is the hub for server traffic: it posts a form, starts CheckTimeOut beside it,
 * then branches on the reply's prefix or the exact URL to update shared fields such as
 * player_coin, player_life and charaList_box. Some branches chain another HttpPost, so one request
 * can lead to a second reply handled by the same coroutine. chara_load must fill charaList_box
 * before stage_charaChenge or menbaer_select_button read pages from it.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;

public partial class menu : MonoBehaviour {
	void login_bonus (){

		// Phase 1 plays the login-box timeline, phase 2 reverses the fade-in over 30 calls and
		// then hands over to screen 4, and phase 3 jumps to screen 4 at once with no fade.
		switch(menu_switchcount) {
		case 1:
			// On the first tick the sound plays if sound effects are on, and tap_time is cleared
			// so touch_Event treats the next held press as a new tap.
			if (moveTime == 0) {
				if(player_se){
					daliy_bonus.PlayOneShot (daliy_bonus.clip);
				}
				touchout ();
			}
			// Ticks 1 to 30 raise the panel alpha by 0.7 in total and grow the bar scale by 1 in
			// total. Case 2 later subtracts the same per-tick amounts to undo this.
			if (moveTime > 0 && moveTime <= 30) {
				oll_aPalne.GetComponent<CanvasGroup> ().alpha += 0.7f / 30f;
				login_bar.transform.localScale += new Vector3 (1f / 30f, 1f / 30f, 0);
			} else if (moveTime > 40 && moveTime <= 70) {
				if(moveTime==41){
					login_hako.SetActive (true);
				}
				// Ticks 41 to 70 slide the box down in 30 equal steps of (h/2 + half the box
				// height) / 30, where the box height is 304 scaled by w/1080. At tick 70 the
				// position snaps to exactly 0 so float drift does not build up.
				login_hako.transform.localPosition -= new Vector3 (0, (h/2+((w/1080)*304)/2)/30f, 0f);
				if (moveTime == 70) {
					login_hako.transform.localPosition = new Vector3 (0f, 0f, 0);
				}
			} else if (moveTime > 70 && moveTime <= 75) {
				// Ticks 71 to 75 squash the box. Its y scale falls by 0.5 in total, and it drops a
				// quarter of the scaled 240 height so the base seems to stay put.
				login_hako.transform.localScale -= new Vector3 (0, 0.1f, 0f);
				login_hako.transform.localPosition -= new Vector3 (0, ((w/1080*240)*0.25f)/5f, 0);
			} 
			else if (moveTime > 75 && moveTime <= 140) {
				// Ticks 76 to 85 regrow the scale by 0.5. The bounce step is 24·(w/1080) minus
				// (moveTime-81)·2.4·(w/1080). At w=1080, tick 76 rises 36, tick 81 rises 24, and
				// tick 91 rises 0. After that the step turns negative and the box falls.
				if(moveTime<=85){
					login_hako.transform.localScale += new Vector3 (0, 0.05f, 0);
				}
				if(moveTime<90){
					login_hako.transform.localPosition += new Vector3 (0, (w/1080)*240/10f-((moveTime-81)*((w/1080)*240*0.01f)), 0);
				}
				else{
					// After tick 89, once the box is back at or below y=0, moveTime is set to 150
					// and the position snaps to 0. The increment at the end of the case then makes
					// the next call tick 151, which starts the second squash.
					if(login_hako.transform.localPosition.y>0){
						login_hako.transform.localPosition += new Vector3 (0, (w/1080)*240/10f-((moveTime-81)*((w/1080)*240*0.01f)), 0);
					}
					else{
						moveTime=150;
						login_hako.transform.localPosition = new Vector3 (0f, 0f, 0);
					}
				}
			}
			else if (moveTime > 150 && moveTime <= 155) {
				// Ticks 151 to 155 repeat the squash and ticks 156 to 160 undo it exactly. Ticks
				// 161 to 180 match no branch, so the box holds still.
				login_hako.transform.localScale -= new Vector3 (0, 0.1f, 0f);
				login_hako.transform.localPosition -= new Vector3 (0, ((w/1080*240)*0.25f)/5f, 0);
			} 
			else if (moveTime > 155 && moveTime <= 160) {
				login_hako.transform.localScale += new Vector3 (0, 0.1f, 0f);
				login_hako.transform.localPosition += new Vector3 (0, ((w/1080*240)*0.25f)/5f, 0);
			}
			else if (moveTime > 180 && moveTime <= 210) {
				// At tick 181 the box switches to its open sprite at 457x240 scaled by w/1080. It
				// is placed at y = (240-304)·w/1080, which is -64 at w=1080, and the particle
				// effect is started at the same spot.
				if (moveTime == 181) {
					login_hako.GetComponent<Image> ().sprite = login_hakoOpen;
					login_hako.GetComponent<RectTransform> ().sizeDelta = new Vector2 ((w/1080)*(457), (w/1080)*(240));
					login_hako.transform.localPosition = new Vector3 (0, (w/1080)*(240) - (w/1080)*(304), 0);
					shotEffect.gameObject.SetActive(true);
					shotEffect.Play();
					shotEffect.transform.localPosition = login_hako.transform.localPosition;
				}
				// Ticks 181 to 210 grow the next-item image by 1 in total scale.
				login_nextItem.transform.localScale += new Vector3 (1f / 30f, 1f / 30f, 0);
				if (moveTime == 210) {
					login_get.SetActive (true);

					// For a type 1 bonus the amount is added back to player_coin here. The
					// player_data reply in HttpPost subtracted it earlier, so the displayed coins
					// rise when the box opens. Amounts under 100 shift the digit group by half as
					// much horizontally.
					if (get_login_type == 1) {
						player_coin += get_login_num;
						setCoin_check ();

						if (get_login_num < 100) {
							login_getGia.transform.localPosition = new Vector3 (w*0.075f/2, -(w*0.3f*0.4f), 0);
						} else {
							login_getGia.transform.localPosition = new Vector3 (w*0.075f, -(w*0.3f*0.4f), 0);
						}
						setCoin_loginz (get_login_num, login_getGia);
						GameObject reC = login_nextItem.transform.Find ("Text").gameObject;
						login_getGia.SetActive (true);

					}
				}
			}

			// moveTime stops at 260 so the final frame holds. touch_Event only moves this screen
			// to phase 2 once moveTime has passed 220.
			if (moveTime < 260) {
				moveTime++;
			}

			// Taps are polled only while phase 1 runs.
			touch_Event ();
			break;

		case 2:
			if (moveTime == 0) {
				if(player_se){
					fall_01.volume = 0.3f;
					fall_01.PlayOneShot (fall_01.clip);
				}
			}
			// This loop runs 30 times, from the values 0 to 29, and reverses exactly the 30 steps
			// of fade and scale-up from phase 1.
			if (moveTime < 30) {
				login_bar.transform.localScale -= new Vector3 (1f / 30f, 1f / 30f, 0);
				oll_aPalne.GetComponent<CanvasGroup> ().alpha -= 0.7f / 30f;
			}
			moveTime++;
			// On finishing, the phase is reset to 1 so that screen 4 starts from its own first
			// phase.
			if (moveTime >= 30) {
				moveTime = 0;
				menu_switchcount = 1;
				login_bar.SetActive (false);
				oll_aPalne.SetActive (false);
				menu_switch_num = 4;
			}
			break;

		case 3:
			menu_switchcount = 1;
			login_bar.SetActive (false);
			menu_switch_num = 4;
			break;
				}
	}

	/// <summary>
	/// In phase 1 the notice bar is shown once. moveTime is raised to 1 so later calls skip this
	/// step.
	/// </summary>
	void notice(){
		switch(menu_switchcount) {
		case 1:
			if (moveTime == 0) {
				notice_bar.SetActive (true);
				moveTime++;
			}
			break;

				}
	}

	void touchout (){
		tap_time = 0;
	}

	// スマホの機体だった場合
	void touch_Event(){

		// スワイプの指の数
			int fingerCount = Input.touches.Count(t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled);

		 // GetMouseButton stays true while the button is held, and tap_time counts those frames.
		 // Only the frame where tap_time is 0 acts, so a long press fires once until the button is
		 // released.
		 if (Input.GetMouseButton (0)) {// タッチされたら
			
			if (tap_time == 0) {

				tapPoint = Input.mousePosition;

				// クリックした位置から、Rayを出す
				Ray ray2 = Main_Camera.ScreenPointToRay (Input.mousePosition);

				//Rayの当たり判定
				RaycastHit hit2 = new RaycastHit();

				// setOb keeps the last object the ray hit within distance. It keeps its previous
				// value when nothing is hit.
				if (Physics.Raycast(ray2, out hit2, distance)) {
					setOb = hit2.collider.gameObject;
					String setObName = hit2.collider.gameObject.name;
				}

				// On screen 2, a tap moves phase 1 to phase 2 only after 220 ticks, and phase 2 to
				// phase 3 only after 75 ticks. Both moves reset moveTime so the next phase starts
				// from tick 0.
				if (menu_switch_num == 2) {
					if (menu_switchcount == 1) {
						if (moveTime > 220) {
							menu_switchcount = 2;
							moveTime = 0;
						}
					} else if (menu_switchcount == 2) {
						if (moveTime > 75) {
							menu_switchcount = 3;
							moveTime = 0;
						}
					}
				}

				// On screen 101, a tap after 100 ticks switches to 102 and starts the door
				// animation with selection 2.
				if (menu_switch_num == 101) {

					if (moveTime > 100) {
						menu_switch_num = 102;
						door_animation.door_anima = true;
						door_animation.Aselectnum = 2;
					}
				}

				// On screen 100, a tap sets moveTime to 300, which pushes that screen's timeline
				// past its tick checks.
				if (menu_switch_num == 100) {
					moveTime = 300; 
				}
			}
			tap_time++;
		} 

		 if (Input.GetMouseButtonUp (0)) { // 指が離れたとき = タッチ終了
			tap_time = 0;
		} 
	} 

	// キャラ編成一覧を開く
	public void stage_charaChenge(){
		// The current phase is saved in backup_menus before the screen switches to phase 40 of
		// screen 8. The upload_main_stage_datas reply in HttpPost restores menu_switchcount from
		// this saved value.
		backup_menus = menu_switchcount;
		menu_switchcount = 40;
		menu_switch_num = 8;
		Pchecks = 0;
		moveTime = 0;

		stage_back.SetActive(false);
		menber_select.SetActive (true);
		menber_back.SetActive (true);

		chara_elaborated.SetActive (false);
		limit_over.SetActive (false);

		// The detail panel is 0.5056·w wide with height in a 546:572 ratio, and it is parked just
		// above the top edge at h plus its height.
		float ATKbaset = 0.505555556f * w;
		float ATKbaseh = (ATKbaset / 546) * 572;
		listC_data.SetActive (false);
		listC_data.transform.localPosition = new Vector3 (0f, h+ATKbaseh, 0);

		// Pages hold 12 entries in 1-based charaList_box order, so page 0 starts at slot 1 and
		// page 2 starts at slot 25.
		chara_numbar_count = chara_select_count*12+1;

		int nums = 1;
		int cset = 0;
		// chara_IconObj holds two sets of 12 icons, slots 1 to 12 and 13 to 24. Type 1 fills the
		// first set and any other type fills the second.
		if (chara_select_type == 1) {
			cset = 1;
		} else {
			cset = 2;
		}
		nums = ((cset-1) * 12) + 1;

		int i = 1;
		// Up to 12 icons are filled in. Slots in charaList_box that hold 0 are passed over without
		// using an icon. The loop stops once the read index passes chara_count_max.
		while (i < 13){
			if (charaList_box [chara_numbar_count] > 0) {
				chara_IconObj [nums].GetComponent<UnityEngine.UI.Image> ().color = new Color (1f, 1f, 1f);

				chara_IconObj [nums].SetActive(true);
				GameObject chara_no = chara_IconObj [nums].transform.Find ("charaNo").gameObject;
				chara_no_setup (chara_no, charaList_box [chara_numbar_count], 1);

				GameObject choose_set = chara_IconObj [nums].transform.Find ("Image").gameObject;
				choose_set.SetActive (false);
				if (player_chara_id == charaList_box [chara_numbar_count]) {
					choose_set.SetActive (true);
				}
				chara_numbar_list [nums] = charaList_box [chara_numbar_count];

				// IDs are zero-padded to three digits for the sprite name, so 7 becomes "007", 42
				// becomes "042" and 123 stays "123". An ID equal to chara_count_max uses a fixed
				// sprite instead.
				if (charaList_box [chara_numbar_count] < chara_count_max) {

					string input = string.Empty;

				
					if (charaList_box [chara_numbar_count] >= 100) {
						input += charaList_box [chara_numbar_count];
					} else if (charaList_box [chara_numbar_count] >= 10) {
						input = "0" + charaList_box [chara_numbar_count];
					} else if (charaList_box [chara_numbar_count] > 0) {
						input = "00" + charaList_box [chara_numbar_count];
					}

					Sprite charaSp = GetSpriteFromAssetBundle (assetBundleChara, "charaicon_"+ input + "_01","jpg");
					chara_IconObj [nums].GetComponent<UnityEngine.UI.Image> ().sprite = charaSp;

				} else {
					Sprite charaSp = GetSpriteFromAssetBundle (assetBundleChara, "charaicon_001_02","jpg");
					chara_IconObj [nums].GetComponent<UnityEngine.UI.Image> ().sprite = charaSp;
				}
				nums++;
				i++;
			} 
			chara_numbar_count++;
			if (chara_count_max < chara_numbar_count) {
				break;
			}
		}

		// Icons left over are hidden. For example, if 5 icons were filled, i is 6 and the next 7
		// icons are hidden.
		if (i < 13) {
			for (int s = i;s < 13;s++) {
				chara_IconObj [nums].SetActive (false);
				nums++;
			}
		}

		// a is the number of pages of owned characters, rounded up, so 25 owned gives 3. b is the
		// integer result of chara_count_max/12.
		int a = (int)Math.Ceiling(chara_data_count / 12f);


		int b = (chara_count_max / 12);

		// Page buttons are 0.08·w apart and start at -0.08·w·(a/2), using integer division. With
		// a=3 the buttons sit at -0.08w, 0 and +0.08w.
		float list_set = -(w*(0.08f))*(a/2);
		for (int l = 0; l < a; l++) {
			int l2 = l + 1;
			// Buttons with an index above b are hidden. The current page gets the select_b2 sprite
			// and the others get select_b1.
			if(b>=l){
				list_data [l].transform.localPosition = new Vector3 (list_set, 0, 0);
				if (l == chara_select_count) {
					list_data [l].GetComponent<UnityEngine.UI.Image> ().sprite = select_b2;
				} else {
					list_data [l].GetComponent<UnityEngine.UI.Image> ().sprite = select_b1;
				}
				list_data [l].SetActive (true);

				list_set += w*(0.08f);
			}else{
				list_data [l].SetActive (false);
			}
			 
		}

		// The member panel starts one screen height below the view.
		menber_select.transform.localPosition = new Vector3 (0f, -(h*(1.0f)),0f);

	}

	public void chara_select_button(int selectnum){
		// This only acts in phase 41. Tap and swipe state is cleared first so the tap that opened
		// the detail is not read as a swipe start.
		if (menu_switchcount == 41) {

			tap_time = 0;
			swipe_tapmove = 0;
			swipe_TapPoint = Vector3.zero;
			delay_swipe_TapPoint = Vector3.zero;
			tapPoint = Vector3.zero;

			Pchecks = selectnum;
			chara_numbar_count = chara_select_count * 12 + 1;

			// The slot number is replaced with the character ID held in that slot. The ID is kept
			// only if player_charaList marks it as owned, and otherwise Pchecks goes back to 0.
			Pchecks = chara_numbar_list [selectnum];

			if (player_charaList [Pchecks] == true) {
				charaselect_flag = true;
				//キャラIDそのまま (図鑑のページは足さない)
				picbook_select_list = 0;
				picbook_visible (Pchecks);
				moveTime = 0;
			} else {
				Pchecks = 0;
			}
		}
	}

	public void menbaer_select_button(int selectnum){

		// In phase 59, with more than 16 characters, this switches picture-book pages. selectnum
		// is a 1-based page number compared with chara_select_count+1. Choosing the current page
		// does nothing.
		if (menu_switchcount == 59) {
			set_movement = 0;
			int nums = 0;
			pb_back_list2.SetActive(true);
			pb_back_list1.SetActive(true);

			if (chara_count_max > 16) {
				// A lower page places the incoming list at -(0.45w+0.5w) = -0.95w, off to the
				// left. A higher page places it at +0.95w. The set prepared is always the one not
				// currently shown.
				if (selectnum < chara_select_count + 1) {// 下 or 右
					 picbook_load (selectnum -1);
					pb_list_data [chara_select_count].GetComponent<UnityEngine.UI.Image> ().sprite = select_b1;
					chara_select_count = selectnum - 1;
					pb_list_data [chara_select_count].GetComponent<UnityEngine.UI.Image> ().sprite = select_b2;
					set_movement = 1;
					if (chara_select_type == 1) {
						nums = 2;
						pb_back_list2.transform.localPosition = new Vector3 (-((w*0.9f/2) + w*0.5f),0f,0f);
					} else {
						nums = 1;
						pb_back_list1.transform.localPosition = new Vector3 (-((w*0.9f/2) + w*0.5f),0f,0f);
					}
				} else if (selectnum > chara_select_count + 1) {// 上 or 左
					 picbook_load (selectnum -1);
					pb_list_data [chara_select_count].GetComponent<UnityEngine.UI.Image> ().sprite = select_b1;
					chara_select_count = selectnum - 1;
					pb_list_data [chara_select_count].GetComponent<UnityEngine.UI.Image> ().sprite = select_b2;
					set_movement = 2;
					if (chara_select_type == 1) {
						nums = 2;
						pb_back_list2.transform.localPosition = new Vector3 ((w*0.9f/2) + w*0.5f,0f,0f);
					} else {
						nums = 1;
						pb_back_list1.transform.localPosition = new Vector3 ((w*0.9f/2) + w*0.5f,0f,0f);
					}
				} 
				if (set_movement > 0) {
					setting_move_time = 0;
					// Phase 591 runs the slide, starting from setting_move_time 0.
					menu_switchcount = 591;
				}
			}
		}


		// Phase 41 does the same for the member list. It moves to phase 45 and refills the hidden
		// icon set for the new page.
		if (menu_switchcount == 41) {
			set_movement = 0;

			int back_set_count = 0;
			int ab = chara_count_max / 12;

			if (selectnum < chara_select_count + 1) {// 下 or 右
				list_data [chara_select_count].GetComponent<UnityEngine.UI.Image> ().sprite = select_b1;
				chara_select_count = selectnum - 1;
				list_data [chara_select_count].GetComponent<UnityEngine.UI.Image> ().sprite = select_b2;
				set_movement = 1;
				if (chara_select_type == 1) {
					back_set_count = 2;
					ml_select2.transform.localPosition = new Vector3 (-((w*0.9f/2) + w*0.5f),0f,0f);
				} else {
					back_set_count = 1;
					ml_select1.transform.localPosition = new Vector3 (-((w*0.9f/2) + w*0.5f),0f,0f);
				}
			} else if (selectnum > chara_select_count + 1) {// 上 or 左
				list_data [chara_select_count].GetComponent<UnityEngine.UI.Image> ().sprite = select_b1;
				chara_select_count = selectnum - 1;
				list_data [chara_select_count].GetComponent<UnityEngine.UI.Image> ().sprite = select_b2;
				set_movement = 2;
				if (chara_select_type == 1) {
					back_set_count = 2;
					ml_select2.transform.localPosition = new Vector3 ((w*0.9f/2) + w*0.5f,0f,0f);
				} else {
					back_set_count = 1;
					ml_select1.transform.localPosition = new Vector3 ((w*0.9f/2) + w*0.5f,0f,0f);
				}
			}
			if (set_movement > 0) {
				moveTime = 0;
				menu_switchcount = 45;
				int i = 1;
				chara_numbar_count = chara_select_count * 12 + 1;
				// For set 2 the index starts at 13, and for set 1 it starts at 1. The fill rules
				// match stage_charaChenge, except that every ID gets its "_01" icon.
				i = ((back_set_count-1) * 12) + 1;
				int j = 1;
				while (j < 13){
					if (charaList_box [chara_numbar_count] > 0) {
						chara_IconObj [i].GetComponent<UnityEngine.UI.Image> ().color = new Color (1f, 1f, 1f);

						chara_IconObj [i].SetActive(true);
						GameObject chara_no = chara_IconObj [i].transform.Find ("charaNo").gameObject;
						chara_no_setup (chara_no, charaList_box [chara_numbar_count], 1);
						chara_numbar_list [i] = charaList_box [chara_numbar_count];

						GameObject choose_set = chara_IconObj [i].transform.Find ("Image").gameObject;
						choose_set.SetActive (false);
						if (player_chara_id == charaList_box [chara_numbar_count]) {
							choose_set.SetActive (true);
						}

						string input = string.Empty;

						if (charaList_box [chara_numbar_count] >= 100) {
							input += charaList_box [chara_numbar_count];
						} else if (charaList_box [chara_numbar_count] >= 10) {
							input = "0" + charaList_box [chara_numbar_count];
						} else if (charaList_box [chara_numbar_count] > 0) {
							input = "00" + charaList_box [chara_numbar_count];
						}

						Sprite charaSp = GetSpriteFromAssetBundle (assetBundleChara, "charaicon_"+ input + "_01","jpg");
						chara_IconObj [i].GetComponent<UnityEngine.UI.Image> ().sprite = charaSp;


						i++;
						j++;
					} 
					chara_numbar_count++;
					if (chara_count_max < chara_numbar_count) {
						break;
					}
				}

				if (j < 13) {
					for (int s = j;s < 13;s++) {
						chara_IconObj [i].SetActive (false);
						i++;
					}
				}
			}
		}
	}

	// csvファイルの読みこみかた
	public void load_csv_data(){

				string csvSetupName = "CSV/words";

				TextAsset csvFilecheck = Resources.Load(csvSetupName) as TextAsset;

				// TextAsset型変数csvFileに、Resourcesフォルダ内に格納したcsvファイルを取得する

				StringReader readerS = new StringReader(csvFilecheck.text);

				// csvFile.textでcsvファイルをstring型に変換したものをStringReaderに格納し、
				// StringReader型配列readerの初期化をおこなう
				string msg = string.Empty;
				int ss = 0;

				while(readerS.Peek() > -1) {
					//PeekメソッドでreaderYに文字があるか
					string lineS = readerS.ReadLine();
					//改行文字までの文字列を取得する

					if (ss == 0 && lineS != string.Empty) {
						// The first line must be an integer, or int.Parse throws FormatException.
						speech_check = int.Parse (lineS);
					}

					ss++;

				}

	}

	// 編成の番号のデータを作る
	public void player_number_setup(){
		string stringkey = "REPLACE_WITH_32_CHAR_SECRET_KEY!";
		string ivkey = "REPLACE_WITH_32_CHAR_SECRET_IV!!";

		// The entered address and password are each passed through EncryptRJ256 with the same key
		// and IV strings. They are sent with the device's gameids as uuid.
		string setad = set_useradd.text;
		string cc = EncryptRJ256 (stringkey, ivkey, setad);



		string setps = InputField_pass.GetComponent<InputField> ().text;
		string cc2 = EncryptRJ256 (stringkey, ivkey, setps);

		// HttpPost compares its url parameter with this exact string to handle the reply, so the
		// two strings must stay identical.
		string urls = "https://game.example/setup/returns/add_setup.php";
		Dictionary<string, string> wsa = new Dictionary<string, string>();
		wsa.Add("uuid", start.gameids);
		wsa.Add ("check_add", cc);
		wsa.Add ("check_pass", cc2);
		StartCoroutine (HttpPost (urls,wsa));
	}
		

					


	// ワールド選択ボタン
	public void world_button(int selectnum){
		// world_select_flag is set only in phases 6 and 12.
		if (menu_switchcount == 6 || menu_switchcount == 12) {
			world_select_flag = true;
		}
	}

	// csvデータを読みこむstring csvName
	public void load_csv(int num){
		// num picks the resource path. Any num not listed reads "CSV/sample".
		csvName = "CSV/sample";
		if (num == 1) {
			csvName = "CSV/stage_data";
		}

		if (num == 2) {
			csvName = "CSV/chara_data";
		}
		if (num == 20) {
			csvName = "CSV/chara_status";
		}

		if (num == 3) {
			csvName = "CSV/chara_stetas";
		}

		if (num == 4) {
			csvName = "CSV/skill_data";
		}

		if (num == 5) {
			csvName = "CSV/Lskill_data";
		}

		if (num == 6) {
			csvName = "CSV/chara_data_text";
		}
		if (num == 22) {
			csvName = "CSV/select_chara";
		}

		// CSVファイルを取得してリストに格納する
		TextAsset csvFile = Resources.Load(csvName) as TextAsset;       
		// TextAsset型変数csvFileに、Resourcesフォルダ内に格納したcsvファイルを取得する
		StringReader reader = new StringReader(csvFile.text);

		int i = 0;

		while(reader.Peek() > -1) {
			//PeekメソッドでreaderYに文字があるか 
			string lineY = reader.ReadLine();

			//改行文字までの文字列を取得する

			if (num == 1) {

				int setscount = (int)Math.Floor (stage_clear_situation / 40f); // 40で分けてる

				if (setscount * 40 < i + 1 && setscount * 40 + 40 >= i + 1) {
					set_stage_data [i + 1 - setscount * 40] = lineY;
				}
				// After the loop, oll_play_stage equals the file's line count.
				oll_play_stage = i + 1; // 遊べるステージ数
			} else if (num == 2) {
				chara_database [i] = lineY;
			} else if (num == 20) {
				chara_database_status [i] = lineY;
			} else if (num == 6) {
				
				chara_Text [i] = lineY;
				// chara_list_max grows by one for each line read.
				chara_list_max++;
			}
			else if (num == 22) {


				string[] splitY = lineY.Split(',');

				// Only the first comma field of each line is parsed, and the last line's value is
				// the one that remains in player_chara_id.
				player_chara_id = int.Parse (splitY [0]);
			}



			i++;
		}
		// load_dataflag is cleared only after the whole file has been read.
		load_dataflag = false;
	}


	void setCoin_loginz(int coins,GameObject _getGia){

		// The value is split into decimal digits, lowest first, using start.Digit's result as the
		// digit count. For example, 305 gives [5,0,3].
		int s_digi = start.Digit(coins);
			int number = coins;
			int[] numberset = new int[12];
			for(int ss=0;ss<s_digi;ss++){//その桁以上は計算しない
				numberset[ss] = number%10;
				number /= 10;
			}

		    // Digit h goes to child "num_{h+1}", and only six children are set, so digits beyond
		    // the sixth are not drawn. Children past the digit count are hidden.
		    for(int h=0;h<6;h++){

				GameObject setcheck = _getGia.transform.Find ("num_"+(h+1)).gameObject;

				if(h<s_digi){
					setcheck.SetActive(true);
					setcheck.GetComponent<UnityEngine.UI.Image>().sprite=num_images[numberset[h]];
				}else{
					setcheck.SetActive(false);
				}
			}
	}

	// コイン表示
	void setCoin_check(){


		// Works like setCoin_loginz but always draws player_coin into set_coin.
		int s_digi = start.Digit(player_coin);
		int number = player_coin;
		int[] numberset = new int[12];
		for(int ss=0;ss<s_digi;ss++){//その桁以上は計算しない
			numberset[ss] = number%10;
			number /= 10;
		}

		for(int h=0;h<6;h++){

			GameObject setcheck = set_coin.transform.Find ("num_"+(h+1)).gameObject;

			if(h<s_digi){
				setcheck.SetActive(true);
				setcheck.GetComponent<UnityEngine.UI.Image>().sprite=num_images[numberset[h]];
			}else{
				setcheck.SetActive(false);
			}
		}

	}

	// ガチャ画面の最大石数
	void setScout_cc(GameObject setcheck,int scout_num){

		int s_digi = start.Digit(scout_num);
		int number = scout_num;
		int[] numberset = new int[12];
		for(int ss=0;ss<s_digi;ss++){//その桁以上は計算しない
			numberset[ss] = number%10;
			number /= 10;
		}

		// Each digit is half the parent's width and keeps a 227:312 aspect ratio.
		float ww = setcheck.GetComponent<RectTransform>().sizeDelta.x*0.5f;
		float hh = ww/227*(312);
		float ww2 = 0;
		// The ones digit starts at x=0, 0.475·ww or 0.95·ww for 1, 2 or 3 digits. Each following
		// digit moves 0.95·ww further left, which centres the number. With three digits and
		// ww=100, the digits sit at 95, 0 and -95.
		if(s_digi==1){
			ww2 = 0f;
		}
		if(s_digi==2){
			ww2 += ww*0.95f/2;
		}
		if(s_digi==3){
			ww2 += ww*1f*0.95f;
		}

		for(int h=0;h<3;h++){

			GameObject setcheck2 = setcheck.transform.Find ("num_"+(h+1)).gameObject;

			setcheck2.GetComponent<RectTransform>().sizeDelta = new Vector2(ww,hh);
			setcheck2.transform.localPosition = new Vector3 (ww2, 0f,0f);
			ww2-=ww*1f*0.95f;

			if(h<s_digi){
				setcheck2.SetActive(true);
				setcheck2.GetComponent<UnityEngine.UI.Image>().sprite=num_images[numberset[h]];
			}else{
				setcheck2.SetActive(false);
			}
		}

	}

	// キャラデータ
	void chara_load(){
		// Records in start.chara_datas are separated by '@'. Each record is cleaned by
		// setdata_intChenge and stored in chara_database_status. Field 0 is the character ID and
		// field 6 is its limit value.
		chara_data_count = 0;

		string re_CharaData = start.chara_datas.Replace ("chara:", string.Empty);

		string[] splitCharaData = re_CharaData.Split ('@');

		for (int i = 0; i < splitCharaData.Length; i++) {

			chara_database_status [i] = setdata_intChenge (splitCharaData [i]);

			string[] splitCharaDataSet = chara_database_status [i].Split (',');

			// Records that end up with an empty first field are skipped, such as one produced by a
			// trailing '@'. A record with fewer than 7 fields makes the index 6 read throw.
			if (splitCharaDataSet [0] != null) {
				if (splitCharaDataSet [0] != string.Empty) {

					int setnums = int.Parse (splitCharaDataSet [0]);

					player_charaList [setnums] = true;
					chara_limit_data [setnums] = int.Parse (splitCharaDataSet [6]);

					chara_data_count++;
				}
			}
		}

		int count1 = 1;
		// 12の倍数がいくつかわかる
		for (int i2 = 1; i2 < chara_count_max+1; i2++) {
			if (player_charaList [i2] == true) {
				charaList_box [count1] = i2;
				count1++;
			}
		} 
	}

	// キャラリストにあるデータ
	string setdata_intChenge(string datas){
		String returns = string.Empty;

		// Each comma field keeps only its characters 0 to 9, and every field gets a trailing
		// comma. For example, "12,a5, 7" becomes "12,5,7,", and an empty input becomes ",".
		string[] setdatasplit = datas.Split (',');

		for (int j = 0; j < setdatasplit.Length; j++) {
			String setList = string.Empty;

			string chara1 = setdatasplit [j];

			for (int i = 0; i < chara1.Length; i++) {
				if (chara1.Substring (i, 1) == "0") {
					setList += "0";
				}
				if (chara1.Substring (i, 1) == "1") {
					setList += "1";
				}
				if (chara1.Substring (i, 1) == "2") {
					setList += "2";
				}
				if (chara1.Substring (i, 1) == "3") {
					setList += "3";
				}
				if (chara1.Substring (i, 1) == "4") {
					setList += "4";
				}
				if (chara1.Substring (i, 1) == "5") {
					setList += "5";
				}
				if (chara1.Substring (i, 1) == "6") {
					setList += "6";
				}
				if (chara1.Substring (i, 1) == "7") {
					setList += "7";
				}
				if (chara1.Substring (i, 1) == "8") {
					setList += "8";
				}
				if (chara1.Substring (i, 1) == "9") {
					setList += "9";
				}

			}

			returns += string.Empty + setList + ",";

		}

		return returns;
	}


	// 通信をしたもののレシーバー
	public void returnPost(string urls,string postdata){

		// The form arrives in the same serialized form that CheckTimeOut passes to
		// timeout_check.time_outdata. It is turned back into a dictionary and posted again.
		Dictionary<string, string> wsa = timeout_check.Deserialize<Dictionary<string, string>> (postdata);

		StartCoroutine (HttpPost (urls,wsa));
	}


	public void base_dataset(int nums){

		// Taps are ignored while a swipe is moving. Otherwise the chosen bar's label is copied to
		// the title, phase 588 starts, and that entry's text is loaded.
		if (!swipe_move) {

			if (player_se) {
				select_01.PlayOneShot (select_01.clip);
			}

			menu_switchcount = 588;

			GameObject setcheck = base_scroll.transform.Find ("bar_" + nums).gameObject;
			GameObject getText = setcheck.transform.Find ("Text").gameObject;

			GameObject chenges = base_title.transform.Find ("Text").gameObject;
			chenges.GetComponent<UnityEngine.UI.Text> ().text = getText.GetComponent<UnityEngine.UI.Text> ().text;

			load_csv_text (nums);
		}
	}


	IEnumerator dl_on(string url_set) {
		WWW www = new WWW(url_set);

		// プログレスバーの変更 进度条更改
		while (!www.isDone) { 
			// Prints progress as a whole percentage each frame until the download finishes.
			print(Mathf.CeilToInt(www.progress * 100));
			yield return null;
		}

		// 読み込みの終了 读取完成
		if (!string.IsNullOrEmpty(www.error)) { 
			print(www.error);
		} 

		// 画像とかバイナリデータを受け取っとく  接收图像和二进制数据
		else { 
			// On success the bytes are written under Assets/Resources/CSV, using the last path
			// segment of the URL as the file name.
			File.WriteAllBytes("Assets/Resources/CSV/" + Path.GetFileName(www.url), www.bytes);
		}
	}



	private IEnumerator HttpPost(string url, Dictionary<string, string> post) {

		WWW www = new WWW(url, ConvertUtil.DictionaryToArray(post));
			// A timeout watcher runs beside the request with a 3-second limit and the form
			// serialized as text.
			StartCoroutine (CheckTimeOut (www, url, timeout_check.Serialize (post),3f));

		yield return www;

		// On success, every prefix and URL check below runs in turn. Some URL blocks rewrite
		// checkStr into marker words that the "done" check near the end reads.
		if (www.error == null) {

			if (loading_dataflag == false) {
				loading_dataflag = true;
			}

			string checkStr = www.text;
			Debug.Log (url);
			Debug.Log (checkStr);

			// 所持アイテム player_itemList:1,個数@…@5,個数:チケット,ハンマー
			if (checkStr.StartsWith ("player_itemList:")) {
				string[] item_sp = checkStr.Split (':');
				foreach (string item_one in item_sp [1].Split ('@')) {
					string[] item_n = item_one.Split (',');
					player_itemList [int.Parse (item_n [0])] = int.Parse (item_n [1]);
					back_player_itemList [int.Parse (item_n [0])] = int.Parse (item_n [1]);
				}
				player_gatya = int.Parse (item_sp [2].Split (',') [0]);
				player_item = int.Parse (item_sp [2].Split (',') [1]);
			}
			// ステージ開始 game_start:ライフ　ステージデータを読み込んでパズルへ
			if (checkStr.StartsWith ("game_start:")) {
				// connection_after is set to 1 here, and load_end is later taken from it when the
				// reply is not "done".
				stage_dataload (stage_select_num);
				game_play = true;
				connection_after = 1;
			}

			// ログインボーナス get_login:種類,数 (0,0は本日受取済み)
			if (checkStr.StartsWith ("get_login:")) {
				// Substring(10) drops the 10-character "get_login:" prefix.
				string[] sp = checkStr.Substring (10).Split (',');
				get_login_type = int.Parse (sp [0]);
				get_login_num = int.Parse (sp [1]);
				login_check = get_login_type > 0;
				//ギアはサーバーで加算済み　加算後のプロフィールを読み直す
				if (get_login_type == 1) {
					// A type 1 bonus triggers a profile request. The player_data branch then
					// subtracts the bonus so that login_bonus can add it back during its
					// animation. For example, a total of 600 that includes a bonus of 100 is shown
					// as 500 until the box opens.
					StartCoroutine (HttpPost ("http://game-api.example/setup/returns/player_data_check.php", new Dictionary<string, string> () { { "uuid", start.gameids } }));
				}
			}

			// プロフィール player_data:名前,ハンマー,ギア,ライフ,_,リーダー (起動時とパズルからの戻り)
			if (checkStr.StartsWith ("player_data:")) {
				// The raw reply is stored before player_data_set runs. The bonus is subtracted
				// only after parsing, so it comes off the freshly loaded coin value.
				start.player_datas = checkStr;
				player_data_set ();
				serihu_dataload (1);
				player_chara_set ();
				//ログインボーナスのギアは受け取り画面で加算する
				if (login_check && get_login_type == 1) {
					player_coin -= get_login_num;
				}
				setCoin_check ();
				if (!unlimi_flag) {
					// num_images_s is indexed by player_life, so the life value must be within
					// that array.
					backImageTop.transform.Find ("life/life_num").GetComponent<Image> ().sprite = num_images_s [player_life];
				}
			}

			// お知らせ stage_event:件数
			if (checkStr.StartsWith ("stage_event:")) {
				// Substring(12) drops "stage_event:". Any count above 0 sets first_check to 1.
				first_check = int.Parse (checkStr.Substring (12)) > 0 ? 1 : 0;
			}

			// ライフタイマー life_timer:ライフ,次の回復までの秒数:回復記録R1@…@R5:サーバー時刻 (player_time_check:も同じ形)
			if (checkStr.StartsWith ("life_timer:") || checkStr.StartsWith ("player_time_check:")) {
				// The reply splits on ':' into the life and the seconds to the next recovery, then
				// the '@'-separated recovery records, then the server time. The local Unix time is
				// saved when the reply arrives so it can be compared with getphp_time.
				string[] tp = checkStr.Split (':');
				string[] sp = tp [1].Split (',');
				player_life = int.Parse (sp [0]);
				time_remaining = int.Parse (sp [1]);
				protection_time_access = (int)GetUnixTime (DateTime.Now);
				get_accessTimes = -1;
				backImageTop.transform.Find ("life/life_num").GetComponent<Image> ().sprite = num_images_s [player_life];
				//ライフ時間 回復記録・受信時のサーバー時刻と端末時刻・次に回復する記録(回復時刻は昇順)
				getlife_set = tp [2];
				getphp_time = int.Parse (tp [3]);
				aout_time_access = protection_time_access;
				// kaihuku_num stops at the first record whose third comma field is not empty, or
				// at 4, whichever comes first. Each record checked needs at least three fields.
				for (kaihuku_num = 0; kaihuku_num < 4 && getlife_set.Split ('@') [kaihuku_num].Split (',') [2] == string.Empty; kaihuku_num++) {
				}
				return_flag = false;
				getLife_flag = true;
			}

			// ライフ回復 life_protection:ライフ,ギア
			if (checkStr.StartsWith ("life_protection:")) {
				// Substring(16) drops "life_protection:". The reply sets life and coins directly.
				string[] sp = checkStr.Substring (16).Split (',');
				player_life = int.Parse (sp [0]);
				player_coin = int.Parse (sp [1]);
				setCoin_check ();
				life_saves = true;
				backImageTop.transform.Find ("life/life_num").GetComponent<Image> ().sprite = num_images_s [player_life];
			}
			
			// 経験値テーブル　レベル,必要経験値,累計@…
			if (checkStr.StartsWith ("emprical_value:")) {
				string[] emp_rows = checkStr.Replace ("emprical_value:", string.Empty).Split ('@');
				// After the loop, emprical_value_count equals the number of rows received.
				for (emprical_value_count = 0; emprical_value_count < emp_rows.Length; emprical_value_count++) {
					emprical_value [emprical_value_count] = emp_rows [emprical_value_count];
				}
			}
			// 所持キャラ
			if (checkStr.StartsWith ("chara:")) {
				start.chara_datas = checkStr;
				chara_load ();
				// This "chara:" reply is what the scout branch's follow-up request returns, so the
				// character list is reloaded before the door opens.
				scratch_ok = true;	//スカウトしたキャラも入ったので扉を開ける
			}
			// スカウト結果 scout:キャラID,新規(1/0),ギア,チケット　所持キャラを読み直す
			if (checkStr.StartsWith ("scout:")) {
				// Substring(6) drops "scout:". Field 1 is not read here. "scout_out:" does not
				// match this prefix because '_' follows "scout".
				string[] scout_sp = checkStr.Substring (6).Split (',');
				scout_get [0] = scout_sp [0];
				Pchecks = int.Parse (scout_sp [0]);
				player_coin = int.Parse (scout_sp [2]);
				player_gatya = int.Parse (scout_sp [3]);
				setCoin_check ();
				StartCoroutine (HttpPost ("http://game-api.example/setup/returns/chara_datas.php", new Dictionary<string, string> () { { "uuid", start.gameids } }));
			}
			// スカウトできなかった scout_out:ギア　扉を閉じて戻る
			if (checkStr.StartsWith ("scout_out:")) {
				// A failed scout reports only the coin total, then goes to phase 28 with the timer
				// restarted.
				player_coin = int.Parse (checkStr.Substring (10));
				setCoin_check ();
				menu_switchcount = 28;
				moveTime = 0;
			}
			// 課金の確認 shop_return:ギア,所持ギア　購入完了(33)へ
			if (checkStr.StartsWith ("shop_return:")) {
				// Only the first field is read, and phase 33 starts with moveTime 0.
				shop_return_gia = int.Parse (checkStr.Substring (12).Split (',') [0]);
				menu_switchcount = 33;
				moveTime = 0;
			}
			if (url == "https://game.example/setup/returns/add_setup.php") {
				// A "done" reply here also reaches the general "done" check below, which resets
				// savetime_and_network.
				if (checkStr == "done") {
					Debug.Log ("登録しました！");
					player_data_copy = true;
				}
				else if(checkStr == "already_set")
				{
					Debug.Log ("登録済み");
				}
				else if(checkStr == "player_id")
				{
					Debug.Log ("プレイヤーIDを読み込んでいる");
				}
				else if(checkStr == "account_id")
				{
					Debug.Log ("アカウントデータを読み込んでいる");
				}
				else if(checkStr == "already_account")
				{
					Debug.Log ("既に存在するアカウントID");
				}
				else if(checkStr == "playerID_choice")
				{
					Debug.Log ("共有内容を選ぶ");
				}
				else if(checkStr == null)
				{
					Debug.Log ("nullが返ってきた");
				}

			}

			// 引き継ぎ番号がUUIDの番号と合わせた物があるか確認
			if (url == "http://game.example/setup/returns/load_main_datas.php") {
				// A reply that is not empty is kept in user_AddData_set. The following block for
				// the same URL reads its first field as user_branch and leaves checkStr as
				// "main_data".
				if (checkStr != null && checkStr != string.Empty) {

					user_AddData_set = checkStr;
					checkStr = "main_datas";
				}
			}

			if (url == "http://game.example/setup/returns/get_main_datas.php") {

				// A comma reply of "branch,count,max" is parsed and left unchanged, so it reaches
				// the load_flag step below. A parse error sets the defaults 1, 1 and 0.
				if (checkStr == "main_datas") {
					checkStr = "main_data";
				} else {

					try {
						String[] setDataDividup = checkStr.Split (',');
						user_branch = int.Parse (setDataDividup [0]);
						player_data_count = int.Parse (setDataDividup [1]);
						player_data_count_max = int.Parse (setDataDividup [2]);
						
						checkStr = checkStr;
					} catch (Exception e) {
						user_branch = 1;
						player_data_count = 1;
						player_data_count_max = 0;

						checkStr = "main_data";
					}
				}
			}

			if (url == "http://game.example/setup/returns/load_main_datas.php") {

				// If user_AddData_set is still null because the reply was empty, Split throws and
				// the catch sets the same defaults.
				try {
					String[] setDataDividup = user_AddData_set.Split (',');
					user_branch = int.Parse (setDataDividup [0]);
					player_data_count = 1;
					player_data_count_max = 0;

					checkStr = "main_data";
				} catch (Exception e) {
					user_branch = 1;
					player_data_count = 1;
					player_data_count_max = 0;

					checkStr = "main_data";
				}

			}

			if (url == "http://game.example/setup/returns/load_main_stage_datas.php") {
				// The "stagelogs" marker makes the final check skip setting load_flag.
				checkStr = "stagelogs";
			}

			// 引き継ぎ番号がUUIDの番号と合わせた物があるか確認
			if (url == "http://game.example/datalink/returns/load_main_datas.php") {
				if (checkStr != null && checkStr != string.Empty) {
					user_AddData_set = checkStr;
					checkStr = "load_main_data";
				}
			}

			// UUIDの番号と合わせた物があるか確認
			if (url == "http://game.example/datalink/returns/get_main_datas.php") {
				//文字を分解
				if (checkStr == "load_main_data") {
					// In the datalink flow the marker is "load_main_data". It is not in the final
					// skip list, so it always sets load_flag.
					checkStr = "load_main_data";
				} else {

					try {
						String[] setDataDividup = checkStr.Split (',');
						user_branch = int.Parse (setDataDividup [0]);
						player_data_count = int.Parse (setDataDividup [1]);
						player_data_count_max = int.Parse (setDataDividup [2]);

						checkStr = checkStr;
					} catch (Exception e) {
						user_branch = 1;
						player_data_count = 1;
						player_data_count_max = 0;

						checkStr = "load_main_data";
					}



				}
			}

			if (url == "http://game.example/datalink/returns/load_main_datas.php") {

				try {
					String[] setDataDividup = user_AddData_set.Split (',');
					user_branch = int.Parse (setDataDividup [0]);
					player_data_count = 1;
					player_data_count_max = 0;

					checkStr = "load_main_data";
				} catch (Exception e) {
					user_branch = 1;
					player_data_count = 1;
					player_data_count_max = 0;

					checkStr = "load_main_data";
				}
			}

			// UUIDの番号と合わせた物があるか確認
			if (url == "http://game.example/datalink/returns/load_main_stage_datas.php") {
				//文字を分解
				if (checkStr != null && checkStr != string.Empty) {
					checkStr = "stagelogs";
				}

			}

			// main_dataを接続
			if (url == "http://game.example/datalink/returns/upload_main_datas.php") {

				// "alertAlready" sets connection_down, which raises the alert below once load_flag
				// is false. Other replies are parsed as branch, count and max, and their first 9
				// characters are dropped.
				if (checkStr == "alertAlready") {
					Debug.Log ("拒否された");
					connection_down = true;
				} else {

					string[] setDataDividup = checkStr.Split (',');
					user_branch = int.Parse (setDataDividup [0]);
					player_data_count = int.Parse (setDataDividup [1]);
					player_data_count_max = int.Parse (setDataDividup [2]);

					checkStr = checkStr.Substring (9);
				}

			}

			if (url == "http://game.example/datalink/returns/upload_main_stage_datas.php") {

				// When loading_limitCount is 1, this closes the loading screen and restores the
				// screen and phase saved in backup_menuswitch and backup_menus. Otherwise
				// Load_check(1) requests the next stage block.
				load_end = 8;

				if (loading_limitCount == 1) {
					stagedata_link = false;

					loading_limitCount = 0;
					loading_flag = false;
					loading_back.SetActive (false);

					menu_switch_num = backup_menuswitch;
					menu_switchcount = backup_menus;
					backup_menus = 0;

					if (ScenePrefab == 10) {
						battle_main_object.visibility_check (1);
					}

				} else {
					Load_check (1);
				}

				checkStr = checkStr.Substring (10);

			}


			// "done" means saved. Every reply except the setup load_main_datas URL and the
			// "main_datas" or "stagelogs" markers sets load_flag and copies connection_after into
			// load_end.
			if (checkStr == "done") {
				Debug.Log ("保存できました");
				savetime_and_network = 0; // 保存できなかった場合用
			} else {
				if (url == "http://game.example/setup/returns/load_main_datas.php") {

				} else {
					if (checkStr == "main_datas" || checkStr == "stagelogs") {
						
					} else {
						load_flag = true;
						load_end = connection_after;
					}
				}
				Debug.Log (url);
				Debug.Log (checkStr);
			}

			// The alert waits until load_flag is false, then switches to scene 77 using
			// start.info_f_time as its text.
			if (connection_down) {
				if (load_flag == false) {
					connection_down = false;
					alertText = start.info_f_time;
					scene_call = 77;
					start.alert_view = true;
					ScenePrefab = 77;
				}
			}
		} else {

				// ロード画面をオンにしておく
				loading_flag = true;
				// On any request error the loading screen is shown first, before the URL checks.
				loading_back.SetActive (true);
				loading_text.GetComponent<UnityEngine.UI.Text> ().text = "通信接続中";

			// The URL-specific recovery runs only when chack_loadfalg is false. URLs not listed
			// reset savetime_and_network.
			if (chack_loadfalg == false) {

				if (url == "http://game.example/database/returns/add_login.php") {
					savetime_and_network = 0;
					load_end = 1;
				} else if (url == "https://game.example/setup/returns/add_setup.php") {
					savetime_and_network = 0;
					load_end = 11;
				} else if (url == "http://game.example/outings/returns/upload_outingP.php") {
					//通信切れたときの更新遅延を消す
					update_delayStart = update_delayTIme - 80;
				}
				// 出発ログのタイムアウト 編成ログからセットデータを取ってきてaddして間に合った場合はそいつの解析を始める
				// 編成のアカウント登録が通信切れなら飛ばして次へ
				else if (url == "http://game.example/setup/returns/add_save_datas.php") {
					// load_end becomes -3, or connection_after when there is no main data
					// (player_data_count_max is 0). releaceCheck counts these failures.
					savetime_and_network = 0;
					load_flag = true;
					load_end = -3;
					save_end = connection_after;
					if (player_data_count_max == 0) {
						load_end = connection_after;
					}
					releaceCheck++;
					releace_endnum = connection_after;
				} else if (url == "http://game.example/setup/returns/add_outing_save_data.php") {
					savetime_and_network = 0;
					load_end = -10;
					// For save slot 0, a record with id 99 and empty character fields is stored as
					// JSON in SaveCurrent[0]. In both branches, load_end ends up as
					// connection_after.
					if (battle_main_object.outing_saveDatas == 0) {
						start.outings_release [battle_main_object.outing_saveDatas] = true;
						start.out_id[battle_main_object.outing_saveDatas] = 99;
						load_end = connection_after;

						savedata_sencer.version = 1;
						savedata_sencer.id = 99;
						savedata_sencer.player_id = player_id;
						savedata_sencer.status = "";
						savedata_sencer.chara_main = "";
						savedata_sencer.chara_sp = "";
						savedata_sencer.chara_help = "";
						SaveCurrent [battle_main_object.outing_saveDatas] = JsonUtility.ToJson (savedata_sencer);
						Saveshanai [battle_main_object.outing_saveDatas] = true;

					} else {
						//通信中に復帰した途中を送った場合
						start.outings_release [battle_main_object.outing_saveDatas] = true;
					}
					// プレイ続きはまたリンクを続けてやる
					load_end = connection_after;

				} else if (url == "http://game.example/setup/returns/get_main_stage_datas.php") {
					

				} else if (url == "http://game.example/datalink/returns/upload_main_stage_datas.php") {
					
				} else if (url == "http://game.example/setup/returns/get_pack_list_recovery.php") {
					
				} else if (url == "http://game.example/setup/returns/add_setup_check.php") {
					
				} else {
					savetime_and_network = 0;
				}
			}


		}
	}

	private IEnumerator CheckTimeOut(WWW www, string urls, string datas, float timeout) {
		var requestTime = Time.time;

		// Checks the time once per frame. If the request is still running after timeout seconds,
		// the URL and form go to timeout_check.time_outdata once and the loop ends. The request
		// itself is not stopped.
		while (!www.isDone) {
			if (Time.time - requestTime < timeout) {
				yield return null;
			}else { 
				timeout_check.time_outdata (urls, datas);
				break;
			}
		}
		yield return null;
	}

	// ======================================
	// 特定の日時からCurrentUnixTime時間（秒）に変換
	// 
	// @param datetime        時間を変換したい日時
	// @return                経過時間（秒
	// ======================================
	public static long GetUnixTime(DateTime dateTime)
	{
		// Returns whole seconds since UnixEpoch, with fractions truncated toward zero. GetDateTime
		// reverses this.
		return (Int64)(dateTime - UnixEpoch).TotalSeconds;
	}

	// ======================================
	// 特定の経過時間（秒）を日時に変換
	// 
	// @param CurrentUnixTime        日時に変換する経過時間（秒
	// @return                日時
	// ======================================
	public static DateTime GetDateTime(long unixTime)
	{
		return UnixEpoch.AddSeconds(unixTime);
	}


	public void save_start(int nums){

	// The three stage slots 0 to 2 are saved as eight keys each, with suffixes 1 to 3, under
	// stage_data_names followed by nums. Afterwards load_end is set to 1.
	Dictionary<string, object> parameter = new Dictionary<string, object> ();
	parameter.Add ("stage_data", stage_data);
	parameter.Add("stage_setdata1", stage_setdata[0]); // 初期配置
	parameter.Add("stage_movedata1", stage_movedata[0]); // 動き
	parameter.Add("stage_adddata1", stage_adddata[0]);
	parameter.Add("stage_backP_data1", stage_backP_data[0]); // ステージ演出用のパネルの表示切替
	parameter.Add("stage_panel_setting1", stage_panel_setting[0]);
	parameter.Add("stage_warp_set1", stage_warp_set[0]);
	parameter.Add("stage_panel_cover1", stage_panel_cover[0]);
	parameter.Add("stage_item_pocket1", stage_item_pocket[0]);

	parameter.Add("stage_setdata2", stage_setdata[1]);
	parameter.Add("stage_movedata2", stage_movedata[1]);
	parameter.Add("stage_adddata2", stage_adddata[1]);
	parameter.Add("stage_backP_data2", stage_backP_data[1]);
	parameter.Add("stage_panel_setting2", stage_panel_setting[1]);
	parameter.Add("stage_warp_set2", stage_warp_set[1]);
	parameter.Add("stage_panel_cover2", stage_panel_cover[1]);
	parameter.Add("stage_item_pocket2", stage_item_pocket[1]);

	parameter.Add("stage_setdata3", stage_setdata[2]);
	parameter.Add("stage_movedata3", stage_movedata[2]);
	parameter.Add("stage_adddata3", stage_adddata[2]);
	parameter.Add("stage_backP_data3", stage_backP_data[2]);
	parameter.Add("stage_panel_setting3", stage_panel_setting[2]);
	parameter.Add("stage_warp_set3", stage_warp_set[2]);
	parameter.Add("stage_panel_cover3", stage_panel_cover[2]);
	parameter.Add("stage_item_pocket3", stage_item_pocket[2]);

	//下一行還有一個文件夾用於存放數據
	JsonSerializer.Save (parameter, stage_data_names+""+nums);

		load_end = 1;
	}





	public void Stage_save(int nums){ // 0
		// Uses the same key layout as save_start but with empty strings, and saves under
		// "SampleData".
		Dictionary<string, object> parameter = new Dictionary<string, object> ();
		parameter.Add ("stage_data", stage_data);
		parameter.Add("stage_setdata1", "");
		parameter.Add("stage_movedata1", "");
		parameter.Add("stage_adddata1", "");
		parameter.Add("stage_backP_data1", "");
		parameter.Add("stage_panel_setting1", "");
		parameter.Add("stage_warp_set1", "");
		parameter.Add("stage_panel_cover1", "");
		parameter.Add("stage_item_pocket1", "");

		parameter.Add("stage_setdata2", "");
		parameter.Add("stage_movedata2","");
		parameter.Add("stage_adddata2", "");
		parameter.Add("stage_backP_data2", "");
		parameter.Add("stage_panel_setting2", "");
		parameter.Add("stage_warp_set2", "");
		parameter.Add("stage_panel_cover2", "");
		parameter.Add("stage_item_pocket2", "");

		parameter.Add("stage_setdata3", "");
		parameter.Add("stage_movedata3", "");
		parameter.Add("stage_adddata3", "");
		parameter.Add("stage_backP_data3", "");
		parameter.Add("stage_panel_setting3", "");
		parameter.Add("stage_warp_set3", "");
		parameter.Add("stage_panel_cover3", "");
		parameter.Add("stage_item_pocket3", "");

		//下一行還有一個文件夾用於存放數據
		JsonSerializer.Save (parameter, "SampleData");
	}

	public void Save()
	{
		Dictionary<string, object> parameter = new Dictionary<string, object>();
		// Saves two fixed sample keys under "SampleData", the same name Stage_save uses.
		parameter.Add( "key1", "Value" );
		parameter.Add( "key2", "1.5f" );

		//下一行還有一個文件夾用於存放數據
		JsonSerializer.Save( parameter, "SampleData" );
	}

	// ロードを開始する
	public void Load_check(int nums){
		Dictionary<string, object> parameter = JsonSerializer.Load( stage_data_names+""+nums );
		// load_data_count goes up on each call and is sent as "setup" with the stage id. The reply
		// is handled in HttpPost's load_main_stage_datas branch, which turns it into "stagelogs".
		load_data_count++;

		String urls = "http://game.example/setup/returns/load_main_stage_datas.php";
		Dictionary<string, String> wsa = new Dictionary<string, String>();
		wsa.Add ("id", string.Empty + stage_select_num );
		wsa.Add ("setup", string.Empty + load_data_count);
		StartCoroutine (HttpPost (urls,wsa));
	}

}
