/*
 * Holds the game's shared static state (character and stage text, six chapters of dialogue, player
 * status, items and settings) and fills parts of it from JSON documents and Resources text assets.
 * Each loader reads its own source and overwrites its target arrays or text, so callers choose the
 * order. stage_dataload reads world_setcount and serihu_dataload reads player_chara_id, so both
 * must be set first. Rewarded ads drive menu_switch_num: ShowAd sets 555, HandleShowResult moves
 * it to 556 on a finished video or to 4 otherwise, and housyuu_end advances 556 to 557.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;//シーン関係の関数をまとめていることが分かる
using UnityEngine.UI;
using UnityEngine.U2D;
using System.Threading;//スレッド
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;

public partial class menu : MonoBehaviour {

    //────────────────────────　　　　 定義宣言　　　　──────────────────────────//
    private static int MAX_CHARA_NUM = 20;//キャラクター管理
    private static int MAX_STAGE_NUM = 200;//ステージ管理
    public static string[] chara_database_status = new string[500];//キャラクターデータベース
    public static int chara_data_count = 0;//キャラ管理におけるカウント最大値
    /// <summary>
    /// Each stage_* array holds one text per round at indexes 0 to 4, written by stage_dataload;
    /// the size 5 must match its round loop.
    /// </summary>
    public static string[] stage_setdata = new string[5];//ステージ情報
    public static string[] stage_movedata = new string[5];
    public static string[] stage_adddata = new string[5];
    public static string[] stage_backP_data = new string[5];
    public static string[] stage_panel_setting = new string[5];
    public static string[] stage_warp_set = new string[5];
    public static string[] stage_takara_set = new string[5];
    public static string[] stage_panel_cover = new string[5];
    public static string[] stage_item_pocket = new string[5];//new
    /// <summary>
    /// chara_serihu1 to chara_serihu6 each hold up to 30 lines of one dialogue chapter, written by
    /// serihu_dataload, so a chapter with more than 30 lines does not fit.
    /// </summary>
    public static string[] chara_serihu1 = new string[30];//セリフ
    public static string[] chara_serihu2 = new string[30];//セリフ
    public static string[] chara_serihu3 = new string[30];//セリフ
    public static string[] chara_serihu4 = new string[30];//セリフ
    public static string[] chara_serihu5 = new string[30];//セリフ
    public static string[] chara_serihu6 = new string[30];//セリフ
    public static int[] obj_box = new int[10];
    public static int[] moves_box = new int[10];
    public static int[] anime_box = new int[10];
    public static int[] event_box = new int[10];
    public static string[] hakase_serihu = new string[10];
    public static int serihu_select1 = 0;
    public static int serihu_select2 = 0;
    public static int serihu_select3 = 0;
    public static int serihu_select4 = 0;
    public static int serihu_select5 = 0;
    public static int serihu_select6 = 0;


    //スロット開いたかどうか
    public static bool item_slot_open1 = false;
    public static bool item_slot_open2 = false;


    public static int push_check = 0;//移動セット系で使う
    public static int stage_clear_situation = 0;//現在のクリア状況
    public static int stage_clear_number = 0;
    public static int new_clear = 0;


    //ワールド管理
    public static int world_setcount = 1;
    public static int world_select_num = 0;
    public static int stage_select_num = 0;


    //現在のプレイヤーステータス
    public static int player_life = 0;
    public static int game_check = 0;
    public static int player_coin = 0;//エネルギー扱い
    public static int player_item = 0;//アイテム取った数

    public static int stamina = 0;

    public static int player_chara_id = 0;//プレイヤー選択しているキャラクター

    //設定の値
    public static bool player_bgm = true;
    public static bool player_se = true;

    //スコア
    public static float getscore = 0;

    //アイテム管理
    public static int[] player_itemList = new int[10];
    public static int[] back_player_itemList = new int[10];
    //経験値テーブル　開放１、レベル上限開放３、アイテム開放５、役割開放9

    public static string[] emprical_value = new string[200];

    //プレイヤー名
    public static string player_name = "　";


    //ステージ選択前の段階
    public static int[] item_setcheck = new int[4];

    //クリアチェック
    public static int clear_check = 0;//0なら未クリア　1なら仕掛けのみ　２ならアイテム　３ならオール

    //無限
    public static bool unlimi_flag = false;

    private static System.DateTime UnixEpoch = new System.DateTime(1970, 1, 1, 9, 0, 0, 0);
    //────────────────────────　　　　 /静的変数宣言　　　　──────────────────────────//


    //クリック取得用
    private static bool bo(Touch t)
    {
        // True while the touch is still in progress, meaning in any phase other than Ended or
        // Canceled.
        return (t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled);
    }



    //────────────────────────　　　　　初回の初期処理　　　　　──────────────────────────//
    public void Load()
    {
        //JSONを読み込む
        Dictionary<string, object> json = JsonSerializer.Load("SampleData");

        // Nothing is shown when the JSON could not be loaded.
        if (json == null)
        {
            return;
        }

        //Jsonの中の、指定された階層を呼び出す
        string t1 = json["key1"] as string;
        string t2 = json["key2"] as string;

        testbar_t.GetComponent<Text>().text = ("key1" + t1 + "　key2" + t2);

    }
    //────────────────────────　　　　　 / 初回の初期処理　　　　　──────────────────────────//



    //テキストファイルデータor
    //小説データを取ってくる関数(1前　2後)タイトルから引っ張りたい時は数字を変更
    public void load_csv_text(int num)
    {
        // num selects the asset, so num 2 loads CSV/text2; the asset must exist, because csv is
        // used without a null check.
        string fileName = "CSV/text" + num;
        TextAsset csv = Resources.Load(fileName) as TextAsset;//Resourcesファイルからデータ読み込みData

        //csvファイルをstringで読み込んだのち、行末を切る
        StringReader reader = new StringReader(csv.text);

        //文字列
        string set_text = string.Empty;
        int line = 0;


        // Rebuilds the text line by line with "\n" only between lines, so "a\r\nb\r\n" becomes
        // "a\nb": CRLF endings and the trailing break are dropped.
        while (reader.Peek() > -1)
        {
            string line_text = reader.ReadLine();
            if (line > 0)
            {//文字列を入れる
                set_text += "\n";
            }
            set_text += line_text;
            line++;
        }
        base_main.SetActive(true);
        base_main_text.text = set_text;
    }


    //ナルトミテキストファイルデータor
    //小説データを取ってくる関数(1前　2後)タイトルから引っ張りたい時は数字を変更
    public void load_csv_narutomi(int num)
    {
        string fileName = "CSV/na/na_text" + num;
        // -1 selects na_text_se and any other num maps to na_textN; only num 5 shows the
        // narutomi_2 sprite, and every other value, including -1, shows narutomi_1.
        if (num == -1)
        {
            fileName = "CSV/na/na_text_se";
        }

        //ナルトミの絵を変更
        if (num == 5)
        {
            narutomi_obj.GetComponent<Image>().sprite = narutomi_2;
        }
        else
        {
            narutomi_obj.GetComponent<Image>().sprite = narutomi_1;
        }

        TextAsset csv = Resources.Load(fileName) as TextAsset;//Resourcesファイルからデータ読み込みData

        //csvファイルをstringで読み込んだのち、行末を切る
        StringReader reader = new StringReader(csv.text);

        //文字列
        string set_text = string.Empty;
        int line = 0;


        while (reader.Peek() > -1)
        {
            string line_text = reader.ReadLine();
            if (line > 0)
            {//文字列を入れる
                set_text += "\n";
            }
            set_text += line_text;
            line++;
        }

        // Unlike load_csv_text, the joined text is only stored in narutomi_text and is not put on
        // screen here.
        narutomi_text = set_text;
    }



    //キャラクター情報を取ってくる
    public void chara_dataload(int nums)
    {
        Dictionary<string, object> json = JsonSerializer.Load("setdata_cgc");

        if (json == null)
        {
            return;
        }

        // counts arrives as a string and is parsed, so text that is not an integer makes int.Parse
        // throw.
        string cou = json["counts"] as string;//数を取得
        int cou_num = int.Parse(cou);//数取得の時点でStringに変換されてしまうのでIntに戻す

        chara_count_max = cou_num;//キャラ数を確定


        //キャラクター情報をずらりと格納する
        for (int i = 1; i < cou_num + 1; i++)
        {
            // Entries go to indexes 1 to counts, leaving index 0 unchanged; counts "3" copies
            // sets1, sets2 and sets3 into slots 1 to 3.
            string t1 = json["sets" + i] as string;
            oll_chara_database[i] = t1;
        }
    }


    //ステージ情報を取ってくる　CSV/stage_dataの行とラウンドごとの CSV/world/stage{番号}{種類}(_ラウンド) 無い時は CSV/world/stage{種類}
    public void stage_dataload(int nums)
    {
        // Converts the overall stage number to an index within the current world of 40 stages, so
        // world_setcount 2 and nums 45 give index 5.
        stage_data = set_stage_data[nums - (world_setcount - 1) * 40];
        // kinds and stage_grids are paired by position, so "_set" fills stage_backP_data, "_cover"
        // fills stage_panel_cover and "_takara" fills stage_takara_set; reordering one list
        // without the other mixes up the data.
        string[] kinds = { "", "_move", "_add", "_set", "_panels", "_warp", "_cover", "_pocket", "_takara" };
        string[][] stage_grids = { stage_setdata, stage_movedata, stage_adddata, stage_backP_data, stage_panel_setting, stage_warp_set, stage_panel_cover, stage_item_pocket, stage_takara_set };
        for (int r = 0; r < 5; r++)
        {
            for (int k = 0; k < kinds.Length; k++)
            {
                // Round 0 has no suffix and later rounds add _2 to _5, so nums 3 with "_move" at r
                // 2 loads CSV/world/stage3_move_3.
                TextAsset csv = Resources.Load("CSV/world/stage" + nums + kinds[k] + (r > 0 ? "_" + (r + 1) : string.Empty)) as TextAsset;
                if (csv == null)
                {
                    // If the stage has no asset for that round, a shared default such as
                    // CSV/world/stage_move is used instead, and that default must exist.
                    csv = Resources.Load("CSV/world/stage" + kinds[k]) as TextAsset;
                }
                stage_grids[k][r] = csv.text;
            }
        }
    }


    //セリフを取ってくる
    public void serihu_dataload(int nums)
    {
        Dictionary<string, object> json = JsonSerializer.Load("setdata_cs");

        if (json == null)
        {
            return;
        }

        // The character comes from player_chara_id, not from nums, so player_chara_id must be set
        // before this call.
        string cou = json["sets" + player_chara_id] as string;//数を取得
        //文字列を分解する
        string[] set = cou.Split(new[] { "%e" }, System.StringSplitOptions.None);
        if (set.Length < 6)
        {
            int filled = set.Length;
            System.Array.Resize(ref set, 6);
            for (int k = filled; k < 6; k++)
            {
                set[k] = string.Empty;
            }
        }

        // All 180 slots are cleared first, so lines from a previously loaded character cannot
        // remain.
        for (int j = 0; j < 30; j++)
        {
            chara_serihu1[j] = string.Empty;
            chara_serihu2[j] = string.Empty;
            chara_serihu3[j] = string.Empty;
            chara_serihu4[j] = string.Empty;
            chara_serihu5[j] = string.Empty;
            chara_serihu6[j] = string.Empty;
        }


        //セリフ要素格納へ（0-5まで）
        //チャプター１

        if (set[0] != string.Empty)
        {
            // Within a chapter, "%d" separates lines, empty pieces are dropped, and line d goes to
            // slot d: "a%db%e%ec" puts a and b in chapter 1, leaves chapter 2 empty and puts c in
            // chapter 3.
            string[] parts = set[0].Split(new[] { "%d" }, System.StringSplitOptions.RemoveEmptyEntries);
            for (int d = 0; d < parts.Length; d++)
            {
                if (parts[d] != string.Empty)
                {
                    chara_serihu1[d] = (parts[d]);
                }
            }
        }

        // Chapter 2 uses the same split, and the blocks that follow repeat it for chapters 3 to 6.
        if (set[1] != string.Empty)
        {
            string[] parts = set[1].Split(new[] { "%d" }, System.StringSplitOptions.RemoveEmptyEntries);
            for (int d = 0; d < parts.Length; d++)
            {
                if (parts[d] != string.Empty)
                {
                    chara_serihu2[d] = (parts[d]);
                }
            }
        }

        if (set[2] != string.Empty)
        {
            string[] parts = set[2].Split(new[] { "%d" }, System.StringSplitOptions.RemoveEmptyEntries);
            for (int d = 0; d < parts.Length; d++)
            {
                if (parts[d] != string.Empty)
                {
                    chara_serihu3[d] = (parts[d]);
                }
            }
        }

        if (set[3] != string.Empty)
        {
            string[] parts = set[3].Split(new[] { "%d" }, System.StringSplitOptions.RemoveEmptyEntries);
            for (int d = 0; d < parts.Length; d++)
            {
                if (parts[d] != string.Empty)
                {
                    chara_serihu4[d] = (parts[d]);
                }
            }
        }

        if (set[4] != string.Empty)
        {
            string[] parts = set[4].Split(new[] { "%d" }, System.StringSplitOptions.RemoveEmptyEntries);
            for (int d = 0; d < parts.Length; d++)
            {
                if (parts[d] != string.Empty)
                {
                    chara_serihu5[d] = (parts[d]);
                }
            }
        }

        if (set[5] != string.Empty)
        {
            string[] parts = set[5].Split(new[] { "%d" }, System.StringSplitOptions.RemoveEmptyEntries);
            for (int d = 0; d < parts.Length; d++)
            {
                if (parts[d] != string.Empty)
                {
                    chara_serihu6[d] = (parts[d]);
                }
            }
        }
    }


    public void housyuu_end()
    {
        // Acts only after a finished rewarded video has set state 556 and moveTime has passed 30.
        // It then advances to 557 and resets moveTime, so later calls do nothing until 556 is set
        // again.
        if (menu_switch_num == 556 && moveTime > 30)
        {
            if (player_se)
            {
                // The decision sound plays only when sound effects are enabled.
                cz_chara_decide01.volume = 0.3f;
                cz_chara_decide01.PlayOneShot(cz_chara_decide01.clip);
            }

            menu_switch_num = 557;
            moveTime = 0f;
        }
    }


    //Atlas読み込み
    public SpriteAtlas GetAtlasFromAssetBundle(AssetBundle setA, string assetName)
    {
        try
        {
            // The "{0}" format leaves assetName unchanged; a null setA throws
            // NullReferenceException, which is turned into a null result.
            return setA.LoadAsset<SpriteAtlas>(string.Format("{0}", assetName));//スプライトアトラス用ファイル
        }
        catch (System.NullReferenceException)
        {
            return null;
        }
    }

    //スプライト読み込み
    public Sprite GetSpriteFromAssetBundle(AssetBundle setA, string assetName,string exp)
    {
        try
        {
            // Appends the extension, so assetName "icon" with exp "png" loads "icon.png"; a null
            // bundle again yields null.
            return setA.LoadAsset<Sprite>(string.Format("{0}."+exp, assetName));//スプライト用ファイルを読み込んでいる。
        }
        catch (System.NullReferenceException)
        {
            return null;
        }
    }


    //広告呼び出し
    public void ShowAd()
    {//広告を使いまーす
        // When no ad is ready, nothing happens and menu_switch_num is left as it was.
        if (Advertisement.IsReady())
        {
            UnityEngine.Debug.Log("広告開始");

            // 555 marks the ad as in progress until HandleShowResult replaces it.
            menu_switch_num = 555;
            // 広告を表示して、表示し終わったら、コールバックHandleShowResultを呼ぶ
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        GameObject setb = baner.transform.Find("nums1").gameObject;

        // The banner shows the video image while another ad is ready; otherwise it shows the
        // normal image and douga_check is cleared.
        if (Advertisement.IsReady())
        {
            setb.GetComponent<RawImage>().texture = douga_baner;
        }
        else
        {
            setb.GetComponent<RawImage>().texture = nomar_baner;
            douga_check = false;
        }

        // Finished moves to 556, which housyuu_end later advances; Skipped and Failed both go to
        // 4.
        switch (result)
        {
            case ShowResult.Finished:
                // 動画を最後まで再生し終わった場合の処理

                menu_switch_num = 556;
                break;
            case ShowResult.Skipped:
                // 動画を途中でスキップした場合
                menu_switch_num = 4;
                break;
            case ShowResult.Failed:
                // 動画再生に失敗した場合など
                menu_switch_num = 4;
                break;
        }
    }
}
