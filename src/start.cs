/*
 * Prepares the shared static state at launch and creates the scripts of the next screen. On first
 * launch, setup_datas loads or creates the player id and copies bundled Resources text into saved
 * JSON once. It then sets one download flag per asset file by checking persistentDataPath for the
 * file and, for backgrounds and the clear panel, by comparing a saved version with the bundled
 * one. Other scripts read these static fields, and date_get waits until dl_flag goes false.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;


/// <summary>
/// The one object of the setup_manager scene. Start routes on selectdata: 0 just launched (ids,
/// data and download flags, then download_set), 1 the menu, 2 or 6 the puzzle.
/// </summary>
public class start : MonoBehaviour {

	//起動状態 0=起動直後 1=メニュー 2,6=パズル
	public static int selectdata = 0;
	//パズルからの戻り方 1=終了 2=リトライ
	public static int gameout = 0;
	//プレイヤーID
	public static string gameids = string.Empty;
	//DL中
	public static bool dl_flag = false;

	//ステージ背景 "背景番号,バージョン"
	public static string[] stage_datas = new string[0];
	/// <summary>
	/// stage_img_box holds one flag per stage_list line; true means that background must be
	/// downloaded.
	/// </summary>
	public static int stage_data_count = 0;
	public static bool[] stage_img_box = new bool[0];
	public static bool back_img_flag = false;

	//DLフラグ
	public static bool pc_icon_img_flag = false;
	public static bool enemy_img_flag = false;
	public static bool clears_img_flag = false;
	public static bool target_img_flag = false;
	public static bool spitem_img_flag = false;
	public static bool spitem_rcimg_flag = false;
	/// <summary>
	/// farst_dl_flag is indexed in farst_names order, so both must keep the same seven entries.
	/// </summary>
	public static bool[] farst_dl_flag = new bool[7];
	public static bool chara_img_flag = false;
	/// <summary>
	/// chara_img_box is indexed by the setsN number, from 1 to counts; index 0 is never set.
	/// </summary>
	public static bool[] chara_img_box = new bool[0];
	public static string clearsVer;

	//所持キャラ "chara:id,RN,req,level,exp,_,limit@…"
	public static string chara_datas = string.Empty;
	//プレイヤー "x:name,item,coin,life,_,charaId"　空ならメニューの初期値
	public static string player_datas = string.Empty;

	//パズルで取得したアイテム
	public static string item_get = string.Empty;
	public static bool item_get_check = false;

	public static bool alert_view = false;
	public static string info_f_time = string.Empty;
	public static bool[] outings_release = new bool[10];
	public static int[] out_id = new int[10];

	//初回DLのファイル名(farst_dl_flagの順)
	private static string[] farst_names = new string[] { "main_menus", "menu_backs", "menu_button", "menu_chara", "hakasep", "game_bgm", "hakase_sp" };

	void Start () {
		// Any selectdata other than 0, 1, 2 or 6 creates no object.
		if (selectdata == 0) {
			//起動直後
			setup_datas ();
			dl_flag = true;
			new GameObject ("download_set").AddComponent<download_set> ();
		} else if (selectdata == 1) {
			//メニュー
			new GameObject ("menu").AddComponent<menu> ();
			new GameObject ("door_animation").AddComponent<door_animation> ();
			//通信切れのお知らせ (シーンでは非表示で置かれている)
			new GameObject ("timeout_check").AddComponent<timeout_check> ().correspondence.SetActive (false);
		} else if (selectdata == 2 || selectdata == 6) {
			//パズル
			new GameObject ("puzzle_main").AddComponent<puzzle_main> ().correspondence.SetActive (false);
			new GameObject ("door_animation").AddComponent<door_animation> ();
		}
	}

	/// <summary>
	/// Number of decimal digits; 0 counts as one digit so the callers draw "0".
	/// </summary>
	public static int Digit (int num) {
		// The value is widened to long before Abs, so int.MinValue cannot overflow; -305 gives
		// "305", so 3, and 0 gives "0", so 1.
		return Math.Abs ((long)num).ToString ().Length;
	}

	void setup_datas () {
		string path = Application.persistentDataPath + "/";

		//ID　一度作ったら保存して使い続ける
		Dictionary<string, object> ids = JsonSerializer.Load ("gameids");
		// On the first run a new GUID is saved, and every later run reads it back.
		if (ids == null) {
			ids = new Dictionary<string, object> ();
			ids.Add ("gameids", Guid.NewGuid ().ToString ());
			JsonSerializer.Save (ids, "gameids");
		}
		gameids = ids ["gameids"] as string;

		//キャラデータベースとセリフ　無い時は同梱データから (1行目=sets1)
		if (JsonSerializer.Load ("setdata_cgc") == null) {
			// Copied only when no saved file exists, so edited Resources data is not read again
			// while the saved file remains.
			resource_save ("CSV/setdata_cgc", "setdata_cgc");
		}
		if (JsonSerializer.Load ("setdata_cs") == null) {
			resource_save ("CSV/setdata_cs", "setdata_cs");
		}

		//背景の種類 download_setと同じ
		bool y_out = (float)Screen.width / (float)Screen.height > (float)7 / (float)10;

		//ステージ一覧
		stage_datas = resource_lines ("CSV/stage_list");
		stage_data_count = stage_datas.Length;
		stage_img_box = new bool[stage_data_count];
		Dictionary<string, object> backs_ver = JsonSerializer.Load ("sd_backs_ver");
		back_img_flag = (backs_ver == null);
		for (int i = 0; i < stage_data_count; i++) {
			string[] num_d = stage_datas [i].Split (',');
			object ver = null;
			if (backs_ver != null) {
				// If the record or its key is missing, ver stays null; ""+null is "", which
				// differs from any non-empty version, so the flag is set.
				backs_ver.TryGetValue ("backs" + num_d [0], out ver);
			}
			string file = (y_out ? "backs_s" : "backs_") + nums3 (int.Parse (num_d [0]));
			// The flag is set when the file is missing or the versions differ; for the line "3,2"
			// it needs backs_003 and a saved backs3 of 2, as a string or a number.
			stage_img_box [i] = !File.Exists (path + file) || ("" + ver) != num_d [1];
		}

		//クリアーパネル
		string[] clears_v = resource_lines ("CSV/clears_ver");
		clearsVer = clears_v [0];
		Dictionary<string, object> cl_ver = JsonSerializer.Load ("sd_clears_ver");
		object cver = null;
		if (cl_ver != null) {
			cl_ver.TryGetValue ("clears", out cver);
		}
		clears_img_flag = !File.Exists (path + "clears") || ("" + cver) != clearsVer;

		// These files are checked only for presence, never for version.
		pc_icon_img_flag = !File.Exists (path + "charas");
		enemy_img_flag = !File.Exists (path + "enemys");
		target_img_flag = !File.Exists (path + "g_target");
		spitem_img_flag = !File.Exists (path + "sp_items");
		spitem_rcimg_flag = !File.Exists (path + "r_img");
		for (int i = 0; i < 7; i++) {
			farst_dl_flag [i] = !File.Exists (path + farst_names [i]);
		}

		//キャラ画像 setsN のIDごと
		Dictionary<string, object> cgc = JsonSerializer.Load ("setdata_cgc");
		// counts is read as a string, as resource_save writes it.
		int cnt = int.Parse (cgc ["counts"] as string);
		chara_img_flag = false;
		// The array is sized to hold index counts; with 40 characters and 60 stages it gets 60
		// entries.
		chara_img_box = new bool[Math.Max (stage_data_count, cnt + 1)];
		for (int i = 1; i < cnt + 1; i++) {
			string[] ad_d = (cgc ["sets" + i] as string).Split ('&');
			// The first &-field is the character id; id 7 checks the file chara_007.
			chara_img_box [i] = !File.Exists (path + "chara_" + nums3 (int.Parse (ad_d [0])));
		}

		//最初のキャラ(sets1)を所持　id,RN,req,level,exp,_,limit
		if (chara_datas == string.Empty) {
			string[] first = (cgc ["sets1"] as string).Split ('&');
			chara_datas = "chara:" + first [0] + "," + first [3] + ",0,1,0,1,0,";
		}
	}

	//Resourcesのテキストを行ごとに(空行なし)
	string[] resource_lines (string name) {
		TextAsset csv = Resources.Load (name) as TextAsset;
		List<string> lines = new List<string> ();
		foreach (string line in csv.text.Split ('\n')) {
			// The trailing \r is stripped so CRLF files work; blank lines are dropped, so setsN
			// counts only non-empty lines.
			string l = line.TrimEnd ('\r');
			if (l != string.Empty) {
				lines.Add (l);
			}
		}
		return lines.ToArray ();
	}

	//Resourcesの行を counts, sets1..N で保存
	void resource_save (string resource, string name) {
		string[] lines = resource_lines (resource);
		Dictionary<string, object> d = new Dictionary<string, object> ();
		d.Add ("counts", "" + lines.Length);
		for (int i = 0; i < lines.Length; i++) {
			d.Add ("sets" + (i + 1), lines [i]);
		}
		JsonSerializer.Save (d, name);
	}

	//3桁の番号 (download_setと同じ 0以下は空)
	public static string nums3 (int num) {
		// 7 gives "007", 42 gives "042" and 123 gives "123"; 0 and negative numbers give "".
		if (num >= 100) {
			return string.Empty + num;
		} else if (num >= 10) {
			return "0" + num;
		} else if (num > 0) {
			return "00" + num;
		}
		return string.Empty;
	}
}
