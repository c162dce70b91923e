/*
 * Frame-stepped UI routines for the puzzle screen: digit sprites for a number, a coin-icon pulse,
 * the ranking panel, the settings menu and sound toggles, skill-gauge fill effects and a screen
 * shake. Most of them keep their progress in shared counter fields and advance one step per call,
 * so a routine has to be called again and again to finish its animation. ranking_setup is a state
 * machine on ranking_set_select that moves 0→1→2→3→5 as it opens the panel, fills in rows from
 * ranking_web_data and animates the player's row climbing. game_endB then moves it from 5 to 6.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class puzzle_main : MonoBehaviour {

	/// <summary>
	/// Shows charas as up to three digit sprites under charaLv (num_1 is the ones digit, num_2 the
	/// tens, num_3 the hundreds) and centres the visible digits horizontally.
	/// </summary>
	private void chara_leverSet(GameObject charaLv, int charas){

		int colum = start.Digit (charas); //桁数を取得
		int colu_char = charas;
		int[] colum_num=new int[5];

		// Takes digits least-significant first, e.g. charas=47 gives colum_num[0]=7,
		// colum_num[1]=4; the array holds five entries, but only the first three are read below.
		for (int i = 0; i < colum; i++) {
			colum_num [i] = colu_char % 10;
			colu_char = colu_char / 10;
		}

		float text_dist = 0.364f*w; 
		float text_pos = text_dist*0.4f; 
		float charalv_defpos = 0;

		// Start offset that centres the group: with a 0.2 step, two digits sit at 0.1 and -0.1 and
		// three at 0.2, 0 and -0.2.
		if (colum == 1) {
			charalv_defpos = 0;
		}else if(colum == 2){
			charalv_defpos = 0.1f;
		}else if(colum == 3){
			charalv_defpos = 0.2f;
		}

		// Each child is placed, then the offset moves 0.2 left, so higher digits land to the left
		// of lower ones; for 47, num_1 shows 7 at x=0.1, num_2 shows 4 at x=-0.1, and num_3 is
		// hidden at -0.3.
		for (int findcolu = 0; findcolu < 3; findcolu++) {
			GameObject chara_num = charaLv.transform.Find ("num_"+(findcolu + 1)).gameObject;
			chara_num.transform.localPosition = new Vector3 (charalv_defpos, -0.0769f, 0);
			if (findcolu < colum) { //レベルが表示桁数以下の場合
				chara_num.SetActive (true); //chara_set_num_Skillイメージセット
				chara_num.GetComponent<Image> ().sprite = num_images[colum_num[findcolu]];
			} else { //レベルが表示桁数を超える場合
				chara_num.SetActive (false); //chara_set_num_Skillイメージセット
				chara_num.GetComponent<Image> ().sprite = num_images [0];
			}
			charalv_defpos -=  0.2f; //1桁目〜3桁目の間隔
		}
	}

	/// <summary>
	/// One step of an 11-call cycle that pulses the coin image in set_gia; each completed cycle
	/// uses up one gia_getcount.
	/// </summary>
	void gia_getset(){

		// Only steps 0–5 animate; the coin sound plays on step 1 when sound effects are on, and
		// steps 6–10 are idle frames.
		if (gia_gettime < 6) {
			if (gia_gettime == 1) {
				if (menu.player_se == true) {
					coin_drop01.PlayOneShot (coin_drop01.clip);
				}
			}
			GameObject nextstage_pose_gia1_check = set_gia.transform.Find ("Image").gameObject;

			// Three steps of +1/3 followed by three of -1/3, so the scale peaks 1 above its start
			// and ends exactly where it began.
			if (gia_gettime < 3) {
				nextstage_pose_gia1_check.transform.localScale += new Vector3 (1f / 3f, 1f / 3f, 0f);
			} else {
				nextstage_pose_gia1_check.transform.localScale -= new Vector3 (1f / 3f, 1f / 3f, 0f);
			}
		} 
		gia_gettime++;
		// After 11 calls (steps 0–10) the counter rewinds and one pending pulse is marked done.
		if (gia_gettime == 11) {
			gia_gettime = 0;
			gia_getcount--;
		}
	}


	/// <summary>
	/// Ranking panel state machine, one step per call: 0 waits for ranking_load, 1 grows the panel,
	/// 2 parses the server text and fills the rows, 3 animates the player's row swapping upward,
	/// and 5 waits for game_endB.
	/// </summary>
	public void ranking_setup(){

		GameObject set_mask = ranking.transform.Find ("set_mask").gameObject;

		if (ranking_set_select == 0) { //initialize
			if (ranking_load == true) {
				ranking_set_select = 1;
				ranking_load = false;
				ranking_set_time = 0;
				ranking.SetActive (true);
			}
		} else if(ranking_set_select == 1){ //拡大代入
			if(ranking_set_time < 30){ //指定秒数加算
				// Thirty equal increments add w*0.95 to the width and w*0.95*1295/1041 to the
				// height, which keeps a 1041:1295 proportion.
				ranking.GetComponent<RectTransform> ().sizeDelta += new Vector2(w*0.95f/30f,w*0.95f/1041f*1295f/30f); //指定サイズまで代入
			}
			ranking_set_time++;
			// The counter runs to 31 before this fires, so there is one idle call at 30 after the
			// last growth step.
			if (ranking_set_time > 30) {
				float rank_option = w * 0.95f / 1041f * 1295f * 0.03f; //複数地点で使われているので割合を変えたい時も楽
				float rankA_main_sizeDeltaY = w * 0.9f / 771f * 111f;
				// The mask fits exactly five rows of height w*0.9*111/771 and four gaps of 3% of
				// the panel height between them.
				set_mask.GetComponent<RectTransform> ().sizeDelta = new Vector2 (w*0.95f,rankA_main_sizeDeltaY*5 + rank_option*4); //指定サイズまで代入

				ranking_set_time = 0;
				ranking_set_select = 2;
				GameObject ranking_endb = ranking.transform.Find ("end_button").gameObject;
				// End button is 30% of the panel width and 10% of its height; its centre sits 11%
				// of the panel height above the panel's bottom edge.
				ranking_endb.GetComponent<RectTransform> ().sizeDelta = new Vector2 (w*0.95f*0.3f,w*0.95f/1041f*1295f*0.1f);
				ranking_endb.transform.localPosition = new Vector3 (0,-(w*0.95f/1041f*1295f/2f-w*0.95f/1041f*1295f*0.11f),0);
			}
		} else if(ranking_set_select == 2){ //拡大代入完　ランキング表示
			// The panel stays in state 2, with no rows filled, until the text begins with
			// "ranking:".
			if (ranking_web_data.StartsWith ("ranking:")) { //読み込みが成功したなら
				float rank_option = w * 0.95f / 1041f * 1295f * 0.03f; //複数地点で使われているので割合を変えたい時も楽
				float rankA_main_sizeDeltaY = w * 0.9f / 771f * 111f;
				float rank_cx = set_mask.GetComponent<RectTransform> ().sizeDelta.y / 2;

				// Colon-separated: field 1 holds '&'-separated entries of '@'-separated values
				// (rank, name, score, character id); field 3 holds the player's values, used here
				// as [0] rank, [1] update flag, [2] compared to entry ranks, [3] score shown for
				// the player.
				string[] spt = ranking_web_data.Split(':'); //コロンで区切って配列に入れて行く
				string[] sptA = spt[1].Split('&');
				string[] sptAA = spt[3].Split('@');
				ranking_set_select = 3;

				int rank_s = 1;
				int rank_sp = int.Parse(sptAA[2]);
				int rank_p = int.Parse(sptAA[0]);

				// Number of swap steps that state 3 animates; with the update flag set it is
				// forced to 5, and a counter start of 20 skips state 3's initial 20-call pause.
				ranking_move = rank_sp-rank_p;
				if (int.Parse (sptAA [1]) == 1) { //ランキング更新フラグが有効
					ranking_move = 5; //移動量5
					ranking_set_time = 0;
				} else if (ranking_move > 5) { //もしランキング移動率が5以上なら
					ranking_set_time = 0; //0で移動へ移る
				} else { //通常時
					ranking_set_time = 20; //20で移動スキップ移動
				}


				// First entry (1-based) shown in the five slots: 6 when rank_p is above 6,
				// rank_p-1 when it is 2–6 (e.g. rank_p=4 shows entries 3–7), otherwise 1.
				if (rank_p > 6) {
					rank_s = 6;
				} else if (rank_p > 1) {
					int rank_su = rank_p - 1;
					rank_s = rank_su;
					ranking_backnum = 5;

				}

				bool check = false;
				string[] sptB = new string[4]; //文字列入れ
				// Fills slots set_rank1..5 from consecutive entries starting at rank_s, stacking
				// them from the top of the mask downward.
				for (int i = 1; i < 6; i++) {
					GameObject set_rank = set_mask.transform.Find ("set_rank" + i).gameObject;
					if (rank_s > sptA.Length) { //ランキングが5人に満たない
						set_rank.SetActive (false);
						continue;
					}

					sptB = sptA[rank_s-1].Split ('@');
					// The entry whose rank equals the player's value is drawn in set_rank_main
					// instead of slot i; slot i is hidden, and state 3 first swaps with slot i-1.
					if (rank_sp == int.Parse (sptB [0])) {
						//自分のランキングを決める
						set_rank.SetActive (false);
						ranking_backnum = i-1;
						set_rank = set_mask.transform.Find ("set_rank_main").gameObject;
						set_rank.SetActive (true);
						check = true;
						GameObject rankA_main = set_rank.transform.Find ("Image").gameObject;
						rankA_main.GetComponent<RectTransform> ().sizeDelta = new Vector2 (w*0.9f,w * 0.9f / 771f * 111f);
						// The player's row shows the score and character from the player's own
						// data, not from the list entry.
						sptB [2] = sptAA [3];
						sptB [3] = "" + menu.player_chara_id;
					} else {
						set_rank.SetActive (true);
					}


					//ここから中身代入
					if (int.Parse (sptB [0]) == 1) {
						set_rank.GetComponent<Image> ().sprite = rankImage1;
					}
					if (int.Parse (sptB [0]) == 2) {
						set_rank.GetComponent<Image> ().sprite = rankImage2;
					}
					if (int.Parse (sptB [0]) == 3) {
						set_rank.GetComponent<Image> ().sprite = rankImage3;
					}

					set_rank.GetComponent<RectTransform> ().sizeDelta = new Vector2 (w*0.9f,w * 0.9f / 771f * 111f);
					// Row centre is half a row below rank_cx, which starts at half the mask
					// height; every row then moves rank_cx down by one row plus one gap.
					set_rank.transform.localPosition = new Vector3 (0,rank_cx - rankA_main_sizeDeltaY/2,0);
					rank_cx -= (rankA_main_sizeDeltaY+rank_option);

					GameObject rankA_rank = set_rank.transform.Find ("rank").gameObject;
					rankA_rank.GetComponent<RectTransform> ().sizeDelta = new Vector2 (w*0.9f*0.115f,h*0.08f);
					rankA_rank.transform.localPosition = new Vector3 (-(w*0.37f),0,0);
					// Only ranks above 3 show a text label; ranks 1–3 rely on their special
					// sprite, and their label is hidden.
					if (int.Parse (sptB [0]) > 3) {
						rankA_rank.GetComponent<Text>().text = sptB [0] + "位";
					}else{
						rankA_rank.SetActive (false);
					}

					GameObject rankA_names = set_rank.transform.Find ("names").gameObject;
					rankA_names.GetComponent<RectTransform> ().sizeDelta = new Vector2 (w*0.9f*0.3f,h*0.08f);
					rankA_names.transform.localPosition = new Vector3 (-(w*0.125f),0,0);
					rankA_names.GetComponent<Text>().text = sptB [1];

					GameObject rankA_score = set_rank.transform.Find ("score").gameObject;
					rankA_score.GetComponent<RectTransform> ().sizeDelta = new Vector2 (w*0.9f*0.35f,h*0.08f);
					rankA_score.transform.localPosition = new Vector3 (w*0.12f,0,0);
					rankA_score.GetComponent<Text>().text = "" + sptB [2];

					GameObject rankA_chara = set_rank.transform.Find ("charaI").gameObject;
					rankA_chara.GetComponent<RectTransform> ().sizeDelta = new Vector2 (w*0.9f*0.1f,w*0.9f * 0.1f);
					rankA_chara.transform.localPosition = new Vector3 (w*0.9f*0.425f,0,0);

					// A character id of 0 is treated as 1 before padding.
					if (int.Parse (sptB [3]) == 0) {
						sptB [3] = ""+1;
					}
					string get_set_img = "";
					// Pads the id to three digits, e.g. 7 becomes "007" and 12 becomes "012"; ids
					// of 100 or more stay as they are.
					if (int.Parse (sptB [3]) >= 100) {
						get_set_img = "" + sptB [3];
					} else if (int.Parse (sptB [3]) >= 10) {
						get_set_img = "0" + sptB [3];
					} else if (int.Parse (sptB [3]) > 0) {
						get_set_img = "00" + sptB [3];
					}

					rank_s++;
				}
				// If no slot matched the player and there is an entry after the five shown, that
				// entry becomes the player's row, placed one row below the fifth slot.
				if (check == false && rank_s <= sptA.Length) {
					GameObject set_rank = set_mask.transform.Find ("set_rank_main").gameObject;
					set_rank.SetActive (true);
					check = true;
					GameObject rankA_main = set_rank.transform.Find ("Image").gameObject;
					rankA_main.GetComponent<RectTransform> ().sizeDelta = new Vector2 (w*0.9f,w * 0.9f / 771f * 111f);

					// rank_s is one past the last shown entry here, so this reads the sixth entry
					// in the window.
					sptB = sptA[rank_s-1].Split ('@');
					sptB [2] = sptAA [3];
					sptB [3] = "" + menu.player_chara_id;

					//ここから中身代入
					if (int.Parse (sptB [0]) == 1) {
						set_rank.GetComponent<Image> ().sprite = rankImage1;
					}
					if (int.Parse (sptB [0]) == 2) {
						set_rank.GetComponent<Image> ().sprite = rankImage2;
					}
					if (int.Parse (sptB [0]) == 3) {
						set_rank.GetComponent<Image> ().sprite = rankImage3;
					}

					set_rank.GetComponent<RectTransform> ().sizeDelta = new Vector2 (w*0.9f,w * 0.9f / 771f * 111f);
					// rank_cx has already moved past five rows, so this position lies just below
					// the mask's fitted height.
					set_rank.transform.localPosition = new Vector3 (0,rank_cx - rankA_main_sizeDeltaY/2,0);
					rank_cx -= (rankA_main_sizeDeltaY+rank_option);

					GameObject rankA_rank = set_rank.transform.Find ("rank").gameObject;
					rankA_rank.GetComponent<RectTransform> ().sizeDelta = new Vector2 (w*0.9f*0.115f,h*0.08f);
					rankA_rank.transform.localPosition = new Vector3 (-(w*0.37f),0,0);
					if (int.Parse (sptB [0]) > 3) {
						rankA_rank.GetComponent<Text>().text = sptB [0] + "位";
					}else{
						rankA_rank.SetActive (false);
					}

					GameObject rankA_names = set_rank.transform.Find ("names").gameObject;
					rankA_names.GetComponent<RectTransform> ().sizeDelta = new Vector2 (w*0.9f*0.3f,h*0.08f);
					rankA_names.transform.localPosition = new Vector3 (-(w*0.125f),0,0);
					rankA_names.GetComponent<Text>().text = sptB [1];

					GameObject rankA_score = set_rank.transform.Find ("score").gameObject;
					rankA_score.GetComponent<RectTransform> ().sizeDelta = new Vector2 (w*0.9f*0.35f,h*0.08f);
					rankA_score.transform.localPosition = new Vector3 (w*0.12f,0,0);
					rankA_score.GetComponent<Text>().text = "" + sptB [2];

					GameObject rankA_chara = set_rank.transform.Find ("charaI").gameObject;
					rankA_chara.GetComponent<RectTransform> ().sizeDelta = new Vector2 (w*0.9f*0.1f,w*0.9f * 0.1f);
					rankA_chara.transform.localPosition = new Vector3 (w*0.9f*0.425f,0,0);

					if (int.Parse (sptB [3]) == 0) {
						sptB [3] = ""+1;
					}
					string get_set_img = "";
					if (int.Parse (sptB [3]) >= 100) {
						get_set_img = "" + sptB [3];
					} else if (int.Parse (sptB [3]) >= 10) {
						get_set_img = "0" + sptB [3];
					} else if (int.Parse (sptB [3]) > 0) {
						get_set_img = "00" + sptB [3];
					}
				}
			}
		}else if(ranking_set_select == 3){ //ランキング入れ替え　ガラガラ
			set_mask = ranking.transform.Find ("set_mask").gameObject;
			GameObject set_rank_main = set_mask.transform.Find ("set_rank_main").gameObject;

			if (ranking_move > 0) { //移動済数がからではないなら
				float rank_option = w * 0.95f / 1041f * 1295f * 0.03f; //複数地点で使われているので割合を変えたい時も楽
				float rankB_1sizeDeltaY = w * 0.9f / 771f * 111f;


				// Per swap the counter runs 20–39 to move and 40–49 to hold; it is reset to 20 at
				// 50, so only a start at 0 gets the initial 20-call pause.
				if (ranking_set_time < 20) { //20フレは一旦停止
				}else if(ranking_set_time < 40){ //この間に移動
					// Twenty steps of one twentieth of a row plus a gap: the player's row rises
					// one slot and slot ranking_backnum drops one slot, trading places.
					float rank_update = (rankB_1sizeDeltaY+rank_option)/20;
					set_rank_main.transform.localPosition += new Vector3 (0,rank_update,0);
					GameObject set_rank_move = set_mask.transform.Find ("set_rank"+ranking_backnum).gameObject;
					set_rank_move.transform.localPosition -= new Vector3 (0,rank_update,0);
				}

				ranking_set_time++;
				// Once a swap ends, the labels and sprites of both rows are rewritten for their
				// new places from the same parsed data.
				if (ranking_set_time == 50) { //移動完了
					ranking_set_time = 20;

					string[] ssptC = ranking_web_data.Split(':'); //コロンで区切って配列に入れて行く
					string[] ssptCA = ssptC[1].Split('&');
					string[] ssptCAA = ssptC[3].Split('@');

					int rank_me = int.Parse (ssptCAA [0]);
					// 0-based entry index rank_me+move-2: with rank_me=4 and two moves left it
					// reads index 4, then index 3 on the next swap, so the displayed ranks step
					// down by one each time.
					string[] sptB = ssptCA[rank_me+(int)ranking_move-2].Split ('@');

					GameObject set_rank_move = set_mask.transform.Find ("set_rank"+ranking_backnum).gameObject;
					GameObject set_rank_move_rank = set_rank_move.transform.Find ("rank").gameObject;
					// The displaced row shows the entry's rank plus one, and the player's row
					// shows the entry's rank; ranks 1–3 take the special sprites.
					set_rank_move_rank.GetComponent<Text>().text = (int.Parse (sptB [0])+1) + "位";

					if (int.Parse (sptB [0])+1 == 1) {
						set_rank_move.GetComponent<Image> ().sprite = rankImage1;
					}else if(int.Parse (sptB [0])+1 == 2){
						set_rank_move.GetComponent<Image> ().sprite = rankImage2;
					}else if(int.Parse (sptB [0])+1 == 3){
						set_rank_move.GetComponent<Image> ().sprite = rankImage3;
					}else{
						set_rank_move.GetComponent<Image> ().sprite = rankImage_not;
						set_rank_move_rank.SetActive (true);
					}

					GameObject set_rank_main_rank = set_rank_main.transform.Find ("rank").gameObject;
					set_rank_main_rank.GetComponent<Text>().text = (int.Parse (sptB [0])) + "位";
					if (int.Parse (sptB [0]) == 1) {
						set_rank_main.GetComponent<Image> ().sprite = rankImage1;
						set_rank_main_rank.SetActive (false);
					}else if(int.Parse (sptB [0]) == 2){
						set_rank_main.GetComponent<Image> ().sprite = rankImage2;
						set_rank_main_rank.SetActive (false);
					}else if(int.Parse (sptB [0]) == 3){
						set_rank_main.GetComponent<Image> ().sprite = rankImage3;
						set_rank_main_rank.SetActive (false);
					}else{
						set_rank_main.GetComponent<Image> ().sprite = rankImage_not;
						set_rank_main_rank.SetActive (true);
					}

					// Each swap uses one move and targets the slot above for the next swap.
					ranking_move--;
					ranking_backnum--;
				}
			} else { //移動文おわり
				// No moves left: the tap timer restarts, and the panel waits in state 5 for
				// game_endB.
				tap_time = 0f;
				ranking_set_select = 5;
			}
		}else if(ranking_set_select == 4){ //ここ使ってない
			
		}else if(ranking_set_select == 5){ //タップ指示
			
		}
	}

	/// <summary>
	/// Only acts after the ranking animation finishes (state 5); sets the clear sequence to step 7
	/// with its timer at -1 and leaves the ranking in state 6.
	/// </summary>
	public void game_endB(){
		if(ranking_set_select == 5){
			clear_setnum = 7;
			clear_settime = -1;
			ranking_set_select = 6;
		}
	}

	/// <summary>
	/// Toggles the settings menu. Here switchcount 23 marks the menu as open and 2 as closed, and
	/// no other switchcount value lets it act.
	/// </summary>
	public void setting_menu_setup(){
		// When closed, it opens the menu, calls control_panel_reset(1), shows the BGM, SE and
		// give-up options, and hides the give-up confirmation controls.
		if (switchcount == 2 || switchcount == 23) {
			if (setting_menu_flag == false) {
				setting_menu.GetComponent<Image> ().sprite = setting_img2;
				switchcount = 23;
				control_panel_reset (1);
				setting_menu_flag = true;
				setting_menu.SetActive (true);
				if (menu.player_se == true) {
					menu_select05m.PlayOneShot (menu_select05m.clip);
				}

				GameObject set_bgm = setting_menu.transform.Find ("bgm_set").gameObject;
				GameObject set_se = setting_menu.transform.Find ("se_set").gameObject;
				GameObject set_gameout = setting_menu.transform.Find ("gameout_set").gameObject;


				set_bgm.SetActive (true);
				set_se.SetActive (true);
				set_gameout.SetActive (true);				


				GameObject ask_yes_button = setting_menu.transform.Find ("give_up_yes").gameObject;
				GameObject ask_no_button = setting_menu.transform.Find ("give_up_no").gameObject;
				ask_yes_button.SetActive (false);
				ask_no_button.SetActive (false);

				GameObject ask_text = setting_menu.transform.Find ("give_up_text").gameObject;
				ask_text.SetActive (false);
				GameObject ask_text_back = setting_menu.transform.Find ("give_up_checkt").gameObject;
				ask_text_back.SetActive (false);

			} else {

				if (menu.player_se == true) {
					menu_back05.PlayOneShot (menu_back05.clip);
				}

				// If the give-up confirmation is showing, this backs out to the option list and
				// keeps the menu open instead of closing it.
				if (give_up_flag == true) {
					setting_menu.GetComponent<Image> ().sprite = setting_img2;
					GameObject ask_text_back = setting_menu.transform.Find ("give_up_checkt").gameObject;
					ask_text_back.SetActive (false);
					GameObject ask_text = setting_menu.transform.Find ("give_up_text").gameObject;
					ask_text.SetActive (false);


					GameObject ask_yes_button = setting_menu.transform.Find ("give_up_yes").gameObject;
					GameObject ask_no_button = setting_menu.transform.Find ("give_up_no").gameObject;
					ask_yes_button.SetActive (false);
					ask_no_button.SetActive (false);

					life_point.SetActive (false);
					setting_back.SetActive (false);

					GameObject set_bgm = setting_menu.transform.Find ("bgm_set").gameObject;
					GameObject set_se = setting_menu.transform.Find ("se_set").gameObject;
					GameObject set_gameout = setting_menu.transform.Find ("gameout_set").gameObject;


					set_bgm.SetActive (true);
					set_se.SetActive (true);
					set_gameout.SetActive (true);				


					switchcount = 23;
					give_up_flag = false;


				} else {
					// Plain close: hides the confirmation buttons, life_point and setting_back,
					// and returns switchcount to 2.
					GameObject ask_yes_button = setting_menu.transform.Find ("give_up_yes").gameObject;
					GameObject ask_no_button = setting_menu.transform.Find ("give_up_no").gameObject;
					ask_yes_button.SetActive (false);
					ask_no_button.SetActive (false);

					life_point.SetActive (false);
					setting_back.SetActive (false);


					give_up_flag = false;
					switchcount = 2;
					give_up_flag = false;
					setting_menu_flag = false;
					setting_menu.SetActive (false);
				}
			}


		}

	}

	/// <summary>
	/// select_num 1 toggles BGM and 2 toggles SE, each swapping its button sprite; any other value
	/// only plays the tap sound.
	/// </summary>
	public void environmental_change(int select_num){
		if (select_num == 1) {
			
			GameObject volume_change = setting_menu.transform.Find ("bgm_set").gameObject;
			if (menu.player_bgm == true) { //変更前
				// volume_mute is set to 30 in both directions; turning BGM on also sets
				// AudioSource.volume to 1.
				volume_mute = 30;
				menu.player_bgm = false;
				volume_change.GetComponent<Image>().sprite = menu_off;
			}else{
				volume_mute = 30;
				AudioSource.volume = 1;
				menu.player_bgm = true;
				volume_change.GetComponent<Image>().sprite = menu_on;
			}
		}if (select_num == 2) {
			GameObject volume_change = setting_menu.transform.Find ("se_set").gameObject;
			if (menu.player_se == true) {
				menu.player_se = false;
				volume_change.GetComponent<Image>().sprite = menu_off;
			}else{
				menu.player_se = true;
				volume_change.GetComponent<Image>().sprite = menu_on;
			}
		}
		// The tap sound is checked after the toggle, so switching SE on plays it and switching SE
		// off does not.
		if (menu.player_se == true) {
			tap_01.PlayOneShot (tap_01.clip);
		}
	}

	/// <summary>
	/// Advances every active power effect (powrE_setup == 2) one step, starting at index 1; each
	/// one adds to the skill gauge at its step 30 and deactivates at step 50.
	/// </summary>
	private void set_powr_effect(){
		bool continuation = false;
		for (int i = 1; i < powrE_count; i++) {
			if (powrE_setup [i] == 2) {
				if (powrE_times [i] < 30) {
					float send_x = skill_gage.transform.localPosition.x - w * 0.3f * 0.05f - setting.transform.localPosition.x;
					float send_y = skill_gage.transform.localPosition.y - w * 0.3f * 0.05f - setting.transform.localPosition.y;
				}

				// At step 30 each effect adds one to chara_requirement toward database_charaRN.
				if (powrE_times [i] == 30) {
					chara_requirement++;

					string skill_useE = database_E_text;
					if (chara_requirement <= database_charaRN) {
						// Reduces to chara_requirement/database_charaRN*0.49, e.g. 3 of 10 gives
						// 0.147; skill_up_num grows by 0.49/database_charaRN per effect, and
						// skill_up_time grows by 5.
						skill_gage_num = chara_requirement * 0.49f / (database_charaRN*0.49f)*0.49f;
						skill_up_num += 0.49f / (database_charaRN * 0.49f) * 0.49f;
						skill_up_time += 5f;
						skill_useE = skill_useE +"\nあと"+ (database_charaRN - chara_requirement) +"個で使用可能" ;
					}if (chara_requirement >= database_charaRN) {
						if (skill_max_action == 0) {
							if (menu.player_se == true) { //効果音
								skill_meter_full01.PlayOneShot (skill_meter_full01.clip);
							}
							skill_max_action = 1;
							sma_flag = true;
						}
						chara_requirement = database_charaRN;
						skill_gage_num = chara_requirement * 0.49f / (database_charaRN*0.49f)*0.49f;
						GameObject meta_check = skill_gage.transform.Find ("meta").gameObject;
						GameObject meta_check_2 = skill_gage.transform.Find ("meta_lite").gameObject;
						meta_check_2.SetActive (true);
						GameObject skill_icon_back = skill_gage.transform.Find ("skill_icon_back").gameObject;
						skill_icon_back.SetActive (true);
						GameObject skill_max = skill_gage.transform.Find ("skill_max").gameObject;
						skill_max.SetActive (true);
						skill_useE = skill_useE +"\n使用可能";
					}
				}

				// After deactivating at step 50, the timer still increments once in the same call.
				if (powrE_times [i] == 50) {
					powrE_setup [i] = 0;
				}
				powrE_times [i]++;
				continuation = true;

			}
		}
		// When no effect was active in this call, all timers clear and the slot count returns to
		// 1, so index 0 stays unused.
		if (continuation == false) {
			for (int i = 1; i < powrE_count; i++) {
				powrE_times [i] = 0;
			}
			powrE_count = 1;
			powrE_flag = false;
		}
	}

	private void item_shoot_check(){
	}

	/// <summary>
	/// Eight-call shake of the six board layers, with offsets of 0.01w/0.02w, or 0.03w/0.04w when
	/// shake_up is set, followed by a reset to fixed positions.
	/// </summary>
	private void shake_screen(){
		float skill_icon_waku_sprite = w - bpW * 9f;

		// Moves happen on calls 0, 2, 4 and 6: +x, -x, +x and +y together, then -y. Without
		// shake_up the net drift is (0, -0.01w); the reset at 8 discards it.
		if (shake_time == 0) {
			float 	shake_num_x = w * 0.01f;
			if (shake_up == true) {
				shake_num_x = w * 0.03f;
			}
			back_settings.transform.localPosition += new Vector3 (shake_num_x, 0, 0);
			back_waku.transform.localPosition += new Vector3 (shake_num_x, 0, 0);
			back_panel.transform.localPosition += new Vector3 (shake_num_x, 0, 0);
			Panel_setting.transform.localPosition += new Vector3 (shake_num_x, 0, 0);
			del_Panel_setting.transform.localPosition += new Vector3 (shake_num_x, 0, 0);
			del_target_panel.transform.localPosition += new Vector3 (shake_num_x, 0, 0);
		}
		if (shake_time == 2) {
			float 	shake_num_x = w * 0.02f;
			if (shake_up == true) {
				shake_num_x = w * 0.04f;
			}
			back_settings.transform.localPosition -= new Vector3 (shake_num_x, 0, 0);
			back_waku.transform.localPosition -= new Vector3 (shake_num_x, 0, 0);
			back_panel.transform.localPosition -= new Vector3 (shake_num_x, 0, 0);
			Panel_setting.transform.localPosition -= new Vector3 (shake_num_x, 0, 0);
			del_Panel_setting.transform.localPosition -= new Vector3 (shake_num_x, 0, 0);
			del_target_panel.transform.localPosition -= new Vector3 (shake_num_x, 0, 0);
		}
		if (shake_time == 4) {
			float 	shake_num_x = w * 0.01f;
			if (shake_up == true) {
				shake_num_x = w * 0.03f;
			}
			back_settings.transform.localPosition += new Vector3 (shake_num_x, shake_num_x, 0);
			back_waku.transform.localPosition += new Vector3 (shake_num_x, shake_num_x, 0);
			back_panel.transform.localPosition += new Vector3 (shake_num_x, shake_num_x, 0);
			Panel_setting.transform.localPosition += new Vector3 (shake_num_x, shake_num_x, 0);
			del_Panel_setting.transform.localPosition += new Vector3 (shake_num_x, shake_num_x, 0);
			del_target_panel.transform.localPosition += new Vector3 (shake_num_x, shake_num_x, 0);
		}
		if (shake_time == 6) {
			float 	shake_num_x = w * 0.02f;
			if (shake_up == true) {
				shake_num_x = w * 0.04f;
			}
			back_settings.transform.localPosition -= new Vector3 (0, shake_num_x, 0);
			back_waku.transform.localPosition -= new Vector3 (0, shake_num_x, 0);
			back_panel.transform.localPosition -= new Vector3 (0, shake_num_x, 0);
			Panel_setting.transform.localPosition -= new Vector3 (0, shake_num_x, 0);
			del_Panel_setting.transform.localPosition -= new Vector3 (0, shake_num_x, 0);
			del_target_panel.transform.localPosition -= new Vector3 (0, shake_num_x, 0);
		}
		shake_time++;
		// At the eighth call the shake stops, and every layer is set to absolute coordinates
		// rather than undoing the offsets.
		if (shake_time == 8) {
			shake_flag = false;
			shake_time = 0;
			// x reduces to -3*bpW, since w/2 - 1.5*bpW - (w - 9*bpW)/2 = 3*bpW; y is -0.07h, and
			// only z differs per layer.
			back_settings.transform.localPosition = new Vector3 (-(w/2f - bpW - bpW/2f - skill_icon_waku_sprite/2f),-(h*0.07f),0);
			back_waku.transform.localPosition = new Vector3 (-(w/2f - bpW - bpW/2f - skill_icon_waku_sprite/2f),-(h*0.07f),0);
			back_panel.transform.localPosition = new Vector3 (-(w/2f - bpW - bpW/2f - skill_icon_waku_sprite/2f),-(h*0.07f),0.1f);
			Panel_setting.transform.localPosition = new Vector3 (-(w/2f - bpW - bpW/2f - skill_icon_waku_sprite/2f),-(h*0.07f),-5);
			del_Panel_setting.transform.localPosition = new Vector3 (-(w/2f - bpW - bpW/2f - skill_icon_waku_sprite/2f),-(h*0.07f),-5.2f);
			del_target_panel.transform.localPosition = new Vector3 (-(w/2f - bpW - bpW/2f - skill_icon_waku_sprite/2f),-(h*0.07f),-5.2f);
		}
	}


}
