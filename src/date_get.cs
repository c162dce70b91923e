using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;


/// <summary>
/// Sits in the title_logo scene. While a download has failed it shows the notice; a tap hides it and
/// has download_set try again. Once download_set has finished (start.dl_flag false) it opens the
/// downloaded bundles from persistentDataPath, then goes to the menu through setup_manager.
/// </summary>
public class date_get : MonoBehaviour {

	public static AssetBundle assetBundleChara;
	//キャラIDごと (chara_NNN)
	public static AssetBundle[] assetBundleCharaS = new AssetBundle[500];
	public static AssetBundle assetBundleEnemy;
	public static AssetBundle assetBundleMenuBacks;
	public static AssetBundle assetBundleMenuButton;
	public static AssetBundle assetBundleMenuChara;
	public static AssetBundle assetBundleMenuMain;
	public static AssetBundle assetBundleNums;
	public static AssetBundle assetBundleSIcon;
	public static AssetBundle assetBundleTarget;

	private bool load_end = false;

	//通信切れのお知らせ
	public GameObject correspondence;

	void Update () {
		//DLに失敗している間だけ表示　タップで閉じて再DL (download_set は err_check == 2 で再開)
		if (download_set.err_check == 1 && Input.GetMouseButtonUp (0)) {
			download_set.err_check = 2;
		}
		correspondence.SetActive (download_set.err_check == 1);
		if (start.dl_flag || load_end) {
			return;
		}
		load_end = true;

		string path = Application.persistentDataPath + "/";
		assetBundleChara = AssetBundle.LoadFromFile (path + "charas");
		assetBundleEnemy = AssetBundle.LoadFromFile (path + "enemys");
		assetBundleTarget = AssetBundle.LoadFromFile (path + "g_target");
		assetBundleMenuMain = AssetBundle.LoadFromFile (path + "main_menus");
		assetBundleMenuBacks = AssetBundle.LoadFromFile (path + "menu_backs");
		assetBundleMenuButton = AssetBundle.LoadFromFile (path + "menu_button");
		assetBundleMenuChara = AssetBundle.LoadFromFile (path + "menu_chara");
		// Nums and SIcon have no download of their own: the digit sprites (n_0, stage_n_0, n_inf) go with the main menu art, which already holds the chara_no_ digits, so Nums is the main_menus bundle itself (a bundle opens once); the skill icons (skill_icon_NN_N) are the "sp" items, so SIcon is sp_items.
		assetBundleNums = assetBundleMenuMain;
		assetBundleSIcon = AssetBundle.LoadFromFile (path + "sp_items");

		//キャラ画像 setdata_cgc のIDごと
		Dictionary<string, object> d = JsonSerializer.Load ("setdata_cgc");
		if (d != null) {
			int cnt = int.Parse (d ["counts"] as string);
			for (int i = 1; i < cnt + 1; i++) {
				string[] ad_d = (d ["sets" + i] as string).Split ('&');
				int id = int.Parse (ad_d [0]);
				assetBundleCharaS [id] = AssetBundle.LoadFromFile (path + "chara_" + start.nums3 (id));
			}
		}

		start.selectdata = 1;
		SceneManager.LoadSceneAsync ("setup_manager");
	}
}
