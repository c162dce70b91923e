/*
 * Builds the whole menu scene in one pass when the component starts. It clears shared tables,
 * starts ads, opens the shop and scout bundles, loads dozens of sprites into fields and, on the
 * first visit only, rebuilds the owned-character list from start.chara_datas, then fires several
 * HTTP POST coroutines keyed by start.gameids. Nearly every UI object is then sized and placed
 * from the screen width and height, using design sizes from a 1080-wide layout, and the scout-rate
 * rows, item icons and page buttons are instantiated. Stage and character tables are filled last,
 * and start.gameout picks the home or stage-select view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public partial class menu : MonoBehaviour
{
    void Start()
    {

        // Indices 0 to 40 of set_stage_data are blanked, so the stage loop near the end of Start,
        // which skips empty entries, only sees what load_csv(1) fills in. The three smaller tables
        // share this loop but are cleared only for indices 0 to 9.
        for(int i = 0;i < 41;i++)
        {
            set_stage_data[i] = string.Empty;
            if (i < 10)
            {
                anime_box[i] = 0;
                event_box[i] = 0;
                hakase_serihu[i] = string.Empty;
            }
        }

        // Initialize runs only on platforms that support ads, and its second argument turns test
        // mode off. Advertisement.IsReady is checked again further down before the video banner
        // replaces the plain one.
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize("YOUR_GAME_ID", false);
        }

        // Both bundles are opened from StreamingAssets and kept in fields. The shop sprites, scout
        // tab images and scout screen art below all read from them, so these loads must stay ahead
        // of every call that names assetBundleShop or assetBundleScout.
        assetBundleShop = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/shop");
        assetBundleScout = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/scout");




        // The names are not in numeric order, and the loop writes pass[i] into slot i + 1. Slot 1
        // gets panel 001, slot 3 gets panel 005 and slot 5 gets panel 003. Slot 0 of
        // tareget1_images is not filled here.
        string[] pass = new string[] { "game_start_panel_001", "game_start_panel_002", "game_start_panel_005", "game_start_panel_004", "game_start_panel_003" };

        for (int i = 0; i < 5; i++)
        {
            tareget1_images[i + 1] = GetSpriteFromAssetBundle(date_get.assetBundleTarget, pass[i], "png");
        }

        tareget1_images[12] = GetSpriteFromAssetBundle(date_get.assetBundleTarget, "game_start_panel_013", "png");
        // tareget1_images[15] and tareget4_images[1] both receive panel 008, which is loaded twice
        // from the same bundle.
        tareget1_images[15] = GetSpriteFromAssetBundle(date_get.assetBundleTarget, "game_start_panel_008", "png");
        tareget2_images[0] = GetSpriteFromAssetBundle(date_get.assetBundleTarget, "game_start_panel_007", "png");
        tareget3_images[1] = GetSpriteFromAssetBundle(date_get.assetBundleTarget, "game_start_panel_011", "png");
        tareget4_images[1] = GetSpriteFromAssetBundle(date_get.assetBundleTarget, "game_start_panel_008", "png");
        itemlist_set1 = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "game_start_panel_020", "png");
        itemlist_set2 = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "game_start_panel_015", "png");
        itemlist_set3 = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "game_start_panel_016", "png");
        itemlist_set4 = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "game_start_panel_017", "png");
        itemlist_set5 = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "game_start_panel_014", "png");
        itemlist_set6 = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "game_start_panel_019", "png");
        itemlist_set7 = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "game_start_panel_018", "png");

        name_waku_01 = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "name_waku_01", "png");
        name_waku_02 = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "name_waku_02", "png");
        name_waku_03 = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "name_waku_03", "png");


        // These two sprites are reused a few lines down for login reward slots 7 and 8, so they
        // must be loaded before that assignment.
        itemlist_image_gatya = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "shop_item_12", "png");
        itemlist_image_humber = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "shop_item_05", "png");
        item_slot_not = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "item_slot_02", "png");
        empirical_gagi_img = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "level_gage_02", "png");
        empirical_gagi_max_img = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "level_gage_03", "png");

        skill_gagi_img_1 = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "skill_gage_02", "png");
        skill_gagi_img_2 = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "skill_gage_03", "png");
        skill_gagi_img_3 = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "skill_gage_04", "png");
        skill_gagi_img_4 = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "skill_gage_05", "png");
        skill_gagi_img_5 = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "skill_gage_06", "png");
        skill_gagi_img_max = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "skill_gage_max", "png");
        login_hakoOpen = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "day_b_003", "png");
        // Login reward slots 7 and 8 point at the sprites already held in itemlist_image_gatya and
        // itemlist_image_humber instead of loading their own copies.
        login_item_img[7] = itemlist_image_gatya;
        login_item_img[8] = itemlist_image_humber;
        get_scout_tab_img1 = GetSpriteFromAssetBundle(assetBundleScout, "sc_05", "png");
        get_scout_tab_img2 = GetSpriteFromAssetBundle(assetBundleScout, "sc_06", "png");
        // Round images are indexed by round number. Slots 0 and 1 both show round 01, so index 0
        // displays the same picture as round 1, and slots 2 to 5 follow the file numbers.
        round_image[0] = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "game_start_round_01", "png");
        round_image[1] = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "game_start_round_01", "png");
        round_image[2] = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "game_start_round_02", "png");
        round_image[3] = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "game_start_round_03", "png");
        round_image[4] = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "game_start_round_04", "png");
        round_image[5] = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "game_start_round_05", "png");
        // num_images[d] holds the glyph for digit d, so a digit value from 0 to 9 can be used
        // directly as the index.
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

        num_images_s[0] = GetSpriteFromAssetBundle(date_get.assetBundleNums, "stage_n_0", "png");
        num_images_s[1] = GetSpriteFromAssetBundle(date_get.assetBundleNums, "stage_n_1", "png");
        num_images_s[2] = GetSpriteFromAssetBundle(date_get.assetBundleNums, "stage_n_2", "png");
        num_images_s[3] = GetSpriteFromAssetBundle(date_get.assetBundleNums, "stage_n_3", "png");
        num_images_s[4] = GetSpriteFromAssetBundle(date_get.assetBundleNums, "stage_n_4", "png");
        num_images_s[5] = GetSpriteFromAssetBundle(date_get.assetBundleNums, "stage_n_5", "png");
        num_images_s[6] = GetSpriteFromAssetBundle(date_get.assetBundleNums, "stage_n_6", "png");
        num_images_s[7] = GetSpriteFromAssetBundle(date_get.assetBundleNums, "stage_n_7", "png");
        num_images_s[8] = GetSpriteFromAssetBundle(date_get.assetBundleNums, "stage_n_8", "png");
        num_images_s[9] = GetSpriteFromAssetBundle(date_get.assetBundleNums, "stage_n_9", "png");
        // Slot 10 holds one more glyph after the ten digits. The top bar's life counter below
        // reads num_images_s[10] directly, so this slot has to be loaded before that layout step.
        num_images_s[10] = GetSpriteFromAssetBundle(date_get.assetBundleNums, "n_inf", "png");

        // Character number glyphs follow the same rule as num_images: the digit value is the
        // index.
        num_images_cn[0] = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "chara_no_00", "png");
        num_images_cn[1] = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "chara_no_01", "png");
        num_images_cn[2] = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "chara_no_02", "png");
        num_images_cn[3] = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "chara_no_03", "png");
        num_images_cn[4] = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "chara_no_04", "png");
        num_images_cn[5] = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "chara_no_05", "png");
        num_images_cn[6] = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "chara_no_06", "png");
        num_images_cn[7] = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "chara_no_07", "png");
        num_images_cn[8] = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "chara_no_08", "png");
        num_images_cn[9] = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "chara_no_09", "png");
        itemsets1 = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "item_select_waku_01", "png");
        itemsets2 = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "item_select_waku_02", "png");
        itemsets3 = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "item_select_waku_03", "png");
        select_b1 = GetSpriteFromAssetBundle(date_get.assetBundleMenuButton, "chara_page_01", "png");
        select_b2 = GetSpriteFromAssetBundle(date_get.assetBundleMenuButton, "chara_page_02", "png");
        // The icon frame, back gear and standing frame each come in three variants with the
        // suffixes g, s and n. Their file numbers run in different directions: icon_waku_g is
        // frame 03, while backGear_g is back 01.
        icon_waku_g = GetSpriteFromAssetBundle(date_get.assetBundleMenuChara, "zukan_waku_03", "png");
        icon_waku_s = GetSpriteFromAssetBundle(date_get.assetBundleMenuChara, "zukan_waku_02", "png");
        icon_waku_n = GetSpriteFromAssetBundle(date_get.assetBundleMenuChara, "zukan_waku_01", "png");
        backGear_g = GetSpriteFromAssetBundle(date_get.assetBundleMenuChara, "st_back_01", "png");
        backGear_s = GetSpriteFromAssetBundle(date_get.assetBundleMenuChara, "st_back_02", "png");
        backGear_n = GetSpriteFromAssetBundle(date_get.assetBundleMenuChara, "st_back_03", "png");
        standing_img_g = GetSpriteFromAssetBundle(date_get.assetBundleMenuChara, "st_waku_03", "png");
        standing_img_s = GetSpriteFromAssetBundle(date_get.assetBundleMenuChara, "st_waku_02", "png");
        standing_img_n = GetSpriteFromAssetBundle(date_get.assetBundleMenuChara, "st_waku_01", "png");
        // meter_img1 to meter_img5 reuse the files also loaded into skill_gagi_img_1 to 5.
        // meter_img4 takes file 06 and meter_img5 takes file 05, the reverse of the skill_gagi
        // order.
        meter_img1 = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "skill_gage_02", "png");
        meter_img2 = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "skill_gage_03", "png");
        meter_img3 = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "skill_gage_04", "png");
        meter_img4 = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "skill_gage_06", "png");
        meter_img5 = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "skill_gage_05", "png");

        g_star = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "g_star_01", "png");
        s_star = GetSpriteFromAssetBundle(date_get.assetBundleMenuChara, "s_star_01", "png");
        narutomi_1 = GetSpriteFromAssetBundle(assetBundleShop, "shop_09", "png");
        narutomi_2 = GetSpriteFromAssetBundle(assetBundleShop, "shop_10", "png");
        life_pointImage1 = GetSpriteFromAssetBundle(date_get.assetBundleMenuButton, "life_01", "png");
        life_pointImage2 = GetSpriteFromAssetBundle(date_get.assetBundleMenuButton, "life_02", "png");
        // skill_icons holds three entries per skill family. The index is (family - 1) * 3 + (level
        // - 1), where family and level are the two numbers in the file name. For example,
        // skill_icon_04_2 sits at (4 - 1) * 3 + 1 = 10, and the last entry, 06_3, sits at 17.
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
        skill_type_img1 = GetSpriteFromAssetBundle(date_get.assetBundleMenuChara, "type_waku_01", "png");
        // skill_type_img2 to skill_type_img5 take the type frames in reverse file order, from 05
        // down to 02.
        skill_type_img2 = GetSpriteFromAssetBundle(date_get.assetBundleMenuChara, "type_waku_05", "png");
        skill_type_img3 = GetSpriteFromAssetBundle(date_get.assetBundleMenuChara, "type_waku_04", "png");
        skill_type_img4 = GetSpriteFromAssetBundle(date_get.assetBundleMenuChara, "type_waku_03", "png");
        skill_type_img5 = GetSpriteFromAssetBundle(date_get.assetBundleMenuChara, "type_waku_02", "png");

        // itemlist_image6 is loaded here because attribute_box[6] is filled from it further down.
        // itemlist_image1 to 5 are not set in this method.
        itemlist_image6 = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "item_select_07", "png");

        chara_dataload(1);
       
        string url = "http://game-api.example/setup/returns/get_login.php";
        Dictionary<string, string> send = new Dictionary<string, string>()
         {
             {"uuid",start.gameids},
         };
        // StartCoroutine runs HttpPost up to its first yield and then returns, so Start carries on
        // laying out the scene. Anything HttpPost does after a yield happens in later frames. Each
        // request posts one field, uuid, taken from start.gameids.
        StartCoroutine(HttpPost(url, send));

        // game_check is 0 only until this branch sets it to 1. The first pass rebuilds ownership
        // from start.chara_datas; later entries into the menu take the else branch and call
        // chara_load instead.
        if (game_check == 0)
        {
            // assetBundleChara supplies the icons for the selection grid and the picture-book
            // cards further down, so it must be set before those loops run.
            assetBundleChara = date_get.assetBundleChara;

            game_check = 1;
            // Every slot below chara_count_max is cleared first, so slots the parsed string does
            // not reach hold empty text rather than older data.
            for (int i = 0; i < chara_count_max; i++)
            {
                chara_database_status[i] = string.Empty;
                
            }
            // start.chara_datas is read as a "chara:" prefix followed by entries separated by '@'.
            // Once the prefix is removed, "chara:3,a@7,b" yields the entries "3,a" and "7,b". An
            // empty string or a trailing '@' produces empty entries, which the loop skips.
            string dadd = start.chara_datas.Replace("chara:", string.Empty);
            string[] chara_has = dadd.Split('@');
            for (int i = 0; i < chara_has.Length; i++)
            {
                if (chara_has[i] != string.Empty)
                {
                    chara_database_status[i] = chara_has[i];
                    // Each non-empty entry is stored at its position in the split, then passed
                    // through setdata_intChenge and stored again. Only the converted text is split
                    // on commas.
                    chara_database_status[i] = setdata_intChenge(chara_database_status[i]);
                    string[] has_adds = chara_database_status[i].Split(',');
                    // The first comma field is the character id. A blank id skips the ownership
                    // mark, but the entry is still counted in chara_data_count. int.Parse throws
                    // on a non-numeric id, which ends Start at this point.
                    if (has_adds[0] != null && has_adds[0] != string.Empty)
                    {
                        int set_charaIdInt = int.Parse(has_adds[0]);
                        // player_charaList is indexed by character id, not by entry position. If
                        // id 7 is the second entry, player_charaList[7] is set while
                        // chara_database_status uses index 1.
                        player_charaList[set_charaIdInt] = true;
                    }
                    chara_data_count++;
                }


            }
            // Builds charaList_box as a gap-free list of owned ids, starting at index 1. If only
            // ids 2 and 5 are owned, charaList_box[1] = 2, charaList_box[2] = 5 and set_zero ends
            // at 3. The loop runs from 1 to chara_count_max inclusive, to match the id-based
            // indexing.
            int set_zero = 1;
            for (int i = 1; i < chara_count_max + 1; i++)
            {
                if (player_charaList[i])
                {
                    charaList_box[set_zero] = i;
                    set_zero++;
                }

            }
            // On the first visit the clear count starts at 1 and is copied into
            // stage_clear_number, the value the else branch reads back on later visits.
            stage_clear_situation = 1;
            stage_clear_number = stage_clear_situation;

        }
        else
        {
            // On later visits chara_load runs instead of the string parse, and the clear count is
            // restored from stage_clear_number.
            chara_load();
            //パズルで更新されたクリア数
            stage_clear_situation = stage_clear_number;
        }

        url = "http://game-api.example/setup/returns/player_data_check.php";
         send = new Dictionary<string, string>()
         {
             {"uuid",start.gameids},
         };
        StartCoroutine(HttpPost(url, send));

        url = "http://game-api.example/setup/returns/chara_datas.php";
        send = new Dictionary<string, string>()
         {
             {"uuid",start.gameids},
         };
        StartCoroutine(HttpPost(url, send));


        // A player_chara_id of 0 means no profile has been applied yet, so name, items, coins,
        // life and leader are filled from start.player_datas or from defaults. The check further
        // down still forces leader 1 if this leaves 0.
        if (player_chara_id == 0)
        {
            player_data_set();
        }

        serihu_dataload(1);


        ////////プレイヤーデータ//////////


        url = "http://game-api.example/setup/returns/emprical_value_oll.php";
        send = new Dictionary<string, string>()
         {
             {"uuid",start.gameids},
         };
        StartCoroutine(HttpPost(url, send));

        url = "http://game-api.example/setup/returns/emprical_value_over.php";
        send = new Dictionary<string, string>()
         {
             {"uuid",start.gameids},
         };
        StartCoroutine(HttpPost(url, send));

        url = "http://game-api.example/setup/returns/player_itemList.php";

        // This request reuses the dictionary built for the previous request, which still holds
        // only uuid.
        StartCoroutine(HttpPost(url, send));

        url = "http://game-api.example/setup/returns/stage_event.php";
        send = new Dictionary<string, string>()
         {
             {"uuid",start.gameids},
         };
        StartCoroutine(HttpPost(url, send));

        // w and h are cached once, and every size and position below is derived from them. w is
        // read from Screen again before the top bar layout; h is not.
        w = Screen.width;
        h = Screen.height;
        // A positive clear_check shows a full-screen reward image. The bundle is read from the
        // persistent data path, and the image name is "mission_c_0" followed by clear_check, so 3
        // gives mission_c_03. Unload(false) releases the bundle but leaves the loaded sprite in
        // use by the Image.
        if (clear_check >= 1)
        {
            assetBundleClear = AssetBundle.LoadFromFile(Application.persistentDataPath + "/clears");

            Sprite clear_data;
            clear_data = GetSpriteFromAssetBundle(assetBundleClear, "mission_c_0" + clear_check, "jpg");
            clear_bonas.SetActive(true);
            clear_bonas.GetComponent<RectTransform>().sizeDelta = new Vector2(w, h);
            GameObject clears = clear_bonas.transform.Find("Image").gameObject;
            // The inner image keeps a 1080 by 1722 aspect at full screen width. At w = 1080 its
            // height is 1722, whatever h is.
            clears.GetComponent<RectTransform>().sizeDelta = new Vector2(w, (w / 1080) * 1722);
            clears.GetComponent<Image>().sprite = clear_data;
            assetBundleClear.Unload(false);
            
        }

        // attribute_box is filled from index 1; slot 0 is left unchanged.
        attribute_box[1] = itemlist_image1;
        attribute_box[2] = itemlist_image2;
        attribute_box[3] = itemlist_image3;
        attribute_box[4] = itemlist_image4;
        attribute_box[5] = itemlist_image5;
        attribute_box[6] = itemlist_image6;

        // Guarantees a non-zero leader before player_chara_set and the selection grid run further
        // down, since the id padding there produces an empty name for 0.
        if (player_chara_id == 0)
        {
            player_chara_id = 1;
        }
        // baner_w and baner_h define the panel size shared by the scout, shop and settings
        // screens: full width at a 1080 by 1722 aspect. If that is taller than the screen, the
        // panel is fitted to 90% of h instead. For w = 1080 and h = 1600, 1722 exceeds 1600, so
        // baner_h = 1440, baner_w = 1440 / 1722 * 1080 ≈ 903.1 and itemlist_h ≈ 121.9.
        float baner_w = w;
        float baner_h = ((w / 1080) * 1722);
        float baner_hs = 0;
        float itemlist_h = w * 0.9f * 0.15f;
        if (h < ((w / 1080) * 1722))
        {
            // baner_hs becomes 1 only in this fitted case. The settings list further down
            // multiplies by it to start its first row lower.
            baner_hs = 1;
            baner_h = h * 0.9f;

            baner_w = h * 0.9f / 1722 * 1080;
            itemlist_h = baner_w * 0.9f * 0.15f;
        }
        // oll_w is the layout width used by most panels. When the width-to-height ratio is above
        // 0.7, it shrinks to h * 0.5625, a 9:16 column, and y_out marks that mode. For h = 2048,
        // oll_w = 1152.
        float oll_w = w;
        float oll_h = w;
        float w_h = w / h;
        if (w_h > 0.7f)
        {
            y_out = true;
            oll_w = h * 0.5625f;
            // In the wide mode oll_h becomes w scaled by w / h; otherwise it stays equal to w.
            // Dialog boxes sized from oll_h follow this value.
            oll_h = w * (w / h);
        }

        //////全体///
        oll_aPalne.GetComponent<RectTransform>().sizeDelta = new Vector3(Screen.width, h, 0);
        oll_aPalne_W.GetComponent<RectTransform>().sizeDelta = new Vector3(Screen.width, h, 0);
        // The white overlay starts fully transparent through its CanvasGroup but stays active.
        oll_aPalne_W.GetComponent<CanvasGroup>().alpha = 0;
        // The background uses a 1080 by 1857 aspect and covers the screen. It starts at full
        // width, and if that leaves it shorter than h, it is scaled to h instead. For w = 1080 and
        // h = 2400, back_h becomes 2400 and back_w ≈ 1395.8, so the sides overflow.
        float back_w = (w);
        float back_h = (w / 1080 * 1857);
        if (h > back_h)
        {
            back_h = h;
            back_w = h / 1857 * 1080;
        }
        backImage1.GetComponent<RectTransform>().sizeDelta = new Vector3(back_w, back_h, 0);
        backImage1.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuBacks, "menu_back_03", "png");
        // In the wide mode a different background with a 748 by 1024 aspect replaces the first.
        // Here and in the tall case, y = (h - back_h) / 2 puts the image's top edge at the top of
        // the screen, so any overflow is cut from the bottom.
        if (y_out)
        {
            back_h = w / 748 * 1024;
            backImage1.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuBacks, "ip_menu_back_01", "png");
            backImage1.GetComponent<RectTransform>().sizeDelta = new Vector3(back_w, back_h, 0);
            backImage1.transform.localPosition = new Vector3(0, ((h - back_h) / 2), 0);
        } else if (h < back_h)
        {
            // Reached when the width-fitted background is taller than the screen. When it was
            // scaled to h instead, back_h equals h and the image stays centred.
            backImage1.transform.localPosition = new Vector3(0, ((h - back_h) / 2), 0);

        }

        // Both gears are square and scale with w only. Their vertical positions are set later,
        // after backImage1 has been moved, because they are offset by its y.
        float gear_1_s = (w / 1080) * 981;

        this.gear_1.GetComponent<RectTransform>().sizeDelta = new Vector3(gear_1_s, gear_1_s, 0);
        this.gear_1.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "menu_back_p_04", "png");



        float gear_3_hs = (w / 1080) * 740;
        this.gear_3.GetComponent<RectTransform>().sizeDelta = new Vector3(gear_3_hs, gear_3_hs, 0);
        this.gear_3.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "menu_back_p_04", "png");

        // baner_x and baner_y keep the 918 by 234 banner aspect at 90% of oll_w. The banner's y
        // puts its bottom edge 0.1 * baner_y above the bottom of the screen: centre = -h/2 +
        // baner_y/2 + 0.1 * baner_y.
        float baner_x = (oll_w / 1080) * 0.9f * 918;
        float baner_y = (oll_w / 1080) * 0.9f * 234;

        baner.transform.localPosition = new Vector3(0, -((h / 2) - baner_y / 2 - (baner_y * 0.1f)), 0);


        GameObject baner_img = baner.transform.Find("nums1").gameObject;
        baner_img.GetComponent<RectTransform>().sizeDelta = new Vector2(baner_x, baner_y);
        // The video banner texture replaces the default only if an ad is ready at this moment, and
        // douga_check records that the video banner is showing.
        if (Advertisement.IsReady())
        {
            baner_img.GetComponent<RawImage>().texture = douga_baner;
            douga_check = true;
        }

        // Zero scale keeps the reward panel invisible while it stays active.
        housyuu.transform.localScale = new Vector3(0, 0, 1);
        housyuu.GetComponent<RectTransform>().sizeDelta = new Vector2((w / 1080) * 1000, (w / 1080) * 829);
        GameObject hosai_frame_gage = housyuu.transform.Find("Image").gameObject;
        hosai_frame_gage.transform.localPosition = new Vector3(-((w / 2) * 0.3625f), -((h / 2) * 0.318f), 0);


        // Coin digits keep a 227 by 312 glyph aspect and are laid out right to left. num_1 sits at
        // x = 0 and num_k at -(k - 1) digit widths, so num_1 is the rightmost of the six.
        float number_w = (w * 0.075f) / 227 * 312;

        GameObject num_1 = housyuu_coin.transform.Find("num_1").gameObject;
        num_1.GetComponent<RectTransform>().sizeDelta = new Vector3((w * 0.075f), number_w, 0);
        num_1.transform.localPosition = new Vector3(0f, 0, 0);

        GameObject num_2 = housyuu_coin.transform.Find("num_2").gameObject;
        num_2.GetComponent<RectTransform>().sizeDelta = new Vector3((w * 0.075f), number_w, 0);
        num_2.transform.localPosition = new Vector3(-(w * 0.075f) * 1, 0, 0);

        GameObject num_3 = housyuu_coin.transform.Find("num_3").gameObject;
        num_3.GetComponent<RectTransform>().sizeDelta = new Vector3((w * 0.075f), number_w, 0);
        num_3.transform.localPosition = new Vector3(-(w * 0.075f) * 2, 0, 0);

        GameObject num_4 = housyuu_coin.transform.Find("num_4").gameObject;
        num_4.GetComponent<RectTransform>().sizeDelta = new Vector3((w * 0.075f), number_w, 0);
        num_4.transform.localPosition = new Vector3(-(w * 0.075f) * 3, 0, 0);

        GameObject num_5 = housyuu_coin.transform.Find("num_5").gameObject;
        num_5.GetComponent<RectTransform>().sizeDelta = new Vector3((w * 0.075f), number_w, 0);
        num_5.transform.localPosition = new Vector3(-(w * 0.075f) * 4, 0, 0);

        GameObject num_6 = housyuu_coin.transform.Find("num_6").gameObject;
        num_6.GetComponent<RectTransform>().sizeDelta = new Vector3((w * 0.075f), number_w, 0);
        num_6.transform.localPosition = new Vector3(-(w * 0.075f) * 5, 0, 0);
        housyuu_coin.transform.localPosition = new Vector3((w / 2) * -0.271f, -((h / 2) * 0.163f), 0);
        // Runs only after all six digits have been sized and placed.
        setCoin_loginz(0, housyuu_coin);



        /////////ライフ//////

        float hp_hight_set = oll_w * 1f;
        // The life dialog is sized to oll_w by oll_w / 1026 * 1276, a 1026 by 1276 aspect. The two
        // values are passed as width and height in that order.
        float hp_wight_s = (oll_w * 1f) / 1026 * 1276;

        life_recovery.transform.localPosition = new Vector3(0f, h / 2 * 0.052f, 0);
        life_recovery.GetComponent<RectTransform>().sizeDelta = new Vector2(hp_hight_set, hp_wight_s);
        // The dialog and all five timer digits start hidden; this block only positions them.
        life_recovery.SetActive(false);
        life_recovery.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuBacks, "life_recovery_01", "png");
        GameObject time_data = life_recovery.transform.Find("set_timer").gameObject;
        GameObject num_10 = time_data.transform.Find("num_1").gameObject;
        num_10.SetActive(false);
        GameObject num_11 = time_data.transform.Find("num_2").gameObject;
        num_11.SetActive(false);
        GameObject num_12 = time_data.transform.Find("num_3").gameObject;
        num_12.SetActive(false);
        GameObject num_13 = time_data.transform.Find("num_4").gameObject;
        num_13.SetActive(false);
        GameObject num_14 = time_data.transform.Find("num_5").gameObject;
        num_14.SetActive(false);

        GameObject lie_oll_button = life_recovery.transform.Find("life_oll_button").gameObject;
        // The recovery button keeps a 606 by 228 aspect at 60% of the dialog width and sits 35% of
        // the dialog height below its centre.
        lie_oll_button.GetComponent<RectTransform>().sizeDelta = new Vector2(hp_hight_set * 0.6f, ((hp_hight_set * 0.6f) / 606) * 228);
        lie_oll_button.transform.localPosition = new Vector3(0f, -(hp_wight_s * 0.35f), 0);
        lie_oll_button.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuButton, "life_recovery_02", "png");

        GameObject life_back_collider = life_recovery.transform.Find("life_back").gameObject;
        life_back_collider.GetComponent<RectTransform>().sizeDelta = new Vector2(w, h);
        life_back_collider.SetActive(false);
        // The full-screen back collider is moved down by the same amount the dialog was raised,
        // which cancels the dialog's offset.
        life_back_collider.transform.localPosition = new Vector3(0f, -(h / 2 * 0.052f), 0);

        GameObject lile_back = life_recovery.transform.Find("life_message").gameObject;
        lile_back.SetActive(false);
        lile_back.transform.localPosition = new Vector3(0, 0, 0);
        lile_back.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_h / 1080) * 981, (oll_h / 1080) * 763);

        GameObject life_text = lile_back.transform.Find("Text").gameObject;
        life_text.GetComponent<RectTransform>().sizeDelta = new Vector2(hp_hight_set, hp_wight_s * 0.4f);
        // The heading sits near the top of the 981 by 763 message box, at half the box height
        // minus oll_h * 0.06 (0.8 * 0.25 * 0.3).
        life_text.transform.localPosition = new Vector3(0, (oll_h / 1080) * 763 / 2 - oll_h * 0.8f * 0.25f * 0.3f, 0);
        life_text.GetComponent<Text>().fontSize = (int)(oll_h * 0.05f);

        GameObject life_texts = lile_back.transform.Find("sabText").gameObject;
        life_texts.GetComponent<RectTransform>().sizeDelta = new Vector2(hp_hight_set, hp_wight_s * 0.4f);
        life_texts.transform.localPosition = new Vector3(0, 0, 0);
        life_texts.GetComponent<Text>().fontSize = (int)(oll_w * 0.04f);

        GameObject life_yes = life_recovery.transform.Find("life_yes").gameObject;
        life_yes.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_h / 1080) * 431, (oll_h / 1080) * 130);
        // Yes and No mirror each other at ±0.55 of a button width from centre, 30% of the message
        // box height below it. life_entry uses the same height with z = -1.
        life_yes.transform.localPosition = new Vector3(-((oll_h / 1080) * 431 * .55f), -((oll_h / 1080) * 763 * .3f), 0);
        life_yes.SetActive(false);
        GameObject hp_yes_text = life_yes.transform.Find("Text").gameObject;
        hp_yes_text.GetComponent<RectTransform>().sizeDelta = new Vector2(hp_hight_set * 0.5f, hp_wight_s * 0.15f);
        hp_yes_text.GetComponent<Text>().fontSize = (int)(hp_wight_s * 0.05f);

        GameObject life_no = life_recovery.transform.Find("life_no").gameObject;
        life_no.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_h / 1080) * 431, (oll_h / 1080) * 130);
        life_no.transform.localPosition = new Vector3((oll_h / 1080) * 431 * .55f, -((oll_h / 1080) * 763 * .3f), 0);
        life_no.SetActive(false);

        GameObject life_entry = life_recovery.transform.Find("life_entry").gameObject;
        life_entry.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_h / 1080) * 362, (oll_h / 1080) * 133);
        life_entry.transform.localPosition = new Vector3(0, -((oll_h / 1080) * 763 * .3f), -1);
        life_entry.SetActive(false);
        life_entry.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuButton, "bt_003", "png");

        GameObject life_cansel = life_recovery.transform.Find("life_cansel").gameObject;
        life_cansel.GetComponent<RectTransform>().sizeDelta = new Vector2(hp_hight_set * 0.175f, hp_hight_set * 0.175f);
        // The close button sits at 42.5% of the dialog width and height from centre, which puts it
        // near the top-right corner.
        life_cansel.transform.localPosition = new Vector3((hp_hight_set * 0.425f), (hp_wight_s * 0.425f), 0);
        life_cansel.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuButton, "back_02", "png");
        // The particle effect is stopped and its object deactivated, so it neither plays nor
        // renders until something enables it again.
        shotEffect.Stop();
        shotEffect.gameObject.SetActive(false);

        /////時間///
        float life_size = (w / 1080) * 75;
        // Timer glyphs keep a 50 by 85 aspect. In glyph widths from the group centre, left to
        // right: num_12 at -2.5, danwa_2 at -1.5, num_11 at -0.5, num_10 at +0.5, danwa_1 at +1.5,
        // num_14 at +2.5 and num_13 at +3.5.
        float life_hight = (life_size / 50) * 85;
        float lish_y = (hp_wight_s / 2) * 0.19f;
        num_10.GetComponent<RectTransform>().sizeDelta = new Vector2(life_size, life_hight);
        num_10.transform.localPosition = new Vector3(life_size / 2, lish_y, 0);
        num_11.GetComponent<RectTransform>().sizeDelta = new Vector2(life_size, life_hight);
        num_11.transform.localPosition = new Vector3(-(life_size * 1) + life_size / 2, lish_y, 0);

        GameObject danwa_2 = time_data.transform.Find("coron1").gameObject;
        danwa_2.GetComponent<RectTransform>().sizeDelta = new Vector2(life_hight * 1.5f, life_hight * 1.5f);
        danwa_2.transform.localPosition = new Vector3(-(life_size * 2) + life_size / 2, lish_y, 0);
        danwa_2.GetComponent<Text>().fontSize = (int)life_hight;
        num_12.GetComponent<RectTransform>().sizeDelta = new Vector2(life_size, life_hight);
        num_12.transform.localPosition = new Vector3(-(life_size * 3) + life_size / 2, lish_y, 0);

        GameObject danwa_1 = time_data.transform.Find("coron2").gameObject;
        danwa_1.GetComponent<RectTransform>().sizeDelta = new Vector2(life_hight * 1.5f, life_hight * 1.5f);
        danwa_1.transform.localPosition = new Vector3((life_size) + life_size / 2, lish_y, 0);
        danwa_1.GetComponent<Text>().fontSize = (int)life_hight;
        num_14.GetComponent<RectTransform>().sizeDelta = new Vector2(life_size, life_hight);
        num_14.transform.localPosition = new Vector3((life_size * 2) + life_size / 2, lish_y, 0);
        num_13.GetComponent<RectTransform>().sizeDelta = new Vector2(life_size, life_hight);
        num_13.transform.localPosition = new Vector3((life_size * 3) + life_size / 2, lish_y, 0);

        // The stage map is a square 2.73 screen widths across, shifted left by half a screen.
        // world_moveX and world_moveY are reset to 0 just below, so any map scroll starts from
        // this position.
        stage_back_img.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 2.730f, w * 2.730f);
        stage_back_img.transform.localPosition = new Vector3(-(w / 2), 0, 0);
        stage_back_img.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuBacks, "map_0001", "jpg");
        deat_end.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.8f, h * 0.4f);
        GameObject dead_end_text = deat_end.transform.Find("Text").gameObject;
        dead_end_text.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.7f, h * 0.3f);
        // The text's y works out to h * 0.05: half the box height (0.2h) minus 0.1h minus 0.05h.
        dead_end_text.transform.localPosition = new Vector3(0, ((h * 0.4f) / 2) - h * 0.1f - (h * 0.1f / 2), 0);
        dead_end_text.GetComponent<Text>().fontSize = (int)(h * 0.025f);

        world_moveX = 0;
        world_moveY = 0;


        ////セレクトメニュー///////

        float set_mW = w * 0.95f;
        // The stage-select panel keeps a 1026 by 1372 aspect at 95% of w, capped at 80% of h. For
        // w = 1080 and h = 1600, 1372 exceeds 1280, so set_mH = 1280 and set_mW ≈ 957.2.
        float set_mH = set_mW / 1026 * 1372;
        if (set_mH > h * 0.8f)
        {
            set_mH = h * 0.8f;
            set_mW = set_mH / 1372 * 1026;
        }

        stage_select_menu.GetComponent<RectTransform>().sizeDelta = new Vector2(set_mW, set_mH);
        stage_select_menu.transform.localPosition = new Vector3(0, 0, 0);


        GameObject top_back = stage_select_menu.transform.Find("top_back").gameObject;
        // top_back is only sized here. Its position and sprite are set later, after the top bar is
        // laid out.
        top_back.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w / 1080) * 948, (oll_w / 1080) * 392);
        GameObject bottom_back = stage_select_menu.transform.Find("bottom_back").gameObject;
        // bottom_back fills the lower 46% of the screen: its centre at -0.23h puts its top edge at
        // the screen centre.
        bottom_back.GetComponent<RectTransform>().sizeDelta = new Vector2(oll_w, h * 0.46f);
        bottom_back.transform.localPosition = new Vector3(0, -(h / 2 * 0.46f), 0);
        bottom_back.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuBacks, "back_waku_04", "png");

        GameObject coming_soon = stage_select_menu.transform.Find("coming_soon").gameObject;
        coming_soon.transform.localPosition = new Vector3(0, (h / 2) * 0.55f, 0);
        // The coming-soon notice starts hidden. Its two texts are sized from set_mW with a 914 by
        // 698 box.
        coming_soon.SetActive(false);
        GameObject coming_soon_text = coming_soon.transform.Find("Text").gameObject;
        coming_soon_text.GetComponent<RectTransform>().sizeDelta = new Vector2(set_mW, (set_mW / 914 * 698) / 2);
        coming_soon_text.GetComponent<Text>().fontSize = (int)(set_mW * 0.075f);
        coming_soon_text.transform.localPosition = new Vector3(0, set_mW * 0.08f * 0.3f, 0);
        coming_soon_text = coming_soon.transform.Find("sabText").gameObject;
        coming_soon_text.GetComponent<RectTransform>().sizeDelta = new Vector2(set_mW, (set_mW / 914 * 698) / 2);
        coming_soon_text.GetComponent<Text>().fontSize = (int)(set_mW * 0.05f);
        coming_soon_text.transform.localPosition = new Vector3(0, -(set_mW * 0.08f * 1.1f), 0);
        GameObject items = stage_select_menu.transform.Find("item_set").gameObject;
        items.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w / 1080) * 674, (oll_w / 1080) * 323);
        // The item slot is a 674 by 323 design box. items_1 and items_3 sit at about ±62% of its
        // half width, and all three are lowered by 11.8% of its height.
        items.transform.localPosition = new Vector3((oll_w / 2) * 0.346f, -((h / 2) * 0.698f), 0);
        items.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "item_slot_01", "png");
        GameObject item_1_setrect = items.transform.Find("items_1").gameObject;
        item_1_setrect.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w / 1080) * 182, (oll_w / 1080) * 182);
        item_1_setrect.transform.localPosition = new Vector3(-((((oll_w / 1080) * 674) / 2) * 0.621f), -(((oll_w / 1080) * 323) * 0.118f), 0);
        item1_box = item_1_setrect.transform.Find("Image").gameObject;
        item1_box.GetComponent<RectTransform>().sizeDelta = new Vector2(((oll_w / 1080) * 182) * 0.8f, ((oll_w / 1080) * 182) * 0.8f);
        item1_box.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "item_select_07", "png");
        GameObject item_2_setrect = items.transform.Find("items_2").gameObject;
        item_2_setrect.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w / 1080) * 182, (oll_w / 1080) * 182);
        item_2_setrect.transform.localPosition = new Vector3(0, -(((oll_w / 1080) * 323) * 0.118f), 0);
        item2_box = item_2_setrect.transform.Find("Image").gameObject;
        item2_box.GetComponent<RectTransform>().sizeDelta = new Vector2(((oll_w / 1080) * 182) * 0.8f, ((oll_w / 1080) * 182) * 0.8f);
        item2_box.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "item_select_07", "png");
        // Only the first slot's image starts visible; the images in slots 2 and 3 are hidden here.
        item2_box.SetActive(false);
        GameObject item_3_setrect = items.transform.Find("items_3").gameObject;
        item_3_setrect.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w / 1080) * 182, (oll_w / 1080) * 182);
        item_3_setrect.transform.localPosition = new Vector3((((oll_w / 1080) * 674) / 2) * 0.617f, -(((oll_w / 1080) * 323) * 0.118f), 0);
        item3_box = item_3_setrect.transform.Find("Image").gameObject;
        item3_box.GetComponent<RectTransform>().sizeDelta = new Vector2(((oll_w / 1080) * 182) * 0.8f, ((oll_w / 1080) * 182) * 0.8f);
        item3_box.SetActive(false);
        item3_box.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "item_select_07", "png");

        float topMessage_h = oll_w * 0.28f;
        float topMessage_x = 0;
        // stage_clear is kept as a field. Its title image, text and stage-number row are laid out
        // from oll_w and h.
        stage_clear = stage_select_menu.transform.Find("clear").gameObject;
        GameObject topMessage_gazou = stage_clear.transform.Find("Image").gameObject;
        topMessage_gazou.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w / 1080) * 316 * 0.8f, ((oll_w / 1080) * 102) * 0.8f);
        topMessage_gazou.transform.localPosition = new Vector3(-(oll_w / 2) * 0.184f, (h / 2) * 0.67f, 0);
        topMessage_gazou.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "stage_moji_01", "png");
        GameObject topMessage_text = stage_clear.transform.Find("Text").gameObject;
        topMessage_text.GetComponent<RectTransform>().sizeDelta = new Vector2(oll_w, (h / 2) * 0.735f);
        topMessage_text.transform.localPosition = new Vector3(0, (h / 2) * 0.626f, 0);
        // Font size is oll_w * 0.05, so 54 when oll_w = 1080.
        topMessage_text.GetComponent<Text>().fontSize = (int)((oll_w * 0.4f) / 8);
        GameObject stage_hyouji_list = stage_clear.transform.Find("stage_name").gameObject;
        GameObject stage_text_1 = stage_clear.transform.Find("taget_text1").gameObject;
        GameObject stage_text_im_1 = stage_text_1.transform.Find("Text").gameObject;
        stage_text_im_1.transform.localPosition = new Vector3(0, 0, 0);
        stage_text_im_1.GetComponent<Text>().fontSize = (int)(oll_w * 0.058f);
        stage_text_im_1.GetComponent<RectTransform>().sizeDelta = new Vector2(oll_w * 0.078f * 5, oll_w * 0.128f);
        GameObject stage_text_2 = stage_clear.transform.Find("taget_text2").gameObject;
        stage_text_im_1 = stage_text_2.transform.Find("Text").gameObject;
        stage_text_im_1.transform.localPosition = new Vector3(0, 0, 0);
        stage_text_im_1.GetComponent<Text>().fontSize = (int)(oll_w * 0.058f);
        stage_text_im_1.GetComponent<RectTransform>().sizeDelta = new Vector2(oll_w * 0.078f * 5, oll_w * 0.128f);
        GameObject stage_text_3 = stage_clear.transform.Find("taget_text3").gameObject;
        stage_text_im_1 = stage_text_3.transform.Find("Text").gameObject;
        stage_text_im_1.transform.localPosition = new Vector3(0, 0, 0);
        stage_text_im_1.GetComponent<Text>().fontSize = (int)(oll_w * 0.058f);
        stage_text_im_1.GetComponent<RectTransform>().sizeDelta = new Vector2(oll_w * 0.078f * 5, oll_w * 0.128f);

        // This value is used as an x coordinate: the title image's centre plus half its width,
        // which is its right edge. The stage-number row therefore starts where the title ends.
        float stage_hyouji_y = -(oll_w / 2) * 0.184f + (oll_w / 1080) * 316 * 0.8f / 2;
        stage_hyouji_list.transform.localPosition = new Vector3(stage_hyouji_y, (h / 2) * 0.688f, 0);

        GameObject enemy_set = stage_select_menu.transform.Find("enemy_set").gameObject;
        GameObject set_enemys = enemy_set.transform.Find("enemy1").gameObject;
        set_enemys.GetComponent<RectTransform>().sizeDelta = new Vector2((w / 1080) * 760 * 0.3625f, (w / 1080) * 688 * 0.3625f);
        set_enemys.transform.localPosition = new Vector3((w / 2) * (0.7675f), -((h / 2) * (0.2625f)), 0);
        GameObject set_enemys_2 = enemy_set.transform.Find("enemy2").gameObject;
        set_enemys_2.GetComponent<RectTransform>().sizeDelta = new Vector2((w / 1080) * 760 * 0.3625f, (w / 1080) * 688 * 0.3625f);
        set_enemys_2.transform.localPosition = new Vector3((w / 2) * 0.57f, -((h / 2) * 0.225f), 0);
        GameObject set_enemys_3 = enemy_set.transform.Find("enemy3").gameObject;
        set_enemys_3.GetComponent<RectTransform>().sizeDelta = new Vector2((w / 1080) * 760 * 0.3625f, (w / 1080) * 688 * 0.3625f);
        set_enemys_3.transform.localPosition = new Vector3((w / 2) * 0.83f, -((h / 2) * 0.0859f), 0);
        GameObject set_enemys_4 = enemy_set.transform.Find("enemy4").gameObject;
        set_enemys_4.GetComponent<RectTransform>().sizeDelta = new Vector2((w / 1080) * 760 * 0.3625f, (w / 1080) * 688 * 0.3625f);
        set_enemys_4.transform.localPosition = new Vector3((w / 2) * 0.5575f, -((h / 2) * 0.064f), 0);
        GameObject set_enemys_5 = enemy_set.transform.Find("enemy5").gameObject;
        set_enemys_5.GetComponent<RectTransform>().sizeDelta = new Vector2((w / 1080) * 760 * 0.3625f, (w / 1080) * 688 * 0.3625f);
        set_enemys_5.transform.localPosition = new Vector3((w / 2) * 0.85f, ((h / 2) * 0.056f), 0);

        // num_ww is the stage digit height, taken from topMessage_h with a 334 by 82 ratio. A
        // digit's width is num_ww / 94 * 78.
        float num_ww = topMessage_h / 334 * 82;
        // Places four stage digits left to right from x = 0, each centre one width further on.
        // num_4 is at 0.5 widths, num_3 at 1.5, num_2 at 2.5 and num_1 at 3.5, so num_1 is
        // rightmost. All four start hidden.
        for (int r = 4; r > 0; r--)
        {

            topMessage_x += ((num_ww / 94) * 78) / 2;
            GameObject stage_nums = stage_hyouji_list.transform.Find("num_" + r).gameObject;
            stage_nums.GetComponent<RectTransform>().sizeDelta = new Vector2((num_ww / 94) * 78, num_ww);
            stage_nums.transform.localPosition = new Vector3(topMessage_x, 0, 0);
            stage_nums.SetActive(false);
            topMessage_x += ((num_ww / 94) * 78) / 2;
        }

        //////ラウンド/////
        GameObject round_set = stage_select_menu.transform.Find("round").gameObject;
        // The round badge keeps a 382 by 229 aspect.
        round_set.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w / 1080) * 382, ((oll_w / 1080) * 382) / 382 * 229);
        round_set.transform.localPosition = new Vector3((oll_w / 2) * 0.4275f, (h / 2) * .04f, 0);



        ////気合い表示//

        GameObject gia_data = stage_select_menu.transform.Find("gia_data").gameObject;
        // The gauge group sits in the lower left, and its meter, frame, icon and skill icon are
        // placed relative to it.
        gia_data.transform.localPosition = new Vector3(-(oll_w / 2) * 0.69f, -(h / 2 * .6f), 0);
        GameObject meter_set = gia_data.transform.Find("meter").gameObject;
        meter_set.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w / 1080) * 398, (oll_w / 1080) * 398);
        meter_set.transform.localPosition = new Vector3((oll_w / 2) * 0.1f, (h / 2) * .018f, 0);
        GameObject frame_set = gia_data.transform.Find("gia").gameObject;
        frame_set.transform.localPosition = new Vector3(0, 0, 0);
        frame_set.GetComponent<RectTransform>().sizeDelta = new Vector2(oll_w / 1080 * 549, oll_w / 1080 * 549);
        frame_set.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuChara, "skill_gage_01", "png");

        GameObject chara_icon = gia_data.transform.Find("icon").gameObject;
        chara_icon.GetComponent<RectTransform>().sizeDelta = new Vector2(oll_w * 0.1f, oll_w * 0.1f);
        chara_icon.transform.localPosition = new Vector3((oll_w / 2) * 0.2475f, -((h / 2) * 0.107f), 0);

        GameObject skill_icon = gia_data.transform.Find("skill_icon").gameObject;
        skill_icon.GetComponent<RectTransform>().sizeDelta = new Vector2(oll_w / 1080 * 263, oll_w / 1080 * 263);
        // The skill icon is moved left and down by 1.5% and 0.9% of the frame size.
        skill_icon.transform.localPosition = new Vector3(-(oll_w / 1080 * 549 * .015f), -(oll_w / 1080 * 549 * .009f), 0);

        /////////ガチャ///////

        float scout_x = (oll_w / 1080) * 472;
        // The single-scout button keeps a 472 by 463 aspect. The ten-scout button has the same
        // size and sits a quarter screen width to the right.
        float scout_y = ((scout_x / 472) * 463);
        scout_on.GetComponent<RectTransform>().sizeDelta = new Vector2(scout_x, scout_y);
        scout_on.transform.localPosition = new Vector3(0, 0, 0);
        GameObject scout_text = scout_on.transform.Find("Text").gameObject;
        scout_text.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w * 0.3f), (oll_w * 0.3f));
        scout_text.GetComponent<Text>().fontSize = (int)(oll_w * 0.04f);

        scout_10_on.GetComponent<RectTransform>().sizeDelta = new Vector2(scout_x, scout_y);
        scout_10_on.transform.localPosition = new Vector3((w * 0.25f), 0, 0);

        // back_x and back_y give one square back-button size, 177 design units, shared with
        // back_grs by the scout, shop, member and settings screens.
        float back_x = ((oll_w / 1080) * 177);
        float back_y = ((oll_w / 1080) * 177);
        float back_min_y = -(h * 0.038f);
        Sprite back_grs = GetSpriteFromAssetBundle(date_get.assetBundleMenuButton, "back_02", "png");
        scout_back.GetComponent<Image>().sprite = back_grs;
        scout_back.GetComponent<RectTransform>().sizeDelta = new Vector2(back_x, back_y);
        // The scout back button's right edge lines up with the banner's right edge. Its y is 69.8%
        // of the banner's half height, lowered by 3.8% of h.
        scout_back.transform.localPosition = new Vector3(baner_w / 2 - (back_x * 0.5f), baner_h / 2 * .698f + back_min_y, 0);

        // scout_obj starts below the screen, at y = -0.5h - 0.4h = -0.9h.
        scout_obj.transform.localPosition = new Vector3(0, -(h / 2) - ((h * 0.8f) / 2), 0);
        scout_img.GetComponent<RectTransform>().sizeDelta = new Vector2(baner_w, baner_h);
        scout_img.transform.localPosition = new Vector3(0f, 0f, 0);
        scout_img.SetActive(false);
        scout_img.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "scout_01", "png");
        scout_a_button.transform.localPosition = new Vector3(0, -(baner_h / 2) * 0.875f, 0);
        scout_a_button.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w / 1080) * 558, (oll_w / 1080) * 83);
        scout_alpha.GetComponent<RectTransform>().sizeDelta = new Vector2(w, h);
        scout_alpha.transform.localPosition = new Vector3(0, 0, 0);
        scout_alpha.SetActive(false);
        // The confirmation box uses the 981 by 763 dialog size scaled from oll_h, the same box as
        // the life message.
        scout_check_bar.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_h / 1080) * 981, (oll_h / 1080) * 763);
        scout_check_bar.transform.localPosition = new Vector3(0, 0, 0);
        GameObject scout_checking = scout_check_bar.transform.Find("Text").gameObject;
        scout_checking.GetComponent<RectTransform>().sizeDelta = new Vector2(oll_h * 0.6f, oll_h * 0.3f);
        scout_checking.GetComponent<Text>().fontSize = (int)(oll_h * 0.05f);
        scout_checking.transform.localPosition = new Vector3(0, (oll_h / 1080) * 763 / 2 - oll_h * 0.8f * 0.25f * 0.3f, 0);
        scout_checking = scout_check_bar.transform.Find("sabText").gameObject;
        scout_checking.GetComponent<RectTransform>().sizeDelta = new Vector2(oll_h * 0.6f, oll_h * 0.3f);
        scout_checking.GetComponent<Text>().fontSize = (int)(oll_h * 0.04f);
        scout_checking = scout_check_bar.transform.Find("admonition").gameObject;
        scout_checking.GetComponent<RectTransform>().sizeDelta = new Vector2(oll_h * 0.6f, oll_h * 0.3f);
        scout_checking.GetComponent<Text>().fontSize = (int)(oll_h * 0.04f);
        scout_checking.transform.localPosition = new Vector3(0, -(oll_h * 0.18f) - (oll_h * 0.05f), 0);
        scout_checking.SetActive(false);
        // scout_check_yes and scout_gotoshop share one spot; only scout_check_yes starts visible.
        scout_check_yes.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w / 1080) * 362, (oll_w / 1080) * 133);
        scout_check_yes.transform.localPosition = new Vector3(0, -((oll_w / 1080) * 763 * .3f), 0);
        scout_check_yes.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuButton, "bt_003", "png");
        scout_checking = scout_check_yes.transform.Find("Text").gameObject;
        scout_checking.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w * 0.3f), (oll_w * 0.2f));
        scout_checking.GetComponent<Text>().fontSize = (int)(oll_w * 0.04f);
        scout_gotoshop.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w * 0.3f), (oll_w * 0.3f) / 362 * 133);
        scout_gotoshop.transform.localPosition = new Vector3(0, -((oll_w / 1080) * 763 * .3f), 0);
        scout_gotoshop.SetActive(false);
        scout_gotoshop.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuButton, "bt_003", "png");
        scout_check_yes_g.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "scout_02", "png");
        scout_check_yes_g.GetComponent<RectTransform>().sizeDelta = new Vector2((baner_w * 0.45f), (baner_w * 0.45f) / 548 * 356);
        // The gold and ticket buttons stack up from the bottom of the banner. With b as one button
        // height (baner_w * 0.45 / 548 * 356), scout_check_yes_g sits at -(half banner height -
        // 2b) and scout_check_yes_t at -(half banner height - b).
        scout_check_yes_g.transform.localPosition = new Vector3(0, -(((baner_w / 1080) * 1722 / 2) - ((baner_w * 0.45f) / 548 * 356) * 2), 0);
        scout_check_yes_g.SetActive(false);
        scout_check_yes_t.GetComponent<RectTransform>().sizeDelta = new Vector2((baner_w * 0.45f), (baner_w * 0.45f) / 548 * 356);
        scout_check_yes_t.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "scout_03", "png");
        scout_check_yes_t.transform.localPosition = new Vector3(0, -(((baner_w / 1080) * 1722 / 2) - ((baner_w * 0.45f) / 548 * 356) * 1), 0);
        scout_check_yes_t.SetActive(false);
        scout_check_no.GetComponent<RectTransform>().sizeDelta = new Vector2(back_x, back_y);
        scout_check_no.transform.localPosition = new Vector3((baner_w * 0.7f) / 2, (baner_h * (0.4f)) / 2, 0);
        scout_check_no.SetActive(false);
        scout_check_no.GetComponent<Image>().sprite = back_grs;
        // 0.79351854 equals 857 / 1080, so the gear is 857 design units wide with an 857 by 873
        // aspect. Its BoxCollider gets the same size, so taps register across the whole image.
        float scout_setu_x = 0.79351854f * w;
        float scout_setu_y = (scout_setu_x / 857) * 873;
        scout_gear.GetComponent<RectTransform>().sizeDelta = new Vector2(scout_setu_x, scout_setu_y);
        scout_gear.GetComponent<BoxCollider>().size = new Vector3(scout_setu_x, scout_setu_y, 10);
        scout_anauns.transform.localPosition = new Vector3(0f, 0f, 0f);
        scout_anauns.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w / 1080) * 980, (oll_w / 1080) * 763);
        GameObject scout_anauns_text = scout_anauns.transform.Find("Text").gameObject;
        scout_anauns_text.transform.localPosition = new Vector3(0, ((oll_w / 1080) * 763 / 2) * 0.8f, 0);
        scout_anauns_text.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w / 1080) * 980, (oll_w / 1080) * 763 * 0.3f);
        scout_anauns_text.GetComponent<Text>().fontSize = (int)(w * 0.046f);
        GameObject scout_anauns_backs = scout_anauns.transform.Find("back").gameObject;
        // The rate list's back button sits in the top-right corner of the 980 by 763 box: on each
        // axis, half the box size minus half the button size.
        scout_anauns_backs.transform.localPosition = new Vector3(((oll_w / 1080) * 980 / 2) - (back_x / 2), ((oll_w / 1080) * 763 / 2) - (back_y / 2), 0);
        scout_anauns_backs.GetComponent<RectTransform>().sizeDelta = new Vector2(back_x, back_y);
        scout_anauns_backs.GetComponent<Image>().sprite = back_grs;
        GameObject scout_anauns_mask = scout_anauns.transform.Find("mask2d").gameObject;
        // The mask covers 80.9% of the box height and is lowered by 14.55% of half that height,
        // which leaves room for the heading above it.
        scout_anauns_mask.transform.localPosition = new Vector3(0, -(((oll_w / 1080) * 763 / 2) * 0.1455f), 0);
        scout_anauns_mask.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w / 1080) * 980, (oll_w / 1080) * 763 * 0.809f);
        scout_anauns_Olist.transform.localPosition = new Vector3(0f, 0f, 0f);
        GameObject scout_anauns_list = scout_anauns_Olist.transform.Find("Text").gameObject;
        scout_anauns_list.transform.localPosition = new Vector3(0, -((oll_w * 0.1f) / 2), 0);
        scout_anauns_list.GetComponent<RectTransform>().sizeDelta = new Vector2(((oll_w / 1080) * 980) * 0.91f, (oll_w / 1080) * 763);
        scout_anauns_list.GetComponent<Text>().fontSize = (int)(oll_w * 0.031f);
        GameObject scout_anauns_title = scout_anauns_Olist.transform.Find("title").gameObject;
        scout_anauns_title.transform.localPosition = new Vector3(0, ((((oll_w / 1080) * 763 * 0.809f) / 2) * 0.9f) - oll_w * 0.1f * 0.6f, 0);
        scout_anauns_title.GetComponent<RectTransform>().sizeDelta = new Vector2(((oll_w / 1080) * 980) * 0.9f, (oll_w / 1080) * 763);
        scout_anauns_title.GetComponent<Text>().fontSize = (int)(oll_w * 0.031f);
        GameObject scout_anauns_state = scout_anauns_Olist.transform.Find("title_under").gameObject;
        scout_anauns_state.transform.localPosition = new Vector3(0, ((((oll_w / 1080) * 763 * 0.809f) / 2) * 0.9f), 0);
        scout_anauns_state.GetComponent<RectTransform>().sizeDelta = new Vector2(((oll_w / 1080) * 980) * 0.9f, (oll_w * 0.1f));
        scout_anauns_state.GetComponent<Text>().fontSize = (int)(oll_w * 0.031f);
        // chara_list_x is the y of the next rate row. It starts half a box height below the list's
        // origin and moves down once per character.
        float chara_list_x = -((oll_w / 1080) * 763 / 2);
        // Each character's rate is an equal share shown with two decimals: (1 / chara_count_max) *
        // 10000 is rounded, then divided by 100. For chara_count_max = 36, 277.78 rounds to 278
        // and data_prs becomes 2.78, shown as "2.78%".
        float data_prs = float.Parse("" + Math.Round((double)((1f / chara_count_max) * 10000)) / 100);
        for (int i = 0; i < chara_count_max; i++)
        {

            // oll_chara_database is read at i + 1, so character records are 1-based. Each record
            // is split on '&' and field 1 is the displayed name, so every record needs at least
            // one '&'.
            string[] chara_lists_setDatas = oll_chara_database[i + 1].Split('&');
            // Each row is a fresh copy of the scout_setlist template. SetParent with false keeps
            // the local values, so the sizes set below are in the list's own space.
            scout_charas[i] = Instantiate(scout_setlist);
            scout_charas[i].transform.SetParent(scout_anauns_Olist.transform, false);
            scout_charas[i].GetComponent<RectTransform>().sizeDelta = new Vector2(baner_w * 0.8f, (baner_w * 0.8f) / 911 * 135);///スクロールのリストの大きさ
            scout_charas[i].transform.localPosition = new Vector3(0, chara_list_x, 0);
            scout_charas[i].GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "setting_02", "png");
            GameObject scout_charas_name = scout_charas[i].transform.Find("names").gameObject;
            scout_charas_name.GetComponent<Text>().text = chara_lists_setDatas[1];
            scout_charas_name.transform.localPosition = new Vector3(0, 0, 0);
            scout_charas_name.GetComponent<RectTransform>().sizeDelta = new Vector2((baner_w * 0.8f) * 0.9f, (baner_w * 0.8f) / 911 * 135);
            scout_charas_name.GetComponent<Text>().fontSize = (int)(oll_w * 0.031f);
            GameObject scout_charas_num = scout_charas[i].transform.Find("scout_nums").gameObject;
            scout_charas_num.GetComponent<Text>().text = "" + data_prs + "%";
            scout_charas_num.transform.localPosition = new Vector3(0, 0, 0);
            scout_charas_num.GetComponent<RectTransform>().sizeDelta = new Vector2((baner_w * 0.8f) * 0.9f, (baner_w * 0.8f) / 911 * 135);
            scout_charas_num.GetComponent<Text>().fontSize = (int)(oll_w * 0.031f);
            // Each row moves down by its height plus a 10% gap. Row height is baner_w * 0.8 / 911
            // * 135, so for baner_w = 1080 it is 128 and rows step by 140.8.
            chara_list_x -= baner_w * 0.8f / 911 * 135 + ((baner_w * 0.8f / 911 * 135) * 0.1f);
        }
        // The list's height is the total row height minus (half the visible mask height minus one
        // row), so the last row can scroll into view. scout_scroll_max adds half the box height to
        // the row total.
        scout_anauns_Olist.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w / 1080) * 980, ((((baner_w * 0.8f) / 911) * 135) * chara_count_max) - (((oll_w / 1080) * 763 * 0.859f) / 2 - (((baner_w * 0.8f) / 911) * 135)));
        scout_scroll_max = ((((baner_w * 0.8f) / 911) * 135) * chara_count_max) + ((oll_w / 1080) * 763 / 2);
        scout_go.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w * 0.8f), (oll_w * 0.2f));
        scout_go.GetComponent<Text>().fontSize = (int)(oll_w * 0.08f);
        // scout_go sits one text height plus half the gear height below centre, just under the
        // scout gear.
        scout_go.transform.localPosition = new Vector3(0, -((oll_w * 0.2f)) - scout_setu_y / 2, 0);


        /////ステージ///////


        GameObject items_set = stage_select_menu.transform.Find("button").gameObject;
        GameObject stage_start = items_set.transform.Find("stage_start").gameObject;

        stage_start.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w / 1080) * 367, (oll_w / 1080) * 367);
        // The start button is a 367-unit square on the right; the change button is 306 by 124 and
        // sits lower down.
        stage_start.transform.localPosition = new Vector3((oll_w / 2) * .475f, (h / 2) * .08f, 0);
        stage_start.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuButton, "bt_009", "png");
        GameObject menu_selet = items_set.transform.Find("chenge").gameObject;
        menu_selet.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w / 1080) * 306, (oll_w / 1080) * 124);
        menu_selet.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuButton, "bt_008", "png");
        menu_selet.transform.localPosition = new Vector3((oll_w / 2) * 0.203f, -((h / 2) * 0.286f), 0);


        // Stages 1 to 40 get default names and requirements, and stage 1 is then given fixed text.
        // Stages that have data are renamed again after load_csv(1) near the end of Start.
        for (int setStageDatas = 1; setStageDatas < 41; setStageDatas++)
        {
            stage_name_data[setStageDatas] = "STAGE" + setStageDatas;
            stage_requirement_data[setStageDatas] = "NO DATA";
        }
        stage_name_data[1] = "ステージ１";
        stage_requirement_data[1] = "〇〇20個";


        stage_selet_aPalne.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width, h);
        GameObject chara_data_kisans = stage_select_menu.transform.Find("chara_set").gameObject;
        chara_data_kisans.transform.localPosition = new Vector3(-((oll_w / 2) * 0.3f), 0, 0);
        GameObject chara_data_kisan = chara_data_kisans.transform.Find("Image").gameObject;
        chara_data_kisan.GetComponent<RectTransform>().sizeDelta = new Vector2(oll_w * 1.156f, h * 0.507f);
        chara_data_kisan.transform.localPosition = new Vector3(0, 0, 0);
        // The character image is sized and then scaled to 80%, so it draws at 0.8 of the size set
        // above.
        chara_data_kisan.transform.localScale = new Vector3(0.8f, 0.8f, 1);
        GameObject eache_info = stage_select_menu.transform.Find("chara_gegi").gameObject;
        eache_info.transform.localPosition = new Vector3((oll_w / 2) * 0.356f, -((h / 2) * 0.394f), 0);
        GameObject frame = eache_info.transform.Find("Image").gameObject;
        frame.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w / 1080) * 634, (oll_w / 1080) * 308);

        GameObject setting_gage = eache_info.transform.Find("gage_bar").gameObject;
        setting_gage.GetComponent<RectTransform>().sizeDelta = new Vector2(oll_w * 0.625f, h * 0.1f);
        setting_gage.transform.localPosition = new Vector3((oll_w / 2) * 0.056f, -((h / 2) * 0.063f), 0);
        setting_gage.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "level_gage_01", "png");
        GameObject setting_gage_main = eache_info.transform.Find("gage_main").gameObject;
        setting_gage_main.GetComponent<RectTransform>().sizeDelta = new Vector2(oll_w * 0.625f, h * 0.1f);
        setting_gage_main.transform.localPosition = new Vector3((oll_w / 2) * 0.056f, -((h / 2) * 0.063f), 0);

        GameObject chara_name_set = eache_info.transform.Find("chara_name").gameObject;
        chara_name_set.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w / 1080 * 609) * 0.6f, (oll_w / 1080 * 177));
        chara_name_set.transform.localPosition = new Vector3((oll_w / 2) * .1125f, -((h / 2) * .047f), 0);
        chara_name_set.GetComponent<Text>().fontSize = (int)((oll_w / 1080 * 609) * 0.6f / 10);

        ////t経験値表示///

        topMessage_x = 0;
        GameObject emprical_num = stage_select_menu.transform.Find("emprical_num").gameObject;
        emprical_num.transform.localPosition = new Vector3(-(oll_w / 2) * 0.059f, -((h / 2) * 0.454f), 0);
        // The three experience digits are all placed at the group origin and hidden, at 70% of the
        // stage digit size.
        for (int r = 3; r > 0; r--)
        {

            GameObject empricals_num = emprical_num.transform.Find("num_" + r).gameObject;
            empricals_num.GetComponent<RectTransform>().sizeDelta = new Vector2((num_ww / 94) * 78 * 0.7f, num_ww * 0.7f);
            empricals_num.transform.localPosition = new Vector3(0, 0, 0);
            empricals_num.SetActive(false);
            topMessage_x += (num_ww / 94) * 78 * 0.7f;

        }

        // stage_back uses the shared back sprite and square size and starts hidden.
        stage_back.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w / 1080) * 177, (oll_w / 1080) * 177);
        stage_back.transform.localPosition = new Vector3((oll_w /2)*0.81f,(h/2)*.63f, 0);
        stage_back.SetActive(false);
        stage_back.GetComponent<Image>().sprite = back_grs;

        ////////item////////
        GameObject item_box = stage_select_menu.transform.Find("item_box").gameObject;
        // item_open starts hidden and at zero scale. Its text uses the same 838 by 162 box.
        item_open = stage_select_menu.transform.Find("item_open").gameObject;
        item_open.transform.localPosition = new Vector3(0, 0, 0);
        item_open.transform.localScale = new Vector3(0, 0, 1);
        item_open.GetComponent<RectTransform>().sizeDelta = new Vector2(oll_w, (oll_w / 838) * 162);
        item_open.SetActive(false);
        GameObject item_opentext = item_open.transform.Find("Text").gameObject;
        item_opentext.GetComponent<RectTransform>().sizeDelta = new Vector2(oll_w, (oll_w / 838) * 162);
        item_opentext.GetComponent<Text>().fontSize = (int)(oll_w * 0.046f);
        // item_box is sized through localScale rather than sizeDelta, so its children are laid out
        // in units of that scale: a child one unit wide spans 90% of oll_w.
        item_box.transform.localScale = new Vector3((oll_w * 0.9f), (oll_w * 0.9f) / 476 * 177, 1);
        GameObject item_setting_box1 = item_box.transform.Find("item_set1").gameObject;
        item_setting_box1.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "item_select_01", "png");
        GameObject item_setting_box2 = item_box.transform.Find("item_set2").gameObject;
        item_setting_box2.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "item_select_02", "png");
        GameObject item_setting_box3 = item_box.transform.Find("item_set3").gameObject;
        item_setting_box3.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "item_select_03", "png");
        GameObject item_setting_box4 = item_box.transform.Find("item_set4").gameObject;
        item_setting_box4.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "item_select_04", "png");
        GameObject item_setting_box5 = item_box.transform.Find("item_set5").gameObject;
        item_setting_box5.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "item_select_05", "png");
        GameObject item_setting_box6 = item_box.transform.Find("botom").gameObject;
        item_setting_box6.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "item_select_waku_yajirusi", "png");
        GameObject item_setting_box7 = item_box.transform.Find("select_c").gameObject;
        item_setting_box7.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "item_select_waku_04", "png");

    
        // w is read from the screen again before the top bar is laid out; h keeps its earlier
        // value.
        w = Screen.width;

        GameObject toparay_birar = backImageTop.transform.Find("top_waku").gameObject;
        toparay_birar.GetComponent<RectTransform>().sizeDelta = new Vector3(w, (w / 1080) * 291, 0);
        // The top frame keeps a 1080 by 291 aspect and is pinned to the top edge: y = h/2 minus
        // half its height.
        toparay_birar.transform.localPosition = new Vector3(0, ((h / 2) - (w / 1080) * 291 / 2), 0);
        toparay_birar.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "top_waku_01", "png");
        top_back.transform.localPosition = new Vector3(0, (h / 2) * 0.55f, 0);
        top_back.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuBacks, "back_waku_03", "png");
        GameObject toparayset = backImageTop.transform.Find("set_image").gameObject;
        toparayset.GetComponent<RectTransform>().sizeDelta = new Vector3(w, (w / 1080) * 183, 0);
        toparayset.transform.localPosition = new Vector3(0, (h / 2) - (w / 1080) * 183 / 2, 0);

        ////ライフ///
        GameObject toparayhp = backImageTop.transform.Find("life").gameObject;
        toparayhp.GetComponent<RectTransform>().sizeDelta = new Vector3((w / 1080) * 245, (w / 1080) * 245, 0);
        toparayhp.transform.localPosition = new Vector3(-(w / 2 - (w / 1080) * 245 / 2), (h / 2) - (w / 1080) * 245 / 2, 0);
        toparayhp.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuButton, "life_01", "png");
        // With unlimi_flag set, the life icon switches to life_pointImage2 right after the default
        // sprite is assigned.
        if (unlimi_flag)
        {
            toparayhp.GetComponent<Image>().sprite = life_pointImage2;
        }
        float number_ww = (w * 0.025f) / 227 * 312;
        GameObject life_space = toparayhp.transform.Find("life_num").gameObject;
        // life_space takes the glyph in num_images_s[10] at 80% of the stage digit height. Its
        // width is that height times 128 / 94.
        life_space.GetComponent<RectTransform>().sizeDelta = new Vector2((num_ww * 0.8f / 94) * 128, num_ww * 0.8f);
        life_space.GetComponent<Image>().sprite = num_images_s[10];
        // The unlimited-life timer is placed on the life icon and then moved down by that glyph
        // height.
        un_life_time.transform.localPosition = toparayhp.transform.localPosition;
        un_life_time.transform.localPosition -= new Vector3(0, num_ww * 0.8f, 0);

        number_ww = (w * 0.035f) / 227 * 312;
        GameObject num_10_life = un_life_time.transform.Find("num_1").gameObject;
        num_10_life.GetComponent<RectTransform>().sizeDelta = new Vector3(w * 0.035f, number_ww, 0);
        // Timer digits sit on both sides of the centre text: num_11_life at -1.75 and num_10_life
        // at -0.75 widths on the left, num_13_life at +0.75 and num_12_life at +1.75 on the right.
        num_10_life.transform.localPosition = new Vector3(-(w * 0.035f * .75f), 0, 0);
        GameObject num_11_life = un_life_time.transform.Find("num_2").gameObject;
        num_11_life.GetComponent<RectTransform>().sizeDelta = new Vector3(w * 0.035f, number_ww, 0);
        num_11_life.transform.localPosition = new Vector3(-(w * 0.035f * 1.75f), 0, 0);
        GameObject num_12_life = un_life_time.transform.Find("num_3").gameObject;
        num_12_life.GetComponent<RectTransform>().sizeDelta = new Vector3(w * 0.035f, number_ww, 0);
        num_12_life.transform.localPosition = new Vector3((w * 0.035f * 1.75f), 0, 0);
        GameObject num_13_life = un_life_time.transform.Find("num_4").gameObject;
        num_13_life.GetComponent<RectTransform>().sizeDelta = new Vector3(w * 0.035f, number_ww, 0);
        num_13_life.transform.localPosition = new Vector3((w * 0.035f * 0.75f), 0, 0);

        GameObject num_set = un_life_time.transform.Find("Text").gameObject;
        num_set.GetComponent<RectTransform>().sizeDelta = new Vector3(w * 0.1f, w * 0.1f, 0);
        num_set.transform.localPosition = new Vector3(0, 0, 0);
        num_set.GetComponent<Text>().fontSize = (int)(w * 0.0375f);

        num_set = un_life_time.transform.Find("Image").gameObject;
        num_set.GetComponent<RectTransform>().sizeDelta = new Vector3(w * 0.035f * 5, (w * 0.0375f * 1.5f), 0);
        /////金表示///
        number_ww = (w * 0.025f) / 227 * 312;
        // The coin counter uses the same right-to-left layout as the reward digits, at 2.5% of w
        // per digit. The coin icon's centre is six digit widths plus half its own width left of
        // num_1.
        set_coin.transform.localPosition = new Vector3(w * 0.31f, (h / 2) * 0.95f, 0);
        num_1 = set_coin.transform.Find("num_1").gameObject;
        num_1.GetComponent<RectTransform>().sizeDelta = new Vector3((w * 0.025f), number_ww, 0);
        num_1.transform.localPosition = new Vector3(0f, 0, 0);

        num_2 = set_coin.transform.Find("num_2").gameObject;
        num_2.GetComponent<RectTransform>().sizeDelta = new Vector3((w * 0.025f), number_ww, 0);
        num_2.transform.localPosition = new Vector3(-(w * 0.025f) * 1, 0, 0);

        num_3 = set_coin.transform.Find("num_3").gameObject;
        num_3.GetComponent<RectTransform>().sizeDelta = new Vector3((w * 0.025f), number_ww, 0);
        num_3.transform.localPosition = new Vector3(-(w * 0.025f) * 2, 0, 0);

        num_4 = set_coin.transform.Find("num_4").gameObject;
        num_4.GetComponent<RectTransform>().sizeDelta = new Vector3((w * 0.025f), number_ww, 0);
        num_4.transform.localPosition = new Vector3(-(w * 0.025f) * 3, 0, 0);

        num_5 = set_coin.transform.Find("num_5").gameObject;
        num_5.GetComponent<RectTransform>().sizeDelta = new Vector3((w * 0.025f), number_ww, 0);
        num_5.transform.localPosition = new Vector3(-(w * 0.025f) * 4, 0, 0);

        num_6 = set_coin.transform.Find("num_6").gameObject;
        num_6.GetComponent<RectTransform>().sizeDelta = new Vector3((w * 0.025f), number_ww, 0);
        num_6.transform.localPosition = new Vector3(-(w * 0.025f) * 5, 0, 0);
        GameObject des_G = set_coin.transform.Find("gcoin").gameObject;
        des_G.GetComponent<RectTransform>().sizeDelta = new Vector3((w * 0.040f), (w * 0.040f), 0);
        des_G.transform.localPosition = new Vector3(-((w * 0.025f) * 6 + ((w * 0.040f) / 2)), 0, 0);
        // setCoin_check runs after the six digits are laid out.
        setCoin_check();


        //////最大と最小////////
        float ax_n = w * 0.80f;
        // ax_n and ax size the first ring button, and ax_o is the ring diameter. In the wide mode
        // both are taken from 75% of w.
        if (y_out)
        {
            ax_n = (w * (0.75f)) * 0.8f;
        }
        float ax = ax_n;
        float ax_o = (w * 0.725f);
        if (y_out)
        {
            ax_o = (w * (0.75f)) * 0.725f;
        }
        menu1_moveY = (ax) / 2;

        /////メニュー１////
        setenmpt_ragian[0] = 0;
        // Ring buttons sit on a circle of radius ax_o / 2, with x = sin(angle) * radius and y =
        // cos(angle) * radius, so angle 0 is straight up. The angles are kept in setenmpt_ragian.
        float menu1x = (Mathf.Sin(setenmpt_ragian[0]) * ((ax_o) / 2));
        float menu1y = (Mathf.Cos(setenmpt_ragian[0]) * ((ax_o) / 2));
        menuImage1.GetComponent<RectTransform>().sizeDelta = new Vector3(ax_n, ax, 0);
        menuImage1.transform.localPosition = new Vector3(menu1x, menu1y, 0f);
        menuImage1.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuButton, "menu_b_06", "png");

        // menu_yn reduces to ax_o, because the two menu1y terms cancel.
        float menu_yn = menu1y + ((ax_o) / 2) - (menu1y - (ax_o / 2));

        // The gears are offset by backImage1's y, so this must run after the background position
        // was set above. The wide mode uses different fractions for the menu group and both gears.
        if (y_out)
        {
            setmenu.transform.localPosition = new Vector3(0, -(gear_1_s * 0.14f), 0);
            gear_1.transform.localPosition = new Vector3(0, gear_1_s * 0.185f + backImage1.transform.localPosition.y, 0);
            gear_3.transform.localPosition = new Vector3(0, -(h * 0.6f - backImage1.transform.localPosition.y), 0);
        }
        else
        {
            setmenu.transform.localPosition = new Vector3(0, -(menu_yn * 0.12f), 0);
            gear_1.transform.localPosition = new Vector3(0, gear_1_s * 0.3f + backImage1.transform.localPosition.y, 0);
            gear_3.transform.localPosition = new Vector3(0, -h * 0.44f + backImage1.transform.localPosition.y, 0);
        }

        float ax2_n = w * 0.5f;
        if (y_out)
        {
            ax2_n = (w * (0.75f)) * 0.5f;
        }
        float ax2 = ax2_n;
        // The angles 3.9 and 2.3832 mirror each other about the vertical axis: they are π + 0.7584
        // and π - 0.7584 rad. Both give cos ≈ -0.726 and sin ≈ ∓0.688, so the second and third
        // buttons sit lower left and lower right on the ring.
        setenmpt_ragian[1] = 3.9f;
        menu1x = (Mathf.Sin(setenmpt_ragian[1]) * ((ax_o) / 2));
        menu1y = (Mathf.Cos(setenmpt_ragian[1]) * ((ax_o) / 2)) + 0;
        menuImage2.GetComponent<RectTransform>().sizeDelta = new Vector3(ax2_n, ax2, 0);
        menuImage2.transform.localPosition = new Vector3(menu1x, menu1y, 0f);
        menuImage2.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuButton, "menu_b_05", "png");

        float ax3_n = w * 0.5f;
        if (y_out)
        {
            ax3_n = (w * (0.75f)) * 0.5f;
        }
        float ax3 = ax3_n;

        setenmpt_ragian[2] = 2.3832f;
        menu1x = (Mathf.Sin(setenmpt_ragian[2]) * ((ax_o) / 2));
        menu1y = (Mathf.Cos(setenmpt_ragian[2]) * ((ax_o) / 2)) + 0;
        menuImage3.GetComponent<RectTransform>().sizeDelta = new Vector3(ax3_n, ax3, 0);
        menuImage3.transform.localPosition = new Vector3(menu1x, menu1y, 0f);
        menuImage3.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuButton, "menu_b_04", "png");


        // 0.50555557 equals 546 / 1080, so the character image is half of 546 design units wide,
        // with a 546 by 572 aspect. The eleven scout icons share that size.
        float chara_poss_x = (w * 0.50555557f) / 2;
        float chara_poss_y = (chara_poss_x / 546) * 572;
        chara_data.GetComponent<RectTransform>().sizeDelta = new Vector3(chara_poss_x, chara_poss_y, 0);
        chara_data.transform.localPosition = new Vector3(0, 0, 0);

        for (int r = 0; r < 11; r++)
        {
            scout_icon[r].GetComponent<RectTransform>().sizeDelta = new Vector3(chara_poss_x, chara_poss_y, 0);
            scout_icon[r].transform.localPosition = new Vector3(0, 0, 0);
        }

        chara_backimg.transform.localPosition = new Vector3(-(w * 0.25f), -(h * 0.5f * 0.58f), 0);
        chara_backimg.GetComponent<RectTransform>().sizeDelta = new Vector3(w * 0.5f, h * 0.18f, 0);
        chara_backimg.SetActive(false);
        next_chara.transform.localPosition = new Vector3(w * 0.5f, 0, 0);
        next_chara.GetComponent<RectTransform>().sizeDelta = new Vector3(w * 0.4f, h * 0.1f, 0);
        next_chara.SetActive(false);
        // Slots 3 and 4 of setenmpt_ragian receive angles here, but no object is positioned from
        // them in this method.
        setenmpt_ragian[3] = 4.5f;
        setenmpt_ragian[4] = 1.5f;
        ////////////キャラ図鑑

        float list_chara_width = (oll_w * 0.65f);
        float list_chara_height = (list_chara_width / 1000 * 778);

        listC_data.SetActive(false);
        listC_data.GetComponent<RectTransform>().sizeDelta = new Vector3(list_chara_width, list_chara_height, 0);
        // The list panel starts hidden, one panel height above the top of the screen.
        listC_data.transform.localPosition = new Vector3(0, h + list_chara_height, 0);
        // Must run after player_chara_id has been forced to non-zero and after chara_data,
        // stage_select_menu and listC_data are laid out, because it sets their sprites.
        player_chara_set();

        float shop_select_width = (baner_w / 1080) * 504;
        float shop_select_height = (baner_w / 1080) * 619;
      
        shop_select.SetActive(false);
        shop_select.GetComponent<RectTransform>().sizeDelta = new Vector3((w * 0.8f), (baner_h * (0.6f)), 0);
        // The shop panel starts hidden one screen height down. narutomi also starts below the
        // screen, and serihu has zero height scale, so both must be moved or scaled before they
        // show.
        shop_select.transform.localPosition = new Vector3(0, -(h), 0);
        not_touch.GetComponent<RectTransform>().sizeDelta = new Vector3(w, h, 0);
        not_touch.SetActive(false);
        GameObject shop_title = shop_select.transform.Find("title").gameObject;
        shop_title.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(assetBundleShop, "shop_01", "png");
        shop_title.GetComponent<RectTransform>().sizeDelta = new Vector3((baner_w / 1080) * 700, ((baner_w / 1080) * 300), 0);
        shop_title.transform.localPosition = new Vector3(0, (baner_h * 0.8f) / 2 - ((baner_w / 1080) * 300) * 0.25f, 0);
        narutomi_obj = shop_select.transform.Find("narutomi").gameObject;
        narutomi_obj.GetComponent<RectTransform>().sizeDelta = new Vector3(shop_select_width, shop_select_height, 0);
        narutomi_obj.transform.localPosition = new Vector3((baner_w / 2) * 0.556f, -(h / 2 + shop_select_height / 2), 0);
        narutomi_obj.GetComponent<Image>().sprite = narutomi_1;
        float serihu_width = ((baner_w / 1080) * 738);
        float serihu_height = ((baner_w / 1080) * 483);
        serihu = narutomi_obj.transform.Find("serihu").gameObject;
        serihu.transform.localScale = new Vector3(1, 0, 1);
        serihu.GetComponent<RectTransform>().sizeDelta = new Vector3(serihu_width, serihu_height, 0);
        serihu.transform.localPosition = new Vector3(-((baner_w / 2) * 0.85f), -((baner_h / 2) * 0.063f), 0);
        serihu.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(assetBundleShop, "shop_11", "png");
        serihu_text.GetComponent<RectTransform>().sizeDelta = new Vector3((baner_w * 0.535f), (baner_h * 0.184f), 0);
        serihu_text.transform.localPosition = new Vector3((baner_w / 2) * 0.0125f, -((baner_h / 2) * 0.031f), 0);
        serihu_text.fontSize = (int)(baner_w * 0.034f);
        GameObject serihu_name = serihu.transform.Find("Image").gameObject;
        serihu_name.GetComponent<RectTransform>().sizeDelta = new Vector3((baner_w / 1080) * 393, (baner_w / 1080) * 70, 0);
        serihu_name.transform.localPosition = new Vector3(-((baner_w / 2) * 0.185f), (baner_h / 2) * 0.18f, 0);
        serihu_name.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(assetBundleShop, "shop_12", "png");

        // The shop frame uses the full banner size and is lowered by 7.5% of the banner height.
        GameObject shop_kumonn = shop_select.transform.Find("Image").gameObject;

        shop_kumonn.GetComponent<RectTransform>().sizeDelta = new Vector3(baner_w, baner_h, 0);
        shop_kumonn.transform.localPosition = new Vector3(0, -((baner_h * 0.075f)), 0);
        shop_kumonn.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "chara_st_waku_04", "png");

        GameObject shop_end = shop_select.transform.Find("shop_end").gameObject;
        shop_end.GetComponent<RectTransform>().sizeDelta = new Vector3(oll_w * 0.8f, h * 0.387f, 0);
        shop_end.transform.localPosition = new Vector3(0, 0, 0);
        shop_end.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuBacks, "popwaku_001", "png");
        Text complete = shop_end.transform.Find("complete").gameObject.GetComponent<Text>();
        complete.GetComponent<RectTransform>().sizeDelta = new Vector3((w * 0.8f), h * 0.3f, 0);
        complete.fontSize = (int)((w * 0.8f) / 15);
        complete.transform.localPosition = new Vector3(0, (h / 2) * 0.262f, 0);
        Text elaborateds = shop_end.transform.Find("elaborated").gameObject.GetComponent<Text>();
        elaborateds.GetComponent<RectTransform>().sizeDelta = new Vector3((w * 0.8f), h * 0.3f, 0);
        elaborateds.fontSize = (int)((w * 0.8f) / 17.5f);
        elaborateds.transform.localPosition = new Vector3(0, 0, 0);
        GameObject backButtons = shop_end.transform.Find("backI").gameObject;
        backButtons.GetComponent<RectTransform>().sizeDelta = new Vector3((w * 0.3f), ((w * 0.3f) / 365) * 137, 0);
        // retry sits one button height below the elaborated text, whose y is 0. backI uses a fixed
        // fraction of h instead.
        float setupcha = elaborateds.transform.localPosition.y - ((w * 0.3f) / 365) * 137;
        backButtons.transform.localPosition = new Vector3(0, -(h / 2) * 0.227f, 0);
        backButtons.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuButton, "bt_002", "png");
        GameObject eache_re_setup = shop_end.transform.Find("retry").gameObject;
        eache_re_setup.GetComponent<RectTransform>().sizeDelta = new Vector3((w * 0.3f), ((w * 0.3f) / 365) * 137, 0);
        setupcha = elaborateds.transform.localPosition.y - ((w * 0.3f) / 365) * 137;
        eache_re_setup.transform.localPosition = new Vector3(0, setupcha, 0);
        eache_re_setup.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuButton, "bt_002", "png");

        shop_back.SetActive(false);
        shop_back.GetComponent<RectTransform>().sizeDelta = new Vector3(back_x, back_y, 0);
        // shop_back's right edge lines up with the banner's right edge, and its top edge sits at
        // 0.4h above centre.
        shop_back.transform.localPosition = new Vector3((baner_w * 0.5f) - (back_x / 2), (h * 0.8f / 2) - (back_y / 2), 0);
        shop_back.GetComponent<Image>().sprite = back_grs;

        GameObject shop_scroll = shop_select.transform.Find("Scroll View").gameObject;
        shop_scroll.GetComponent<RectTransform>().sizeDelta = new Vector3(w, h * 0.6f, 0);
        GameObject shop_viewport = shop_scroll.transform.Find("Viewport").gameObject;
        GameObject shop_contents = shop_viewport.transform.Find("Content").gameObject;
        // The scroll content is eight rows of 0.1h plus 0.075h of margin, 0.875h in all.
        shop_contents.GetComponent<RectTransform>().sizeDelta = new Vector3(0, (h * 0.1f * 8) + (h * 0.05f / 2) + h * 0.05f, 0);
        shop_contents.transform.localPosition = new Vector3(0, 0, 0);
        // shops_y starts near the top of a 0.8h area and moves down one item height after each odd
        // index.
        float shops_y = h * 0.8f / 2 - ((w / 1080) * 371) * 0.75f;

        // The six shop items form two columns. Even r goes left and odd r goes right, at ±45% of
        // an item width, and each odd r moves the next pair down. The sprites are shop_02 to
        // shop_07 for r = 0 to 5.
        for (int r = 0; r < 6; r++)
        {

            shop_itemBar[r].GetComponent<RectTransform>().sizeDelta = new Vector3((baner_w / 1080) * 527, (baner_w / 1080) * 371, 0);
            shop_itemBar[r].GetComponent<Image>().sprite = GetSpriteFromAssetBundle(assetBundleShop, "shop_0" + (r + 2), "png");
            float shop_looksize_x = ((baner_w / 1080) * 527);
            float shop_looksize_y = ((baner_w / 1080) * 371);
            if (r % 2 == 0)
            {
                shop_itemBar[r].transform.localPosition = new Vector3(-(shop_looksize_x * .45f), shops_y, 0);
            }
            else
            {
                shop_itemBar[r].transform.localPosition = new Vector3((shop_looksize_x * .45f), shops_y, 0);
                shops_y -= shop_looksize_y;
            }
            shop_itemBar[r].SetActive(true);

        }

        //////設定///////
        setting_bar.GetComponent<RectTransform>().sizeDelta = new Vector3(baner_w, baner_h, 0);
        setting_bar.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuBacks, "setting_01", "png");
        GameObject setting_bar_title = setting_bar.transform.Find("title").gameObject;
        setting_bar_title.GetComponent<RectTransform>().sizeDelta = new Vector3(baner_w * 0.25f, ((baner_w * 0.25f) / 203) * 65, 0);
        setting_bar_title.transform.localPosition = new Vector3(0f, h * 0.7f / 2 - baner_w * 0.2f / 2, 0);
        setting_bar_title.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuBacks, "menu_title_001", "png");
        GameObject setting_switchiphone = setting_bar.transform.Find("Text").gameObject;
        setting_switchiphone.GetComponent<Text>().fontSize = (int)(baner_w * 0.07f);
        setting_switchiphone.GetComponent<RectTransform>().sizeDelta = new Vector3(baner_w * 0.9f, (baner_w * 0.16f), 0);
        setting_switchiphone.transform.localPosition = new Vector3(0, h * 0.7f / 2 - baner_w * 0.2f / 2, 0);
        GameObject close_back = setting_bar.transform.Find("close_b").gameObject;
        // The close button is a square of itemlist_h, so it follows the fitted banner width.
        close_back.GetComponent<RectTransform>().sizeDelta = new Vector3(itemlist_h, itemlist_h, 0);
        close_back.transform.localPosition = new Vector3((baner_w / 2) * 0.77f, ((baner_w / 1080) * 1722 / 2) * 0.629f, 0);
        setting_switchiphone = close_back.transform.Find("Text").gameObject;
        setting_switchiphone.GetComponent<RectTransform>().sizeDelta = new Vector3(itemlist_h, itemlist_h, 0);
        setting_switchiphone.GetComponent<Text>().fontSize = (int)(itemlist_h * .9f);
        setting_alpha.SetActive(false);
        setting_alpha.GetComponent<RectTransform>().sizeDelta = new Vector3(w, h, 0);
        setting_alpha.transform.localPosition = new Vector3(0, 0, 0);

        setting_alpha_sab.SetActive(false);
        setting_alpha_sab.GetComponent<RectTransform>().sizeDelta = new Vector3(w, h, 0);
        setting_alpha_sab.transform.localPosition = new Vector3(0, 0, 0);


        /////キャラ名前変更///
        float setting_chara_posy = (w / 1080) * 1722 / 2 - (w / 1080) * 1722 * 0.2f;
        // The first settings row starts 30% of a 1722-unit design height above centre and moves
        // down one row height. When the panel was fitted to the screen height (baner_hs = 1), it
        // moves down a further 1.2 rows. Row height is baner_w * 0.8 / 911 * 135.
        setting_chara_posy -= (baner_w * 0.8f / 911 * 135) + ((baner_hs * (baner_w * 0.8f / 911 * 135)) + baner_w * 0.8f / 911 * 135 * 0.2f * baner_hs);

        nama_chenge.GetComponent<RectTransform>().sizeDelta = new Vector3(baner_w * 0.8f, (baner_w * 0.8f) / 911 * 135, 0);
        nama_chenge.transform.localPosition = new Vector3(0, setting_chara_posy, 0);
        nama_chenge.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "setting_02", "png");
        setting_switchiphone = nama_chenge.transform.Find("Text").gameObject;
        setting_switchiphone.GetComponent<Text>().fontSize = (int)(baner_w * 0.04f);
        setting_switchiphone.GetComponent<RectTransform>().sizeDelta = new Vector3(baner_w * 0.8f, (baner_w * 0.075f), 0);
        setting_switchiphone.transform.localPosition = new Vector3(0, 0, 0);

        /////アイテム変更
        setting_chara_posy -= (baner_w * 0.8f) / 911 * 135 + ((baner_w * 0.8f) / 911 * 135 * 0.2f);
        // Each later settings row moves down one row height plus a 20% gap. The order down the
        // panel is name, item, playset, info, bgm, base, picture book and tos.
        item_chenge.GetComponent<RectTransform>().sizeDelta = new Vector3(baner_w * 0.8f, (baner_w * 0.8f) / 911 * 135, 0);
        item_chenge.transform.localPosition = new Vector3(0, setting_chara_posy, 0);
        item_chenge.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "setting_02", "png");
        setting_switchiphone = item_chenge.transform.Find("Text").gameObject;
        setting_switchiphone.GetComponent<Text>().fontSize = (int)(baner_w * 0.04f);
        setting_switchiphone.GetComponent<RectTransform>().sizeDelta = new Vector3(baner_w * 0.80f, baner_w * 0.075f, 0);
        setting_switchiphone.transform.localPosition = new Vector3(0, 0, 0);
        /////BGM////
        setting_chara_posy -= (baner_w * 0.8f) / 911 * 135 + ((baner_w * 0.8f) / 911 * 135 * 0.2f);
        playset_chenge.GetComponent<RectTransform>().sizeDelta = new Vector3(baner_w * 0.8f, (baner_w * 0.8f) / 911 * 135, 0);
        playset_chenge.transform.localPosition = new Vector3(0, setting_chara_posy, 0);
        playset_chenge.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "setting_02", "png");
        setting_switchiphone = playset_chenge.transform.Find("Text").gameObject;
        setting_switchiphone.GetComponent<Text>().fontSize = (int)(baner_w * 0.04f);
        setting_switchiphone.GetComponent<RectTransform>().sizeDelta = new Vector3(baner_w * 0.8f, (baner_w * 0.075f), 0);
        setting_switchiphone.transform.localPosition = new Vector3(0, 0, 0);




        ///戻る確認///
        return_set.GetComponent<RectTransform>().sizeDelta = new Vector3(baner_w * 0.75f, h * 0.3f, 0);
        return_set.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuBacks, "popwaku_001", "png");
        setting_switchiphone = return_set.transform.Find("Text").gameObject;
        setting_switchiphone.GetComponent<RectTransform>().sizeDelta = new Vector3(baner_w * 0.65f, h * 0.3f, 0);
        setting_switchiphone.GetComponent<Text>().fontSize = (int)(baner_w * 0.05f);
        setting_switchiphone = return_set.transform.Find("Text2").gameObject;
        setting_switchiphone.GetComponent<RectTransform>().sizeDelta = new Vector3(baner_w * 0.65f, h * 0.3f, 0);
        setting_switchiphone.GetComponent<Text>().fontSize = (int)(baner_w * 0.035f);
        GameObject setting_back_yes = return_set.transform.Find("Button_ok").gameObject;
        // Both buttons get the same size and position: 0.075h high with a 362 by 133 aspect.
        setting_back_yes.GetComponent<RectTransform>().sizeDelta = new Vector3(h * 0.15f / 2 / 133 * 362, h * 0.15f / 2);
        setting_back_yes.transform.localPosition = new Vector3(0, -(h * 0.3f / 2 / 2), 0);
        setting_back_yes = return_set.transform.Find("Button_back").gameObject;
        setting_back_yes.GetComponent<RectTransform>().sizeDelta = new Vector3(h * 0.15f / 2 / 133 * 362, h * 0.15f / 2);
        setting_back_yes.transform.localPosition = new Vector3(0, -(h * 0.3f / 2 / 2), 0);


        //////セットアップ説明/////
        setting_setup.GetComponent<RectTransform>().sizeDelta = new Vector2(baner_w, (baner_w / 1080) * 1722);
        // The setup panel starts hidden. Its texts and switches are laid out from baner_w, oll_h
        // and h.
        setting_setup.SetActive(false);
        setting_setup.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuBacks, "setting_03", "png");
        setting_switchiphone = setting_setup.transform.Find("Text").gameObject;
        setting_switchiphone.GetComponent<Text>().fontSize = (int)(baner_w * 0.05f);
        setting_switchiphone.GetComponent<RectTransform>().sizeDelta = new Vector3(baner_w * 0.6f, baner_w * 0.075f, 0);
        setting_switchiphone.transform.localPosition = new Vector3(0, (baner_w / 1080) * 1722 / 2 * 0.564f, 0);
        setting_switchiphone.SetActive(true);
        setting_switchiphone = setting_setup.transform.Find("setup_text").gameObject;
        setting_switchiphone.GetComponent<Text>().fontSize = (int)(baner_w * 0.04f);
        setting_switchiphone.GetComponent<RectTransform>().sizeDelta = new Vector3(baner_w * 0.8f, baner_w * 0.075f * 3f, 0);
        setting_switchiphone.transform.localPosition = new Vector3(0, (baner_w * 0.6f) / 2 - (baner_w * 0.075f * 0.6f), 0);
        setting_switchiphone = setting_setup.transform.Find("titletext1").gameObject;
        setting_switchiphone.GetComponent<Text>().fontSize = (int)(baner_w * 0.05f);
        setting_switchiphone.GetComponent<RectTransform>().sizeDelta = new Vector3(baner_w * 0.6f, baner_w * 0.075f, 0);
        setting_switchiphone.transform.localPosition = new Vector3(0, (baner_w * 0.6f) / 2 - (baner_w * 0.075f * 0.6f), 0);
        setting_switchiphone = setting_setup.transform.Find("titletext2").gameObject;
        setting_switchiphone.GetComponent<Text>().fontSize = (int)(baner_w * 0.05f);
        setting_switchiphone.GetComponent<RectTransform>().sizeDelta = new Vector3(baner_w * 0.6f, baner_w * 0.075f, 0);
        setting_switchiphone.transform.localPosition = new Vector3(0, (baner_w * 0.6f) / 2 - (baner_w * 0.075f * 0.6f), 0);
        setting_switchiphone = setting_setup.transform.Find("titletext3").gameObject;
        setting_switchiphone.GetComponent<Text>().fontSize = (int)(baner_w * 0.05f);
        setting_switchiphone.GetComponent<RectTransform>().sizeDelta = new Vector3(baner_w * 0.6f, baner_w * 0.075f, 0);
        setting_switchiphone.transform.localPosition = new Vector3(0, (baner_w * 0.6f) / 2 - (baner_w * 0.075f * 0.6f), 0);
        setting_switchiphone = setting_setup.transform.Find("titletext4").gameObject;
        setting_switchiphone.GetComponent<Text>().fontSize = (int)(baner_w * 0.05f);
        setting_switchiphone.GetComponent<RectTransform>().sizeDelta = new Vector3(baner_w * 0.4f, baner_w * 0.075f, 0);
        setting_switchiphone.transform.localPosition = new Vector3(-(oll_h / 2 * 0.5f), (h / 2 * 0.141f), 0);
        setting_switchiphone = setting_setup.transform.Find("titletext5").gameObject;
        setting_switchiphone.GetComponent<Text>().fontSize = (int)(baner_w * 0.05f);
        setting_switchiphone.GetComponent<RectTransform>().sizeDelta = new Vector3(baner_w * 0.4f, baner_w * 0.075f, 0);
        setting_switchiphone.transform.localPosition = new Vector3(-(oll_h / 2 * 0.5f), -((h / 2) * 0.042f), 0);

        GameObject setting_bgm = setting_setup.transform.Find("setting_bgm").gameObject;
        setting_bgm.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_h / 1080) * 485, (oll_h / 1080) * 129);
        setting_bgm.transform.localPosition = new Vector3((oll_h / 2) * 0.29f, (h / 2) * 0.141f, 0);
        playset_chenge.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "setting_02", "png");
        // The BGM switch follows player_bgm. On sets volume 1 and volume_mute 0; off sets volume 0
        // and volume_mute 30. The switch sprite matches.
        if (player_bgm)
        {
            volume_mute = 0;
            AudioSource.volume = 1f;
            setting_bgm.GetComponent<Image>().sprite = menu_on;
        }
        else
        {
            volume_mute = 30;
            AudioSource.volume = 0f;
            setting_bgm.GetComponent<Image>().sprite = menu_off;
        }

        GameObject setting_se = setting_setup.transform.Find("setting_se").gameObject;
        setting_se.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_h / 1080) * 485, (oll_h / 1080) * 129);
        setting_se.transform.localPosition = new Vector3((oll_h / 2) * 0.29f, -((h / 2) * 0.042f), 0);
        // The SE switch only changes its sprite; no volume is set here.
        if (player_se)
        {
            setting_se.GetComponent<Image>().sprite = menu_on;
        }
        else
        {
            setting_se.GetComponent<Image>().sprite = menu_off;
        }


        GameObject setting_yes = setting_setup.transform.Find("setting_ok").gameObject;
        setting_yes.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_h / 1080) * 362, (oll_h / 1080) * 133);
        setting_yes.transform.localPosition = new Vector3(-((baner_w * 0.8f) * 0.25f), -((baner_w * 0.6f) / 2) + (baner_w * 0.6f) * 0.2f, 0);
        setting_yes.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuButton, "bt_001", "png");

        GameObject setting_no = setting_setup.transform.Find("setting_close").gameObject;
        setting_no.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "setting_02", "png");
        setting_no.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_h / 1080) * 362, (oll_h / 1080) * 133);
        setting_no.transform.localPosition = new Vector3(0, -((baner_w * 0.6f) / 2) + (baner_w * 0.6f) * 0.2f, 0);
        // setting_close starts hidden, and its label text is set here.
        setting_no.SetActive(false);
        setting_switchiphone = setting_no.transform.Find("Text").gameObject;
        setting_switchiphone.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_h / 1080) * 362, (oll_h / 1080) * 133);
        setting_switchiphone.GetComponent<Text>().fontSize = (int)(oll_h * 0.0375f);
        setting_switchiphone.GetComponent<Text>().text = "パスワードを変更";
        GameObject setting_cansel = setting_setup.transform.Find("setting_cancel").gameObject;
        setting_cansel.GetComponent<RectTransform>().sizeDelta = new Vector3(back_x, back_y, 0);
        setting_cansel.transform.localPosition = new Vector3((baner_w / 2) * .77f, ((baner_w / 1080) * 1722 / 2) * 0.629f, 0);

        /////PW入力InputField
        InputField.GetComponent<RectTransform>().sizeDelta = new Vector2((baner_w * 0.6f), (baner_w * 0.1f));
        // All three input fields start hidden. Their text sizes come from baner_w or w.
        setting_switchiphone = InputField.transform.Find("Text").gameObject;
        setting_switchiphone.GetComponent<Text>().fontSize = (int)(baner_w * 0.05f);
        InputField.SetActive(false);

        InputField_add.SetActive(false);
        InputField_add.GetComponent<RectTransform>().sizeDelta = new Vector2((baner_w * 0.7f), (baner_w * 0.1f));
        setting_switchiphone = InputField_add.transform.Find("Text").gameObject;
        setting_switchiphone.GetComponent<Text>().fontSize = (int)(w * 0.04f);

        InputField_pass.SetActive(false);
        InputField_pass.GetComponent<RectTransform>().sizeDelta = new Vector2((baner_w * 0.6f), (baner_w * 0.1f));
        setting_switchiphone = InputField_pass.transform.Find("Text").gameObject;
        setting_switchiphone.GetComponent<Text>().fontSize = (int)(w * 0.04f);
        ////////アイテム所持///////
        float itemsetup_h = (oll_w * 0.25f);
        // Item icons are laid out in rows of three inside set_mask. x starts at -0.3 oll_w and
        // steps by 0.29 oll_w, the icon width plus 4% of oll_w. When x passes 0.445 oll_w it
        // resets, and y drops one icon height plus 8% of w. For oll_w = 1000 the columns are at
        // -300, -10 and 280.
        float itemsetup_w = -((oll_w * 0.425f) - (itemsetup_h / 2));
        // itemsetups holds eight sprites for indices 0 to 7; the loop below reads it only for
        // those indices.
        Sprite[] itemsetups = new Sprite[] { itemlist_image1, itemlist_image2, itemlist_image3, itemlist_image4, itemlist_image5, itemlist_image_gatya, itemlist_image_gatyahozyo, itemlist_image_humber };
        itemlist_set.transform.localPosition = new Vector3(0, (oll_w * 0.1f), 0);
        itemlist_set.GetComponent<RectTransform>().sizeDelta = new Vector2(oll_w * 0.8f, (oll_w * 0.325f));
        itemlist_set.SetActive(false);
        set_mask.transform.localPosition = new Vector3(0, -(oll_w * 0.135f), 0);
        set_mask.GetComponent<RectTransform>().sizeDelta = new Vector2(oll_w * 0.8f, (oll_w * 0.6f));
        // itemsetup_hy is the height of three rows. The mask is resized to it and moved down so
        // its top edge stays at y = oll_w * 0.1625.
        float itemsetup_hy = ((itemsetup_h + ((oll_w * 0.8f) * 0.1f)) * 3);
        set_mask.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w * 0.8f), itemsetup_hy);
        set_mask.transform.localPosition = new Vector3(0, -((itemsetup_hy / 2) - (oll_w * 0.325f / 2)), 0);
        // itemsetup_hx starts half a row below the mask's top edge, at the centre of the first
        // row.
        float itemsetup_hx = (itemsetup_hy / 2) - (itemsetup_h / 2);
        float itemsetup = (oll_w * 0.25f);
        float itemsetupy = ((itemsetup / 871) * 554);
        // Fifteen icons are instantiated. Each gets three digit glyphs, placed right to left from
        // num_1 in steps of one glyph width.
        for (int i = 0; i < 15; i++)
        {
            item_setIcon[i] = Instantiate(item_icon);
            item_setIcon[i].transform.SetParent(set_mask.transform, false);
            item_setIcon[i].GetComponent<RectTransform>().sizeDelta = new Vector2(itemsetup, itemsetupy);
            item_setIcon[i].transform.localPosition = new Vector3(itemsetup_w, itemsetup_hx, 0);
            item_setIcon[i].SetActive(true);
            GameObject item_setIcon_ = item_setIcon[i].transform.Find("num_1").gameObject;
            item_setIcon_.GetComponent<RectTransform>().sizeDelta = new Vector2(itemsetup_h * 0.15f, (itemsetup_h * 0.15f) / 37 * 47);
            item_setIcon_.transform.localPosition = new Vector3((itemsetup_h * 0.15f * 2), -(itemsetupy * 0.15f), 0);
            Vector3 setPositionx = new Vector3((itemsetup_h * 0.15f), 0, 0);
            GameObject item_setIcon_1 = item_setIcon[i].transform.Find("num_2").gameObject;
            item_setIcon_1.GetComponent<RectTransform>().sizeDelta = new Vector2(itemsetup_h * 0.15f, (itemsetup_h * 0.15f) / 37 * 47);
            item_setIcon_1.transform.localPosition = item_setIcon_.transform.localPosition - setPositionx;
            GameObject item_setIcon_3 = item_setIcon[i].transform.Find("num_3").gameObject;
            item_setIcon_3.GetComponent<RectTransform>().sizeDelta = new Vector2(itemsetup_h * 0.15f, (itemsetup_h * 0.15f) / 37 * 47);
            item_setIcon_3.transform.localPosition = item_setIcon_1.transform.localPosition - setPositionx;
            itemsetup_w += (itemsetup + (((oll_w) * 0.8f) * 0.5f) * 0.1f);///*キャラ設置感覚
            if (itemsetup_w > ((oll_w) * 0.8f) * 0.4f + (itemsetup / 2))
            {
                itemsetup_w = -(oll_w * 0.425f - (itemsetup_h / 2));
                itemsetup_hx -= itemsetupy + ((w * 0.8f) * 0.1f);///*キャラ設置感覚
            }
            // Indices 0 to 7 take the matching sprite from itemsetups. Indices 8 to 14 are
            // deactivated, but they still take grid positions and still pass through
            // chara_no_setup.
            if (i >= 0 && i <= 4)
            {

                item_setIcon[i].GetComponent<Image>().sprite = itemsetups[i];
            }
            else if (i == 5)
            {
                item_setIcon[i].GetComponent<Image>().sprite = itemsetups[i];
            }
            else if (i == 6)
            {

                item_setIcon[i].GetComponent<Image>().sprite = itemsetups[i];
            }
            else if (i == 7)
            {
                item_setIcon[i].GetComponent<Image>().sprite = itemsetups[i];
            }
            else
            {
                item_setIcon[i].SetActive(false);
            }
            chara_no_setup(item_setIcon[i], 1, 2);
        }

        ////////情報///////
        setting_chara_posy -= ((baner_w * 0.8f) / 911 * 135) + ((baner_w * 0.8f) / 911 * 135 * 0.2f);


        // info_chenge is placed as the next settings row, after the three rows above.
        info_chenge.GetComponent<RectTransform>().sizeDelta = new Vector3(baner_w * 0.8f, (baner_w * 0.8f) / 911 * 135, 0);
        info_chenge.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "setting_02", "png");
        info_chenge.transform.localPosition = new Vector3(0, setting_chara_posy, 0);
        setting_switchiphone = info_chenge.transform.Find("Text").gameObject;
        setting_switchiphone.GetComponent<Text>().fontSize = (int)(baner_w * 0.04f);
        setting_switchiphone.GetComponent<RectTransform>().sizeDelta = new Vector3(baner_w * 0.8f, baner_w * 0.075f, 0);
        setting_switchiphone.transform.localPosition = new Vector3(0, 0, 0);

        GameObject info_messages_on = info_set.transform.Find("on").gameObject;
        info_messages_on.GetComponent<RectTransform>().sizeDelta = new Vector3((oll_h / 1080) * 362, (oll_h / 1080) * 133, 0);
        info_messages_on.transform.localPosition = new Vector3(-((oll_w / 1080) * 431 * .55f), ((baner_w)) * 0.15f / 2, 0);
        info_messages_on.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuButton, "bt_006", "png");
        setting_switchiphone = info_messages_on.transform.Find("Text").gameObject;
        setting_switchiphone.GetComponent<RectTransform>().sizeDelta = new Vector3((baner_w * 0.3f), w * 0.15f, 0);
        setting_switchiphone.GetComponent<Text>().fontSize = (int)((baner_w * 0.08f));
        // The button that does not match info_switch is drawn with a grey normal colour.
        // ColorBlock is a struct, so it is copied, changed and assigned back for the change to
        // take effect.
        if (!info_switch)
        {

            ColorBlock info_messages_on_sisec = info_messages_on.GetComponent<Button>().colors;
            info_messages_on_sisec.normalColor = new Color(0.7294118f, 0.7294118f, 0.7294118f);
            info_messages_on.GetComponent<Button>().colors = info_messages_on_sisec;
        }
        GameObject info_messages_off = info_set.transform.Find("off").gameObject;
        info_messages_off.GetComponent<RectTransform>().sizeDelta = new Vector3((oll_h / 1080) * 362, (oll_h / 1080) * 133, 0);
        info_messages_off.transform.localPosition = new Vector3((oll_w / 1080) * 431 * .55f, ((baner_w)) * 0.15f / 2, 0);
        info_messages_off.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuButton, "bt_007", "png");
        setting_switchiphone = info_messages_off.transform.Find("Text").gameObject;
        setting_switchiphone.GetComponent<RectTransform>().sizeDelta = new Vector3((baner_w * 0.3f), baner_w * 0.15f, 0);
        setting_switchiphone.GetComponent<Text>().fontSize = (int)((baner_w * 0.08f));
        if (info_switch)
        {
            ColorBlock info_messages_off_sisec = info_messages_off.GetComponent<Button>().colors;
            info_messages_off_sisec.normalColor = new Color(0.7294118f, 0.7294118f, 0.7294118f);
            info_messages_off.GetComponent<Button>().colors = info_messages_off_sisec;
        }
        // The info panel is hidden after both of its buttons are styled.
        info_set.SetActive(false);

        setting_chara_posy -= ((baner_w * 0.8f) / 911 * 135) + ((baner_w * 0.8f) / 911 * 135 * 0.2f);
        bgm_chenge.GetComponent<RectTransform>().sizeDelta = new Vector3(baner_w * 0.8f, (baner_w * 0.8f) / 911 * 135, 0);
        bgm_chenge.transform.localPosition = new Vector3(0, setting_chara_posy, 0);
        bgm_chenge.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "setting_02", "png");
        setting_switchiphone = bgm_chenge.transform.Find("Text").gameObject;
        setting_switchiphone.GetComponent<Text>().fontSize = (int)(baner_w * 0.04f);
        setting_switchiphone.GetComponent<RectTransform>().sizeDelta = new Vector3(baner_w * 0.8f, baner_w * 0.075f, 0);
        setting_switchiphone.transform.localPosition = new Vector3(0, 0, 0);
        setting_chara_posy -= ((baner_w * 0.8f) / 911 * 135) + ((baner_w * 0.8f) / 911 * 135 * 0.2f);
        base_check.GetComponent<RectTransform>().sizeDelta = new Vector3(baner_w * 0.8f, (baner_w * 0.8f) / 911 * 135, 0);
        base_check.transform.localPosition = new Vector3(0, setting_chara_posy, 0);
        base_check.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "setting_02", "png");
        setting_switchiphone = base_check.transform.Find("Text").gameObject;
        setting_switchiphone.GetComponent<Text>().fontSize = (int)(baner_w * 0.04f);
        setting_switchiphone.GetComponent<RectTransform>().sizeDelta = new Vector3(baner_w * 0.8f, baner_w * 0.075f, 0);
        setting_switchiphone.transform.localPosition = new Vector3(0, 0, 0);
        ////図鑑の更新


        setting_chara_posy -= ((baner_w * 0.8f) / 911 * 135) + ((baner_w * 0.8f) / 911 * 135 * 0.2f);
        picture_book.GetComponent<RectTransform>().sizeDelta = new Vector3(baner_w * 0.8f, (baner_w * 0.8f) / 911 * 135, 0);
        picture_book.transform.localPosition = new Vector3(0, setting_chara_posy, 0);
        picture_book.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "setting_02", "png");
        setting_switchiphone = picture_book.transform.Find("Text").gameObject;
        setting_switchiphone.GetComponent<Text>().fontSize = (int)(baner_w * 0.04f);
        setting_switchiphone.GetComponent<RectTransform>().sizeDelta = new Vector3(baner_w * 0.8f, baner_w * 0.075f, 0);
        setting_switchiphone.transform.localPosition = new Vector3(0, 0, 0);
        setting_chara_posy -= ((baner_w * 0.8f) / 911 * 135) + ((baner_w * 0.8f) / 911 * 135 * 0.2f);
        tos_check.GetComponent<RectTransform>().sizeDelta = new Vector3(baner_w * 0.8f, (baner_w * 0.8f) / 911 * 135, 0);
        tos_check.transform.localPosition = new Vector3(0, setting_chara_posy, 0);
        tos_check.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "setting_02", "png");
        setting_switchiphone = tos_check.transform.Find("Text").gameObject;
        setting_switchiphone.GetComponent<Text>().fontSize = (int)(baner_w * 0.04f);
        setting_switchiphone.GetComponent<RectTransform>().sizeDelta = new Vector3(baner_w * 0.8f, baner_w * 0.075f, 0);
        setting_switchiphone.transform.localPosition = new Vector3(0, 0, 0);

        ////////設定////////
        float ststs = (w / 1080) * 183;

        setting_button.GetComponent<RectTransform>().sizeDelta = new Vector2(ststs, ststs);
        // The settings button is pinned to the top-right corner and the life button to the
        // top-left, each with a small margin. Their BoxColliders match the square size, so taps
        // register across the whole icon.
        setting_button.transform.localPosition = new Vector3(w * 0.5f - ststs / 2 - w * 0.01f, h * 0.5f - ststs / 2 - w * 0.01f, 0);
        setting_button.GetComponent<BoxCollider>().size = new Vector3(ststs, ststs, w * 0.1f);
        life_button.GetComponent<RectTransform>().sizeDelta = new Vector2(ststs, ststs);
        life_button.GetComponent<BoxCollider>().size = new Vector3(ststs, ststs, w * 0.1f);
        life_button.transform.localPosition = new Vector3(-w * 0.5f + ststs / 2 + w * 0.025f, h * 0.5f - ststs / 2 - w * 0.01f, 0);

        ///ログイン
        login_bar.GetComponent<RectTransform>().sizeDelta = new Vector2(((w / 1080) * 740), ((w / 1080) * 480));
        login_bar.transform.localPosition = new Vector3(0, 0, 0);
        // The login board starts at zero scale. login_hako and clear_hako start hidden just above
        // the top edge of the screen.
        login_bar.transform.localScale = new Vector3(0, 0, 1);
        login_bar.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "day_b_001", "png");
        login_hako.GetComponent<RectTransform>().sizeDelta = new Vector2(((w / 1080) * 277), ((w / 1080) * 304));
        login_hako.transform.localPosition = new Vector3(0, ((h * 0.5f)) + ((w / 1080) * 304 / 2), 0);
        login_hako.SetActive(false);
        login_hako.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "day_b_002", "png");
        clear_hako.GetComponent<RectTransform>().sizeDelta = new Vector2(((w / 1080) * 277), ((w / 1080) * 304));
        clear_hako.transform.localPosition = new Vector3(0, ((h * 0.5f)) + ((w / 1080) * 304 / 2), 0);
        clear_hako.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "day_b_002", "png");
        clear_hako.SetActive(false);
        login_get.GetComponent<RectTransform>().sizeDelta = new Vector2(((w / 1080) * 454), ((w / 1080) * 192));
        login_get.transform.localPosition = new Vector3(0, -((w / 1080) * 480 / 2), 0);
        login_get.SetActive(false);
        login_get.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "day_b_005", "png");
        login_nextItem.transform.localPosition = new Vector3(0, 0, -1);
        login_nextItem.transform.localScale = new Vector3(0, 0, 1);
        GameObject text_com_1 = login_nextItem.transform.Find("Text").gameObject;
        text_com_1.GetComponent<RectTransform>().sizeDelta = new Vector3(w * 0.3f, w * 0.3f, 0);
        text_com_1.transform.localPosition = new Vector3(w * 0.3f, 0, 0);
        text_com_1.GetComponent<Text>().fontSize = (int)((w * 0.3f) / 5);
        clear_get.transform.localPosition = new Vector3(0, -(h * 0.15f), -1);
        clear_get.transform.localScale = new Vector3(0, 0, 1);
        text_com_1 = clear_get.transform.Find("Text").gameObject;
        text_com_1.GetComponent<RectTransform>().sizeDelta = new Vector3(w * 0.3f, w * 0.3f, 0);
        text_com_1.transform.localPosition = new Vector3(w * 0.3f, 0, 0);
        text_com_1.GetComponent<Text>().fontSize = (int)((w * 0.3f) / 5);
        login_getGia.transform.localPosition = new Vector3(w * 0.3f, 0, 0);
        login_getGia.SetActive(false);
        // Login and clear reward digits use 7.5% of w per glyph, with the same right-to-left
        // layout as the coin counter.
        number_ww = (w * 0.075f) / 227 * 312;
        num_1 = login_getGia.transform.Find("num_1").gameObject;
        num_1.GetComponent<RectTransform>().sizeDelta = new Vector3((w * 0.075f), number_ww, 0);
        num_1.transform.localPosition = new Vector3(0f, 0, 0);

        num_2 = login_getGia.transform.Find("num_2").gameObject;
        num_2.GetComponent<RectTransform>().sizeDelta = new Vector3((w * 0.075f), number_ww, 0);
        num_2.transform.localPosition = new Vector3(-(w * 0.075f) * 1, 0, 0);

        num_3 = login_getGia.transform.Find("num_3").gameObject;
        num_3.GetComponent<RectTransform>().sizeDelta = new Vector3((w * 0.075f), number_ww, 0);
        num_3.transform.localPosition = new Vector3(-(w * 0.075f) * 2, 0, 0);

        num_4 = login_getGia.transform.Find("num_4").gameObject;
        num_4.GetComponent<RectTransform>().sizeDelta = new Vector3((w * 0.075f), number_ww, 0);
        num_4.transform.localPosition = new Vector3(-(w * 0.075f) * 3, 0, 0);

        num_5 = login_getGia.transform.Find("num_5").gameObject;
        num_5.GetComponent<RectTransform>().sizeDelta = new Vector3((w * 0.075f), number_ww, 0);
        num_5.transform.localPosition = new Vector3(-(w * 0.075f) * 4, 0, 0);

        num_6 = login_getGia.transform.Find("num_6").gameObject;
        num_6.GetComponent<RectTransform>().sizeDelta = new Vector3((w * 0.075f), number_ww, 0);
        num_6.transform.localPosition = new Vector3(-(w * 0.075f) * 5, 0, 0);

        // clear_getGia is offset right by 1.5 digit widths and down by 0.09w.
        clear_getGia.transform.localPosition = new Vector3((w * 0.075f) + (w * 0.075f) / 2, -(w*0.3f*0.3f), 0);
        clear_getGia.SetActive(false);
        number_ww = (w * 0.075f) / 227 * 312;
        num_1 = clear_getGia.transform.Find("num_1").gameObject;
        num_1.GetComponent<RectTransform>().sizeDelta = new Vector3((w * 0.075f), number_ww, 0);
        num_1.transform.localPosition = new Vector3(0f, 0, 0);

        num_2 = clear_getGia.transform.Find("num_2").gameObject;
        num_2.GetComponent<RectTransform>().sizeDelta = new Vector3((w * 0.075f), number_ww, 0);
        num_2.transform.localPosition = new Vector3(-(w * 0.075f) * 1, 0, 0);

        num_3 = clear_getGia.transform.Find("num_3").gameObject;
        num_3.GetComponent<RectTransform>().sizeDelta = new Vector3((w * 0.075f), number_ww, 0);
        num_3.transform.localPosition = new Vector3(-(w * 0.075f) * 2, 0, 0);

        num_4 = clear_getGia.transform.Find("num_4").gameObject;
        num_4.GetComponent<RectTransform>().sizeDelta = new Vector3((w * 0.075f), number_ww, 0);
        num_4.transform.localPosition = new Vector3(-(w * 0.075f) * 3, 0, 0);

        num_5 = clear_getGia.transform.Find("num_5").gameObject;
        num_5.GetComponent<RectTransform>().sizeDelta = new Vector3((w * 0.075f), number_ww, 0);
        num_5.transform.localPosition = new Vector3(-(w * 0.075f) * 4, 0, 0);

        num_6 = clear_getGia.transform.Find("num_6").gameObject;
        num_6.GetComponent<RectTransform>().sizeDelta = new Vector3((w * 0.075f), number_ww, 0);
        num_6.transform.localPosition = new Vector3(-(w * 0.075f) * 5, 0, 0);


        login_board.GetComponent<RectTransform>().sizeDelta = new Vector2((w * 0.9f), (h * 0.6f));
        login_board.GetComponent<Text>().fontSize = (int)(w * 0.04f);

        menber_select.SetActive(false);
        menber_select.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w * 0.9f), (h * 0.5f));
        menber_select.transform.localPosition = new Vector3(0, -((h * 0.5f) / 2), 0);
        menber_select.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuBacks, "popwaku_001", "png");
        list_oll.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w * 0.9f), (h * 0.5f));
        list_oll.transform.localPosition = new Vector3(0, -((h / 2) * 0.07f), 0);
        ml_select1.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w * 0.9f), (h * 0.5f));
        ml_select2.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w * 0.9f), (h * 0.5f));
        // The second character page starts hidden to the right of the first, by half its width
        // plus half the screen width.
        ml_select2.transform.localPosition = new Vector3(((oll_w * 0.9f) / 2) + (w * 0.5f), 0, 0);
        ml_select2.SetActive(false);
        GameObject titlechara = menber_select.transform.Find("title").gameObject;
        titlechara.GetComponent<RectTransform>().sizeDelta = new Vector2((w * 0.5f), ((w * 0.5f) / 528) * 178);
        titlechara.transform.localPosition = new Vector3(0, (h * 0.5f * 0.5f) + ((w * 0.5f) / 528) * 178 / 2, 0);
        titlechara.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "chara_rogo_01", "png");

        chara_elaborated.SetActive(false);
        chara_elaborated.GetComponent<RectTransform>().sizeDelta = new Vector2(((w / 1080) * 1041), ((w / 1080) * 1070));
        chara_elaborated.transform.localPosition = new Vector3(0, -(h * 0.1f), 0);
        GameObject elaborateds_setmenu = chara_elaborated.transform.Find("menu_set").gameObject;
        elaborateds_setmenu.GetComponent<RectTransform>().sizeDelta = new Vector2(((w / 1080) * 909), ((w / 1080) * 853));
        elaborateds_setmenu.transform.localPosition = new Vector3(0, (w / 1080) * 1070 * 0.035f, 0);
        GameObject elaborateds_setmenu_frame = chara_elaborated.transform.Find("menu_bar").gameObject;
        elaborateds_setmenu_frame.GetComponent<RectTransform>().sizeDelta = new Vector2(((w / 1080) * 914), ((w / 1080) * 698));
        elaborateds_setmenu_frame.transform.localPosition = new Vector3(0, -(((w / 1080) * 1070) * 0.1f / 2), 0);
        menber_back.SetActive(false);
        menber_back.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w / 1080) * 177, (oll_w / 1080) * 177);
        menber_back.transform.localPosition = new Vector3((oll_w * 0.5f) * 0.821f, (h * 0.5f) * 0.47f, 0);
        menber_back.GetComponent<Image>().sprite = back_grs;

        /////スキルゲージ////

        skill_gage = chara_elaborated.transform.Find("skill_gage").gameObject;
        // skill_gage and the empirical display below are sized through localScale, so their
        // children use those scales as units. The factor w * 1080 / 909 is not the same as the (w
        // / 1080) * 909 form used elsewhere.
        skill_gage.transform.localScale = new Vector3((w * 1080 / 909) * .349f, (w * 1080 / 909) * .349f, 1);
        skill_gage.transform.localPosition = new Vector3((w * 1080 / 909) / 2 * 0.34f, (w * 1080 / 909) / 2 * 0.025f, 0);
        // skill_gage_num reduces to 0.49 * chara_requirement / database_charaRN. For example, 10
        // out of 20 gives 0.245.
        skill_gage_num = chara_requirement * 0.49f / (database_charaRN * 0.49f) * 0.49f;
        skill_max.transform.localPosition = new Vector3((w * 1080 / 909) / 2 * .525f, -((w * 1080 / 909) / 2) * .17f, 0);
        skill_max.transform.localScale = new Vector3((w * .125f), (w * .125f / 198 * 95), 1);

        elaborated_charaName.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.8f, h * 0.05f);
        elaborated_charaName.transform.localPosition = new Vector3(-((w * 0.8f) * 0.025f), ((w / 1080) * 1024) / 2 - ((w / 1080) * 1024) * 0.1625f, 0);
        GameObject elaborated_name = elaborated_charaName.transform.Find("Text").gameObject;
        elaborated_name.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.8f, h * 0.05f);
        elaborated_name.GetComponent<Text>().fontSize = (int)(h * 0.02f);

        float numw = w * 0.8f * 0.5f;
        elaborated_data.GetComponent<RectTransform>().sizeDelta = new Vector2(numw, numw * 0.1f * 3);
        elaborated_data.transform.localPosition = new Vector3(-(((w / 1080) * 980) / 2 * 0.325f), ((w / 1080) * 1024) / 2 - ((w / 1080) * 1024) * 0.395f, 0);
        GameObject elaborated_setText = elaborated_data.transform.Find("Text").gameObject;
        elaborated_setText.GetComponent<RectTransform>().sizeDelta = new Vector2(numw, numw * 0.1f * 3);
        elaborated_setText.GetComponent<Text>().fontSize = (int)(numw * 0.075f);

        float skillw = w * 0.8f * 0.3f;

        skill_title.SetActive(false);

        elaborated_unique.GetComponent<RectTransform>().sizeDelta = new Vector2((w / 1080) * 980 / 2, h * 0.05f);
        elaborated_unique.transform.localPosition = new Vector3(-(((w / 1080) * 980 / 2) * 0.1f), -(((w / 1080) * 1024) * 0.295f), 0);
        GameObject elaborated_uniqueText = elaborated_unique.transform.Find("Text").gameObject;
        elaborated_uniqueText.GetComponent<RectTransform>().sizeDelta = new Vector2((w / 1080) * 980 * 0.7f, h * 0.05f);
        elaborated_uniqueText.GetComponent<Text>().fontSize = (int)(numw * 0.1f);
        unique_title.SetActive(false);
        elaborated_requirement.transform.localPosition = new Vector3(-(((w / 1080) * 980 / 2) * 0.18f), -(((w / 1080) * 1070 * 0.5f) * 0.25f), 0);
        elaborated_requirement.GetComponent<RectTransform>().sizeDelta = new Vector2(numw, h * 0.05f);
        GameObject elaborated_requirementText = elaborated_requirement.transform.Find("Text").gameObject;
        elaborated_requirementText.GetComponent<RectTransform>().sizeDelta = new Vector2(numw, h * 0.05f);
        elaborated_requirementText.GetComponent<Text>().fontSize = (int)(numw * 0.075f);
        requirement_title.SetActive(false);
        attribute_title.GetComponent<RectTransform>().sizeDelta = new Vector2((skillw), (h * 0.05f));
        attribute_title.transform.localPosition = new Vector3(((w / 1080) * 980 / 2) - ((w / 1080) * 980 * 0.018f) - (w * 0.078f), (((w / 1080) * 1024 / 2 * 0.775f)), 0);
        attribute_title.SetActive(false);
        GameObject attribute_titleimage = attribute_title.transform.Find("Image").gameObject;
        attribute_titleimage.GetComponent<RectTransform>().sizeDelta = new Vector2((w * 0.08f), (w * 0.08f));

        Attachment.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.8f, h * 0.05f);
        Attachment.transform.localPosition = new Vector3(((w / 1080) * 980 / 2) * 0.36f, -(((w / 1080) * 1024) * 0.2f), 0);

        GameObject numero = Attachment.transform.Find("Image").gameObject;
        numero.GetComponent<RectTransform>().sizeDelta = new Vector3((num_ww * 0.6f / 94) * 78, num_ww * 0.6f, 0);

        mini_chara.GetComponent<RectTransform>().sizeDelta = new Vector2((w / 1080) * 980 * 0.2f, (w / 1080) * 980 * 0.2f);
        mini_chara.transform.localPosition = new Vector3(((w / 1080) * 980 / 2) * 0.7f, -(((w / 1080) * 1024) * 0.2f), 0);

        skill.GetComponent<RectTransform>().sizeDelta = new Vector2((w * 0.8f), (h * 0.05f));
        skill.transform.localPosition = new Vector3(((w / 1080) * 909 / 2) - (((w / 1080) * 909 / 3) / 2), ((w / 1080) * 909) * 0.31f, 0);

        // Sizes the three skill digits, num_3 down to num_1; their positions are not changed here.
        for (int j = 2; j > -1; j--)
        {

            int j10 = j + 1;
            GameObject skillvalue_num = skill.transform.Find("num_" + j10).gameObject;
            skillvalue_num.GetComponent<RectTransform>().sizeDelta = new Vector2((w * 0.05f), (w * 0.05f) / 277 * 312);

        }
        /////エンピリカルバリュー表示////

        GameObject emp = chara_elaborated.transform.Find("empirical").gameObject;
        emp.transform.localScale = new Vector3((((w / 1080) * 909) / 3), (((w / 1080) * 909) / 3), 1);
        emp.transform.localPosition = new Vector3(((w / 1080) * 909) / 2 - (((w / 1080) * 909) / 3) / 2, ((w / 1080) * 909) / 3, 0);
        GameObject egppsp_icon = chara_elaborated.transform.Find("elaborated_icon").gameObject;
        egppsp_icon.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.095f, w * 0.095f);

        egppsp_icon.transform.localPosition = new Vector3((w * 1080 / 909) / 2 * 0.32f, (w * 1080 / 909) / 2 * 0.01f, 0);
        egppsp_icon.SetActive(true);

        GameObject kama_del = chara_elaborated.transform.Find("del_panel_icon").gameObject;
        kama_del.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.075f, w * 0.075f);
        kama_del.transform.localPosition = new Vector3(-(w * 0.325f), -(((w / 1080) * 1070) * 0.5f * 0.25f), 0);
        GameObject select_1 = chara_elaborated.transform.Find("select_1").gameObject;
        select_1.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.4f, (w / 1080) * 1024 * 0.15f);
        select_1.transform.localPosition = new Vector3(-(w * 0.2f), -(((w / 1080) * 1024) * 0.5f), 0);
        select_1.GetComponent<BoxCollider>().size = new Vector3(w * 0.4f, h * 0.1f, w * 0.4f / 2);
        GameObject sele_background = select_1.transform.Find("Image").gameObject;
        sele_background.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.4f, (w / 1080) * 1024 * 0.15f);
        select_1 = chara_elaborated.transform.Find("select_2").gameObject;
        select_1.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.4f, (w / 1080) * 1024 * 0.15f);
        select_1.transform.localPosition = new Vector3(w * 0.2f, -(((w / 1080) * 1024) * 0.5f), 0);
        select_1.GetComponent<BoxCollider>().size = new Vector3(w * 0.4f, h * 0.1f, w * 0.4f / 2);
        sele_background = select_1.transform.Find("Image").gameObject;
        sele_background.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.4f, (w / 1080) * 1024 * 0.15f);
        scout_elaboratedBack.SetActive(false);
        scout_elaboratedBack.GetComponent<RectTransform>().sizeDelta = new Vector2(w*0.8f, h * 0.1f);
        scout_elaboratedBack.GetComponent<BoxCollider>().size = new Vector3(w * 0.8f, h * 0.05f, w * 0.4f / 2);
        scout_elaboratedBack.transform.localPosition = new Vector3(0, -(h*0.25f), 0);

        sele_background= scout_elaboratedBack.transform.Find("Text").gameObject;
        sele_background.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.8f, h * 0.1f);
        sele_background.GetComponent<Text>().fontSize = (int)(w*0.05f);
        // The text's size is set twice, and the second assignment, 0.4w by 0.1h, is the one that
        // remains.
        sele_background.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.4f, h * 0.1f);

        base_back = base_setting.transform.Find("base_back").gameObject;
        base_back.GetComponent<RectTransform>().sizeDelta = new Vector2(baner_w, baner_h);
        base_back.transform.localPosition = new Vector3(0, 0, 0);
        base_back.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuBacks, "setting_03", "png");


        base_title = base_setting.transform.Find("base_title").gameObject;
        base_title.GetComponent<RectTransform>().sizeDelta = new Vector2(baner_w, baner_h * 0.2f);
        base_title.transform.localPosition = new Vector3(0, (baner_h / 2) * 0.565f, 0);
        setting_switchiphone = base_title.transform.Find("Text").gameObject;
        setting_switchiphone.GetComponent<RectTransform>().sizeDelta = new Vector2(baner_w * 0.75f, baner_h * 0.117f);
        setting_switchiphone.transform.localPosition = new Vector3(0, 0, 0);
        setting_switchiphone.GetComponent<Text>().fontSize = (int)((baner_w * 0.75f) / 20);

        GameObject base_gets = base_title.transform.Find("base_getback").gameObject;
        base_gets.GetComponent<RectTransform>().sizeDelta = new Vector2(back_x, back_x);
        base_gets.transform.localPosition = new Vector3((baner_w / 2) * 0.77f, (baner_h / 2) * 0.06f, 0);

        base_set = base_setting.transform.Find("base_set").gameObject;
        base_set.GetComponent<RectTransform>().sizeDelta = new Vector2(baner_w, baner_h * 0.7f);
        base_set.transform.localPosition = new Vector3(0, -(baner_h / 2) * 0.2f, 0);

        base_alpha = base_setting.transform.Find("base_alpha").gameObject;
        base_alpha.GetComponent<RectTransform>().sizeDelta = new Vector2(baner_w, baner_h * 0.8f);
        // base_alpha covers 80% of the banner height and starts hidden.
        base_alpha.transform.localPosition = new Vector3(0, -((baner_h / 2) * 0.1265f), 0);
        base_alpha.SetActive(false);

        base_scroll = base_set.transform.Find("base_scroll").gameObject;
        base_scroll.transform.localPosition = new Vector3(0,(baner_h/2) * 0.15f, 0);
        // base_scroll_max is 87.5% of the banner height.
        base_scroll_max = (baner_h / 2) * 1.75f;

        // Sixteen bars run down from 0.196h. Each one steps down by its height plus 20%.
        float bat_posy = h / 2 * .392f;
        for (int r = 1; r < 17; r++)
        {

            GameObject bar_button = base_scroll.transform.Find("bar_" + r).gameObject;
            bar_button.GetComponent<RectTransform>().sizeDelta = new Vector2(baner_w * 0.875f, baner_h * 0.078f);
            bar_button.transform.localPosition = new Vector3(0, bat_posy, 0);
            bar_button.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "setting_02", "png");
            GameObject bat_text = bar_button.transform.Find("Text").gameObject;
            bat_text.GetComponent<RectTransform>().sizeDelta = new Vector2(baner_w * 0.75f, (baner_h * 0.078f));
            bat_text.GetComponent<Text>().fontSize = (int)((baner_w * 0.75f) * 0.05f);
            bat_posy -= baner_h * 0.078f + ((baner_h * 0.078f) * 0.2f);
        }

        base_main = base_setting.transform.Find("base_main").gameObject;
        base_main.GetComponent<RectTransform>().sizeDelta = new Vector2(baner_w , baner_h);


        base_main.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuBacks, "setting_03", "png");

        base_main_text = base_main.transform.Find("Text").gameObject.GetComponent<Text>();
        base_main_text.GetComponent<RectTransform>().sizeDelta = new Vector2((baner_w) * 0.843f, (baner_h * 0.629f));
        base_main_text.transform.localPosition = new Vector3(0, -(baner_h * 0.100f), 0);
        base_main_text.fontSize = (int)((baner_w) * 0.843f * 0.041f);

        ////キャラ選択リスト
        float chara_icon_size = oll_w * 0.9f * 0.15f;
        float chara_icon_space = oll_w * 0.9f * 0.05f;
        float chara_icon_left = -(oll_w * 0.325f);
        // chara_icon_num numbers the icons from 1 and is also the index into chara_IconObj and the
        // database tables.
        int chara_icon_num = 1;
        int chara_icon_total = 36;
        // list_page_count is 36 / 12 = 3 and sets how many member page buttons are made at the end
        // of Start. The loop below fills two pages of 3 rows by 4 columns, icons 1 to 24.
        int list_page_count = chara_icon_total / 12;
        for (int page = 0; page < 2; page++)
        {
            for (int row = 0; row < 3; row++)
            {
                for (int col = 0; col < 4; col++)
                {
                    int r = chara_icon_num;
                    // The name, E, R and U tables are cleared for each icon index here. The
                    // character table loaded near the end of Start fills them afterwards, so that
                    // fill must stay after this loop.
                    database_charaN[r] = string.Empty;
                    database_charaE[r] = string.Empty;
                    database_charaR[r] = string.Empty;
                    database_charaU[r] = string.Empty;
                    database_charaLO[r] = 0;
                    chara_IconObj[r].GetComponent<RectTransform>().sizeDelta = new Vector2(chara_icon_size, chara_icon_size);
                    GameObject total_set = chara_IconObj[r].transform.Find("charaNo").gameObject;
                    total_set.GetComponent<RectTransform>().sizeDelta = new Vector2(chara_icon_size * 0.4f, (chara_icon_size * 0.4f) / 83 * 44);
                    total_set.transform.localPosition = new Vector3(-(chara_icon_size * 0.275f), -(chara_icon_size * 0.6f + (chara_icon_size * 0.4f) / 83 * 44), 0);
                    total_set.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "chara_no", "png");
                    // sasasas is one glyph width, from an 83 by 37 ratio. num_1 to num_3 sit at
                    // 3.5, 2.5 and 1.5 widths, so num_1 is rightmost.
                    float sasasas = ((chara_icon_size * 0.4f) / 83) * 37;
                    GameObject total_set_num = total_set.transform.Find("num_1").gameObject;

                    total_set_num.GetComponent<RectTransform>().sizeDelta = new Vector2(sasasas, chara_icon_size * 0.4f / 83 * 47);
                    total_set_num.transform.localPosition = new Vector3((sasasas * 3) + (sasasas * 0.5f), 0, 0);

                    GameObject total_set_num_s = total_set.transform.Find("num_2").gameObject;
                    total_set_num_s.GetComponent<RectTransform>().sizeDelta = new Vector2(sasasas, chara_icon_size * 0.4f / 83 * 47);
                    total_set_num_s.transform.localPosition = new Vector3((sasasas * 2) + (sasasas * 0.5f), 0, 0);
                    GameObject total_set_num_n = total_set.transform.Find("num_3").gameObject;
                    total_set_num_n.GetComponent<RectTransform>().sizeDelta = new Vector2(sasasas, chara_icon_size * 0.4f / 83 * 47);
                    total_set_num_n.transform.localPosition = new Vector3((sasasas * 1) + (sasasas * 0.5f), 0, 0);


                    // Icons below chara_count_max use their own zero-padded id, so 7 becomes
                    // charaicon_007_01. Higher indices fall back to icon 001.
                    if (r < chara_count_max)
                    {
                        string chara_assetbundle_ids = string.Empty;
                        if (r >= 100) { chara_assetbundle_ids = "" + r; }
                        else if (r >= 10) { chara_assetbundle_ids = "0" + r; }
                        else if (r > 0) { chara_assetbundle_ids = "00" + r; }
                        Sprite scout_set1 = GetSpriteFromAssetBundle(assetBundleChara, "charaicon_" + chara_assetbundle_ids + "_01", "jpg");
                        chara_IconObj[r].GetComponent<Image>().sprite = scout_set1;
                    }
                    else
                    {
                        Sprite scout_set1 = GetSpriteFromAssetBundle(assetBundleChara, "charaicon_001_01", "jpg");
                        chara_IconObj[r].GetComponent<Image>().sprite = scout_set1;
                    }
                    chara_IconObj[r].name = "Cpanel" + r;
                    chara_IconObj[r].GetComponent<BoxCollider>().size = new Vector3(chara_icon_size, chara_icon_size, chara_icon_size / 2);

                    // Icons for ids the player does not own are tinted dark grey.
                    if (!player_charaList[r])
                    {
                        chara_IconObj[r].GetComponent<Image>().color = new Color(0.3f, 0.3f, 0.3f);
                    }
                    GameObject chara_waku = chara_IconObj[r].transform.Find("Image").gameObject;
                    chara_waku.GetComponent<RectTransform>().sizeDelta = new Vector2(chara_icon_size, chara_icon_size);
                    chara_waku.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "chara_waku_02", "png");

                    // Only the current leader's frame is shown.
                    chara_waku.SetActive(false);
                    if (player_chara_id == r)
                    {
                        chara_waku.SetActive(true);
                    }
                    // button_count is a fresh local on each iteration, so each listener captures
                    // its own icon number and passes it to chara_select_button.
                    int button_count = r;
                    chara_numbar_list[r] = r;
                    chara_IconObj[r].GetComponent<Button>().onClick.AddListener(() =>
                    {
                        chara_select_button(button_count);
                    });

                    // Page 0 goes into ml_select1 and page 1 into ml_select2. SetParent keeps the
                    // world position, but localPosition is set right after, so the grid position
                    // is what counts.
                    if (page == 0)
                    {
                        chara_IconObj[r].transform.SetParent(ml_select1.transform, true);
                    }
                    else
                    {
                        chara_IconObj[r].transform.SetParent(ml_select2.transform, true);
                    }
                    // Column centres are left + (col + 0.5) * size + col * space. For oll_w =
                    // 1080, size is 145.8, space 48.6 and left -351, so col 0 is at -278.1 and col
                    // 3 at 305.1. Each row drops size + 0.055h from h * 0.185.
                    chara_IconObj[r].transform.localPosition = new Vector3(chara_icon_left + (col + 1) * chara_icon_size - chara_icon_size / 2 + chara_icon_space * col, h * 0.185f - chara_icon_size * row - h * 0.055f * row, 0);


                    chara_IconObj[r].SetActive(true);
                    chara_icon_num++;
                }
            }
        }

        ///図鑑///
        GameObject booksetting = picbook_setting.transform.Find("mask_set").gameObject;
        booksetting.GetComponent<RectTransform>().sizeDelta = new Vector2(oll_w, h * 0.748f);
        booksetting.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "chara_st_waku_04", "png");
        pb_back_list1 = booksetting.transform.Find("back_list1").gameObject;
        float pb_list_x = (oll_w / 1080) * 237;
        float pb_list_h = (oll_w / 1080) * 310;
        pb_back_list2 = booksetting.transform.Find("back_list2").gameObject;
        // The second card page starts hidden, one oll_w to the right.
        pb_back_list2.transform.localPosition = new Vector3(oll_w, 0, 0);
        pb_back_list2.SetActive(false);
        GameObject back_setiing_icon = picbook_setting.transform.Find("Image").gameObject;
        back_setiing_icon.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w / 1080) * 362, (oll_w / 1080) * 133);
        back_setiing_icon.transform.localPosition = new Vector3(0, -(h / 2 * 0.84f), 0);
        back_setiing_icon.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuButton, "bt_002", "png");


        // Cards start at x = -1.5 card widths. x grows by one width per card and wraps once it
        // reaches 2.5 widths, giving columns at -1.5, -0.5, 0.5 and 1.5, four cards per row.
        float p_list_y = -((pb_list_x / 2) + pb_list_x);
        float p_list_x = -((pb_list_x / 2) + pb_list_x);
        float bat_posyy = h / 2 * .515f;
        float back_chara_setup_x = (oll_w / 1080) * 176;
        float back_chara_setup_y = (oll_w / 1080) * 176;

        // Two pages of sixteen cards. pb_id = rs + (r - 1) * 16 gives ids 1 to 16 on the first
        // page and 17 to 32 on the second. y resets for each page, and sixteen cards leave x back
        // at the first column.
        for (int r = 1; r < 3; r++)
        {
            bat_posyy = h / 2 * .515f;
            for (int rs = 1; rs < 17; rs++)
            {
                GameObject back_setnum;
                if (r == 1)
                {
                    back_setnum = pb_back_list1.transform.Find("chara_list" + rs).gameObject;
                }
                else
                {
                    back_setnum = pb_back_list2.transform.Find("chara_list" + rs).gameObject;
                }
                back_setnum.GetComponent<RectTransform>().sizeDelta = new Vector2(pb_list_x, pb_list_h);
                back_setnum.transform.localPosition = new Vector3(p_list_x, bat_posyy, 0);
                string chara_assetbundle_ids = string.Empty;
                int pb_id = rs + (r - 1) * 16;
                if (pb_id >= 100) { chara_assetbundle_ids = "" + pb_id; }
                else if (pb_id >= 10) { chara_assetbundle_ids = "0" + pb_id; }
                else if (pb_id > 0) { chara_assetbundle_ids = "00" + pb_id; }
                // The card picture uses the padded id with suffix _02, for example
                // charaicon_017_02. The label shows "No." followed by the same padded id.
                Sprite scout_set1 = GetSpriteFromAssetBundle(assetBundleChara, "charaicon_" + chara_assetbundle_ids + "_02", "jpg");

                GameObject back_setnum_img = back_setnum.transform.Find("Image").gameObject;

                back_setnum_img.GetComponent<RectTransform>().sizeDelta = new Vector2(back_chara_setup_x, back_chara_setup_y);
                back_setnum_img.GetComponent<Image>().sprite = scout_set1;
                GameObject back_setnum_waku = back_setnum.transform.Find("waku").gameObject;
                back_setnum_waku.GetComponent<RectTransform>().sizeDelta = new Vector2(pb_list_x, pb_list_h);
                GameObject back_setnum_number = back_setnum.transform.Find("number").gameObject;
                back_setnum_number.GetComponent<RectTransform>().sizeDelta = new Vector2(pb_list_x, pb_list_h * 0.25f);
                back_setnum_number.GetComponent<Text>().fontSize = (int)(oll_w * 0.03f);
                back_setnum_number.transform.localPosition = new Vector3(0, (h / 2 * .109f), 0);

                back_setnum_number.GetComponent<Text>().text = "No." + chara_assetbundle_ids;

                GameObject back_setnum_name = back_setnum.transform.Find("names").gameObject;
                back_setnum_name.GetComponent<RectTransform>().sizeDelta = new Vector2(pb_list_x, pb_list_h * 0.25f);
                back_setnum_name.GetComponent<Text>().fontSize = (int)(oll_w * 0.03f);
                back_setnum_name.transform.localPosition = new Vector3(0, -((h / 2) * 0.117f), 0);
                GameObject back_setnum_ns = back_setnum.transform.Find("setnum").gameObject;
                back_setnum_ns.transform.localPosition = new Vector3(-((oll_w / 2) * .148f), (h / 2 * 0.12f), 0);
                GameObject back_setnum_n_1 = back_setnum_ns.transform.Find("num_1").gameObject;
                back_setnum_n_1.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w * .039f), (oll_w * .046f));
                back_setnum_n_1.SetActive(false);
                GameObject back_setnum_n_2 = back_setnum_ns.transform.Find("num_2").gameObject;
                back_setnum_n_2.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w * .039f), (oll_w * .046f));
                back_setnum_n_2.SetActive(false);
                GameObject back_setnum_n_3 = back_setnum_ns.transform.Find("num_3").gameObject;
                back_setnum_n_3.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w * .039f), (oll_w * .046f));
                back_setnum_n_3.SetActive(false);

                p_list_x += pb_list_x;
                if (p_list_x >= p_list_y + pb_list_x * 4)
                {
                    p_list_x = p_list_y;
                    bat_posyy -= pb_list_h;

                }

            }
        }

        GameObject picbook_eche = picbook_elaborated.transform.Find("picbook_back").gameObject;
        picbook_eche.GetComponent<RectTransform>().sizeDelta = new Vector2(w, h);
        picbook_eche.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuChara, "st_back", "jpg");


        // The detail view is hidden once its background is set. Its children are still laid out
        // below while it is inactive.
        picbook_elaborated.SetActive(false);


        picbook_gia = picbook_elaborated.transform.Find("back").gameObject;
        picbook_gia.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w / 1080) * 944, (oll_w / 1080) * 960);
        picbook_gia.transform.localPosition = new Vector3(0, (h / 2) * 0.359f, 0);
        GameObject kuh_gage = picbook_elaborated.transform.Find("level_gage").gameObject;
        kuh_gage.transform.localPosition = new Vector3((oll_w / 2) * 0.03f, -((h / 2) * 0.145f), 0);
        // The level gauge is sized through localScale, like skill_gage.
        kuh_gage.transform.localScale = new Vector3((oll_w) * .765f, (oll_w) * .218f, 1);
        kuh_gage.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "level_gage_01", "png");
        GameObject meter_pic = kuh_gage.transform.Find("empirical_value").gameObject;

        meter_pic.GetComponent<Image>().sprite = empirical_gagi_img;
        GameObject picbook_lvss = picbook_elaborated.transform.Find("lv_setnum").gameObject;

        picbook_lvss.transform.localPosition = new Vector3(-((oll_w / 2) * .534f), -((h / 2) * .15f), 0);
        GameObject n1 = picbook_lvss.transform.Find("num_1").gameObject;
        n1.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w * .039f), (oll_w * .046f));
        n1.SetActive(false);

        GameObject n2= picbook_lvss.transform.Find("num_2").gameObject;
        n2.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w * .039f), (oll_w * .046f));
        n2.SetActive(false);
        GameObject n3= picbook_lvss.transform.Find("num_3").gameObject;
        n3.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w * .039f), (oll_w * .046f));
        n3.SetActive(false);
        GameObject nanja = picbook_elaborated.transform.Find("chara_image").gameObject;
        nanja.transform.localPosition = new Vector3(0, (h / 2) * 0.376f, 0);
        GameObject standing_imgs = picbook_elaborated.transform.Find("standing").gameObject;
        standing_imgs.GetComponent<RectTransform>().sizeDelta = new Vector2(oll_w, (oll_w / 1080) * 1030);
        standing_imgs.transform.localPosition = new Vector3(0, -(h / 2 - (oll_w / 1080) * 1030 / 2), 0);
        GameObject skill_types = standing_imgs.transform.Find("skill_type").gameObject;
        skill_types.GetComponent<RectTransform>().sizeDelta = new Vector2(oll_w * 0.424f, (oll_w * 0.14f));
        skill_types.transform.localPosition = new Vector3((oll_w / 2) * 0.393f, (h / 2) * 0.096f, 0);
        GameObject skill_types_setd = skill_types.transform.Find("Text").gameObject;
        skill_types_setd.GetComponent<RectTransform>().sizeDelta = new Vector2(oll_w * 0.424f * 0.799f, (oll_w * 0.14f));
        skill_types_setd.GetComponent<Text>().fontSize = (int)(oll_w * .043f);
        skill_types_setd.transform.localPosition = new Vector3((oll_w / 2) * 0.096f, -((h / 2) * 0.0065f), 0);
        GameObject skill_level = standing_imgs.transform.Find("skill_level").gameObject;
        skill_level.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w * 0.305f), (oll_w * 0.325f));
        skill_level.GetComponent<Text>().fontSize = (int)(oll_w * .035f);
        skill_level.transform.localPosition = new Vector3((oll_w / 2) * 0.39f, -((h / 2) * 0.1825f), 0);
        GameObject picbooks_lvss = standing_imgs.transform.Find("setnum").gameObject;

        picbooks_lvss.transform.localPosition = new Vector3((oll_w / 2) * .63f, ((oll_w / 1080) * 1030 / 2) * .721f, 0);
        GameObject n1p = picbooks_lvss.transform.Find("num_1").gameObject;
        n1p.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w * .039f), (oll_w * .046f));
        n1p.SetActive(false);
        GameObject n2p = picbooks_lvss.transform.Find("num_2").gameObject;
        n2p.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w * .039f), (oll_w * .046f));
        n2p.SetActive(false);
        GameObject n3p = picbooks_lvss.transform.Find("num_3").gameObject;
        n3p.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w * .039f), (oll_w * .046f));
        n3p.SetActive(false);

        GameObject kara_name = standing_imgs.transform.Find("chara_name").gameObject;
        kara_name.GetComponent<RectTransform>().sizeDelta = new Vector2(oll_w * 0.5f, oll_w * 0.15f);
        kara_name.transform.localPosition = new Vector3((oll_w / 2) * 0.179f, (h / 2) * 0.338f, 0);
        kara_name.GetComponent<Text>().fontSize = (int)(oll_w * .043f);
        GameObject kara_id = standing_imgs.transform.Find("chara_id").gameObject;
        kara_id.GetComponent<RectTransform>().sizeDelta = new Vector2(oll_w * 0.16f, oll_w * 0.15f);
        kara_id.transform.localPosition = new Vector3(-((oll_w / 2) * 0.1875f), (h / 2) * 0.34f, 0);
        kara_id.GetComponent<Text>().fontSize = (int)(oll_w * .0375f);

        GameObject gia_grap = standing_imgs.transform.Find("gia_data").gameObject;
        gia_grap.transform.localPosition = new Vector3(-((oll_w / 2) * 0.45f), -((h / 2) * 0.1f), 0);

        GameObject gia_frame = gia_grap.transform.Find("gia").gameObject;
        gia_frame.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w / 1080) * 549, (oll_w / 1080) * 549);
        gia_frame.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuChara, "skill_gage_01", "png");
       
        GameObject gia_setting = gia_grap.transform.Find("meter").gameObject;
        gia_setting.GetComponent<Image>().sprite = skill_gagi_img_1;
        gia_setting.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w / 1080) * 398, (oll_w / 1080) * 398);
        gia_setting.transform.localPosition = new Vector3((oll_w / 2) * 0.098f, (h / 2) * 0.021f, 0);

        GameObject gia_setting_back = gia_grap.transform.Find("meter_back").gameObject;
        gia_setting_back.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w / 1080) * 398, (oll_w / 1080) * 398);
        gia_setting_back.transform.localPosition = new Vector3((oll_w / 2) * 0.098f, (h / 2) * 0.021f, 0);
        gia_setting_back.GetComponent<Image>().sprite = skill_gagi_img_1;

        GameObject gia_setting_icon = gia_grap.transform.Find("icon").gameObject;
        gia_setting_icon.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w * 0.105f), (oll_w * 0.105f));
        gia_setting_icon.transform.localPosition = new Vector3((oll_w / 2) * .248f, -((h / 2) * 0.107f), 0);

        GameObject standing_skill_icon = standing_imgs.transform.Find("skill_icon").gameObject;
        standing_skill_icon.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w / 1080) * 263, (oll_w / 1080) * 263);
        standing_skill_icon.transform.localPosition = new Vector3(-((oll_w / 2) * 0.466f), -((oll_w / 1080 * 1030) / 2) * 0.17f, 0f);

        GameObject picbook_eche_back = standing_imgs.transform.Find("backButton").gameObject;
        picbook_eche_back.GetComponent<RectTransform>().sizeDelta = new Vector2(((oll_w / 1080) * 365), (oll_w / 1080) * 137);
        picbook_eche_back.transform.localPosition = new Vector3((oll_w)*0.021f, -((oll_w / 1080 * 1030)) * .425f, 0);
        picbook_eche_back.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuButton, "bt_004", "png");

        GameObject set_team_on = standing_imgs.transform.Find("chara_ok").gameObject;
        set_team_on.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w / 1080) * 362, (oll_w / 1080) * 133);
        set_team_on.transform.localPosition = new Vector3(-(oll_w) * .021f - (oll_w * .41f) / 2, -((oll_w / 1080 * 1030)) * .435f, 0);
        set_team_on.SetActive(false);
        set_team_on.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuButton, "bt_003", "png");


        GameObject set_team_off = standing_imgs.transform.Find("chara_back").gameObject;

        set_team_off.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w / 1080) * 362, (oll_w / 1080) * 133);
        set_team_off.transform.localPosition = new Vector3((oll_w) * .021f + (oll_w * .41f) / 2, -((oll_w / 1080 * 1030)) * .435f, 0);
        set_team_off.SetActive(false);
        set_team_off.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuButton, "bt_004", "png");
        // ass is the number of picture-book page buttons: chara_count_max / 17 + 1, using integer
        // division, so 32 characters give 2 buttons. ax_np starts at -(ass / 2) button widths, so
        // two buttons sit at -0.08w and 0.
        int ass = chara_count_max / 17 + 1;
        float ax_np = -((w * 0.08f) * (ass / 2));
        for (int r = 0; r < ass; r++)
        {
            int seti = r + 1;
            pb_list_data[r] = Instantiate(ms_list);

            pb_list_data[r].transform.SetParent(picbook_setting.transform, false);
            pb_list_data[r].name = "list" + seti;
            pb_list_data[r].GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.08f, w * 0.08f);
            pb_list_data[r].transform.localPosition = new Vector3(ax_np, -((h * 0.748f) / 2) + w * 0.08f, 0);
            // The first page button shows select_b2, and the others show select_b1.
            if (r == 0)
            {
                pb_list_data[r].GetComponent<Image>().sprite = select_b2;
            }
            else
            {
                pb_list_data[r].GetComponent<Image>().sprite = select_b1;
            }
            // seti is a fresh local on each iteration, so each button passes its own 1-based page
            // number to menbaer_select_button.
            pb_list_data[r].GetComponent<Button>().onClick.AddListener(() =>
            {
                menbaer_select_button(seti);
            });
            pb_list_data[r].SetActive(true);

            ax_np += w * 0.08f;
        }

        menbaer_select_list.transform.localPosition = new Vector3(0, -((h * 0.5f) * 0.43f), 0);
        // Member page buttons use the same centring with list_page_count = 3. Since 3 / 2 is 1,
        // they sit at -0.08w, 0 and 0.08w. They start hidden, and only the first gets select_b2.
        ax_np = -((w * 0.08f) * (list_page_count / 2));
        for (int r = 0; r < list_page_count; r++)
        {
            int seti = r + 1;
            list_data[r] = Instantiate(ms_list);

            list_data[r].transform.SetParent(menbaer_select_list.transform, false);
            list_data[r].name = "list" + seti;
            list_data[r].GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.08f, w * 0.08f);
            list_data[r].transform.localPosition = new Vector3(ax_np, 0, 0);
            if (r == 0)
            {
                list_data[r].GetComponent<Image>().sprite = select_b2;
            }
            list_data[r].GetComponent<Button>().onClick.AddListener(() =>
            {
                menbaer_select_button(seti);
            });
            list_data[r].SetActive(false);

            ax_np += w * 0.08f;
        }


        GameObject t_out_setups = t_out_setup.transform.Find("url_retry").gameObject;
        t_out_setup.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuBacks, "popwaku_001", "png");
        t_out_setups.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuButton, "shop_waku", "png");
        /////スカウトのおす感じ


        center_gia1 = scout_setting.transform.Find("center_gia1").gameObject;
        center_gia1.GetComponent<RectTransform>().sizeDelta = new Vector2(w, w);
        // center_gia1 starts half a screen above centre. bottom_waku starts below the screen, with
        // its top edge on the bottom edge.
        center_gia1.transform.localPosition = new Vector3(0, (h / 2), 0);
        center_gia1.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(assetBundleScout, "sc_01", "png");

        center_gia2 = scout_setting.transform.Find("center_gia2").gameObject;
        center_gia2.GetComponent<RectTransform>().sizeDelta = new Vector2(w, w);
        center_gia2.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(assetBundleScout, "sc_02", "png");

        center_gia3 = scout_setting.transform.Find("center_gia3").gameObject;
        center_gia3.GetComponent<RectTransform>().sizeDelta = new Vector2(w, w);
        center_gia3.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(assetBundleScout, "sc_03", "png");
        bottom_waku = scout_setting.transform.Find("bottom_waku").gameObject;
        bottom_waku.GetComponent<RectTransform>().sizeDelta = new Vector2(w, ((w / 1080) * 539));
        bottom_waku.transform.localPosition = new Vector3(0, -((h / 2) + ((w / 1080) * 539) / 2), 0);
        GameObject scout_wakuse = scout_setting.transform.Find("waku").gameObject;
        scout_wakuse.GetComponent<RectTransform>().sizeDelta = new Vector2(w, h);
        scout_wakuse.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(assetBundleScout, "sc_07", "png");
        GameObject scout_backse = scout_setting.transform.Find("back").gameObject;
        scout_backse.GetComponent<RectTransform>().sizeDelta = new Vector2(w, h);
        scout_backse.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(assetBundleScout, "sc_back", "png");
        GameObject scout_bacfs = scout_setting.transform.Find("Image").gameObject;
        scout_bacfs.GetComponent<RectTransform>().sizeDelta = new Vector2(w, h);

        scout_touch = scout_setting.transform.Find("tap").gameObject;
        scout_touch.GetComponent<RectTransform>().sizeDelta = new Vector2(w, h);

        GameObject scout_touchs = scout_touch.transform.Find("Image").gameObject;
        scout_touchs.GetComponent<RectTransform>().sizeDelta = new Vector2((w / 1080) * 512, (w / 1080) * 204);
        scout_touchs.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(assetBundleScout, "touch_01", "png");





        GameObject scout_name = bottom_waku.transform.Find("chara_name").gameObject;
        scout_name.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.468f, h * 0.05f);
        scout_name.transform.localPosition = new Vector3((w / 2) * 0.1425f, ((w / 1080) * 539) / 2 * 0.6473f, 0);
        scout_name.GetComponent<Text>().fontSize = (int)(w * 0.0375f);

        GameObject scout_waku = bottom_waku.transform.Find("waku").gameObject;
        float scout_waku_h = (w / 1080) * 539;
        scout_waku.GetComponent<RectTransform>().sizeDelta = new Vector2(w, (w / 1080) * 539);
        scout_waku.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(assetBundleScout, "sc_waku_01", "png");
        GameObject scout_gage = bottom_waku.transform.Find("level_gage").gameObject;

        scout_gage.transform.localScale = new Vector3((w) * .765f, (w) * .218f, 1);
        scout_gage.transform.localPosition = new Vector3((w / 2) * 0.071f, ((w / 1080) * 539) / 2 * 0.595f, 0);
        scout_gage.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(date_get.assetBundleMenuMain, "level_gage_01", "png");

        meter_pic.GetComponent<Image>().sprite = empirical_gagi_img;

        GameObject setnums = bottom_waku.transform.Find("lv_setnum").gameObject;

        setnums.transform.localPosition = new Vector3(-((w / 2) * .504f), (w / 1080 * 539) / 2 * .564f, 0);
        GameObject n1s = setnums.transform.Find("num_1").gameObject;
        n1s.GetComponent<RectTransform>().sizeDelta = new Vector2((w * .039f), (w * .046f));
        n1s.SetActive(false);
        // These level digits use stage_n_1 from the scout bundle, not from the numbers bundle.
        n1s.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(assetBundleScout, "stage_n_1", "png");
        GameObject n2s = setnums.transform.Find("num_2").gameObject;
        n2s.GetComponent<RectTransform>().sizeDelta = new Vector2((w * .039f), (w * .046f));
        n2s.SetActive(false);
        n2s.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(assetBundleScout, "stage_n_1", "png");
        GameObject n3s = setnums.transform.Find("num_3").gameObject;
        n3s.GetComponent<RectTransform>().sizeDelta = new Vector2((w * .039f), (w * .046f));
        n3s.SetActive(false);
        n3s.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(assetBundleScout, "stage_n_1", "png");
        GameObject sc_status = bottom_waku.transform.Find("stetas").gameObject;
        sc_status.transform.localPosition = new Vector3(0, -(w / 1080 * 539) / 2 * 0.419f, 0);
        GameObject over_ui = sc_status.transform.Find("over").gameObject;
        GameObject new_star = over_ui.transform.Find("limit_over").gameObject;
        new_star.transform.localPosition = new Vector3(-((w / 2) * 0.307f), (w / 2) * 0.1f, 0);
        new_star.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.234f, w * 0.229f);
        new_star.GetComponent<Image>().sprite = s_star;
        GameObject new_stars = new_star.transform.Find("over_setnum").gameObject;
        GameObject scoa_num_1 = new_stars.transform.Find("num_1").gameObject;
        scoa_num_1.GetComponent<RectTransform>().sizeDelta = new Vector2(w * 0.0625f, (w * .07f));
        scoa_num_1.SetActive(false);

        GameObject scoa_num_2 = new_stars.transform.Find("num_2").gameObject;
        scoa_num_2.GetComponent<RectTransform>().sizeDelta = new Vector2((w * 0.0625f), (w * .07f));
        scoa_num_2.SetActive(false);
        GameObject scoa_num_3 = new_stars.transform.Find("num_3").gameObject;
        scoa_num_3.GetComponent<RectTransform>().sizeDelta = new Vector2((w * 0.0625f), (w * .07f));
        scoa_num_3.SetActive(false);
        GameObject nov_ui = sc_status.transform.Find("new").gameObject;

        GameObject serch_icon = nov_ui.transform.Find("icon").gameObject;
        serch_icon.transform.localPosition = new Vector3(-((w / 2) * 0.381f), h / 2 * .065f, 0);

        GameObject skill_setga = nov_ui.transform.Find("skill_set").gameObject;
        skill_setga.GetComponent<RectTransform>().sizeDelta = new Vector2((w * 0.1f), ((w * 0.1f)));
        skill_setga.transform.localPosition = new Vector3(-((w / 2) * 0.039f), -(h / 2 * 0.071f), 0);

        GameObject skill_setg = nov_ui.transform.Find("skill_check").gameObject;
        skill_setg.GetComponent<RectTransform>().sizeDelta = new Vector2((oll_w * 0.46875f), (oll_w * 0.125f));
        skill_setg.GetComponent<Text>().fontSize = (int)(oll_w * 0.04f);
        skill_setg.transform.localPosition = new Vector3((oll_w / 2) * .539f, -(h / 2 * 0.073f), 0);

        GameObject skillz_type = over_ui.transform.Find("skill_type").gameObject;
        skillz_type.transform.localPosition = new Vector3((w / 2) * 0.307f, w * 0.1f, 0);
        skillz_type.GetComponent<Text>().fontSize = (int)(w * 0.0375f);
        skillz_type.GetComponent<Text>().text = "ボーナスギア";

        GameObject skill_cahat = over_ui.transform.Find("skill_up_point").gameObject;
        skill_cahat.SetActive(false);
        skill_cahat.transform.localPosition = new Vector3((w / 2) * 0.229f, (scout_waku_h / 2) * 0.084f, 0);
        skill_cahat.GetComponent<Text>().fontSize = (int)(w * 0.0781f);

        GameObject skill_datas = over_ui.transform.Find("skill_up_data1").gameObject;
        skill_datas.transform.localPosition = new Vector3((w / 2) * 0.079f, (scout_waku_h / 2) * 0.084f, 0);
        skill_datas.GetComponent<RectTransform>().sizeDelta = new Vector2((w * 0.25f), (w * 0.25f));
        skill_datas.GetComponent<Text>().fontSize = (int)(w * 0.0468f);
        skill_datas.GetComponent<Text>().text = "0%";

        GameObject skill_datass = over_ui.transform.Find("skill_up_data2").gameObject;
        skill_datass.transform.localPosition = new Vector3((w / 2) * 0.2425f, (scout_waku_h / 2) * 0.084f, 0);
        skill_datass.GetComponent<RectTransform>().sizeDelta = new Vector2((w * 0.25f), (w * 0.25f));
        skill_datass.GetComponent<Text>().fontSize = (int)(w * 0.0468f);
        GameObject skill_datass_s = over_ui.transform.Find("skill_up_data3").gameObject;
        skill_datass_s.transform.localPosition = new Vector3((w / 2) * 0.394f, (scout_waku_h / 2) * 0.084f, 0);
        skill_datass_s.GetComponent<RectTransform>().sizeDelta = new Vector2((w * 0.25f), (w * 0.25f));
        skill_datass_s.GetComponent<Text>().fontSize = (int)(w * 0.0468f);
        skill_datass_s.GetComponent<Text>().text = "0%";
        light_effect = scout_setting.transform.Find("light_effect").gameObject;
        light_effect.GetComponent<RectTransform>().sizeDelta = new Vector2(w, w);
        // The light effect, scout character image and result tab all start inactive at zero scale.
        light_effect.transform.localScale = new Vector3(0, 0, 0);
        light_effect.SetActive(false);
        light_effect.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(assetBundleScout, "sc_04", "png");

        scout_charaimg = scout_setting.transform.Find("chara_img").gameObject;
        scout_charaimg.transform.localScale = new Vector3(0, 0, 0);
        scout_charaimg.SetActive(false);

        get_scout_tab = scout_setting.transform.Find("get_scout_tab").gameObject;
        get_scout_tab.transform.localScale = new Vector3(0, 0, 1);
        get_scout_tab.GetComponent<RectTransform>().sizeDelta = new Vector2((w / 1080) * 712, (w / 1080) * 251);
        get_scout_tab.transform.localPosition = new Vector3(0, (h * 0.25f), 0);
        get_scout_tab.SetActive(false);
        get_scout_tab.GetComponent<Image>().sprite = GetSpriteFromAssetBundle(assetBundleScout, "sc_05", "png");


        //ステージデータ (クリア状況の40件)
        load_csv(1);
        // Once load_csv(1) has run, each non-empty stage row gets a plate on the map, named from
        // field 0 of the comma-split row. Plates form a three-column grid: x = w * (0.2 + 0.3 *
        // ((r - 1) % 3)) and y = -0.35h + 0.1h * ((r - 1) / 3). For r = 5, 4 % 3 = 1 gives x =
        // 0.5w and 4 / 3 = 1 gives y = -0.25h.
        for (int r = 1; r < 41; r++)
        {
            if (set_stage_data[r] != string.Empty)
            {
                string[] chara_settings = set_stage_data[r].Split(',');
                stage_name_data[r] = "STAGE" + chara_settings[0];
                //マップ上のステージプレート stage_plateM+番号
                GameObject stage_plate = stage_back_img.transform.Find("stage_plateM" + r).gameObject;
                stage_plate.transform.localPosition = new Vector3(w * (0.2f + 0.3f * ((r - 1) % 3)), -(h * 0.35f) + h * 0.1f * ((r - 1) / 3), 0);
                // The collider matches the plate area, so taps on the plate text register.
                stage_plate.GetComponent<BoxCollider>().size = new Vector3(w * 0.25f, h * 0.08f, 1);
                stage_plate.GetComponent<Text>().text = stage_name_data[r];
            }
        }


        // Each chara_Text row is split on commas. Field 0 is the id, read with int.Parse, and
        // fields 1 to 4 go into the name, E, R and U tables at that id. A row with fewer than five
        // fields, or a non-numeric id, throws.
        for (int r = 0; r < chara_list_max; r++)
        {
            string[] chara_list_sets = chara_Text[r].Split(',');
            int chara_makarator = int.Parse(chara_list_sets[0]);
            database_charaN[chara_makarator] = chara_list_sets[1];
            database_charaE[chara_makarator] = chara_list_sets[2];
            database_charaR[chara_makarator] = chara_list_sets[3];
            database_charaU[chara_makarator] = chara_list_sets[4];
        }


        // The menu starts on entry 1 with the door animation running; start.gameout can stop it
        // below.
        menu_switch_num = 1;
        menu_switchcount = 1;
        door_animation.door_anima = true;
        door_animation.Aselectnum = 1;

        if (start.gameout == 1)
        {
            door_animation.move_stop = true;
        }
        // A gameout of 2 opens straight onto the stage select. The home gear, first ring button,
        // background and character are hidden, the map is shown, and stage_setup builds the stage
        // view.
        if (start.gameout == 2) {

            door_animation.move_stop = true;
            gear.SetActive(false);
            menuImage1.SetActive(false);
            backImage1.SetActive(false);
            chara_data.SetActive(false);
            stage_back_img.SetActive(true);
            stage_roll_flag = true;

            // Here ax uses 80% of w even in the wide mode, unlike the ring layout above.
            ax_n = w * 0.8f;
            ax = ax_n;

            menu1_moveY = (ax) / 2;

            // The second and third buttons move onto one horizontal line, ax * 0.65 / 20 left and
            // right of centre. For w = 1080 that is ±28.08.
            float menus_g = ax * 0.65f / 20;
            menuImage2.transform.localPosition = new Vector3(-menus_g, 0, 0f);
            menuImage3.transform.localPosition = new Vector3(menus_g, 0, 0f);

            stage_select_move = 0;
            stage_setup();
            stage_roll_flag = true;
            stage_select_menu.transform.localScale = new Vector3(1, 1, 1);
            oll_aPalne_W.SetActive(false);
            stage_back.SetActive(true);
            baner.SetActive(false);
        }
    }

    // Sets name, item, coin, life and leader from start.player_datas (the server's profile string),
    // or the starting values when there is none.
    void player_data_set()
    {
        // The profile string is split on ':', and field 1 is split on ','. Fields 0, 1, 2, 3 and 5
        // are used, and field 4 is skipped. For example, "p:Name,3,2000,5,0,7" gives 3 items, 2000
        // coins, 5 lives and leader 7. A string without ':', with fewer than six fields, or with a
        // non-numeric number field throws.
        if (start.player_datas != string.Empty)
        {
            string[] chara_data_adds = start.player_datas.Split(':');
            string[] data_adds = chara_data_adds[1].Split(',');
            player_name = data_adds[0];
            player_item = int.Parse(data_adds[1]);
            player_coin = int.Parse(data_adds[2]);
            player_life = int.Parse(data_adds[3]);
            player_chara_id = int.Parse(data_adds[5]);
        }
        else
        {
            // These are the starting values used when no profile string arrived: leader 1, 3
            // items, 2000 coins and 5 lives.
            player_chara_id = 1;
            player_item = 3;
            player_coin = 2000;
            player_name = "ナナシ";
            player_life = 5;
        }
    }

    // Draws the leader (player_chara_id) on home, the stage select and the character list.
    void player_chara_set()
    {
        string chara_assetbundle_id = string.Empty;
        // Pads the id to three digits to match bundle names. For example, 7 becomes "007" and 42
        // becomes "042". An id of 0 would leave the string empty; the fallbacks in Start and
        // player_data_set set 1 before this is called.
        if (player_chara_id >= 100) { chara_assetbundle_id = "" + player_chara_id; }
        else if (player_chara_id >= 10) { chara_assetbundle_id = "0" + player_chara_id; }
        else if (player_chara_id > 0) { chara_assetbundle_id = "00" + player_chara_id; }
        // The picture comes from the leader's own bundle, date_get.assetBundleCharaS indexed by
        // player_chara_id, under the name chara_ followed by the padded id and _01.
        Sprite chara_img_set = GetSpriteFromAssetBundle(date_get.assetBundleCharaS[player_chara_id], "chara_" + chara_assetbundle_id + "_01", "png");
        chara_data.GetComponent<Image>().sprite = chara_img_set;
        // The stage-select character image is looked up by path on each call, and the same sprite
        // goes to all three places.
        stage_select_menu.transform.Find("chara_set/Image").GetComponent<Image>().sprite = chara_img_set;
        listC_data.GetComponent<Image>().sprite = chara_img_set;
    }
}
