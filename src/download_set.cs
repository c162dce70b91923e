/*
 * Downloads a series of asset files into the app's persistent data folder while the title scene
 * loads, then destroys itself. Awake runs only once per process because of the static created
 * flag: it reads the character list, counts the files to fetch into dl_files, and starts
 * download_files. download_files steps a category counter, app_count, through icons, stage
 * backgrounds, enemies, clear panels, targets, special items, replacement images, seven first-run
 * files and characters, building one URL per call. If the category's flag is off, it calls itself
 * for the next step; otherwise dl_on fetches the file and calls download_files again on success. A
 * failure stores the URL and sets err_check to 1, and Update retries once err_check becomes 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.IO;


public class download_set : MonoBehaviour {

	/// <summary>
	/// checks is 0 when idle, 1 while downloading (Update watches for retries), 2 when finished,
	/// and 3 once destruction is requested.
	/// </summary>
	private int checks = 0;
	/// <summary>
	/// Set false when the character list runs out, which ends the chain and sets checks to 2.
	/// </summary>
	private bool data_download = true;
	
	private int chara_count_max = 0 ;
	/// <summary>
	/// 2 means a background download was queued; at the last stage it becomes 1, so the next
	/// completed download saves stage data once and sets it to 5.
	/// </summary>
	private int stage_ok = 0;
	
	/// <summary>
	/// Filled at indexes 1..N by chara_dataload; index 0 is never written.
	/// </summary>
	private int[] oll_chara_database = new int[500] ;


	private int app_chara_count = 1;
	private int farst_count = 0;
	private int app_count = 0;
	private bool y_out = false;
	private int app_stage_count = 0;
	
	/// <summary>
	/// Progress of the current download as a percentage from 0 to 100, rounded up.
	/// </summary>
	public static float gagi_count = 0;

	public static int dl_files = 0;
	public static int get_files = 0;
	public static int err_check = 0;

	private static string back_url = "";

	private static bool created = false; 

	void Awake () {
		if (!created)
		{
			float a1 = (float)Screen.width;
			float a2 = (float)Screen.height;
			// Width over height, for example 1536x2048 gives 0.75, which is above 0.7 and selects
			// the "backs_s" background variants; 1080x1920 gives 0.5625, which does not.
			float a3 = a1 / a2;
			
			if(a3 >(float)7/(float)10){
				y_out =true;
			}

			created = true;
			// This must run before LoadScene, because the file-count loop reads chara_count_max.
			this.chara_dataload(1);
			DontDestroyOnLoad (this.gameObject);
			LoadScene ();
		}
	}
		
	public void LoadScene () {
		SceneManager.LoadSceneAsync ("title_logo");
		checks = 1;
		
		//ファイル数をカウント
		if(start.pc_icon_img_flag){
			dl_files++;
		}
		for(int i = 0; i < start.stage_data_count; i++ ) {
			if( start.stage_img_box[i] || start.back_img_flag){
				dl_files++;
			}
		}
		if(start.enemy_img_flag){
			dl_files++;
		}
		// Starts at 1 to match the indexing of oll_chara_database.
		for(int i = 1; i < chara_count_max; i++ ) {
			if( start.chara_img_box[i] || start.chara_img_flag){
				dl_files++;
			}
		}
		if(start.clears_img_flag){
			dl_files++;
		}
		if(start.target_img_flag){
			dl_files++;
		}
		if(start.spitem_img_flag){
			dl_files++;
		}
		if(start.spitem_rcimg_flag){
			dl_files++;
		}
		// Seven first-run files, matching farst_count 0 through 6 in download_files.
		for(int i = 0; i < 7; i++ ) {
			if(start.farst_dl_flag[i]){
				dl_files++;
			}
		}

		
		//DLを始める
		download_files ();

	}
	
	void Update () {
		if (checks == 0) {
		} else if (checks == 1) {

			// Retries the URL that failed last.
			if(err_check == 2){
				err_check = 0;
				StartCoroutine (dl_on (back_url));
			}

		} else if (checks == 2) {
			
			start.dl_flag = false;
			Destroy (gameObject);
			checks = 3;
		}
	}
	
	private void download_files () {
		
		bool dl_on_off = false;
		string device_name = string.Empty;
		
		//アプリの種類
		if (Application.platform == RuntimePlatform.Android) {
			device_name = "and";
		} else {
			device_name = "app";
		}
		
		//サーバーのパス
		string url = "http://downloads.example/setup/"+device_name;
		
		//一時ファイルの指定　初回＝アイコン
		if(app_count == 0) {
			url += "/charas";
			app_count = 1;
			if(start.pc_icon_img_flag){
				dl_on_off = true;
			}
		//２回目＝背景
		} else if(app_count == 1) {
			
			string num = string.Empty;
			
			if(start.stage_data_count > app_stage_count){
				
				//番号差し込み
				string[] num_d = start.stage_datas[app_stage_count].Split(',');
				// Pads the stage number to three digits: 7 becomes "007", 42 becomes "042", 123
				// stays "123"; zero or a negative number leaves num empty.
				if(int.Parse(num_d[0]) >= 100 ) {
					num = string.Empty + num_d[0];
					
				} else if(int.Parse(num_d[0]) >= 10 ) {
					num = "0" + num_d[0];
				
				} else if(int.Parse(num_d[0]) > 0) {
					num = "00" + num_d[0];
				}
				
				//背景DL
				if(y_out){
					url += "/backs_s" + num ;
				} else {
					url += "/backs_" + num ;
				}
				
				//DLオンオフ
				if(start.stage_img_box[app_stage_count] || start.back_img_flag){
					dl_on_off = true;
					stage_ok = 2;
				}
				
				app_stage_count++;
				//STAGEカウントが最大なら
			}
			
			// This also fires at once when stage_data_count is 0, moving on without a background
			// download.
			if(app_stage_count >= start.stage_data_count) {
				app_count = 2;
				if(stage_ok == 2)
				{
					stage_ok = 1;
				}
			}
			
		//３回目＝敵
		} else if(app_count == 2) {
			url += "/enemys";
			app_count = 3;
			
			if(start.enemy_img_flag){
				dl_on_off = true;
			}
			
		//４回目＝クリアパネル
		} else if(app_count == 3) {
			url += "/clears";
			app_count = 4;
			
			if(start.clears_img_flag){
				dl_on_off = true;
			}
		
		//５回目＝ターゲット
		} else if(app_count == 4) {
			url += "/g_target";
			app_count = 5;
			
			if(start.target_img_flag){
				dl_on_off = true;
			}
		
		//６回目＝SPアイテム
		} else if(app_count == 5) {
			url += "/sp_items";
			app_count = 6;
			
			if(start.spitem_img_flag){
				dl_on_off = true;
			}
		//７回目＝rplcae
		} else if(app_count == 6) {
			url += "/r_img";
			app_count = 7;
			
			if(start.spitem_rcimg_flag){
				dl_on_off = true;
			}
		
		//８回目＝初期画像
		} else if(app_count == 7) {
			
			if(start.farst_dl_flag[farst_count]){
				
				if(farst_count == 0){
					url += "/main_menus";
				}
				if(farst_count == 1){
					url += "/menu_backs";
				}
				if(farst_count == 2){
					url += "/menu_button";
				}
				if(farst_count == 3){
					url += "/menu_chara";
				}
				if(farst_count == 4){
					url += "/hakasep";
				}
				if(farst_count == 5){
					url += "/game_bgm";
				}
				if(farst_count == 6){
					url += "/hakase_sp";
				}
				dl_on_off = true;
			}
			
			farst_count++;
			// Once index 6 has been handled, the next call moves on to characters.
			if(farst_count >6){
				app_count = 8;
			}
		
		//９回目＝キャラ
		} else if(app_count == 8) {
			
			string num4 = string.Empty;
			// app_chara_count runs from 1 up to chara_count_max - 1, that is, N characters.
			if(chara_count_max > app_chara_count ){
				
				if(oll_chara_database[app_chara_count] >= 100 ) {
					num4 = string.Empty + oll_chara_database[app_chara_count];
					
				} else if(oll_chara_database[app_chara_count] >= 10 ) {
					num4 = "0" + oll_chara_database[app_chara_count];
					
				} else if(oll_chara_database[app_chara_count] > 0) {
					num4 = "00" + oll_chara_database[app_chara_count];
				}
				url += "/chara_" + num4 ;
				app_chara_count++;
				
			} else {
				data_download = false;
			}
			
			//DLオンオフ
			if(start.chara_img_flag || start.chara_img_box[app_chara_count - 1]){
				dl_on_off = true;
			}
			
		}
		
		// Skipped categories call download_files again right away, so a run of disabled flags is
		// walked through in one frame.
		if(data_download) {
			if(dl_on_off){
				StartCoroutine (dl_on (url));
			} else {
				download_files();
			}
		} else {
			checks = 2;
		}
	}

	IEnumerator dl_on (string url_set) {
		using (WWW www = new WWW (url_set)) {
			while (!www.isDone) {
				gagi_count = (Mathf.CeilToInt(www.progress * 100));
				yield return null;
			}
			// On error, get_files is not incremented and the chain stops until Update sees
			// err_check set to 2.
			if (!string.IsNullOrEmpty (www.error)) {
				back_url = url_set;
				err_check = 1;
			} else {
				string sets;
				if (Application.platform == RuntimePlatform.Android) {
					// Saves under the last URL segment, for example ".../backs_007" becomes
					// "backs_007", and overwrites any existing file.
					sets = Application.persistentDataPath + "/" + Path.GetFileName (www.url);
					File.WriteAllBytes (Application.persistentDataPath + "/" + Path.GetFileName (www.url), www.bytes);
				} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
					sets = Application.persistentDataPath + "/" + Path.GetFileName (www.url);
					File.WriteAllBytes (Application.persistentDataPath + "/" + Path.GetFileName (www.url), www.bytes);
				} else {
					sets = Application.persistentDataPath + "/" + Path.GetFileName (www.url);
					File.WriteAllBytes (Application.persistentDataPath + "/" + Path.GetFileName (www.url), www.bytes);
				}

				//ステージならdatasave
				if (stage_ok == 1) {
					stage_datasave ();
					stage_ok = 5;
				}
				//クリアーパネルならdatasave
				if (app_count == 4) {
					clears_datasave ();
				}
				
				get_files++;
				download_files ();
			}
		}
	}
	
	public void stage_datasave () {
		
		// Maps "backs" plus each stage number to the second comma field of its entry, plus
		// "counts"; a repeated stage number makes Add throw.
		Dictionary<string, object> sd = new Dictionary<string, object>();
		
		//一時ファイルの指定
		for(int i = 0; i < start.stage_data_count; i++ ) {
			string[] num_s = start.stage_datas[i].Split(',');
			sd.Add("backs"+num_s[0], num_s[1]);
		}
		
		sd.Add("counts", ""+start.stage_data_count);
		JsonSerializer.Save (sd, "sd_backs_ver");
	}

	public void clears_datasave () {
		
		Dictionary<string, object> ccd = new Dictionary<string, object>();
		
		ccd.Add("clears", ""+start.clearsVer);
		JsonSerializer.Save (ccd, "sd_clears_ver");
		//メモリ解放
		start.clearsVer = null;
	}
	
	public void chara_dataload (int nums) {
		Dictionary<string, object> d = JsonSerializer.Load ("setdata_cgc");
		if (d == null) {
			
		} else {
			
			// Expects "counts" and "sets1".."setsN", where the first '&' field of each set is the
			// character number; chara_count_max = N + 1 so loops run 1..N. With no saved data it
			// stays 0 and no characters are fetched.
			string counts = d ["counts"] as string;
			int cnt = int.Parse (counts);
			chara_count_max = cnt + 1;
			
			for (int i = 1; i < cnt + 1; i++) {
				string ad = d ["sets"+i] as string;
				string[] ad_d = ad.Split('&');
				
				oll_chara_database[i] = int.Parse(ad_d[0]);
				
			}
		}
	}

}
