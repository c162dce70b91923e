/*
 * Rebuilds the puzzle board for the round selected by raund_clear_num from the per-round text
 * tables held on menu, then draws it. The single method works in fixed passes. It resets every
 * cell and pooled tile object, then reads colours, unique panels and portals. It builds movement
 * routes and priorities through panel_movement_save, panel_movement_check and
 * panel_movement_search, then places treasure, obstacles, covers and paint panels. After that it
 * sets up the clear targets and builds frame and shadow decoration around cells that are not part
 * of the board. Random colours are then reworked with count_check, square_count_check and
 * count_color_check, and the canvas stays hidden until control_panel_reset(2) and control_check
 * run on the finished board.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class puzzle_main : MonoBehaviour {

	/// <summary>
	/// Needs the pooled arrays (_instance, _bpanel, _bpanel_obj, _del_panel, takara_obj) to be
	/// filled already, because every cell reuses the object at its cell index and nothing is
	/// created here. Each menu table is indexed by raund_clear_num, split into rows on newline and
	/// into cells on commas. A row or column missing from a table throws an index exception, and a
	/// filled cell that is not an integer makes int.Parse throw, so stage text must cover the whole
	/// grid.
	/// </summary>
	void new_stage_set(){
		//末代ブロックを数える変数の値をリセット
		panel_backcount = 0;

		// Cell index counter shared by several loops. It starts at 1, and with x outer and y inner
		// it gives cell (x,y) the index x*MAX_Y + y + 1, so (0,0) is 1 and (1,0) is MAX_Y+1. No
		// cell gets index 0, so the 0 written into panelToDrawable later for holes never collides
		// with a real index.
		int set_steps = 1;

		//使用アイテムの出現パネルの確認チェック処理リセット
		item_shoot_flag = false;

		//フリックの判断変数をリセット
		flick_check = true;

		//腐食パネルの使用切変数をリセット
		erosio_check = false;

		//ステージ盤面のパネルの配色情報のテキストをフィールド配列に分ける

		string[] stage_panel_select_set = menu.stage_panel_setting[raund_clear_num].Split ("\n" [0]);

		//盤面パネルの情報をクリアするための配列を初期化

		var setpanel = new bool[MAX_X,MAX_Y];

		//ゲーム画面を一度非表示にして、データ読み込み時の見た目をわからないようにする
		MAINCanvas.SetActive(false);

		//移動パネルの移動セット数の初期化（1はデフォルト値）
		max_movepostion = 1;

		setball = 0;

		//末代ブロック処理リセット
		back_delcount = 0;

		//ゲームクリアの値が代入されるクリア条件配列初期化
		gameclear_count_e [0] = 0;
		gameclear_count_e [1] = 0;
		gameclear_count_e [2] = 0;

		//指定クリアマスの初期化
		gametarget_count [0] = 0;
		gametarget_count [1] = 0;
		gametarget_count [2] = 0;

		//クリア状態の数値を保存する変数の初期化
		gameclear_count_s [0] = 0;
		gameclear_count_s [1] = 0;
		gameclear_count_s [2] = 0;

		//クリア条件配列を初期化
		for (int i = 0; i < 3; i++) {
			gameclear_check [i] = false;
		}

		//パネルすべての状態を初期化
		set_steps = 1;
		//max_x方向の処理
		for (int x = 0; x < MAX_X; x++) {
			//落下ラインの初期化
			falling_line [x] = MAX_Y;
			//対象のmax_x座標のmax_height方向の処理
			for (int y = 0; y < MAX_Y; y++) {
				// All per-cell state is cleared here before any stage data is read. Later passes
				// only write the cells a stage mentions, so a value not cleared in this loop would
				// still hold what the previous call left.
				add_pset_box [x, y] = 0;
				movepos_box [x, y] = 0;

				//移動パネルのルート情報の初期化
				movepos_root [set_steps] = string.Empty;
				// The flat per-cell arrays use two offsets. Some are indexed by set_steps
				// (1-based) and some by set_steps-1 (0-based), so each must be read back with the
				// same offset it is cleared with here.
				del_padlock_data [set_steps - 1] = 0;
				del_padlockout_data [set_steps] = 0;
				movetime_tractus[set_steps-1] = 0;
				newpanel_Line [set_steps-1] = 0;
				move_priority [x, y] = 0;
				move_panel_link[x,y]=string.Empty;
				back_move_panel_link[x,y]=move_panel_link[x,y];
				warp_block [x, y] = 0;

				//宝箱マスの初期化
				takara_panel_data[set_steps] = 0;
				takara_panel_in [set_steps] = 0;
				takara_panel_nums [set_steps] = 0;
				//宝箱アニメーション関係の初期化
				if (set_steps < 16) {
					// Only the first 15 cell indices reset a treasure animation object, so
					// takara_obj slots 0 to 14 are reset and cells with index 16 and above skip
					// this block.
					takara_anime_sesshin [set_steps-1] = 0;
					takara_anime_times [set_steps-1] = -2;
					takara_obj [set_steps-1].GetComponent<RectTransform> ().sizeDelta = new Vector2 (bpW, bpW);
					takara_obj [set_steps-1].transform.localScale = new Vector3 (1, 1, 1);
					takara_obj [set_steps-1].SetActive (false);
				}

				//配色を初期化（ランダムで配色を作る処理）
				int set_color = UnityEngine.Random.Range (1, COLOR_SET);
				// UnityEngine.Random.Range with int arguments excludes the upper bound, so each
				// cell gets a colour from 1 to COLOR_SET-1. This random colour stays unless the
				// stage table fixes the colour or the repair passes further down change it.
				color_box [set_steps] = set_color;

				//各盤面マスにパネルの情報（色、タイルの場所）を保存する

				panelToColor [x, y] = set_color;
				// panelToDrawable and bpanel_count both start as the cell index, so the cell's
				// foreground tile in _instance, its background tile in _bpanel and its _bpanel_obj
				// share one index. panelToDrawable can later be set to 0 for holes, while
				// bpanel_count is not changed again in this method.
				panelToDrawable [x, y] = set_steps;

				bpanel_count[x,y] = set_steps;

				//前景タイルを消していいかのフラグを初期化
				delball [set_steps - 1] = 0;

				//末代ブロック出現情報を初期化
				back_delpanel [set_steps - 1] = 0;

				//盤面全体に配置された障害物の情報を初期化
				obstacle_panel [x, y] = 0;
				obstacle_in_panel [x, y] = 0;
				obstacle_unique_panel [x, y] = 0;
				obstacle_type [x, y] = 0;
				obstacle_color [x, y] = 0;
				obstacle_strength [x, y] = 0;
				obstacle_block[x,y] = 0;

				//絵画パネルの情報を初期化
				painting_panel [x, y] = 0;
				painting_panel_out [x, y] = 0;
				painting_sets [x, y] = 0;

				//追加移動パネルの出現情報
				unique_addmove_panel [x] = 0;

				unique_last_panel [set_steps] = 0;

				//タイルのユニークなパネルを判別する配列の初期化
				unique_panel[set_steps] = 0;


				//タイルオブジェクトの名前を初期化
				_instance [set_steps].name = "panel" + set_steps;
                // Name, rotation, position, scale and the hidden block child are all reset because
                // the same tile objects are reused on every call.
                _instance[set_steps].transform.eulerAngles = new Vector3(0, 0, 0);
                //前景タイルのターゲットと障害物のオブジェクトを初期化
                GameObject tareget = _instance [set_steps].transform.Find ("tareget").gameObject;
				GameObject block = _instance [set_steps].transform.Find ("block").gameObject;
				block.SetActive (false);

				//前景タイルの大きさを初期化
				_instance [set_steps].transform.localPosition = new Vector3 (setPanelPos [x], setPanelPos [y], 0);
				_instance [set_steps].transform.localScale = new Vector3 (pW, pW, 1);
				_instance [set_steps].SetActive (true);

				//配色消し演出のオブジェクトをdel_Panel_settingの子オブジェクトにする
				_del_panel [set_steps].transform.SetParent (del_Panel_setting.transform, true);
				_del_panel [set_steps].SetActive (false);

				//子オブジェクトにしたときにレイヤーの数を初期化
				_del_panel [set_steps].gameObject.layer = LayerMask.NameToLayer ("Default");

				//配色消し演出の初期化
				GameObject del_image = _del_panel [set_steps].transform.Find ("Image").gameObject;
				del_image.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
				// The local position is set after the re-parenting, so the world-position-keeping
				// SetParent above does not decide where the deletion effect finally sits.
				_del_panel [set_steps].transform.localPosition = new Vector3 (setPanelPos [x], setPanelPos [y], 0);

				//背景タイルの初期化
				_bpanel [bpanel_count [x, y]].transform.SetParent (back_panel.transform, true);
				_bpanel [bpanel_count [x, y]].gameObject.layer = LayerMask.NameToLayer ("Default");
				_bpanel [bpanel_count [x, y]].transform.localPosition = new Vector3 (setPanelPos [x], setPanelPos [y], -1);

				//絵画系パネルの初期化
				GameObject painting = _bpanel [bpanel_count [x, y]].transform.Find ("painting").gameObject;
				painting.SetActive (false);

				// The warp and item_pouch children of _bpanel_obj are hidden for every cell. Near
				// the end of the method they are switched back on only where warp_block or
				// stage_item_shoot mark the cell.
				GameObject warp = _bpanel_obj[panelToDrawable [x, y]].transform.Find ("warp").gameObject;
				warp.SetActive (false);

				GameObject item_pouch = _bpanel_obj[set_steps].transform.Find ("item_pouch").gameObject;
				item_pouch.SetActive (false);


				_bpanel [bpanel_count [x, y]].SetActive (true);

				//1盤面パネルの初期化完了、次のループへ
				set_steps++;

			}
		}

		//max_height方向の盤面パネル情報を読み込む
		for (int y = 0; y < MAX_Y; y++) {
			//読み込んだ情報をパネル情報群のmax_height座標情報を取得するための変数に入れる
			string[] stage_panel_set_y = stage_panel_select_set [MAIN_MOVE_MAX_Y-y].Split (',');

			// Stage tables list rows top first, while board y counts upward from 0, so board row y
			// is read from line MAIN_MOVE_MAX_Y - y. For example, if MAIN_MOVE_MAX_Y is 8, board
			// row 0 comes from the ninth line.
			for (int x = 0; x < MAX_X; x++) {
				if (stage_panel_set_y [x] != string.Empty) {
					int panel_col_Num = 0;
					// An empty cell keeps the random colour from the reset loop. A filled cell
					// must be an integer or int.Parse throws.
					panel_col_Num = int.Parse (stage_panel_set_y [x]);
					//配色用のマスの場合はpanel_col_Numの色を代入して、setpanel配列に盤面パネルに値が存在することを保存

					if (panel_col_Num > 0 && panel_col_Num < 6) {
						// Codes 1 to 5 are fixed colours. setpanel marks the cell so the repair
						// passes later leave its colour alone.
						setpanel [x, y] = true;
						panelToColor [x, y] = panel_col_Num;
					}
					//ユニークパネルの場合はパネルの種類を保存して色を消す
					if (panel_col_Num >= 6 && panel_col_Num < 11) {

						// Codes 6 to 10 are remapped to unique panel kinds (6→4, 7→5, 8→3, 9→2,
						// 10→1), stored under the cell's tile index. panelToColor is set to 0 so
						// the cell takes no part in colour matching. Codes above 10 are handled in
						// the obstacle pass.
						if (panel_col_Num == 6) {
							unique_panel [panelToDrawable [x, y]] = 4;
						}
						if (panel_col_Num == 7) {
							unique_panel [panelToDrawable [x, y]] = 5;
						}
						if (panel_col_Num == 8) {
							unique_panel [panelToDrawable [x, y]] = 3;
						}
						if (panel_col_Num == 9) {
							unique_panel [panelToDrawable [x, y]] = 2;
						}
						if (panel_col_Num == 10) {
							unique_panel [panelToDrawable [x, y]] = 1;
						}
						panelToColor [x, y] = 0;
					}
				}
			}
		}

		//ステージのポータルを繋ぐ処理

		//読み込んだステージのポータル情報を分解
		string[] stage_warp_select_set = menu.stage_warp_set [raund_clear_num].Split ("\n" [0]);

		// Each non-empty portal line joins two cells. Blank lines, including one left by a
		// trailing newline, are skipped.
		for (int y = 0; y < stage_warp_select_set.Length; y++) {
			if (stage_warp_select_set [y] != string.Empty) {
				string[] panel_Rink = stage_warp_select_set [y].Split (',');
				// Fields 1 and 2 are the entrance column and row, and fields 4 and 5 are the exit;
				// fields 0 and 3 are not read. Rows are flipped with MAIN_MOVE_MAX_Y minus the
				// row, like the grid tables, and columns are used as given, so both are 0-based.
				int Link_FromX = int.Parse (panel_Rink [1]);
				int Link_FromY = MAIN_MOVE_MAX_Y - int.Parse (panel_Rink [2]);
				int Link_ToX = int.Parse (panel_Rink [4]);
				int Link_ToY = MAIN_MOVE_MAX_Y - int.Parse (panel_Rink [5]);
				// The exit is stored as an "x,y" string at the entrance cell. The obstacle pass
				// later splits it to set warp_block at both ends and to store the reverse link.
				move_panel_link [Link_FromX, Link_FromY] = Link_ToX + "," + Link_ToY;
			}
		}


		//ゲーム画面全体の大きさを取得
		float cW = w;
		// Worked example of the placement below: with cW = 1080 and bpW = 100, back_width = 1080 -
		// 900 = 180 and back_position_x = -(540 - 100 - 50 - 90) = -300. Every board container
		// then gets x = -300 + 1080 = 780 and y = -0.07 * cH.
		float cH = h;

		//ゲーム画面の幅からmax_x方向に並べた背景タイルの幅を引いた値

		float back_width = cW - (bpW * 9);

		//盤面の端と背景タイルの半分を考慮した座標を求める

		float back_position_x = -(cW / 2 - bpW - bpW / 2 - back_width / 2);


		//計算した座標情報をそのまま適応して、背景タイルの配置
		back_panel.transform.localPosition = new Vector3 (back_position_x + cW, -(cH * 0.07f), 0.1f);

		//パネル類を繋げているコンテナの初期化

		//前景パネルを繋げているコンテナ
		Panel_setting.transform.localPosition = new Vector3 (back_position_x + cW, -(cH * 0.07f), -5);

		// back_panel, Panel_setting, back_settings, back_waku and back_set all get the same x and
		// y, so background tiles, foreground tiles, frames and portal or item objects line up cell
		// for cell. Only z differs: the foreground container sits at -5, in front of the others at
		// 0.1.
		back_settings.transform.localPosition = new Vector3 (back_position_x + cW, -(cH * 0.07f), 0.1f);

		//背景パネルの上に乗る枠
		back_waku.transform.localPosition = new Vector3 (back_position_x + cW, -(cH * 0.07f), 0.1f);

		//ポータル、アイテムなど背景に紐づくオブジェクトのコンテナの座標移動
		back_set.transform.localPosition = new Vector3 (back_position_x + cW, -(cH * 0.07f), 0.1f);


		//ゲーム中に追加で移動ポジションを作るパネルの情報を配列に分解
		get_add_panel = menu.stage_adddata[raund_clear_num].Split("\n"[0]);

		//盤面パネルの移動可能情報を分解
		string[] move_select_set = menu.stage_movedata [raund_clear_num].Split ("\n" [0]);


		// The movement table is read with the same row flip, and an empty cell means 0. move_panel
		// is filled for every cell before any of the route searches below are called.
		for (int y = 0; y < MAX_Y; y++) {
			
			//移動出来るかを調べる前にスプリット処理

			string[] moveY = move_select_set [MAIN_MOVE_MAX_Y-y].Split (',');

			for (int x = 0; x < MAX_X; x++) {
				//parseに入れるint型の値を初期化
				int Moves = 0;
				//配列の中身が存在したら値をint型に
				if (moveY [x] != string.Empty) {
					Moves = int.Parse (moveY [x]);
				}
				//パネルの移動情報を配列に保存
				move_panel [x, y] = Moves;
			}
		}


		//背景パネルの初期化
		panel_backflag = false;

		//移動出来る制限上限値の初期化
		mpb_max = 0;

		//追加消去セットコントロールの初期化
		add_setcount = 0;

		//移動パネルの優先度の初期を用意
		max_priority = 1;
		//移動パネルの最大優先度の数値が最初と違う場合に値を保存する変数の初期化
		int after_max_priority = 0;

		//追加消去パネルの初期化用ループ
		for (int i = 0; i < 30; i++) {
			// add_panel_set holds up to 30 lines and is cleared first so lines from the previous
			// round do not survive. A round with more than 30 add-panel lines would overflow it at
			// the copy below.
			add_panel_set [i] = string.Empty;
		}
		//追加消去パネルが存在するかしないかのフラグでループの各処理
		for (int i = 0; i < get_add_panel.Length; i++) {
			if (get_add_panel [i] != string.Empty) {
				//結果を配列に
				add_panel_set [i] = get_add_panel [i];

				//追加パネル情報を分解して配列に
				string[] get_addmove_panel_set = add_panel_set [i].Split (',');

				//追加パネル情報のmax_x座標、max_height座標を変数に
				int addpanel_NumX = int.Parse (get_addmove_panel_set [2]);
				// Unlike the portal table, field 1 is the row (flipped) and field 2 is the column,
				// both 0-based. add_pset_box marks the cell with 1.
				int addpanel_NumY = MAIN_MOVE_MAX_Y - int.Parse (get_addmove_panel_set [1]);

				add_pset_box [addpanel_NumX, addpanel_NumY] = 1;
			}
		}


		//一番上の行から移動パネルの移動ルートを保存する
		for (int x = 0; x < MAX_X; x++) {
			// First route pass. Each column whose cell in row 8 (a literal here, not
			// MAIN_MOVE_MAX_Y) has no route yet starts one. The shared fields box_xNum and
			// box_yNum are set to the start cell before each call to panel_movement_save.
			if (movepos_box [x, 8] == 0) {
				//盤面のマス座標と移動検索をするための値を保存する
				box_xNum = x;
				box_yNum = 8;
				//移動判断の処理
				panel_movement_save (x, 8);
				//保存した移動ルートの長さを調べる
				string[] movebox_count = movepos_root [max_movepostion].Split ('@');

				// A route string holds cells separated by '@', so a route of three '@'-separated
				// parts counts 3. mpb_max keeps the longest route seen across all passes.
				if (mpb_max < movebox_count.Length) {
					mpb_max = movebox_count.Length;
				}

				// max_movepostion starts at 1 and moves on after each stored route. Routes
				// therefore fill slots 1, 2, 3 … in the order they are found, and its final value
				// is one past the last route.
				max_movepostion++;
			}


		}
		//追加移動パネルの移動ポジションを取る処理
		for (int i = 0; i < get_add_panel.Length; i++) {
			// Second route pass. Each add-panel cell that the top-row pass has not already covered
			// gets its own route slot, using the same length check and slot advance.
			if (get_add_panel [i] != string.Empty) {
				//追加移動パネルの情報のマスを入れる
				string[] get_addpanel_boxs = add_panel_set [i].Split (',');
				int addpanel_NumX = int.Parse (get_addpanel_boxs [2]);
				int addpanel_NumY = MAIN_MOVE_MAX_Y - int.Parse (get_addpanel_boxs [1]);
				//盤面のマス座標と移動検索をするための値を保存する
				box_xNum = addpanel_NumX;
				box_yNum = addpanel_NumY;
				//まだ移動ルートが取られていないマスなら移動ルートを保存
				if (movepos_box [addpanel_NumX, addpanel_NumY] == 0) {
					//移動判断の処理
					panel_movement_save (addpanel_NumX, addpanel_NumY);
                    string[] movebox_count = movepos_root[max_movepostion].Split('@');
                    if (mpb_max < movebox_count.Length) {
						mpb_max = movebox_count.Length;
					}

					max_movepostion++;

				}
			}

		}
		//追加移動パネルから移動先のマスを取得して優先度を設定する

		for (int i = 0; i < get_add_panel.Length; i++) {
			// Third pass over the add-panel lines sets move priorities. moveMax and all MAIN_PANEL
			// entries of move_setroad are cleared before each panel_movement_check, so every call
			// starts with an empty list.
			if (get_add_panel [i] != string.Empty) {
				//追加移動パネルを一列ずつ分解して
				add_panel_set [i] = get_add_panel [i];

				//追加移動パネルの各パネルのマス情報を分解して
				string[] get_addmove_panel_set = add_panel_set [i].Split (',');

				int addpanel_NumX = int.Parse (get_addmove_panel_set [2]);
				int addpanel_NumY = MAIN_MOVE_MAX_Y - int.Parse (get_addmove_panel_set [1]);

				box_xNum = addpanel_NumX;
				box_yNum = addpanel_NumY;
				moveMax = 0;

				for (int MoveReset = 0; MoveReset < MAIN_PANEL; MoveReset++) {
					move_setroad [MoveReset] = string.Empty;
				}

				panel_movement_check (addpanel_NumX, addpanel_NumY);

				// This length check reads movepos_root at the current max_movepostion, which this
				// loop does not advance.
				string[] movebox_count = movepos_root [max_movepostion].Split ('@');
				if (mpb_max < movebox_count.Length) {
					mpb_max = movebox_count.Length;
				}

				if (moveMax > 0) {

					// Cells listed in move_setroad get falling priorities. The first non-empty
					// entry gets moveMax, the next moveMax-1, and so on; empty entries are skipped
					// without using up a number. Example: moveMax 4 with entries "2,5", "2,4", "",
					// "2,3" gives those cells priorities 4, 3 and 2.
					int limit = 0;
					for (int y = 0; y < moveMax; y++) {

						if (move_setroad [y] != string.Empty) {
							string[] getmove_set_panel = move_setroad [y].Split (',');
							int priorityX = int.Parse (getmove_set_panel [0]);
							int priorityY = int.Parse (getmove_set_panel [1]);
							move_priority [priorityX, priorityY] = moveMax - limit;
							limit++;
						}
					}
					// max_priority tracks the largest moveMax seen, and after_max_priority records
					// that it was raised at least once.
					if (max_priority < moveMax) {
						max_priority = moveMax;
						after_max_priority = 1;
					}
				}
				add_setcount++;
			}
		}
		// If any chain raised max_priority, it is raised once more so the next free value is above
		// every chain. For example, chains of 4 and 6 leave it at 7. If no chain exceeded 1, it
		// stays 1.
		if (after_max_priority == 1) {
			max_priority++;
		}

		//移動ルートを取り終わった後に取ってない位置を取る
		for (int x = 0; x < MAX_X; x++) {
			for (int y = 0; y < MAX_Y; y++) {
				if (movepos_box [x, y] == 0) {
					//移動検索の不参加条件の障害物を設置していたらcontinue
					if (obstacle_panel [x, y] == 1) {
						continue;
					}
					// Fallback pass. Every cell still without a route (movepos_box 0) is handed to
					// panel_movement_search, scanning x outer and y inner.
					panel_movement_search (x, y);
				}
			}
		}


		//背景タイルを各マスにもう一度配置し直す

		set_steps = 1;
		// This background pass restarts set_steps at 1 in the same x-outer order, so set_steps
		// equals the cell index and bpanel_count [x, y] throughout.
		for (int x = 0; x < MAX_X; x++) {

			for (int y = 0; y < MAX_Y; y++) {

				//背景タイルをステージ向けの大きさに変更

				//パネルの親子コマンド
				_bpanel [set_steps].transform.SetParent (back_panel.transform, true);

				_bpanel [set_steps].transform.localPosition = new Vector3 (setPanelPos [x], setPanelPos [y], -1);

				//盤面パネルの大きさを調整
				_bpanel [set_steps].transform.localScale = new Vector3 (bpW, bpW, 1);
				_bpanel [set_steps].SetActive (true);

				//背景オブジェクトの大きさを調整
				_bpanel_obj [set_steps].transform.SetParent (back_set.transform, true);

				_bpanel_obj [set_steps].transform.localPosition = new Vector3 (setPanelPos [x], setPanelPos [y], -1);

				_bpanel_obj [set_steps].transform.localScale = new Vector3 (bpW, bpW, 1);
				_bpanel_obj [set_steps].SetActive (true);

				//各盤面マスの消去用の変数を初期化
				del_setcheck_data [set_steps] = false;
				// Per-cell deletion and effect state, indexed 1-based by cell index, is cleared
				// for the new board.
				del_effect_flag [set_steps] = false;
				del_obstaclecheck_data [set_steps] = 0;
				del_obstacletype_data [set_steps] = 0;
				del_obstacle_time [set_steps] = 0;

				//盤面のマスごとに市松模様の背景を配置する
				GameObject bpanel_image = _bpanel [set_steps].transform.Find ("main_back2").gameObject;

				//偶数と奇数で背景の絵柄を切り替える
				if (set_steps % 2 == 0) {
					// Alternates the two checker sprites by index parity. Because the index runs
					// up each column and then continues in the next, neighbouring columns come out
					// offset only when MAX_Y is odd.
					bpanel_image.GetComponent<SpriteRenderer> ().sprite = backp_1;
				} else {
					bpanel_image.GetComponent<SpriteRenderer> ().sprite = backp_2;
				}

				bpanel_image.SetActive (true);
				GameObject shadow_b = _bpanel [set_steps].transform.Find ("shadow_b").gameObject;
				GameObject shadow_r = _bpanel [set_steps].transform.Find ("shadow_r").gameObject;
				GameObject shadow_rb = _bpanel [set_steps].transform.Find ("shadow_rb").gameObject;


				//縁オブジェクトの初期化
				GameObject top = _bpanel [set_steps].transform.Find ("top").gameObject;
				GameObject left = _bpanel [set_steps].transform.Find ("left").gameObject;
				GameObject right = _bpanel [set_steps].transform.Find ("right").gameObject;
				GameObject bottom = _bpanel [set_steps].transform.Find ("bottom").gameObject;
				// All four edge strips are placed just outside the tile at ±0.6 with thickness 0.2
				// and switched on. The checks below then switch off every strip that is not on the
				// outer edge of the full grid.
				top.transform.localPosition = new Vector3 (0, 0.6f, 0);
				top.transform.localScale = new Vector3 (1, 0.2f, 0);
				left.transform.localPosition = new Vector3 (-0.6f, 0f, 0);
				left.transform.localScale = new Vector3 (1, 0.2f, 0);

				right.transform.localPosition = new Vector3 (0.6f, 0f, 0);
				right.transform.localScale = new Vector3 (1, 0.2f, 0);
				bottom.transform.localPosition = new Vector3 (0, -0.6f, 0);
				bottom.transform.localScale = new Vector3 (1, 0.2f, 0);


                top.SetActive(true);
				left.SetActive (true);
				right.SetActive (true);
				bottom.SetActive (true);

				//角にだけおかれる縁取りの角の初期化

				GameObject kado1 = _bpanel [set_steps].transform.Find ("kado1").gameObject;
				GameObject kado2 = _bpanel [set_steps].transform.Find ("kado2").gameObject;
				GameObject kado3 = _bpanel [set_steps].transform.Find ("kado3").gameObject;
				GameObject kado4 = _bpanel [set_steps].transform.Find ("kado4").gameObject;

				// Corner pieces kado1 to kado4 sit at bottom-left, top-left, top-right and
				// bottom-right (±0.55), each with its own rotation, and start hidden.
				kado1.transform.localPosition = new Vector3 (-0.55f, -0.55f, 0);
				kado1.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
				kado1.SetActive (false);

				kado2.transform.localPosition = new Vector3 (-0.55f, 0.55f, 0);
				kado2.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
				kado2.SetActive (false);

				kado3.transform.localPosition = new Vector3 (0.55f, 0.55f, 0);
				kado3.transform.rotation = Quaternion.Euler(0f, 0f, -90f);
				kado3.SetActive (false);

				kado4.transform.localPosition = new Vector3 (0.55f, -0.55f, 0);
				kado4.transform.rotation = Quaternion.Euler(0f, 0f, -180f);
				kado4.SetActive (false);


				// The kabar strips are hidden on every cell here; only the frame pass further down
				// turns some of them back on.
				GameObject top_kabar = _bpanel [bpanel_count [x, y]].transform.Find ("top_kabar").gameObject;
				top_kabar.SetActive (false);
				GameObject bottom_kabar = _bpanel [bpanel_count [x, y]].transform.Find ("bottom_kabar").gameObject;
				bottom_kabar.SetActive (false);
				GameObject left_kabar = _bpanel [bpanel_count [x, y]].transform.Find ("left_kabar").gameObject;
				left_kabar.SetActive (false);
				GameObject right_kabar = _bpanel [bpanel_count [x, y]].transform.Find ("right_kabar").gameObject;
				right_kabar.SetActive (false);

				//盤面の四隅の場合は角パーツをオンにする
				if (y == 0&&x==0) {
					// Only the four outer corners of the full grid get a corner piece here, chosen
					// by x and y alone. Cells removed with -1 get their corners in the frame pass.
					kado1.SetActive (true);
				}
				if (y == MAIN_MOVE_MAX_Y&&x==0) {
					kado2.SetActive (true);
				}
				if (y == 0&&x==MAIN_MOVE_MAX_X) {
					kado4.SetActive (true);
				}
				if (y == MAIN_MOVE_MAX_Y&&x==MAIN_MOVE_MAX_X) {
					kado3.SetActive (true);
				}

				//盤面の端以外の縁はオフ

				//下縁
				if (y != 0) {
					// After these checks a strip stays on only on the grid side it faces; for
					// example, cell (0,0) keeps its bottom and left strips.
					bottom.SetActive (false);
				}
				//上縁
				if (y != MAIN_MOVE_MAX_Y) {
					top.SetActive (false);
				}
				//右縁
				if (x != MAIN_MOVE_MAX_X) {
					right.SetActive (false);
				}
				//左縁
				if (x != 0) {
					left.SetActive (false);
				}
				set_steps++;

			}
		}

		//宝箱マスの設置
		if (menu.stage_takara_set [raund_clear_num] != string.Empty) {
			// Treasure table, skipped entirely when the round's entry is empty, with one line per
			// treasure. Fields 1 and 2 are a 1-based column and a 1-based row counted from the
			// top, converted with -1 and the usual flip. Fields 3, 4 and 5 default to "1", "0" and
			// "0" when blank, and a line with fewer than six fields throws at field 5.
			string[] stage_takara_select_set = menu.stage_takara_set [raund_clear_num].Split ("\n" [0]);
			for (int i = 0; i < stage_takara_select_set.Length; i++) {
				if (stage_takara_select_set [i] != string.Empty) {
					string[] takara_set = stage_takara_select_set [i].Split (',');
					int takara_x = int.Parse (takara_set [1]) - 1;
					int takara_y = MAIN_MOVE_MAX_Y - (int.Parse (takara_set [2]) - 1);
					//未設定の値はデフォルト値にする
					if (takara_set [3] == string.Empty) {
						takara_set [3] = "1";
					}
					if (takara_set [4] == string.Empty) {
						takara_set [4] = "0";
					}
					if (takara_set [5] == string.Empty) {
						takara_set [5] = "0";
					}
					// Worked example: the line "t,3,1,,," as the table's second line (i = 1) gives
					// takara_x = 2 and takara_y = MAIN_MOVE_MAX_Y, and field 3 defaults to 1, so
					// panelToColor becomes 61. takara_panel_data at that cell's tile index becomes
					// 2, and takara_panel_in and takara_panel_nums are written at index 2.
					panelToColor [takara_x, takara_y] = 60 + int.Parse (takara_set [3]);
					takara_panel_data [panelToDrawable [takara_x, takara_y]] = i + 1;
					takara_panel_in [i + 1] = int.Parse (takara_set [4]);
					takara_panel_nums [i + 1] = int.Parse (takara_set [5]);
					setpanel [takara_x, takara_y] = true;
					// stage_ipanel_count is only incremented in this method, never reset, so it
					// adds to the value it held on entry. The item panels in the next pass also
					// use it as their write position in stage_ipanel_data.
					stage_ipanel_count++;
				}
			}
		}

		//障害物、カバー、背景パネルの情報を読み込む
		string[] stage_obstacle_select_set = menu.stage_setdata [raund_clear_num].Split ("\n" [0]);
		// Obstacle, cover and paint tables use the same row flip as the colour table, which is
		// split again here so panel codes above 10 can be read.
		string[] stage_cover_select_set = menu.stage_panel_cover [raund_clear_num].Split ("\n" [0]);
		string[] stage_backP_select_set = menu.stage_backP_data [raund_clear_num].Split ("\n" [0]);
		for (int y = 0; y < MAX_Y; y++) {
			string[] obstacle_set_y = stage_obstacle_select_set [MAIN_MOVE_MAX_Y - y].Split (',');
			string[] panel_set_y = stage_panel_select_set [MAIN_MOVE_MAX_Y - y].Split (',');
			string[] cover_set_y = stage_cover_select_set [MAIN_MOVE_MAX_Y - y].Split (',');
			string[] backP_set_y = stage_backP_select_set [MAIN_MOVE_MAX_Y - y].Split (',');
			for (int x = 0; x < MAX_X; x++) {
				//ポータルの入口と出口を設定
				if (move_panel_link [x, y] != string.Empty) {
					// A portal entrance gets warp_block 1 and its exit gets 2.
					// back_move_panel_link stores the entrance at the exit, so the link can be
					// followed in both directions.
					string[] link_set = move_panel_link [x, y].Split (',');
					int link_x = int.Parse (link_set [0]);
					int link_y = int.Parse (link_set [1]);
					warp_block [x, y] = 1;
					warp_block [link_x, link_y] = 2;
					back_move_panel_link [link_x, link_y] = x + "," + y;
					// Every cell from the entrance row up to the top of its column takes the
					// current max_priority, and then max_priority rises by one. Each portal column
					// therefore gets a higher number than the add-panel chains and any earlier
					// portal. Example: with max_priority 7, a portal at (2,3) sets rows 3 and up
					// in column 2 to 7 and leaves max_priority at 8.
					for (int i = y; i < MAX_Y; i++) {
						move_priority [x, i] = max_priority;
					}
					max_priority++;
				}

				//アイテムを飛ばすポケットの情報
				stage_item_shoot [x, y] = 0;
				// The pocket table is split again for every cell. Only the value 1 sets
				// stage_item_shoot for the cell and raises item_shoot_flag.
				string[] item_pocket_select_set = menu.stage_item_pocket [raund_clear_num].Split ("\n" [0]);
				string[] item_pocket_y = item_pocket_select_set [MAIN_MOVE_MAX_Y - y].Split (',');
				int item_pocket_num = 0;
				if (item_pocket_y [x] != string.Empty) {
					item_pocket_num = int.Parse (item_pocket_y [x]);
				}
				int panel_num = 0;
				if (panel_set_y [x] != string.Empty) {
					panel_num = int.Parse (panel_set_y [x]);
				}
				int cover_num = 0;
				if (cover_set_y [x] != string.Empty) {
					cover_num = int.Parse (cover_set_y [x]);
				}
				if (item_pocket_num == 1) {
					stage_item_shoot [x, y] = 1;
					item_shoot_flag = true;
				}

				//-1は盤面に存在しないマス
				if (int.Parse (obstacle_set_y [x]) == -1) {
					// -1 marks a cell that is not part of the board. It becomes obstacle kind 1,
					// type 2, with strength 100 and no colour, and its foreground, background and
					// background-object tiles are hidden. The frame pass later finds these cells
					// by their hidden background tile.
					obstacle_panel [x, y] = 1;
					obstacle_type [x, y] = 2;
					obstacle_strength [x, y] = 100;
					obstacle_block [x, y] = 1;
					panelToColor [x, y] = 0;
					_instance [panelToDrawable [x, y]].SetActive (false);
					_bpanel [panelToDrawable [x, y]].SetActive (false);
					_bpanel_obj [panelToDrawable [x, y]].SetActive (false);
				} else {
					//アイテムパネル
					if (panel_num == 14) {
						// Code 14 is an item panel. It gets colour code 11, fixed like a stage
						// colour, and its tile index is appended to stage_ipanel_data at position
						// stage_ipanel_count. The codes in this else-if chain exclude each other;
						// any other code keeps the colour already read.
						panelToColor [x, y] = 11;
						setpanel [x, y] = true;
						stage_ipanel_data [stage_ipanel_count] = panelToDrawable [x, y];
						stage_ipanel_count++;
					} else if (panel_num == 11) {
						//腐食パネル
						obstacle_panel [x, y] = 3;
						// Each obstacle code sets obstacle_panel kind, type, strength and
						// obstacle_block together. It also clears panelToColor, so the cell is not
						// matched as a colour.
						obstacle_type [x, y] = 1;
						obstacle_strength [x, y] = 1;
						obstacle_block [x, y] = 1;
						panelToColor [x, y] = 0;
						erosio_emaining = true;
						GameObject obstacle_img = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
						obstacle_img.GetComponent<SpriteRenderer> ().sprite = obs_image1;
					} else if (panel_num == 16) {
						obstacle_panel [x, y] = 7;
						obstacle_type [x, y] = 1;
						obstacle_strength [x, y] = 1;
						obstacle_block [x, y] = 1;
						panelToColor [x, y] = 0;
						GameObject obstacle_img = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
						obstacle_img.GetComponent<SpriteRenderer> ().sprite = block_image6;
					} else if (panel_num == 22 || panel_num == 23) {
						// Codes 22 and 23 share obstacle kind 10. Code 23 gets strength 2 and
						// block_image1; code 22 gets strength 1 and block_image1_3.
						obstacle_panel [x, y] = 10;
						obstacle_type [x, y] = 1;
						if (panel_num == 23) {
							obstacle_strength [x, y] = 2;
						} else {
							obstacle_strength [x, y] = 1;
						}
						obstacle_block [x, y] = 1;
						obstacle_color [x, y] = 0;
						panelToColor [x, y] = 0;
						erosio_emaining = true;
						GameObject obstacle_img = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
						obstacle_img.SetActive (true);
						if (panel_num == 23) {
							obstacle_img.GetComponent<SpriteRenderer> ().sprite = block_image1;
						} else {
							obstacle_img.GetComponent<SpriteRenderer> ().sprite = block_image1_3;
						}
					} else if (panel_num == 19) {
						// Code 19 is obstacle kind 9. Its obstacle_color of 12 makes the colour
						// pass draw sp_image12 on the tile.
						obstacle_panel [x, y] = 9;
						obstacle_strength [x, y] = 1;
						obstacle_type [x, y] = 1;
						obstacle_block [x, y] = 1;
						obstacle_color [x, y] = 12;
						panelToColor [x, y] = 0;
						GameObject obstacle_img = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
						obstacle_img.SetActive (true);
						obstacle_img.GetComponent<SpriteRenderer> ().sprite = sp_image12;
					}

					//パネルを覆うカバーの設置
					if (cover_num == 12 || cover_num == 20) {
						// Covers 12 and 20 record what lies under them: a unique panel kind if
						// there is one, else a panel code above 5 (19 stored as 8), else the
						// colour. Cover 20 gets strength 1 and cover 12 gets strength 2.
						if (unique_panel [panelToDrawable [x, y]] > 0) {
							obstacle_unique_panel [x, y] = unique_panel [panelToDrawable [x, y]];
						} else if (panel_num > 5) {
							obstacle_in_panel [x, y] = panel_num;
							if (panel_num == 19) {
								obstacle_in_panel [x, y] = 8;
							}
						} else {
							obstacle_color [x, y] = panelToColor [x, y];
						}
						obstacle_panel [x, y] = 4;
						obstacle_type [x, y] = 1;
						if (cover_num == 20) {
							obstacle_strength [x, y] = 1;
						} else {
							obstacle_strength [x, y] = 2;
						}
						obstacle_block [x, y] = 1;
						// obstacle_color is reassigned from panelToColor after the branch above. A
						// covered plain colour keeps that colour, while a covered obstacle cell,
						// whose panelToColor was already cleared, ends with 0.
						obstacle_color [x, y] = panelToColor [x, y];
						panelToColor [x, y] = 0;
						erosio_emaining = true;
						GameObject cover_block = _instance [panelToDrawable [x, y]].transform.Find ("block").gameObject;
						cover_block.SetActive (true);
						// Cover 20 always shows block_image4 and cover 12 block_image3; the result
						// is the same whether or not the cell holds code 22 or 23.
						if (panel_num == 22 || panel_num == 23) {
							if (cover_num == 20) {
								cover_block.GetComponent<SpriteRenderer> ().sprite = block_image4;
							} else {
								cover_block.GetComponent<SpriteRenderer> ().sprite = block_image3;
							}
						} else if (cover_num == 20) {
							cover_block.GetComponent<SpriteRenderer> ().sprite = block_image4;
						} else {
							cover_block.GetComponent<SpriteRenderer> ().sprite = block_image3;
						}
						cover_block.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
					} else if (cover_num == 15) {
						// Cover 15 records the hidden content the same way, but writes
						// obstacle_color only when nothing else is under it. It becomes kind 6,
						// type 2, strength 100, drawn with block_image5.
						if (unique_panel [panelToDrawable [x, y]] > 0) {
							obstacle_unique_panel [x, y] = unique_panel [panelToDrawable [x, y]];
						} else if (panel_num > 5) {
							obstacle_in_panel [x, y] = panel_num;
						} else {
							obstacle_color [x, y] = panelToColor [x, y];
						}
						obstacle_panel [x, y] = 6;
						obstacle_type [x, y] = 2;
						obstacle_strength [x, y] = 100;
						obstacle_block [x, y] = 1;
						panelToColor [x, y] = 0;
						GameObject cover_block = _instance [panelToDrawable [x, y]].transform.Find ("block").gameObject;
						cover_block.SetActive (true);
						cover_block.GetComponent<SpriteRenderer> ().sprite = block_image5;
						cover_block.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
					}
				}

				//背景パネル（絵画パネル）の設置
				if (int.Parse (obstacle_set_y [x]) != -1) {
					// Paint table, read only for cells on the board. Values 50 and 18 place a
					// painting overlay and set panel_backflag. An empty entry or 0 adds the cell
					// to panel_backcount, which the paint-all target uses as its count. Other
					// positive values do nothing here.
					int back_num = 0;
					if (backP_set_y [x] != string.Empty) {
						back_num = int.Parse (backP_set_y [x]);
					}
					if (back_num > 0) {
						if (back_num == 50) {
							// Value 50 also swaps the tile sprite to backPanelImg2 and sets
							// painting_sets, while 18 sets painting_panel instead.
							painting_panel_out [x, y] = 2;
							painting_sets [x, y] = 1;
							GameObject painting = _bpanel [bpanel_count [x, y]].transform.Find ("painting").gameObject;
							_bpanel [bpanel_count [x, y]].GetComponent<SpriteRenderer> ().sprite = backPanelImg2;
							painting.SetActive (true);
							painting.transform.localScale = new Vector3 (1, 1, 1);
							panel_backflag = true;
						}
						if (back_num == 18) {
							painting_panel [x, y] = 2;
							GameObject painting = _bpanel [bpanel_count [x, y]].transform.Find ("painting").gameObject;
							painting.SetActive (true);
							painting.transform.localScale = new Vector3 (1, 1, 1);
							panel_backflag = true;
						}
					} else {
						panel_backcount++;
					}
				}
			}
		}

		//アイテムパネルがあるのにポケットが無い場合はポケットを設置
		if (item_shoot_flag == false && stage_ipanel_count > 0) {
			// Runs only when item panels exist but no pocket was given. break leaves only the y
			// loop, so in every column the lowest cell whose obstacle_panel is not 1 gets
			// stage_item_shoot 1.
			for (int x = 0; x < MAX_X; x++) {
				for (int y = 0; y < MAX_Y; y++) {
					if (obstacle_panel [x, y] != 1) {
						stage_item_shoot [x, y] = 1;
						item_shoot_flag = true;
						break;
					}
				}
			}
		}

		//ステージのクリア条件を読み込んでクリア目標の表示を設定
		string[] stage_data_set = menu.stage_data.Split (',');
		// Clear targets come from menu.stage_data, which is not indexed by round. Fields 4, 6 and
		// 8 give up to three target kinds, and fields 5, 7 and 9 each give a "type@count" pair.
		// Target menu sizes scale with w and h: with w = 1000, menu_width is 900, icon_size 100
		// and text_size 45.
		float menu_width = w * 0.9f;
		float menu_height = h * 0.4f;
		float icon_size = w * 0.1f;
		int text_size = (int)(menu_width * 0.05f);
		float target_pos_x = -(menu_width / 2) + icon_size / 2;
		int target_num = 0;
		if (int.Parse (stage_data_set [4]) > 0) {
			target_num++;
		}
		if (int.Parse (stage_data_set [6]) > 0) {
			target_num++;
		}
		if (int.Parse (stage_data_set [8]) > 0) {
			target_num++;
		}
		// The starting x depends on how many targets are set. In the w = 1000 example, one target
		// starts at 0, two at -(50 + 45 + 225) * 0.8 = -256, and three at -450 + 45 + 45 = -360.
		// Each target then shifts the next by 50 + 45 + 225 = 320.
		if (target_num == 1) {
			target_pos_x = 0;
		}
		if (target_num == 2) {
			target_pos_x = -(icon_size / 2 + menu_width * 0.05f + text_size * 5) * 0.8f;
		}
		if (target_num == 3) {
			target_pos_x = -(menu_width / 2) + menu_width * 0.05f + text_size;
		}
		string[] round_target_set = new string[5];
		string[] round_target_data = new string[5];
		// With more than one round (raund_set > 1), field 13 holds one '@'-separated entry per
		// round. When that entry contains '&', it is split into one part per target, and the text
		// after '=' in part i becomes target i's count. For example, "a=3&b=&c=5" gives 3, 0 and
		// 5; a blank count means 0.
		if (raund_set > 1) {
			round_target_set = stage_data_set [13].Split ('@');
			if (0 <= round_target_set [raund_clear_num].IndexOf ('&')) {
				round_target_data = round_target_set [raund_clear_num].Split ('&');
			}
		}
		// gameclear counts every target defined in stage_data, even when its count ends up 0.
		// target_icon_count counts only targets actually shown, and each one moves the next HUD
		// icon one pW to the left.
		gameclear = 0;
		int target_icon_count = 0;
		for (int i = 0; i < 3; i++) {
			int target_no = i + 1;
			int data_index = 4 + i * 2;
			gametarget [i] = 0;
			if (int.Parse (stage_data_set [data_index]) > 0) {
				gameclear++;
				gameclear_target [i] = int.Parse (stage_data_set [data_index]);
				target_icon [i].gameObject.SetActive (false);
				target_text [i].gameObject.SetActive (false);

				//障害物を消す目標
				if (gameclear_target [i] == 4) {
					// Kind 4 target. target_set[0] picks the obstacle icon (1 uses obs_image1 and
					// sets target_corrosion to 1; 2, 3, 4 and 10 use their block sprites), and
					// target_set[1] is the stage count. This kind is the only one that copies the
					// count into gameclear_count_e.
					string[] target_set = stage_data_set [data_index + 1].Split ('@');
					if (raund_set > 1) {
						string[] round_count = round_target_data [i].Split ('=');
						if (round_count [1] != string.Empty) {
							gametarget_count [i] = int.Parse (round_count [1]);
						} else {
							gametarget_count [i] = 0;
						}
					} else {
						gametarget_count [i] = int.Parse (target_set [1]);
					}
					if (gametarget_count [i] > 0) {
						gametarget [i] = int.Parse (target_set [0]);
						target_text [i].GetComponent<RectTransform> ().sizeDelta = new Vector2 (pW, pW);
						// HUD targets are right-aligned: the first one shown sits at x = 0.41w and
						// the next at 0.41w - pW. The count text is at y = -0.48h, below its icon
						// at -0.44h.
						target_text [i].transform.localPosition = new Vector3 (w * 0.41f - target_icon_count * pW, -(h * 0.48f), -1);
						target_text [i].text = "" + gametarget_count [i];
						gameclear_count_e [i] = gametarget_count [i];
						target_text [i].gameObject.SetActive (true);
						target_text [i].color = new Color (1, 1, 1, 1);
						target_text [i].fontSize = (int)(pW * 0.5f);
						target_icon [i].GetComponent<RectTransform> ().sizeDelta = new Vector2 (pW, pW);
						target_icon [i].transform.localPosition = new Vector3 (w * 0.41f - target_icon_count * pW, -(h * 0.44f), -1);
						target_icon [i].gameObject.SetActive (true);
						GameObject menu_icon = stage_target_menu.transform.Find ("target_" + target_no).gameObject;
						menu_icon.SetActive (true);
						menu_icon.GetComponent<RectTransform> ().sizeDelta = new Vector2 (icon_size, icon_size);
						menu_icon.transform.localPosition = new Vector3 (target_pos_x, -(menu_height * 0.2f), 0);
						GameObject menu_text = stage_target_menu.transform.Find ("taget_text" + target_no).gameObject;
						menu_text.SetActive (true);
						menu_text.GetComponent<RectTransform> ().sizeDelta = new Vector2 (text_size * 5, icon_size);
						menu_text.transform.localPosition = new Vector3 (menu_icon.transform.localPosition.x + menu_width * 0.01f + icon_size / 2 + text_size * 5 / 2, -(menu_height * 0.2f), 0);
						menu_text.GetComponent<Text> ().fontSize = text_size;
						if (gametarget [i] == 1) {
							target_corrosion [i] = 1;
							target_icon [i].GetComponent<Image> ().sprite = obs_image1;
							menu_icon.GetComponent<Image> ().sprite = obs_image1;
						}
						if (gametarget [i] == 2) {
							target_corrosion [i] = 0;
							target_icon [i].GetComponent<Image> ().sprite = block_image3;
							menu_icon.GetComponent<Image> ().sprite = block_image3;
						}
						if (gametarget [i] == 3) {
							target_corrosion [i] = 0;
							target_icon [i].GetComponent<Image> ().sprite = block_image5;
							menu_icon.GetComponent<Image> ().sprite = block_image5;
						}
						if (gametarget [i] == 4) {
							target_corrosion [i] = 0;
							target_icon [i].GetComponent<Image> ().sprite = sp_image12;
							menu_icon.GetComponent<Image> ().sprite = sp_image12;
						}
						if (gametarget [i] == 10) {
							target_corrosion [i] = 0;
							target_icon [i].GetComponent<Image> ().sprite = block_image1;
							menu_icon.GetComponent<Image> ().sprite = block_image1;
						}
						// The menu line shows target_set[1], the stage-wide count, followed by 個,
						// even when a round count from field 13 is in use.
						int target_max = int.Parse (target_set [1]);
						menu_text.GetComponent<Text> ().text = target_max + "個";
						target_icon_count++;
					} else {
						target_icon [i].gameObject.SetActive (false);
						target_text [i].gameObject.SetActive (false);
					}
				}

				//指定の色を消す目標
				if (gameclear_target [i] == 1) {
					// Kind 1 target, with the same count rules as kind 4. target_set[0] picks a
					// colour sprite for 1 to 5 or 12.
					string[] target_set = stage_data_set [data_index + 1].Split ('@');
					if (raund_set > 1) {
						string[] round_count = round_target_data [i].Split ('=');
						if (round_count [1] != string.Empty) {
							gametarget_count [i] = int.Parse (round_count [1]);
						} else {
							gametarget_count [i] = 0;
						}
					} else {
						gametarget_count [i] = int.Parse (target_set [1]);
					}
					if (gametarget_count [i] > 0) {
						gametarget [i] = int.Parse (target_set [0]);
						target_text [i].GetComponent<RectTransform> ().sizeDelta = new Vector2 (pW, pW);
						target_text [i].transform.localPosition = new Vector3 (w * 0.41f - target_icon_count * pW, -(h * 0.48f), -1);
						target_text [i].text = "" + gametarget_count [i];
						target_text [i].gameObject.SetActive (true);
						target_text [i].color = new Color (1, 1, 1, 1);
						target_text [i].fontSize = (int)(pW * 0.5f);
						target_icon [i].GetComponent<RectTransform> ().sizeDelta = new Vector2 (pW, pW);
						target_icon [i].transform.localPosition = new Vector3 (w * 0.41f - target_icon_count * pW, -(h * 0.44f), -1);
						target_icon [i].gameObject.SetActive (true);
						GameObject menu_icon = stage_target_menu.transform.Find ("target_" + target_no).gameObject;
						menu_icon.SetActive (true);
						menu_icon.GetComponent<RectTransform> ().sizeDelta = new Vector2 (icon_size, icon_size);
						if (gametarget [i] == 1) {
							target_icon [i].GetComponent<Image> ().sprite = sp_image1;
							menu_icon.GetComponent<Image> ().sprite = sp_image1;
						}
						if (gametarget [i] == 2) {
							target_icon [i].GetComponent<Image> ().sprite = sp_image2;
							menu_icon.GetComponent<Image> ().sprite = sp_image2;
						}
						if (gametarget [i] == 3) {
							target_icon [i].GetComponent<Image> ().sprite = sp_image3;
							menu_icon.GetComponent<Image> ().sprite = sp_image3;
						}
						if (gametarget [i] == 4) {
							target_icon [i].GetComponent<Image> ().sprite = sp_image4;
							menu_icon.GetComponent<Image> ().sprite = sp_image4;
						}
						if (gametarget [i] == 5) {
							target_icon [i].GetComponent<Image> ().sprite = sp_image5;
							menu_icon.GetComponent<Image> ().sprite = sp_image5;
						}
						if (gametarget [i] == 12) {
							target_icon [i].GetComponent<Image> ().sprite = sp_image12;
							menu_icon.GetComponent<Image> ().sprite = sp_image12;
						}
						menu_icon.transform.localPosition = new Vector3 (target_pos_x, -(menu_height * 0.2f), 0);
						GameObject menu_text = stage_target_menu.transform.Find ("taget_text" + target_no).gameObject;
						menu_text.SetActive (true);
						menu_text.GetComponent<RectTransform> ().sizeDelta = new Vector2 (text_size * 5, icon_size);
						menu_text.transform.localPosition = new Vector3 (menu_icon.transform.localPosition.x + menu_width * 0.01f + icon_size / 2 + text_size * 5 / 2, -(menu_height * 0.2f), 0);
						menu_text.GetComponent<Text> ().fontSize = text_size;
						int target_max = int.Parse (target_set [1]);
						menu_text.GetComponent<Text> ().text = target_max + "個";
						target_icon_count++;
					} else {
						target_icon [i].gameObject.SetActive (false);
						target_text [i].gameObject.SetActive (false);
					}
				}

				//背景パネルを全て塗る目標
				if (gameclear_target [i] == 2) {
					// Kind 2 target. Its count is panel_backcount from the paint pass, not a
					// number from the table. A round entry of exactly "0" sets panel_backcount to
					// 0, which keeps this target hidden. Any other non-empty entry keeps the
					// counted cells, and an empty one makes the count 0.
					string[] target_set = stage_data_set [data_index + 1].Split ('@');
					if (raund_set > 1) {
						string[] round_count = round_target_data [i].Split ('=');
						if (round_count [1] != string.Empty) {
							if (round_count [1] == "0") {
								panel_backcount = 0;
							}
							gametarget_count [i] = panel_backcount;
						} else {
							gametarget_count [i] = 0;
						}
					} else {
						gametarget_count [i] = panel_backcount;
					}
					if (gametarget_count [i] > 0) {
						gametarget [i] = int.Parse (target_set [0]);
						target_text [i].text = "" + panel_backcount;
						target_text [i].GetComponent<RectTransform> ().sizeDelta = new Vector2 (pW, pW);
						target_text [i].transform.localPosition = new Vector3 (w * 0.41f - target_icon_count * pW, -(h * 0.48f), -1);
						target_text [i].gameObject.SetActive (true);
						target_text [i].fontSize = (int)(pW * 0.5f);
						target_text [i].color = new Color (1, 1, 1, 1);
						target_icon [i].GetComponent<RectTransform> ().sizeDelta = new Vector2 (pW, pW);
						target_icon [i].transform.localPosition = new Vector3 (w * 0.41f - target_icon_count * pW, -(h * 0.44f), -1);
						target_icon [i].gameObject.SetActive (true);
						target_icon [i].GetComponent<RectTransform> ().sizeDelta = new Vector2 (pW, pW);
						target_icon [i].transform.localPosition = new Vector3 (w * 0.41f - target_icon_count * pW, -(h * 0.44f), -1);
						target_icon [i].gameObject.SetActive (true);
						target_icon [i].GetComponent<Image> ().sprite = backPanelImg1;
						GameObject menu_icon = stage_target_menu.transform.Find ("target_" + target_no).gameObject;
						menu_icon.SetActive (true);
						menu_icon.GetComponent<RectTransform> ().sizeDelta = new Vector2 (icon_size, icon_size);
						menu_icon.GetComponent<Image> ().sprite = backPanelImg1;
						menu_icon.transform.localPosition = new Vector3 (target_pos_x, -(menu_height * 0.2f), 0);
						GameObject menu_text = stage_target_menu.transform.Find ("taget_text" + target_no).gameObject;
						menu_text.SetActive (true);
						menu_text.GetComponent<RectTransform> ().sizeDelta = new Vector2 (text_size * 5, icon_size);
						menu_text.transform.localPosition = new Vector3 (menu_icon.transform.localPosition.x + menu_width * 0.01f + icon_size / 2 + text_size * 5 / 2, -(menu_height * 0.2f), 0);
						menu_text.GetComponent<Text> ().fontSize = text_size;
						menu_text.GetComponent<Text> ().text = "全て塗る";
						target_icon_count++;
					}
				}

				//アイテムパネルを集める目標
				if (gameclear_target [i] == 3) {
					// Kind 3 target. Its count is also stored in stage_ipanel_max, and only target
					// type 1 sets an icon sprite here.
					string[] target_set = stage_data_set [data_index + 1].Split ('@');
					if (raund_set > 1) {
						string[] round_count = round_target_data [i].Split ('=');
						if (round_count [1] != string.Empty) {
							gametarget_count [i] = int.Parse (round_count [1]);
						} else {
							gametarget_count [i] = 0;
						}
					} else {
						gametarget_count [i] = int.Parse (target_set [1]);
					}
					if (gametarget_count [i] > 0) {
						gametarget [i] = int.Parse (target_set [0]);
						target_text [i].GetComponent<RectTransform> ().sizeDelta = new Vector2 (pW, pW);
						target_text [i].transform.localPosition = new Vector3 (w * 0.41f - target_icon_count * pW, -(h * 0.48f), -1);
						target_text [i].text = "" + gametarget_count [i];
						target_text [i].gameObject.SetActive (true);
						target_text [i].fontSize = (int)(pW * 0.5f);
						target_text [i].color = new Color (1, 1, 1, 1);
						target_icon [i].GetComponent<RectTransform> ().sizeDelta = new Vector2 (pW, pW);
						target_icon [i].transform.localPosition = new Vector3 (w * 0.41f - target_icon_count * pW, -(h * 0.44f), -1);
						target_icon [i].gameObject.SetActive (true);
						stage_ipanel_max = gametarget_count [i];
						GameObject menu_icon = stage_target_menu.transform.Find ("target_" + target_no).gameObject;
						menu_icon.SetActive (true);
						menu_icon.GetComponent<RectTransform> ().sizeDelta = new Vector2 (icon_size, icon_size);
						menu_icon.transform.localPosition = new Vector3 (target_pos_x, -(menu_height * 0.2f), 0);
						GameObject menu_text = stage_target_menu.transform.Find ("taget_text" + target_no).gameObject;
						menu_text.SetActive (true);
						menu_text.GetComponent<RectTransform> ().sizeDelta = new Vector2 (text_size * 5, icon_size);
						menu_text.transform.localPosition = new Vector3 (menu_icon.transform.localPosition.x + menu_width * 0.01f + icon_size / 2 + text_size * 5 / 2, -(menu_height * 0.2f), 0);
						menu_text.GetComponent<Text> ().fontSize = text_size;
						int target_max = int.Parse (target_set [1]);
						menu_text.GetComponent<Text> ().text = target_max + "個";
						if (gametarget [i] == 1) {
							target_icon [i].GetComponent<Image> ().sprite = sp_image11;
							menu_icon.GetComponent<Image> ().sprite = sp_image11;
						}
						target_icon_count++;
					} else {
						target_icon [i].gameObject.SetActive (false);
						target_text [i].gameObject.SetActive (false);
					}
				}

				//次の目標の表示位置へずらす
				if (gameclear_target [i] > 0) {
					// Every defined target moves the menu x on by icon_size/2 + 5% of menu_width +
					// five text widths. This includes targets whose count came out 0 and were not
					// shown.
					target_pos_x += icon_size / 2 + menu_width * 0.05f + text_size * 5;
				}
			}
		}

		set_steps = 1;
		//盤面に配置されていないタイル（枠組み）の位置を記録
		int[,] frame_corner1 = new int[10, 10];
		int[,] frame_corner2 = new int[10, 10];
		int[,] frame_corner3 = new int[10, 10];
		int[,] frame_corner4 = new int[10, 10];
		// frame_panel marks cells whose background tile is inactive, which after the -1 handling
		// means the cells outside the board. These work arrays are fixed at 10 by 10, so MAX_X and
		// MAX_Y must be at most 10.
		int[,] frame_panel = new int[10, 10];
		for (int x = 0; x < MAX_X; x++) {
			for (int y = 0; y < MAX_Y; y++) {
				if (_bpanel [bpanel_count [x, y]].activeSelf == false) {
					frame_panel [x, y] = 1;
					if (x > 0 && _bpanel [bpanel_count [x - 1, y]].activeSelf) {
						if (y + 1 <= MAIN_MOVE_MAX_Y && _bpanel [bpanel_count [x, y + 1]].activeSelf) {
							frame_corner4 [x, y + 1] = 1;
						}
						if (y - 1 >= 0 && _bpanel [bpanel_count [x, y - 1]].activeSelf) {
							frame_corner3 [x, y - 1] = 1;
						}
					}
					if (x < MAIN_MOVE_MAX_X && _bpanel [bpanel_count [x + 1, y]].activeSelf) {
						if (y + 1 <= MAIN_MOVE_MAX_Y && _bpanel [bpanel_count [x, y + 1]].activeSelf) {
							frame_corner1 [x + 1, y] = 1;
						}
						if (y - 1 >= 0 && _bpanel [bpanel_count [x, y - 1]].activeSelf) {
							frame_corner2 [x + 1, y] = 1;
						}
					}
				}
			}
		}

		//もし配置されていないタイルがあったら枠組みとして表示して後ろの背景を隠さないように処理
		for (int x = 0; x < MAX_X; x++) {

			for (int y = 0; y < MAX_Y; y++) {
				if (_bpanel [bpanel_count [x, y]].activeSelf == false) {
					// Each off-board cell becomes a frame tile. Its background is moved under
					// back_waku and switched back on, its edges are pulled in to ±0.4, and its
					// corners, shadows and checker image are hidden. Its kabar strips get the
					// checker sprite that matches the parity of its index.
					_bpanel [bpanel_count [x, y]].transform.SetParent (back_waku.transform, true);
					_bpanel [bpanel_count [x, y]].SetActive (true);
					GameObject top = _bpanel [bpanel_count [x, y]].transform.Find ("top").gameObject;
					top.SetActive (true);
					top.transform.localPosition = new Vector3 (0, 0.4f, 0);
					GameObject left = _bpanel [bpanel_count [x, y]].transform.Find ("left").gameObject;
					left.SetActive (true);
					left.transform.localPosition = new Vector3 (-0.4f, 0f, 0);
					GameObject right = _bpanel [bpanel_count [x, y]].transform.Find ("right").gameObject;
					right.SetActive (true);
					right.transform.localPosition = new Vector3 (0.4f, 0f, 0);
					GameObject bottom = _bpanel [bpanel_count [x, y]].transform.Find ("bottom").gameObject;
					bottom.SetActive (true);
					bottom.transform.localPosition = new Vector3 (0, -0.4f, 0);

					GameObject kado1 = _bpanel [bpanel_count [x, y]].transform.Find ("kado1").gameObject;
					kado1.SetActive (false);
					kado1.transform.localPosition = new Vector3 (-0.35f, -0.35f, 0);
					GameObject kado2 = _bpanel [bpanel_count [x, y]].transform.Find ("kado2").gameObject;
					kado2.SetActive (false);
					kado2.transform.localPosition = new Vector3 (-0.35f, 0.35f, 0);
					GameObject kado3 = _bpanel [bpanel_count [x, y]].transform.Find ("kado3").gameObject;
					kado3.SetActive (false);
					kado3.transform.localPosition = new Vector3 (0.35f, 0.35f, 0);
					GameObject kado4 = _bpanel [bpanel_count [x, y]].transform.Find ("kado4").gameObject;
					kado4.SetActive (false);
					kado4.transform.localPosition = new Vector3 (0.35f, -0.35f, 0);

					//影の初期化
					GameObject shadow_b = _bpanel [bpanel_count [x, y]].transform.Find ("shadow_b").gameObject;
					shadow_b.SetActive (false);
					GameObject shadow_r = _bpanel [bpanel_count [x, y]].transform.Find ("shadow_r").gameObject;
					shadow_r.SetActive (false);
					GameObject shadow_rb = _bpanel [bpanel_count [x, y]].transform.Find ("shadow_rb").gameObject;
					shadow_rb.SetActive (false);
					//背景の市松模様の初期化
					GameObject bpanel_image = _bpanel [bpanel_count [x, y]].transform.Find ("main_back2").gameObject;
					bpanel_image.SetActive (false);


					//枠組みタイルでも飾りの部分の縁取り初期化
					GameObject top_kabar = _bpanel [bpanel_count [x, y]].transform.Find ("top_kabar").gameObject;
					top_kabar.SetActive (false);
					GameObject bottom_kabar = _bpanel [bpanel_count [x, y]].transform.Find ("bottom_kabar").gameObject;
					bottom_kabar.SetActive (false);
					GameObject left_kabar = _bpanel [bpanel_count [x, y]].transform.Find ("left_kabar").gameObject;
					left_kabar.SetActive (false);
					GameObject right_kabar = _bpanel [bpanel_count [x, y]].transform.Find ("right_kabar").gameObject;
					right_kabar.SetActive (false);
					if (bpanel_count [x, y] % 2 == 0) {
						top_kabar.GetComponent<SpriteRenderer> ().sprite = backp_1;
						bottom_kabar.GetComponent<SpriteRenderer> ().sprite = backp_1;
						left_kabar.GetComponent<SpriteRenderer> ().sprite = backp_1;
						right_kabar.GetComponent<SpriteRenderer> ().sprite = backp_1;
					} else {
						top_kabar.GetComponent<SpriteRenderer> ().sprite = backp_2;
						bottom_kabar.GetComponent<SpriteRenderer> ().sprite = backp_2;
						left_kabar.GetComponent<SpriteRenderer> ().sprite = backp_2;
						right_kabar.GetComponent<SpriteRenderer> ().sprite = backp_2;
					}
					//枠組みの外周り

					//下側の縁
					if (y - 1 >= 0) {
						// For a frame tile, the top or bottom edge is hidden when the neighbour on
						// that side is also off-board or the grid ends there. When that neighbour
						// is a board cell, the edge stays and its kabar strip is shown.
						if (frame_panel [x, y - 1] == 1) {				
							bottom.SetActive (false);
						} else {						
							bottom_kabar.SetActive (true);
						}
					} else {					
						bottom.SetActive (false);
					}
					//上側の縁
					if (y + 1 <= MAIN_MOVE_MAX_Y) {
						if (frame_panel [x, y + 1] == 1) {						
							top.SetActive (false);
						} else {						
							top_kabar.SetActive (true);
						}
					} else {					
						top.SetActive (false);
					}

					//枠組みパネルの縁の飾りに係る変数
					float TopBottomScale_X = 0;
					// Working values for fitting each edge strip between whichever corners end up
					// active. The values that are read are reset before each side is fitted.
					float LeftRightScale_Y = 0;
					float NomalScale = 1f;
					float Left_Right_Position_X = 0;
					float Left_Right_Position_Y = 0;

					float Top_Bottom_Position_X = 0;
					float Top_Bottom_Position_Y = 0;


					//左側の縁取りを行う
					if (x - 1 >= 0) {
						// If the left neighbour is a board cell, kado2 is placed at the top-left
						// (-0.45, 0.55) when this is the top row or when the cells above and
						// up-left are both off-board. When the cell above is a board cell, kado2
						// is shown at its inset default (-0.35, 0.35). kado1 is handled the same
						// way at the bottom-left.
						if (frame_panel [x - 1, y] == 1) {						
							left.SetActive (false);
						} else {
							if (y == MAIN_MOVE_MAX_Y) {
								kado2.SetActive (true);
								kado2.transform.localPosition = new Vector3 (-0.45f, .55f, 0);
								kado2.transform.rotation = Quaternion.Euler (0, 0, -90f);
							} else if (y < MAIN_MOVE_MAX_Y) {
								if (frame_panel [x, y + 1] == 1) {
									if (frame_panel [x - 1, y + 1] == 1) {				
										kado2.SetActive (true);
										kado2.transform.localPosition = new Vector3 (-0.45f, .55f, 0);
										kado2.transform.rotation = Quaternion.Euler (0, 0, -90f);
									}
								} else {					
									kado2.SetActive (true);
								}
							}
							//角の飾りの位置調整
							if (y == 0) {					
								kado1.SetActive (true);
								kado1.transform.localPosition = new Vector3 (-0.45f, -0.55f, 0);
								kado1.transform.rotation = Quaternion.Euler (0, 0, 180f);
							} else if (y > 0) {					
								if (frame_panel [x, y - 1] == 1) {
									if (frame_panel [x - 1, y - 1] == 1) {						
										kado1.SetActive (true);
										kado1.transform.localPosition = new Vector3 (-0.45f, -0.55f, 0);
										kado1.transform.rotation = Quaternion.Euler (0, 0, 180f);
									}
								} else {						
									kado1.SetActive (true);
								}
							}
						}
					} else {					
						left.SetActive (false);
						// In the leftmost column there is no left edge. A corner at (-0.55, ±0.45)
						// is added wherever the cell above or below is a board cell, which turns
						// the frame around the grid's left boundary.
						if (y < MAIN_MOVE_MAX_Y) {
							if (frame_panel [x, y + 1] == 1) {					
							} else {						
								kado2.SetActive (true);
								kado2.transform.localPosition = new Vector3 (-0.55f, .45f, 0);
								kado2.transform.rotation = Quaternion.Euler (0, 0, 90f);
							}
						}
						if (y > 0) {
							if (frame_panel [x, y - 1] == 1) {					
							} else {						
								kado1.SetActive (true);
								kado1.transform.localPosition = new Vector3 (-0.55f, -0.45f, 0);
								kado1.transform.rotation = Quaternion.Euler (0, 0, 0);
							}
						}
					}
					//右側の縁取りを行う

					if (x + 1 <= MAIN_MOVE_MAX_X) {
						// The right side mirrors the left, with kado3 at the top-right and kado4
						// at the bottom-right.
						if (frame_panel [x + 1, y] == 1) {
							right.SetActive (false);
						} else {
							if (y == MAIN_MOVE_MAX_Y) {
								kado3.SetActive (true);
								kado3.transform.localPosition = new Vector3 (0.45f, .55f, 0);
								kado3.transform.rotation = Quaternion.Euler (0, 0, 0);
							} else if (y < MAIN_MOVE_MAX_Y) {
								if (frame_panel [x, y + 1] == 1) {
									if (frame_panel [x + 1, y + 1] == 1) {					
										kado3.SetActive (true);
										kado3.transform.localPosition = new Vector3 (0.45f, .55f, 0);
										kado3.transform.rotation = Quaternion.Euler (0, 0, 0);
									}
								} else {						

									kado3.transform.localPosition = new Vector3 (0.35f, .35f, 0);
									kado3.transform.rotation = Quaternion.Euler (0, 0, -90f);
									kado3.SetActive (true);
									
									Left_Right_Position_X += 0.25f;
									Left_Right_Position_Y += 0.3f;
								}
							}

							if (y == 0) {						
								kado4.SetActive (true);
								kado4.transform.localPosition = new Vector3 (0.45f, -0.55f, 0);
								kado4.transform.rotation = Quaternion.Euler (0, 0, 90f);
							} else if (y > 0) {						
								if (frame_panel [x, y - 1] == 1) {
									if (frame_panel [x + 1, y - 1] == 1) {					
										kado4.SetActive (true);
										kado4.transform.localPosition = new Vector3 (0.45f, -0.55f, 0);
										kado4.transform.rotation = Quaternion.Euler (0, 0, 90f);
									}
								} else {						
									kado4.SetActive (true);
								}
							}
						}
					} else {					
						right.SetActive (false);
						if (y < MAIN_MOVE_MAX_Y) {
							if (frame_panel [x, y + 1] == 1) {					
							} else {						
								kado3.SetActive (true);
								kado3.transform.localPosition = new Vector3 (0.55f, .45f, 0);
								kado3.transform.rotation = Quaternion.Euler (0, 0, -180f);
							}
						}
						if (y > 0) {
							if (frame_panel [x, y - 1] == 1) {					
							} else {						
								kado4.SetActive (true);
								kado4.transform.localPosition = new Vector3 (0.55f, -0.45f, 0);
								kado4.transform.rotation = Quaternion.Euler (0, 0, -90f);
							}
						}

					}
					// The left strip is resized to run between its active corners, using their y
					// positions. Each corner adds its |y| minus 0.15 to the length, and the centre
					// is their midpoint. Example: kado2 at y 0.55 and kado1 at y -0.55 give length
					// 0.8 centred at 0. kado1 alone at -0.55 gives 1 - 0.05 * 2 = 0.9 centred at y
					// 0.05, and at -0.35 it gives 0.7 centred at 0.15.
					if (left.activeSelf) {
						left_kabar.SetActive (true);
						TopBottomScale_X = 0;
						Top_Bottom_Position_Y = 0;
						NomalScale = 1f;
						Top_Bottom_Position_X = 0;
						Left_Right_Position_Y = 0;
						//角がオンになっているなら角の位置に従って縁の大きさと位置を調整する
						if (kado2.activeSelf) {
							TopBottomScale_X += kado2.transform.localPosition.y - 0.15f;
							Left_Right_Position_Y = kado2.transform.localPosition.y;
						}
						if (kado1.activeSelf) {
							TopBottomScale_X += kado1.transform.localPosition.y * -1 - 0.15f;
							Top_Bottom_Position_X = kado1.transform.localPosition.y * -1;
						}
						if (kado1.activeSelf && kado2.activeSelf) {
							left.transform.localScale = new Vector3 (TopBottomScale_X, 0.2f, 1f);
							left.transform.localPosition = new Vector3 (0f - 0.4f, (Left_Right_Position_Y - Top_Bottom_Position_X) / 2, 0f);
						} else if (kado1.activeSelf) {
							if (Top_Bottom_Position_X > 0.5f) {
								left.transform.localScale = new Vector3 (NomalScale - ((Top_Bottom_Position_X - 0.5f) * 2), 0.2f, 1f);
								left.transform.localPosition = new Vector3 (0f - 0.4f, (Top_Bottom_Position_X - 0.5f), 0f);
							} else {
								left.transform.localScale = new Vector3 (NomalScale - ((0.5f - (Top_Bottom_Position_X)) * 2), 0.2f, 1f);
								left.transform.localPosition = new Vector3 (0f - 0.4f, (0.5f - (Top_Bottom_Position_X)), 0f);
							}
						} else if (kado2.activeSelf) {
							if (Left_Right_Position_Y > 0.5f) {
								left.transform.localScale = new Vector3 (NomalScale - ((Left_Right_Position_Y - 0.5f) * 2), 0.2f, 1f);
								left.transform.localPosition = new Vector3 (0f - 0.4f, (0.5f - (Left_Right_Position_Y)), 0f);
							} else {
								left.transform.localScale = new Vector3 (NomalScale - ((0.5f - (Left_Right_Position_Y)) * 2), 0.2f, 1f);
								left.transform.localPosition = new Vector3 (0f - 0.4f, ((Left_Right_Position_Y) - 0.5f), 0f);
							}
						} else if (!kado1.activeSelf && !kado2.activeSelf) {
							left.transform.localScale = new Vector3 (1f, 0.2f, 1f);
							left.transform.localPosition = new Vector3 (0f - 0.4f, 0f, 0f);
						}
					}
					// The right strip is fitted the same way, with kado3 at its upper end and
					// kado4 at its lower end.
					if (right.activeSelf) {
						right_kabar.SetActive (true);
						TopBottomScale_X = 0;
						Top_Bottom_Position_Y = 0;
						NomalScale = 1f;
						Top_Bottom_Position_X = 0;
						Left_Right_Position_Y = 0;

						//角がオンになっているなら角の位置に従って縁の大きさと位置を調整する
						if (kado3.activeSelf) {
							TopBottomScale_X += kado3.transform.localPosition.y - 0.15f;
							Left_Right_Position_Y = kado3.transform.localPosition.y;
						}
						if (kado4.activeSelf) {
							TopBottomScale_X += kado4.transform.localPosition.y * -1 - 0.15f;
							Top_Bottom_Position_X = kado4.transform.localPosition.y * -1;
						}
						if (kado4.activeSelf && kado3.activeSelf) {
							right.transform.localScale = new Vector3 (TopBottomScale_X, 0.2f, 1f);
							right.transform.localPosition = new Vector3 (0.4f, (Left_Right_Position_Y - Top_Bottom_Position_X) / 2, 0f);
						} else if (kado4.activeSelf) {
							if (Top_Bottom_Position_X > 0.5f) {
								right.transform.localScale = new Vector3 (NomalScale - ((Top_Bottom_Position_X - 0.5f) * 2), 0.2f, 1f);
								right.transform.localPosition = new Vector3 (0.4f, (Top_Bottom_Position_X - 0.5f), 0f);
							} else {
								right.transform.localScale = new Vector3 (NomalScale - ((0.5f - (Top_Bottom_Position_X)) * 2), 0.2f, 1f);
								right.transform.localPosition = new Vector3 (0.4f, (0.5f - (Top_Bottom_Position_X)), 0f);
							}
						} else if (kado3.activeSelf) {
							if (Left_Right_Position_Y > 0.5f) {
								right.transform.localScale = new Vector3 (NomalScale - ((Left_Right_Position_Y - 0.5f) * 2), 0.2f, 1f);
								right.transform.localPosition = new Vector3 (0.4f, (0.5f - (Left_Right_Position_Y)), 0f);
							} else {
								right.transform.localScale = new Vector3 (NomalScale - ((0.5f - (Left_Right_Position_Y)) * 2), 0.2f, 1f);
								right.transform.localPosition = new Vector3 (0.4f, ((Left_Right_Position_Y) - 0.5f), 0f);
							}
						} else if (!kado4.activeSelf && !kado3.activeSelf) {
							right.transform.localScale = new Vector3 (1f, 0.2f, 1f);
							right.transform.localPosition = new Vector3 (0.4f, 0f, 0f);
						}
					}
					// The top strip uses the x positions of kado2 (left) and kado3 (right). For
					// example, kado3 alone at x 0.35 gives length 1 - (0.5 - 0.35) * 2 = 0.7 at x
					// = -0.15.
					if (top.activeSelf) {
						
						TopBottomScale_X = 0;
							NomalScale = 1f;
							Top_Bottom_Position_X = 0;
						Left_Right_Position_Y = 0;
						//角がオンになっているなら角の位置に従って縁の大きさと位置を調整する

						if (kado3.activeSelf) {
							TopBottomScale_X += kado3.transform.localPosition.x - 0.15f;
							Left_Right_Position_Y = kado3.transform.localPosition.x;
						}
						if (kado2.activeSelf) {
							TopBottomScale_X += kado2.transform.localPosition.x * -1 - 0.15f;
							Top_Bottom_Position_X = kado2.transform.localPosition.x * -1;
						}
						if (kado3.activeSelf && kado2.activeSelf) {
							top.transform.localScale = new Vector3 (TopBottomScale_X, 0.2f, 1f);
							top.transform.localPosition = new Vector3 ((Left_Right_Position_Y - Top_Bottom_Position_X) / 2, 0.4f, 0f);
						} else if (kado2.activeSelf) {
							if (Top_Bottom_Position_X > 0.5f) {
								top.transform.localScale = new Vector3 (NomalScale - ((Top_Bottom_Position_X - 0.5f) * 2), 0.2f, 1f);
								top.transform.localPosition = new Vector3 ((Top_Bottom_Position_X - 0.5f), 0.4f, 0f);
							} else {
								top.transform.localScale = new Vector3 (NomalScale - ((0.5f - (Top_Bottom_Position_X)) * 2), 0.2f, 1f);
								top.transform.localPosition = new Vector3 (0.5f - (Top_Bottom_Position_X), 0.4f, 0f);
							}
						} else if (kado3.activeSelf) {
							if (Left_Right_Position_Y > 0.5f) {
								top.transform.localScale = new Vector3 (NomalScale - ((Left_Right_Position_Y - 0.5f) * 2), 0.2f, 1f);
								top.transform.localPosition = new Vector3 (0.5f - (Left_Right_Position_Y), 0.4f, 0f);
							} else {
								top.transform.localScale = new Vector3 (NomalScale - ((0.5f - (Left_Right_Position_Y)) * 2), 0.2f, 1f);
								top.transform.localPosition = new Vector3 ((Left_Right_Position_Y) - 0.5f, 0.4f, 0f);
							}
						} else if (!kado3.activeSelf && !kado2.activeSelf) {
							top.transform.localScale = new Vector3 (1f, 0.2f, 1f);
							top.transform.localPosition = new Vector3 (0f, 0.4f, 0f);
						}
					}
					// The bottom strip does the same with kado1 at the left end and kado4 at the
					// right end.
					if (bottom.activeSelf) {
						
						TopBottomScale_X = 0;
							NomalScale = 1f;
							Top_Bottom_Position_X = 0;
						Left_Right_Position_Y = 0;
						//角がオンになっているなら角の位置に従って縁の大きさと位置を調整する

						if (kado4.activeSelf) {
							TopBottomScale_X += kado4.transform.localPosition.x - 0.15f;
							Left_Right_Position_Y = kado4.transform.localPosition.x;
						}
						if (kado1.activeSelf) {
							TopBottomScale_X += kado1.transform.localPosition.x * -1 - 0.15f;
							Top_Bottom_Position_X = kado1.transform.localPosition.x * -1;
						}
						if (kado4.activeSelf && kado1.activeSelf) {
							bottom.transform.localScale = new Vector3 (TopBottomScale_X, 0.2f, 1f);
							bottom.transform.localPosition = new Vector3 ((Left_Right_Position_Y - Top_Bottom_Position_X) / 2, 0 - 0.4f, 0f);
						} else if (kado1.activeSelf) {
							if (Top_Bottom_Position_X > 0.5f) {
								bottom.transform.localScale = new Vector3 (NomalScale - ((Top_Bottom_Position_X - 0.5f) * 2), 0.2f, 1f);
								bottom.transform.localPosition = new Vector3 ((Top_Bottom_Position_X - 0.5f), 0f - 0.4f, 0f);
							} else {
								bottom.transform.localScale = new Vector3 (NomalScale - ((0.5f - (Top_Bottom_Position_X)) * 2), 0.2f, 1f);
								bottom.transform.localPosition = new Vector3 (0.5f - (Top_Bottom_Position_X), 0f - 0.4f, 0f);
							}
						} else if (kado4.activeSelf) {
							if (Left_Right_Position_Y > 0.5f) {
								bottom.transform.localScale = new Vector3 (NomalScale - ((Left_Right_Position_Y - 0.5f) * 2), 0.2f, 1f);
								bottom.transform.localPosition = new Vector3 (0.5f - (Left_Right_Position_Y), 0f - 0.4f, 0f);
							} else {
								bottom.transform.localScale = new Vector3 (NomalScale - ((0.5f - (Left_Right_Position_Y)) * 2), 0.2f, 1f);
								bottom.transform.localPosition = new Vector3 ((Left_Right_Position_Y) - 0.5f, 0f - 0.4f, 0f);
							}
						} else if (!kado1.activeSelf && !kado4.activeSelf) {
							bottom.transform.localScale = new Vector3 (1f, 0.2f, 1f);
							bottom.transform.localPosition = new Vector3 (0f, 0f - 0.4f, 0f);
						}
					}
				}
					

			}
		}
		//フィールド上に配置された全ての背景パネルの縁に影を付ける処理
		for (int x = 0; x < MAX_X; x++) {
			for (int y = 0; y < MAX_Y; y++) {
				//ポータル系、背景に紐づくように表示するアイテム系一緒くたに表示判断
				GameObject warp = _bpanel_obj[panelToDrawable [x, y]].transform.Find ("warp").gameObject;
				// A portal entrance shows the warp object in place; an exit shows it raised by
				// 0.5.
				if (warp_block [x, y] == 1) {
					warp.SetActive (true);
				}
				if (warp_block [x, y] == 2) {
					warp.SetActive (true);
					warp.transform.localPosition = new Vector3 (0f, 0.5f, 0);
				}
				//飛ばすアイテムのポケット情報を読み込んで該当するパネルを表示する処理

				//アイテムを飛ばす大元のオブジェクトを初期化
				GameObject item_pouch = _bpanel_obj[bpanel_count[x,y]].transform.Find ("item_pouch").gameObject;

				//初期設定で非表示にしてあるのでオンにする
				if (stage_item_shoot [x,y] == 1) {
					// item_pouch is shown only on cells marked by the pocket table or by the
					// fallback above.
					item_pouch.SetActive (true);
				}


				//枠組みの影の処理
				GameObject top = _bpanel [bpanel_count [x, y]].transform.Find ("top").gameObject;
				GameObject bottom = _bpanel [bpanel_count [x, y]].transform.Find ("bottom").gameObject;
				GameObject right = _bpanel [bpanel_count [x, y]].transform.Find ("right").gameObject;
				GameObject left = _bpanel [bpanel_count [x, y]].transform.Find ("left").gameObject;
				GameObject kado1 = _bpanel [bpanel_count [x, y]].transform.Find ("kado1").gameObject;
				GameObject kado2 = _bpanel [bpanel_count [x, y]].transform.Find ("kado2").gameObject;
				GameObject kado3 = _bpanel [bpanel_count [x, y]].transform.Find ("kado3").gameObject;
				GameObject kado4 = _bpanel [bpanel_count [x, y]].transform.Find ("kado4").gameObject;
				//盤面にパネルを配置していることが条件


				if (frame_panel [x, y] != 1) {
					//隣の枠組みの角とつながる場合は縁を短くする
					//左
					if (left.activeSelf) {
						// For board cells, each visible edge strip is shortened where a corner
						// piece touches it. Touching at both ends gives length 0.8 centred at
						// ±0.6; touching at one end gives 0.9, moved 0.05 away from that end. On
						// the left strip, the lower end is touched by this tile's kado1, the left
						// neighbour's kado4 or the lower frame neighbour's kado2. The upper end is
						// touched by kado2, the left neighbour's kado3 or the upper frame
						// neighbour's kado1.
						bool top_retu = kado1.activeSelf;
						bool bottom_retu = kado2.activeSelf;
						if (x - 1 >= 0) {
							
							GameObject kado4R = _bpanel [bpanel_count [x - 1, y]].transform.Find ("kado4").gameObject;
							GameObject kado3R = _bpanel [bpanel_count [x - 1, y]].transform.Find ("kado3").gameObject;
							if (kado4R.activeSelf) {							
								top_retu = true;
							}
							if (kado3R.activeSelf) {							
								bottom_retu = true;
							}
						}
						if (y - 1 >= 0&&frame_panel [x, y - 1] == 1) {						
							GameObject kado4Y = _bpanel [bpanel_count [x, y - 1]].transform.Find ("kado2").gameObject;
							if (kado4Y.activeSelf) {							
								top_retu = true;
							}
						}
						if (y + 1 <= MAIN_MOVE_MAX_Y && frame_panel [x, y + 1] == 1) {						
							GameObject kado4Y = _bpanel [bpanel_count [x, y + 1]].transform.Find ("kado1").gameObject;
							if (kado4Y.activeSelf) {							
								bottom_retu = true;
							}
						}

						if (top_retu == true && bottom_retu == true) {						
							left.transform.localPosition = new Vector3 (-0.6f, 0, 0);
							left.transform.localScale = new Vector3 (0.8f, 0.2f, 1f);
						} else if (top_retu == true) {						
							left.transform.localPosition = new Vector3 (-0.6f, 0f + 0.05f, 0);
							left.transform.localScale = new Vector3 (0.9f, 0.2f, 1f);
						} else if (bottom_retu == true) {						
							left.transform.localPosition = new Vector3 (-0.6f, 0f - 0.05f, 0);
							left.transform.localScale = new Vector3 (0.9f, 0.2f, 1f);
						}

					}
					//下
					if (bottom.activeSelf) {
						// For the bottom strip, the left end is touched by this tile's kado1 or
						// the left frame neighbour's kado4. The right end is touched by this
						// tile's kado4 or the right frame neighbour's kado1.
						bool Left = kado1.activeSelf;
						bool Right = kado4.activeSelf;
						if (x - 1 >= 0 && frame_panel [x - 1, y] == 1) {						
							GameObject kado4X = _bpanel [bpanel_count [x - 1, y]].transform.Find ("kado4").gameObject;
							GameObject kado3X = _bpanel [bpanel_count [x - 1, y]].transform.Find ("kado3").gameObject;
							if (kado4X.activeSelf) {							
								Left = true;
							}
							if (kado3X.activeSelf) {							
							}
						}
						if (x + 1 <= MAIN_MOVE_MAX_X && frame_panel [x + 1, y] == 1) {						
							GameObject kado4X = _bpanel [bpanel_count [x + 1, y]].transform.Find ("kado1").gameObject;
							GameObject kado3X = _bpanel [bpanel_count [x + 1, y]].transform.Find ("kado2").gameObject;
							if (kado4X.activeSelf) {							
								Right = true;
							}
							if (kado3X.activeSelf) {							
							}
						}
						if (Left == true && Right == true) {						
							bottom.transform.localPosition = new Vector3 (0, -0.6f, 0);
							bottom.transform.localScale = new Vector3 (0.8f, 0.2f, 1f);
						} else if (Left == true) {						
							bottom.transform.localPosition = new Vector3 (0 + 0.05f, -0.6f, 0);
							bottom.transform.localScale = new Vector3 (0.9f, 0.2f, 1f);
						} else if (Right == true) {						
							bottom.transform.localPosition = new Vector3 (0 - 0.05f, -0.6f, 0);
							bottom.transform.localScale = new Vector3 (0.9f, 0.2f, 1f);
						}
					}
					//右
					if (right.activeSelf) {
						// For the right strip, Top (shift upward) is set by this tile's kado4 or
						// the lower frame neighbour's kado3. Right (shift downward) is set by
						// kado3 or the upper frame neighbour's kado4.
						bool Right = kado3.activeSelf;
						bool Top = kado4.activeSelf;
						if (y - 1 >= 0 && frame_panel [x, y - 1] == 1) {						
							GameObject kado3Y = _bpanel [bpanel_count [x, y - 1]].transform.Find ("kado3").gameObject;
							if (kado3Y.activeSelf) {							
								Top = true;
							}
						}
						if (y + 1 <= MAIN_MOVE_MAX_Y && frame_panel [x, y + 1] == 1) {						
							GameObject kado4Y = _bpanel [bpanel_count [x, y + 1]].transform.Find ("kado4").gameObject;
							if (kado4Y.activeSelf) {							
								Right = true;
							}
						}



						if (Right == true && Top == true) {						
							right.transform.localPosition = new Vector3 (0.6f, 0, 0);
							right.transform.localScale = new Vector3 (0.8f, 0.2f, 1f);
						} else if (Right == true) {						
							right.transform.localPosition = new Vector3 (0.6f, 0f - 0.05f, 0);
							right.transform.localScale = new Vector3 (0.9f, 0.2f, 1f);
						} else if (Top == true) {						
							right.transform.localPosition = new Vector3 (0.6f, 0f + 0.05f, 0);
							right.transform.localScale = new Vector3 (0.9f, 0.2f, 1f);
						}
					}
					//上
					if (top.activeSelf) {

						// For the top strip, Right (shift rightward) is set by this tile's kado2
						// or the left frame neighbour's kado3. Left (shift leftward) is set by
						// kado3 or the right frame neighbour's kado2.
						bool Right = kado2.activeSelf;
						bool Left = kado3.activeSelf;
						if (x - 1 >= 0 && frame_panel [x - 1, y] == 1) {						
							GameObject kado3X = _bpanel [bpanel_count [x - 1, y]].transform.Find ("kado3").gameObject;
							GameObject kado2X = _bpanel [bpanel_count [x - 1, y]].transform.Find ("kado2").gameObject;
							if (kado3X.activeSelf) {							
								Right = true;
							}
							if (kado2X.activeSelf) {							
							}
						}
						if (x + 1 <= MAIN_MOVE_MAX_X && frame_panel [x + 1, y] == 1) {						
							GameObject kado3X = _bpanel [bpanel_count [x + 1, y]].transform.Find ("kado3").gameObject;
							GameObject kado2X = _bpanel [bpanel_count [x + 1, y]].transform.Find ("kado2").gameObject;
							if (kado3X.activeSelf) {							
							}
							if (kado2X.activeSelf) {
								
								Left = true;
							}
						}
						if (Left == true && Right == true) {						
							top.transform.localPosition = new Vector3 (0, 0.6f, 0);
							top.transform.localScale = new Vector3 (0.8f, 0.2f, 1f);
						} else if (Left == true) {						
							top.transform.localPosition = new Vector3 (0 - 0.05f, 0.6f, 0);
							top.transform.localScale = new Vector3 (0.9f, 0.2f, 1f);
						} else if (Right == true) {						
							top.transform.localPosition = new Vector3 (0 + 0.05f, 0.6f, 0);
							top.transform.localScale = new Vector3 (0.9f, 0.2f, 1f);
						}
					}



					//枠組みタイルの場合は隣のパネルの角に合わせて縁を短くする
				} else {

					GameObject top_kabar = _bpanel [bpanel_count [x, y]].transform.Find ("top_kabar").gameObject;
					GameObject bottom_kabar = _bpanel [bpanel_count [x, y]].transform.Find ("bottom_kabar").gameObject;
					// This applies to frame tiles not on the grid's outer ring. For each side
					// neighbour that is also a frame tile and whose diagonal board neighbour has a
					// touching corner, the top strip loses 0.1 of length while it is above 0.6 and
					// slides 0.05 away from that side. top_kabar is hidden when kado2 is off.
					if (top.activeSelf && x - 1 >= 0 && x + 1 <= MAIN_MOVE_MAX_X && y - 1 >= 0 && y + 1 <= MAIN_MOVE_MAX_Y) {						
						
						GameObject ChackX2 = _bpanel [bpanel_count [x - 1, y + 1]].transform.Find ("kado4").gameObject;
						if (frame_panel [x - 1, y] == 1) {						
							if (ChackX2.activeSelf) {							
								if (kado2.activeSelf == false) {								
									top_kabar.SetActive (false);
								}
								if (top.transform.localScale.x > 0.6f) {								
									top.transform.localScale -= new Vector3 (0.1f, 0, 0);
									if (top.transform.localScale.x % 2 == 0) {									
										top.transform.localPosition = new Vector3 (0, 0.4f, 0);
									} else {									
										top.transform.localPosition += new Vector3 (0.05f, 0, 0);
									}
								}
							}
						}

						GameObject ChackX1 = _bpanel [bpanel_count [x + 1, y + 1]].transform.Find ("kado1").gameObject;
						if (frame_panel [x + 1, y] == 1) {						
							if (ChackX1.activeSelf) {							
								if (kado2.activeSelf == false) {								
									top_kabar.SetActive (false);
								}
								if (top.transform.localScale.x > 0.6f) {								
									top.transform.localScale -= new Vector3 (0.1f, 0, 0);
									if (top.transform.localScale.x % 2 == 0) {									
										top.transform.localPosition = new Vector3 (0, 0.4f, 0);
									} else {									
										top.transform.localPosition -= new Vector3 (0.05f, 0, 0);
									}
								}
							}
						}
					}
					// The bottom strip follows the same rule using the lower-left cell's kado3 and
					// the lower-right cell's kado2. bottom_kabar is hidden when kado1 is off.
					if (bottom.activeSelf && x - 1 >= 0 && x + 1 <= MAIN_MOVE_MAX_X && y - 1 >= 0 && y + 1 <= MAIN_MOVE_MAX_Y) {						
						GameObject ChackX2 = _bpanel [bpanel_count [x - 1, y - 1]].transform.Find ("kado3").gameObject;
						if (frame_panel [x - 1, y] == 1) {						
							if (ChackX2.activeSelf) {							
								if (kado1.activeSelf == false) {								
									bottom_kabar.SetActive (false);
								}
								if (bottom.transform.localScale.x > 0.6f) {								
									bottom.transform.localScale -= new Vector3 (0.1f, 0, 0);
									if (bottom.transform.localScale.x % 2 == 0) {									
									} else {									
										bottom.transform.localPosition += new Vector3 (0.05f, 0, 0);
									}
								}
							}
						}
						GameObject ChackX1 = _bpanel [bpanel_count [x + 1, y - 1]].transform.Find ("kado2").gameObject;
						if (frame_panel [x + 1, y] == 1) {						
							if (ChackX1.activeSelf) {							
								if (kado1.activeSelf == false) {								
									bottom_kabar.SetActive (false);
								}
								if (bottom.transform.localScale.x > 0.6f) {								
									bottom.transform.localScale -= new Vector3 (0.1f, 0, 0);
									if (bottom.transform.localScale.x % 2 == 0) {									
									} else {									
										bottom.transform.localPosition -= new Vector3 (0.05f, 0, 0);
									}
								}
							}
						}
					}
				}
			}
		}


		set_steps = 1;
		//同じ色がつながっている数を保存する変数
		int count_check_data_h = 0;
		// Colour pass. It shows covered colours, turns code-17 cells into holes and reworks random
		// colours that form runs. Rows are read with the same flip as before.
		for (int y = 0; y < MAX_Y; y++) {
			string[] stage_panel_select_each = stage_panel_select_set [MAIN_MOVE_MAX_Y-y].Split (',');
			for (int x = 0; x < MAX_X; x++) {
				//色付きの障害物の場合は障害物の色を表示
				if (obstacle_color [x, y] > 0) {

					// A cell with obstacle_color shows that colour's sprite (1 to 5, 12 or
					// treasure 61 to 63) on its Image child, not a plain colour.
					if (obstacle_color [x, y] == 1) {
						GameObject obstacleColorImg = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
						obstacleColorImg.GetComponent<SpriteRenderer> ().sprite = sp_image1;
					}
					if (obstacle_color [x, y] == 2) {
						GameObject obstacleColorImg = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
						obstacleColorImg.GetComponent<SpriteRenderer> ().sprite = sp_image2;
					}
					if (obstacle_color [x, y] == 3) {
						GameObject obstacleColorImg = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
						obstacleColorImg.GetComponent<SpriteRenderer> ().sprite = sp_image3;
					}
					if (obstacle_color [x, y] == 4) {
						GameObject obstacleColorImg = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
						obstacleColorImg.GetComponent<SpriteRenderer> ().sprite = sp_image4;
					}
					if (obstacle_color [x, y] == 5) {
						GameObject obstacleColorImg = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
						obstacleColorImg.GetComponent<SpriteRenderer> ().sprite = sp_image5;
					}
					if (obstacle_color [x, y] == 12) {
						GameObject obstacleColorImg = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
						obstacleColorImg.GetComponent<SpriteRenderer> ().sprite = sp_image12;
					}
					if (obstacle_color [x, y] == 61) {
						GameObject obstacleColorImg = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
						obstacleColorImg.GetComponent<SpriteRenderer> ().sprite = takara_image1;
					}
					if (obstacle_color [x, y] == 62) {
						GameObject obstacleColorImg = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
						obstacleColorImg.GetComponent<SpriteRenderer> ().sprite = takara_image2;
					}
					if (obstacle_color [x, y] == 63) {
						GameObject obstacleColorImg = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
						obstacleColorImg.GetComponent<SpriteRenderer> ().sprite = takara_image3;
					}
				}
				//配色マスの動作
				else if (panelToColor [x, y] > 0) {

					//配置情報の処理
					int panel_stage_check = 0;
					if (stage_panel_select_each [x] != string.Empty) {
						panel_stage_check = int.Parse (stage_panel_select_each [x]);
					}
					//配置情報が17だったらマスを消す
					if (panel_stage_check == 17) {

						// Code 17 makes a hole. Such cells kept a random colour from the reset
						// loop, which is how they reach this branch. The colour and tile are
						// removed, the tile index is appended to back_delpanel at back_delcount,
						// and panelToDrawable becomes 0.
						panelToColor [x, y] = 0;
						_instance [panelToDrawable [x, y]].SetActive (false);

						//消したマスの情報を保存する
						back_delpanel [back_delcount] = panelToDrawable [x, y];
						back_delcount++;
						panelToDrawable [x, y] = 0;

					} else {
						//同じ色がつながっている数を調べる
						count_check_data_h = count_check (x, y);
						// A run of 3 or more from count_check, or any non-zero result from
						// square_count_check, triggers a recolour. Only cells whose colour was not
						// fixed by the stage (setpanel false) are changed, so stage colours 1 to
						// 5, item panels and treasure keep theirs.
						int count_check_data_sq = square_count_check (x, y, 0);

						//色が指定されていないマスの場合
						if (setpanel [x, y] != true) {

							//もし対象のマスから3コマ以上配色がつながっていたら、つながらない色に変更する
							if (count_check_data_h >= 3 || count_check_data_sq>0) {
								// The recolour tries colours 1 to COLOR_SET-1 in order and takes
								// the first whose count_color_check is below 3; setting i to
								// COLOR_SET ends the loop. If no colour qualifies, the random
								// colour stays. Example: with counts 3 and 1 for colours 1 and 2,
								// the cell becomes colour 2.
								for (int i = 1; i < COLOR_SET; i++) {
									int count_color_check_data = count_color_check (x, y, i);
									square_count_check (x, y, 0);
									if (count_color_check_data < 3) {
										panelToColor [x, y] = i;
										i = COLOR_SET;
									}
								}
							}
						}
					}

				}



				// Sprites follow the final colour code: 1 to 5 are plain colours, 0 on a cell
				// without an obstacle shows not_image, 11 is the item panel and 61 to 63 are
				// treasure. Unique panel kinds 1 to 5 and 7 are checked last, so their sprites
				// replace any set before.
				if (panelToColor [x, y] == 1) {
					GameObject setPanelWidthColor = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
					setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = sp_image1;
				}
				if (panelToColor [x, y] == 2) {
					GameObject setPanelWidthColor = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
					setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = sp_image2;

				}
				if (panelToColor [x, y] == 3) {
					GameObject setPanelWidthColor = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
					setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = sp_image3;

				}
				if (panelToColor [x, y] == 4) {
					GameObject setPanelWidthColor = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
					setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = sp_image4;

				}
				if (panelToColor [x, y] == 5) {
					GameObject setPanelWidthColor = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
					setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = sp_image5;

				}
				if (panelToColor [x, y] == 0 && obstacle_panel [x, y] == 0 && obstacle_panel [x, y] != 10) {
					GameObject setPanelWidthColor = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
					setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = not_image;
				}
					
				/*装飾情報が存在するパネル*/

				if (panelToColor [x, y] == 11) {
					GameObject setPanelWidthColor = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
					setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = sp_image11;

				}
				if (panelToColor [x, y] == 61) {
					GameObject setPanelWidthColor = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
					setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = takara_image1;
				}
				if (panelToColor [x, y] == 62) {
					GameObject setPanelWidthColor = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
					setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = takara_image2;
				}
				if (panelToColor [x, y] == 63) {
					GameObject setPanelWidthColor = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
					setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = takara_image3;

				}
				if (unique_panel [panelToDrawable [x, y]] == 1) {
					GameObject setPanelWidthColor = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
					setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = b_image4;
				}
				if (unique_panel [panelToDrawable [x, y]] == 2) {
					GameObject setPanelWidthColor = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
					setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = b_image1;
				}
				if (unique_panel [panelToDrawable [x, y]] == 3) {
					GameObject setPanelWidthColor = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
					setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = b_image2;
				}
				if (unique_panel [panelToDrawable [x, y]] == 5) {
					GameObject setPanelWidthColor = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
					setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = b_image3;
				}
				if (unique_panel [panelToDrawable [x, y]] == 4) {
					GameObject setPanelWidthColor = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
					setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = b_image7;
				}
				if (unique_panel [panelToDrawable [x, y]] == 7) {
					GameObject setPanelWidthColor = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
					setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = b_image6;
				}

				set_steps++;
			}
		}
		// Cells recoloured by the adjustment step below are marked here, so the second repair pass
		// leaves them alone.
		int[,] stage_panel_Rock = new int[MAX_X,MAX_Y];

		// For stage numbers above 10, panel_shafl_check runs on plain colour cells until
		// shafl_check_nums is non-empty. Setting x to MAX_X together with break leaves both loops
		// at the first result.
		if(select_stage_num > 10){
			shafl_check_nums = string.Empty;
			shafl_panel_count = 0;
			for (int x = 0; x < MAX_X; x++) {
				for (int y = 0; y < MAX_Y; y++) {
					if (panelToColor [x, y] > 0 && obstacle_panel [x, y] == 0 && panelToDrawable [x, y] > 0) {
						panel_shafl_check (x, y);
					}
					if (shafl_check_nums != string.Empty) {
						x = MAX_X;
						break;
					}
				}
			}
		}

		// control_panel_reset(2) and control_check run on the hidden board, and control_number is
		// read right after them.
		control_panel_reset (2);
		control_check ();

		//ランダムで配色を付与

		//何色にするかを取得
		int change_color_Num = UnityEngine.Random.Range (1, COLOR_SET);

		// When control_number is 0, the entries at indices 0 to 2 of shafl_check_nums ("x,y" parts
		// separated by '@', empty parts skipped) all get change_color_Num and are locked.
		// change_color_Num is one random colour from 1 to COLOR_SET-1, drawn once.
		if (control_number == 0) {

			//入れ替えパネルの入れ替え位置情報を変数に分解して、初めの３個の情報だけ使う
			if (shafl_check_nums != string.Empty) {
				string[] change_count_set = shafl_check_nums.Split ('@');

				for (int i = 0; i < change_count_set.Length; i++) {
					if (change_count_set [i] != string.Empty) {
						if (i < 3) {
							string[] change = change_count_set [i].Split (',');
							//置き換えた色の位置取得
							int change_x = int.Parse (change [0]);
							int change_y = int.Parse (change [1]);
							//置き換える位置に色を設定して固定する
							panelToColor [change_x, change_y] = change_color_Num;
							stage_panel_Rock [change_x, change_y] = 1;

							//置き換え情報を読み込んで色を入れ替えて見た目を違うパネルに変更する
							if (panelToColor [change_x, change_y] == 1) {
								GameObject setPanelWidthColor = _instance [panelToDrawable [change_x, change_y]].transform.Find ("Image").gameObject;
								setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = sp_image1;
							}
							if (panelToColor [change_x, change_y] == 2) {
								GameObject setPanelWidthColor = _instance [panelToDrawable [change_x, change_y]].transform.Find ("Image").gameObject;
								setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = sp_image2;

							}
							if (panelToColor [change_x, change_y] == 3) {
								GameObject setPanelWidthColor = _instance [panelToDrawable [change_x, change_y]].transform.Find ("Image").gameObject;
								setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = sp_image3;

							}
							if (panelToColor [change_x, change_y] == 4) {
								GameObject setPanelWidthColor = _instance [panelToDrawable [change_x, change_y]].transform.Find ("Image").gameObject;
								setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = sp_image4;

							}
							if (panelToColor [change_x, change_y] == 5) {
								GameObject setPanelWidthColor = _instance [panelToDrawable [change_x, change_y]].transform.Find ("Image").gameObject;
								setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = sp_image5;

							}


						}

					}

				}
			}

			set_steps = 1;

			// A second repair and redraw pass over all cells, like the first. It also clears the
			// combo arrays for every cell.
			for (int y = 0; y < MAX_Y; y++) {

				string[] stage_backObsta_select_each = stage_panel_select_set [MAIN_MOVE_MAX_Y-y].Split (',');

				for (int x = 0; x < MAX_X; x++) {

					if (obstacle_color [x, y] > 0) {
						if (obstacle_color [x, y] == 1) {
							GameObject obstacleColorImg = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
							obstacleColorImg.GetComponent<SpriteRenderer> ().sprite = sp_image1;
						}
						if (obstacle_color [x, y] == 2) {
							GameObject obstacleColorImg = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
							obstacleColorImg.GetComponent<SpriteRenderer> ().sprite = sp_image2;
						}
						if (obstacle_color [x, y] == 3) {
							GameObject obstacleColorImg = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
							obstacleColorImg.GetComponent<SpriteRenderer> ().sprite = sp_image3;
						}
						if (obstacle_color [x, y] == 4) {
							GameObject obstacleColorImg = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
							obstacleColorImg.GetComponent<SpriteRenderer> ().sprite = sp_image4;
						}
						if (obstacle_color [x, y] == 5) {
							GameObject obstacleColorImg = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
							obstacleColorImg.GetComponent<SpriteRenderer> ().sprite = sp_image5;
						}
						if (obstacle_color [x, y] == 12) {
							GameObject obstacleColorImg = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
							obstacleColorImg.GetComponent<SpriteRenderer> ().sprite = sp_image12;
						}
						if (obstacle_color [x, y] == 61) {
							GameObject obstacleColorImg = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
							obstacleColorImg.GetComponent<SpriteRenderer> ().sprite = takara_image1;
						}
						if (obstacle_color [x, y] == 62) {
							GameObject obstacleColorImg = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
							obstacleColorImg.GetComponent<SpriteRenderer> ().sprite = takara_image2;
						}
						if (obstacle_color [x, y] == 63) {
							GameObject obstacleColorImg = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
							obstacleColorImg.GetComponent<SpriteRenderer> ().sprite = takara_image3;
						}
					} else if (panelToColor [x, y] > 0 && panelToDrawable [x, y] > 0) {
						int panel_stage_check = 0;
						if (stage_backObsta_select_each [x] != string.Empty) {
							panel_stage_check = int.Parse (stage_backObsta_select_each [x]);
						}
						//もし穴マスなら終了
						if (panel_stage_check == 17) {

							panelToColor [x, y] = 0;
							_instance [panelToDrawable [x, y]].SetActive (false);
							back_delpanel [back_delcount] = panelToDrawable [x, y];
							back_delcount++;
							panelToDrawable [x, y] = 0;

						} else {
							//ランダムで変更した個所は配色し直さない
							if (stage_panel_Rock [x, y] != 1) {
								//同じ色がつながっている数を調べる
								count_check_data_h = count_check (x, y);

								int count_check_data_sq = square_count_check (x, y, 0);

								if (setpanel [x, y] != true) {

									//もし対象のマスから3コマ以上配色がつながっていたら、つながらない色に変更する
									if (count_check_data_h >= 3 || count_check_data_sq>0) {
										for (int i = 1; i < COLOR_SET; i++) {
											int count_color_check_data = count_color_check (x, y, i);
											square_count_check (x, y, 0);
											if (count_color_check_data < 3) {
												panelToColor [x, y] = i;
												i = COLOR_SET;
											}
										}
									}
								}
							}
						}
					}

					//コンボ情報の初期化
					combocheck_data [x, y] = 0;
					combochain_data [x, y] = 0;

					if (panelToColor [x, y] == 1) {
						GameObject setPanelWidthColor = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
						setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = sp_image1;
					}
					if (panelToColor [x, y] == 2) {
						GameObject setPanelWidthColor = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
						setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = sp_image2;

					}
					if (panelToColor [x, y] == 3) {
						GameObject setPanelWidthColor = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
						setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = sp_image3;

					}
					if (panelToColor [x, y] == 4) {
						GameObject setPanelWidthColor = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
						setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = sp_image4;

					}
					if (panelToColor [x, y] == 5) {
						GameObject setPanelWidthColor = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
						setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = sp_image5;

					}

					// This pass also draws colour code 6 with sp_image6, which the first pass does
					// not.
					if (panelToColor [x, y] == 6) {
						GameObject setPanelWidthColor = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
						setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = sp_image6;

					}
					if (panelToColor [x, y] == 0 && obstacle_panel [x, y] == 0 && obstacle_panel [x, y] != 10) {
						GameObject setPanelWidthColor = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
						setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = not_image;
						
					}

					/*装飾情報が存在するパネル*/

					if (panelToColor [x, y] == 11) {
						GameObject setPanelWidthColor = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
						setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = sp_image11;

					}
					if (panelToColor [x, y] == 61) {
						GameObject setPanelWidthColor = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
						setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = takara_image1;

					}
					if (panelToColor [x, y] == 62) {
						GameObject setPanelWidthColor = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
						setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = takara_image2;

					}
					if (panelToColor [x, y] == 63) {
						GameObject setPanelWidthColor = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
						setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = takara_image3;

					}
					if (unique_panel [panelToDrawable [x, y]] == 1) {
						GameObject setPanelWidthColor = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
						setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = b_image4;
					}
					if (unique_panel [panelToDrawable [x, y]] == 2) {
						GameObject setPanelWidthColor = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
						setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = b_image1;
					}
					if (unique_panel [panelToDrawable [x, y]] == 3) {
						GameObject setPanelWidthColor = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
						setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = b_image2;
					}
					if (unique_panel [panelToDrawable [x, y]] == 5) {
						GameObject setPanelWidthColor = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
						setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = b_image3;
					}
					if (unique_panel [panelToDrawable [x, y]] == 4) {
						GameObject setPanelWidthColor = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
						setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = b_image7;
					}
					if (unique_panel [panelToDrawable [x, y]] == 7) {
						GameObject setPanelWidthColor = _instance [panelToDrawable [x, y]].transform.Find ("Image").gameObject;
						setPanelWidthColor.GetComponent<SpriteRenderer> ().sprite = b_image6;
					}

					set_steps++;
				}
			}
		}
		//MainCanvasを表示して再度チェックを行う
		MAINCanvas.SetActive (true);
		// The canvas is shown only now, after every tile has its final sprite. The control reset
		// and check then run again on the finished board, whether or not the adjustment step ran.
		control_panel_reset (2);
		control_check ();
	}
}
