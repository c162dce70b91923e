/*
 * Handles pointer input on the stage-select screen and fills the stage detail panel. While the
 * button is held, touch_swipe_Event raycasts once per press to find a stage plate or the back
 * button, and it flags a swipe when the drag passes 10 pixels. On release, an unswiped tap on an
 * unlocked plate lays out the stage number, character gauges, item slots, targets, round and stage
 * items, then opens the confirmation panel. mag_setup reads the same tapPoint, currentTapPoint,
 * now_mag and swipe fields and turns the drag into a scroll value that coasts after the swipe
 * ends. The number helpers place digit sprites, and environmental_change toggles the BGM and
 * sound-effect settings.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public partial class menu : MonoBehaviour
{
    /// <summary>
    /// Works in two phases driven by shared fields. While the button is held, it records the press
    /// point, identifies the tapped object on the first frame and flags a swipe. On release, it
    /// acts on tap_stage_num unless swipe_move was set, then clears tap_stage_num, swipe_move and
    /// tap_time so the next press starts fresh.
    /// </summary>
    private void touch_swipe_Event()//タップを見て処理する関数
    {
        int count = Input.touches.Count(t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled);//タッチ判定
        if (Input.GetMouseButton(0))//タッチしたら
        {
            // Refreshed on every held frame, while tapPoint below is set once per press; their
            // difference is the drag used here and in mag_setup.
            currentTapPoint = Input.mousePosition;//タッチしたポイント
            // tap_time is zero on the first held frame of a press, because release resets it and
            // every held frame adds Time.deltaTime, so the raycast runs once per press.
            if (tap_time == 0)//一度だけ処理をする
            {
                tap_X = 0f;//場所指定X取得の初期化
                tap_Y = 0f;//場所指定Y取得の初期化
                tapPoint = Input.mousePosition;//タッチしたポイント
                Ray ray = Main_Camera.ScreenPointToRay(Input.mousePosition);//レイキャストで取得
                RaycastHit hit = new RaycastHit();
                // Hits are limited to distance units from the camera; a miss leaves tap_stage_num
                // as it was.
                if (Physics.Raycast(ray, out hit, distance))//レイを飛ばしてあたり判定の名前によって処理を変える
                {
                    setOb = hit.collider.gameObject;
                    string setOb_name = hit.collider.gameObject.name;//取得したあたり判定の名前
                    // The text after the 12-character prefix is the plate number within the
                    // current world, e.g. a collider named stage_plateM7 gives 7; a non-numeric
                    // suffix makes int.Parse throw.
                    if (setOb_name.StartsWith("stage_plateM"))//ステージ１ゲットして押したらゲームスタート
                    {
                        // Set only while no plate is pending, so the first plate hit in a press is
                        // kept until release clears it.
                        if (tap_stage_num == 0)
                        {
                            tap_stage_num = int.Parse(setOb_name.Substring(12));//プレート名の番号
                        }
                    }
                    if (setOb_name.StartsWith("stage_backbutton"))//戻る
                    {
                        // -1 marks the back button; the release branch handles it apart from plate
                        // numbers, which are positive.
                        tap_stage_num = -1;
                    }
                }
            }
            // Swipe detection here runs only in menu state 12.
            if (menu_switchcount == 12)//ステージ選択画面ワールド２以下のカウント数
            {
                // now_mag keeps the signed drag for mag_setup; the branches below compute its
                // absolute size on each axis.
                now_mag = currentTapPoint - tapPoint;//タッチの差分を指す入れ物
                float tmag_x = 0;
                float tmag_y = 0;
                if (tapPoint.x > currentTapPoint.x)
                {
                    tmag_x = (tapPoint.x - currentTapPoint.x);
                }
                else if (tapPoint.x <= currentTapPoint.x)
                {
                    tmag_x = (currentTapPoint.x - tapPoint.x);
                }
                if (tapPoint.y > currentTapPoint.y)
                {
                    tmag_y = (tapPoint.y - currentTapPoint.y);
                }
                else if (tapPoint.y <= currentTapPoint.y)
                {
                    tmag_y = (currentTapPoint.y - tapPoint.y);
                }
                // Skipped on the first held frame, where tap_time is still zero, so the press
                // frame itself cannot count as a swipe.
                if (tap_time > 0)
                {
                    // A drag of more than 10 pixels on either axis, e.g. press at y=300 and
                    // current y=315, marks a swipe; swipe_move then blocks the tap on release, and
                    // swipe_on lets mag_setup start scrolling.
                    if (tmag_x > 10f || tmag_y > 10f || tmag_x < -10f || tmag_y < -10f)
                    {
                        swipe_on = true;
                        swipe_move = true;
                    }
                }
            }
            // Added after the checks above, which is what makes the next held frame see a nonzero
            // tap_time.
            tap_time += Time.deltaTime;//タッチしてる時間、タッチ時間で操作を変える
        }

        // On release, tap_stage_num is above 0 for a plate, -1 for the back button and 0 when
        // nothing was hit.
        if (Input.GetMouseButtonUp(0))//タッチ終わり
        {
            if (tap_stage_num > 0)//タップした要素は何か
            {
                if (swipe_move != true)//スワイプしてなければ処理する
                {
                    int clear_num;//クリアしたステージカウント
                    int select_num;//選択したステージカウント
                        // Turns the global clear count into a position within the current world of
                        // 40 stages: with world_setcount 2 and stage_clear_situation 45, clear_num
                        // = 46 - 40 = 6, so plates 1 to 6 open and plate 7 does nothing.
                        clear_num = (stage_clear_situation + 1) - ((world_setcount - 1) * 40);//クリアしたステージい+1ワールドカウント*40=ステージクリアの数値
                        // Global stage number used for saving and for matching stage items: plate
                        // 3 in world 2 gives 3 + 40 = 43.
                        select_num = (tap_stage_num) + ((world_setcount - 1) * 40);//選択したステージ+1ワールドカウント(1-1)*40
                        // Holds when tap_stage_num <= clear_num, i.e. the plate is cleared or is
                        // the next one to play.
                        if (clear_num > (tap_stage_num - 1))//選択済みのステージの場合
                        {
                            if (clear_num < tap_stage_num)
                            {
                                stage_selet_aPalne.SetActive(true);//ゲームを遊ぶのか確認とスタート。別のキャンバスへ設定
                                stage_select_num = select_num;//選択したステージをセーブ
                            }
                            else
                            {
                                // Builds the stage detail panel in order: stage number, character
                                // gauges, item slots, targets, round and stage items; then it
                                // shows the confirmation canvas.
                                stage_select_move = 1;//ステージ選択クリック中フラグ０クリックしてない１クリックした。クリック中使わない
                                stage_select_menu.SetActive(true);//ステージ選択メニュー
                                stage_select_menu.transform.localScale = new Vector3(0f, 0f, 0f);//ステージ選択画面用初期化
                                GameObject stage_numO = stage_clear.transform.Find("stage_name").gameObject;//ステージ画面選択オブジェに表示するステージ名取得
                                // The number shown is the global stage number, so plate 3 in world
                                // 2 shows 43.
                                int digit = start.Digit(tap_stage_num + (world_setcount - 1) * 40);//ステージ名用数値を何桁かを取る
                                int now_num = tap_stage_num + (world_setcount - 1) * 40;//ワールド計算したステージ名用数値を入れ物(ペットボトル)に入れる
                                int[] nums = new int[12];                               //ワ－ルド計算したステージ名用数値と桁数を２等分できる入れ物(お盆)⇦桁数を２つ等分して各桁を入れる
                                // Splits the number into digits, lowest first: 43 gives nums[0]=3
                                // and nums[1]=4.
                                for (int i = 0; i < digit; i++)                         //ワールド計算したステージ名用数値を表示するための２桁に等分
                                {
                                    nums[i] = now_num % 10;                             //お盆に入れる為の処理:例.１０１の場合 桁数２ー＞お盆に桁を等分に分ける１０＝[0][1]数値１０１％１０＝[1]
                                    now_num /= 10;                                      //数値を１０で割る１０１を１０＝１０
                                }
                                float sela_pos_w = w * 0.28f;                           //ステージのスプライト数値を変数に入れる
                                float plate_h = sela_pos_w / 316 * 102;
                                float set_pos = 0;
                                float num_w = sela_pos_w / 334 * 82;
                                // Walks the four digit slots from num_4 down to num_1 so the
                                // highest digit is placed leftmost. Each used slot advances
                                // set_pos by half a step before and after, which gives a full step
                                // of num_w/94*65 between digits. For 43, the tens digit lands on
                                // num_2 at half a step and the ones digit on num_1 at one and a
                                // half steps; num_3 and num_4 are hidden.
                                for (int i = 3; i > -1; i--)                            //i=選択画面ステージクリアオブジェ－ー＞数値オブジェをなが
                                {
                                    int no = i + 1;
                                    GameObject Set_num = stage_numO.transform.Find("num_" + no).gameObject;
                                    if (digit > i)
                                    {
                                        set_pos += ((num_w / 94) * 65) / 2;
                                        Set_num.transform.localPosition = new Vector3(set_pos, -(num_w * 0.15f), 0f);
                                        Set_num.GetComponent<Image>().sprite = num_images_s[nums[i]];
                                        Set_num.SetActive(true);
                                        set_pos += ((num_w / 94) * 65) / 2;
                                    }
                                    else
                                    {
                                        Set_num.SetActive(false);
                                    }
                                }
                                // Fields are '&'-separated; index 1, the name, is shown here, and
                                // index 2, the attribute, picks the gauge sprites further down.
                                string[] Set_chardata = oll_chara_database[player_chara_id].Split('&');//キャラデータベース[0] = キャラＩＤ[1] = キャラ名[2] = 属性
                                GameObject obj_chara_sp = stage_select_menu.transform.Find("chara_gegi").gameObject;
                                GameObject obj_chara_name = obj_chara_sp.transform.Find("chara_name").gameObject;//選択画面キャラゲージ＿２キャラ名オブジェ取得
                                obj_chara_name.GetComponent<Text>().text = Set_chardata[1];//キャラ名代入
                                // The targets and the round come from the tapped stage's row.
                                string[] Set_stage_datas = set_stage_data[tap_stage_num].Split(',');//セーブステージデータ取得[0] = ワールドＩＤ[1] = ステージ[2] = ステージ選択アイコン[3] = タッチ数[4] = 必要経験値[5] = ステージアイコン[6] =挑戦できるＬｖ[7]ステージ画像[8+(1,2]数値 )ターゲット１[10+(1,2]数値 )ターゲット２[12+(1,2]数値 )ターゲット３[14+(1,2]数値 )ターゲット４[16]ステージラウンド数
                                // Finds the save entry whose first field equals player_chara_id;
                                // with several matches the last one wins. At least one match is
                                // needed, because first_data[3] is read below and an empty string
                                // splits into a single field.
                                setup_data = string.Empty;//セーブデータキャラ倉庫データ情報代入箱初期化
                                for (int chd = 0; chd < chara_data_count; chd++)//キャラ倉庫[0]=キャラＩＤ[1]=キャラＬｖ[2]=必要経験値[3]=現在の経験値[4]=スキルゲージ[5]編成中[6]演出ランク
                                {
                                    if (chara_database_status[chd] != string.Empty)//キャラ倉庫データ情報が空ではない場合
                                    {
                                        string[] setup_datas = chara_database_status[chd].Split(',');
                                        int chara_set_check = int.Parse(setup_datas[0]);
                                        if (chara_set_check == player_chara_id)
                                        {
                                            setup_data = chara_database_status[chd];//編成中キャラを一致させてセーブデータ情報を代入する
                                        }
                                    }
                                }
                                string[] first_data = setup_data.Split(',');//セーブキャラゲージ情報を箱へ代入する
                                // Field 3 is matched against column 0 of the emprical_value rows,
                                // compared with 100 and displayed below; field 4 feeds the gauge
                                // ratio.
                                int empirical_value = int.Parse(first_data[3]);//演出ランク
                                float empirical_value_out_put = float.Parse(first_data[4]);//経験値
                                int skill_DataRN = int.Parse(first_data[6]);//スキルゲージの累積値
                                GameObject obj_empirical_num = stage_select_menu.transform.Find("emprical_num").gameObject;//選択画面の演出数値オブジェクトを取得
                                float empirical_out_put_oblique = 0f;
                                // For the row whose first column equals field 3, the fill is (a -
                                // (b - x)) / a, with a and b the row's second and third columns
                                // and x field 4. For example, a=100, b=250 and x=220 give 70/100 =
                                // 0.7. With no matching row, the fill stays 0.
                                for (int emp = 0; emp < emprical_value_count; emp++) //ステージ必要経験値を照合させる[0]=演出ランク[1]=必要経験値[2]=必要経験値
                                {//セーブデータ演出ランク＋採用経験値が一致するか確認
                                    string[] set_empirical_value = emprical_value[emp].Split(',');
                                    if (int.Parse(set_empirical_value[0]) == empirical_value)
                                    {//一致する場合演出ランク所持経験値：必要経験値　＝　現在の演出ランクで所有している経験値
                                        float empirical_acquisition_value = float.Parse(set_empirical_value[1]) - (float.Parse(set_empirical_value[2]) - empirical_value_out_put);
                                        empirical_out_put_oblique = empirical_acquisition_value / float.Parse(set_empirical_value[1]);//斜度計算:所持経験値/必要経験値
                                    }
                                }
                                GameObject obj_empirical_sp = stage_select_menu.transform.Find("chara_gegi").transform.Find("gage_main").gameObject;//選択画面演出ゲージオブジェクトを取得
                                // Value 100 overrides the computed ratio with a full gauge and the
                                // max sprite.
                                if (empirical_value == 100)//演出ランクが100の場合
                                {
                                    obj_empirical_sp.GetComponent<Image>().fillAmount = 1f;//ゲージ満タン
                                    obj_empirical_sp.GetComponent<Image>().sprite = empirical_gagi_max_img;//黄色に変える
                                }
                                else
                                {//演出ランクが100ではなかった場合
                                    obj_empirical_sp.GetComponent<Image>().fillAmount = empirical_out_put_oblique;//ゲージ斜度に決められた数値にする
                                    obj_empirical_sp.GetComponent<Image>().sprite = empirical_gagi_img;//赤スプライトに変える。
                                }

                                // Reuses the digit split for field 3, which the three slots below
                                // can show up to three digits of.
                                digit = start.Digit(empirical_value);//数値表示オブジェクト用に演出数値の桁数を取る
                                num_w = sela_pos_w / 334 * 82;
                                now_num = empirical_value;
                                nums = new int[12];
                                for (int i = 0; i < digit; i++)
                                {
                                    nums[i] = now_num % 10;
                                    now_num /= 10;
                                }
                                // The starting x centres the number on zero with a step of
                                // num_w/94*78*0.7: three digits start one step left, two digits
                                // half a step left, and one digit at 0.
                                if (digit == 3)//桁数にあった初期位置に設定する
                                {
                                    set_pos = -((num_w / 94) * 78 * 0.7f);
                                }
                                else if (digit == 2)
                                {
                                    set_pos = -((num_w / 94) * 78 * 0.7f) / 2;
                                }
                                else { set_pos = 0; }
                                // Slots num_3 to num_1 are filled highest digit first, each placed
                                // and then advanced one step; for 25, the 2 sits at -step/2 on
                                // num_2 and the 5 at +step/2 on num_1.
                                for (int i = (3 - 1); i > -1; i--)//選択画面演出画面に数値表示
                                {
                                    int no = i + 1;
                                    GameObject Set_num = obj_empirical_num.transform.Find("num_" + no).gameObject;
                                    if (digit > i)
                                    {
                                        Set_num.transform.localPosition = new Vector3(set_pos, -(num_w * 0.15f), 0f);
                                        Set_num.GetComponent<Image>().sprite = num_images_s[nums[i]];
                                        Set_num.SetActive(true);
                                        set_pos += ((num_w / 94) * 78 * 0.7f);
                                    }
                                    else
                                    {
                                        Set_num.SetActive(false);                                   //桁に収まっていない場合は消す
                                    }
                                }
                                database_charaRN = int.Parse(first_data[1]);                        //キャラのスキルゲージの累積値
                                chara_requirement = int.Parse(first_data[2]);                       //必要経験値
                                GameObject obj_gia_data = stage_select_menu.transform.Find("gia_data").gameObject;
                                GameObject obj_gia_data_num = obj_gia_data.transform.Find("meter").gameObject;//選択画面ゲージのメーターオブジェを取得
                                GameObject obj_gia_num_img = obj_gia_data.transform.Find("icon").gameObject;//オレンジ画面ゲージのアイコンオブジェを取得
                                // The 0.477 factors in numerator and denominator cancel, leaving
                                // field 2 / field 1 * 0.477. For example, 50 and 100 give 0.2385,
                                // so the meter fills to 0.187 + 0.2385 = 0.4255, and equal values
                                // fill it to 0.664.
                                skill_gage_num = (float)((float)(chara_requirement * 0.477f) / (float)(database_charaRN * 0.477f)) * 0.477f;
                                obj_gia_data_num.GetComponent<Image>().fillAmount = 0.187f + skill_gage_num;//ゲージに数値加算を設定する
                                // Attribute codes 1 to 5 pick the matching icon and meter sprites;
                                // any other code leaves the sprites from the previous opening.
                                if (int.Parse(Set_chardata[2]) == 1) { obj_gia_num_img.GetComponent<Image>().sprite = attribute_image1; obj_gia_data_num.GetComponent<Image>().sprite = skill_gagi_img_1; }//取得したオブジェに代入
                                if (int.Parse(Set_chardata[2]) == 2) { obj_gia_num_img.GetComponent<Image>().sprite = attribute_image2; obj_gia_data_num.GetComponent<Image>().sprite = skill_gagi_img_2; }
                                if (int.Parse(Set_chardata[2]) == 3) { obj_gia_num_img.GetComponent<Image>().sprite = attribute_image3; obj_gia_data_num.GetComponent<Image>().sprite = skill_gagi_img_3; }
                                if (int.Parse(Set_chardata[2]) == 4) { obj_gia_num_img.GetComponent<Image>().sprite = attribute_image4; obj_gia_data_num.GetComponent<Image>().sprite = skill_gagi_img_4; }
                                if (int.Parse(Set_chardata[2]) == 5) { obj_gia_num_img.GetComponent<Image>().sprite = attribute_image5; obj_gia_data_num.GetComponent<Image>().sprite = skill_gagi_img_5; }
                                GameObject obj_item_set_count = stage_select_menu.transform.Find("item_set").gameObject;//選択画面アイテムオブジェクトを取得
                                GameObject obj_item_select = stage_select_menu.transform.Find("item_box").gameObject;//アイテムボックスオブジェを取得
                                GameObject obj_item_select_sp = obj_item_select.transform.Find("item_set6").gameObject;//アイテムボックスアイコンオブジェを取得
                                GameObject obj_item_set_sp;
                                GameObject item1_set = obj_item_set_count.transform.Find("items_1").gameObject;
                                // Slot 1 is open at every value and starts with the item_set6
                                // sprite. Slots 2 and 3 open at 30 and 50; below that, their boxes
                                // are hidden and they show item_slot_not.
                                item1_set.GetComponent<Image>().sprite = obj_item_select_sp.GetComponent<Image>().sprite;
                                GameObject item2_set = obj_item_set_count.transform.Find("items_2").gameObject;
                                if (empirical_value >= 30) { item2_box.SetActive(true); item2_set.GetComponent<Image>().sprite = obj_item_select_sp.GetComponent<Image>().sprite; }//イベント１２０までアイテム２使用不可
                                else { item2_box.SetActive(false); item2_set.GetComponent<Image>().sprite = item_slot_not; }//イベント１２０〜使用可能
                                GameObject item3_set = obj_item_set_count.transform.Find("items_3").gameObject;
                                if (empirical_value >= 50) { item3_box.SetActive(true); item3_set.GetComponent<Image>().sprite = obj_item_select_sp.GetComponent<Image>().sprite; }//イベント１８０までアイテム３使用不可
                                else { item3_box.SetActive(false); item3_set.GetComponent<Image>().sprite = item_slot_not; }//イベント１８０〜使用可能
                                // item_setcheck[1..3] hold the item number last placed in each
                                // slot. Each slot matches at most one i, because a cleared entry
                                // becomes 0 and i starts at 1. A stored item with no stock left is
                                // cleared, and a remaining one copies the item_set<number> sprite
                                // into the slot's Image child. itemsetBox is called for the slot
                                // in both cases.
                                for (int i = 1; i < 7; i++)//item_setcheck[]=前回使用したアイテム[]＿アイテム[]番目
                                {
                                    if (item_setcheck[1] == i)
                                    {
                                        if (back_player_itemList[i] <= 0) { item_setcheck[1] = 0; }
                                        if (item_setcheck[1] > 0)
                                        {
                                            obj_item_select_sp = obj_item_select.transform.Find("item_set" + item_setcheck[1]).gameObject;
                                            obj_item_set_sp = item1_set.transform.Find("Image").gameObject;
                                            obj_item_set_sp.GetComponent<Image>().sprite = obj_item_select_sp.GetComponent<Image>().sprite;
                                        }
                                        item_select_check = 1;
                                        itemsetBox(1);
                                    }
                                    if (item_setcheck[2] == i)
                                    {
                                        if (back_player_itemList[i] <= 0) { item_setcheck[2] = 0; }
                                        if (item_setcheck[2] > 0)
                                        {
                                            obj_item_select_sp = obj_item_select.transform.Find("item_set" + item_setcheck[2]).gameObject;
                                            obj_item_set_sp = item2_set.transform.Find("Image").gameObject;
                                            obj_item_set_sp.GetComponent<Image>().sprite = obj_item_select_sp.GetComponent<Image>().sprite;
                                        }
                                        item_select_check = 1;
                                        itemsetBox(2);
                                    }
                                    if (item_setcheck[3] == i)
                                    {
                                        if (back_player_itemList[i] <= 0) { item_setcheck[3] = 0; }
                                        if (item_setcheck[3] > 0)
                                        {
                                            obj_item_select_sp = obj_item_select.transform.Find("item_set" + item_setcheck[3]).gameObject;
                                            obj_item_set_sp = item3_set.transform.Find("Image").gameObject;
                                            obj_item_set_sp.GetComponent<Image>().sprite = obj_item_select_sp.GetComponent<Image>().sprite;
                                        }
                                        item_select_check = 1;
                                        itemsetBox(3);
                                    }
                                }

                                #region//----------------ここからターゲット記載----------------

                                // Fields 4, 6 and 8 hold the three target type codes, where 0 or
                                // less means no target, and the field after each holds
                                // 'sprite@count'. Type 1 counts as a gauge target in t1_setc, and
                                // other types go to t2_setc. t_field keeps each field index in
                                // display order.
                                int t_count1 = 0;//ゲージあり
                                int[] t1_setc = new int[3];//ゲージ設置番号
                                int t_count2 = 0;//ゲージなし
                                int[] t2_setc = new int[3];//ゲージ設置番号
                                int[] t_field = new int[3];//表示順の列番号
                                int next_count = 0;//ターゲット２つの場合５個目より空く処理のカウント
                                // For example, type codes 1, 0 and 2 give next_count 2, t1_setc
                                // {1,0}, t2_setc {0,1} and t_field {4,8}.
                                if (int.Parse(Set_stage_datas[4]) > 0)//ターゲットＩＤ１＜ーゲージの有無
                                {
                                    if (int.Parse(Set_stage_datas[4]) == 1)
                                    { t_count1 += 1; t1_setc[next_count] = t_count1; }//ターゲットの数
                                    else { t_count2 += 1; t2_setc[next_count] = t_count2; }
                                    t_field[next_count] = 4;
                                    next_count += 1;
                                }
                                if (int.Parse(Set_stage_datas[6]) > 0)//ターゲットＩＤ２＜ーゲージの有無
                                {
                                    if (int.Parse(Set_stage_datas[6]) == 1)
                                    { t_count1 += 1; t1_setc[next_count] = t_count1; }//ターゲットの数
                                    else { t_count2 += 1; t2_setc[next_count] = t_count2; }
                                    t_field[next_count] = 6;
                                    next_count += 1;
                                }
                                if (int.Parse(Set_stage_datas[8]) > 0)//ターゲットＩＤ３＜ーゲージの有無
                                {
                                    if (int.Parse(Set_stage_datas[8]) == 1)
                                    { t_count1 += 1; t1_setc[next_count] = t_count1; }//ターゲットの数
                                    else { t_count2 += 1; t2_setc[next_count] = t_count2; }
                                    t_field[next_count] = 8;
                                    next_count += 1;
                                }

                                float w1 = w * 0.8f;//ターゲット表示場所変更

                                float y1 = h * 0.4f;
                                GameObject ob_target1;
                                GameObject tag_plate;
                                // Gauge target size: width w*0.25, with height keeping the
                                // sprite's 871 by 554 proportions.
                                float target_wh = w * 0.25f;
                                float target_wh_h = (target_wh / 871f) * 554f;
                                // Truncated to whole units; five of these give the width of each
                                // count plate.
                                float wid = (int)((w1) * 0.08f);
                                float pos_set1 = -((w1) / 2) + (target_wh / 2);
                                float pos_set2 = 0;
                                // The first x shifts left with the count: 0 for one target, then
                                // -0.75 and -1.125 target widths for two and three targets.
                                if (next_count == 1) { pos_set1 = 0; }
                                if (next_count == 2) { pos_set1 = -(target_wh * 0.75f); }
                                if (next_count == 3) { pos_set1 = -(target_wh * 0.75f * 1.5f); }
                                if (t_count2 == 1) { pos_set2 = 0; }
                                if (t_count2 == 2) { pos_set2 = -(target_wh * 0.75f); }
                                if (t_count2 == 3) { pos_set2 = -(target_wh * 0.75f * 1.5f); }
                                float target_posY = y1 * 0.5f;
                                // Places target_1 to target_<next_count> at height h*0.2. Gauge
                                // targets use the w*0.25 size and the others use w*0.3 with 1151
                                // by 593 proportions; the type code then picks the sprite.
                                for (int i = 0; i < next_count; i++)
                                {
                                    int nu = i + 1;
                                    if (t1_setc[i] > 0)//ターゲットの種類でオブジェの大きさを変更する。
                                    {
                                        target_wh = w * 0.25f;//ゲージありターゲット
                                        target_wh_h = (target_wh / 871f) * 554f;
                                    }
                                    else
                                    {
                                        target_wh = w * 0.3f;//ゲージなしターゲット
                                        target_wh_h = (target_wh / 1151f) * 593f;
                                    }
                                    int ii = t_field[i];
                                    ob_target1 = stage_clear.transform.Find("target_" + nu).gameObject;//表示するオブジェを取得
                                    ob_target1.SetActive(true);
                                    ob_target1.GetComponent<RectTransform>().sizeDelta = new Vector2(target_wh, target_wh_h);//スプライトに合わせたオブジェ設定
                                    // Type 1 takes the sprite index before '@' from
                                    // tareget1_images.
                                    if (Set_stage_datas[ii] == "1")//スプライトデータを変更する
                                    {
                                        string[] chrde = Set_stage_datas[ii + 1].Split('@');
                                        int dec = int.Parse(chrde[0]);
                                        ob_target1.GetComponent<Image>().sprite = tareget1_images[dec];
                                    }
                                    // Type 4 with a sprite index above 1 is shrunk to the gauge
                                    // size and drawn from tareget3_images; indexes 0 and 1 use
                                    // tareget4_images at the size chosen above.
                                    if (Set_stage_datas[ii] == "4")
                                    {
                                        string[] chrde = Set_stage_datas[ii + 1].Split('@');
                                        int dec = int.Parse(chrde[0]);
                                        if (dec > 1)
                                        {
                                            target_wh = w * 0.25f;
                                            target_wh_h = (target_wh / 871f) * 554f;
                                            ob_target1.GetComponent<RectTransform>().sizeDelta = new Vector2(target_wh, target_wh_h);
                                            ob_target1.GetComponent<Image>().sprite = tareget3_images[dec];
                                        }
                                        else
                                        {
                                            ob_target1.GetComponent<Image>().sprite = tareget4_images[dec];
                                        }
                                    }
                                    if (Set_stage_datas[ii] == "3")//潜在能力
                                    {
                                        string[] chrde = Set_stage_datas[ii + 1].Split('@');
                                        int dec = int.Parse(chrde[0]);
                                        target_wh = w * 0.25f;
                                        target_wh_h = (target_wh / 871f) * 554f;
                                        ob_target1.GetComponent<RectTransform>().sizeDelta = new Vector2(target_wh, target_wh_h);
                                        ob_target1.GetComponent<Image>().sprite = tareget3_images[dec];
                                    }
                                    if (Set_stage_datas[ii] == "2")//敵
                                    {
                                        ob_target1.GetComponent<Image>().sprite = tareget2_images[0];
                                    }

                                    // pos_set1 moves on only after gauge targets: by 1.1 widths
                                    // with three targets and 1.25 otherwise. For example, two
                                    // gauge targets at w=1000 sit at x=-187.5 and x=125.
                                    ob_target1.transform.localPosition = new Vector3(pos_set1, target_posY, 0f);//オブジェの場所
                                    tag_plate = stage_clear.transform.Find("taget_text" + nu).gameObject;//ターゲットの数プレートオブジェを取得
                                    tag_plate.SetActive(true);
                                    tag_plate.GetComponent<RectTransform>().sizeDelta = new Vector2((float)(wid * 5), target_wh);
                                    if (t1_setc[i] > 0)
                                    {
                                        if (next_count >= 3) { pos_set1 += target_wh + (target_wh * 0.1f); }
                                        else { pos_set1 += target_wh + (target_wh * 0.25f); }

                                        // The count plate sits 0.3 widths right of the target and
                                        // lower by 10 percent of its height for gauge targets, 20
                                        // percent otherwise.
                                        tag_plate.transform.localPosition = new Vector3(ob_target1.transform.localPosition.x + (target_wh * 0.3f), ob_target1.transform.localPosition.y - (target_wh_h * 0.1f), 0f);
                                    }
                                    else
                                    {
                                        tag_plate.transform.localPosition = new Vector3(ob_target1.transform.localPosition.x + (target_wh * 0.3f), ob_target1.transform.localPosition.y - (target_wh_h * 0.2f), 0f);
                                    }
                                    // The number after '@' becomes the count that
                                    // setStageNum_check draws on the plate.
                                    string[] c_nums = Set_stage_datas[ii + 1].Split('@');
                                    int num = int.Parse(c_nums[1]);
                                    setStageNum_check(tag_plate, num);//数値設定
                                }
                                // Hides slots next_count+1 to 3, e.g. slots 2 and 3 for a single
                                // target and all three when there is none.
                                for (int i = next_count + 1; i < 4; i++)//表示しないオブジェは消しておく
                                {
                                    int nu = i;
                                    ob_target1 = stage_clear.transform.Find("target_" + nu).gameObject;
                                    ob_target1.SetActive(false);
                                    tag_plate = stage_clear.transform.Find("taget_text" + nu).gameObject;
                                    tag_plate.SetActive(false);
                                }
                                #endregion
                                GameObject obj_roundno = stage_select_menu.transform.Find("round").gameObject;
                                GameObject obj_round_img = obj_roundno.transform.Find("round_img").gameObject;
                                // Field 10 is the index into round_image.
                                obj_round_img.GetComponent<Image>().sprite = round_image[int.Parse(Set_stage_datas[10])];
                                GameObject t_comp = getItem1.transform.Find("t_comp").gameObject;//ターゲット説明のオブジェ
                                GameObject item1 = getItem1.transform.Find("target_item").gameObject;
                                GameObject itemsetNum = getItem1.transform.Find("setnum").gameObject;
                                bool item_t_check = false;
                                bool item_up_check = false;
                                // Each non-empty stage_item_box row holds, in field 4, a ';' list
                                // of '&' entries, read in step with the same position of
                                // stage_player_box[i]. An entry whose first value equals the
                                // global select_num shows the item panel, takes its count from
                                // value 3 and its sprite from values 1 and 2. If several entries
                                // match, the last one's sprite and count stay.
                                for (int i = 0; i < stage_item_box_count; i++)//ステージに配置されたアイテムを表示する
                                {
                                    if (stage_item_box[i].Equals(string.Empty)) { continue; }
                                    string[] item_set_data = stage_item_box[i].Split(',');
                                    string[] item_Sets = item_set_data[4].Split(';');
                                    string[] item_pl_Sets = stage_player_box[i].Split(';');
                                    for (int ii = 0; ii < item_Sets.Length; ii++)
                                    {
                                        string[] set_item = item_Sets[ii].Split('&');
                                        string[] set_plitem = item_pl_Sets[ii].Split('&');
                                        if (int.Parse(set_item[0]) == select_num)
                                        {
                                            item_t_check = true;
                                            set_stageitemcheck(itemsetNum, int.Parse(set_item[3]));
                                            // Kind 1 maps subtypes 1 to 5 to stage_item_img 0 to
                                            // 4; kinds 2 to 4 use images 5 to 7.
                                            if (int.Parse(set_item[1]) == 1)
                                            {
                                                if (int.Parse(set_item[2]) == 1) { item1.GetComponent<Image>().sprite = stage_item_img[0]; }
                                                if (int.Parse(set_item[2]) == 2) { item1.GetComponent<Image>().sprite = stage_item_img[1]; }
                                                if (int.Parse(set_item[2]) == 3) { item1.GetComponent<Image>().sprite = stage_item_img[2]; }
                                                if (int.Parse(set_item[2]) == 4) { item1.GetComponent<Image>().sprite = stage_item_img[3]; }
                                                if (int.Parse(set_item[2]) == 5) { item1.GetComponent<Image>().sprite = stage_item_img[4]; }
                                            }
                                            if (int.Parse(set_item[1]) == 2) { item1.GetComponent<Image>().sprite = stage_item_img[5]; }
                                            if (int.Parse(set_item[1]) == 3) { item1.GetComponent<Image>().sprite = stage_item_img[6]; }
                                            if (int.Parse(set_item[1]) == 4) { item1.GetComponent<Image>().sprite = stage_item_img[7]; }
                                            // A 1 in value 1 of the player entry turns on the
                                            // t_comp marker.
                                            if (int.Parse(set_plitem[1]) == 1) { item_up_check = true; }

                                        }
                                    }
                                }
                                if (item_t_check == true) { getItem1.SetActive(true); }
                                else { getItem1.SetActive(false); }
                                if (item_up_check == true) { t_comp.SetActive(true); }
                                else { t_comp.SetActive(false); }
                                // The panel's stage is stored as the global number, e.g. 43, not
                                // the plate number.
                                stage_selet_aPalne.SetActive(true);//ゲームを遊ぶのか確認とスタート。別のキャンバスへ設定
                                stage_select_num = select_num;//ステージ選択選択したステージをセーブＮＯ

                            }
                        }
                }
            }
            else if (tap_stage_num == -1)//まだスタートしてないステージのボタン
            {
                // The back button acts only while stage_select_num is 0, and then it also sets
                // moveTime to -1.
                if (swipe_move != true)//スワイプしてなければ処理する
                {
                    if (stage_select_num == 0)//タップ状況が2だった場合は初めて行くステージの為
                    {
                        menu_switchcount = 9;
                        moveTime = -1f;
                    }
                }
            }
            // Reset on every release, whether or not anything happened, so each press is judged on
            // its own; swipe_on is left for mag_setup to end.
            tap_stage_num = 0;
            swipe_move = false;
            tap_time = 0;
        }
    }

    /// <summary>
    /// select_num 1 toggles BGM and 2 toggles sound effects, each swapping its settings button
    /// between menu_on and menu_off; other values do nothing. Turning BGM on also sets
    /// AudioSource.volume to 1, and both BGM branches set volume_mute to 30.
    /// </summary>
    public void environmental_change(int select_num)
    {
        if (select_num == 1)
        {
            GameObject so_ob = setting_setup.transform.Find("setting_bgm").gameObject;
            if (player_bgm == true)
            {
                player_bgm = false;
                volume_mute = 30;
                so_ob.GetComponent<Image>().sprite = menu_off;
            }
            else
            {
                volume_mute = 30;
                AudioSource.volume = 1f;
                player_bgm = true;
                so_ob.GetComponent<Image>().sprite = menu_on;
            }
        }
        if (select_num == 2)
        {
            GameObject so_ob = setting_setup.transform.Find("setting_se").gameObject;
            if (player_se == true)
            {
                player_se = false;
                so_ob.GetComponent<Image>().sprite = menu_off;
            }
            else
            {
                player_se = true;
                so_ob.GetComponent<Image>().sprite = menu_on;
            }
        }
    }

    /// <summary>
    /// item_data is '&amp;'-separated, with value 1 the kind, value 2 the subtype and value 3 the
    /// count; the sprite mapping matches the stage item list above.
    /// </summary>
    private void items_setup(GameObject itemSet, string item_data)//アイテムをセットして表示する関数、どの表示板に表示するか、表示するデータ
    {
        string[] check = item_data.Split('&');
        GameObject obj_slot = itemSet.transform.Find("target_item").gameObject;//表示板を取得
        GameObject setnum = itemSet.transform.Find("setnum").gameObject;
        // The count is positioned relative to a w*0.35 board with 431 by 254 proportions: w=1000
        // gives x=87.5 and a y of about -25.8.
        setnum.transform.localPosition = new Vector3((w * 0.35f) / 2f / 2f, -((w * 0.35f) / 431 * 254) / 2 * 0.25f, 0f);
        set_stageitemcheck(setnum, int.Parse(check[3]));
        if (int.Parse(check[1]) == 1)//表示するスプライトを選ぶ
        {
            if (int.Parse(check[2]) == 1)
            {
                obj_slot.GetComponent<Image>().sprite = stage_item_img[0];
            }
            if (int.Parse(check[2]) == 2)
            {
                obj_slot.GetComponent<Image>().sprite = stage_item_img[1];
            }
            if (int.Parse(check[2]) == 3)
            {
                obj_slot.GetComponent<Image>().sprite = stage_item_img[2];
            }
            if (int.Parse(check[2]) == 4)
            {
                obj_slot.GetComponent<Image>().sprite = stage_item_img[3];
            }
            if (int.Parse(check[2]) == 5)
            {
                obj_slot.GetComponent<Image>().sprite = stage_item_img[4];
            }
        }
        if (int.Parse(check[1]) == 2)
        {
            obj_slot.GetComponent<Image>().sprite = stage_item_img[5];
        }
        if (int.Parse(check[1]) == 3)
        {
            obj_slot.GetComponent<Image>().sprite = stage_item_img[6];
        }
        if (int.Parse(check[1]) == 4)
        {
            obj_slot.GetComponent<Image>().sprite = stage_item_img[7];
        }
    }

    /// <summary>
    /// Shows nums in up to five digit slots, with num_1 holding the ones digit. Numbers of 100 or
    /// more use narrower digits, 0.0315w instead of 0.07w, with the same 227 by 312 proportions.
    /// </summary>
    private void set_stageitemcheck(GameObject setnumI, int nums)
    {

        int digit = start.Digit(nums);
        int now_num = nums;
        int[] nu = new int[12];//クリア後ステージ名数値が１０か１１で定数３５か３８でオーバーフローが発生したため拡張
        for (int i = 0; i < digit; i++)
        {
            nu[i] = now_num % 10;
            now_num = now_num / 10;
        }
        float adjust = (((w) * 0.35f) * 0.2f); if (nums >= 100) { adjust = (((w) * 0.35f) * 0.09f); }
        // The first slot starts (digit-1)/2 steps right of zero and each slot steps left by
        // adjust, which centres the number: 42 at w=1000 puts the 2 at x=35 and the 4 at x=-35.
        float set_pos_x = 0; if (digit == 1) { set_pos_x = 0; }
        if (digit == 2) { set_pos_x = adjust / 2; }
        if (digit == 3) { set_pos_x = adjust; }
        if (digit == 4) { set_pos_x = adjust + (adjust / 2); }
        if (digit == 5) { set_pos_x = adjust + adjust; }
        // All five slots are sized and positioned, and those beyond the digit count are hidden.
        for (int i = 0; i < 5; i++)
        {
            GameObject Set_numN = setnumI.transform.Find("num_" + (i + 1)).gameObject;//数値オブジェクトを取得
            if (nums < 100) { Set_numN.GetComponent<RectTransform>().sizeDelta = new Vector2(((w) * 0.35f) * 0.2f, (((w) * 0.35f) * 0.2f) / 227f * 312f); }
            else { Set_numN.GetComponent<RectTransform>().sizeDelta = new Vector2(((w) * 0.35f) * 0.09f, (((w) * 0.35f) * 0.09f) / 227f * 312f); }
            Set_numN.transform.localPosition = new Vector3(set_pos_x, 0f, 0f);      //横に並べて表示
            if (i < digit)
            {                                                //桁にあった数字のオブジェ
                Set_numN.SetActive(true);
                Set_numN.GetComponent<Image>().sprite = num_images[nu[i]];
            }
            else { Set_numN.SetActive(false); }
            set_pos_x -= adjust;
        }
    }
    /// <summary>
    /// Two-slot version for target counts, with each digit w*0.065 wide. Two digits straddle zero
    /// with the ones digit on the right; a single digit sits at 0, and an unused slot is hidden and
    /// reset to the 0 sprite. Only the two lowest digits fit.
    /// </summary>
    private void setStageNum_check(GameObject set_Nums, int nums)
    {

        int digit = start.Digit(nums);
        int now_num = nums;
        int[] nu = new int[12];//クリア後ステージ名数値が１０か１１で定数３５か３８でオーバーフローが発生したため拡張
        for (int i = 0; i < digit; i++)
        {
            nu[i] = now_num % 10;
            now_num = now_num / 10;
        }
        float adjust = w * 0.065f;
        float HH = adjust / 227 * 312;
        for (int i = 0; i < 2; i++)
        {//最大数値の桁
            GameObject Set_numN = set_Nums.transform.Find("num_" + (i + 1)).gameObject;//数値オブジェクトを取得
            Set_numN.GetComponent<RectTransform>().sizeDelta = new Vector2(adjust, HH);
            if (digit == 2)
            {
                if (i % 2 == 0)
                {
                    Set_numN.transform.localPosition = new Vector3(adjust * 0.5f, 0f, 0f);
                }
                else { Set_numN.transform.localPosition = new Vector3(-adjust * 0.5f, 0f, 0f); }
             }
            else { Set_numN.transform.localPosition = new Vector3(0f, 0f, 0f); }
            if (i < digit)
            {                                                //桁にあった数字のオブジェ
                Set_numN.SetActive(true);
                Set_numN.GetComponent<Image>().sprite = num_images[nu[i]];
            }
            else
            {
                Set_numN.SetActive(false);
                Set_numN.GetComponent<Image>().sprite = num_images[0];//残ってたら表示する
            }
        }
    }
    /// <summary>
    /// Turns the drag recorded by touch_swipe_Event into swipe_difference, a scroll value held
    /// between 0 and 303. While swipe_on is set, the value moves each frame; afterwards it coasts
    /// for as many calls as moderation counts.
    /// </summary>
    private void mag_setup()
    {
        if (swipe_on == true)//タッチ差分によってタッチしたときの移動可能範囲
        {
            // mag follows now_mag only once the vertical change reaches 2 pixels, so smaller
            // jitter keeps the previous step.
            Vector3 tmag = now_mag - mag;//タッチ差分
            if (tmag.y >= 2)
            {
                mag = now_mag;//上方向に動くと差分する
            }
            if (tmag.y <= -2)
            {
                mag = now_mag;//下方向に動くと差分する
            }
            Vector3 set_mag = currentTapPoint - tapPoint;//現在のタッチ－タッチした距離を格納
            // On an upward drag more than 1 pixel past tapPoint, tapPoint is pulled toward the
            // finger by mag.y/10 while swipe_difference grows by mag.y/100. For example, mag.y=50
            // moves tapPoint 5 pixels and adds 0.5.
            if (set_mag.y > 1)//タッチ差分より移動できる場合
            {
                if (swipe_difference < 303f)//スワイプの距離が303fより小さい場合
                {
                    tapPoint += new Vector3(0, mag.y / 10, 0); //マウスでスワイプした方向にキャラが動く
                    rotation_speed = ((mag.y / 10) * 0.1f);     //回転停止用の速度
                    // The chosen factor sets how fast coasting decays: above speed 2 it keeps 75
                    // percent per frame, otherwise 25 percent.
                    if (rotation_speed > 2f)
                    {
                        rotation_set = 0.75f;                   //MAXは１になるのでそれより大きいと１
                    }
                    else
                    {
                        rotation_set = 0.25f;                   //小さいの場合回転を停止する数値にふん
                    }
                    if (tap_time > 0) { swipe_move = true; }
                    moderation = 20;                            //回転停止用の制限数値を変換
                    swipe_difference += ((mag.y / 10) * 0.1f);  //格納している数値にスワイプの距離を差分する
                }
                // Reaching either bound ends the swipe, and this branch stores 303.
                if (swipe_difference >= 303 || swipe_difference <= 0)//総合的にスワイプの距離が範囲外ならスワイプチェックを外す
                {
                    swipe_difference = 303;
                    swipe_on = false;
                }
            }
            else if (set_mag.y < -1)//タッチ差分よりマイナスの数値で移動できる場合
            {
                // Downward drags reduce swipe_difference while it is above 0; here a speed above
                // -2, the slower one, keeps 75 percent per frame.
                if (swipe_difference > 0)
                {
                    tapPoint += new Vector3(0, mag.y / 10, 0);
                    rotation_speed = ((mag.y / 10) * 0.1f);
                    if (rotation_speed > -2f)
                    {
                        rotation_set = 0.75f;
                    }
                    else
                    {
                        rotation_set = 0.25f;
                    }
                    if (tap_time > 0) { swipe_move = true; }
                    moderation = 20;
                    swipe_difference += ((mag.y / 10) * 0.1f);
                }
                // Leaving the range ends the swipe, and this branch stores 0.
                if (swipe_difference <= 0 || swipe_difference >= 303)
                {
                    swipe_difference = 0;
                    swipe_on = false;
                }
            }
            else//スワイプの距離が小さければスワイプしていないと判定する
            {
                // A drag within 1 pixel of tapPoint ends swiping and leaves the other fields as
                // they are.
                swipe_on = false;//スワイプチェックＯＦＦ
            }
        }
        else if (moderation > 0)
        {
            // Coasting: the last speed shrinks geometrically and is added while the value is
            // inside the range. For example, speed 3 with factor 0.75 adds about 9 in total over
            // 20 frames.
            rotation_speed = rotation_speed * rotation_set;
            if (swipe_difference > 0 && swipe_difference < 303)
            {
                swipe_difference += rotation_speed;//スワイプの移動量が範囲内ならば
            }
            if (swipe_difference <= 0) { swipe_difference = 0; }
            if (swipe_difference >= 303) { swipe_difference = 303; }
            // moderation is set to 20 on each swipe step, so this branch runs for 20 calls after
            // the last one.
            moderation--;
        }
    }
}
