/*
 * Runs the stage-select part of a menu state machine. Each frame, chronicle_zone switches on
 * menu_switchcount and advances the shared moveTime frame counter, firing fades, sounds, item-slot
 * reveals and the hand-off to the game scene at fixed frame thresholds. Tap handlers move
 * menu_switchcount between states. next_charaData and scout_charaData load a scout entry into
 * Pchecks, which touch_on_Event or charaset_stage then posts to the server and shows as the chosen
 * character sprite. touch_on_Event also turns horizontal drags wider than 0.3 of w into page
 * changes through menbaer_select_button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine.Purchasing.MiniJSON;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
 
public partial class menu : MonoBehaviour
{
    /// <summary>
    /// Transform.Rotate takes degrees, so each call turns the first two objects by speeds degrees
    /// about z and the third by the same amount the other way.
    /// </summary>
    private void gia_rotate(float speeds){
        center_gia1.transform.Rotate(new Vector3(0,0,1),speeds);
        center_gia2.transform.Rotate(new Vector3(0,0,1),speeds);
        center_gia3.transform.Rotate(new Vector3(0,0,1),speeds * -1);
	}
    //スカウトタップ
    public void scout_tap(){
        // Takes two taps in state 27. The first, at moveTime 0, starts the animation by setting
        // moveTime to 1. A later tap counts only after frame 41 and when scout_effect_type is 2;
        // it then moves to state 28 and restarts the counter.
        if(menu_switchcount == 27 && moveTime == 0){
            moveTime = 1;
        }
        if(menu_switchcount == 27 && moveTime > 41 && scout_effect_type == 2){
            menu_switchcount = 28;
            moveTime = 0;
        }
    }
    /// <summary>
    /// Whatever world_session holds, the only state this changes is clearing world_select_flag.
    /// </summary>
    private void world_setup(){
        switch(world_session){
        case 1:
            break;
        case 2:
            break;
        case 3:
            break;
        case 4:
            break;
        }
        //ワールドは一つだけ　ステージ選択に戻す
        world_select_flag = false;
    }
    //TAP判定
    public void next_charaData(int selects){
        moveTime = 0;
        // With selects 1, the entry at scout_back_count is both remembered in scout_select and
        // parsed into Pchecks. int.Parse throws on a non-numeric entry.
        if(selects == 1){
            scout_select = scout_back_count;
            string Dresslist = scout_get[scout_back_count];
            this.Pchecks = int.Parse(Dresslist);
        }
        if(selects == 2){
        }
    }
    public void scout_charaData(int selects){
        // Same as next_charaData with selects 1, but the caller gives the index. For example, if
        // scout_get[3] is "12", Pchecks becomes 12 and charaset_stage later loads "chara_012_01".
        moveTime = 0;
        scout_select = selects;
        string Dresslist = scout_get[selects];
        this.Pchecks = int.Parse(Dresslist);
    }
    private void chronicle_zone(){
        // Runs one frame of the current transition. Most cases read moveTime and increment it at
        // the end. States 12 and 13 never increment it, because they wait on input, animation or
        // loading instead.
        switch(menu_switchcount){
        // Fades the white panel in, rebuilds the character menu while the screen is fully covered,
        // fades out, then hands over to state 1 with menu_switch_num 4.
        case 9://1-4 to  cz
            if(moveTime == 0){
				// moveflag stays true for the whole transition and is cleared only at its final
				// frame.
				moveflag = true;
				oll_aPalne_W.SetActive(true);
            	stage_back.SetActive(false);
                if(player_se){
                    czone_menu_01.PlayOneShot(czone_menu_01.clip);//menu01
                }
            }
            if(moveTime < 20){
				// At 0.05 per frame, alpha goes from 0 to 1 over the twenty frames before the
				// rebuild at frame 22.
				oll_aPalne_W.GetComponent<CanvasGroup>().alpha += 0.05f;
            }else if(moveTime == 22){
                stage_roll_flag = false;
                gear.SetActive(true);
                menuImage1.SetActive(true);
                backImage1.SetActive(true);
                chara_select_count = 0;
                stage_back_img.SetActive(false);
                stage_select_num = 0;
                swipe_on = false;
                stage_select_menu.SetActive(false);
                stage_selet_aPalne.SetActive(false);
                tap_stage_num = 0;
                baner.SetActive(true);
                chara_data.transform.localScale = new Vector3(1f,1f,1f);
                float cube_scale = w * 0.3f;
                int menu1_x;
                float[] menu_y = {w * 0.325f *-1f,0,w * 0.325f};
                float menu_posy = (h / 2) - (w / 1080f * 223f) - (cube_scale / 2f);
                int menu_count = 0;
                float chara_save_x = ((0.50555557f * w) / 2f);
                float chara_save_y = chara_save_x / 546f * 572f;
                Debug.Log(chara_save_x + " " + chara_save_y);
                chara_data.transform.localPosition = new Vector3(0,0,0);
                // All sizes scale with w. With w = 1080, change_w is 864 and change_h is 810. When
                // y_out is set, everything shrinks by 0.75 more, so change_w becomes 648 and
                // change_h becomes 587.25.
                float change_w = w *0.8f;
                float change_h = w *0.75f;
                float change_e = w * 0.5f;
                float change_d = w * 0.5f;
                if(y_out){
                    change_w = w * 0.75f *0.8f;
                    change_e = (w * 0.75f *0.5f);
                    change_d = (w * 0.75f *0.5f);
                    change_h = w * 0.75f * 0.725f;
                }
                float save_w = change_w;
                float save_e = change_e;
                float save_d = change_d;;
                // The three images sit on a circle of radius change_h/2, at x = sin(angle)·r and y
                // = cos(angle)·r, so angle 0 is straight up. With r = 405 the first image is at
                // (0, 405). 3.9 and 2.3832 add up to about 2π, so images 2 and 3 mirror each other
                // near (−279, −294) and (279, −294).
                setenmpt_ragian[0] = 0;
                float pos_x = Mathf.Sin(setenmpt_ragian[0]) * (change_h / 2f);   
                float pos_y = Mathf.Cos(setenmpt_ragian[0]) * (change_h / 2f);  
                // Width and height get the same value, so each image is square.
                menuImage1.GetComponent<RectTransform>().sizeDelta = new Vector2(change_w,save_w);
                menuImage1.transform.localPosition = new Vector3(pos_x,pos_y,0);
                setenmpt_ragian[1] = 3.9f;
                pos_x = Mathf.Sin(setenmpt_ragian[1]) * (change_h / 2f);   
                pos_y = Mathf.Cos(setenmpt_ragian[1]) * (change_h / 2f);  
                menuImage2.GetComponent<RectTransform>().sizeDelta = new Vector2(change_e,save_e);
                menuImage2.transform.localPosition  = new Vector3(pos_x,pos_y,0);
                setenmpt_ragian[2] = 2.3832f;
                pos_x = Mathf.Sin(2.3832f) * (change_h / 2f);
                pos_y = Mathf.Cos(2.3832f) * (change_h / 2f);  
                menuImage3.GetComponent<RectTransform>().sizeDelta = new Vector2(change_d,save_d);
                menuImage3.transform.localPosition = new Vector3(pos_x,pos_y,0);
            }else if(moveTime > 30 && moveTime < 50){
                oll_aPalne_W.GetComponent<CanvasGroup>().alpha -= 0.05f;
            }else if(moveTime > 50){
                menu_switchcount = 1;
                menu_switch_num = 4;
                moveTime = -1;
                moveflag = false;
                oll_aPalne_W.SetActive(false);
            }
            moveTime++;
        break;
        
        case 10://2-2 to  cz
        // During frames 0–19, images 2 and 3 slide apart by 0.65·change_w in total, and image 1
        // and chara_data drop by change_w/2. With w = 1080 that is 28.08 per frame sideways and
        // 21.6 down.
        if(moveTime < 20 ){
            float change_w = w *0.8f;
            float save_w = change_w;
            float change_h = w *0.5f;
            float save_h = change_h;
            menu1_moveY = save_w/2;
            float move_speed = save_w * 0.65f / 20;
            menuImage2.transform.localPosition -= new Vector3(move_speed,0);
            menuImage3.transform.localPosition += new Vector3(move_speed,0);
            menuImage1.transform.localPosition -= new Vector3(0,menu1_moveY/20f);
            chara_data.transform.localPosition -= new Vector3(0,menu1_moveY/20f);
        }else if(moveTime > 35 && moveTime < 45){
            float size_w = 0.79351854f * w;
            float size_h = size_w / 857f * 873f;
            // For frames 36–44, chara_data moves back up by a tenth of a quarter of size_h per
            // frame.
            chara_data.transform.localPosition += new Vector3(0,size_h*0.25f/10f);
            oll_aPalne_W.SetActive(true);
        }else if(moveTime <= 65){
            // Alpha is (moveTime − 45)/20, so it is 0 at frame 45 and 1 at frame 65.
            oll_aPalne_W.GetComponent<CanvasGroup>().alpha = 1.0f *((moveTime-45f)/20f);
        }else if(moveTime > 85 && moveTime < 105){
            if(moveTime == 86){
                gear.SetActive(false);
                menuImage1.SetActive(false);
                backImage1.SetActive(false);
                chara_data.SetActive(false);
                stage_back_img.SetActive(true);
                menu_switchcount = 11;
                // Together with the increment below, this starts state 11 at moveTime 62. That
                // lands on its setup step and skips its first-half fade.
                moveTime = 61;
                int set_w = (stage_clear_number+1);
                if(world_select_num > 0){
                    set_w = (stage_clear_number+1) - (world_select_num * 40);
                }
                if(set_w < 41){
                }
                float[] set_w_ragian =    {0,0,0,0,10,10,25,25,46,46,68,68,82,90,98,104,110,120,129,135,150,162,165,179,185,197,204,212,222,229,243,243,262,262,282,279,295,300,306,306,306,306,306,306};
            }
        }
        moveTime++;
        break;
        case 11://cz　to 13 1-3

        // Normally the first half fades the white panel in from frame 31 to 60 at 1/30 per frame.
        // Frame 61 matches no branch.
        if(moveTime < 61){//half
            float change_w = w *1.1f;
            float save_w = w *0.3f;
            float move_speed = (change_w - save_w)/60/1.1f;
            if(moveTime > 30){
                oll_aPalne_W.GetComponent<CanvasGroup>().alpha += 1f/30f;
            }
        }else if(moveTime == 62){
            gear.SetActive(false);
            menuImage1.SetActive(false);
            backImage1.SetActive(false);
            // Selection starts at the last cleared stage. stage_setup has to run before
            // stage_roll_flag turns the roll on.
            stage_select_num = stage_clear_number; 
            stage_select_move = 0;
            stage_setup();
            stage_roll_flag = true;
        }else if(moveTime > 62 && moveTime < 103){
            if(moveTime == 63){      
                if(player_se){
                  czone_open01.PlayOneShot(czone_open01.clip);
                }
            }
            // The white panel fades out over 30 frames. Meanwhile the stage menu grows by 0.1 per
            // frame until its x scale reaches 1 (ten frames from 0); after that the backdrop is
            // shown.
            oll_aPalne_W.GetComponent<CanvasGroup>().alpha -= 1f/30f;
            if(stage_select_menu.transform.localScale.x < 1){
                stage_select_menu.transform.localScale += new Vector3(0.1f,0.1f,0);
            }else{
                stage_back.SetActive(true);
            }
        }else if(moveTime == 104){
            moveflag = false;
			oll_aPalne_W.SetActive(false);
            menu_switchcount = 12;
            tap_time = 0;
            stage_back.SetActive(true);
            // If an item slot was opened, the reveal sequence in state 120 runs before idle
            // selection. It restarts at 0 because of the trailing increment.
            if(item_slot_open1 || item_slot_open2){
                menu_switchcount = 120;
                moveTime = -1;
            }
        }
        moveTime++;
        break;
        case 120:
        // Frame 0 puts the effect at the opened slot's position relative to item_set. If both
        // flags are set, the else-if places it only at slot 1, though the later steps update both
        // slots. Transform.Find returns null for a missing child, so .gameObject would throw.
        if(moveTime == 0){
            item_open.SetActive(true);
            GameObject item_sets = stage_select_menu.transform.Find("item_set").gameObject;
            GameObject item_box = stage_select_menu.transform.Find("item_box").gameObject;
            GameObject items2 = item_sets.transform.Find("items_2").gameObject;
            GameObject items3 = item_sets.transform.Find("items_3").gameObject;
            float shotx = 0;
            float shoty = 0;
            if(item_slot_open1){
                shotx = item_sets.transform.localPosition.x - items2.transform.localPosition.x;
                shoty = item_sets.transform.localPosition.y + items2.transform.localPosition.y;
            }else if(item_slot_open2){
                shotx = item_sets.transform.localPosition.x + items3.transform.localPosition.x;
                shoty = item_sets.transform.localPosition.y + items3.transform.localPosition.y;
            }   
            if(player_se){
                slot_poen01.PlayOneShot(slot_poen01.clip);
            }
            shotEffect.gameObject.SetActive(true);
            shotEffect.transform.localPosition = new Vector3(shotx,shoty,0);
            shotEffect.Play();
        }
        // Frames 10–39 fade the slot image's alpha by 1/30 per frame, which is down to 0 over 30
        // frames.
        if(moveTime >= 10 && moveTime < 40){
            GameObject item_sets = stage_select_menu.transform.Find("item_set").gameObject;
            if(item_slot_open1){
                GameObject items2 = item_sets.transform.Find("items_2").gameObject;
                Image itemcolors = items2.GetComponent<Image>();
                itemcolors.color -=  new Color(0,0,0,1f/30f);
            }
            if(item_slot_open2){
                GameObject items3 = item_sets.transform.Find("items_3").gameObject;
                Image itemcolors = items3.GetComponent<Image>();
                itemcolors.color -=  new Color(0,0,0,1f/30f);
            }
        }
        // item_open grows by 1 in total over frames 60–89 and shrinks by the same amount over
        // frames 180–209, which returns it to its starting scale.
        if(moveTime >= 60 && moveTime < 90){
            item_open.transform.localScale +=  new Vector3(1f/30f,1f/30f,0);
        }
        if(moveTime >= 180 && moveTime < 210){
            item_open.transform.localScale -=  new Vector3(1f/30f,1f/30f,0);
        }
        // At frame 210 both flags are cleared, so the reveal does not run again.
        if(moveTime == 210){
            menu_switchcount = 12;
            item_slot_open1 = false;
            item_slot_open2 = false;
        }
        // This runs in the same frame as the first scale step. It gives the slot the sprite from
        // item_set6, makes it fully opaque again and shows the matching box.
        if(moveTime == 60){
            GameObject item_sets = stage_select_menu.transform.Find("item_set").gameObject;
            GameObject item_box = stage_select_menu.transform.Find("item_box").gameObject;
            GameObject item_back = item_box.transform.Find("item_set6").gameObject;
            if(item_slot_open1){
                GameObject items2 = item_sets.transform.Find("items_2").gameObject;
                items2.GetComponent<Image>().sprite = item_back.GetComponent<Image>().sprite;
                items2.GetComponent<Image>().color =  new Color(1,1,1,1);
                item2_box.SetActive(true);
            }
            if(item_slot_open2){
                GameObject items3 = item_sets.transform.Find("items_3").gameObject;
                items3.GetComponent<Image>().sprite = item_back.GetComponent<Image>().sprite;
                items3.GetComponent<Image>().color =  new Color(1,1,1,1);
                item3_box.SetActive(true);
            }
        }
        moveTime++;
        
        break;
        case 12://cz-03
        // Idle stage selection reads swipes every frame. moveTime is not advanced here.
        touch_swipe_Event();
        if(stage_select_num == 0){
        }else{
            if(stage_select_move == 1){
                if(stage_select_menu.transform.localScale.x < 1){
                    stage_select_menu.transform.localScale += new Vector3(0.1f,0.1f,0);
                }else{
                    stage_select_move = 0;
                }
            }
            // stage_select_move 2 sends control back to state 9, which plays the transition back
            // to the character menu.
            if(stage_select_move == 2){
                menu_switchcount = 9;
                moveTime = 0;
            }
        }
        break;
        case 13:
        // While the door animation plays, the music volume drops by 0.04 per frame, which takes 25
        // frames from 1 to 0.
        if(door_animation.door_anima){
            if(player_bgm){
                AudioSource.volume -= 0.04f;
            }
        }else if(load_end == 1 && game_play == true){
            // Field 17 of the comma-separated stage data chooses the background. A value with '@'
            // takes the number after it; a non-empty value without '@' means 1. The data needs at
            // least 18 fields or the indexing throws.
            string[] data1 = stage_data.Split(',');
            int s_bgs = 0;
            if(data1[17] != String.Empty){
                if(data1[17].IndexOf('@') >= 0){
                    string[] data2 = data1[17].Split('@');
                    if(data2[1] != String.Empty){
                        s_bgs = int.Parse(data2[1]);
                    }
                }else{
                    s_bgs = 1;
                }
            }
            string set_bgs = String.Empty;
            // The number is padded to three digits: 7 becomes "007", 42 becomes "042", 123 stays
            // "123". Zero or unset falls back to "001".
            if(s_bgs >= 100){
                set_bgs = String.Empty + s_bgs;
            }else if(s_bgs >= 10){
                set_bgs = "0" + s_bgs;
            }else if(s_bgs > 0){
                set_bgs = "00" + s_bgs;
            }else{
                set_bgs = "001";
            }
            if(y_out){
                assetBundleBack = AssetBundle.LoadFromFile(Application.persistentDataPath + "/backs_s" + set_bgs);
            }else{
                assetBundleBack = AssetBundle.LoadFromFile(Application.persistentDataPath + "/backs_" + set_bgs);
            }
            // Moving to state 14 makes this block run only once. start.selectdata tells the next
            // scene what to set up (2, or 6 when speech_check is 1).
            menu_switchcount = 14;
            start.selectdata = 2;
            if(speech_check == 1){
                start.selectdata = 6;
            }
            SceneManager.LoadSceneAsync("setup_manager");
            // Unload(false) frees the bundles but keeps assets already loaded from them.
            assetBundleShop.Unload(false);
            assetBundleShop = null;
            assetBundleScout.Unload(false);
            assetBundleScout = null;
        }
        break;
        case 16:
        if(moveTime == 0){
        }
        // State 16 only counts frames until item_get_back returns control to state 12.
        moveTime++;
        break;
        case 15:
        // On the first frame, a pending new clear is consumed and the progress bar animates.
        // Otherwise stage_clear_adjustment is set and the state goes straight to idle selection,
        // or to 16 when start.item_get_check is set.
        if(moveTime == 0){
            if(new_clear == 1){
                new_clear = 0;
            }else{
                stage_clear_adjustment = true;
            }
        }
        if(stage_clear_adjustment){
            menu_switchcount = 12;
            stage_select_num = 0;
            if(start.item_get_check){
                menu_switchcount = 16;
            }
        }else{
            int save_getStage_sum = 0;
            // The bar index is relative to the current world of 40 stages. For example,
            // stage_clear_number 45 with world_select_num 1 selects bar_5.
            save_getStage_sum = stage_clear_number - world_select_num * 40;
            if(moveTime == 0){
                GameObject bar = bar_set.transform.Find("bar_"+save_getStage_sum).gameObject;
                bar.SetActive(true);
            }
            if(moveTime < 21){
                int getStage_1 = save_getStage_sum;
                GameObject bar = bar_set.transform.Find("bar_"+getStage_1).gameObject;
                // Fill goes from 0 at frame 0 to 1 at frame 20.
                bar.GetComponent<Image>().fillAmount = 1f*moveTime/20f;
            }else if(moveTime == 22){
                int set_w = (stage_clear_number+1);
                set_w = (stage_clear_number+1) - (world_select_num * 40);
                if((stage_clear_number+1) > 40){
                    
                }
                menu_switchcount = 12;
                stage_select_num = 0;
                if(start.item_get_check){
                    menu_switchcount = 16;
                    // −1 plus the trailing increment starts state 16 at moveTime 0.
                    moveTime = -1;
                }
            }
        }
        moveTime++;
        break;
        }
    }
    public void item_get_back(){
        // Only state 16 reacts, so taps in other states do nothing.
        if(menu_switchcount == 16){
            menu_switchcount = 12;
        }
    }
    private void touch_on_Event(){
        float greater_Count = Input.touches.Count(t => t.phase != TouchPhase.Canceled && t.phase != TouchPhase.Ended);
        if(Input.GetMouseButton(0)){
            // The raycast and button handling run only on the first frame of a press. After that,
            // tap_time holds accumulated seconds, so later frames skip straight to drag tracking.
            if(tap_time == 0){
                tapPoint = Input.mousePosition;
                Ray ray = Main_Camera.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit = new RaycastHit();
                if (Physics.Raycast(ray, out hit, distance)){
                    setOb = hit.collider.gameObject;
                    string gameName = hit.collider.gameObject.name;//タップしたオブジェクトの名前
                    if(gameName.StartsWith("stage_map")){
                    }
                    if(gameName.StartsWith("Cpanel")){
                    }
                    if(gameName.StartsWith("select_")){//キャラ選択ボタン
                        // The part after "select_" must be an integer or int.Parse throws. 1
                        // confirms the scout pick and opens state 43; 2 opens member selection in
                        // state 42.
                        int data_type = int.Parse(gameName.Replace("select_", string.Empty));
                        if(data_type == 1){
                            // When no pick is pending, player_chara_id keeps its earlier value,
                            // and that value is what gets posted.
                            if(Pchecks > 0){
                                player_chara_id = Pchecks;
                                serihu_dataload(1);
                            }
                            string API = "http://game-server.example/setup/returns/chara_datas_select.php";
                            Dictionary<string, string> postData = new Dictionary<string, string>();
                            postData.Add("uuid", start.gameids);
                            postData.Add("player_chara", String.Empty + player_chara_id);
                            StartCoroutine(HttpPost(API, postData));
                            GameObject selector = stage_select_menu.transform.Find("chara_set").gameObject;
                            GameObject cha_image = selector.transform.Find("Image").gameObject;
                            string dress_intes = String.Empty;
                            if(Pchecks >= 100){
                                dress_intes = String.Empty + Pchecks;
                            }else if(Pchecks >= 10){
                                dress_intes ="0"+Pchecks;
                            }else if(Pchecks > 0){
                                dress_intes ="00"+Pchecks;
                            }
                            Sprite setChara = GetSpriteFromAssetBundle(date_get.assetBundleCharaS[Pchecks], "chara_" + dress_intes + "_01", "png");
                            cha_image.GetComponent<Image>().sprite =
                                setChara;
                            menu_switchcount = 43;
                            // −1 lets state 43 start counting from 0 after the increment.
                            moveTime = -1;
                        }
                        if(data_type == 2){
                            menu_switchcount = 42;
                            menber_select.SetActive(true);
                            moveTime = -1;
                        }
                    }
                }
            }
            // Swipe paging runs only while no scout pick is pending.
            if(Pchecks == 0){
            swipe_TapPoint = Input.mousePosition;
            tap_time += Time.deltaTime;
            float cube_scrool_size = w * 0.3f;
            if(swipe_TapPoint.x > tapPoint.x){
                if(swipe_tapmove == 0){
                    delay_swipe_TapPoint = tapPoint;
                    if(delay_swipe_TapPoint.x < 0){
                        swipe_backpoint = delay_swipe_TapPoint.x * -1;
                    }else{
                        swipe_backpoint = 0;
                    }
                }
                swipe_tapmove++;
                // swipe_backpoint appears on both sides and cancels out, so the test is just drag
                // distance against 0.3·w (324 at w = 1080).
                if(swipe_TapPoint.x + swipe_backpoint- (tapPoint.x + swipe_backpoint) > cube_scrool_size){
                    swipe_tapmove = 0;
                    tap_time = 0;
                    swipe_backpoint = 0;
                    swipe_TapPoint = Vector3.zero;
                    delay_swipe_TapPoint = Vector3.zero;
                    // Zeroing tapPoint and tap_time makes the next held frame take a fresh start
                    // point. A long drag therefore pages once for every 0.3·w travelled.
                    tapPoint = Vector3.zero;
                    if(chara_select_count > 0){
                        menbaer_select_button(chara_select_count);
                    }
                }else{
                }
            }
            if(swipe_TapPoint.x < tapPoint.x){
                if(swipe_tapmove == 0){
                    delay_swipe_TapPoint = tapPoint;
                    if(delay_swipe_TapPoint.x > 0){
                        swipe_backpoint = delay_swipe_TapPoint.x * -1;
                    }else{
                        swipe_backpoint = 0;
                    }
                }
                swipe_tapmove++;
                if(swipe_TapPoint.x + swipe_backpoint- (tapPoint.x + swipe_backpoint) < cube_scrool_size * -1){
                swipe_backpoint = 0;
                swipe_tapmove = 0;
                tap_time = 0;
                swipe_TapPoint = Vector3.zero;
                delay_swipe_TapPoint = Vector3.zero;
                tapPoint = Vector3.zero;
                    // The page limit is chara_data_count / 12 truncated to a whole number, so 30
                    // gives 2.
                    double x = System.Math.Truncate((double)(chara_data_count / 12));
                    int bs = (int)x;
                    if(chara_select_count < bs){
                        menbaer_select_button(chara_select_count + 2);
                    }
                }else{
                }
            }
            }
        }
        // Releasing the press clears all drag state, so the next press starts a new tap.
        if(Input.GetMouseButtonUp(0)){
            tap_time = 0;
            swipe_tapmove = 0;
            swipe_TapPoint = Vector3.zero;
            delay_swipe_TapPoint = Vector3.zero;
            tapPoint = Vector3.zero;
            
        }
    }
    public void charaset_stage(){
     // Public version of the select_1 confirm. It also plays a sound at 0.6 volume, updates
     // listC_data and hides picbook_elaborated.
     if(Pchecks > 0){
        player_chara_id = Pchecks;
        serihu_dataload(1);
    }
    string API = "http://game-server.example/setup/returns/chara_datas_select.php";
    Dictionary<string, string> postData = new Dictionary<string, string>();
    postData.Add("uuid", start.gameids);
    postData.Add("player_chara", String.Empty + player_chara_id);
    StartCoroutine(HttpPost(API, postData));
    GameObject selector = stage_select_menu.transform.Find("chara_set").gameObject;
    GameObject cha_image = selector.transform.Find("Image").gameObject;
    string dress_intes = String.Empty;
    // Ids are padded to three digits, so 5 gives the sprite name "chara_005_01". When Pchecks is
    // 0, the name stays "chara__01" and index 0 of assetBundleCharaS is used.
    if(Pchecks >= 100){
        dress_intes = String.Empty + Pchecks;
    }else if(Pchecks >= 10){
        dress_intes ="0"+Pchecks;
    }else if(Pchecks > 0){
        dress_intes ="00"+Pchecks;
    }
    if(player_se){
        cz_chara_decide01.volume = 0.6f;
        cz_chara_decide01.PlayOneShot(cz_chara_decide01.clip);
    }
    Sprite setChara = GetSpriteFromAssetBundle(date_get.assetBundleCharaS[Pchecks], "chara_" + dress_intes + "_01", "png");
    cha_image.GetComponent<Image>().sprite = setChara;
    listC_data.GetComponent<Image>().sprite = setChara;
    menu_switchcount = 43;
    picbook_elaborated.SetActive(false);
    }
    private void touch_skip_Event(){
        float greater_Count = Input.touches.Count(t => t.phase != TouchPhase.Canceled && t.phase != TouchPhase.Ended);
        if(Input.GetMouseButton(0)){
        // Here tap_time counts frames, so only the first frame of each press acts. In state 110 a
        // tap skips ahead only after frame 150; in state 111 it skips at once.
        if(tap_time == 0){
            if(menu_switchcount == 110){
                if(moveTime > 150){
                    moveTime = 0;
                    menu_switchcount = 111;
                }
            }else if(menu_switchcount == 111){
                moveTime = 0;
                menu_switchcount = 112;
            }else if(menu_switchcount == 120){
                // In state 120, a tap hides login_bar and switches to state 2.
                login_bar.SetActive(false);
                menu_switchcount = 2;
            }
        }
        tap_time++;
        }
        if(Input.GetMouseButtonUp(0)){
            tap_time = 0;
        }
    }
    
}
