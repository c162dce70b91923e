/*
 * Builds one puzzle stage when the scene starts. Assets come from bundles held by menu and
 * date_get. The comma-separated record menu.stage_data and several newline-and-comma grids from
 * menu become per-cell arrays. Panels, back tiles and effects are created for every grid cell, and
 * UI sizes follow the screen width w and height h. Cells are addressed both as [x, y] and by a
 * 1-based counter that grows with y inside x, and grid text lists its top row first, hence
 * MAIN_MOVE_MAX_Y - y. Order matters: COLOR_SET comes before random colours, panelToDrawable
 * before obstacles, back tile visibility before frame trimming, and the colour passes run last.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class puzzle_main : MonoBehaviour
{
    /// <summary>
    /// Unity calls Start once, before this object's first Update. All of the work below runs inside
    /// that single call; only the HttpPost coroutines started with StartCoroutine keep running over
    /// later frames.
    /// </summary>
    void Start()
    {
        //***********************************************設定データ読み込み***********************************************

        //キャラクターのアセットバンドル読み込み
        assetBundleChara = menu.assetBundleChara;

        //敵のアセットバンドル読み込み
        assetBundleEnemy = date_get.assetBundleEnemy;

        //背景のアセットバンドル読み込み
        assetBundleBack = menu.assetBundleBack;

        //BGMのアセットバンドル読み込み
        if (debug == 0)
        {
            // debug picks where the music bundle is read from. 0 loads game_bgm from
            // Application.persistentDataPath; any other value loads it from
            // Application.streamingAssetsPath, the folder packed into the build. The
            // stage-above-100 branch further down always reads from streamingAssetsPath, whatever
            // debug is.
            assetBundleBGM = AssetBundle.LoadFromFile(Application.persistentDataPath + "/" + "game_bgm");
        }
        else
        {
            assetBundleBGM = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/" + "game_bgm");
        }

        // All three clips are taken out here, before the bundle is unloaded two lines down. The
        // main AudioSource clip may still be replaced later by the stage-above-100 branch.
        AudioSource.clip = GetAudioFromAssetBundle(assetBundleBGM, "Stage_BGM_A_ogg");
        CompBGM.clip = GetAudioFromAssetBundle(assetBundleBGM, "Complete_ogg");
        InCompBGM.clip = GetAudioFromAssetBundle(assetBundleBGM, "Incomplete_ogg");
        // Unload(false) releases the bundle itself but keeps objects already loaded from it alive,
        // so the three clips assigned above keep playing. Unload(true) would destroy them as well.
        // The same field is reused later for a second bundle and unloaded the same way.
        assetBundleBGM.Unload(false);

        // The six round banners are copied into start_round_img[0..5] further down, and
        // start_round_img[0] is the one first shown on clear_bar_img.
        round_img1 = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "game_start_round_01", "png");
        round_img2 = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "game_start_round_02", "png");
        round_img3 = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "game_start_round_03", "png");
        round_img4 = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "game_start_round_04", "png");
        round_img5 = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "game_start_round_05", "png");
        round_img6 = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "game_start_round_06", "png");

        // num_images is indexed by digit value, so num_images[d] draws digit d. The score, coin
        // and box counters set up below all start on num_images[0].
        num_images[0] = GetSpriteFromAssetBundle(date_get.assetBundleNums, "n_0", "png");
        num_images[1] = GetSpriteFromAssetBundle(date_get.assetBundleNums, "n_1", "png");
        num_images[2] = GetSpriteFromAssetBundle(date_get.assetBundleNums, "n_2", "png");
        num_images[3] = GetSpriteFromAssetBundle(date_get.assetBundleNums, "n_3", "png");
        num_images[4] = GetSpriteFromAssetBundle(date_get.assetBundleNums, "n_4", "png");
        num_images[5] = GetSpriteFromAssetBundle(date_get.assetBundleNums, "n_5", "png");
        num_images[6] = GetSpriteFromAssetBundle(date_get.assetBundleNums, "n_6", "png");
        num_images[7] = GetSpriteFromAssetBundle(date_get.assetBundleNums, "n_7", "png");
        num_images[8] = GetSpriteFromAssetBundle(date_get.assetBundleNums, "n_8", "png");
        num_images[9] = GetSpriteFromAssetBundle(date_get.assetBundleNums, "n_9", "png");

        // st_num_images is a second digit set used only for the stage number. The display loop
        // looks up st_num_images[numsBox[i]], one decimal digit per slot.
        st_num_images[0] = GetSpriteFromAssetBundle(date_get.assetBundleNums, "stage_n_0", "png");
        st_num_images[1] = GetSpriteFromAssetBundle(date_get.assetBundleNums, "stage_n_1", "png");
        st_num_images[2] = GetSpriteFromAssetBundle(date_get.assetBundleNums, "stage_n_2", "png");
        st_num_images[3] = GetSpriteFromAssetBundle(date_get.assetBundleNums, "stage_n_3", "png");
        st_num_images[4] = GetSpriteFromAssetBundle(date_get.assetBundleNums, "stage_n_4", "png");
        st_num_images[5] = GetSpriteFromAssetBundle(date_get.assetBundleNums, "stage_n_5", "png");
        st_num_images[6] = GetSpriteFromAssetBundle(date_get.assetBundleNums, "stage_n_6", "png");
        st_num_images[7] = GetSpriteFromAssetBundle(date_get.assetBundleNums, "stage_n_7", "png");
        st_num_images[8] = GetSpriteFromAssetBundle(date_get.assetBundleNums, "stage_n_8", "png");
        st_num_images[9] = GetSpriteFromAssetBundle(date_get.assetBundleNums, "stage_n_9", "png");

        // Life sprites kept in fields. The life_point setup near the end loads life_01 and life_03
        // again directly from the button bundle for its own Image components.
        life_pointImage1 = GetSpriteFromAssetBundle(date_get.assetBundleMenuButton, "life_01", "png");
        life_pointImage2 = GetSpriteFromAssetBundle(date_get.assetBundleMenuButton, "life_02", "png");
        life_effectImage1 = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "life_03", "png");
        life_effectImage2 = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "life_04", "png");

        // skill_icons holds six skill kinds with three tiers each, laid out kind by kind, so index
        // = (kind - 1) * 3 + tier. The icon step further down computes exactly this as pb_num; for
        // example kind 2 with tier 2 gives 5, which is the skill_icon_02_3 entry.
        skill_icons[0] = GetSpriteFromAssetBundle(date_get.assetBundleSIcon, "skill_icon_01_1", "png");
        skill_icons[1] = GetSpriteFromAssetBundle(date_get.assetBundleSIcon, "skill_icon_01_2", "png");
        skill_icons[2] = GetSpriteFromAssetBundle(date_get.assetBundleSIcon, "skill_icon_01_3", "png");
        skill_icons[3] = GetSpriteFromAssetBundle(date_get.assetBundleSIcon, "skill_icon_02_1", "png");
        skill_icons[4] = GetSpriteFromAssetBundle(date_get.assetBundleSIcon, "skill_icon_02_2", "png");
        skill_icons[5] = GetSpriteFromAssetBundle(date_get.assetBundleSIcon, "skill_icon_02_3", "png");
        skill_icons[6] = GetSpriteFromAssetBundle(date_get.assetBundleSIcon, "skill_icon_03_1", "png");
        skill_icons[7] = GetSpriteFromAssetBundle(date_get.assetBundleSIcon, "skill_icon_03_2", "png");
        skill_icons[8] = GetSpriteFromAssetBundle(date_get.assetBundleSIcon, "skill_icon_03_3", "png");
        skill_icons[9] = GetSpriteFromAssetBundle(date_get.assetBundleSIcon, "skill_icon_04_1", "png");
        skill_icons[10] = GetSpriteFromAssetBundle(date_get.assetBundleSIcon, "skill_icon_04_2", "png");
        skill_icons[11] = GetSpriteFromAssetBundle(date_get.assetBundleSIcon, "skill_icon_04_3", "png");
        skill_icons[12] = GetSpriteFromAssetBundle(date_get.assetBundleSIcon, "skill_icon_05_1", "png");
        skill_icons[13] = GetSpriteFromAssetBundle(date_get.assetBundleSIcon, "skill_icon_05_2", "png");
        skill_icons[14] = GetSpriteFromAssetBundle(date_get.assetBundleSIcon, "skill_icon_05_3", "png");
        skill_icons[15] = GetSpriteFromAssetBundle(date_get.assetBundleSIcon, "skill_icon_06_1", "png");
        skill_icons[16] = GetSpriteFromAssetBundle(date_get.assetBundleSIcon, "skill_icon_06_2", "png");
        skill_icons[17] = GetSpriteFromAssetBundle(date_get.assetBundleSIcon, "skill_icon_06_3", "png");

        // The same sprite is requested once per bom_white entry, four calls in all, so every one
        // of the four Images ends up showing skill_col_type_02.
        bom_white[0].GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuChara, "skill_col_type_02", "png"); ;
        bom_white[1].GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuChara, "skill_col_type_02", "png"); ;
        bom_white[2].GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuChara, "skill_col_type_02", "png"); ;
        bom_white[3].GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuChara, "skill_col_type_02", "png"); ;

        tiketo = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "shop_item_12", "png");

        //************************************敵データ準備************************************

        enemy_type[0] = 1;
        // All three enemy slots start as type 1. The ss[18] field parsed later may overwrite some
        // or all of them, and the enemy sprite loop reads enemy_type[0..2] to build sprite names.
        enemy_type[1] = 1;
        enemy_type[2] = 1;

        //ロボット敵
        load_csv(2);

        //BOSSデータ読み込み
        load_csv(6);

        //ターゲットのアセットバンドル読み込み
        string[] target_name1 = { "game_start_panel_001", "game_start_panel_002", "game_start_panel_005", "game_start_panel_004", "game_start_panel_003" };
        // target_name1 is not in numeric order, so target_image1[2] receives panel_005 and
        // target_image1[4] receives panel_003. The colour-clear condition below picks
        // target_image1[kind - 1] for colours 1 to 5, so this array order decides which frame each
        // colour gets.
        for (int i = 0; i < 5; i++)
        {
            target_image1[i] = GetSpriteFromAssetBundle(date_get.assetBundleTarget, target_name1[i], "png");
        }

        // target_image2[0] serves the back-panel condition and target_image3[0] the rainbow
        // condition. target_image4 serves the collect condition: [0] for kind 1, and [1] for kind
        // 4 and for colour 12.
        target_image2[0] = GetSpriteFromAssetBundle(date_get.assetBundleTarget, "game_start_panel_007", "png");
        target_image2[1] = GetSpriteFromAssetBundle(date_get.assetBundleTarget, "game_start_panel_009", "png");

        target_image3[0] = GetSpriteFromAssetBundle(date_get.assetBundleTarget, "game_start_panel_011", "png");

        target_image4[0] = GetSpriteFromAssetBundle(date_get.assetBundleTarget, "game_start_panel_008", "png");
        target_image4[1] = GetSpriteFromAssetBundle(date_get.assetBundleTarget, "game_start_panel_013", "png");

        //設定したアイテムを取得
        for (int i = 1; i < 4; i++)
        {
            // Compacts the three menu item slots into the front of item_setcheck. Slot i is
            // cleared, and a positive menu value is written at setPlayerItem, which then grows by
            // one. Starting from setPlayerItem 0 with menu values 0, 5 and 7 in slots 1 to 3, the
            // result is item_setcheck[0] = 5, item_setcheck[1] = 7 and setPlayerItem = 2. The
            // write index stays below i, so no later clear erases a value already written.
            item_setcheck[i] = 0;
            if (menu.item_setcheck[i] > 0)
            {
                item_setcheck[setPlayerItem] = menu.item_setcheck[i];
                setPlayerItem++;
            }
        }

        // The item report is built only when at least one item was set. The form carries the raw
        // menu slots 1 to 3, not the compacted array, together with the count.
        if (setPlayerItem > 0)
        {
            string PostItemUrl = "http://game-server.example/setup/returns/item.php";
            Dictionary<string, string> form37 = new Dictionary<string, string>();
            form37.Add("uuid", start.gameids);
            form37.Add("setPlayerItem", "" + setPlayerItem);
            form37.Add("item_setcheck1", "" + menu.item_setcheck[1]);
            form37.Add("item_setcheck2", "" + menu.item_setcheck[2]);
            form37.Add("item_setcheck3", "" + menu.item_setcheck[3]);
            if (debug == 0)
            {
                // In debug mode nothing is sent, but the backup slot below is still filled and
                // marked pending, so the same data sits ready either way.
                StartCoroutine(HttpPost(PostItemUrl, form37));
            }
            // Backup slot 4 mirrors the form. backup_url holds the target, backup_name[slot, n]
            // and backup_stetas[slot, n] hold up to five key/value pairs, and url_start[slot]
            // marks the slot as waiting for a reply. Because url_start[4] is set before the reset
            // loop further down, that loop skips slot 4 and its data survives.
            backup_url[4] = PostItemUrl;
            backup_name[4, 0] = "uuid";
            backup_stetas[4, 0] = start.gameids;
            backup_name[4, 1] = "setPlayerItem";
            backup_stetas[4, 1] = "" + setPlayerItem;
            backup_name[4, 2] = "item_setcheck1";
            backup_stetas[4, 2] = "" + menu.item_setcheck[1];
            backup_name[4, 3] = "item_setcheck2";
            backup_stetas[4, 3] = "" + menu.item_setcheck[2];
            backup_name[4, 4] = "item_setcheck3";
            backup_stetas[4, 4] = "" + menu.item_setcheck[3];
            url_start[4] = true;
        }

        // A stage_select_num of 0 is taken as missing menu data. Stage 1, three items, five lives,
        // music and sound on and a fixed id string are filled in so the rest of Start can run.
        // These values are written into the shared menu and start fields, not into local copies.
        if (menu.stage_select_num == 0)
        {
            //取れないとき
            menu.stage_select_num = 1;
            menu.player_item = 3;
            start.gameids = "DEBUG_USER_ID";
            menu.player_life = 5;
            menu.player_bgm = true;
            menu.player_se = true;
        }

        // life_point_num is read after the defaults above, so missing menu data still yields 5
        // lives on the life display built near the end.
        life_point_num = menu.player_life;

        //特殊ステージ取得
        if (menu.stage_select_num > 0)
        {
            //ステージアタック
            load_csv(7);

            //ほしぞらステージ
            load_csv(8);

            //エボステージ
            load_csv(9);
        }

        //ステージ設定取得
        string[] ss = menu.stage_data.Split(',');
        // ss is the stage record split on commas. The code below reads ss[0], ss[2], ss[3], ss[4]
        // to ss[10], ss[13] and ss[16] to ss[18], so the record needs at least 19 fields. When
        // ss[2] is empty, stage_id and select_stage_num keep whatever values they already held.
        if (ss[2] != string.Empty)
        {
            stage_id = int.Parse(ss[0]);
            if (debug == 0)
            {
                // Outside debug the stage number comes from ss[2]; in debug it comes from ss[0].
                // The block right after this one sets it from ss[0] again in debug, even when
                // ss[2] is empty.
                select_stage_num = int.Parse(ss[2]);
            }
            else
            {
                select_stage_num = int.Parse(ss[0]);
            }
            total_failure = 0;
        }

        if (debug == 1)
        {
            select_stage_num = int.Parse(ss[0]);
        }

        //キャラガチャボックス設定
        for (int i = 0; i < 3; i++)
        {
            // The three character-box timers and counts start at zero for this stage, one per
            // slot.
            get_gia_time[i] = 0.0f;
            get_gia_box[i] = 0;
        }

        //ss[17]ステージ背景番号
        if (ss[17] != string.Empty)
        {
            // With an '@' in ss[17], the text between the first '@' and any next '@' becomes
            // stage_settype when it is non-empty; "b@12" gives 12. Without an '@', stage_settype
            // is 1 whatever the text says. An empty ss[17] leaves stage_settype unchanged.
            // s_setNum later turns this value into the three-digit background name.
            if (0 <= ss[17].IndexOf('@'))
            {
                string[] ss2 = ss[17].Split('@');
                if (ss2[1] != string.Empty)
                {
                    stage_settype = int.Parse(ss2[1]);
                }
            }
            else
            {
                stage_settype = 1;
            }
        }

        //ss[18] 敵設定取得
        if (ss[18] != string.Empty)
        {
            // ss[18] is split on '@', and each piece maps by position to an enemy slot, with empty
            // pieces skipped. "3@@7" gives enemy_type[0] = 3, leaves slot 1 at its default 1 and
            // sets slot 2 to 7. Without an '@', the whole field becomes enemy_type[0].
            if (0 <= ss[18].IndexOf('@'))
            {
                string[] ss2 = ss[18].Split('@');
                for (int i = 0; i < ss2.Length; i++)
                {
                    if (ss2[i] != string.Empty)
                    {
                        enemy_type[i] = int.Parse(ss2[i]);
                    }
                }
            }
            else
            {
                enemy_type[0] = int.Parse(ss[18]);
            }
        }

        //ステージ条件取得
        for (int i = 0; i < 3; i++)
        {
            // The three clear conditions sit at ss[4], ss[6] and ss[8] (i = 0, 1, 2 gives 4, 6,
            // 8), each followed by its detail field. Only positive types are stored here, and type
            // 2 also raises st_backset. These fields must be integers, since int.Parse throws on
            // an empty string.
            int ss_d = (4 + i * 2);
            if (int.Parse(ss[ss_d]) > 0)
            {
                gameclear_target[i] = int.Parse(ss[ss_d]);
                gameclear_check[i] = false;
                if (gameclear_target[i] == 2)
                {
                    st_backset = true;
                }
            }
        }

        //プレイヤーキャラ設定取得
        if (menu.player_chara_id > 0)
        {
            //あり
        }
        else
        {
            //なし
            menu.player_chara_id = 1;
        }
        // By this point player_chara_id is at least 1, which the name padding and the
        // date_get.assetBundleCharaS lookup below rely on.
        chara_dataload(menu.player_chara_id);

        //ステージ移動データ取得
        load_csv(10);

        //ステージ取得
        load_csv(11);

        //ステージオブジェクトの取得
        load_csv(12);

        //正方形パネルプール作成
        _poolObj = panel;
        // A fresh, empty list is created each time the stage starts; the pool's template is the
        // panel prefab.
        _poolObjList = new List<GameObject>();

        //所持ゴールド取得
        player_g = menu.player_coin;

        //表示範囲取得
        w = Screen.width;
        // w and h are read once here. Every size and position below is a multiple of them, so a
        // window resize after Start is not reflected by anything this method sets.
        h = Screen.height;

        //バックアップ変数の初期化
        for (int i = 0; i < 10; i++)
        {
            // skill_arrow_target is cleared for all ten slots, pending ones included, because the
            // clear comes before the continue.
            skill_arrow_target[i] = String.Empty;
            // Skipped slots keep their url, names and values intact. Slot 4 from the item report
            // above is the one this protects; slot 0 is filled only after this loop.
            if (url_start[i]) { continue; }//返事待ちの枠は残す
            backup_url[i] = String.Empty;
            url_start[i] = false;
            for (int n = 0; n < 5; n++)
            {
                backup_name[i, n] = String.Empty;
                backup_stetas[i, n] = String.Empty;
            }
        }

        //オリジナルパネル設定
        for (int i = 0; i < 50; i++)
        {
            // All 50 by 50 cells are cleared, regardless of how large the stage's actual grid is.
            for (int j = 0; j < 50; j++)
            {
                outpanel_box[i, j] = 0;
            }
        }

        string[] start_chara = new string[5];
        // Target of the second request. Its form carries the player id and the value of
        // GetUnixTime(DateTime.Now) as text.
        string REqUrl = "http://game-server.example/setup/returns/life_check.php";
        Dictionary<string, string> chara_list20 = new Dictionary<string, string>();
        chara_list20.Add("uuid", start.gameids);
        chara_list20.Add("time_stamp", GetUnixTime(System.DateTime.Now).ToString());

        //----------------------------------番号を表示する----------------------------------

        stage_numbers.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.031f * 5, w * 0.031f * 3);
        // The "stage" label uses a fixed box based on the width, 0.193w by 0.0625w, which is
        // 208.44 by 67.5 at w = 1080.
        stage_image.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.193f, w * 0.0625f);
        // Both the label and the digits sit at y = h/2 - w/1080*218*0.55, that is 55% of the way
        // down the 218-high top band that topImage draws further on (218 when w is 1080).
        stage_image.transform.localPosition = new Vector3(-(w / 2 * 0.309f), (h / 2) - (w / 1080 * 218 * 0.55f), 0);
        stage_image.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "stage_moji_01", "png");

        //桁数取得
        int keta_s = start.Digit(select_stage_num);

        //パネルの大きさの定義
        float size_panel = 0.04f;

        // The digit group's origin is its rightmost digit, because the loop below steps left from
        // x = 0. The anchor is therefore pushed right by keta_s digit widths less half a digit. At
        // w = 1080 with two digits: -166.86 + 104.22 + (86.4 - 21.6) = 2.16.
        stage_numbers.transform.localPosition = new Vector3(-(w / 2 * 0.309f) + (w * 0.193f / 2) + ((keta_s * (w * size_panel)) - (w * size_panel / 2)), (h / 2) - (w / 1080 * 218 * 0.55f), 0);

        int numss_s = select_stage_num;

        int[] numsBox = new int[6];

        for (int i = 0; i < keta_s; i++)
        {
            // Digits are stored least significant first: 127 becomes numsBox {7, 2, 1}. Slot i is
            // then drawn i widths to the left of slot 0, so the screen reads 1 2 7.
            numsBox[i] = numss_s % 10;

            numss_s /= 10;
        }

        //座標調整
        float posX_s = 0;
        // Digit height keeps a 227:312 width-to-height ratio. At w = 1080 each digit is 43.2 wide
        // and about 59.4 tall.
        float posY_s = (w * size_panel / 227 * 312);

        // Five slots are laid out on every run. Slots beyond the digit count are hidden and reset
        // to the 0 sprite, so positions past the number show nothing.
        for (int i = 0; i < 5; i++)
        {
            string numm_obj = "num_" + (i + 1);
            GameObject nums = this.stage_numbers.transform.Find(numm_obj).gameObject;
            nums.GetComponent<RectTransform>().sizeDelta = new Vector2(w * size_panel, posY_s);
            nums.transform.localPosition = new Vector3(posX_s, 0, 0);
            if (i < keta_s)
            {
                nums.SetActive(true);
                nums.GetComponent<Image>().sprite = st_num_images[numsBox[i]];
            }
            else
            {
                nums.SetActive(false);
                nums.GetComponent<Image>().sprite = st_num_images[0];
            }

            posX_s -= w * size_panel;
        }

        // Stage numbers above 100 swap the music to Stage_BGM_C from hakase_bgm. This reuses
        // assetBundleBGM and unloads it again with false, so the clip survives. Stage 100 itself
        // keeps the normal track.
        if (select_stage_num > 100)
        {
            assetBundleBGM = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/" + "hakase_bgm");
            AudioSource.clip = GetAudioFromAssetBundle(assetBundleBGM, "Stage_BGM_C_ogg");
            assetBundleBGM.Unload(false);
        }

        // result_back covers the whole screen but starts inactive and as fully transparent black.
        result_back.transform.localPosition = new Vector3(0, 0, 0);
        result_back.GetComponent<RectTransform>().sizeDelta = new Vector2(w, h);
        result_back.SetActive(false);
        result_back.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0f);
        GameObject result_img_ob = this.result.transform.Find("aityaku_img").gameObject;
        // nakayosi is found by the path result/aityaku_img/gagi_count. If a child is missing, Find
        // returns null and the .gameObject access throws.
        nakayosi = result_img_ob.transform.Find("gagi_count").gameObject;
        nakayosi.transform.localScale = new Vector3(1, 1, 1);

        //-------------------------------------結果送信-------------------------------------

        //必ずバックアップを取る
        backup_url[0] = REqUrl;
        // Slot 0 is written after the reset loop, so it is not wiped. Like slot 4 it is marked
        // pending, and its time stamp comes from a second GetUnixTime call.
        backup_name[0, 0] = "uuid";
        backup_stetas[0, 0] = start.gameids;
        backup_name[0, 1] = "time_stamp";
        backup_stetas[0, 1] = GetUnixTime(System.DateTime.Now).ToString();
        url_start[0] = true;

        if (debug == 0)
        {
            // Sent only outside debug; the coroutine keeps running after Start returns.
            StartCoroutine(HttpPost(REqUrl, chara_list20));
        }

        //演出用背景準備(レアリティパネル)
        Sprite[] test_set = { sp_set_image1, sp_set_image2, sp_set_image3, sp_set_image4, sp_set_image5, sp_set_image6 };

        //演出用背景準備
        bool[] kk = new bool[7];
        // i_count is the next sp_image slot to fill, starting at 1. After the loop it equals the
        // number of positive flags plus one.
        int i_count = 1;
        // ss[16] split on '@' gives one flag per colour choice. Each positive flag at position i
        // assigns test_set[i] to the next free slot (sp_image1, sp_image2 and so on) and marks
        // kk[i] as used. For "0@1@0@2@1", positions 1, 3 and 4 are positive, so sp_image1 to
        // sp_image3 become test_set[1], test_set[3] and test_set[4], and i_count ends at 4.
        string[] sss = ss[16].Split('@');
        for (int i = 0; i < sss.Length; i++)
        {
            if (sss[i] != string.Empty)
            {
                if (int.Parse(sss[i]) > 0)
                {
                    if (i_count == 1)
                    {
                        sp_image1 = test_set[i];
                        kk[i] = true;
                    }
                    if (i_count == 2)
                    {
                        sp_image2 = test_set[i];
                        kk[i] = true;
                    }
                    if (i_count == 3)
                    {
                        sp_image3 = test_set[i];
                        kk[i] = true;
                    }
                    if (i_count == 4)
                    {
                        sp_image4 = test_set[i];
                        kk[i] = true;
                    }
                    if (i_count == 5)
                    {
                        sp_image5 = test_set[i];
                        kk[i] = true;
                    }
                    if (i_count == 6)
                    {
                        sp_image6 = test_set[i];
                        kk[i] = true;
                    }
                    i_count++;
                }
            }
        }

        //今日オリジナルカラーかどうかをチェック
        int knks = i_count;
        // With no positive flag, all six slots take the default sprites in order and i_count
        // becomes 6.
        if (i_count == 1)
        {
            i_count = 6;
            sp_image1 = sp_set_image1;
            sp_image2 = sp_set_image2;
            sp_image3 = sp_set_image3;
            sp_image4 = sp_set_image4;
            sp_image5 = sp_set_image5;
            sp_image6 = sp_set_image6;
        }
        else
        {
            // Otherwise the remaining slots from sp_image[knks] onward receive the unused test_set
            // entries in order. Continuing the example, knks starts at 4 and the unused positions
            // 0, 2 and 5 fill sp_image4, sp_image5 and sp_image6. i_count is not changed here.
            for (int i = 0; i < 6; i++)
            {
                if (!kk[i])
                {
                    if (knks == 2)
                    {
                        sp_image2 = test_set[i];
                    }
                    if (knks == 3)
                    {
                        sp_image3 = test_set[i];
                    }
                    if (knks == 4)
                    {
                        sp_image4 = test_set[i];
                    }
                    if (knks == 5)
                    {
                        sp_image5 = test_set[i];
                    }
                    if (knks == 6)
                    {
                        sp_image6 = test_set[i];
                    }
                    knks++;
                }

            }
        }

        // COLOR_SET is the exclusive upper bound of UnityEngine.Random.Range(int, int) and of the
        // recolour loops. Only sp_image1 up to sp_image(COLOR_SET - 1) therefore appear as
        // ordinary colours: 4 in the example gives colours 1 to 3, and the no-flag case of 6 gives
        // colours 1 to 5.
        COLOR_SET = i_count;

        //----------------------------------------------初期設定いじる----------------------------------------------
        //画面比率を求める
        float g_wh = (w * 0.9f) / (h);

        //プレイヤー描画エリア決定
        bpW = w * 0.105f;
        // bpW is the cell pitch and pW the drawn panel size, normally 10.5% and 10% of w. When
        // g_wh = 0.9w/h reaches 0.515, both follow the height instead. A 1080 by 1920 screen gives
        // g_wh 0.506, so bpW is 113.4 and pW is 108. A 1080 by 1600 screen gives 0.6075, so bpW is
        // 90.64 and pW is 86.52.
        pW = w * 0.1f;
        if (g_wh >= 0.515f)
        {
            bpW = h * 0.515f * 0.11f;
            pW = h * 0.515f * 0.105f;
        }

        //横長画面の判定
        bool wide_disp = false;
        float disp_w = w;
        // Screens wider than 0.7 of their height count as wide, and disp_w becomes w * (w / h).
        // For example 1536 by 2048 gives a ratio of 0.75 and disp_w 1152. Dialogs below are sized
        // from disp_w instead of w.
        if (w / h > 0.7f)
        {
            disp_w = w * (w / h);
            wide_disp = true;
        }

        // Movement speeds scale with the cell pitch, so speeds stay in proportion to the board at
        // any resolution. With bpW 113.4, MAX_SPEED is 17.01 and FLICK_MAX_SPEED is 39.69.
        MAX_SPEED = bpW * 0.15f;       //最大速度
        SPEED_UP = MAX_SPEED * 0.025f; //加速度
        // This second assignment is the one that remains, so SPEED_UP equals MAX_SPEED.
        // FLICK_SPEED_UP is MAX_SPEED * 0.07, which is 1.19 in the example.
        SPEED_UP = MAX_SPEED;       //加速度
        FLICK_MAX_SPEED = bpW * 0.35f;       //最大速度
        FLICK_SPEED_UP = MAX_SPEED * 0.035f * 2;       //加速度

        //パネル設定
        float ss1_x = w - (bpW * 9);

        //指定座標に設定
        for (int i = 0; i < MAX_X; i++)
        {
            // setPanelPos[i] = (i - 1) * bpW puts index 1 at the origin and index 0 one pitch to
            // the left or below: -113.4, 0 and 113.4 for i = 0, 1 and 2. The same table serves
            // both x and y, so cells are square. shoot_check is reset only for the first
            // min(MAX_X, 20) entries.
            setPanelPos[i] = (i - 1) * bpW;
            if (i < 20)
            {
                shoot_check[i] = false;
            }
        }

        //ラウンドクラスのスプライトデータ取得
        round_obj.transform.localPosition = new Vector3(0, h / 2 * 0.227f, 0);
        // Only this second position takes effect; the round banner starts one screen width to the
        // right, out of view.
        round_obj.transform.localPosition = new Vector3(w, h / 2 * 0.227f, 0);

        //ROUNDの文字
        round_img = round_obj.transform.Find("round").gameObject;
        round_img.GetComponent<RectTransform>().sizeDelta = new Vector2(w / 1080 * 975, w / 1080 * 419);

        ready_go = round_obj.transform.Find("ready_go").gameObject;
        ready_go.transform.localPosition = new Vector3(0, 0 - (w / 1080 * 419 / 2), 0);
        ready_go.GetComponent<RectTransform>().sizeDelta = new Vector2(w / 1080 * 504, w / 1080 * 206);
        // The earlier position is overwritten, so ready_go ends just below the ROUND image. Its y
        // scale of 0 keeps it invisible until something scales it up.
        ready_go.transform.localPosition = new Vector3(0, 0 - (w / 1080 * 419 / 2) - (w / 1080 * 206 / 2), 0);
        ready_go.transform.localScale = new Vector3(1, 0, 1);

        //カットイン
        cut_in_img.transform.localPosition = new Vector3(0 - w, 0, 0);
        // The cut-in keeps a 1352:500 ratio at disp_w wide and waits inactive one screen width to
        // the left.
        cut_in_img.GetComponent<RectTransform>().sizeDelta = new Vector2(disp_w, disp_w / 1352 * 500);
        cut_in_img.SetActive(false);

        //ハンマー発射装置
        hammer_canon.transform.localPosition = new Vector3(0, h / 2, 0);
        // The hammer launcher waits inactive at the top edge, 400 by 331 at w = 1080.
        hammer_canon.GetComponent<RectTransform>().sizeDelta = new Vector2(w / 1080 * 400, w / 1080 * 331);
        hammer_canon.SetActive(false);

        //ステージ設定で番号を変える
        string s_setNum = "";
        // Zero-pads stage_settype to three digits for sprite names: 7 gives "007", 42 gives "042"
        // and 123 stays "123". Zero or below falls back to "001".
        if (stage_settype >= 100) { s_setNum = "" + stage_settype; }
        else if (stage_settype >= 10) { s_setNum = "0" + stage_settype; }
        else if (stage_settype > 0) { s_setNum = "00" + stage_settype; }
        else { s_setNum = "001"; }

        //背景の生成
        backImage_set1[0] = Instantiate(backImage1) as GameObject;
        // SetParent with false keeps local values, so the positions set next are relative to
        // back_scroll.
        backImage_set1[0].transform.SetParent(back_scroll.transform, false);


        // bh is the height left above a 795-high band (at w = 1080). ghy centres that remainder in
        // the upper part of the screen and then lowers it by 7% of h.
        float bh = h - (w / 1080 * 795);
        float ghy = (h / 2) - (bh / 2) - (h * 0.07f);

        float bw = w;
        float ghx = w / 1080 * 1221;   //長さ

        //背景配置調整
        backImage_set1[0].transform.localPosition = new Vector3(0, ghy, 1);
        backImage_set1[0].transform.localScale = new Vector3(w, w / 1080 * 1221, 1);

        //-----------------------------

        int before_pac = 0;
        // Two copies of the lower background are built, j = 0 and 1. Each adds its bi01 and bi05
        // transforms to backImage_set3_pac, so slots 0 and 1 belong to copy 0 and slots 2 and 3 to
        // copy 1.
        for (int j = 0; j < 2; j++)
        {
            float bh3 = w / 1080 * 713;
            // Wide screens use a 768:352 proportion instead of 1080:713. ghy3 keeps the band's
            // bottom edge on the screen's bottom edge.
            if (wide_disp) { bh3 = w / 768 * 352; }
            float ghy3 = -(h * 0.5f - bh3 / 2);

            backImage_set3[j] = Instantiate(backImage3) as GameObject;
            backImage_set3[j].transform.SetParent(back_scroll.transform, false);
            backImage_set3[j].transform.localPosition = new Vector3(0, ghy3, 5);

            if (wide_disp)
            {
                backImage_set3[j].transform.localScale = new Vector3(w, w / 768 * 352, 1);
            }
            else
            {
                backImage_set3[j].transform.localScale = new Vector3(w, w / 1080 * 713, 1);
            }

            GameObject pac_back = backImage_set3[j].transform.Find("bi01").gameObject;

            backImage_set3_pac[before_pac] = pac_back.transform;
            before_pac++;
            if (wide_disp)
            {
                // Wide screens load the "ip_s" sprite set with its own scale, others load "s_";
                // for example "s_007_01" for stage_settype 7 on a narrow screen.
                pac_back.GetComponent<SpriteRenderer>().sprite = GetSpriteFromAssetBundle(assetBundleBack, "ip_s" + s_setNum + "_01", "png");
                pac_back.transform.localScale = new Vector3(1.171875f, 2.556818f, 0); //pc表示
            }
            else
            {
                pac_back.GetComponent<SpriteRenderer>().sprite = GetSpriteFromAssetBundle(assetBundleBack, "s_" + s_setNum + "_01", "png");
                pac_back.transform.localScale = new Vector3(0.8333336f, 1.262272f, 0); //Sp表示
            }

            // The parent is scaled by w in x, so a local x of j places copy 1's sprite one full
            // screen width to the right of copy 0's.
            pac_back.transform.localPosition = new Vector3(j, 0, pac_back.transform.localPosition.z);
            GameObject pac_line = backImage_set3[j].transform.Find("bi05").gameObject;
            backImage_set3_pac[before_pac] = pac_line.transform;
            before_pac++;

            if (wide_disp)
            {
                pac_line.GetComponent<SpriteRenderer>().sprite = GetSpriteFromAssetBundle(assetBundleBack, "ip_s" + s_setNum + "_05", "png");
                pac_line.transform.localScale = new Vector3(1.171875f, 2.556818f, 0); //pc表示
                // On wide screens the line sprite is also lowered to -0.42 in local units; the
                // narrow line keeps its prefab y.
                pac_line.transform.localPosition = new Vector3(j, -0.42f, pac_line.transform.localPosition.z);

            }
            else
            {

                pac_line.GetComponent<SpriteRenderer>().sprite = GetSpriteFromAssetBundle(assetBundleBack, "s_" + s_setNum + "_05", "png");
                pac_line.transform.localScale = new Vector3(0.8333336f, 1.262272f, 0); //Sp表示
                pac_line.transform.localPosition = new Vector3(j, pac_line.transform.localPosition.y, pac_line.transform.localPosition.z);

            }
        }

        back_black.transform.localPosition = new Vector3(0, 0, 0);
        back_black.transform.localScale = new Vector3(w, h, 1);
        back_black.SetActive(false);

        //敵埋め込みエリアスプライトを設定
        float gh3 = w / 1080 * 218;   //幅
        // topImage is a full-width band 218 tall at w = 1080, with its top flush with the screen
        // top because y = h/2 - gh3/2.
        topImage.transform.localScale = new Vector3(w, gh3, 1);
        topImage.transform.localPosition = new Vector3(0, (h / 2) - (gh3 / 2), 0);
        topImage.GetComponent<SpriteRenderer>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "top_waku_03", "png");
        topImage.GetComponent<SpriteRenderer>().size = new Vector2(1.0f, 1.0f);

        //各メニューボタンの設置

        setting_button.GetComponent<RectTransform>().sizeDelta = new Vector2(w / 1080 * 233 / 2, w / 1080 * 233 / 2);
        // The settings button sits in the top-right corner. It is inset by half its own size
        // (w/1080*233/4 is half of the w/1080*233/2 button) plus 2% of w. The collider below
        // matches its face and adds a depth of 0.1w.
        setting_button.transform.localPosition = new Vector3((w * 0.5f) - (w / 1080 * 233 / 4) - (w * 0.02f), (h * 0.5f) - (w / 1080 * 233 / 4) - (w * 0.02f), 0);
        setting_button.GetComponent<BoxCollider>().size = new Vector3(w / 1080 * 233 / 2, w / 1080 * 233 / 2, w * 0.1f);

        //ゲーム終了バナーの生成
        gameover_bar.GetComponent<RectTransform>().sizeDelta = new Vector2(disp_w, disp_w / 1003 * 905);
        // The game-over banner starts above the screen, its centre one banner height over the top
        // edge.
        gameover_bar.transform.localPosition = new Vector3(0, (h / 2) + (w / 1003 * 905), -1);
        gameover_bar.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuBacks, "out_fo_moves_02", "png");

        continue_bar.GetComponent<RectTransform>().sizeDelta = new Vector2(disp_w / 1080 * 981, disp_w / 1080 * 763);
        continue_bar.transform.localPosition = new Vector3(0, 0, 0);

        //継続ボタンのテキスト
        GameObject back_C_Text = continue_bar.transform.Find("Text").gameObject;
        back_C_Text.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.9f, h * 0.2f);
        // The title line sits near the top of the box: half the box height minus 0.06 disp_w,
        // because 0.8 * 0.25 * 0.3 is 0.06.
        back_C_Text.transform.localPosition = new Vector3(0, (disp_w / 1080 * 763 / 2) - (disp_w * 0.8f * 0.25f) * 0.3f, 0);
        back_C_Text.GetComponent<Text>().fontSize = (int)(disp_w * 0.05f);

        back_C_Text = continue_bar.transform.Find("sabText").gameObject;
        back_C_Text.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.9f, h * 0.2f);
        back_C_Text.transform.localPosition = new Vector3(0, 0, 0);
        back_C_Text.GetComponent<Text>().fontSize = (int)(disp_w * 0.04f);

        //ゲームクリアバナー
        clear_bar.GetComponent<RectTransform>().sizeDelta = new Vector2(w, w / 1500 * 500);
        // The clear banner starts with its bottom edge on the screen's top edge, so it is fully
        // out of view.
        clear_bar.transform.localPosition = new Vector3(0, (h / 2) + ((w / 1500 * 500) / 2), -1);

        //ラウンド文字の配布
        start_round_img[0] = round_img1;
        start_round_img[1] = round_img2;
        start_round_img[2] = round_img3;
        start_round_img[3] = round_img4;
        start_round_img[4] = round_img5;
        start_round_img[5] = round_img6;

        clear_bar_img.GetComponent<RectTransform>().sizeDelta = new Vector2(w / 1080 * 975, w / 1080 * 419);
        clear_bar_img.transform.localPosition = new Vector3(0, ((h * 0.3f / 2) - ((w / 1080 * 419) * 0.8f) / 2), 0);
        clear_bar_img.GetComponent<Image>().sprite = start_round_img[0];

        GameObject clear_bar_text = clear_bar.transform.Find("Text").gameObject;
        clear_bar_text.GetComponent<RectTransform>().sizeDelta = new Vector2(w / 1080 * 480, w / 1080 * 147);
        clear_bar_text.transform.localPosition = new Vector3(0, -(w / 1080 * 147 / 2), 0);

        //一括消去パネル
        oll_aPalne.GetComponent<RectTransform>().sizeDelta = new Vector2(w, h);

        //---------------------------アイテム用ボタン---------------------------

        ItemShot.transform.localPosition = new Vector3(-(w * 0.35f) + (w * 0.25f), -(h / 2) - (w * 0.25f / 250 * 177), -9);
        // The item button starts below the bottom edge. The item section further down repositions
        // it and caps its size at 250 by 177.
        ItemShot.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.25f, w * 0.25f / 250 * 177);

        //アイテム数を見せる
        GameObject ms_s = ItemShot.transform.Find("Text").gameObject;
        ms_s.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.12f, w * 0.12f);
        ms_s.transform.localPosition = new Vector3(w * 0.09f * 0.8f, -(w * 0.25f / 250 * 177 ) * 0.15f, 0);
        ms_s.GetComponent<Text>().fontSize = (int)(w * 0.12f * 0.375f);
        // The count label reads "×" followed by menu.player_item, for example "×3".
        ms_s.GetComponent<Text>().text = "×" + menu.player_item;

        //-----------------------------アイテム確認用-------------------------

        //アイテム説明
        Item_check.GetComponent<RectTransform>().sizeDelta = new Vector2(disp_w / 1080 * 981, disp_w / 1080 * 763);
        GameObject item_c = Item_check.transform.Find("Text").gameObject;
        item_c.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.8f, w * 0.09f);
        item_c.GetComponent<Text>().fontSize = (int)(disp_w * 0.05f);
        item_c.transform.localPosition = new Vector3(0, (disp_w / 1080 * 763 / 2) - (disp_w * 0.8f * 0.25f) * 0.3f, 0);

        GameObject item_c2 = Item_check.transform.Find("Text_con").gameObject;
        item_c2.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.8f, w * 0.09f);
        item_c2.GetComponent<Text>().fontSize = (int)(w * 0.035);
        item_c2.transform.localPosition = new Vector3(0, (disp_w / 981 * 763 / 2) - (disp_w * 0.8f * 0.25f) * 1.2f, 0);

        //使用時の消費予測

        GameObject item_c3 = Item_check.transform.Find("item_countcheck").gameObject;
        item_c3.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.4f, w * 0.09f);
        item_c3.transform.localPosition = new Vector3(w * 0.8f * 0.1f, w * 0.035f, 0);
        item_c3.GetComponent<Text>().text = "" + menu.player_item + "　→　" + (menu.player_item - 1);
        item_c3.GetComponent<Text>().fontSize = (int)(w * 0.035);

        //使用するアイテム
        GameObject item_volume = Item_check.transform.Find("Image").gameObject;
        item_volume.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.15f, w * 0.15f);
        item_volume.transform.localPosition = new Vector3(-(w * 0.8f / 2 * 0.25f), w * 0.035f, 0);
        item_volume.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "item_001", "png");

        //はい・いいえ
        GameObject item_c5 = Item_check.transform.Find("Item_on").gameObject;
        item_c5.GetComponent<RectTransform>().sizeDelta = new Vector2(disp_w / 1080 * 431, disp_w / 1080 * 130);
        // The yes and no buttons sit symmetrically at ±0.55 of the button width and 30% of the box
        // height below centre. The same offsets are reused for the give-up and skill dialogs.
        item_c5.transform.localPosition = new Vector3(-(disp_w / 1080 * 431 * 0.55f), -(disp_w / 1080 * 763 * 0.3f), 0);

        GameObject ms_s2 = item_c5.transform.Find("Text").gameObject;
        ms_s2.GetComponent<Text>().fontSize = (int)(w * 0.035);
        ms_s2.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.8f * 0.3f, w * 0.09f);

        GameObject item_c6 = Item_check.transform.Find("Item_off").gameObject;
        item_c6.GetComponent<RectTransform>().sizeDelta = new Vector2(disp_w / 1080 * 431, disp_w / 1080 * 130);
        item_c6.transform.localPosition = new Vector3(disp_w / 1080 * 431 * 0.55f, -(disp_w / 1080 * 763 * 0.3f), 0);

        GameObject ms_s3 = item_c6.transform.Find("Text").gameObject;
        ms_s3.GetComponent<Text>().fontSize = (int)(w * 0.035);
        ms_s3.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.8f * 0.3f, w * 0.09f);

        GameObject item_c4 = Item_check.transform.Find("Item_cansel").gameObject;
        item_c4.transform.localPosition = new Vector3(0, -(w * 0.18f), 0);
        item_c4.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.8f * 0.3f, w * 0.09f);

        GameObject ms_s5 = item_c4.transform.Find("Text").gameObject;
        ms_s5.GetComponent<Text>().fontSize = (int)(w * 0.035);
        ms_s5.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.8f * 0.3f, w * 0.09f);


        // The cancel button starts hidden, and the whole item dialog is hidden right after.
        item_c4.SetActive(false);

        Item_check.SetActive(false);

        //-----------------------------設定用ボタン------------------------------
        setting_menu.transform.localPosition = new Vector3(0, 0, -10);
        setting_menu.GetComponent<RectTransform>().sizeDelta = new Vector2(disp_w / 1080 * 980, disp_w / 1080 * 763);
        setting_menu.SetActive(false);
        setting_menu.GetComponent<Image>().sprite = setting_img2;

        setting_back.transform.localPosition = new Vector3(0, 0, -10);
        setting_back.GetComponent<RectTransform>().sizeDelta = new Vector2(w, h);

        //BGM設定ボタン
        GameObject bgm_set = setting_menu.transform.Find("bgm_set").gameObject;
        bgm_set.GetComponent<RectTransform>().sizeDelta = new Vector2(disp_w / 1080 * 485, disp_w / 1080 * 129);
        bgm_set.transform.localPosition = new Vector3(disp_w / 2 * 0.29f, h / 2 * 0.141f, 0);

        // The saved music setting decides the starting volume and the button face. On gives volume
        // 1 and volume_mute 0; off gives volume 0 and volume_mute 30.
        if (menu.player_bgm)
        {
            volume_mute = 0.0f; ;
            AudioSource.volume = 1.0f;
            bgm_set.GetComponent<Image>().sprite = menu_on;
        }
        else
        {
            AudioSource.volume = 0.0f;
            volume_mute = 30.0f;
            bgm_set.GetComponent<Image>().sprite = menu_off;
        }

        //SE設定ボタン
        GameObject se_set = setting_menu.transform.Find("se_set").gameObject;
        se_set.GetComponent<RectTransform>().sizeDelta = new Vector2(disp_w / 1080 * 485, disp_w / 1080 * 129);
        se_set.transform.localPosition = new Vector3(disp_w / 2 * 0.29f, -(h / 2 * 0.042f), 0);

        // The sound-effect setting only changes the button face here; no volume is touched.
        if (menu.player_se)
        {
            se_set.GetComponent<Image>().sprite = menu_on;
        }
        else
        {
            se_set.GetComponent<Image>().sprite = menu_off;
        }



        GameObject gameback_set = setting_menu.transform.Find("Image").gameObject;
        gameback_set.GetComponent<RectTransform>().sizeDelta = new Vector2(disp_w / 1080 * 177, disp_w / 1080 * 177);
        // The close icon sits at the menu's top-right corner, a quarter of its own size inside
        // that corner.
        gameback_set.transform.localPosition = new Vector3(disp_w / 1080 * 980 / 2 - disp_w / 1080 * 177 * 0.25f, disp_w / 1080 * 763 / 2 - disp_w / 1080 * 177 * 0.25f, 0);
        gameback_set.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuButton, "back_02", "png");

        //細部設定
        GameObject gameout_back = setting_menu.transform.Find("gameout_set").gameObject;
        gameout_back.GetComponent<RectTransform>().sizeDelta = new Vector2(disp_w / 1080 * 798, disp_w / 1080 * 128);
        gameout_back.transform.localPosition = new Vector3(0, -(h / 2 * 0.243f), 0);

        GameObject outback_text = gameout_back.transform.Find("Text").gameObject;
        outback_text.GetComponent<Text>().fontSize = (int)(w * 0.05f);
        outback_text.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.7f, w * 0.15f);


        GameObject ms_s6 = setting_menu.transform.Find("give_up_text").gameObject;
        // The give-up confirmation parts start hidden and are positioned in advance; their yes and
        // no buttons use the same offsets as the item dialog.
        ms_s6.SetActive(false);
        ms_s6.GetComponent<RectTransform>().sizeDelta = new Vector2(disp_w * 0.7f, disp_w * 0.15f);
        ms_s6.transform.localPosition = new Vector3(0, disp_w * 0.7f * 0.275f, 0);
        ms_s6.GetComponent<Text>().fontSize = (int)(disp_w * 0.04f);

        GameObject ms_s7 = setting_menu.transform.Find("give_up_checkt").gameObject;
        ms_s7.SetActive(false);
        ms_s7.GetComponent<RectTransform>().sizeDelta = new Vector2(disp_w * 0.7f, disp_w * 0.15f);
        ms_s7.transform.localPosition = new Vector3(0, 0, 0);
        ms_s7.GetComponent<Text>().fontSize = (int)(disp_w * 0.04f);

        GameObject ms_s8 = setting_menu.transform.Find("give_up_yes").gameObject;
        ms_s8.SetActive(false);
        ms_s8.GetComponent<RectTransform>().sizeDelta = new Vector2(disp_w / 1080 * 431, disp_w / 1080 * 130);
        ms_s8.transform.localPosition = new Vector3(-(disp_w / 1080 * 431 * 0.55f), -(disp_w / 1080 * 763 * 0.3f), 0);

        GameObject ms_s9 = setting_menu.transform.Find("give_up_no").gameObject;
        ms_s9.SetActive(false);
        ms_s9.GetComponent<RectTransform>().sizeDelta = new Vector2(disp_w / 1080 * 431, disp_w / 1080 * 130);
        ms_s9.transform.localPosition = new Vector3(disp_w / 1080 * 431 * 0.55f, -(disp_w / 1080 * 763 * 0.3f), 0);

        //----------------------------------------------ゲーム画面の生成----------------------------------------------

        //敵埋め込みエリアスプライトを設定
        gh3 = w / 1080 * 264;   //幅

        // Every board layer shares one origin: x = -(w/2 - 1.5 bpW - ss1_x/2), where ss1_x = w - 9
        // bpW is the width left over by nine pitches. At w = 1080 and bpW = 113.4 this is -340.2,
        // and y is 7% of h below centre. Background layers sit at z 0.1, panel and effect layers
        // at z -5.
        back_set.transform.localPosition = new Vector3(-((w / 2) - bpW - (bpW / 2) - (ss1_x / 2)), -(h * 0.07f), 0.1f);
        back_waku.transform.localPosition = new Vector3(-((w / 2) - bpW - (bpW / 2) - (ss1_x / 2)), -(h * 0.07f), 0.1f);
        back_panel.transform.localPosition = new Vector3(-((w / 2) - bpW - (bpW / 2) - (ss1_x / 2)), -(h * 0.07f), 0.1f);
        Panel_setting.transform.localPosition = new Vector3(-((w / 2) - bpW - (bpW / 2) - (ss1_x / 2)), -(h * 0.07f), -5);
        del_Panel_setting.transform.localPosition = new Vector3(-((w / 2) - bpW - (bpW / 2) - (ss1_x / 2)), -(h * 0.07f), -5);
        del_target_panel.transform.localPosition = new Vector3(-((w / 2) - bpW - (bpW / 2) - (ss1_x / 2)), -(h * 0.07f), -5);
        effect_setting.transform.localPosition = new Vector3(-((w / 2) - bpW - (bpW / 2) - (ss1_x / 2)), -(h * 0.07f), -5);
        copulation_panel.transform.localPosition = new Vector3(-((w / 2) - bpW - (bpW / 2) - (ss1_x / 2)), -(h * 0.07f), -5);
        setting.transform.localPosition = new Vector3(-((w / 2) - bpW - (bpW / 2) - (ss1_x / 2)), -(h * 0.07f), 0);

        //残り手数の生成
        size_panel = w * 0.025f;
        // Score digits are w * 0.025 wide and keep the 227:312 digit ratio.
        float size_pcl = (size_panel / 227 * 312);

        set_score.transform.localPosition = new Vector3(w * 0.05f, h * 0.44f, 0);
        // The six score digits start hidden under set_score. num_1 is the rightmost, each
        // following digit steps one width further left, and all of them show 0.
        set_score.SetActive(false);

        //数字1
        GameObject set_num = set_score.transform.Find("num_1").gameObject;
        set_num.GetComponent<RectTransform>().sizeDelta = new Vector3(w * 0.025f, size_pcl);
        set_num.transform.localPosition = new Vector3(0, 0, 0);
        set_num.GetComponent<Image>().sprite = num_images[0];

        //数字2
        set_num = set_score.transform.Find("num_2").gameObject;
        set_num.GetComponent<RectTransform>().sizeDelta = new Vector3(w * 0.025f, size_pcl);
        set_num.transform.localPosition = new Vector3(0 - (w * 0.025f), 0, 0);
        set_num.GetComponent<Image>().sprite = num_images[0];

        //数字3
        set_num = set_score.transform.Find("num_3").gameObject;
        set_num.GetComponent<RectTransform>().sizeDelta = new Vector3(w * 0.025f, size_pcl);
        set_num.transform.localPosition = new Vector3(0 - (w * 0.025f) * 2, 0, 0);
        set_num.GetComponent<Image>().sprite = num_images[0];

        //数字4
        set_num = set_score.transform.Find("num_4").gameObject;
        set_num.GetComponent<RectTransform>().sizeDelta = new Vector3(w * 0.025f, size_pcl);
        set_num.transform.localPosition = new Vector3(0 - (w * 0.025f) * 3, 0, 0);
        set_num.GetComponent<Image>().sprite = num_images[0];

        //数字5
        set_num = set_score.transform.Find("num_5").gameObject;
        set_num.GetComponent<RectTransform>().sizeDelta = new Vector3(w * 0.025f, size_pcl);
        set_num.transform.localPosition = new Vector3(0 - (w * 0.025f) * 4, 0, 0);
        set_num.GetComponent<Image>().sprite = num_images[0];

        //数字6
        set_num = set_score.transform.Find("num_6").gameObject;
        set_num.GetComponent<RectTransform>().sizeDelta = new Vector3(w * 0.025f, size_pcl);
        set_num.transform.localPosition = new Vector3(0 - (w * 0.025f) * 5, 0, 0);
        set_num.GetComponent<Image>().sprite = num_images[0];

        // The flick counter uses two slimmer digits, again with num_1 on the right.
        set_flick.transform.localPosition = new Vector3(-(w / 2 * 0.783f), (h / 2) - (w / 1080 * 218 * 0.4f), 0);
        GameObject set_num2 = set_flick.transform.Find("num_1").gameObject;
        set_num2.GetComponent<RectTransform>().sizeDelta = new Vector3(w * 0.02f, size_pcl);
        set_num2.transform.localPosition = new Vector3(0, 0, 0);

        set_num2 = set_flick.transform.Find("num_2").gameObject;
        set_num2.GetComponent<RectTransform>().sizeDelta = new Vector3(w * 0.02f, size_pcl);
        set_num2.transform.localPosition = new Vector3(0 - (w * 0.02f), 0, 0);

        //所持ゴールド
        set_gia.transform.localPosition = new Vector3((w * 0.5f) * 0.58f, (h / 2) - (w / 1080 * 218 * 0.6f), 0);

        GameObject num_back = set_gia.transform.Find("Image").gameObject;
        Sprite sp_getcoin_im = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "gcoin_02", "png");
        num_back.GetComponent<Image>().sprite = sp_getcoin_im;
        num_back.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.05f, w * 0.05f);
        // The coin icon sits left of the digits at -(0.12w + 0.025w), which is -156.6 at w = 1080.
        // The eight digits run from +64.8 (num_1) to -162 (num_8) in steps of 32.4.
        num_back.transform.localPosition = new Vector3(-(w * 0.03f * 1 * 4) - (w * 0.05f / 2), 0, 0);

        set_num = set_gia.transform.Find("num_1").gameObject;
        set_num.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.03f, w * 0.03f / 50 * 80);
        set_num.transform.localPosition = new Vector3(w * 0.03f * 1 * 2, 0, 0);

        set_num = set_gia.transform.Find("num_2").gameObject;
        set_num.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.03f, w * 0.03f / 50 * 80);
        set_num.transform.localPosition = new Vector3(w * 0.03f * 1 * 1, 0, 0);

        set_num = set_gia.transform.Find("num_3").gameObject;
        set_num.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.03f, w * 0.03f / 50 * 80);
        set_num.transform.localPosition = new Vector3(w * 0.03f * 1 * 0, 0, 0);

        //数字4
        set_num = set_gia.transform.Find("num_4").gameObject;
        set_num.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.03f, w * 0.03f / 50 * 80);
        set_num.transform.localPosition = new Vector3(-(w * 0.03f * 1 * 1), 0, 0);

        //数字5
        set_num = set_gia.transform.Find("num_5").gameObject;
        set_num.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.03f, w * 0.03f / 50 * 80);
        set_num.transform.localPosition = new Vector3(-(w * 0.03f * 1 * 2), 0, 0);

        //数字6
        set_num = set_gia.transform.Find("num_6").gameObject;
        set_num.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.03f, w * 0.03f / 50 * 80);
        set_num.transform.localPosition = new Vector3(-(w * 0.03f * 1 * 3), 0, 0);

        //数字7
        set_num = set_gia.transform.Find("num_7").gameObject;
        set_num.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.03f, w * 0.03f / 50 * 80);
        set_num.transform.localPosition = new Vector3(-(w * 0.03f * 1 * 4), 0, 0);

        //数字8
        set_num = set_gia.transform.Find("num_8").gameObject;
        set_num.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.03f, w * 0.03f / 50 * 80);
        set_num.transform.localPosition = new Vector3(-(w * 0.03f * 1 * 5), 0, 0);

        // setGia_check receives the coin count copied from menu.player_coin earlier in Start.
        setGia_check(player_g);

        fps_max.transform.localPosition = new Vector3(0, h * 0.425f, 0);
        fps_min.transform.localPosition = new Vector3(0, h * 0.4f, 0);

        select_yes.GetComponent<RectTransform>().sizeDelta = new Vector2(disp_w / 1080 * 431, disp_w / 1080 * 130);
        select_no.GetComponent<RectTransform>().sizeDelta = new Vector2(disp_w / 1080 * 431, disp_w / 1080 * 130);
        select_go_yes.GetComponent<RectTransform>().sizeDelta = new Vector2(disp_w * 0.5f, disp_w * 0.5f / 502 * 195);
        select_go_yes.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "out_fo_moves_04", "png");

        select_go_no.GetComponent<RectTransform>().sizeDelta = new Vector2(disp_w * 0.48f, disp_w * 0.48f / 459 * 172);
        select_go_no.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "out_fo_moves_05", "png");

        out_fo_moves.GetComponent<RectTransform>().sizeDelta = new Vector2(disp_w * 0.6f, disp_w * 0.6f / 613 * 218);
        out_fo_moves.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "out_fo_moves_03", "png");

        string router_num = "";
        // Uses the same three-digit padding as s_setNum. player_chara_id was forced to at least 1
        // earlier, so one of the three branches applies.
        if (menu.player_chara_id >= 100) { router_num = "" + menu.player_chara_id; }
        else if (menu.player_chara_id >= 10) { router_num = "0" + menu.player_chara_id; }
        else if (menu.player_chara_id > 0) { router_num = "00" + menu.player_chara_id; }

        // The character bundle is picked from date_get.assetBundleCharaS by player_chara_id, so
        // that array must hold an entry at that index. The textures feed Renderer materials and
        // the sprites feed UI Images.
        chara_texture1 = GetSpriteFromAssetBundleBack(date_get.assetBundleCharaS[menu.player_chara_id], "chara_" + router_num + "_01");
        chara_texture2 = GetSpriteFromAssetBundleBack(date_get.assetBundleCharaS[menu.player_chara_id], "chara_" + router_num + "_02");
        chara_texture3 = GetSpriteFromAssetBundleBack(date_get.assetBundleCharaS[menu.player_chara_id], "chara_" + router_num + "_03");

        chara_sprite1 = GetSpriteFromAssetBundle(date_get.assetBundleCharaS[menu.player_chara_id], "chara_" + router_num + "_01", "png");
        chara_sprite2 = GetSpriteFromAssetBundle(date_get.assetBundleCharaS[menu.player_chara_id], "chara_" + router_num + "_02", "png");
        chara_sprite3 = GetSpriteFromAssetBundle(date_get.assetBundleCharaS[menu.player_chara_id], "chara_" + router_num + "_03", "png");
        chara_catin = GetSpriteFromAssetBundle(date_get.assetBundleCharaS[menu.player_chara_id], "cutin_" + router_num, "png");

        //---------------------キャラ表示サイズ-------------------

        pc_w = 0.7f * (w / 1080 * 1000);
        // Character size keeps a 1000:778 ratio. On wide screens it follows the height instead: h
        // = 1920 gives pc_h 537.6 and pc_w about 691.
        pc_h = 0.7f * (w / 1080 * 778);
        if (w / h > 0.7f)
        {
            pc_h = h * 0.28f;
            pc_w = (h * 0.28f / 778) * 1000;
        }

        //ーーーーーーーーーーーーーーーースキル発動場所用ーーーーーーーーーーーーーーーーーーー

        shop_select.SetActive(false);
        shop_select.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.8f, h * 0.6f);
        // The shop panel starts inactive, one full screen height below centre.
        shop_select.transform.localPosition = new Vector3(0, -h, 0);

        player_chara.transform.localScale = new Vector3(pc_w, pc_h, 1);
        player_chara.GetComponent<Renderer>().material.mainTexture = chara_texture1;
        player_chara.transform.localPosition = new Vector3(-((w * 0.25f)), -((h * 0.3f)), -1);

        // The scale and position just set are overwritten. The character is enlarged 1.5 times and
        // parked with its right edge on the screen's left edge, at x = -(w/2 + 1.5 pc_w / 2).
        player_chara.transform.localScale = new Vector3(pc_w * 1.5f, pc_h * 1.5f, 1);
        player_chara.transform.localPosition = new Vector3(-((w / 2) + (pc_w * 1.5f) / 2), -((h * 0.375f)), -1);

        GameObject add_image_chara = result.transform.Find("r_chara").gameObject;

        float chara_w_ss = w * 0.8f;
        float chara_h_ss = chara_w_ss / 1000 * 778;

        //-------------------勝利画面バトル風演出用オブジェクト------------------
        bat_chara.transform.localScale = new Vector3(pc_w, pc_h, 1);
        // The battle-style character also starts just off the left edge, at normal size.
        bat_chara.transform.localPosition = new Vector3(-(w * 0.5f) - pc_w / 2, -pc_h * 0.25f, -1);

        player_shadow.transform.localScale = new Vector3(pc_w, pc_h, 1);
        player_shadow.GetComponent<Renderer>().material.mainTexture = chara_texture1;
        player_shadow.transform.localPosition = new Vector3(-((w * 0.25f)), -((h * 0.3f)), 0);
        // The shadow copies the character texture and the first position, but starts inactive.
        player_shadow.SetActive(false);

        //--------------------敵のデータを設定------------------
        float set_x = player_chara.transform.localPosition.x - setting.transform.localPosition.x;
        float set_y = player_chara.transform.localPosition.y - setting.transform.localPosition.y;

        //敵一体目のスプライトを設定
        enemy_img.transform.localPosition = new Vector3(0, h * 0.05f, 0);
        // The three enemy images share one spot, 5% of h above centre.
        enemy_img2.transform.localPosition = new Vector3(0, h * 0.05f, 0);
        enemy_img3.transform.localPosition = new Vector3(0, h * 0.05f, 0);

        // For each enemy slot, enemy_type is padded to three digits and two sprites, _01 and _02,
        // are taken from the enemy bundle. A type of 0 or below leaves router_num empty.
        for (int n = 0; n < 3; n++)
        {
            //アセットバンドル書き換え

            router_num = "";
            if (enemy_type[n] >= 100) { router_num = "" + enemy_type[n]; }
            else if (enemy_type[n] >= 10) { router_num = "0" + enemy_type[n]; }
            else if (enemy_type[n] > 0) { router_num = "00" + enemy_type[n]; }
            enemy_oll_img[n] = GetSpriteFromAssetBundle(assetBundleEnemy, "e_chara_" + router_num + "_01", "png");
            enemyD_oll_img[n] = GetSpriteFromAssetBundle(assetBundleEnemy, "e_chara_" + router_num + "_02", "png");

            //敵は画面サイズで調節
            float x = enemy_oll_img[n].bounds.size.x * 100;
            // bounds.size is measured in world units. Multiplying by 100 in these two lines gives
            // pixels when the sprite was imported at 100 pixels per unit.
            float y = enemy_oll_img[n].bounds.size.y * 100;

            // Width is fixed at 0.4 disp_w and height keeps the sprite's ratio: a 500 by 750
            // sprite at disp_w 1080 becomes 432 by 648.
            enemy_sizeX[n] = disp_w * 0.4f;
            enemy_sizeY[n] = (disp_w * 0.4f) / x * y;

            // Both resize fractions reduce to 1 - 0.3/0.4 = 0.25, because x and y cancel. The
            // tall-sprite branch below computes them the other way round and reaches the same
            // 0.25, and it leaves enemy_sizeX and enemy_sizeY as they are.
            enemy_resizeX[n] = 1 - (disp_w * 0.3f / (disp_w * 0.4f));
            enemy_resizeY[n] = 1 - ((disp_w * 0.3f / x * y) / ((disp_w * 0.4f) / x * y));

            if (enemy_sizeY[n] > (disp_w * 0.4f))
            {
                enemy_resizeY[n] = 1 - (disp_w * 0.3f / (disp_w * 0.4f));
                enemy_resizeX[n] = 1 - ((disp_w * 0.3f / y * x) / ((disp_w * 0.4f) / y * x));
            }

            // The first sprite of each slot goes to the matching image. Slot n must have a
            // loadable sprite, since its bounds were already read above.
            if (n == 0) { enemy_img.GetComponent<Image>().sprite = enemy_oll_img[n]; }
            if (n == 1) { enemy_img2.GetComponent<Image>().sprite = enemy_oll_img[n]; }
            if (n == 2) { enemy_img3.GetComponent<Image>().sprite = enemy_oll_img[n]; }
        }


        enemy_img.GetComponent<RectTransform>().sizeDelta = new Vector2(enemy_sizeX[0], enemy_sizeY[0]);
        enemy_img2.GetComponent<RectTransform>().sizeDelta = new Vector2(enemy_sizeX[1], enemy_sizeY[1]);
        enemy_img3.GetComponent<RectTransform>().sizeDelta = new Vector2(enemy_sizeX[2], enemy_sizeY[2]);

        enemy_effect.GetComponent<RectTransform>().sizeDelta = new Vector2((float)(w / 1080 * 509), (float)(w / 1080 * 472));
        enemy_effect.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "clear_bonus_02", "png");

        get_deedbox.GetComponent<RectTransform>().sizeDelta = new Vector2(disp_w * 0.4f, disp_w * 0.4f);

        //ゲットボックスの数値定義
        GameObject get_dee = get_deedbox.transform.Find("set_score").gameObject;

        size_panel = disp_w * 0.075f;
        for (int i = 0; i < 5; i++)
        {
            int numss = i + 1;
            GameObject score_nums = get_dee.transform.Find("num_" + numss).gameObject;
            score_nums.GetComponent<RectTransform>().sizeDelta = new Vector3(size_panel, size_panel / 50 * 80);
            // The five box digits are 0.075 disp_w wide with a 50:80 ratio and start at 0.
            score_nums.GetComponent<Image>().sprite = num_images[0];
        }

        //マスコットキャラオブジェクト設定
        for (int i = 0; i < 20; i++)
        {
            // Twenty coin sprites wait at the box position with scale zero, invisible until scaled
            // up. get_gia_imgC keeps one counter per coin, starting at 0.
            get_gia[i].transform.localPosition = get_deedbox.transform.localPosition;
            get_gia[i].GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.1f, w * 0.1f);
            get_gia[i].transform.localScale = new Vector3(0, 0, 0);
            get_gia[i].GetComponent<Image>().sprite = sp_getcoin_im;
            get_gia_imgC[i] = 0;
        }

        //----------追加ブロック設定予約初期化---------
        for (int i = 0; i < 30; i++)
        {
            // add_panel_set holds up to 30 lines. The add-panel file read later stores line y in
            // slot y, so that file must have at most 30 lines.
            add_panel_set[i] = string.Empty;
        }

        shuffleI.transform.localPosition = new Vector3(0, 0, 0);
        shuffleI.SetActive(false);
        shuffleI.GetComponent<RectTransform>().sizeDelta = new Vector2(w / 1080 * 708, w / 1080 * 308);

        //--------------------キャラクターデータ確認--------------------
        string[] chara_pops = new string[10];
        if (debug == 0)
        {
            // Outside debug the character record comes from chara_database split on '&'; debug
            // uses a fixed eight-field record. Fields read below are [2] the attribute, [4], [5]
            // and [6] the skill strings for levels below 50, 50 to 99 and 100 and up, and [7]
            // chara_type.
            chara_pops = chara_database.Split('&');
        }
        else
        {
            chara_pops[0] = "2";            //キャラID
            chara_pops[1] = "刀子";         //キャラ名
            chara_pops[2] = "2";           //キャラの属性
            chara_pops[3] = "2";            //最大ゲージ量
            chara_pops[4] = "0,2,1,0,1";      //スキル能力１
            chara_pops[5] = "0,2,3,0,30";     //スキル能力２
            chara_pops[6] = "0,2,3,0,3@0,1,2,0,2";   //スキル能力３
            chara_pops[7] = "120";
        }

        // An empty attribute field keeps chara_attribute's previous value.
        if (chara_pops[2] != string.Empty)
        {
            chara_attribute = int.Parse(chara_pops[2]);
        }

        // Baseline values, set before the character's own numbers are read from setup_data_box.
        chara_requirement = 0;
        skill_type = 5;
        skill_power = 3;

        setup_data_box = string.Empty;
        // Looks for the player's row in menu.chara_database_status by the id in its first comma
        // field. When several rows match, the last one wins. In debug the result is replaced by a
        // fixed row.
        for (int i = 0; i < menu.chara_data_count; i++)
        {
            if (menu.chara_database_status[i] != string.Empty)
            {
                string[] chara_dbs = menu.chara_database_status[i].Split(',');
                int cid = int.Parse(chara_dbs[0]);
                if (cid == menu.player_chara_id)
                {
                    setup_data_box = menu.chara_database_status[i];
                }
            }
        }

        if (debug == 1)
        {
            // Fields of this row as read below: [1] becomes database_charaRN, [2]
            // chara_requirement, [3] charaLevel, [4] chara_exp and [6] chara_over_count. Here that
            // means 120, 120, level 1, 0 and 1.
            setup_data_box = "1,120,120,1,0,1,1,";
        }

        serihu.transform.localPosition = new Vector3(disp_w / 2 * 0.22f, -(h / 2 * 0.52f), 0);
        serihu_i = serihu.transform.Find("Image").gameObject;
        serihu_i.transform.localPosition = new Vector3(0, 0, 0);
        serihu_i.GetComponent<RectTransform>().sizeDelta = new Vector2(disp_w / 1080 * 276, disp_w / 1080 * 158);
        serihu_t = serihu.transform.Find("Text").gameObject.GetComponent<Text>();
        serihu_t.transform.localPosition = new Vector3(0, h / 2 * 0.035f, 0);
        serihu_t.GetComponent<RectTransform>().sizeDelta = new Vector2(disp_w / 2 * 0.781f, disp_w / 1080 * 158);
        // Font size is a tenth of the bubble's text width.
        serihu_t.fontSize = (int)(disp_w / 2 * 0.781f / 10);

        //ゲージ初期化
        skill_gage.transform.localScale = new Vector3(w * 0.25f, w * 0.25f, 1);
        // The gauge starts 0.25w square with its centre half its size below the bottom edge; the
        // full-gauge branch further down enlarges and moves it.
        skill_gage.transform.localPosition = new Vector3(-((w / 2) - (w * 0.25f) * 0.3f), -((h / 2) + (w * 0.25f) * 0.5f), -9);
        skill_gage.GetComponent<BoxCollider>().size = new Vector3(1, 1, w * 0.25f);
        // Reset here, and recomputed from the gauge values further down.
        skill_gage_num = 0.0f;

        //--------------------獲得金額設定------------------
        Dictionary<string, string> csh_data3 = new Dictionary<string, string>();
        csh_data3.Add("uuid", start.gameids);
        csh_data3.Add("charaD", setup_data_box);

        //--------------------キャラ存在判定＆デバフ確認------------------
        csh_data3 = new Dictionary<string, string>();
        csh_data3.Add("uuid", start.gameids);
        string[] mmm_cor2 = setup_data_box.Split(',');
        // The level field [3] is parsed into charaLevel and also added to the form as text under
        // "lever".
        charaLevel = int.Parse(mmm_cor2[3]);
        csh_data3.Add("lever", mmm_cor2[3]);
        chara_exp = int.Parse(mmm_cor2[4]);
        chara_over_count = int.Parse(mmm_cor2[6]);


        //----------------------キャラレベルに基づきプレイヤー経験ポイント取得-----------------

        if (debug == 0)
        {
            // Outside debug, scans the first 200 rows of menu.emprical_value for the row whose
            // first field equals the level, and copies its first three numbers. The last match
            // wins, and every scanned row must parse. In debug, emprical_value keeps its previous
            // contents.
            for (int i = 0; i < 200; i++)
            {
                string[] status = menu.emprical_value[i].Split(',');
                if (int.Parse(status[0]) == int.Parse(mmm_cor2[3]))
                {
                    emprical_value[0] = int.Parse(status[0]);
                    emprical_value[1 + 0] = int.Parse(status[1]);
                    emprical_value[2 + 0] = int.Parse(status[2]);
                }
            }
        }

        //ーー-------------------------------キャラのスキル条件をため込む--------------------------
        if (int.Parse(mmm_cor2[3]) >= 100)
        {
            // The level picks the skill string: 100 or more uses chara_pops[6], 50 to 99 uses [5],
            // and anything lower uses [4]. The debug row's level 1 picks "0,2,1,0,1".
            skill_detailed = chara_pops[6];
        }
        else if (int.Parse(mmm_cor2[3]) >= 50)
        {
            skill_detailed = chara_pops[5];
        }
        else
        {
            skill_detailed = chara_pops[4];
        }

        string str_s = skill_detailed;
        string[] ska2 = new string[10];
        string[] ska = new string[10];

        //時間データの有無
        if (0 <= str_s.IndexOf("@"))
        {
            // With an '@', only the part before the first '@' is used: "0,2,3,0,3@0,1,2,0,2" gives
            // ska = {0, 2, 3, 0, 3}.
            ska2 = str_s.Split('@');
            ska = ska2[0].Split(',');
        }
        else
        {
            ska = str_s.Split(',');
        }

        //ーーー-------------------------------スキル発動の必要条件と消費ゲージを設定--------------------------
        if (int.Parse(ska[1]) == 1) { skill_skip = true; }
        // This block only ever sets skill_skip to true: when ska[1] is 1, or ska[2] is 99 or 100.
        // Otherwise skill_skip keeps its previous value; "0,2,1,0,1" sets nothing.
        if (int.Parse(ska[2]) == 99)
        {
            skill_skip = true;
        }
        else if (int.Parse(ska[2]) == 100)
        {
            skill_skip = true;
        }

        string[] chara_status = setup_data_box.Split(',');

        //キャラ使用時の消費値表示
        int set_cost = int.Parse(chara_status[1]);
        // database_charaRN comes from field [1] and chara_requirement from field [2]. The
        // full-gauge tests below compare these two values.
        database_charaRN = set_cost;
        chara_requirement = int.Parse(chara_status[2]);

        GameObject skill_icon_back = skill_gage.transform.Find("skill_icon_back").gameObject;
        skill_icon_back.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuChara, "skill_col_type_02", "png");
        ////-------------------アイテムの生成--------------------

        GameObject Pitem = skill_gage.transform.Find("skill_picon").gameObject;

        ItemShot.transform.localPosition = new Vector3(-(w * 0.35f) + (w * 0.25f), -(h / 2) - (w * 0.25f / 250 * 177), -9);

        // The item button size is capped at 250 by 177. At w = 1080, 0.25w is 270, so the fixed
        // size is used; at w = 800 the button is 200 by about 141.6.
        if ((w * 0.25f) > 250)
        {
            ItemShot.GetComponent<RectTransform>().sizeDelta = new Vector2(250, 177);
        }
        else
        {
            ItemShot.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.25f, w * 0.25f / 250 * 177);
        }

        GameObject ms_s4 = ItemShot.transform.Find("Text").gameObject;
        ms_s4.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.12f, w * 0.12f);
        ms_s4.GetComponent<Text>().fontSize = (int)(w * 0.12f * 0.375f);
        ms_s4.GetComponent<Text>().text = "×" + menu.player_item; ;

        // Attributes 1 to 5 tint the icon back with alpha 0, so it stays transparent, and show
        // sp_image1 to sp_image5, whatever colour sprite the ss[16] step placed in that slot. Any
        // other attribute leaves both untouched.
        if (chara_attribute == 1)
        {
            skill_icon_back.GetComponent<Image>().color = new Color(1f, 0.25882354f, 0.22745098f, 0f);
            Pitem.GetComponent<Image>().sprite = sp_image1;
        }
        if (chara_attribute == 2)
        {
            skill_icon_back.GetComponent<Image>().color = new Color(0.22745098f, 1f, 0.32941177f, 0f);
            Pitem.GetComponent<Image>().sprite = sp_image2;
        }
        if (chara_attribute == 3)
        {
            skill_icon_back.GetComponent<Image>().color = new Color(1f, 0.9137255f, 0.22745098f, 0f);
            Pitem.GetComponent<Image>().sprite = sp_image3;
        }
        if (chara_attribute == 4)
        {
            skill_icon_back.GetComponent<Image>().color = new Color(0.67058825f, 0.22745098f, 1f, 0f);
            Pitem.GetComponent<Image>().sprite = sp_image4;
        }
        if (chara_attribute == 5)
        {
            skill_icon_back.GetComponent<Image>().color = new Color(0.22745098f, 0.45882353f, 1f, 0f);
            Pitem.GetComponent<Image>().sprite = sp_image5;
        }

        //しきい値を解放
        GameObject Picon = skill_gage.transform.Find("skill_icon").gameObject;

        // The same level field [3] selects the skill string again, this time also giving
        // skill_color 0, 1 or 2 as the icon tier.
        int skill_levelset = int.Parse(chara_status[3]);
        string skill_position = "";
        string skill_keys = "名称";
        int skill_color = 0;

        if (skill_levelset >= 100)
        {
            skill_position = chara_pops[6];
            skill_color = 2;
        }
        else if (skill_levelset >= 50)
        {
            skill_position = chara_pops[5];
            skill_color = 1;
        }
        else
        {
            skill_position = chara_pops[4];
        }

        int skine_img = 0;

        // With an '@', field 1 of the first segment sets skine_img. 1 gives 4; 2 gives 1 (or 3 if
        // the second segment's field 1 is 3); 3 gives 2 (or 3 if that field is 2); 5 and 6 stay as
        // they are; other values leave 0. "0,2,3,0,3@0,1,2,0,2" has 2 and then 1, so skine_img is
        // 1.
        if (0 <= skill_position.IndexOf("@"))
        {
            string[] ssp = skill_position.Split('@');
            string[] sppq = ssp[0].Split(',');

            if (int.Parse(sppq[1]) == 1)
            {
                skine_img = 4;
            }

            if (int.Parse(sppq[1]) == 2)
            {
                skine_img = 1;

                string[] sppq2 = ssp[1].Split(',');
                if (int.Parse(sppq2[1]) == 3)
                {
                    skine_img = 3;
                }
            }

            if (int.Parse(sppq[1]) == 3)
            {
                skine_img = 2;

                string[] sppq2 = ssp[1].Split(',');
                if (int.Parse(sppq2[1]) == 2)
                {
                    skine_img = 3;
                }
            }

            if (int.Parse(sppq[1]) == 5)
            {
                skine_img = 5;
            }

            if (int.Parse(sppq[1]) == 6)
            {
                skine_img = 6;
            }

        }
        else
        {
            // Without an '@', skine_img starts as field 1 itself and is then remapped 1→4, 2→1 and
            // 3→2, keeping 5 and 6. A 4 or any unlisted value passes through unchanged here,
            // whereas in the '@' branch such values give 0.
            string[] ssp = skill_position.Split(',');
            skine_img = int.Parse(ssp[1]);
            if (int.Parse(ssp[1]) == 1)
            {
                skine_img = 4;
            }
            if (int.Parse(ssp[1]) == 2)
            {
                skine_img = 1;
            }
            if (int.Parse(ssp[1]) == 3)
            {
                skine_img = 2;
            }

            if (int.Parse(ssp[1]) == 5)
            {
                skine_img = 5;
            }

            if (int.Parse(ssp[1]) == 6)
            {
                skine_img = 6;
            }
        }

        if (skine_img > 0)
        {
            // Icon index from kind and tier: skine_img 1 with tier 0 gives 0 (skill_icon_01_1),
            // and skine_img 3 with tier 2 gives 8 (skill_icon_03_3). A skine_img of 0 leaves the
            // icon as it was.
            pb_num = ((skine_img - 1) * 3) + (skill_color);
            Picon.GetComponent<Image>().sprite = skill_icons[pb_num];
        }
        //獲得できた場合は使えるようにしちゃう
        if (chara_requirement >= database_charaRN)
        {
            // A gauge at or above the cost is clamped to the cost, and the full-gauge decorations
            // meta_lite, the icon back and skill_max are shown.
            chara_requirement = database_charaRN;

            GameObject kasagoso = skill_gage.transform.Find("meta_lite").gameObject;
            kasagoso.SetActive(true);
            skill_icon_back.SetActive(true);

            GameObject kasagoso2 = skill_gage.transform.Find("skill_max").gameObject;
            kasagoso2.SetActive(true);
        }

        //ーー--------拡大しつつ、座標調節を行う------ーー

        //移動座標
        float pos_max_x = w * 0.35f;
        float pos_min_x = w * 0.25f;
        float pos_x = -((w / 2) - (pos_max_x / 2));
        float pos_x2 = -((w / 2) - (pos_min_x / 2));
        float pos_y = -((h / 2) - (pos_max_x / 2));
        float pos_y2 = -((h / 2) - (pos_min_x / 2));

        // pos_xd and pos_yd both work out to 0.05w. The 0.35w and 0.25w boxes are each centred
        // half their size inside the corner, so the difference is half of the 0.1w growth.
        float pos_xd = pos_x - pos_x2;
        float pos_yd = pos_y - pos_y2;

        //拡大サイズ変更
        skill_gage.transform.localScale = new Vector3(w * 0.25f, w * 0.25f, 1);
        // Reapplies the starting scale and position, so the full-gauge move below starts from a
        // known place.
        skill_gage.transform.localPosition = new Vector3(-((w / 2) - (w * 0.25f) * 0.3f), -((h / 2) + (w * 0.25f) * 0.5f), -9);

        //超えたので拡大する
        if (chara_requirement >= database_charaRN)
        {
            // A full gauge grows the skill button to 0.35w and shifts it 0.05w right and 0.05w
            // down. The item button is pushed 0.1w right to make room.
            skill_gage.transform.localScale = new Vector3(w * 0.35f, w * 0.35f, 1);
            skill_gage.transform.localPosition += new Vector3(pos_xd, pos_yd * (-1), 0);
            ItemShot.transform.localPosition += new Vector3(pos_xd + (w * 0.1f) / 2, 0, 0);
            //メーター上昇
            skill_max_action = 1;
        }

        skill_gage.GetComponent<BoxCollider>().size = new Vector3(1, 1, w * 0.25f);
        // Simplifies to 0.49 * chara_requirement / database_charaRN. A gauge of 60 out of 120
        // gives 0.245 and a fill of 0.445 below; a full gauge gives a fill of 0.69.
        skill_gage_num = (float)chara_requirement * 0.49f / (float)(database_charaRN * 0.49f) * 0.49f;

        GameObject kasagoso3 = skill_gage.transform.Find("meta").gameObject;
        // The meter fill starts from a 0.2 base, so even an empty gauge shows a fifth.
        kasagoso3.GetComponent<Image>().fillAmount = (0.2f + skill_gage_num);

        float rdsa = w / 1080 * 980;
        float rdsa2 = w / 1080 * 763;

        //タゲ画面
        stage_target_menu.GetComponent<RectTransform>().sizeDelta = new Vector2(rdsa, rdsa2);
        // The target panel is made active but placed just above the screen, with its bottom edge
        // on the top edge.
        stage_target_menu.transform.localPosition = new Vector3(0, (h / 2) + (rdsa2 / 2), 0);
        stage_target_menu.SetActive(true);

        GameObject rdsa6 = stage_target_menu.transform.Find("Text").gameObject;
        rdsa6.GetComponent<Text>().fontSize = (int)(w * 0.9f * 0.05f);
        rdsa6.GetComponent<RectTransform>().sizeDelta = new Vector2(rdsa, w * 0.9f * 0.1f);
        rdsa6.transform.localPosition = new Vector3(0, (rdsa2 / 2) - (w * 0.9f * 0.1f) * 0.75f, 0);

        //ステージ条件のテキスト変更
        if (int.Parse(ss[10]) == 2)
        {
            // Two rounds add a "double" label and three rounds a "triple" one; other ss[10] values
            // leave TextDouble in its prefab state. Wide screens place the label higher, at 0.375
            // instead of 0.275 of 0.7 disp_w.
            rdsa6 = stage_target_menu.transform.Find("TextDouble").gameObject;
            rdsa6.SetActive(true);
            rdsa6.GetComponent<Text>().fontSize = (int)(w * 0.9f * 0.05f);
            rdsa6.GetComponent<Text>().text = "ダブルステージ！";
            rdsa6.GetComponent<RectTransform>().sizeDelta = new Vector2(rdsa, w * 0.9f * 0.1f);

            if (wide_disp)
            {
                rdsa6.transform.localPosition = new Vector3(0, (disp_w * 0.7f) * 0.375f, 0);
            }
            else
            {
                rdsa6.transform.localPosition = new Vector3(0, (disp_w * 0.7f) * 0.275f, 0);
            }

        }

        if (int.Parse(ss[10]) == 3)
        {
            rdsa6 = stage_target_menu.transform.Find("TextDouble").gameObject;
            rdsa6.SetActive(true);
            rdsa6.GetComponent<Text>().fontSize = (int)(w * 0.9f * 0.05f);
            rdsa6.GetComponent<Text>().text = "トリプルステージ！";
            rdsa6.GetComponent<RectTransform>().sizeDelta = new Vector2(rdsa, w * 0.9f * 0.1f);
            if (wide_disp)
            {
                rdsa6.transform.localPosition = new Vector3(0, (disp_w * 0.7f) * 0.375f, 0);
            }
            else
            {
                rdsa6.transform.localPosition = new Vector3(0, (disp_w * 0.7f) * 0.275f, 0);
            }
        }

        //ーーーーーーーーーーーーーーーーーーースキル発動アラートーーーーーーーーーーーーーーーーーーー

        alpha.GetComponent<RectTransform>().sizeDelta = new Vector2(w, h);
        // A half-transparent black full-screen overlay that sits behind the skill dialog.
        alpha.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.5f);

        skill_check.GetComponent<RectTransform>().sizeDelta = new Vector2(disp_w / 1080 * 981, disp_w / 1080 * 763);
        GameObject skill_t = skill_check.transform.Find("Text").gameObject;
        skill_t.GetComponent<RectTransform>().sizeDelta = new Vector2(disp_w * 0.8f, w * 0.15f);
        skill_t.GetComponent<Text>().fontSize = (int)(disp_w * 0.05f);
        skill_t.GetComponent<Text>().text = "スキル発動確認";
        skill_t.transform.localPosition = new Vector3(0, (disp_w / 1080 * 763 / 2) - (disp_w * 0.8f * 0.25f) * 0.3f, 0);

        GameObject skill_t2 = skill_check.transform.Find("sabText").gameObject;
        skill_t2.GetComponent<RectTransform>().sizeDelta = new Vector2(disp_w * 0.8f, w * 0.15f);
        skill_t2.GetComponent<Text>().fontSize = (int)((disp_w * 0.8f * 0.25f) * 0.2f);
        skill_t2.GetComponent<Text>().text = "スキルゲージを全て消費して、\nスキルを発動します。";
        skill_t2.transform.localPosition = new Vector3(0, 0, 0);

        //発動停止ボタン
        float btn_size2 = disp_w / 1080 * 431;
        float btn_size3 = disp_w / 1080 * 130;
        GameObject skill_set = skill_check.transform.Find("setskill_ok").gameObject;
        skill_set.GetComponent<RectTransform>().sizeDelta = new Vector2(btn_size2, btn_size3);
        skill_set.transform.localPosition = new Vector3(0, 0, 0);
        skill_set.SetActive(false);

        //はい選択
        GameObject s_Yes = skill_check.transform.Find("skill_Yes").gameObject;
        s_Yes.GetComponent<RectTransform>().sizeDelta = new Vector2(btn_size2, btn_size3);
        s_Yes.transform.localPosition = new Vector3(-(btn_size2 * 0.75f), -(btn_size3 * 0.25f), 0);
        // This position replaces the one set just before it, matching the yes button of the other
        // dialogs.
        s_Yes.transform.localPosition = new Vector3(-(disp_w / 1080 * 431 * 0.55f), -(disp_w / 1080 * 763 * 0.3f), 0);

        GameObject s_Yes_t = s_Yes.transform.Find("Text").gameObject;
        s_Yes_t.GetComponent<RectTransform>().sizeDelta = new Vector2(btn_size2, btn_size3);
        s_Yes_t.GetComponent<Text>().fontSize = (int)(btn_size2 * 0.2f);

        //いいえ選択
        GameObject s_no = skill_check.transform.Find("skill_No").gameObject;
        s_no.GetComponent<RectTransform>().sizeDelta = new Vector2(btn_size2, btn_size3);
        s_no.transform.localPosition = new Vector3(disp_w / 1080 * 431 * 0.55f, -(disp_w / 1080 * 763 * 0.3f), 0);

        GameObject s_no_t = s_no.transform.Find("Text").gameObject;
        s_no_t.GetComponent<RectTransform>().sizeDelta = new Vector2(btn_size2, btn_size3);
        s_no_t.GetComponent<Text>().fontSize = (int)(btn_size2 * 0.2f);
        //ーーーーーーーーーーーーーーーーーーースキル座標入力の追加ーーーーーーーーーーーーーーーーーーーー

        skill_p_tap.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.8f, gh3 * 0.75f);
        // The tap prompt hangs from the top edge and is three quarters of gh3 tall; gh3 is by now
        // the 264-based value set before the board layout.
        skill_p_tap.transform.localPosition = new Vector3(0, (h / 2) - (gh3 * 0.75f) / 2, 0);
        skill_p_tap.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuBacks, "popwaku_001", "png");

        GameObject skill_t3 = skill_p_tap.transform.Find("Text").gameObject;
        skill_t3.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.8f, gh3 * 0.75f);
        skill_t3.GetComponent<Text>().fontSize = (int)(disp_w * 0.04f);
        skill_t3.GetComponent<Text>().text = "発動する箇所を選び、\nスキル発動ボタンを押してください";

        skill_hani1.transform.localPosition = new Vector3(0, 0, 0);
        skill_hani1.SetActive(false);
        // skill_hani1 outlines a three-by-three block of cells at the cell pitch; skill_hani2 is
        // the size of one panel.
        skill_hani1.GetComponent<RectTransform>().sizeDelta = new Vector2(bpW * 3, bpW * 3);

        skill_hani2.transform.localPosition = new Vector3(0, 0, 0);
        skill_hani2.SetActive(false);
        skill_hani2.GetComponent<RectTransform>().sizeDelta = new Vector2(pW, pW);

        //決定ボタン
        skill_ok.transform.localPosition = new Vector3(0, -(h * 0.25f), 0);
        skill_ok.SetActive(false);
        skill_ok.GetComponent<RectTransform>().sizeDelta = new Vector2(w / 1080 * 456, w / 1080 * 264);

        GameObject back_set_w = correspondence.transform.Find("setup").gameObject;
        back_set_w.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuBacks, "popwaku_001", "png");

        GameObject back_set_ob = back_set_w.transform.Find("url_retry").gameObject;
        back_set_ob.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuButton, "shop_waku_01", "png");

        //--------------------各値を初期化------------------

        Scale = pW;//パネルのスケール

        unique_panel_animeTime = 0;
        flick_moveTime = 0;

        stage_getbonus = 50;

        // ss[10] is both the round count and the starting value of the enemy counter.
        raund_set = int.Parse(ss[10]);

        enemy_count = raund_set;

        //フリック数を取得
        flick_count = int.Parse(ss[3]);
        // ss[3] is read twice, once for the remaining flicks and once for the maximum.
        max_flick_count = int.Parse(ss[3]);

        //データフリック数のテキスト
        data_text.transform.localPosition = new Vector3(-(w * 0.405f), (h * 0.48f), 0);
        data_text.text = "残り";

        flick_flag = true;

        // The font size is 80% of a 148-unit box at w = 1080, which is 118.
        int s_size = (int)((w / 1080) * (148 * 1.0f));
        flick_text.transform.localPosition = new Vector3(-(w * 0.405f), (h * 0.44f), 0);
        flick_text.GetComponent<RectTransform>().sizeDelta = new Vector2((w / 1080) * 148, (w / 1080) * 148);
        flick_text.text = "" + flick_count;
        flick_text.fontSize = (int)(s_size * 0.8f);

        setFlick_check();

        //CSVで聞き出したキャラスキルデータを取得する

        if (chara_pops[7] != string.Empty)
        {
            // chara_type decides which attack effect is prepared below; the debug value 120
            // matches none of the three branches.
            chara_type = int.Parse(chara_pops[7]);
        }

        // Type 1 takes two 317-unit images from "thrash" and type 2 three 301-unit images from
        // "stroke". Type 3 takes one "magic" image, sized pc_h and squeezed to half width.
        if (chara_type == 1)
        {
            thrash = attack_effect.transform.Find("thrash").gameObject;

            ae_set[0] = thrash.transform.Find("img1").gameObject;
            ae_set[1] = thrash.transform.Find("img2").gameObject;

            ae_set[0].GetComponent<RectTransform>().sizeDelta = new Vector2(w / 1080 * 317, w / 1080 * 317);
            ae_set[1].GetComponent<RectTransform>().sizeDelta = new Vector2(w / 1080 * 317, w / 1080 * 317);
        }

        if (chara_type == 2)
        {
            stroke = attack_effect.transform.Find("stroke").gameObject;

            ae_set[0] = stroke.transform.Find("img1").gameObject;
            ae_set[1] = stroke.transform.Find("img2").gameObject;
            ae_set[2] = stroke.transform.Find("img3").gameObject;

            ae_set[0].GetComponent<RectTransform>().sizeDelta = new Vector2(w / 1080 * 301, w / 1080 * 301);
            ae_set[1].GetComponent<RectTransform>().sizeDelta = new Vector2(w / 1080 * 301, w / 1080 * 301);
            ae_set[2].GetComponent<RectTransform>().sizeDelta = new Vector2(w / 1080 * 301, w / 1080 * 301);
        }

        if (chara_type == 3)
        {
            magic = attack_effect.transform.Find("magic").gameObject;
            ae_set[0] = magic.transform.Find("img1").gameObject;
            ae_set[0].GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "top_c", "png");
            ae_set[0].GetComponent<RectTransform>().sizeDelta = new Vector2(pc_h, pc_h);
            ae_set[0].transform.localScale = new Vector3(0.5f, 1, 1);
        }

        Sprite system_w = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "day_b_005", "png");

        //全パネルを取得
        int pc_count = 1;
        // pc_count numbers cells from 1, going through y inside x, so cell (x, y) gets x * MAX_Y +
        // y + 1. Arrays indexed by pc_count are therefore 1-based, while movepos_root,
        // takara_anime_*, del_padlock_data and movetime_tractus use pc_count - 1.
        for (int x = 0; x < MAX_X; x++)
        {
            for (int y = 0; y < MAX_Y; y++)
            {
                move_panel_link[x, y] = string.Empty;
                back_move_panel_link[x, y] = string.Empty;

                //宝パネル読み込み
                {
                    takara_panel_data[pc_count] = 0;
                    takara_panel_in[pc_count] = 0;
                    takara_panel_nums[pc_count] = 0;
                    // Only the first 15 cells set up treasure display objects, so takara_obj and
                    // its child arrays need 15 entries. Those objects are not placed at these
                    // cells' positions.
                    if (pc_count < 16)
                    {
                        takara_anime_sesshin[pc_count - 1] = 0;
                        takara_anime_times[pc_count - 1] = -2;

                        takara_obj[pc_count - 1].GetComponent<RectTransform>().sizeDelta = new Vector2(bpW, bpW);
                        takara_obj[pc_count - 1].transform.localScale = new Vector3(1, 1, 1);
                        takara_obj[pc_count - 1].SetActive(false);
                        takara_img[pc_count - 1] = takara_obj[pc_count - 1].transform.Find("Item").gameObject;
                        takara_img[pc_count - 1].GetComponent<RectTransform>().sizeDelta = new Vector2(bpW, bpW);
                        takara_img[pc_count - 1].transform.localScale = new Vector3(0, 0, 1);
                        takara_img[pc_count - 1].SetActive(false);

                        //取得画像システム
                        float gahj = bpW / 192 * 454;
                        // The "get" label is one cell tall and keeps a 454:192 width ratio through
                        // gahj.
                        takara_get[pc_count - 1] = takara_obj[pc_count - 1].transform.Find("get").gameObject;
                        takara_get[pc_count - 1].GetComponent<RectTransform>().sizeDelta = new Vector2(gahj, bpW);
                        takara_get[pc_count - 1].transform.localScale = new Vector3(0, 0, 1);
                        takara_get[pc_count - 1].transform.localPosition = new Vector3(0, bpW * 0.75f, 0);
                        takara_get[pc_count - 1].SetActive(false);
                        takara_get[pc_count - 1].GetComponent<Image>().sprite = system_w;

                        //エフェクトオブジェクト
                        takara_effect[pc_count - 1] = takara_obj[pc_count - 1].transform.Find("effect").gameObject;
                        takara_effect[pc_count - 1].GetComponent<RectTransform>().sizeDelta = new Vector2(bpW, bpW);
                        takara_effect[pc_count - 1].transform.localScale = new Vector3(1, 1, 1);
                        takara_effect[pc_count - 1].transform.localPosition = new Vector3(0, 0, 0);
                        takara_effect[pc_count - 1].SetActive(false);

                        //テキストオブジェクト
                        takara_text[pc_count - 1] = takara_obj[pc_count - 1].transform.Find("Text").gameObject;
                        takara_text[pc_count - 1].GetComponent<RectTransform>().sizeDelta = new Vector2(bpW * 2, bpW);
                        takara_text[pc_count - 1].transform.localScale = new Vector3(1, 1, 1);
                        takara_text[pc_count - 1].transform.localPosition = new Vector3(bpW / 2, 0, 0);
                        takara_text[pc_count - 1].SetActive(false);
                        takara_text[pc_count - 1].GetComponent<Text>().fontSize = (int)(bpW * 0.5f);
                    }
                }

                //バックパネルの生成
                _bpanel[pc_count] = Instantiate(set_bpanel) as GameObject;
                // One back tile per cell under back_panel at z -1, scaled to the cell pitch.
                // back_settings below adds an overlay tile under back_set at the same spot.
                _bpanel[pc_count].transform.SetParent(back_panel.transform, false);
                _bpanel[pc_count].transform.localPosition = new Vector3(setPanelPos[x], setPanelPos[y], -1);
                _bpanel[pc_count].transform.localScale = new Vector3(bpW, bpW, 1);
                _bpanel[pc_count].SetActive(true);

                //バックパネルの生成
                _bpanel_obj[pc_count] = Instantiate(back_settings) as GameObject;
                _bpanel_obj[pc_count].transform.SetParent(back_set.transform, false);
                _bpanel_obj[pc_count].transform.localPosition = new Vector3(setPanelPos[x], setPanelPos[y], -1);
                _bpanel_obj[pc_count].transform.localScale = new Vector3(bpW, bpW, 1);
                _bpanel_obj[pc_count].SetActive(true);

                //パネル消去状態の初期化
                del_setcheck_data[pc_count] = false;

                //パネル消去エフェクトの初期化
                del_effect_flag[pc_count] = false;

                //パネル障害物の状態初期化
                del_obstaclecheck_data[pc_count] = 0;
                del_obstacletype_data[pc_count] = 0;
                del_obstacle_time[pc_count] = 0;

                //----------------背景パネル調整----------------

                GameObject _poolObjParent_b = this._bpanel[pc_count].transform.Find("main_back2").gameObject;
                // Two background sprites alternate by pc_count parity. Because numbering runs
                // along y first, neighbours in a column always differ, while neighbours in a row
                // differ only when MAX_Y is odd.
                if (pc_count % 2 == 0)
                {
                    _poolObjParent_b.GetComponent<SpriteRenderer>().sprite = backp_1;
                }
                else
                {
                    _poolObjParent_b.GetComponent<SpriteRenderer>().sprite = backp_2;
                }

                // The shadow children are found but not changed here; the visible-cell pass
                // further down turns them off.
                GameObject _poolObjParent_x1 = this._bpanel[pc_count].transform.Find("shadow_b").gameObject;
                GameObject _poolObjParent_x2 = this._bpanel[pc_count].transform.Find("shadow_r").gameObject;
                GameObject _poolObjParent_x3 = this._bpanel[pc_count].transform.Find("shadow_rb").gameObject;

                //四方の調整
                GameObject _poolObjParent_t = this._bpanel[pc_count].transform.Find("top").gameObject;
                // Edge strips sit 0.6 of a cell out from the centre, just outside the tile.
                _poolObjParent_t.transform.localPosition = new Vector3(0, 0.6f, 0);

                GameObject _poolObjParent_l = this._bpanel[pc_count].transform.Find("left").gameObject;
                _poolObjParent_l.transform.localPosition = new Vector3(-0.6f, 0, 0);

                GameObject _poolObjParent_r = this._bpanel[pc_count].transform.Find("right").gameObject;
                _poolObjParent_r.transform.localPosition = new Vector3(0.6f, 0, 0);

                GameObject _poolObjParent_d = this._bpanel[pc_count].transform.Find("bottom").gameObject;
                _poolObjParent_d.transform.localPosition = new Vector3(0, -0.6f, 0);

                //------------------四隅の判定------------------

                GameObject _poolObjParent_j = this._bpanel[pc_count].transform.Find("kado1").gameObject;
                GameObject _poolObjParent_j2 = this._bpanel[pc_count].transform.Find("kado2").gameObject;
                GameObject _poolObjParent_j3 = this._bpanel[pc_count].transform.Find("kado3").gameObject;
                GameObject _poolObjParent_j4 = this._bpanel[pc_count].transform.Find("kado4").gameObject;

                // Corner pieces sit at ±0.55 with rotations matching their corner: kado1
                // bottom-left, kado2 top-left, kado3 top-right and kado4 bottom-right.
                _poolObjParent_j.transform.localPosition = new Vector3(-0.55f, -0.55f, 0);
                _poolObjParent_j.transform.rotation = Quaternion.Euler(0, 0, 90f);

                _poolObjParent_j2.transform.localPosition = new Vector3(-0.55f, 0.55f, 0);
                _poolObjParent_j2.transform.rotation = Quaternion.Euler(0, 0, 0f);

                _poolObjParent_j3.transform.localPosition = new Vector3(0.55f, 0.55f, 0);
                _poolObjParent_j3.transform.rotation = Quaternion.Euler(0, 0, -90f);

                _poolObjParent_j4.transform.localPosition = new Vector3(0.55f, -0.55f, 0);
                _poolObjParent_j4.transform.rotation = Quaternion.Euler(0, 0, -180f);

                // Corners are switched on only at the four board corners. This loop never switches
                // a corner off, so the others keep the prefab's state.
                if (y == 0 && x == 0)
                {
                    _poolObjParent_j.SetActive(true);

                }

                if (y == MAIN_MOVE_MAX_Y && x == 0)
                {
                    _poolObjParent_j2.SetActive(true);

                }

                if (y == 0 && x == MAIN_MOVE_MAX_X)
                {
                    _poolObjParent_j4.SetActive(true);

                }

                if (y == MAIN_MOVE_MAX_Y && x == MAIN_MOVE_MAX_X)
                {
                    _poolObjParent_j3.SetActive(true);

                }

                // Edge strips survive only on the board border: bottom at y 0, top at
                // MAIN_MOVE_MAX_Y, right at MAIN_MOVE_MAX_X and left at x 0. Together they form
                // the outer frame.
                if (y != 0)
                {
                    _poolObjParent_d.SetActive(false);
                }

                if (y != MAIN_MOVE_MAX_Y)
                {

                    _poolObjParent_t.SetActive(false);
                }

                if (x != MAIN_MOVE_MAX_X)
                {
                    _poolObjParent_r.SetActive(false);
                }

                if (x != 0)
                {
                    _poolObjParent_l.SetActive(false);
                }


                pc_count++;
            }
        }

        //ーーーーーーーーーーーーーーパネルのカスタムーーーーーーーーーーーーーーーーーーー

        Sprite heart = GetSpriteFromAssetBundle(date_get.assetBundleMenuChara, "skill_col_type_02", "png");

        control_panel.transform.localPosition = new Vector3(0, 0, 0);
        control_panel.transform.localScale = new Vector3(bpW, bpW, 0);
        pc_count = 1;
        for (int x = 0; x < MAX_X; x++)
        {
            // falling_line starts at MAX_Y for each column.
            falling_line[x] = MAX_Y;

            for (int y = 0; y < MAX_Y; y++)
            {
                // Per-cell state is cleared in both addressings, the [x, y] arrays and the
                // pc_count arrays. move_panel's 4 is only a starting value, which the move grid
                // read below overwrites for every cell.
                paneltowr_start[pc_count] = 0;
                paneltowr_second[pc_count] = 0;

                panelmove_start[pc_count] = 0;
                panelmove_second[pc_count] = 0;
                nizi_check[pc_count] = 0;
                //移動確認用

                movepos_box[x, y] = 0;
                movepos_root[pc_count - 1] = string.Empty;

                movementdata_f[pc_count] = 0;
                movementdata_panel[pc_count] = 0;

                stopdata_f[pc_count] = 0;

                panelmove_root[x, y] = string.Empty;
                obstacle_panel[x, y] = 0;

                obstacle_in_panel[x, y] = 0;
                obstacle_unique_panel[x, y] = 0;
                obstacle_type[x, y] = 0;
                obstacle_color[x, y] = 0;
                obstacle_strength[x, y] = 0;
                obstacle_block[x, y] = 0;

                del_padlock_data[pc_count - 1] = 0;
                del_padlockout_data[pc_count] = 0;

                movetime_tractus[pc_count - 1] = 0;
                movetimeBox[x, y] = 0;

                setenmpt_ragian[x, y] = 0;
                setenmpt_del_ragian[pc_count] = 0;

                setWaveNum[x, y] = 0;
                setWaveStandby[x, y] = 0;
                setWaveCount[x, y] = 0;
                setWaveTime[x, y] = 0;

                //移動距離保存
                move_panel[x, y] = 4;
                move_priority[x, y] = 0;
                obstacle_erosion_c[x, y] = 0;
                impulse_check_box[x, y] = 0;
                impulse_lag_box[x, y] = 0;
                impulse_number_box[x, y] = 0;
                impulse_times[x, y] = 0;
                // unique_addmove_panel is kept per column, so it is reset once for every y of that
                // column.
                unique_addmove_panel[x] = 0;

                unique_last_panel[pc_count] = 0;
                unique_panel[pc_count] = 0;
                unique_newset[pc_count] = 0;

                del_movese_section[pc_count] = string.Empty;
                del_movese_amount[pc_count] = string.Empty;
                del_moveset_acction[pc_count] = 0;
                del_moveset_count[pc_count] = 0;
                del_movees_spFlag[pc_count] = false;
                moveset_acction_box[pc_count] = 0;

                warp_block[x, y] = 0;
                movese_section[pc_count] = string.Empty;
                movese_amount[pc_count] = string.Empty;
                movese_moveline[pc_count] = string.Empty;

                moveset_acction[x, y] = 0;
                moveset_count[x, y] = 0;
                moveset_count_box[pc_count] = 0;
                //消去フラグ
                shot_time[x, y] = 0;

                //赤.青.緑.黄色のパネルを生成
                int col = UnityEngine.Random.Range(1, COLOR_SET);
                // col comes from Random.Range with int bounds, which excludes the maximum, so it
                // runs from 1 to COLOR_SET - 1; with COLOR_SET 6 that is 1 to 5. panelToDrawable
                // and bpanel_count below both start as pc_count. panelToDrawable can later drop to
                // 0 when a panel is removed, while bpanel_count keeps pointing at the back tile.
                color_box[pc_count] = col;

                //仮の動きをつけておく
                movementdata_way[pc_count] = 0;

                //特殊停止をつけておく
                movementdata_stop[pc_count] = 0;
                movementdata_checkS[pc_count] = 0;

                //パネルの色を対応付けする
                panelToColor[x, y] = col;

                //描いたパネルの数と場所を対応づける
                panelToDrawable[x, y] = pc_count;

                //マスを一時的に保存しておく
                bpanel_count[x, y] = pc_count;

                //パネル切り替え用の初期座標
                delcheck_data[x, y] = 0;
                delcheck_time[pc_count] = 0;
                delkey_time[pc_count] = 0;

                obstacle_damege_torn[x, y] = 0;
                obstacle_moveCheck[x, y] = 0;
                obstacle_stopCheck[x, y] = 0;

                painting_combocheck[pc_count] = 0;
                painting_panel[x, y] = 0;
                painting_time[x, y] = 0;
                painting_lag[x, y] = 0;
                painting_panel_out[x, y] = 0;
                painting_sets[x, y] = 0;

                //----------削除フラグ表示用のパネルを生成(プール読み込み)-----------

                _del_panel[pc_count] = Instantiate(panel) as GameObject;
                // A hidden copy of the panel for each cell, named "del_p" plus its number and
                // placed like the visible one.
                _del_panel[pc_count].transform.SetParent(del_Panel_setting.transform, false);
                _del_panel[pc_count].name = "del_p" + pc_count;
                _del_panel[pc_count].transform.eulerAngles = new Vector3(0, 0, 0);
                _del_panel[pc_count].transform.rotation = new Quaternion(0, 0, 0, 0);
                _del_panel[pc_count].transform.localPosition = new Vector3(setPanelPos[x], setPanelPos[y], 0);
                _del_panel[pc_count].transform.localScale = new Vector3(pW, pW, 1);
                _del_panel[pc_count].SetActive(false);

                //----------表示用のパネルを生成(プール読み込み)-----------
                _instance[pc_count] = Instantiate(panel) as GameObject;
                // The visible panel for each cell, named "panel" plus its number and scaled to pW.
                // pW is slightly smaller than the pitch bpW, which leaves a margin around each
                // panel.
                _instance[pc_count].transform.SetParent(Panel_setting.transform, false);

                _instance[pc_count].name = "panel" + pc_count;

                _instance[pc_count].transform.eulerAngles = new Vector3(0, 0, 0);

                GameObject target_fra = _instance[pc_count].transform.Find("tareget").gameObject;
                // Both copies get the same frame sprite on their "tareget" child.
                target_fra.GetComponent<Image>().sprite = heart;

                target_fra = _del_panel[pc_count].transform.Find("tareget").gameObject;
                target_fra.GetComponent<Image>().sprite = heart;

                GameObject _poolObjParent_bs8 = _instance[pc_count].transform.Find("block").gameObject;
                panel_inImage[pc_count] = _instance[pc_count].transform.Find("Image").gameObject;

                // The block child starts hidden; the obstacle setup below reactivates it for
                // wrapped cells.
                _poolObjParent_bs8.SetActive(false);

                _instance[pc_count].transform.localPosition = new Vector3(setPanelPos[x], setPanelPos[y], 0);
                _instance[pc_count].transform.localScale = new Vector3(pW, pW, 1);
                _instance[pc_count].SetActive(true);

                //爆発エフェクト
                setBom[pc_count] = Instantiate(bomEffect) as ParticleSystem;
                setBom[pc_count].transform.SetParent(effect_setting.transform, false);
                setBom[pc_count].Stop();
                setBom[pc_count].gameObject.SetActive(false);
                setBom[pc_count].transform.localPosition = new Vector3(setPanelPos[x], setPanelPos[y], 0);
                // The explosion size follows the panel: (pW * 3.5) / w, which is 0.35 at pW 108
                // and w 1080.
                setBom[pc_count].transform.localScale = new Vector3((pW * 3.5f) / w, (pW * 3.5f) / w, (pW * 3.5f) / w);

                //爆発時の演出
                delE_set[pc_count] = Instantiate(delEffect) as ParticleSystem;
                delE_set[pc_count].transform.SetParent(effect_setting.transform, false);
                delE_set[pc_count].Stop();
                delE_set[pc_count].name = "delE_set" + pc_count;
                delE_set[pc_count].gameObject.SetActive(false);
                delE_set[pc_count].transform.localPosition = new Vector3(setPanelPos[x], setPanelPos[y], 0);
                delE_set[pc_count].transform.localScale = new Vector3(1.005f, 1.005f, 1.005f);

                //ユニークエフェクト
                uniE_set[pc_count] = Instantiate(uniqueEffect) as ParticleSystem;
                uniE_set[pc_count].transform.SetParent(effect_setting.transform, false);
                // The unique effect stays active but stopped, whereas the other effects are
                // stopped and also deactivated.
                uniE_set[pc_count].gameObject.SetActive(true);

                uniE_set[pc_count].transform.localPosition = new Vector3(setPanelPos[x], setPanelPos[y], 0);
                uniE_set[pc_count].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                uniE_set[pc_count].Stop();

                //warpエフェクト
                warpE_set[pc_count] = Instantiate(warpEffect) as ParticleSystem;
                warpE_set[pc_count].transform.SetParent(effect_setting.transform, false);
                warpE_set[pc_count].Stop();
                warpE_set[pc_count].gameObject.SetActive(false);
                warpE_set[pc_count].transform.localPosition = new Vector3(setPanelPos[x], setPanelPos[y], 0);
                warpE_set[pc_count].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);

                //光パネル確定！
                lightHE_set[pc_count] = Instantiate(light_hitEffect) as ParticleSystem;
                lightHE_set[pc_count].transform.SetParent(effect_setting.transform, false);
                lightHE_set[pc_count].Stop();
                lightHE_set[pc_count].gameObject.SetActive(false);
                lightHE_set[pc_count].transform.localPosition = new Vector3(setPanelPos[x], setPanelPos[y], 0);

                //ヒットしたものからエフェクト
                hitE_set[pc_count] = Instantiate(hitEffect) as ParticleSystem;
                hitE_set[pc_count].transform.SetParent(effect_setting.transform, false);
                hitE_set[pc_count].Stop();
                hitE_set[pc_count].gameObject.SetActive(false);
                // A zero trail width and time keep the hit trail from drawing until those values
                // are changed.
                hitE_set[pc_count].GetComponent<TrailRenderer>().startWidth = 0;
                hitE_set[pc_count].GetComponent<TrailRenderer>().time = 0;
                hitE_set[pc_count].transform.localPosition = new Vector3(setPanelPos[x], setPanelPos[y], 0);

                //warp前から受けたいな
                warpunit_set[pc_count] = Instantiate(warpunit_e) as ParticleSystem;
                warpunit_set[pc_count].transform.SetParent(effect_setting.transform, false);
                warpunit_set[pc_count].Stop();
                warpunit_set[pc_count].gameObject.SetActive(false);
                warpunit_set[pc_count].transform.localPosition = new Vector3(setPanelPos[x], setPanelPos[y], 0);
                warp_time[pc_count] = 0;

                //火に焚べていいぞ
                setFire[pc_count] = Instantiate(fire_effect) as ParticleSystem;
                setFire[pc_count].transform.SetParent(effect_setting.transform, false);
                setFire[pc_count].transform.localPosition = new Vector3(0, 0, 0);
                setFire[pc_count].gameObject.SetActive(false);

                //連鎖ボムパネルの拡大
                if (pc_count < 4)
                {
                    // Only pc_count 1 to 3 create chain-bomb effects, so set_sp_bom gets three
                    // entries, at index 0 to 2.
                    set_sp_bom[pc_count - 1] = Instantiate(sp_bomEffect) as ParticleSystem;
                    set_sp_bom[pc_count - 1].transform.SetParent(effect_setting.transform, false);
                    set_sp_bom[pc_count - 1].transform.localPosition = new Vector3(0, 0, 0);

                    set_sp_bom[pc_count - 1].gameObject.SetActive(false);
                }

                if (pc_count < 33)
                {
                    // For pc_count 1 to 32, giapower must have the children "ErekiBall_giapower1"
                    // to "ErekiBall_giapower32". A missing child makes Find return null and the
                    // .gameObject access throw. The grid must also have at least 32 cells for all
                    // of them to be set.
                    string git = string.Concat("ErekiBall_giapower", pc_count);
                    ErekiBall_giapower[pc_count] = this.giapower.transform.Find(git).gameObject.GetComponent<ParticleSystem>();
                    ErekiBall_giapower[pc_count].transform.localPosition = new Vector3(0, 0, 0);
                    ErekiBall_giapower[pc_count].gameObject.SetActive(false);
                }

                pc_count++;
            }
        }

        //波調整
        pc_count = 1;
        for (int x = 0; x < MAX_X; x++)
        {
            for (int y = 0; y < MAX_Y; y++)
            {
                setWave[pc_count] = Instantiate(effectWave) as GameObject;
                // One wave effect and one break effect per cell, parented to setting, parked at
                // its origin and inactive.
                setWave[pc_count].transform.SetParent(setting.transform, false);
                setWave[pc_count].transform.localPosition = new Vector3(0, 0, 0);
                setWave[pc_count].gameObject.SetActive(false);

                setBrak[pc_count] = Instantiate(break_effect) as GameObject;
                setBrak[pc_count].transform.SetParent(setting.transform, false);
                setBrak[pc_count].transform.localPosition = new Vector3(0, 0, 0);
                setBrak[pc_count].gameObject.SetActive(false);

                pc_count++;
            }
        }

        //----------パネルデータ読み込み実装(panel_setting)-----------

        int add_b = 0;

        //移動情報入れ込む
        get_add_panel = menu.stage_adddata[0].Split('\n');

        // The move grid text lists its top row first, so row y reads line MAIN_MOVE_MAX_Y - y, and
        // empty fields become 0. The file needs at least MAX_Y lines of MAX_X fields each.
        string[] setmove = menu.stage_movedata[0].Split('\n');

        for (int y = 0; y < MAX_Y; y++)
        {
            string[] move_set_w = setmove[MAIN_MOVE_MAX_Y - y].Split(',');

            for (int x = 0; x < MAX_X; x++)
            {
                int setkazu = 0;
                if (move_set_w[x] != string.Empty)
                {
                    setkazu = int.Parse(move_set_w[x]);
                }
                move_panel[x, y] = setkazu;
            }
        }

        //ワープの場所をセッティングする
        string[] warpdate = menu.stage_warp_set[0].Split('\n');
        for (int i = 0; i < warpdate.Length; i++)
        {
            if (warpdate[i] != string.Empty)
            {
                // Warp lines give the source in fields 1 and 2 and the goal in fields 4 and 5; x
                // is used as written and y is flipped. Fields 3, 0, 3, 4 store "3," followed by
                // MAIN_MOVE_MAX_Y - 4 at move_panel_link[3, MAIN_MOVE_MAX_Y]. A later line with
                // the same source replaces the earlier link.
                string[] w_set = warpdate[i].Split(',');
                int warp_Sx = int.Parse(w_set[1]);
                int warp_Sy = MAIN_MOVE_MAX_Y - int.Parse(w_set[2]);

                int warp_Goalx = int.Parse(w_set[4]);
                int warp_Goaly = MAIN_MOVE_MAX_Y - int.Parse(w_set[5]);

                move_panel_link[warp_Sx, warp_Sy] = warp_Goalx + "," + warp_Goaly;
            }
        }

        //ハンマーエフェクトの準備
        for (int i = 0; i < 4; i++)
        {
            // Four hammer effects and item beams; each beam sits at the top edge and is one panel
            // wide.
            hunmerE[i] = Instantiate(shotEffect) as ParticleSystem;
            hunmerE[i].transform.SetParent(effect_setting.transform, false);
            hunmerE[i].Stop();
            hunmerE[i].gameObject.SetActive(false);
            item_effect[i].transform.localPosition = new Vector3(0, h / 2, 0);
            item_effect[i].transform.localScale = new Vector3(pW, 1, 1);
            item_setup_taget[i] = 0;
        }

        //パネルの表示
        string[] pset_w = menu.stage_panel_setting[0].Split('\n');

        // check_rainbow marks cells whose colour the stage fixes; the colour passes at the end
        // leave those cells alone.
        bool[,] check_rainbow = new bool[MAX_X, MAX_Y];

        for (int y = 0; y < MAX_Y; y++)
        {
            string[] pset_w2 = pset_w[MAIN_MOVE_MAX_Y - y].Split(',');

            for (int x = 0; x < MAX_X; x++)
            {
                if (pset_w2[x] != string.Empty)
                {
                    int set_color = 0;

                    set_color = int.Parse(pset_w2[x]);

                    // Values 1 to 5 fix the colour. Values 6 to 10 mark unique panels (6→4, 7→5,
                    // 8→3, 9→2, 10→1) with colour 0. Zero, empty fields and values from 11 up keep
                    // the random colour.
                    if (set_color > 0 && set_color < 6)
                    {
                        check_rainbow[x, y] = true;
                        panelToColor[x, y] = set_color;
                    }

                    if (set_color >= 6 && set_color < 11)
                    {
                        if (set_color == 6)
                        {
                            unique_panel[panelToDrawable[x, y]] = 4;
                        }

                        if (set_color == 7)
                        {
                            unique_panel[panelToDrawable[x, y]] = 5;
                        }

                        if (set_color == 8)
                        {
                            unique_panel[panelToDrawable[x, y]] = 3;
                        }

                        if (set_color == 9)
                        {
                            unique_panel[panelToDrawable[x, y]] = 2;
                        }

                        if (set_color == 10)
                        {
                            unique_panel[panelToDrawable[x, y]] = 1;

                        }

                        panelToColor[x, y] = 0;
                        //ユニークにもぶち込む 6~10

                    }


                }
            }
        }

        // Treasure lines are 1-based: x = field 1 - 1 and y = MAIN_MOVE_MAX_Y - (field 2 - 1).
        // Empty fields 3, 4 and 5 default to "1", "0" and "0". The colour becomes 60 + field 3, so
        // values 61 to 63 select the treasure sprites further down.
        if (menu.stage_takara_set[0] != string.Empty)
        {
            //------------------------------------------アイテムパネルの読み込み------------------------------------------
            string[] takara_sset = menu.stage_takara_set[0].Split('\n');

            for (int i = 0; i < takara_sset.Length; i++)
            {
                if (takara_sset[i] != string.Empty)
                {
                    string[] takara_str = takara_sset[i].Split(',');

                    int takara_x = int.Parse(takara_str[1]) - 1;
                    int takara_y = (MAIN_MOVE_MAX_Y - (int.Parse(takara_str[2]) - 1));

                    if (takara_str[3] == string.Empty)
                    {
                        takara_str[3] = "1";
                    }
                    if (takara_str[4] == string.Empty)
                    {
                        takara_str[4] = "0";
                    }

                    if (takara_str[5] == string.Empty)
                    {
                        takara_str[5] = "0";
                    }

                    panelToColor[takara_x, takara_y] = 60 + (int.Parse(takara_str[3]));

                    // The cell stores its line number plus one, and takara_panel_in and
                    // takara_panel_nums are indexed by that same number. Blank lines still count,
                    // so the numbering follows line positions.
                    takara_panel_data[panelToDrawable[takara_x, takara_y]] = i + 1;
                    takara_panel_in[i + 1] = int.Parse(takara_str[4]);
                    takara_panel_nums[i + 1] = int.Parse(takara_str[5]);

                    check_rainbow[takara_x, takara_y] = true;

                    // stage_ipanel_count counts treasure cells; the cover step below continues
                    // counting from this value.
                    stage_ipanel_count++;
                }
            }
        }

        string[] map_check_panel = menu.stage_setdata[0].Split('\n');

        string[] pcover_w = menu.stage_panel_cover[0].Split('\n');
        string[] b_panel = menu.stage_backP_data[0].Split('\n');

        for (int y = 0; y < MAX_Y; y++)
        {
            // Four grids are read per row. pset_w2 comes from stage_setdata, pset_w3 from
            // stage_panel_setting (read as cover_set), pcover_w2 from stage_panel_cover (read as
            // bPanel_set) and bPanel_w2 from stage_backP_data (read as painting_check).
            // stage_setdata fields are parsed without an empty check, so every one of them must be
            // a number.
            string[] pset_w2 = map_check_panel[MAIN_MOVE_MAX_Y - y].Split(',');
            string[] pset_w3 = pset_w[MAIN_MOVE_MAX_Y - y].Split(',');
            string[] pcover_w2 = pcover_w[MAIN_MOVE_MAX_Y - y].Split(',');
            string[] bPanel_w2 = b_panel[MAIN_MOVE_MAX_Y - y].Split(',');

            for (int x = 0; x < MAX_X; x++)
            {
                //ワープ設置プロセス
                if (this.move_panel_link[x, y] != string.Empty)
                {
                    // A warp source is marked 1 and its goal 2, and the goal records the source in
                    // back_move_panel_link. The source column from y upward gets the current
                    // max_priority, and each warp raises max_priority by one, so later warps get
                    // higher numbers.
                    string[] warp_xy_i = move_panel_link[x, y].Split(',');
                    int warp_warpX = int.Parse(warp_xy_i[0]);
                    int warp_warpY = int.Parse(warp_xy_i[1]);

                    warp_block[x, y] = 1;
                    warp_block[warp_warpX, warp_warpY] = 2;

                    back_move_panel_link[warp_warpX, warp_warpY] = x + "," + y;

                    for (int yy = y; yy < MAX_Y; yy++)
                    {
                        move_priority[x, yy] = max_priority;
                    }

                    max_priority++;
                }

                //アイテムポケット
                this.stage_item_shoot[x, y] = 0;
                // The item pocket grid uses the same top-first rows; a value of 1 marks the cell
                // and raises item_shoot_flag.
                string[] item_shot_w = menu.stage_item_pocket[0].Split('\n');
                string[] item_shot_w2 = item_shot_w[MAIN_MOVE_MAX_Y - y].Split(',');
                int item_shot_x = 0;
                if (item_shot_w2[x] != string.Empty)
                {
                    item_shot_x = int.Parse(item_shot_w2[x]);
                }

                int cover_set = 0;
                if (pset_w3[x] != string.Empty)
                {
                    cover_set = int.Parse(pset_w3[x]);
                }

                int bPanel_set = 0;
                if (pcover_w2[x] != string.Empty)
                {
                    bPanel_set = int.Parse(pcover_w2[x]);
                }

                if (item_shot_x == 1)
                {
                    stage_item_shoot[x, y] = 1;
                    item_shoot_flag = true;
                }

                // -1 in the set-data grid makes a hole: an obstacle of type 2 with strength 100
                // and colour 0, with the panel, back tile and overlay tile all hidden. The frame
                // code later finds holes by their hidden back tile.
                if (int.Parse(pset_w2[x]) == -1) //ぶち抜き
                {
                    obstacle_panel[x, y] = 1;

                    obstacle_type[x, y] = 2;
                    obstacle_strength[x, y] = 100;
                    obstacle_block[x, y] = 1;
                    panelToColor[x, y] = 0;
                    _instance[panelToDrawable[x, y]].SetActive(false);

                    //バックパネルも非表示
                    _bpanel[panelToDrawable[x, y]].SetActive(false);
                    _bpanel_obj[panelToDrawable[x, y]].SetActive(false);
                }
                else
                {
                    //カバエリアかどうか
                    if (cover_set == 14)
                    {
                        // Cover 14 makes a rainbow cell (colour 11) whose colour is fixed, and
                        // appends its panel number to stage_ipanel_data at the running count.
                        panelToColor[x, y] = 11;
                        check_rainbow[x, y] = true;

                        //初期ブロック追加
                        stage_ipanel_data[stage_ipanel_count] = panelToDrawable[x, y];
                        stage_ipanel_count++;

                    }
                    else if (cover_set == 11) //女神像
                    {
                        // Cover 11 makes obstacle 3 with strength 1 and the obs_image1 sprite. It
                        // also sets erosio_emaining, which the check after this loop keeps only
                        // when some obstacle 3 exists.
                        obstacle_panel[x, y] = 3;
                        obstacle_type[x, y] = 1;
                        obstacle_strength[x, y] = 1;
                        obstacle_block[x, y] = 1;
                        panelToColor[x, y] = 0;
                        erosio_emaining = true;

                        GameObject pc_o = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                        pc_o.GetComponent<SpriteRenderer>().sprite = obs_image1;
                    }
                    else if (cover_set == 16) //ヒットスルー
                    {
                        // Cover 16 makes obstacle 7 with strength 1, shown with block_image6.
                        obstacle_panel[x, y] = 7;
                        obstacle_type[x, y] = 1;
                        obstacle_strength[x, y] = 1;
                        obstacle_block[x, y] = 1;
                        panelToColor[x, y] = 0;

                        GameObject pc_o = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                        pc_o.GetComponent<SpriteRenderer>().sprite = block_image6;
                    }
                    else if (cover_set == 22 || cover_set == 23)//貴石
                    {
                        // Covers 22 and 23 make obstacle 10. Cover 23 has strength 2 and
                        // block_image1; cover 22 has strength 1 and block_image1_3.
                        obstacle_panel[x, y] = 10;
                        obstacle_type[x, y] = 1;
                        if (cover_set == 23)
                        {
                            obstacle_strength[x, y] = 2;
                        }
                        else { obstacle_strength[x, y] = 1; }
                        obstacle_block[x, y] = 1;
                        obstacle_color[x, y] = 0;
                        panelToColor[x, y] = 0;
                        erosio_emaining = true;

                        GameObject pc_o = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                        pc_o.SetActive(true);
                        if (cover_set == 23)
                        {
                            pc_o.GetComponent<SpriteRenderer>().sprite = block_image1;
                        }
                        else
                        {
                            pc_o.GetComponent<SpriteRenderer>().sprite = block_image1_3;
                        }
                    }
                    else if (cover_set == 19) //在庫ブロック
                    {
                        // Cover 19 makes obstacle 9 with obstacle_color 12, so the obstacle sprite
                        // pass later shows sp_image12 on this cell.
                        obstacle_panel[x, y] = 9;
                        obstacle_strength[x, y] = 1;

                        obstacle_type[x, y] = 1;
                        obstacle_block[x, y] = 1;
                        obstacle_color[x, y] = 12;
                        panelToColor[x, y] = 0;

                        GameObject pc_o = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                        pc_o.SetActive(true);
                        pc_o.GetComponent<SpriteRenderer>().sprite = sp_image12;
                    }

                    // Panel covers 12 and 20 wrap the cell in obstacle 4, with strength 2 for 12
                    // and 1 for 20. What was inside is noted first: a unique panel goes to
                    // obstacle_unique_panel, a cover above 5 to obstacle_in_panel (19 becomes 8),
                    // and anything else to its colour.
                    if (bPanel_set == 12 || bPanel_set == 20) //中石のみの設定  
                    {
                        if (unique_panel[panelToDrawable[x, y]] > 0)
                        {
                            obstacle_unique_panel[x, y] = unique_panel[panelToDrawable[x, y]];
                        }
                        else if (cover_set > 5)
                        {
                            obstacle_in_panel[x, y] = cover_set;
                            if (cover_set == 19) { obstacle_in_panel[x, y] = 8; }
                        }
                        else
                        {
                            obstacle_color[x, y] = panelToColor[x, y];
                        }

                        obstacle_panel[x, y] = 4;
                        obstacle_type[x, y] = 1;
                        if (bPanel_set == 20)
                        {
                            obstacle_strength[x, y] = 1;
                        }
                        else
                        {
                            obstacle_strength[x, y] = 2;
                        }

                        obstacle_block[x, y] = 1;
                        // obstacle_color is then taken from panelToColor. That is already 0 for
                        // cells turned into obstacles above, so only ordinary coloured cells keep
                        // a colour to show.
                        obstacle_color[x, y] = panelToColor[x, y];
                        panelToColor[x, y] = 0;
                        erosio_emaining = true;

                        //アセットバンドル書き換え
                        GameObject pc_o = this._instance[panelToDrawable[x, y]].transform.Find("block").gameObject;
                        pc_o.SetActive(true);

                        // Both branches pick the same sprites, block_image4 for cover 20 and
                        // block_image3 for 12, drawn fully opaque.
                        if (cover_set == 22 || cover_set == 23)
                        {
                            if (bPanel_set == 20)
                            {
                                pc_o.GetComponent<SpriteRenderer>().sprite = block_image4;
                            }
                            else
                            {
                                pc_o.GetComponent<SpriteRenderer>().sprite = block_image3;
                            }
                        }
                        else
                        {
                            if (bPanel_set == 20)
                            {
                                pc_o.GetComponent<SpriteRenderer>().sprite = block_image4;
                            }
                            else
                            {
                                pc_o.GetComponent<SpriteRenderer>().sprite = block_image3;
                            }
                        }
                        pc_o.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                    }
                    else if (bPanel_set == 15) //氷石
                    {
                        // Panel cover 15 makes obstacle 6 of type 2 with strength 100. It notes
                        // the inner content the same way and shows block_image5.
                        if (unique_panel[panelToDrawable[x, y]] > 0)
                        {
                            obstacle_unique_panel[x, y] = unique_panel[panelToDrawable[x, y]];
                        }
                        else if (cover_set > 5)
                        {
                            obstacle_in_panel[x, y] = cover_set;
                        }
                        else
                        {
                            obstacle_color[x, y] = panelToColor[x, y];
                        }
                        obstacle_panel[x, y] = 6;
                        obstacle_type[x, y] = 2;
                        obstacle_strength[x, y] = 100;

                        obstacle_block[x, y] = 1;
                        panelToColor[x, y] = 0;

                        //アセットバンドル書き換え

                        GameObject pc_o = this._instance[panelToDrawable[x, y]].transform.Find("block").gameObject;
                        pc_o.SetActive(true);
                        pc_o.GetComponent<SpriteRenderer>().sprite = block_image5;
                        pc_o.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                    }
                }

                if (int.Parse(pset_w2[x]) != -1)
                {
                    int painting_check = 0;
                    if (bPanel_w2[x] != string.Empty)
                    {
                        painting_check = int.Parse(bPanel_w2[x]);
                    }

                    // Back-panel values apply only to non-hole cells. 50 gives a special back
                    // (painting_panel_out 2, painting_sets 1, sprite backPanelImg2) and 18 a rail
                    // (painting_panel 2). Both show the "painting" child and set panel_backflag.
                    if (painting_check > 0)
                    {
                        if (painting_check == 50) //特殊パネル背景
                        {
                            painting_panel_out[x, y] = 2;
                            painting_sets[x, y] = 1;
                            //New生成
                            GameObject pc_im = this._bpanel[bpanel_count[x, y]].transform.Find("painting").gameObject;
                            _bpanel[bpanel_count[x, y]].GetComponent<SpriteRenderer>().sprite = backPanelImg2;
                            pc_im.SetActive(true);
                            pc_im.transform.localScale = new Vector3(1f, 1f, 1f);

                            panel_backflag = true;
                        }

                        if (painting_check == 18)  //線路
                        {
                            panel_backflag = true;
                            painting_panel[x, y] = 2;
                            //New生成
                            GameObject pc_im = this._bpanel[bpanel_count[x, y]].transform.Find("painting").gameObject;
                            pc_im.SetActive(true);
                            pc_im.transform.localScale = new Vector3(1f, 1f, 1f);
                        }
                    }
                    else
                    {
                        // Cells with no back value are counted in panel_backcount, which the
                        // back-panel clear condition uses as its target. Other positive values are
                        // neither counted nor drawn.
                        panel_backcount++;
                    }
                }
            }
        }

        // erosio_emaining ends true only if some cell holds obstacle 3. The true values set by
        // covers 22 and 23 and by panel covers 12 and 20 are cleared when no such cell exists.
        bool erod_cont = false;

        for (int x = 0; x < MAX_X; x++)
        {
            for (int y = 0; y < MAX_Y; y++)
            {
                if (obstacle_panel[x, y] == 3)
                {
                    erod_cont = true;
                    erosio_emaining = true;
                }
            }
        }

        if (!erod_cont)
        {
            erosio_emaining = false;
        }

        // If no pocket came from the grid but treasure or rainbow cells exist, each column gets
        // one pocket at its lowest cell that is not a hole. The break leaves only the inner y
        // loop.
        if (!item_shoot_flag)
        {
            if (stage_ipanel_count > 0)
            {
                for (int x = 0; x < MAX_X; x++)
                {
                    for (int y = 0; y < MAX_Y; y++)
                    {
                        if (obstacle_panel[x, y] != 1)
                        {
                            this.stage_item_shoot[x, y] = 1;
                            item_shoot_flag = true;
                            break;
                        }
                    }
                }
            }
        }


        for (int y = 0; y < get_add_panel.Length; y++)
        {
            if (get_add_panel[y] != string.Empty)
            {
                // Add-panel lines give y in field 1 (flipped) and x in field 2, and add_pset_box
                // marks those cells.
                add_panel_set[y] = get_add_panel[y];
                string[] ada_x2 = add_panel_set[y].Split(',');
                int ada_x = int.Parse(ada_x2[2]);
                int ada_y = MAIN_MOVE_MAX_Y - int.Parse(ada_x2[1]);

                add_pset_box[ada_x, ada_y] = 1;
            }
        }

        //移動距離を取得する
        for (int x = 0; x < MAX_X; x++)
        {
            // Each column whose row 8 has no route yet gets one from panel_movement_save, started
            // at (x, 8) after box_xNum and box_yNum are set. mpb_max keeps the largest count of
            // '@'-separated pieces in movepos_root[max_movepostion], and each call moves on to the
            // next slot.
            if (movepos_box[x, 8] == 0)
            {
                box_xNum = x;
                box_yNum = 8;

                panel_movement_save(x, 8);
                string[] mpb = movepos_root[max_movepostion].Split('@');
                if (mpb_max < mpb.Length)
                {
                    mpb_max = mpb.Length;
                }
                max_movepostion++;
            }
        }

        for (int z = 0; z < get_add_panel.Length; z++)
        {
            if (get_add_panel[z] != string.Empty)
            {
                string[] ada_x2 = add_panel_set[z].Split(',');
                int ada_x = int.Parse(ada_x2[2]);
                int ada_y = MAIN_MOVE_MAX_Y - int.Parse(ada_x2[1]);

                box_xNum = ada_x;
                box_yNum = ada_y;

                // Add-panel cells that still have no route get one the same way, in file order.
                if (movepos_box[ada_x, ada_y] == 0)
                {
                    panel_movement_save(ada_x, ada_y);
                    string[] mpb = movepos_root[max_movepostion].Split('@');
                    if (mpb_max < mpb.Length)
                    {
                        mpb_max = mpb.Length;
                    }
                    max_movepostion++;
                }
            }
        }

        for (int z = 0; z < get_add_panel.Length; z++)
        {
            if (get_add_panel[z] != string.Empty)
            {
                add_panel_set[z] = get_add_panel[z];
                string[] ada_x2 = add_panel_set[z].Split(',');
                int ada_x = int.Parse(ada_x2[2]);
                int ada_y = MAIN_MOVE_MAX_Y - int.Parse(ada_x2[1]);

                //移動距離を求めるための処理
                moveMax = 0;
                // Before each add cell, moveMax and the first MAIN_PANEL move_setroad entries are
                // cleared, and panel_movement_check then leaves its results in them.
                // movepos_root[max_movepostion] is read here without advancing the slot.
                for (int i = 0; i < MAIN_PANEL; i++)
                {
                    move_setroad[i] = string.Empty;
                }

                box_xNum = ada_x;
                box_yNum = ada_y;

                outp_nums[z] = 0;

                //結果格納
                panel_movement_check(ada_x, ada_y);

                string[] mpb = movepos_root[max_movepostion].Split('@');
                if (mpb_max < mpb.Length)
                {
                    mpb_max = mpb.Length;
                }

                if (moveMax > 0)
                {
                    //構築した移動順序を元に優先度を決定する
                    int priority_set = 0;

                    // The route's non-empty entries get falling priorities starting at moveMax.
                    // With moveMax 3 and entries "2,5", "2,4" and "2,3", those cells get 3, 2 and
                    // 1.
                    for (int i = 0; i < moveMax; i++)
                    {
                        if (move_setroad[i] != string.Empty)
                        {
                            string[] sfd = move_setroad[i].Split(',');
                            int splX = int.Parse(sfd[0]);
                            int splY = int.Parse(sfd[1]);

                            move_priority[splX, splY] = moveMax - priority_set;

                            priority_set++;
                        }
                    }

                    // A route longer than any priority so far raises max_priority and sets add_b,
                    // which adds one more to max_priority after the loop.
                    if (max_priority < moveMax)
                    {
                        max_priority = moveMax;
                        add_b = 1;
                    }
                }

                add_setcount++;
            }
        }

        if (add_b == 1)
        {
            max_priority++;
        }


        for (int x = 0; x < MAX_X; x++)
        {
            for (int y = 0; y < MAX_Y; y++)
            {
                //描画対象外のマスを参照していないかどうか
                if (movepos_box[x, y] == 0)
                {
                    // Remaining cells without a route get panel_movement_search, except holes.
                    if (obstacle_panel[x, y] == 1) { continue; }
                    panel_movement_search(x, y);
                }
            }
        }

        //----------ターゲット生成-----------
        //画面比率を求める
        float target_x = w * 0.25f;
        int target_txtSize = (int)(rdsa * 0.05f);

        //ポジション調整
        float posTexX = -(rdsa / 2) + (target_x / 2);
        // Counts the active conditions to centre the target boxes. One box sits at 0. Two start at
        // -(target_x/2) - 0.025 rdsa, and each active box moves the next by target_x + 0.05 rdsa.
        // At w = 1080 (target_x 270, rdsa 980), two boxes land at -159.5 and 159.5, and three at
        // -330.5, -11.5 and 307.5.
        int target_set = 0;
        if (int.Parse(ss[4]) > 0) { target_set++; }
        if (int.Parse(ss[6]) > 0) { target_set++; }
        if (int.Parse(ss[8]) > 0) { target_set++; }
        if (target_set == 1) { posTexX = 0; }
        if (target_set == 2) { posTexX = -(target_x / 2) - (rdsa * 0.025f); }
        if (target_set == 3) { posTexX = -(rdsa / 2) + (target_x / 2) + (rdsa * 0.025f); }

        string[] taget_raund = new string[5];
        string[] taget_raund_count = new string[5];
        // With several rounds, the first '@' piece of ss[13] is split on '&' into one "key=count"
        // entry per condition.
        if (raund_set > 1)
        {
            taget_raund = ss[13].Split('@');

            if (0 <= taget_raund[0].IndexOf('&'))
            {
                taget_raund_count = taget_raund[0].Split('&');
            }
        }

        int screen_num = 0;
        for (int i = 0; i < 3; i++)
        {
            int ik = i + 1;
            int ss1 = 4 + i * 2;
            // The condition's counters are reset; gameclear counts how many conditions are active.
            gametarget_count[i] = 0;

            gameclear_count_e[i] = 0;
            gameclear_count_s[i] = 0;

            gametarget[i] = 0;

            if (int.Parse(ss[ss1]) > 0)
            {
                gameclear++;
                gameclear_target[i] = int.Parse(ss[ss1]);

                //コレクト
                if (gameclear_target[i] == 4)
                {
                    // The detail field splits on '@' into [0], the target kind, and [1], the
                    // count. With several rounds the count comes instead from this round's entry
                    // after its '=', and an empty value gives 0.
                    string[] ss4 = ss[ss1 + 1].Split('@');
                    gametarget[i] = int.Parse(ss4[0]);

                    if (raund_set > 1)
                    {
                        string[] taget_raund_count_n = taget_raund_count[i].Split('=');

                        if (taget_raund_count_n[1] != string.Empty)
                        {
                            gametarget_count[i] = int.Parse(taget_raund_count_n[1]);
                        }
                        else
                        {
                            gametarget_count[i] = 0;
                        }
                    }
                    else
                    {
                        // With a single round, the counter is the detail field's own count.
                        gametarget_count[i] = int.Parse(ss4[1]);
                    }

                    string str = "target_" + ik;
                    GameObject t3_ob5 = stage_target_menu.transform.Find(str).gameObject;
                    t3_ob5.SetActive(true);
                    t3_ob5.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.25f, w * 0.25f / 871 * 544);
                    t3_ob5.transform.localPosition = new Vector3(posTexX, -(rdsa2 * 0.32f), 0);

                    GameObject target_text2 = this.stage_target_menu.transform.Find("taget_text" + ik).gameObject;
                    target_text2.SetActive(true);
                    target_text2.GetComponent<RectTransform>().sizeDelta = new Vector2(target_txtSize * 5, target_x);
                    target_text2.transform.localPosition = new Vector3(t3_ob5.transform.localPosition.x + (rdsa * 0.01f) + (target_txtSize * 5) / 2, -(rdsa2 * 0.35f), 0);
                    target_text2.GetComponent<Text>().fontSize = target_txtSize;

                    // Collect kinds choose the icon and panel sprites: 1 obs_image1 (also
                    // target_corrosion 1), 2 block_image3, 3 block_image5, 4 sp_image12 and 10
                    // block_image1. Other kinds keep the prefab sprites.
                    if (gametarget[i] == 1) { target_corrosion[i] = 1; target_icon[i].GetComponent<Image>().sprite = obs_image1; t3_ob5.GetComponent<Image>().sprite = target_image4[0]; }  //れき
                    if (gametarget[i] == 2) { target_corrosion[i] = 0; target_icon[i].GetComponent<Image>().sprite = block_image3; t3_ob5.GetComponent<Image>().sprite = block_image3; } //ハンマー
                    if (gametarget[i] == 3) { target_corrosion[i] = 0; target_icon[i].GetComponent<Image>().sprite = block_image5; t3_ob5.GetComponent<Image>().sprite = block_image5; } //穴あき
                    if (gametarget[i] == 4) { target_corrosion[i] = 0; target_icon[i].GetComponent<Image>().sprite = sp_image12; t3_ob5.GetComponent<Image>().sprite = target_image4[1]; } //在庫
                    if (gametarget[i] == 10) { target_corrosion[i] = 0; target_icon[i].GetComponent<Image>().sprite = block_image1; t3_ob5.GetComponent<Image>().sprite = block_image1; } //宝石ブロック


                    int num_size = int.Parse(ss4[1]);
                    // The panel text shows the detail field's count, even when a round entry
                    // supplies a different counter.
                    target_text2.GetComponent<Text>().text = "" + num_size + "個";



                    if (gametarget_count[i] > 0)
                    {
                        // A positive counter shows an icon and a number at the bottom right, with
                        // each shown condition one panel further left. At w = 1080 and pW = 108,
                        // the first sits at x 442.8 and the next at 334.8.
                        target_text[i].transform.localPosition = new Vector3((w * 0.41f) - screen_num * pW, -(h * 0.54f) - pW / 2, -1);
                        target_text[i].text = "" + gametarget_count[i];
                        // Only the collect condition copies its count into gameclear_count_e here.
                        gameclear_count_e[i] = gametarget_count[i];
                        target_text[i].gameObject.SetActive(true);
                        target_text[i].GetComponent<RectTransform>().sizeDelta = new Vector2(pW, pW);
                        target_text[i].fontSize = (int)(pW * 0.5f);
                        target_text[i].color = new Color(1, 1, 1, 1);

                        target_icon[i].transform.localPosition = new Vector3((w * 0.41f) - screen_num * pW, -(h / 2) - pW / 2, -1);
                        target_icon[i].GetComponent<RectTransform>().sizeDelta = new Vector2(pW, pW);

                        target_icon[i].gameObject.SetActive(true);
                        screen_num++;
                    }
                    else
                    {
                        target_icon[i].gameObject.SetActive(false);
                        target_text[i].gameObject.SetActive(false);
                    }
                }

                //色ブロック全消し
                if (gameclear_target[i] == 1)
                {
                    string[] ss4 = ss[ss1 + 1].Split('@');
                    gametarget[i] = int.Parse(ss4[0]);

                    if (raund_set > 1)
                    {
                        string[] taget_raund_count_n = taget_raund_count[i].Split('=');

                        if (taget_raund_count_n[1] != string.Empty)
                        {
                            gametarget_count[i] = int.Parse(taget_raund_count_n[1]);
                        }
                        else
                        {
                            gametarget_count[i] = 0;
                        }
                    }
                    else
                    {
                        gametarget_count[i] = int.Parse(ss4[1]);
                    }

                    string str = "target_" + ik;
                    GameObject t3_ob5 = stage_target_menu.transform.Find(str).gameObject;
                    t3_ob5.SetActive(true);
                    t3_ob5.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.25f, w * 0.25f / 871 * 544);
                    // Colour kinds 1 to 5 use the colour sprites and target_image1[kind - 1]; kind
                    // 12 uses sp_image12 and target_image4[1].
                    if (gametarget[i] == 1) {target_icon[i].GetComponent<Image>().sprite = sp_image1; t3_ob5.GetComponent<Image>().sprite = target_image1[0]; }
                    if (gametarget[i] == 2) {target_icon[i].GetComponent<Image>().sprite = sp_image2; t3_ob5.GetComponent<Image>().sprite = target_image1[1]; }
                    if (gametarget[i] == 3) {target_icon[i].GetComponent<Image>().sprite = sp_image3; t3_ob5.GetComponent<Image>().sprite = target_image1[2]; }
                    if (gametarget[i] == 4) {target_icon[i].GetComponent<Image>().sprite = sp_image4; t3_ob5.GetComponent<Image>().sprite = target_image1[3]; }
                    if (gametarget[i] == 5) {target_icon[i].GetComponent<Image>().sprite = sp_image5; t3_ob5.GetComponent<Image>().sprite = target_image1[4]; }
                    if (gametarget[i] == 12) {target_icon[i].GetComponent<Image>().sprite = sp_image12;t3_ob5.GetComponent<Image>().sprite = target_image4[1]; }

                    t3_ob5.transform.localPosition = new Vector3(posTexX, -(rdsa2 * 0.32f), 0);

                    GameObject target_text2 = this.stage_target_menu.transform.Find("taget_text" + ik).gameObject;
                    target_text2.SetActive(true);
                    target_text2.GetComponent<RectTransform>().sizeDelta = new Vector2(target_txtSize * 5, target_x);
                    target_text2.transform.localPosition = new Vector3(t3_ob5.transform.localPosition.x + (rdsa * 0.01f) + (target_txtSize * 5) / 2, -(rdsa2 * 0.35f), 0);
                    target_text2.GetComponent<Text>().fontSize = target_txtSize;

                    int num_size = int.Parse(ss4[1]);
                    target_text2.GetComponent<Text>().text = "" + num_size + "個";

                    if (gametarget_count[i] > 0)
                    {
                        target_text[i].GetComponent<RectTransform>().sizeDelta = new Vector2(pW, pW);
                        target_text[i].transform.localPosition = new Vector3((w * 0.41f) - screen_num * pW, -(h * 0.54f) - pW / 2, -1);
                        target_text[i].text = "" + gametarget_count[i];
                        target_text[i].gameObject.SetActive(true);
                        target_text[i].fontSize = (int)(pW * 0.5f);
                        target_text[i].color = new Color(1, 1, 1, 1);

                        target_icon[i].GetComponent<RectTransform>().sizeDelta = new Vector2(pW, pW);
                        target_icon[i].transform.localPosition = new Vector3((w * 0.41f) - screen_num * pW, -(h / 2) - pW / 2, -1);

                        target_icon[i].gameObject.SetActive(true);
                        screen_num++;
                    }
                    else
                    {
                        target_icon[i].gameObject.SetActive(false);
                        target_text[i].gameObject.SetActive(false);
                        // This is the only condition that resets gametarget to 0 when its counter
                        // is zero.
                        gametarget[i] = 0;
                    }
                }

                //バックパネルをクリア
                if (gameclear_target[i] == 2)
                {
                    string[] ss4 = ss[ss1 + 1].Split('@');
                    gametarget[i] = int.Parse(ss4[0]);

                    if (raund_set > 1)
                    {
                        string[] taget_raund_count_n = taget_raund_count[i].Split('=');

                        if (taget_raund_count_n[1] != string.Empty)
                        {
                            // For back panels the counter is panel_backcount. A round entry of "0"
                            // sets panel_backcount itself to 0, and every later use sees that
                            // value.
                            if (taget_raund_count_n[1] == "0")
                            {
                                panel_backcount = 0;
                            }

                            gametarget_count[i] = panel_backcount;
                        }
                        else
                        {
                            gametarget_count[i] = 0;
                        }
                    }
                    else
                    {
                        gametarget_count[i] = panel_backcount;
                    }


                    string str = "target_" + ik;
                    GameObject t3_ob5 = stage_target_menu.transform.Find(str).gameObject;
                    t3_ob5.SetActive(true);
                    t3_ob5.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.25f, w * 0.25f / 871 * 544);
                    t3_ob5.GetComponent<Image>().sprite = target_image2[0];
                    t3_ob5.transform.localPosition = new Vector3(posTexX, -(rdsa2 * 0.32f), 0);

                    GameObject target_text2 = this.stage_target_menu.transform.Find("taget_text" + ik).gameObject;
                    target_text2.SetActive(true);
                    target_text2.GetComponent<RectTransform>().sizeDelta = new Vector2(target_txtSize * 5, target_x);
                    target_text2.transform.localPosition = new Vector3(t3_ob5.transform.localPosition.x + (rdsa * 0.01f) + (target_txtSize * 5) / 2, -(rdsa2 * 0.35f), 0);
                    target_text2.GetComponent<Text>().fontSize = (int)(target_txtSize * 0.8f);

                    int num_size = int.Parse(ss4[1]);
                    target_text2.GetComponent<Text>().text = "" + num_size + "個";

                    if (gametarget_count[i] > 0)
                    {
                        // The number shown comes from panel_backcount, the same value
                        // gametarget_count received above.
                        target_text[i].text = "" + panel_backcount;
                        target_text[i].GetComponent<RectTransform>().sizeDelta = new Vector2(pW, pW);
                        target_text[i].transform.localPosition = new Vector3((w * 0.41f) - screen_num * pW, -(h * 0.54f) - pW / 2, -1);
                        target_text[i].gameObject.SetActive(true);
                        target_text[i].fontSize = (int)(pW * 0.5f);
                        target_text[i].color = new Color(1, 1, 1, 1);

                        target_icon[i].GetComponent<RectTransform>().sizeDelta = new Vector2(pW, pW);
                        target_icon[i].transform.localPosition = new Vector3((w * 0.41f) - screen_num * pW, -(h / 2) - pW / 2, -1);
                        target_icon[i].gameObject.SetActive(true);
                        target_icon[i].GetComponent<Image>().sprite = backPanelImg1;
                        screen_num++;
                    }
                    else
                    {
                        target_icon[i].gameObject.SetActive(false);
                        target_text[i].gameObject.SetActive(false);
                    }
                }

                //虹ブロック
                if (gameclear_target[i] == 3)
                {
                    string[] ss4 = ss[ss1 + 1].Split('@');
                    gametarget[i] = int.Parse(ss4[0]);

                    if (raund_set > 1)
                    {
                        string[] taget_raund_count_n = taget_raund_count[i].Split('=');

                        if (taget_raund_count_n[1] != string.Empty)
                        {
                            gametarget_count[i] = int.Parse(taget_raund_count_n[1]);
                        }
                        else
                        {
                            gametarget_count[i] = 0;
                        }
                    }
                    else
                    {
                        gametarget_count[i] = int.Parse(ss4[1]);
                    }

                    string str = "target_" + ik;
                    GameObject t3_ob5 = stage_target_menu.transform.Find(str).gameObject;
                    t3_ob5.SetActive(true);
                    t3_ob5.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.25f, w * 0.25f / 871 * 544);

                    t3_ob5.transform.localPosition = new Vector3(posTexX, -(rdsa2 * 0.32f), 0);


                    GameObject target_text2 = this.stage_target_menu.transform.Find("taget_text" + ik).gameObject;
                    target_text2.SetActive(true);
                    target_text2.GetComponent<RectTransform>().sizeDelta = new Vector2(target_txtSize * 5, target_x);
                    target_text2.transform.localPosition = new Vector3(t3_ob5.transform.localPosition.x + (rdsa * 0.01f) + (target_txtSize * 5) / 2, -(rdsa2 * 0.35f), 0);
                    target_text2.GetComponent<Text>().fontSize = target_txtSize;

                    int num_size = int.Parse(ss4[1]);
                    target_text2.GetComponent<Text>().text = "" + num_size + "個";

                    // Only rainbow kind 1 sets sprites; a positive counter is also stored in
                    // stage_ipanel_max.
                    if (gametarget[i] == 1) { target_icon[i].GetComponent<Image>().sprite = sp_image11; t3_ob5.GetComponent<Image>().sprite = target_image3[0]; }

                    if (gametarget_count[i] > 0)
                    {
                        target_text[i].GetComponent<RectTransform>().sizeDelta = new Vector2(pW, pW);
                        target_text[i].transform.localPosition = new Vector3((w * 0.41f) - screen_num * pW, -(h * 0.54f) - pW / 2, -1);
                        target_text[i].text = "" + gametarget_count[i];
                        target_text[i].gameObject.SetActive(true);
                        target_text[i].fontSize = (int)(pW * 0.5f);


                        target_icon[i].GetComponent<RectTransform>().sizeDelta = new Vector2(pW, pW);
                        target_icon[i].transform.localPosition = new Vector3((w * 0.41f) - screen_num * pW, -(h / 2) - pW / 2, -1);

                        target_icon[i].gameObject.SetActive(true);
                        stage_ipanel_max = gametarget_count[i];
                        screen_num++;
                    }
                    else
                    {
                        target_icon[i].gameObject.SetActive(false);
                        target_text[i].gameObject.SetActive(false);
                    }
                }

                if (gameclear_target[i] > 0)
                {
                    // Each active condition moves the next box right by one box width plus a gap
                    // of 0.05 rdsa.
                    posTexX += target_x + (rdsa * 0.05f);
                }
            }
        }

        //獲得コイン生成
        credit_coin.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.25f, h * 0.1f);
        credit_coin.transform.localPosition = new Vector3(w * 0.75f, h * 0.4f, 0);

        //ライフ数
        life_point.GetComponent<RectTransform>().sizeDelta = new Vector2(disp_w * 0.25f, disp_w * 0.25f);
        life_point.transform.localPosition = new Vector3(-(w * 0.75f), h * 0.4f, 0);
        life_point.SetActive(false);
        // life_point starts hidden, and its text shows life_point_num.
        life_point.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuButton, "life_01", "png");

        GameObject life_text2 = this.life_point.transform.Find("Text").gameObject;
        life_text2.GetComponent<Text>().text = "" + life_point_num;

        //取得画像システム
        this.life_effect = this.life_point.transform.Find("Image").gameObject;
        life_effect.GetComponent<RectTransform>().sizeDelta = new Vector2(disp_w * 0.25f * 1.258f, disp_w * 0.25f);
        life_effect.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuButton, "life_03", "png");

        //獲得コイン
        get_coin.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.25f, h * 0.1f);
        get_coin.transform.localPosition = new Vector3(w * 0.75f, h * 0.45f, -1);

        //--------------------拡大パネルのカラーを作成--------------------
        //全パネルを取得
        pc_count = 1;

        // These helper grids are fixed at 10 by 10, so the board must not exceed 10 cells in
        // either direction. get_b5 marks holes, found by their hidden back tiles; get_b to get_b4
        // mark visible cells around a hole.
        int[,] get_b = new int[10, 10];
        int[,] get_b2 = new int[10, 10];
        int[,] get_b3 = new int[10, 10];
        int[,] get_b4 = new int[10, 10];
        int[,] get_b5 = new int[10, 10];

        for (int x = 0; x < MAX_X; x++)
        {
            for (int y = 0; y < MAX_Y; y++)
            {
                // Holes were hidden at the -1 step, so an inactive back tile identifies them here.
                if (_bpanel[bpanel_count[x, y]].activeSelf == false)
                {
                    get_b5[x, y] = 1;

                    if (x > 0)
                    {
                        if (_bpanel[bpanel_count[(x - 1), y]].activeSelf == true)
                        {

                            if (y + 1 <= MAIN_MOVE_MAX_Y)
                            {
                                if (_bpanel[bpanel_count[x, (y + 1)]].activeSelf == true)
                                {
                                    get_b4[x, (y + 1)] = 1;
                                }
                            }

                            if (y - 1 >= 0)
                            {
                                if (_bpanel[bpanel_count[x, (y - 1)]].activeSelf == true)
                                {
                                    get_b3[x, (y - 1)] = 1;
                                }
                            }
                        }
                    }

                    if (x < MAIN_MOVE_MAX_X)
                    {
                        if (_bpanel[bpanel_count[(x + 1), y]].activeSelf == true)
                        {

                            if (y + 1 <= MAIN_MOVE_MAX_Y)
                            {
                                if (_bpanel[bpanel_count[x, (y + 1)]].activeSelf == true)
                                {
                                    get_b[(x + 1), y] = 1;
                                }
                            }

                            if (y - 1 >= 0)
                            {
                                if (_bpanel[bpanel_count[x, (y - 1)]].activeSelf == true)
                                {
                                    get_b2[(x + 1), y] = 1;
                                }
                            }
                        }
                    }
                }
            }
        }

        pc_count = 1;
        for (int x = 0; x < MAX_X; x++)
        {
            for (int y = 0; y < MAX_Y; y++)
            {
                // For visible cells the shadows, warp marker and item pouch are reset, then the
                // pouch and warp marker are shown according to stage_item_shoot and warp_block. A
                // warp goal's marker is moved up half a cell.
                if (_bpanel[pc_count].activeSelf == true)
                {
                    GameObject _poolObjParent_t = this._bpanel[pc_count].transform.Find("top").gameObject;
                    GameObject _poolObjParent_l = this._bpanel[pc_count].transform.Find("left").gameObject;
                    GameObject _poolObjParent_r = this._bpanel[pc_count].transform.Find("right").gameObject;
                    GameObject _poolObjParent_d = this._bpanel[pc_count].transform.Find("bottom").gameObject;

                    GameObject _poolObjParent_j = this._bpanel[pc_count].transform.Find("kado1").gameObject;
                    GameObject _poolObjParent_j2 = this._bpanel[pc_count].transform.Find("kado2").gameObject;
                    GameObject _poolObjParent_j3 = this._bpanel[pc_count].transform.Find("kado3").gameObject;
                    GameObject _poolObjParent_j4 = this._bpanel[pc_count].transform.Find("kado4").gameObject;

                    GameObject _poolObjParent_x1 = this._bpanel[pc_count].transform.Find("shadow_b").gameObject;
                    _poolObjParent_x1.SetActive(false);

                    GameObject _poolObjParent_x2 = this._bpanel[pc_count].transform.Find("shadow_r").gameObject;
                    _poolObjParent_x2.SetActive(false);

                    GameObject _poolObjParent_x3 = this._bpanel[pc_count].transform.Find("shadow_rb").gameObject;
                    _poolObjParent_x3.SetActive(false);

                    GameObject _poolObjParent_z = this._bpanel_obj[pc_count].transform.Find("warp").gameObject;
                    _poolObjParent_z.SetActive(false);

                    GameObject item_obj = this._bpanel_obj[pc_count].transform.Find("item_pouch").gameObject;
                    item_obj.SetActive(false);

                    if (this.stage_item_shoot[x, y] == 1)
                    {
                        item_obj.SetActive(true);
                    }

                    if (warp_block[x, y] == 1)
                    {
                        _poolObjParent_z.SetActive(true);
                    }

                    if (warp_block[x, y] == 2)
                    {
                        _poolObjParent_z.SetActive(true);
                        _poolObjParent_z.transform.localPosition = new Vector3(0, 0.5f, 0);
                    }

                    // Edge strips that face a hole are hidden; the hole cell draws that boundary
                    // itself in the next loop.
                    if (y != 0)
                    {
                        if (this._bpanel[bpanel_count[x, (y - 1)]].activeSelf == false)
                        {
                            _poolObjParent_d.SetActive(false);
                        }
                    }

                    if (y != MAIN_MOVE_MAX_Y)
                    {
                        if (this._bpanel[bpanel_count[x, (y + 1)]].activeSelf == false)
                        {

                            _poolObjParent_t.SetActive(false);
                        }
                    }

                    if (x != MAIN_MOVE_MAX_X)
                    {
                        if (this._bpanel[bpanel_count[(x + 1), y]].activeSelf == false)
                        {
                            _poolObjParent_r.SetActive(false);
                        }
                    }

                    if (x != 0)
                    {
                        if (this._bpanel[bpanel_count[(x - 1), y]].activeSelf == false)
                        {
                            _poolObjParent_l.SetActive(false);
                        }
                    }
                }
                pc_count++;
            }
        }

        for (int x = 0; x < MAX_X; x++)
        {
            for (int y = 0; y < MAX_Y; y++)
            {
                if (_bpanel[bpanel_count[x, y]].activeSelf == false)
                {
                    // Hole cells are reactivated under back_waku and turned into a frame. Edges
                    // move in to 0.4, corners reset to hidden at ±0.35, the background and shadows
                    // are hidden, and the four "kabar" strips take the parity sprite.
                    this._bpanel[bpanel_count[x, y]].transform.SetParent(back_waku.transform, false);
                    this._bpanel[bpanel_count[x, y]].SetActive(true);

                    //四方の調整
                    GameObject _poolObjParent_t = this._bpanel[bpanel_count[x, y]].transform.Find("top").gameObject;
                    _poolObjParent_t.SetActive(true);
                    _poolObjParent_t.transform.localPosition = new Vector3(0, 0.4f, 0);

                    GameObject _poolObjParent_l = this._bpanel[bpanel_count[x, y]].transform.Find("left").gameObject;

                    _poolObjParent_l.SetActive(true);
                    _poolObjParent_l.transform.localPosition = new Vector3(-0.4f, 0, 0);

                    GameObject _poolObjParent_r = this._bpanel[bpanel_count[x, y]].transform.Find("right").gameObject;
                    _poolObjParent_r.SetActive(true);
                    _poolObjParent_r.transform.localPosition = new Vector3(0.4f, 0, 0);

                    GameObject _poolObjParent_d = this._bpanel[bpanel_count[x, y]].transform.Find("bottom").gameObject;
                    _poolObjParent_d.SetActive(true);
                    _poolObjParent_d.transform.localPosition = new Vector3(0, -0.4f, 0);
                    //------------------四隅の判定------------------

                    GameObject _poolObjParent_j = this._bpanel[bpanel_count[x, y]].transform.Find("kado1").gameObject;
                    _poolObjParent_j.SetActive(false);
                    _poolObjParent_j.transform.localPosition = new Vector3(-0.35f, -0.35f, 0);

                    GameObject _poolObjParent_j2 = this._bpanel[bpanel_count[x, y]].transform.Find("kado2").gameObject;
                    _poolObjParent_j2.SetActive(false);
                    _poolObjParent_j2.transform.localPosition = new Vector3(-0.35f, 0.35f, 0);

                    GameObject _poolObjParent_j3 = this._bpanel[bpanel_count[x, y]].transform.Find("kado3").gameObject;
                    _poolObjParent_j3.SetActive(false);
                    _poolObjParent_j3.transform.localPosition = new Vector3(0.35f, 0.35f, 0);

                    GameObject _poolObjParent_j4 = this._bpanel[bpanel_count[x, y]].transform.Find("kado4").gameObject;
                    _poolObjParent_j4.SetActive(false);
                    _poolObjParent_j4.transform.localPosition = new Vector3(0.35f, -0.35f, 0);

                    GameObject _poolObjParent_x1 = this._bpanel[bpanel_count[x, y]].transform.Find("shadow_b").gameObject;
                    _poolObjParent_x1.SetActive(false);

                    GameObject _poolObjParent_x2 = this._bpanel[bpanel_count[x, y]].transform.Find("shadow_r").gameObject;
                    _poolObjParent_x2.SetActive(false);

                    GameObject _poolObjParent_x3 = this._bpanel[bpanel_count[x, y]].transform.Find("shadow_rb").gameObject;
                    _poolObjParent_x3.SetActive(false);

                    GameObject _poolObjParent_b = this._bpanel[bpanel_count[x, y]].transform.Find("main_back2").gameObject;
                    _poolObjParent_b.SetActive(false);

                    GameObject tb1 = this._bpanel[bpanel_count[x, y]].transform.Find("top_kabar").gameObject;
                    tb1.SetActive(false);

                    GameObject tb2 = this._bpanel[bpanel_count[x, y]].transform.Find("bottom_kabar").gameObject;
                    tb2.SetActive(false);

                    GameObject tb3 = this._bpanel[bpanel_count[x, y]].transform.Find("left_kabar").gameObject;
                    tb3.SetActive(false);

                    GameObject tb4 = this._bpanel[bpanel_count[x, y]].transform.Find("right_kabar").gameObject;
                    tb4.SetActive(false);

                    GameObject item_obj = this._bpanel_obj[bpanel_count[x, y]].transform.Find("item_pouch").gameObject;
                    item_obj.SetActive(false);

                    if (this.stage_item_shoot[x, y] == 1)
                    {
                        item_obj.SetActive(true);
                    }

                    if (bpanel_count[x, y] % 2 == 0)
                    {
                        tb1.GetComponent<SpriteRenderer>().sprite = backp_1;
                        tb2.GetComponent<SpriteRenderer>().sprite = backp_1;
                        tb3.GetComponent<SpriteRenderer>().sprite = backp_1;
                        tb4.GetComponent<SpriteRenderer>().sprite = backp_1;
                    }
                    else
                    {
                        tb1.GetComponent<SpriteRenderer>().sprite = backp_2;
                        tb2.GetComponent<SpriteRenderer>().sprite = backp_2;
                        tb3.GetComponent<SpriteRenderer>().sprite = backp_2;
                        tb4.GetComponent<SpriteRenderer>().sprite = backp_2;
                    }

                    // Top and bottom: a hole neighbour hides that edge, while a visible neighbour
                    // shows the matching kabar strip; at the board border the edge is hidden. The
                    // left and right strips are shown further down, from the edge state.
                    if (y - 1 >= 0)
                    {
                        if (get_b5[x, y - 1] == 1)
                        {
                            _poolObjParent_d.SetActive(false);
                        }
                        else
                        {
                            tb2.SetActive(true);
                        }
                    }
                    else
                    {
                        _poolObjParent_d.SetActive(false);
                    }

                    if (y + 1 <= MAIN_MOVE_MAX_Y)
                    {
                        if (get_b5[x, y + 1] == 1)
                        {
                            _poolObjParent_t.SetActive(false);
                        }
                        else
                        {
                            tb1.SetActive(true);
                        }
                    }
                    else
                    {
                        _poolObjParent_t.SetActive(false);
                    }

                    // A visible left neighbour keeps the left edge and adds corners where the
                    // frame turns. That happens at the top or bottom row; where the cell above or
                    // below is a hole and its left diagonal is also a hole (moved to ±0.55 and
                    // turned); or simply where the cell above or below is visible, keeping the
                    // 0.35 position.
                    if (x - 1 >= 0)
                    {
                        if (get_b5[x - 1, y] == 1)
                        {
                            _poolObjParent_l.SetActive(false);
                        }
                        else
                        {
                            if (y == MAIN_MOVE_MAX_Y)
                            {
                                _poolObjParent_j2.SetActive(true);
                                _poolObjParent_j2.transform.localPosition = new Vector3(-0.45f, 0.55f, 0);
                                _poolObjParent_j2.transform.rotation = Quaternion.Euler(0, 0, -90f);
                            }
                            else if (y < MAIN_MOVE_MAX_Y)
                            {
                                if (get_b5[x, y + 1] == 1)
                                {
                                    if (get_b5[x - 1, y + 1] == 1)
                                    {
                                        _poolObjParent_j2.SetActive(true);
                                        _poolObjParent_j2.transform.localPosition = new Vector3(-0.45f, 0.55f, 0);
                                        _poolObjParent_j2.transform.rotation = Quaternion.Euler(0, 0, -90f);
                                    }
                                }
                                else
                                {
                                    _poolObjParent_j2.SetActive(true);
                                }
                            }

                            if (y == 0)
                            {
                                _poolObjParent_j.SetActive(true);
                                _poolObjParent_j.transform.localPosition = new Vector3(-0.45f, -0.55f, 0);
                                _poolObjParent_j.transform.rotation = Quaternion.Euler(0, 0, 180f);
                            }
                            else if (y > 0)
                            {
                                if (get_b5[x, y - 1] == 1)
                                {
                                    if (get_b5[x - 1, y - 1] == 1)
                                    {
                                        _poolObjParent_j.SetActive(true);
                                        _poolObjParent_j.transform.localPosition = new Vector3(-0.45f, -0.55f, 0);
                                        _poolObjParent_j.transform.rotation = Quaternion.Euler(0, 0, 180f);
                                    }
                                }
                                else
                                {
                                    _poolObjParent_j.SetActive(true);
                                }
                            }
                        }
                    }
                    else
                    {
                        // At the board's left edge the left edge is hidden, and corners at x -0.55
                        // are added where the cell above or below is visible.
                        _poolObjParent_l.SetActive(false);

                        if (y < MAIN_MOVE_MAX_Y)
                        {
                            if (get_b5[x, y + 1] != 1)
                            {
                                _poolObjParent_j2.SetActive(true);
                                _poolObjParent_j2.transform.localPosition = new Vector3(-0.55f, 0.45f, 0);
                                _poolObjParent_j2.transform.rotation = Quaternion.Euler(0, 0, 90f);
                            }
                        }

                        if (y > 0)
                        {
                            if (get_b5[x, y - 1] != 1)
                            {
                                _poolObjParent_j.SetActive(true);
                                _poolObjParent_j.transform.localPosition = new Vector3(-0.55f, -0.45f, 0);
                                _poolObjParent_j.transform.rotation = Quaternion.Euler(0, 0, 0f);
                            }
                        }
                    }

                    // The right side mirrors the left using kado3 and kado4; in the plain case
                    // kado3 is given its 0.35 position and -90 rotation explicitly.
                    if (x + 1 <= MAIN_MOVE_MAX_X)
                    {
                        if (get_b5[x + 1, y] == 1)
                        {
                            _poolObjParent_r.SetActive(false);
                        }
                        else
                        {
                            if (y == MAIN_MOVE_MAX_Y)
                            {
                                _poolObjParent_j3.SetActive(true);
                                _poolObjParent_j3.transform.localPosition = new Vector3(0.45f, 0.55f, 0);
                                _poolObjParent_j3.transform.rotation = Quaternion.Euler(0, 0, 0f);
                            }
                            else if (y < MAIN_MOVE_MAX_Y)
                            {
                                if (get_b5[x, y + 1] == 1)
                                {
                                    if (get_b5[x + 1, y + 1] == 1)
                                    {
                                        _poolObjParent_j3.SetActive(true);
                                        _poolObjParent_j3.transform.localPosition = new Vector3(0.45f, 0.55f, 0);
                                        _poolObjParent_j3.transform.rotation = Quaternion.Euler(0, 0, 0f);
                                    }
                                }
                                else
                                {
                                    _poolObjParent_j3.transform.localPosition = new Vector3(0.35f, 0.35f, 0);
                                    _poolObjParent_j3.transform.rotation = Quaternion.Euler(0, 0, -90f);


                                    _poolObjParent_j3.SetActive(true);
                                }
                            }

                            if (y == 0)
                            {
                                _poolObjParent_j4.SetActive(true);
                                _poolObjParent_j4.transform.localPosition = new Vector3(0.45f, -0.55f, 0);
                                _poolObjParent_j4.transform.rotation = Quaternion.Euler(0, 0, 90f);
                            }
                            else if (y > 0)
                            {
                                if (get_b5[x, y - 1] == 1)
                                {
                                    if (get_b5[x + 1, y - 1] == 1)
                                    {
                                        _poolObjParent_j4.SetActive(true);
                                        _poolObjParent_j4.transform.localPosition = new Vector3(0.45f, -0.55f, 0);
                                        _poolObjParent_j4.transform.rotation = Quaternion.Euler(0, 0, 90f);
                                    }
                                }
                                else
                                {
                                    _poolObjParent_j4.SetActive(true);
                                }
                            }
                        }
                    }
                    else
                    {
                        _poolObjParent_r.SetActive(false);

                        if (y < MAIN_MOVE_MAX_Y)
                        {
                            if (get_b5[x, y + 1] != 1)
                            {
                                _poolObjParent_j3.SetActive(true);
                                _poolObjParent_j3.transform.localPosition = new Vector3(0.55f, 0.45f, 0);
                                _poolObjParent_j3.transform.rotation = Quaternion.Euler(0, 0, -180f);
                            }
                        }

                        if (y > 0)
                        {
                            if (get_b5[x, y - 1] != 1)
                            {
                                _poolObjParent_j4.SetActive(true);
                                _poolObjParent_j4.transform.localPosition = new Vector3(0.55f, -0.45f, 0);
                                _poolObjParent_j4.transform.rotation = Quaternion.Euler(0, 0, -90f);
                            }
                        }
                    }

                    // A shown left edge also shows its kabar strip and is shortened to fit between
                    // the active corners. Corners at 0.55 and -0.55 give a length of 0.4 + 0.4 =
                    // 0.8 centred at 0. Corners at 0.35 and -0.55 give 0.6 centred at -0.1. A
                    // single corner at -0.35 gives 0.7 shifted 0.15 up, and no corner gives the
                    // full length of 1.
                    if (_poolObjParent_l.activeSelf)
                    {
                        tb3.SetActive(true);

                        float xx1 = 0;
                        float xx5 = 0;
                        float xx6 = 0;

                        if (_poolObjParent_j2.activeSelf)
                        {
                            xx1 += _poolObjParent_j2.transform.localPosition.y - 0.15f;
                            xx6 = _poolObjParent_j2.transform.localPosition.y;
                        }
                        if (_poolObjParent_j.activeSelf)
                        {
                            xx1 += (_poolObjParent_j.transform.localPosition.y * -1) - 0.15f;
                            xx5 = _poolObjParent_j.transform.localPosition.y * -1;
                        }

                        if (_poolObjParent_j.activeSelf && _poolObjParent_j2.activeSelf)
                        {
                            _poolObjParent_l.transform.localScale = new Vector3(xx1, 0.2f, 1);
                            _poolObjParent_l.transform.localPosition = new Vector3(-0.4f, (xx6 - xx5) / 2, 0);
                        }
                        else if (_poolObjParent_j.activeSelf)
                        {
                            if (xx5 > 0.5f)
                            {
                                _poolObjParent_l.transform.localScale = new Vector3(1 - (xx5 - 0.5f) * 2, 0.2f, 1);
                                _poolObjParent_l.transform.localPosition = new Vector3(-0.4f, (xx5 - 0.5f), 0);

                            }
                            else
                            {
                                _poolObjParent_l.transform.localScale = new Vector3(1 - (0.5f - xx5) * 2, 0.2f, 1);
                                _poolObjParent_l.transform.localPosition = new Vector3(-0.4f, (0.5f - xx5), 0);
                            }
                        }
                        else if (_poolObjParent_j2.activeSelf)
                        {
                            if (xx6 > 0.5f)
                            {
                                _poolObjParent_l.transform.localScale = new Vector3(1 - (xx6 - 0.5f) * 2, 0.2f, 1);
                                _poolObjParent_l.transform.localPosition = new Vector3(-0.4f, (0.5f - xx6), 0);
                            }
                            else
                            {
                                _poolObjParent_l.transform.localScale = new Vector3(1 - (0.5f - xx6) * 2, 0.2f, 1);
                                _poolObjParent_l.transform.localPosition = new Vector3(-0.4f, (xx6 - 0.5f), 0);
                            }
                        }
                        else if (_poolObjParent_j.activeSelf == false && _poolObjParent_j2.activeSelf == false)
                        {
                            _poolObjParent_l.transform.localScale = new Vector3(1f, 0.2f, 1);
                            _poolObjParent_l.transform.localPosition = new Vector3(-0.4f, 0, 0);
                        }
                    }

                    // The right edge follows the same rule with kado3 above and kado4 below, and
                    // also shows its kabar strip.
                    if (_poolObjParent_r.activeSelf)
                    {
                        tb4.SetActive(true);
                        float xx1 = 0;
                        float xx5 = 0;
                        float xx6 = 0;
                        if (_poolObjParent_j3.activeSelf)
                        {
                            xx1 += _poolObjParent_j3.transform.localPosition.y - 0.15f;
                            xx6 = _poolObjParent_j3.transform.localPosition.y;
                        }
                        if (_poolObjParent_j4.activeSelf)
                        {
                            xx1 += (_poolObjParent_j4.transform.localPosition.y * -1) - 0.15f;
                            xx5 = _poolObjParent_j4.transform.localPosition.y * -1;
                        }

                        if (_poolObjParent_j4.activeSelf && _poolObjParent_j3.activeSelf)
                        {
                            _poolObjParent_r.transform.localScale = new Vector3(xx1, 0.2f, 1);
                            _poolObjParent_r.transform.localPosition = new Vector3(0.4f, (xx6 - xx5) / 2, 0);
                        }
                        else if (_poolObjParent_j4.activeSelf)
                        {
                            if (xx5 > 0.5f)
                            {
                                _poolObjParent_r.transform.localScale = new Vector3(1 - (xx5 - 0.5f) * 2, 0.2f, 1);
                                _poolObjParent_r.transform.localPosition = new Vector3(0.4f, (xx5 - 0.5f), 0);

                            }
                            else
                            {
                                _poolObjParent_r.transform.localScale = new Vector3(1 - (0.5f - xx5) * 2, 0.2f, 1);
                                _poolObjParent_r.transform.localPosition = new Vector3(0.4f, (0.5f - xx5), 0);
                            }
                        }
                        else if (_poolObjParent_j3.activeSelf)
                        {
                            if (xx6 > 0.5f)
                            {
                                _poolObjParent_r.transform.localScale = new Vector3(1 - (xx6 - 0.5f) * 2, 0.2f, 1);
                                _poolObjParent_r.transform.localPosition = new Vector3(0.4f, (0.5f - xx6), 0);
                            }
                            else
                            {
                                _poolObjParent_r.transform.localScale = new Vector3(1 - (0.5f - xx6) * 2, 0.2f, 1);
                                _poolObjParent_r.transform.localPosition = new Vector3(0.4f, (xx6 - 0.5f), 0);
                            }
                        }
                        else if (_poolObjParent_j4.activeSelf == false && _poolObjParent_j3.activeSelf == false)
                        {
                            _poolObjParent_r.transform.localScale = new Vector3(1f, 0.2f, 1);
                            _poolObjParent_r.transform.localPosition = new Vector3(0.4f, 0, 0);
                        }
                    }

                    // The top and bottom edges apply the same rule along x, using kado2 and kado3
                    // for the top and kado1 and kado4 for the bottom.
                    if (_poolObjParent_t.activeSelf)
                    {
                        float xx1 = 0;
                        float xx5 = 0;
                        float xx6 = 0;
                        if (_poolObjParent_j3.activeSelf)
                        {
                            xx1 += _poolObjParent_j3.transform.localPosition.x - 0.15f;
                            xx6 = _poolObjParent_j3.transform.localPosition.x;
                        }
                        if (_poolObjParent_j2.activeSelf)
                        {
                            xx1 += (_poolObjParent_j2.transform.localPosition.x * -1) - 0.15f;
                            xx5 = _poolObjParent_j2.transform.localPosition.x * -1;
                        }

                        if (_poolObjParent_j2.activeSelf && _poolObjParent_j3.activeSelf)
                        {
                            _poolObjParent_t.transform.localScale = new Vector3(xx1, 0.2f, 1);
                            _poolObjParent_t.transform.localPosition = new Vector3((xx6 - xx5) / 2, 0.4f, 0);
                        }
                        else if (_poolObjParent_j2.activeSelf)
                        {
                            if (xx5 > 0.5f)
                            {
                                _poolObjParent_t.transform.localScale = new Vector3(1 - (xx5 - 0.5f) * 2, 0.2f, 1);
                                _poolObjParent_t.transform.localPosition = new Vector3(xx5 - 0.5f, 0.4f, 0);

                            }
                            else
                            {
                                _poolObjParent_t.transform.localScale = new Vector3(1 - (0.5f - xx5) * 2, 0.2f, 1);
                                _poolObjParent_t.transform.localPosition = new Vector3(0.5f - xx5, 0.4f, 0);
                            }
                        }
                        else if (_poolObjParent_j3.activeSelf)
                        {
                            if (xx6 > 0.5f)
                            {
                                _poolObjParent_t.transform.localScale = new Vector3(1 - (xx6 - 0.5f) * 2, 0.2f, 1);
                                _poolObjParent_t.transform.localPosition = new Vector3(0.5f - xx6, 0.4f, 0);
                            }
                            else
                            {
                                _poolObjParent_t.transform.localScale = new Vector3(1 - (0.5f - xx6) * 2, 0.2f, 1);
                                _poolObjParent_t.transform.localPosition = new Vector3(xx6 - 0.5f, 0.4f, 0);
                            }
                        }
                        else if (_poolObjParent_j2.activeSelf == false && _poolObjParent_j3.activeSelf == false)
                        {
                            _poolObjParent_t.transform.localScale = new Vector3(1f, 0.2f, 1);
                            _poolObjParent_t.transform.localPosition = new Vector3(0, 0.4f, 0);
                        }
                    }

                    if (_poolObjParent_d.activeSelf)
                    {
                        float xx1 = 0;
                        float xx5 = 0;
                        float xx6 = 0;
                        if (_poolObjParent_j4.activeSelf)
                        {
                            xx1 += _poolObjParent_j4.transform.localPosition.x - 0.15f;
                            xx6 = _poolObjParent_j4.transform.localPosition.x;
                        }
                        if (_poolObjParent_j.activeSelf)
                        {
                            xx1 += (_poolObjParent_j.transform.localPosition.x * -1) - 0.15f;
                            xx5 = _poolObjParent_j.transform.localPosition.x * -1;
                        }

                        if (_poolObjParent_j.activeSelf && _poolObjParent_j4.activeSelf)
                        {
                            _poolObjParent_d.transform.localScale = new Vector3(xx1, 0.2f, 1);
                            _poolObjParent_d.transform.localPosition = new Vector3((xx6 - xx5) / 2, -0.4f, 0);
                        }
                        else if (_poolObjParent_j.activeSelf)
                        {
                            if (xx5 > 0.5f)
                            {
                                _poolObjParent_d.transform.localScale = new Vector3(1 - (xx5 - 0.5f) * 2, 0.2f, 1);
                                _poolObjParent_d.transform.localPosition = new Vector3(xx5 - 0.5f, -0.4f, 0);

                            }
                            else
                            {
                                _poolObjParent_d.transform.localScale = new Vector3(1 - (0.5f - xx5) * 2, 0.2f, 1);
                                _poolObjParent_d.transform.localPosition = new Vector3(0.5f - xx5, -0.4f, 0);
                            }
                        }
                        else if (_poolObjParent_j4.activeSelf)
                        {
                            if (xx6 > 0.5f)
                            {
                                _poolObjParent_d.transform.localScale = new Vector3(1 - (xx6 - 0.5f) * 2, 0.2f, 1);
                                _poolObjParent_d.transform.localPosition = new Vector3(0.5f - xx6, -0.4f, 0);
                            }
                            else
                            {
                                _poolObjParent_d.transform.localScale = new Vector3(1 - (0.5f - xx6) * 2, 0.2f, 1);
                                _poolObjParent_d.transform.localPosition = new Vector3(xx6 - 0.5f, -0.4f, 0);
                            }
                        }
                        else if (_poolObjParent_j.activeSelf == false && _poolObjParent_j4.activeSelf == false)
                        {
                            _poolObjParent_d.transform.localScale = new Vector3(1, 0.2f, 1);
                            _poolObjParent_d.transform.localPosition = new Vector3(0, -0.4f, 0);
                        }
                    }
                }
            }
        }

        // Final pass over all cells. For visible cells, each outer edge strip at 0.6 is shortened
        // to 0.9 and moved 0.05 away from an end occupied by a corner of this cell or of a
        // neighbouring hole. When both ends are taken it becomes 0.8 and stays centred.
        for (int x = 0; x < MAX_X; x++)
        {
            for (int y = 0; y < MAX_Y; y++)
            {
                GameObject _poolObjParent_t = this._bpanel[bpanel_count[x, y]].transform.Find("top").gameObject;
                GameObject _poolObjParent_d = this._bpanel[bpanel_count[x, y]].transform.Find("bottom").gameObject;
                GameObject _poolObjParent_r = this._bpanel[bpanel_count[x, y]].transform.Find("right").gameObject;
                GameObject _poolObjParent_l = this._bpanel[bpanel_count[x, y]].transform.Find("left").gameObject;
                GameObject _poolObjParent_j = this._bpanel[bpanel_count[x, y]].transform.Find("kado1").gameObject;
                GameObject _poolObjParent_j2 = this._bpanel[bpanel_count[x, y]].transform.Find("kado2").gameObject;
                GameObject _poolObjParent_j3 = this._bpanel[bpanel_count[x, y]].transform.Find("kado3").gameObject;
                GameObject _poolObjParent_j4 = this._bpanel[bpanel_count[x, y]].transform.Find("kado4").gameObject;

                if (get_b5[x, y] != 1)
                {
                    if (_poolObjParent_l.activeSelf)
                    {
                        //他の奴が切り落としてるか確認
                        bool cut_low = _poolObjParent_j.activeSelf;
                        bool cut_high = _poolObjParent_j2.activeSelf;

                        //左
                        if (x - 1 >= 0)
                        {
                            GameObject _poolObjParent2_jasf = this._bpanel[bpanel_count[(x - 1), y]].transform.Find("kado4").gameObject;
                            GameObject _poolObjParent2_jasf2 = this._bpanel[bpanel_count[(x - 1), y]].transform.Find("kado3").gameObject;

                            if (_poolObjParent2_jasf.activeSelf)
                            {
                                cut_low = true;
                            }

                            if (_poolObjParent2_jasf2.activeSelf)
                            {
                                cut_high = true;
                            }
                        }

                        //下
                        if (y - 1 >= 0 && get_b5[x, y - 1] == 1)
                        {
                            GameObject _poolObjParent3_jasf = this._bpanel[bpanel_count[x, (y - 1)]].transform.Find("kado2").gameObject;

                            if (_poolObjParent3_jasf.activeSelf)
                            {
                                cut_low = true;
                            }
                        }

                        //上
                        if (y + 1 <= MAIN_MOVE_MAX_Y && get_b5[x, y + 1] == 1)
                        {
                            GameObject _poolObjParent3_jasf = this._bpanel[bpanel_count[x, (y + 1)]].transform.Find("kado1").gameObject;

                            if (_poolObjParent3_jasf.activeSelf)
                            {
                                cut_high = true;
                            }
                        }

                        if (cut_low && cut_high)
                        {
                            _poolObjParent_l.transform.localPosition = new Vector3(-0.6f, 0, 0);
                            _poolObjParent_l.transform.localScale = new Vector3(0.8f, 0.2f, 1);
                        }
                        else if (cut_low)
                        {
                            _poolObjParent_l.transform.localPosition = new Vector3(-0.6f, 0.05f, 0);
                            _poolObjParent_l.transform.localScale = new Vector3(0.9f, 0.2f, 1);
                        }
                        else if (cut_high)
                        {
                            _poolObjParent_l.transform.localPosition = new Vector3(-0.6f, -0.05f, 0);
                            _poolObjParent_l.transform.localScale = new Vector3(0.9f, 0.2f, 1);
                        }
                    }

                    if (_poolObjParent_d.activeSelf)
                    {
                        //他の奴が切り落としてるか確認
                        bool cut_left = _poolObjParent_j.activeSelf;
                        bool cut_right = _poolObjParent_j4.activeSelf;

                        //左
                        if (x - 1 >= 0 && get_b5[(x - 1), y] == 1)
                        {
                            GameObject _poolObjParent2_jasf = this._bpanel[bpanel_count[(x - 1), y]].transform.Find("kado4").gameObject;

                            if (_poolObjParent2_jasf.activeSelf)
                            {
                                cut_left = true;
                            }
                        }

                        //右
                        if (x + 1 <= MAIN_MOVE_MAX_X && get_b5[x + 1, y] == 1)
                        {
                            GameObject _poolObjParent3_jasf = this._bpanel[bpanel_count[(x + 1), y]].transform.Find("kado1").gameObject;

                            if (_poolObjParent3_jasf.activeSelf)
                            {
                                cut_right = true;
                            }
                        }

                        if (cut_left && cut_right)
                        {
                            _poolObjParent_d.transform.localPosition = new Vector3(0, -0.6f, 0);
                            _poolObjParent_d.transform.localScale = new Vector3(0.8f, 0.2f, 1);
                        }
                        else if (cut_left)
                        {
                            _poolObjParent_d.transform.localPosition = new Vector3(0.05f, -0.6f, 0);
                            _poolObjParent_d.transform.localScale = new Vector3(0.9f, 0.2f, 1);
                        }
                        else if (cut_right)
                        {
                            _poolObjParent_d.transform.localPosition = new Vector3(-0.05f, -0.6f, 0);
                            _poolObjParent_d.transform.localScale = new Vector3(0.9f, 0.2f, 1);
                        }
                    }

                    if (_poolObjParent_r.activeSelf)
                    {
                        //他の奴が切り落としてるか確認
                        bool cut_high = _poolObjParent_j3.activeSelf;
                        bool cut_low = _poolObjParent_j4.activeSelf;

                        //下
                        if (y - 1 >= 0 && get_b5[x, y - 1] == 1)
                        {
                            GameObject _poolObjParent2_jasf = this._bpanel[bpanel_count[x, (y - 1)]].transform.Find("kado3").gameObject;

                            if (_poolObjParent2_jasf.activeSelf)
                            {
                                cut_low = true;
                            }
                        }

                        //上
                        if (y + 1 <= MAIN_MOVE_MAX_Y && get_b5[x, y + 1] == 1)
                        {
                            GameObject _poolObjParent3_jasf = this._bpanel[bpanel_count[x, (y + 1)]].transform.Find("kado4").gameObject;

                            if (_poolObjParent3_jasf.activeSelf)
                            {
                                cut_high = true;
                            }
                        }

                        if (cut_high && cut_low)
                        {
                            _poolObjParent_r.transform.localPosition = new Vector3(0.6f, 0, 0);
                            _poolObjParent_r.transform.localScale = new Vector3(0.8f, 0.2f, 1);
                        }
                        else if (cut_high)
                        {
                            _poolObjParent_r.transform.localPosition = new Vector3(0.6f, -0.05f, 0);
                            _poolObjParent_r.transform.localScale = new Vector3(0.9f, 0.2f, 1);
                        }
                        else if (cut_low)
                        {
                            _poolObjParent_r.transform.localPosition = new Vector3(0.6f, 0.05f, 0);
                            _poolObjParent_r.transform.localScale = new Vector3(0.9f, 0.2f, 1);
                        }
                    }

                    if (_poolObjParent_t.activeSelf)
                    {
                        //他の奴が切り落としてるか確認
                        bool cut_left = _poolObjParent_j2.activeSelf;
                        bool cut_right = _poolObjParent_j3.activeSelf;

                        //左
                        if (x - 1 >= 0 && get_b5[x - 1, y] == 1)
                        {
                            GameObject _poolObjParent2_jasf = this._bpanel[bpanel_count[(x - 1), y]].transform.Find("kado3").gameObject;

                            if (_poolObjParent2_jasf.activeSelf)
                            {
                                cut_left = true;
                            }
                        }

                        //右
                        if (x + 1 <= MAIN_MOVE_MAX_X && get_b5[x + 1, y] == 1)
                        {
                            GameObject _poolObjParent3_jasf2 = this._bpanel[bpanel_count[(x + 1), y]].transform.Find("kado2").gameObject;

                            if (_poolObjParent3_jasf2.activeSelf)
                            {
                                cut_right = true;
                            }
                        }

                        if (cut_left && cut_right)
                        {
                            _poolObjParent_t.transform.localPosition = new Vector3(0, 0.6f, 0);
                            _poolObjParent_t.transform.localScale = new Vector3(0.8f, 0.2f, 1);
                        }
                        else if (cut_right)
                        {
                            _poolObjParent_t.transform.localPosition = new Vector3(-0.05f, 0.6f, 0);
                            _poolObjParent_t.transform.localScale = new Vector3(0.9f, 0.2f, 1);
                        }
                        else if (cut_left)
                        {
                            _poolObjParent_t.transform.localPosition = new Vector3(0.05f, 0.6f, 0);
                            _poolObjParent_t.transform.localScale = new Vector3(0.9f, 0.2f, 1);
                        }
                    }
                }
                else
                {
                    // For hole cells, the top and bottom edges are shortened where a diagonal
                    // neighbour's corner meets them and the side cell is also a hole. This applies
                    // only to cells away from the board border.
                    GameObject _poolObjParent_tk = this._bpanel[bpanel_count[x, y]].transform.Find("top_kabar").gameObject;
                    GameObject _poolObjParent_bk = this._bpanel[bpanel_count[x, y]].transform.Find("bottom_kabar").gameObject;

                    //Create線生成
                    if (_poolObjParent_t.activeSelf)
                    {
                        if (x - 1 >= 0)
                        {
                            if (x + 1 <= MAIN_MOVE_MAX_X)
                            {
                                //あった場合残りを削る
                                if (y - 1 >= 0)
                                {
                                    if (y + 1 <= MAIN_MOVE_MAX_Y)
                                    {
                                        GameObject _poolObjParent2_jasf = this._bpanel[bpanel_count[(x - 1), (y + 1)]].transform.Find("kado4").gameObject;
                                        // When the left cell is a hole and the top-left cell's
                                        // kado4 is on, the top kabar hides unless this cell's
                                        // kado2 is on, and an edge longer than 0.6 loses 0.1. The
                                        // edge then moves 0.05 right, or is recentred at (0, 0.4)
                                        // when its scale is a whole even number.
                                        if (get_b5[x - 1, y] == 1)
                                        {
                                            if (_poolObjParent2_jasf.activeSelf)
                                            {
                                                if (!_poolObjParent_j2.activeSelf)
                                                {
                                                    _poolObjParent_tk.SetActive(false);
                                                }

                                                if (_poolObjParent_t.transform.localScale.x > 0.6f)
                                                {
                                                    _poolObjParent_t.transform.localScale -= new Vector3(0.1f, 0, 0);
                                                    if (_poolObjParent_t.transform.localScale.x % 2 == 0)
                                                    {
                                                        _poolObjParent_t.transform.localPosition = new Vector3(0f, 0.4f, 0);
                                                    }
                                                    else
                                                    {
                                                        _poolObjParent_t.transform.localPosition += new Vector3(0.05f, 0f, 0f);
                                                    }
                                                }
                                            }

                                        }

                                        GameObject _poolObjParent4_jasf = this._bpanel[bpanel_count[(x + 1), (y + 1)]].transform.Find("kado1").gameObject;
                                        // The right-hand case uses the top-right cell's kado1 and
                                        // moves the edge 0.05 left instead.
                                        if (get_b5[x + 1, y] == 1)
                                        {
                                            if (_poolObjParent4_jasf.activeSelf)
                                            {
                                                if (!_poolObjParent_j2.activeSelf)
                                                {
                                                    _poolObjParent_tk.SetActive(false);
                                                }

                                                if (_poolObjParent_t.transform.localScale.x > 0.6f)
                                                {
                                                    _poolObjParent_t.transform.localScale -= new Vector3(0.1f, 0, 0);
                                                    if (_poolObjParent_t.transform.localScale.x % 2 == 0)
                                                    {
                                                        _poolObjParent_t.transform.localPosition = new Vector3(0f, 0.4f, 0);
                                                    }
                                                    else
                                                    {
                                                        _poolObjParent_t.transform.localPosition -= new Vector3(0.05f, 0f, 0f);
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (_poolObjParent_d.activeSelf)
                    {
                        if (x - 1 >= 0)
                        {
                            if (x + 1 <= MAIN_MOVE_MAX_X)
                            {
                                //あった場合残りを削る
                                if (y - 1 >= 0)
                                {
                                    if (y + 1 <= MAIN_MOVE_MAX_Y)
                                    {
                                        // The bottom edge uses the bottom-left cell's kado3 and
                                        // the bottom-right cell's kado2. It hides the bottom kabar
                                        // unless kado1 is on, and shifts only when the scale is
                                        // not an even number.
                                        GameObject _poolObjParent2_jasf = this._bpanel[bpanel_count[(x - 1), (y - 1)]].transform.Find("kado3").gameObject;
                                        if (get_b5[x - 1, y] == 1)
                                        {
                                            if (_poolObjParent2_jasf.activeSelf)
                                            {
                                                if (!_poolObjParent_j.activeSelf)
                                                {
                                                    _poolObjParent_bk.SetActive(false);
                                                }

                                                if (_poolObjParent_d.transform.localScale.x > 0.6f)
                                                {
                                                    _poolObjParent_d.transform.localScale -= new Vector3(0.1f, 0, 0);
                                                    if (_poolObjParent_d.transform.localScale.x % 2 != 0)
                                                    {
                                                        _poolObjParent_d.transform.localPosition += new Vector3(0.05f, 0f, 0f);
                                                    }
                                                }
                                            }
                                        }

                                        GameObject _poolObjParent4_jasf = this._bpanel[bpanel_count[(x + 1), (y - 1)]].transform.Find("kado2").gameObject;
                                        if (get_b5[x + 1, y] == 1)
                                        {
                                            if (_poolObjParent4_jasf.activeSelf)
                                            {
                                                if (!_poolObjParent_j.activeSelf)
                                                {
                                                    _poolObjParent_bk.SetActive(false);
                                                }

                                                if (_poolObjParent_d.transform.localScale.x > 0.6f)
                                                {
                                                    _poolObjParent_d.transform.localScale -= new Vector3(0.1f, 0, 0);
                                                    if (_poolObjParent_d.transform.localScale.x % 2 != 0)
                                                    {
                                                        _poolObjParent_d.transform.localPosition -= new Vector3(0.05f, 0f, 0f);
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        //--------------------初期ブロック不備修正--------------------

        int[,] fever_get_b = new int[MAX_X, MAX_Y];

        //stage_typeでブロック
        if ((select_stage_num > 10))
        {
            // Above stage 10, panel_shafl_check is run on ordinary coloured cells until
            // shafl_check_nums becomes non-empty. Setting x to MAX_X before the break ends both
            // loops at once.
            shafl_check_nums = string.Empty;
            shafl_panel_count = 0;
            for (int x = 0; x < MAX_X; x++)
            {
                for (int y = 0; y < MAX_Y; y++)
                {
                    if ((panelToColor[x, y] > 0) && (obstacle_panel[x, y] == 0) && (panelToDrawable[x, y] > 0))
                    {
                        //パネルを探索して一致しているか確認
                        panel_shafl_check(x, y);
                    }

                    // This check runs after every visited cell, so the scan stops at the first
                    // cell that produced entries.
                    if (!(shafl_check_nums == string.Empty))
                    {
                        //離脱ファンクション
                        x = MAX_X;
                        break;
                    }
                }
            }
        }

        //--------------------初期ブロック不備修正--------------------

        for (int y = 0; y < MAX_Y; y++)
        {
            // First colour pass over the board, row by row, reading the panel-setting grid again.
            string[] pset_w2 = pset_w[MAIN_MOVE_MAX_Y - y].Split(',');

            for (int x = 0; x < MAX_X; x++)
            {
                ////--------------------障害物設定--------------------
                ////完成系------------------------------↓

                if (obstacle_color[x, y] > 0)
                {
                    // Obstacles show their stored colour: 1 to 5 the colour sprites, 12
                    // sp_image12, and 61 to 63 the treasure sprites.
                    if (obstacle_color[x, y] == 1)
                    {

                        GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                        _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = sp_image1;
                    }

                    if (obstacle_color[x, y] == 2)
                    {
                        GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                        _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = sp_image2;
                    }

                    if (obstacle_color[x, y] == 3)
                    {
                        GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                        _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = sp_image3;
                    }

                    if (obstacle_color[x, y] == 4)
                    {
                        GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                        _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = sp_image4;
                    }

                    if (obstacle_color[x, y] == 5)
                    {
                        GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                        _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = sp_image5;
                    }

                    if (obstacle_color[x, y] == 12)
                    {
                        GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                        _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = sp_image12;
                    }

                    if (obstacle_color[x, y] == 61)
                    {
                        GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                        _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = takara_image1;
                    }

                    if (obstacle_color[x, y] == 62)
                    {
                        GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                        _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = takara_image2;
                    }

                    if (obstacle_color[x, y] == 63)
                    {
                        GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                        _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = takara_image3;
                    }
                }
                else
                {
                    if (panelToColor[x, y] > 0 && panelToDrawable[x, y] > 0)
                    {
                        int set3 = 0;
                        if (pset_w2[x] != string.Empty)
                        {
                            set3 = int.Parse(pset_w2[x]);
                        }
                        // A 17 in the panel-setting grid removes the panel. Its colour becomes 0,
                        // it is hidden, its number is appended to back_delpanel, and
                        // panelToDrawable is set to 0, which later lookups through panelToDrawable
                        // then see.
                        if (set3 == 17)
                        {
                            panelToColor[x, y] = 0;
                            _instance[panelToDrawable[x, y]].SetActive(false);

                            back_delpanel[back_delcount] = panelToDrawable[x, y];
                            back_delcount++;
                            panelToDrawable[x, y] = 0;
                        }
                        else
                        {
                            // Cells chosen by the shuffle step (fever_get_b) and stage-fixed
                            // colours are skipped. Otherwise, when count_check gives 3 or more or
                            // square_count_check is positive, colours 1 to COLOR_SET - 1 are tried
                            // in order and the first with a count_color_check below 3 is kept. For
                            // example, colour 1 giving 3 and colour 2 giving 1 yields colour 2; if
                            // no colour qualifies, the colour stays.
                            if (fever_get_b[x, y] != 1)
                            {
                                int count_set = count_check(x, y);
                                int count_square = square_count_check(x, y, 0);

                                if (check_rainbow[x, y] == false)
                                {
                                    if (count_set >= 3 || count_square > 0)
                                    {
                                        for (int i = 1; i < COLOR_SET; i++)
                                        {
                                            int color_count = count_color_check(x, y, i);

                                            square_count_check(x, y, 0);
                                            if (color_count < 3)
                                            {
                                                panelToColor[x, y] = i;
                                                // Setting i to COLOR_SET ends the loop after the
                                                // first accepted colour.
                                                i = COLOR_SET;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                ////--------------------初期ブロック重複確認--------------------
                //縦横重複のみ確認する
                combocheck_data[x, y] = 0;
                // Combo state starts at zero for every cell before play.
                combochain_data[x, y] = 0;

                //--------------------初期ブロック書き出し--------------------

                if (panelToColor[x, y] == 1) //赤
                {
                    // The sprite follows the final colour. Obstacles and removed panels have
                    // colour 0, so this part does not touch them.
                    GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                    _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = sp_image1;
                }

                if (panelToColor[x, y] == 2) //青
                {
                    GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                    _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = sp_image2;
                }

                if (panelToColor[x, y] == 3) //緑
                {
                    GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                    _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = sp_image3;
                }

                if (panelToColor[x, y] == 4) //黄色
                {
                    GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                    _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = sp_image4;
                }

                if (panelToColor[x, y] == 5) //黒色
                {
                    GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                    _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = sp_image5;
                }


                if (panelToColor[x, y] == 6) //白色
                {

                    GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                    _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = sp_image6;
                }

                if (panelToColor[x, y] == 11) //虹
                {
                    GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                    _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = sp_image11;
                }

                if (panelToColor[x, y] == 61) //宝
                {
                    GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                    _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = takara_image1;
                }

                if (panelToColor[x, y] == 62) //宝
                {
                    GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                    _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = takara_image2;
                }

                if (panelToColor[x, y] == 63) //宝
                {
                    GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                    _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = takara_image3;
                }

                //ユニークパネルチェック

                if (unique_panel[panelToDrawable[x, y]] == 1) //ユニークパネル
                {
                    // Unique panels are drawn after the colour, so their sprite replaces any
                    // colour sprite: 1 b_image4, 2 b_image1, 3 b_image2, 4 b_image7, 5 b_image3
                    // and 7 b_image6.
                    GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                    _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = b_image4;
                }

                if (unique_panel[panelToDrawable[x, y]] == 2) //ユニークパネル

                {
                    GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                    _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = b_image1;
                }

                if (unique_panel[panelToDrawable[x, y]] == 3) //ユニークパネル
                {
                    GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                    _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = b_image2;
                }

                if (unique_panel[panelToDrawable[x, y]] == 5) //ユニークパネル
                {
                    GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                    _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = b_image3;
                }

                if (unique_panel[panelToDrawable[x, y]] == 4) //ユニークパネル
                {
                    GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                    _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = b_image7;
                }

                if (unique_panel[panelToDrawable[x, y]] == 7) //ユニークパネル
                {
                    GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                    _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = b_image6;
                }


            }
        }

        // control_check sets control_number; the second pass below runs only when it is 0.
        control_check();

        // One random colour is drawn and shared by all cells the shuffle step named.
        int new_c = UnityEngine.Random.Range(1, COLOR_SET);

        if (control_number == 0)
        {
            if (shafl_check_nums != string.Empty)
            {
                // shafl_check_nums holds "x,y" entries separated by '@'. Entries at positions 0 to
                // 2 get new_c and a fever_get_b mark, so the repeated pass keeps them. Empty
                // entries still use up a position.
                string[] akash = shafl_check_nums.Split('@');
                for (int i = 0; i < akash.Length; i++)
                {
                    if (akash[i] != string.Empty)
                    {
                        if (i < 3)
                        {
                            string[] anstal = akash[i].Split(',');

                            int xn = int.Parse(anstal[0]);
                            int yn = int.Parse(anstal[1]);
                            panelToColor[xn, yn] = new_c;

                            fever_get_b[xn, yn] = 1;

                            if (panelToColor[xn, yn] == 1) //赤
                            {
                                GameObject _poolObjParent2_b = this._instance[panelToDrawable[xn, yn]].transform.Find("Image").gameObject;
                                _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = sp_image1;
                            }

                            if (panelToColor[xn, yn] == 2) //青
                            {
                                GameObject _poolObjParent2_b = this._instance[panelToDrawable[xn, yn]].transform.Find("Image").gameObject;
                                _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = sp_image2;
                            }

                            if (panelToColor[xn, yn] == 3) //緑
                            {
                                GameObject _poolObjParent2_b = this._instance[panelToDrawable[xn, yn]].transform.Find("Image").gameObject;
                                _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = sp_image3;
                            }

                            if (panelToColor[xn, yn] == 4) //黄色
                            {
                                GameObject _poolObjParent2_b = this._instance[panelToDrawable[xn, yn]].transform.Find("Image").gameObject;
                                _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = sp_image4;
                            }

                            if (panelToColor[xn, yn] == 5) //黒色
                            {
                                GameObject _poolObjParent2_b = this._instance[panelToDrawable[xn, yn]].transform.Find("Image").gameObject;
                                _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = sp_image5;
                            }
                        }
                    }
                }
            }

            // The full colour pass is repeated with those marks set, so neighbours can be
            // recoloured around the newly coloured cells, and every sprite is drawn again.
            for (int y = 0; y < MAX_Y; y++)
            {
                string[] pset_w2 = pset_w[MAIN_MOVE_MAX_Y - y].Split(',');

                for (int x = 0; x < MAX_X; x++)
                {
                    ////--------------------障害物設定--------------------
                    ////完成系------------------------------↓

                    if (obstacle_color[x, y] > 0)
                    {
                        if (obstacle_color[x, y] == 1)
                        {
                            GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                            _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = sp_image1;
                        }

                        if (obstacle_color[x, y] == 2)
                        {
                            GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                            _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = sp_image2;
                        }

                        if (obstacle_color[x, y] == 3)
                        {
                            GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                            _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = sp_image3;
                        }

                        if (obstacle_color[x, y] == 4)
                        {
                            GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                            _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = sp_image4;
                        }

                        if (obstacle_color[x, y] == 5)
                        {
                            GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                            _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = sp_image5;
                        }

                        if (obstacle_color[x, y] == 12)
                        {
                            GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                            _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = sp_image12;
                        }

                        if (obstacle_color[x, y] == 61)
                        {
                            GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                            _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = takara_image1;
                        }

                        if (obstacle_color[x, y] == 62)
                        {
                            GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                            _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = takara_image2;
                        }

                        if (obstacle_color[x, y] == 63)
                        {
                            GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                            _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = takara_image3;
                        }


                    }
                    else
                    {
                        if (panelToColor[x, y] > 0 && panelToDrawable[x, y] > 0)
                        {
                            int set3 = 0;
                            if (pset_w2[x] != string.Empty)
                            {
                                set3 = int.Parse(pset_w2[x]);
                            }

                            if (set3 == 17)
                            {
                                panelToColor[x, y] = 0;
                                _instance[panelToDrawable[x, y]].SetActive(false);

                                back_delpanel[back_delcount] = panelToDrawable[x, y];
                                back_delcount++;
                                panelToDrawable[x, y] = 0;
                            }
                            else
                            {

                                if (fever_get_b[x, y] != 1)
                                {
                                    int count_set = count_check(x, y);
                                    int count_square = square_count_check(x, y, 0);

                                    if (check_rainbow[x, y] == false)
                                    {
                                        if (count_set >= 3 || count_square > 0)
                                        {
                                            for (int i = 1; i < COLOR_SET; i++)
                                            {
                                                int color_count = count_color_check(x, y, i);

                                                square_count_check(x, y, 0);
                                                if (color_count < 3)
                                                {
                                                    panelToColor[x, y] = i;
                                                    i = COLOR_SET;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    ////--------------------初期ブロック重複確認--------------------
                    //縦横重複のみ確認する
                    combocheck_data[x, y] = 0;
                    combochain_data[x, y] = 0;

                    //--------------------初期ブロック書き出し--------------------

                    if (panelToColor[x, y] == 1) //赤
                    {
                        GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                        _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = sp_image1;
                    }

                    if (panelToColor[x, y] == 2) //青
                    {
                        GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                        _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = sp_image2;
                    }

                    if (panelToColor[x, y] == 3) //緑
                    {
                        GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                        _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = sp_image3;
                    }

                    if (panelToColor[x, y] == 4) //黄色
                    {
                        GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                        _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = sp_image4;
                    }

                    if (panelToColor[x, y] == 5) //黒色
                    {
                        GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                        _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = sp_image5;
                    }

                    if (panelToColor[x, y] == 6) //白色
                    {
                        GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                        _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = sp_image6;
                    }

                    if (panelToColor[x, y] == 11) //虹
                    {
                        GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                        _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = sp_image11;
                    }

                    if (panelToColor[x, y] == 61) //宝
                    {
                        GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                        _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = takara_image1;
                    }

                    if (panelToColor[x, y] == 62) //宝
                    {
                        GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                        _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = takara_image2;
                    }

                    if (panelToColor[x, y] == 63) //宝
                    {
                        GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                        _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = takara_image3;
                    }

                    //ユニークパネルチェック

                    if (unique_panel[panelToDrawable[x, y]] == 1) //ユニークパネル
                    {
                        GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                        _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = b_image4;

                    }

                    if (unique_panel[panelToDrawable[x, y]] == 2) //ユニークパネル
                    {
                        GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                        _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = b_image1;
                    }

                    if (unique_panel[panelToDrawable[x, y]] == 3) //ユニークパネル
                    {

                        GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                        _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = b_image2;
                    }

                    if (unique_panel[panelToDrawable[x, y]] == 5) //ユニークパネル
                    {

                        GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                        _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = b_image3;
                    }

                    if (unique_panel[panelToDrawable[x, y]] == 4) //ユニークパネル
                    {
                        GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                        _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = b_image7;
                    }

                    if (unique_panel[panelToDrawable[x, y]] == 7) //ユニークパネル
                    {

                        GameObject _poolObjParent2_b = this._instance[panelToDrawable[x, y]].transform.Find("Image").gameObject;
                        _poolObjParent2_b.GetComponent<SpriteRenderer>().sprite = b_image6;
                    }


                }
            }
        }
    }
}
