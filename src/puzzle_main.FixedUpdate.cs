using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using Assets.SimpleAndroidNotifications;
using SimpleJSON;
using UnityEngine.EventSystems;

public partial class puzzle_main : MonoBehaviour
{
    /// <summary>
    /// Runs once per physics step, so every counter in the state machine (wait_time,
    /// skill_wait_time, control_time and the rest) counts physics steps, not rendered frames. The
    /// background scroll and request replay always run; everything else is skipped while
    /// timeout_set is up.
    /// </summary>
    void FixedUpdate()
    {
        // Four layers scroll left. k_p maps k = 0, 1, 2, 3 to 0, 1, 0, 1, so layers 0 and 2 share
        // the slow speed and layers 1 and 3 share the fast one.
        for (int k = 0; k < 4; k++)
        {
            int k_p = k;

            if (k_p >= 2)
            {
                k_p = k - 2;
            }

            // sousa is 0.02 for k_p 0 and 0.10 for k_p 1. With w = 1080 the factor w / 3000 is
            // 0.36, so the step is 0.0072 or 0.036 local units and the fast pair moves five times
            // as far each step.
            float sousa = 0.02f + ((0.08f) * k_p);
            backImage_set3_pac[k].Translate(-((float)(w / 3000.0f) * sousa), 0, 0);
            // Wraps a layer that has passed x = -1 by adding 2 to x: test_x_no is x + 1 and the
            // new x is 1 + test_x_no, so x = -1.01 becomes 0.99. The overshoot carries over, so
            // the layers keep their spacing instead of snapping to one start point.
            if (backImage_set3_pac[k].localPosition.x < -1)
            {
                float test_x_no = 1 + backImage_set3_pac[k].localPosition.x;
                backImage_set3_pac[k].localPosition = new Vector3(1 + test_x_no, backImage_set3_pac[k].localPosition.y, backImage_set3_pac[k].localPosition.z);
            }

        }

        // Requests parked in timeout_check are replayed in two stages. The first step that sees a
        // non-empty queue only sets time_out_move to 1, and the replay waits until time_checkon
        // has become true.
        if (timeout_check._url_count > 0)
        {
            if (timeout_check.time_out_move == 0)
            {
                timeout_check.time_out_move = 1;
            }
            else if (timeout_check.time_checkon == true)
            {
                // Each queued name and JSON body goes back out through returnPost and its slot is
                // blanked. The count, time_out_move and time_checkon are then cleared, so a
                // request queued later starts the two-stage wait again.
                for (int i = 0; i < timeout_check._url_count; i++)
                {
                    returnPost(timeout_check._url_name[i], timeout_check._url_postDictJson[i]);
                    timeout_check._url_name[i] = string.Empty;
                    timeout_check._url_postDictJson[i] = string.Empty;
                }
                timeout_check._url_count = 0;
                timeout_check.time_out_move = 0;
                timeout_check.time_checkon = false;

            }
        }
        // Sets time_out_move to 1 again if it is 0 while requests remain queued after the block
        // above has run.
        if (timeout_check._url_count > 0)
        {
            if (timeout_check.time_out_move == 0)
            {
                timeout_check.time_out_move = 1;
            }
        }

        // While timeout_set is true nothing in the else branch runs: effects, audio fades and the
        // whole switchcount state machine stand still until the flag is cleared here.
        if (timeout_set == true)
        {
            // The pause lifts only after retry_check is set and every one of url_start[0..9] is
            // false. A single slot still true keeps both flags raised for another step.
            if (retry_check == true)
            {
                bool nex = true;
                for(int ca = 0;ca < 10;ca++)
                {
                    if(url_start[ca]==true)
                    {
                        nex = false;
                    }
                }
                if(nex == true)
                {
                    retry_check = false;
                    timeout_set = false;
                }
            }
            
        }
        else
        {
            int kk = 2;
            // setWaveFlag drives the ripple effect. Each cell with a non-zero setWaveNum owns the
            // ripple object setWave[setWaveNum], and setWaveTime for that cell counts its steps;
            // three child rings start 3 steps apart.
            if (setWaveFlag == true)
            {
                bool wef = true;
                for (int hh = 0; hh < MAX_X; hh++)
                {
                    for (int xx = 0; xx < MAX_Y; xx++)
                    {
                        if (setWaveNum[hh, xx] > 0f)
                        {
                            // Any live ripple keeps wait_time at 0, so a state that compares
                            // wait_time sees 0 while a ripple runs.
                            wait_time = 0;
                            // At ripple step 5 the screen shake starts and del_time_lag_flag is
                            // raised. A shake that is already running is left alone, so shake_time
                            // is not restarted.
                            if (setWaveTime[hh, xx] == 5)
                            {
                                if (shake_flag == false)
                                {
                                    shake_flag = true;
                                    shake_time = 0;
                                }
                                if (del_time_lag_flag == false)
                                {
                                    del_time_lag_flag = true;
                                }
                            }
                            // wef stays true only if no cell had a ripple, which triggers the full
                            // reset below. zz stays true only if none of the three rings was in
                            // its grow or fade window this step.
                            wef = false;
                            bool zz = true;
                            // Transform.Find returns null for a missing child, so each ripple
                            // object needs children named set1, set2 and set3 or the .gameObject
                            // access throws.
                            GameObject se1 = setWave[setWaveNum[hh, xx]].transform.Find("set1").gameObject;
                            GameObject se2 = setWave[setWaveNum[hh, xx]].transform.Find("set2").gameObject;
                            GameObject se3 = setWave[setWaveNum[hh, xx]].transform.Find("set3").gameObject;

                            // Ring 1 grows for t = 0..9 to bpW * 3 * t / 10 at full opacity. For t
                            // = 10..15 it keeps its size and fades with alpha (5 - (t - 10)) / 5,
                            // which is 1.0 at t = 10, 0.6 at t = 12 and 0 at t = 15.
                            if (setWaveTime[hh, xx] < 10)
                            {
                                float ws = (((bpW * 3.0f) * (setWaveTime[hh, xx] / 10.0f)));
                                se1.GetComponent<RectTransform>().sizeDelta = new Vector2(ws, ws);
                                se1.GetComponent<CanvasGroup>().alpha = 1;
                                se1.SetActive(true);
                                zz = false;
                            }
                            else
                            if (setWaveTime[hh, xx] < 16)
                            {
                                se1.GetComponent<CanvasGroup>().alpha = (5 - (setWaveTime[hh, xx] - 10)) / 5.0f;
                                zz = false;
                            }

                            // Ring 2 runs the same curve on t - 3: it appears at t = 4, grows
                            // until t = 12 and fades over t = 13..18.
                            if ((setWaveTime[hh, xx] - 3) > 0)
                            {
                                if ((setWaveTime[hh, xx] - 3) < 10)
                                {
                                    float ws = (((bpW * 3.0f) * ((setWaveTime[hh, xx] - 3) / 10.0f)));
                                    se2.GetComponent<RectTransform>().sizeDelta = new Vector2(ws, ws);
                                    se2.GetComponent<CanvasGroup>().alpha = 1;
                                    se2.SetActive(true);
                                    zz = false;
                                }
                                else
                                if ((setWaveTime[hh, xx] - 3) < 16)
                                {
                                    se2.GetComponent<CanvasGroup>().alpha = (5 - (setWaveTime[hh, xx] - 10 - 3)) / 5.0f;
                                    zz = false;
                                }
                            }

                            // Ring 3 follows on t - 6: it is visible from t = 7, grows until t =
                            // 15 and fades over t = 16..21.
                            if ((setWaveTime[hh, xx] - 6) > 0)
                            {
                                if ((setWaveTime[hh, xx] - 6) < 10)
                                {
                                    float ws = (((bpW * 3.0f) * ((setWaveTime[hh, xx] - 6) / 10.0f)));
                                    se3.GetComponent<RectTransform>().sizeDelta = new Vector2(ws, ws);
                                    se3.GetComponent<CanvasGroup>().alpha = 1;
                                    se3.SetActive(true);
                                    zz = false;
                                }
                                else
                                if ((setWaveTime[hh, xx] - 6) < 16)
                                {
                                    se3.GetComponent<CanvasGroup>().alpha = (5 - (setWaveTime[hh, xx] - 10 - 6)) / 5.0f;
                                    zz = false;
                                }
                                
                            }

                            // The step count advances before the end checks. When t is 22, no ring
                            // is inside a window, so zz clears that cell's ripple on that step.
                            setWaveTime[hh, xx]++;

                            if (setWaveTime[hh, xx] > 30)
                            {
                                setWaveTime[hh, xx] = 0;
                                setWaveNum[hh, xx] = 0;
                            }

                            if (zz == true)
                            {
                                setWaveTime[hh, xx] = 0;
                                setWaveNum[hh, xx] = 0;
                            }

                        }
                    }
                }
                // Once no cell has a ripple, every ripple object 1..MAX_X * MAX_Y is hidden and
                // the tables are zeroed. wee walks the grid in row order, so setWave needs at
                // least MAX_X * MAX_Y + 1 entries; index 0 is not touched here.
                if (wef == true)
                {
                    int wee = 1;
                    for (int hh = 0; hh < MAX_X; hh++)
                    {
                        for (int xx = 0; xx < MAX_Y; xx++)
                        {
                            setWave[wee].gameObject.SetActive(false);
                            setWaveTime[hh, xx] = 0;
                            setWaveNum[hh, xx] = 0;
                            wee++;
                        }
                    }
                    setWaveFlag = false;
                }
            }
            // Each effect updater below runs once per step while its own flag or counter is set.
            // The flags are raised elsewhere, and impulse_setup and takara_setup, shown further
            // down, lower their own when done. All of them run before the state machine, so a
            // state sees the effect positions already advanced for this step.
            if (gia_getcount > 0f)
            {
                gia_getset();
            }
            if (serihu_flag == true)
            {
                serihu_setup();
            }
            if (get_gia_flag == true)
            {
                get_gia_move();
            }
            if (painting_flag == true)
            {
                painting_setup();
            }
            if (shot_flag == true)
            {
                set_shot_effect();
            }
            if (color_bom_flag == true)
            {
                // A colour bomb in progress pins wait_time to 0, like a live ripple.
                wait_time = 0;
                set_color_effect();
            }
            if (powrE_flag == true)
            {
                set_powr_effect();
            }
            if (player_chara_anime == true)
            {
                player_chara_anime_set();
            }
            if (obstacle_deleffect_flag == true)
            {
                obstacle_deleffect();
            }
            if (panel_deleffect_flag == true)
            {
                panel_deleffect();
            }
            if (shake_flag == true)
            {
                shake_screen();
            }
            if (item_shoot_flag == true)
            {
                item_shoot_check();
            }
            if (enemy_action == true)
            {
                enemy_animation();
            }
            if (impulse_check_flag == true)
            {
                impulse_setup();
            }
            if (sma_flag == true)
            {
                skill_max_setup();
            }
            if (warp_flag == true)
            {
                warp_motion();
            }
            if (conbo_flag == true)
            {
                conbo_seup();
            }
            if (takara_drop_count > 0)
            {
                takara_setup();
            }
            if (uniE_anime_flag == true)
            {
                uni_animation();
            }
            
            // With background music switched off, volume_mute counts down and the music source
            // fades.
            if (menu.player_bgm == true)
            {

            }
            else
            {
                // Volume is volume_mute / 30, so 30 gives 1.0 and 15 gives 0.5; the step that
                // reaches 0 sets exactly 0.
                if (volume_mute > 0)
                {
                    AudioSource.volume = (float)(volume_mute / 30.0f);
                    volume_mute--;
                    if (volume_mute == 0)
                    {
                        AudioSource.volume = (float)0;
                    }
                }
            }
            // Each step of skill_up_time adds 0.098 / database_charaRN to the gauge, so five steps
            // add 0.49 / database_charaRN. That is one unit of the 0.49-wide range case 124 uses
            // (0.20 + chara_requirement * 0.49 / database_charaRN). With database_charaRN = 10
            // that is 0.0098 a step and 0.049 over five.
            if (skill_up_time > 0f)
            {
                GameObject ski = skill_gage.transform.Find("meta").gameObject;
                ski.GetComponent<Image>().fillAmount += ((float)(0.49f / (database_charaRN * 0.49f) * 0.49f) / 5.0f);
                skill_up_time--;
            }
            if (eb_giapower_count > 0f)
            {
                eb_giapower_setup();
            }

            // switchcount is the game state, and each case does one step of its phase. Many cases
            // advance wait_time or skill_wait_time themselves and change state by assigning
            // switchcount and zeroing the counter, so the next state normally starts from 0.
            switch (switchcount)
            {
                case 0:
                    // Intro. The board layout runs only on the step where wait_time is 31, and the
                    // wait_time++ inside makes it run once. On other steps the else branch waits
                    // for the door animation.
                    if (wait_time == 31)
                    {

                        skill_ok.transform.localPosition = new Vector3(0, -(h * 0.25f), 0);

                        // x offset trace: bb = w - 9 * bpW, and -((w/2) - 1.5 * bpW - bb/2)
                        // reduces in real arithmetic to -3 * bpW, independent of w. All board
                        // layers share x = -3 * bpW and y = -0.07 * h. Back layers sit at z 0.1;
                        // panel and effect layers sit at z -5.
                        float bb = (w - (bpW * 9));
                        back_set.transform.localPosition = new Vector3(-((w / 2) - bpW - (bpW / 2) - (bb / 2)), -(h * 0.07f), 0.1f);
                        back_waku.transform.localPosition = new Vector3(-((w / 2) - bpW - (bpW / 2) - (bb / 2)), -(h * 0.07f), 0.1f);
                        back_panel.transform.localPosition = new Vector3(-((w / 2) - bpW - (bpW / 2) - (bb / 2)), -(h * 0.07f), 0.1f);
                        Panel_setting.transform.localPosition = new Vector3(-((w / 2) - bpW - (bpW / 2) - (bb / 2)), -(h * 0.07f), -5f);
                        del_Panel_setting.transform.localPosition = new Vector3(-((w / 2) - bpW - (bpW / 2) - (bb / 2)), -(h * 0.07f), -5f);
                        del_target_panel.transform.localPosition = new Vector3(-((w / 2) - bpW - (bpW / 2) - (bb / 2)), -(h * 0.07f), -5f);
                        effect_setting.transform.localPosition = new Vector3(-((w / 2) - bpW - (bpW / 2) - (bb / 2)), -(h * 0.07f), -5f);
                        copulation_panel.transform.localPosition = new Vector3(-((w / 2) - bpW - (bpW / 2) - (bb / 2)), -(h * 0.07f), -5f);

                        int stage_te = 0;

                        float stage_w = (float)(w * 0.1f);
                        float stage_m = (float)(w * 0.9f);
                        float stage_seti = -((stage_m / 2)) + (stage_w / 2);
                        int stage_sa = (int)(stage_m * 0.05f);
                        int stage_nums = 0;
                        
                        // Fields 4, 6 and 8 of the comma-separated stage_data are counted when
                        // positive. int.Parse throws if a field is not a number, and indexing
                        // throws IndexOutOfRangeException if stage_data has fewer than nine
                        // fields.
                        string[] stage_bo = menu.stage_data.Split(',');

                        if (int.Parse(stage_bo[4]) > 0)
                        {
                            stage_nums++;
                        }
                        if (int.Parse(stage_bo[6]) > 0)
                        {
                            stage_nums++;
                        }
                        if (int.Parse(stage_bo[8]) > 0)
                        {
                            stage_nums++;
                        }

                        // stage_seti depends on that count, with stage_w = 0.1w, stage_m = 0.9w
                        // and stage_sa = (int)(0.045w). At w = 1080 (stage_sa 48), none leaves
                        // -486 + 54 = -432, one gives 0, two give -(54 + 48.6 + 240) * 0.8 =
                        // -274.08, and three give -486 + 48.6 + 48 = -389.4.
                        if(stage_nums == 1)
                        {
                            stage_seti = 0;
                        }
                        if (stage_nums == 2)
                        {
                            stage_seti = -((stage_w / 2) + (stage_m * 0.05f) + (stage_sa * 5)) * 0.8f;
                        }
                        if (stage_nums == 3)
                        {
                            stage_seti = -((stage_m / 2)) + (stage_m * 0.05f) + (stage_sa);
                        }


                        // Starts the door animation. The else branch polls
                        // door_animation.door_anima and leaves for state 1 when it turns false.
                        door_animation.door_anima = true;
                        door_animation.Aselectnum = 1;
                        wait_time++;

                        // Hides uniE_set[1..MAX_X * MAX_Y] in row order, the same indexing as
                        // setWave.
                        int uni_e_num = 1;
                        for (int hh = 0; hh < MAX_X; hh++)
                        {
                            for (int xx = 0; xx < MAX_Y; xx++)
                            {
                                uniE_set[uni_e_num].gameObject.SetActive(false);
                                uni_e_num++;
                            }
                        }
                    }
                    else
                    {
                        // bgm_wait_time counts steps spent waiting in this branch, and the music
                        // starts once, on the step it equals 40.
                        if(bgm_wait_time == 40)
                        {
                            AudioSource.Play();
                        }
                        bgm_wait_time++;

                        if (door_animation.door_anima == false)
                        {
                            switchcount = 1;
                            wait_time = 0;
                        }
                    }
                    break;
                case 1:


                    // mmh2 = 0.4h is the value the target banner's travel below is scaled from.
                    float mmh2 = h * 0.4f;

                    // start_sesson sub-states: 1 passes to 2 at once, 2 drops the target banner
                    // in, 3 waits for a tap, 4 runs READY GO and lifts the HUD into place, and 30
                    // leaves for the item drop or play.
                    if(start_sesson == 1)
                    {
                        start_sesson = 2;
                    }

                    if (start_sesson == 2)
                    {
                        if (wait_time == 0)
                        {
                            if (menu.player_se == true)
                            {
                                target_window01.PlayOneShot(target_window01.clip);
                            }
                            
                        }

                        // Banner motion over wait_time. Steps 0..30 (31 moves) each drop it by
                        // (h/2 + mmh2/2) / 30 = 0.7h / 30. Steps 31..50 add 0.1 * mmh2 * (1 - 0.1
                        // * (wait_time - 31)); this runs from +0.04h through 0 at step 41 to
                        // -0.036h at step 50, and the 20 terms sum to +0.04h, a small rebound.
                        if(wait_time < 51)
                        {
                            if (wait_time < 31)
                            {
                                stage_target_menu.transform.localPosition -= new Vector3(0, (((h / 2) + mmh2 / 2) / 30), 0);
                            }
                            else if(wait_time < 52)
                            {
                                stage_target_menu.transform.localPosition += new Vector3(0, (mmh2 * 0.1f) - ((mmh2 * 0.1f)) * (wait_time -31) * 0.1f  , 0);
                            }
                            else if(wait_time <68)
                            {
                            }
                        }
                        else
                        {
                            // From wait_time 51 the banner stays put, the enemy gets animation 5
                            // and enemy_session becomes 1. The start_sesson 3 block then zeroes
                            // wait_time on this same step.
                            start_sesson = 3;
                            if(wait_time == 53)
                            {
                                stage_target_menu.transform.localPosition = new Vector3(0, 0, 0);
                            }
                            
                            enemy_action = true;
                            // When the enemy is on animation 9 (the loop case 2 sets), the new
                            // animation goes into enemy_back_a_num; otherwise it replaces
                            // enemy_a_num. The character uses the same rule with 13 and
                            // chara_back_anime_sesshon.
                            if(enemy_a_num == 9)
                            {
                                enemy_back_a_num = 5;
                            }
                            else
                            {
                                enemy_a_num = 5;
                            }
                            enemy_session = 1;
                        }
                        wait_time++;
                    }
                    if (start_sesson == 3)
                    {
                        wait_time = 0;
                        // The tap is read only once both the enemy and character animations have
                        // finished. touch_on_Event, with switchcount 1, moves start_sesson to 4.
                        if (enemy_action == false && player_chara_anime == false)
                        {
                            touch_on_Event();
                        }
                    }
                    // READY GO: the sound plays at wait_time 0 and round_setting runs every step.
                    // After wait_time 140 the banner is hidden and start_sesson becomes 30.
                    if (start_sesson == 4)
                    {
                        if (wait_time == 0)
                        {
                            round_wait_time = 0;
                            if (menu.player_se == true)
                            {
                                ready_go_01.PlayOneShot(ready_go_01.clip);
                            }
                            
                        }

                        round_setting();

                        if (wait_time > 140)
                        {
                            stage_target_menu.SetActive(false);
                            start_sesson = 30;
                            tap_time = 0;
                        }

                        // For wait_time 0..29 the banner rises by the same 0.7h / 30 per step it
                        // fell by. The skill gauge, item button and target icons rise into view in
                        // 30 equal steps.
                        if(wait_time < 30)
                        {
                            stage_target_menu.transform.localPosition += new Vector3(0, (((h / 2) + mmh2 / 2) / 30), 0);

                            // Default gauge rise: ((0.5h + 0.125w) - (0.5h - 0.1w)) / 30 = 0.225w
                            // / 30, which is 7.5 units a step at w = 1000.
                            float tokui_n = ((((h * 0.5f) + (w * 0.25f * 0.5f)) - ((h * 0.5f) - (w * 0.25f * 0.4f))) / 30);

                            // A gauge that is already full rises differently. hid - hide = 0.175w
                            // - 0.125w, so hor is +0.05w, and tokui_n = ((0.5h + 0.125w) - (0.5h -
                            // 0.175w)) / 30 = 0.3w / 30, which is 10 units a step at w = 1000.
                            if (chara_requirement >= database_charaRN)
                            {
                                float widh = (w * 0.35f);
                                float wid = (w * 0.25f);
                                float wide = -((w * 0.5f) - (widh * 0.5f));

                                float wide2 = -((w * 0.5f) - (wid * 0.5f));

                                float hid = -((h * 0.5f) - (widh * 0.5f));
                                float hide = -((h * 0.5f) - (wid * 0.5f));

                                float tor = wide - wide2;
                                float hor = hid - hide;

                                tokui_n = ((((h * 0.5f) + (w * 0.25f * 0.5f)) - ((h * 0.5f) - (w * 0.25f * 0.5f+ hor))) / 30);

                                skill_gage.transform.localPosition += new Vector3(0, (tokui_n), 0);
                            }
                            else
                            {
                                skill_gage.transform.localPosition += new Vector3(0, (tokui_n), 0);
                            }
                            // Item button rise per step: (0.1w + (0.25w / 250) * 177) / 30 =
                            // 0.277w / 30, about 9.23 units at w = 1000.
                            ItemShot.transform.localPosition += new Vector3(0, (((w * 0.1f) + (((w*0.25f) / 250.0f) * 177)) / 30), 0);
                            for (int k = 0; k < 3; k++)
                            {
                                // Each of the three target icons and texts rises (0.06h + pW / 2)
                                // / 30 per step.
                                target_icon[k].transform.localPosition += new Vector3(0, (((h * 0.06f) + (float)(pW / 2)) / 30), 0);
                                target_text[k].transform.localPosition += new Vector3(0, (((h * 0.06f) + (float)(pW / 2)) / 30), 0);
                            }
                        }
                        wait_time++;
                    }

                    // start_sesson 30 is the exit. With items to place (setPlayerItem > 0) the
                    // item drop 313 runs first; otherwise play starts in state 2, and both
                    // skill_type branches lead there.
                    if (start_sesson == 30)
                    {
                        if(setPlayerItem > 0)
                        {
                            switchcount = 313;
                            wait_time = 0;
                        }
                        else
                        {
                            if (skill_type == 1)
                            {
                                switchcount = 2;
                            }
                            else
                            {
                                switchcount = 2;
                            }
                        }
                    }
                        break;

                case 313:
                    // Item drop. Each of the setPlayerItem items runs the same timeline shifted by
                    // 5 * toi steps of wait_time, so item 0 lands at step 15, item 1 at 20 and
                    // item 2 at 25.
                    for (int toi = 0; toi < setPlayerItem; toi++)
                    {
                        // At wait_time 0 every item picks its panel. The sound is skipped if
                        // panel_change01m is already playing.
                        if (wait_time == 0)
                        {
                            if (menu.player_se == true && panel_change01m.isPlaying == false)
                            {
                                panel_change01m.PlayOneShot(panel_change01m.clip);
                            }
                            // Candidates are cells from MAIN_MOVE_MIN_X/Y with a colour below 10,
                            // a panel, no special and no obstacle. Colour 10 and above never
                            // qualify.
                            int[] item_list = new int[MAIN_PANEL];
                            int ty = 0;
                            int iue = 0;
                            int wek = 0;
                            for (int hh = MAIN_MOVE_MIN_X; hh < MAX_X; hh++)
                            {
                                for (int xx = MAIN_MOVE_MIN_Y; xx < MAX_Y; xx++)
                                {
                                    if (panelToColor[hh, xx] > 10)
                                    {
                                        continue;
                                    }

                                    if (panelToColor[hh, xx] < 10 && panelToDrawable[hh, xx] > 0)
                                    {
                                        if (unique_panel[panelToDrawable[hh, xx]] == 0)
                                        {
                                            if(obstacle_panel[hh,xx] == 0)
                                            {
                                                item_list[ty] = panelToDrawable[hh, xx];
                                                ty++;
                                            }
                                            
                                        }
                                    }

                                }
                            }

                            // Random.Range with int bounds excludes the top, so the pick comes
                            // from item_list[0..ty-1]. With no candidates ty is 0, Range(0, 0)
                            // returns 0, and the target is item_list[0], still 0. Items draw
                            // independently, so two items can land on the same panel.
                            int item_random = UnityEngine.Random.Range(0, ty);
                            int target_panel_p = item_list[item_random];
                            int target_panel = target_panel_p;

                            item_setup_taget[toi] = target_panel;
                            // item_e_move is the beam's growth per step: (h/2 + 0.07h - panel y) /
                            // 20.
                            item_e_move[toi] = (float)((h / 2) - _instance[target_panel].transform.localPosition.y + h * 0.07f) / 20;

                            // The beam starts at the panel's x and at y = h/2 + 0.07h with zero
                            // height. The hammer effect and white flash are placed on the panel,
                            // but the flash stays hidden until the impact step.
                            item_effect[toi].transform.localPosition = new Vector3(_instance[target_panel].transform.localPosition.x, (h / 2) + h * 0.07f, 0);
                            item_effect[toi].SetActive(true);
                            hunmerE[toi].transform.localPosition = _instance[target_panel].transform.localPosition;

                            bom_white[toi].transform.localPosition = _instance[target_panel].transform.localPosition;
                            bom_white[toi].transform.localScale = new Vector3(0f, 0f, 1f);
                            bom_white[toi].gameObject.SetActive(false);

                            item_effect[toi].transform.localScale = new Vector3((float)pW * 0.1f, 0f, 1f);
                            item_effect[toi].GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, 0.74509803f);
                        }
                        else if (wait_time == (15 + (toi * 5)))
                        {
                            // Impact at wait_time 15 + 5 * toi: the cell now holding the target
                            // panel gets the item's special and sprite, and its colour becomes 0.
                            // The scan matches by panel id, so the special lands wherever that
                            // panel is now.
                            for (int hh = MAIN_MOVE_MIN_X; hh < MAX_X; hh++)
                            {
                                for (int xx = MAIN_MOVE_MIN_Y; xx < MAX_Y; xx++)
                                {
                                    if (panelToDrawable[hh, xx] == item_setup_taget[toi])
                                    {
                                        // item_setcheck maps to special and sprite as 1 to 4
                                        // (b_image7), 2 to 5 (b_image3), 3 to 3 (b_image2), 4 to 2
                                        // (b_image1) and 5 to 1 (b_image4). These
                                        // special-to-sprite pairs match the ones the swap skill
                                        // uses in case 123; any other value only clears the
                                        // colour.
                                        if (item_setcheck[toi] == 1)
                                        {
                                            unique_panel[panelToDrawable[hh, xx]] = 4;
                                            GameObject imag = _instance[item_setup_taget[toi]].transform.Find("Image").gameObject;
                                            imag.GetComponent<SpriteRenderer>().sprite = b_image7;
                                        }
                                        if (item_setcheck[toi] == 2)
                                        {
                                            unique_panel[panelToDrawable[hh, xx]] = 5;
                                            GameObject imag = _instance[item_setup_taget[toi]].transform.Find("Image").gameObject;
                                            imag.GetComponent<SpriteRenderer>().sprite = b_image3;
                                        }
                                        if (item_setcheck[toi] == 3)
                                        {
                                            unique_panel[panelToDrawable[hh, xx]] = 3;
                                            GameObject imag = _instance[item_setup_taget[toi]].transform.Find("Image").gameObject;
                                            imag.GetComponent<SpriteRenderer>().sprite = b_image2;
                                        }
                                        if (item_setcheck[toi] == 4)
                                        {
                                            unique_panel[panelToDrawable[hh, xx]] = 2;
                                            GameObject imag = _instance[item_setup_taget[toi]].transform.Find("Image").gameObject;
                                            imag.GetComponent<SpriteRenderer>().sprite = b_image1;
                                        }
                                        if (item_setcheck[toi] == 5)
                                        {
                                            unique_panel[panelToDrawable[hh, xx]] = 1;
                                            GameObject imag = _instance[item_setup_taget[toi]].transform.Find("Image").gameObject;
                                            imag.GetComponent<SpriteRenderer>().sprite = b_image4;
                                        }
                                        panelToColor[hh, xx] = 0;
                                    }
                                }
                            }

                            hunmerE[toi].gameObject.SetActive(true);
                            bom_white[toi].gameObject.SetActive(true);

                            hunmerE[toi].Play();
                        }

                        // Per-item visuals. The beam grows from step 5 * toi + 1 to 19 + 5 * toi.
                        // The flash grows during 20..34 (+5 * toi) by 2 * bpW / 15 a step, to
                        // about 2 * bpW, and both fade during 75..94 (+5 * toi).
                        if(wait_time < (20 + (toi * 5)) && wait_time > (toi * 5))
                        {
                            
                            item_effect[toi].transform.localScale += new Vector3(0f, item_e_move[toi], 0f);
                            item_effect[toi].transform.localPosition -= new Vector3(0f, (float)(item_e_move[toi] / 2), 0f);
                        }
                        else if (wait_time >= (20 + (toi * 5)) && wait_time < (35 + (toi * 5)))
                        {
                            bom_white[toi].transform.localScale += new Vector3((float)((bpW * 2) / 15), (float)((bpW * 2) / 15), 0f);
                        }
                        else if (wait_time >= (75 + (toi * 5)) && wait_time < (95 + (toi * 5)))
                        {
                            item_effect[toi].GetComponent<Image>().color -= new Color(0f, 0f, 0f, 0.03725490f);
                            bom_white[toi].GetComponent<Image>().color -= new Color(0f, 0f, 0f, 0.03725490f);
                        }
                    }
                    // After wait_time passes 105 the drop ends and play starts in state 2 with
                    // wait_time 0.
                    wait_time++;
                    if(wait_time > 105)
                    {
                        switchcount = 2;
                        wait_time = 0;
                    }
                    break;

                // Waits while the hammer dialog Item_check is open; item_select moves on from
                // here.
                case 222:
                    break;

                // Hammer target choice: skill_touch_select records the cell in slot 0 and sends
                // the item request.
                case 223:
                    skill_touch_select();
                    break;

                // Waits while the hammer item request set up by skill_touch_select is in flight;
                // no code in this case leaves the state.
                case 424:
                    break;

                case 224:
                    // Hammer item timeline over skill_wait_time: 0 set-up, 0..39 cannon comes
                    // down, 80 laser starts, 81..94 beam grows, 90 the target is hit, 95..109
                    // shake and flash, 120..139 beam fades, 165..204 cannon goes back up, and 210
                    // panels fall and the game moves to state 4.
                    if (skill_wait_time == 0)
                    {
                        if (menu.player_se == true)
                        {
                            cb01m.PlayOneShot(cb01m.clip);
                        }

                        int it = skill_target_pNum[panel_tap_count];
                        back_black.SetActive(true);

                        hammer_canon.SetActive(true);
                        // The cannon's height is w / 1080 * 331, so it scales with screen width.
                        // It is placed over the target column, offset by back_set's x and by w /
                        // 1080 * 4.4, with its centre half its height above the top edge.
                        hammer_canon.transform.localPosition = new Vector3(_instance[it].transform.localPosition.x + back_set.transform.localPosition.x + ((float)w / 1080.0f * 440f * 0.01f), (h / 2) + (float)(w / 1080.0f * 331.0f / 2), 0f);
                        // Beam growth per step: from the cannon mouth (top edge minus a quarter of
                        // the cannon height, plus 0.07h) down to the panel, spread over 15 steps.
                        item_e_move[0] = (float)((h / 2) - (float)(w / 1080.0f * 331.0f * 0.25f) - _instance[it].transform.localPosition.y + h * 0.07f) / 15;

                        item_effect[0].transform.localPosition = new Vector3(_instance[it].transform.localPosition.x, (h / 2) + h * 0.07f - (float)(w / 1080.0f * 331.0f / 2), 0);
                        item_effect[0].SetActive(true);
                        bom_white[0].transform.localPosition = _instance[it].transform.localPosition;
                        bom_white[0].transform.localScale = new Vector3(0f, 0f, 1f);
                        bom_white[0].gameObject.SetActive(false);

                        item_effect[0].transform.localScale = new Vector3((float)pW * 1, 0f, 1f);
                        item_effect[0].GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, 0.74509803f);

                    }
                    else if (skill_wait_time == 25)
                    {
                    }
                    else if (skill_wait_time == 90)
                    {
                        int it = skill_target_pNum[panel_tap_count];

                        // At step 90 an obstacle on the cell takes damage through
                        // obstacle_damege_panel with arguments 2 and 10; a plain cell is removed
                        // instead.
                        if (obstacle_panel[skill_targetX_box[0], skill_targetY_box[0]] > 0)
                        {
                            bool del_tr = false;
                            del_tr = obstacle_damege_panel(skill_targetX_box[0], skill_targetY_box[0], 2, 10);

                            panelMovecheck = true;
                        }
                        else
                        {
                            int tonno = skill_targetX_box[0];
                            int und = skill_targetY_box[0];

                            // new_panel_del runs first because it records a removed special in
                            // unique_data. The lookup on the next line reads that record and fires
                            // the special at once through unique_disposal.
                            new_panel_del(skill_targetX_box[0], skill_targetY_box[0]);

                            if (unique_panel[unique_data[tonno,und]] > 0)
                            {
                                unique_disposal(tonno, und, 0);
                            }

                            panelMovecheck = true;
                        }
                        hunmerE[0].transform.localPosition = _instance[it].transform.localPosition;
                        hunmerE[0].gameObject.SetActive(true);
                        bom_white[0].gameObject.SetActive(true);
                        hunmerE[0].Play();

                    }
                    else if (skill_wait_time == 120)
                    {
                        bom_white[0].SetActive(false);
                    }
                    else if (skill_wait_time == 210)
                    {
                        // Step 210 hands over to the fall: panel_movement runs with falling_flag
                        // set and the fall checks are raised. operation_flaf marks that a move was
                        // made, so case 11 can send its end-of-move request.
                        panel_tap_count = 0;
                        panelMovecheck = true;
                        falling_flag = true;
                        panel_movement();

                        FallCheck = true;
                        ef_FallCheck = true;

                        operation_flaf = true;

                        switchcount = 4;
                        checks = 0;
                        tap_time = 0f;

                        hammer_canon.SetActive(false);
                        item_effect[0].SetActive(false);
                        back_black.SetActive(false);
                    }


                    // Cannon descent: 0.75 of its height over 40 steps, with a sideways jitter of
                    // 0.01w that flips every step (+ on even steps, - on odd). The 20 pairs
                    // cancel, so it ends on its start column.
                    if (skill_wait_time < 40)
                    {
                        float shake_m = w * 0.01f;
                        if (skill_wait_time % 2 == 0)
                        {
                            shake_m = -(w * 0.01f);
                        }
                        hammer_canon.transform.localPosition -= new Vector3(shake_m, ((float)w / 1080.0f * 331.0f * 0.75f) / 40, 0f);
                    }
                    // Step 80 plays the laser sound and shows the warp effect at the cannon mouth,
                    // turned 90 degrees about x. warp_flag hands its motion to warp_motion.
                    if (skill_wait_time == 80)
                    {
                        if (menu.player_se == true)
                        {
                            cb_lazer01m.PlayOneShot(cb_lazer01m.clip);
                        }
                        
                        warpunit_e.gameObject.SetActive(true);
                        warpunit_e.Play();
                        warp_flag = true;
                        warpunit_e.transform.rotation = Quaternion.Euler(90, 0, 0);
                        warpunit_e.transform.localPosition = new Vector3(hammer_canon.transform.localPosition.x, hammer_canon.transform.localPosition.y - ((float)w / 1080.0f * 331.0f) * 0.25f, 0);
                    }
                    // Steps 81..94 grow the beam by item_e_move per step, moving its centre down
                    // by half of each growth.
                    if (skill_wait_time > 80 && skill_wait_time < 95)
                    {
                        item_effect[0].transform.localScale += new Vector3(0f, item_e_move[0], 0f);
                        item_effect[0].transform.localPosition -= new Vector3(0f, (float)(item_e_move[0] / 2), 0f);
                    }
                    else if (skill_wait_time >= 95 && skill_wait_time < 110)
                    {
                        // Steps 95..109 keep shake_flag raised and grow the flash by 2 * bpW / 15
                        // a step.
                        shake_flag = true;
                        bom_white[0].transform.localScale += new Vector3((float)((bpW * 2) / 15), (float)((bpW * 2) / 15), 0f);
                    }
                    else if (skill_wait_time >= 120 && skill_wait_time < 140)
                    {
                        item_effect[0].GetComponent<Image>().color -= new Color(0f, 0f, 0f, 0.03725490f);
                    }

                    // Steps 165..204 play the sound at 165, then raise the cannon 0.75 of its
                    // height over 40 steps with the same alternating jitter, mirroring the
                    // descent.
                    if (skill_wait_time >= 165 && skill_wait_time < 205)
                    {
                        if (skill_wait_time == 165)
                        {
                            if (menu.player_se == true)
                            {
                                cb02m.PlayOneShot(cb02m.clip);
                            }

                            
                        }

                        float shake_m = w * 0.01f;
                        if (skill_wait_time % 2 == 0)
                        {
                            shake_m = -(w * 0.01f);
                        }
                        hammer_canon.transform.localPosition += new Vector3(shake_m, ((float)w / 1080.0f * 331.0f * 0.75f) / 40, 0f);
                    }

                    skill_wait_time++;
                    break;

                // Direct single-cell hit: an obstacle on the target cell is damaged, or the panel
                // there is removed, and the game goes to the fall (4) with chara_requirement
                // emptied.
                case 225:
                    checks = 0;
                    chara_requirement = 0;
                    tap_time = 0f;
                    switchcount = 226;

                    if (obstacle_panel[skill_targetX_box[0], skill_targetY_box[0]] > 0)
                    {
                        bool del_tr = false;
                        del_tr = obstacle_damege_panel(skill_targetX_box[0], skill_targetY_box[0], 2,10);

                        panelMovecheck = true;
                        switchcount = 4;
                    }
                    else
                    {
                        
                        new_panel_del(skill_targetX_box[0], skill_targetY_box[0]);
                        panelMovecheck = true;
                        switchcount = 4;
                        
                    }
                    break;

                // Returns to play.
                case 226:
                    switchcount = 2;
                    break;

                // Skill confirmation dialog; see skill_touchEvent and skill_select.
                case 120:
                    skill_touchEvent();
                    break;

                // Start of the skill target choice; one step, then 122.
                case 121:
                    skill_touchStart();
                    break;

                case 122:
                    skill_touch_select();
                    break;

                // Skill cut-in over skill_wait_time. At 0 the message and skill_ok are hidden and
                // the cut-in image starts one screen width to the left, fully opaque.
                case 126:
                    if (skill_wait_time == 0)
                    {
                        message.SetActive(false);
                        if (menu.player_se == true)
                        {
                            shakiin01.PlayOneShot(shakiin01.clip);
                        }
                        cut_in_img.SetActive(true);
                        alpha.SetActive(true);

                        skill_ok.SetActive(false);

                        string fishi = string.Empty;

                        

                        // fishi is the character id zero-padded to three digits: 7 gives "007", 42
                        // gives "042" and 123 stays "123". An id of 0 or less leaves it empty.
                        if (menu.player_chara_id >= 100)
                        {
                            fishi = string.Empty + menu.player_chara_id;
                        }
                        else if (menu.player_chara_id >= 10)
                        {
                            fishi = ("0" + menu.player_chara_id);
                        }
                        else if (menu.player_chara_id > 0)
                        {
                            fishi = ("00" + menu.player_chara_id);
                        }

                        
                        
                        cut_in_img.transform.localPosition = new Vector3(-w, 0, 0);
                        cut_in_img.GetComponent<Image>().sprite = chara_catin;
                        cut_in_img.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);


                    }
                    // Steps 0..19 slide the image right by w / 20, so it reaches x = 0 after 20
                    // steps.
                    if (skill_wait_time < 20)
                    {
                        cut_in_img.transform.localPosition += new Vector3(w / 20, 0f, 0f);
                    }
                    // Steps 51..70 fade the image by 0.05 a step (1.0 to 0) and the dim layer by
                    // 0.025 a step. Those 20 steps remove 0.5, the alpha skill_touchEvent gives
                    // the dim layer.
                    if (skill_wait_time > 50 && skill_wait_time < 71)
                    {
                        cut_in_img.GetComponent<Image>().color -= new Color(0f, 0f, 0f, 0.05f);
                        alpha.GetComponent<Image>().color -= new Color(0f, 0f, 0f, 0.025f);
                    }

                    skill_wait_time++;

                    // Checked after the increment, so this runs once, on the 72nd step of the
                    // cut-in. It hides the overlays, starts the gear system with get_gia_blurring
                    // 1 and the character's skill animation, and moves to execution (123).
                    if (skill_wait_time == 72)
                    {
                        
                        alpha.SetActive(false);
                        cut_in_img.SetActive(false);
                        switchcount = 123;
                        skill_wait_time = 0;
                        get_gia_blurring = 1;
                        get_gia_system();
                        operation_flaf = true;
                        chara_anime_movetime = 0;


                        // chara_type 1, 2 and 3 pick animation 20, 21 or 22; it goes into the back
                        // slot while the idle loop 13 plays.
                        if (chara_type == 1)
                        {
                            if (chara_anime_sesshon == 13)
                            {
                                chara_back_anime_sesshon = 20;
                            }
                            else
                            {
                                chara_anime_sesshon = 20;
                            }
                            
                        }
                        if (chara_type == 2)
                        {
                            if (chara_anime_sesshon == 13)
                            {
                                chara_back_anime_sesshon = 21;
                            }
                            else
                            {
                                chara_anime_sesshon = 21;
                            }


                        }
                        if (chara_type == 3)
                        {
                            if (chara_anime_sesshon == 13)
                            {
                                chara_back_anime_sesshon = 22;
                            }
                            else
                            {
                                chara_anime_sesshon = 22;
                            }


                        }

                        player_chara_anime = true;
                    }
                    break;

                // Skill execution over skill_wait_time, by skill_type. Each branch ends by setting
                // switchcount 124, where the board tables are updated; type 2 can first return to
                // 122 so a second panel can be chosen.
                case 123:

                    if (skill_type == 5)
                    {
                        // Type 5 calls bome_dataSetUP every step and finishes at step 80.
                        bome_dataSetUP();
                        if (skill_wait_time == 80)
                        {
                            panel_tap_count = 0;
                            switchcount = 124;
                        }
                    }

                    if (skill_type == 1)
                    {
                        if (skill_wait_time == 0)
                        {

                        }
                        // Type 1: the chosen panel (checks) shrinks by pW / 20 for 20 steps and
                        // takes the new special's sprite at step 20 (2 is b_image1, 3 is
                        // b_image2). It grows back over steps 21..40, and step 51 sets its scale
                        // to pW and finishes.
                        if (skill_wait_time < 20)
                        {
                            _instance[checks].transform.localScale -= new Vector3((float)pW / 20.0f, ((float)pW / 20.0f), 0f);
                        }
                        else if (skill_wait_time == 20)
                        {
                            GameObject imag = _instance[checks].transform.Find("Image").gameObject;

                            if (panel_chenge_num == 2)
                            {
                                imag.GetComponent<SpriteRenderer>().sprite = b_image1;
                            }
                            if (panel_chenge_num == 3)
                            {
                                imag.GetComponent<SpriteRenderer>().sprite = b_image2;
                            }
                        }
                        else if (skill_wait_time < 41)
                        {
                            _instance[checks].transform.localScale += new Vector3((float)pW / 20.0f, ((float)pW / 20.0f), 0f);
                        }

                        if (skill_wait_time == 51)
                        {
                            panel_tap_count = 0;
                            switchcount = 124;
                            _instance[checks].transform.localScale = new Vector3((float)pW, ((float)pW), 1f);
                        }
                    }

                    if(skill_type == 2)
                    {
                        // At step 0 with one panel chosen, the first is marked and the player goes
                        // back to choose a second (122); the skill_wait_time increment below still
                        // runs this step. With two chosen, the second is marked and the swap
                        // plays.
                        if (skill_wait_time == 0)
                        {
                            if(panel_tap_count == 1)
                            {
                                int m = skill_target_pNum[panel_tap_count - 1];

                                GameObject ind = _instance[m].transform.Find("backImage").gameObject;
                                ind.SetActive(true);
                                GameObject hk = skill_p_tap.transform.Find("Text").gameObject;
                                hk.GetComponent<Text>().text = "２つ目のパネルを選択してください";
                                skill_p_tap.SetActive(true);

                                message.SetActive(true);

                                switchcount = 122;
                            }

                            if(panel_tap_count == 2)
                            {
                                int m = skill_target_pNum[panel_tap_count - 1];

                                GameObject ind = _instance[m].transform.Find("backImage").gameObject;
                                ind.SetActive(true);
                                
                                
                            }

                        }

                        // Steps 2..15 shrink both panels by pW / 16, step 16 exchanges their
                        // looks, steps 16..30 grow them back, and step 32 sets both to pW and
                        // clears the markers.
                        if(skill_wait_time > 1 &&skill_wait_time < 16)
                        {
                            int m = skill_target_pNum[0];
                            _instance[m].transform.localScale -= new Vector3(pW / 16, pW / 16, 0f);

                            m = skill_target_pNum[1];
                            _instance[m].transform.localScale -= new Vector3(pW / 16, pW / 16, 0f);

                            
                        }

                        else if(skill_wait_time >= 16 && skill_wait_time < 31)
                        {
                            if (skill_wait_time == 16)
                            {
                                // The second panel takes the first cell's look. If that cell is
                                // colourless and the first panel is special, it gets the special
                                // sprite (1 b_image4, 2 b_image1, 3 b_image2, 4 b_image7, 5
                                // b_image3, 7 b_image6); otherwise it gets the sprite for colour
                                // 1..5. Only sprites change here; case 124 swaps the data.
                                GameObject imag = _instance[skill_target_pNum[1]].transform.Find("Image").gameObject;
                                if (panelToColor[skill_targetX_box[0], skill_targetY_box[0]] == 0 && unique_panel[skill_target_pNum[0]] > 0)
                                {
                                    int unn = unique_panel[skill_target_pNum[0]];
                                    if (unn == 1)
                                    {
                                        imag.GetComponent<SpriteRenderer>().sprite = b_image4;
                                    }
                                    if (unn == 2)
                                    {
                                        imag.GetComponent<SpriteRenderer>().sprite = b_image1;
                                    }
                                    if (unn == 3)
                                    {
                                        imag.GetComponent<SpriteRenderer>().sprite = b_image2;
                                    }
                                    if (unn == 5)
                                    {
                                        imag.GetComponent<SpriteRenderer>().sprite = b_image3;
                                    }
                                    if (unn == 4)
                                    {
                                        imag.GetComponent<SpriteRenderer>().sprite = b_image7;
                                    }
                                    if (unn == 7)
                                    {
                                        imag.GetComponent<SpriteRenderer>().sprite = b_image6;
                                    }
                                }

                                if(panelToColor[skill_targetX_box[0],skill_targetY_box[0]] == 1)
                                {
                                    imag.GetComponent<SpriteRenderer>().sprite = sp_image1;
                                }
                                if (panelToColor[skill_targetX_box[0], skill_targetY_box[0]] == 2)
                                {
                                    imag.GetComponent<SpriteRenderer>().sprite = sp_image2;
                                }
                                if (panelToColor[skill_targetX_box[0], skill_targetY_box[0]] == 3)
                                {
                                    imag.GetComponent<SpriteRenderer>().sprite = sp_image3;
                                }
                                if (panelToColor[skill_targetX_box[0], skill_targetY_box[0]] == 4)
                                {
                                    imag.GetComponent<SpriteRenderer>().sprite = sp_image4;
                                }
                                if (panelToColor[skill_targetX_box[0], skill_targetY_box[0]] == 5)
                                {
                                    imag.GetComponent<SpriteRenderer>().sprite = sp_image5;
                                }


                                // The same mapping in the other direction gives the first panel
                                // the second cell's look.
                                imag = _instance[skill_target_pNum[0]].transform.Find("Image").gameObject;

                                if (panelToColor[skill_targetX_box[1], skill_targetY_box[1]] == 0 && unique_panel[skill_target_pNum[1]] > 0)
                                {
                                    int unn = unique_panel[skill_target_pNum[1]];
                                    if (unn == 1)
                                    {
                                        imag.GetComponent<SpriteRenderer>().sprite = b_image4;
                                    }
                                    if (unn == 2)
                                    {
                                        imag.GetComponent<SpriteRenderer>().sprite = b_image1;
                                    }
                                    if (unn == 3)
                                    {
                                        imag.GetComponent<SpriteRenderer>().sprite = b_image2;
                                    }
                                    if (unn == 5)
                                    {
                                        imag.GetComponent<SpriteRenderer>().sprite = b_image3;
                                    }
                                    if (unn == 4)
                                    {
                                        imag.GetComponent<SpriteRenderer>().sprite = b_image7;
                                    }
                                    if (unn == 7)
                                    {
                                        imag.GetComponent<SpriteRenderer>().sprite = b_image6;
                                    }
                                }

                                if(panelToColor[skill_targetX_box[1],skill_targetY_box[1]] == 1)
                                {
                                    imag.GetComponent<SpriteRenderer>().sprite = sp_image1;
                                }
                                if (panelToColor[skill_targetX_box[1], skill_targetY_box[1]] == 2)
                                {
                                    imag.GetComponent<SpriteRenderer>().sprite = sp_image2;
                                }
                                if (panelToColor[skill_targetX_box[1], skill_targetY_box[1]] == 3)
                                {
                                    imag.GetComponent<SpriteRenderer>().sprite = sp_image3;
                                }
                                if (panelToColor[skill_targetX_box[1], skill_targetY_box[1]] == 4)
                                {
                                    imag.GetComponent<SpriteRenderer>().sprite = sp_image4;
                                }
                                if (panelToColor[skill_targetX_box[1], skill_targetY_box[1]] == 5)
                                {
                                    imag.GetComponent<SpriteRenderer>().sprite = sp_image5;
                                }


                            }

                            // Both panels grow by pW / 16 on every step from 16 to 30, including
                            // the step whose sprite exchange runs above.
                            int m = skill_target_pNum[0];
                            _instance[m].transform.localScale += new Vector3(pW / 16, pW / 16, 0f);

                            m = skill_target_pNum[1];
                            _instance[m].transform.localScale += new Vector3(pW / 16, pW / 16, 0f);
                        }

                        if(skill_wait_time == 32)
                        {
                            panel_tap_count = 0;
                            switchcount = 124;

                            _instance[skill_target_pNum[0]].transform.localScale = new Vector3((float)pW, ((float)pW), 1f);
                            GameObject dimr = _instance[skill_target_pNum[0]].transform.Find("backImage").gameObject;
                            dimr.SetActive(false);

                            _instance[skill_target_pNum[1]].transform.localScale = new Vector3((float)pW, ((float)pW), 1f);
                            dimr = _instance[skill_target_pNum[1]].transform.Find("backImage").gameObject;
                            dimr.SetActive(false);
                        }

                    }

                    // Type 3 plays the hammer effect on the last chosen panel and finishes at step
                    // 30. The hit itself happens in case 124.
                    if (skill_type == 3)
                    {
                        if (skill_wait_time == 0)
                        {
                            int itt = skill_target_pNum[panel_tap_count - 1];
                            hunmerE[0].transform.localPosition = _instance[itt].transform.localPosition;
                            hunmerE[0].gameObject.SetActive(true);
                            hunmerE[0].Play();
                        }
                        else if (skill_wait_time == 30)
                        {
                            panel_tap_count = 0;
                            switchcount = 124;
                        }
                    }

                    skill_wait_time++;

                    break;

                // Skill finish, one step. Counters are cleared, the gauge's full-state parts
                // hidden, the icon set to half scale and chara_requirement emptied; then the board
                // tables are updated for the skill type. switchcount is set to 125 here, but types
                // 2, 3 and 5 overwrite it with 4 (or 7) below.
                case 124:

                    skill_wait_time = 0;
                    panel_tap_count = 0;
                    wait_time = 0;
                    skill_tapOn = true;
                    FallCheck = true;
                    ef_FallCheck = true;

                    GameObject sk = skill_gage.transform.Find("meta_lite").gameObject;
                    sk.SetActive(false);
                    sk = skill_gage.transform.Find("skill_icon_back").gameObject;
                    sk.SetActive(false);
                    sk = skill_gage.transform.Find("skill_max").gameObject;
                    sk.SetActive(false);
                    sk = skill_gage.transform.Find("skill_icon").gameObject;
                    sk.transform.localScale = new Vector3(0.5f, 0.5f, 1f);

                    switchcount = 125;
                    chara_requirement = 0;
                    

                    string stest = database_E_text;
                    // skill_max_action 1 becomes 2 and raises sma_flag, so skill_max_setup runs in
                    // the next effect pass.
                    if (skill_max_action == 1)
                                    {
                                        skill_max_action = 2;
                                        sma_flag = true;
                                    }
                    // Gauge fill = 0.20 + chara_requirement * 0.49 / database_charaRN, so the fill
                    // runs from 0.20 when empty to 0.69 when full; with chara_requirement just
                    // reset it is 0.20. stest gets a line holding database_charaRN -
                    // chara_requirement, or the ready text when the requirement is met.
                    skill_gage_num = (float)(chara_requirement * 0.49f / (database_charaRN * 0.49f) * 0.49f);
                    GameObject sg = skill_gage.transform.Find("meta").gameObject;
                    sg.GetComponent<Image>().fillAmount = 0.20f + skill_gage_num;

                    if (chara_requirement < database_charaRN)
                    {
                        stest += ("\n" + "あと" + (database_charaRN - chara_requirement) + "個で使用可能");
                    }
                    else
                    {
                        chara_requirement = database_charaRN;
                        stest += ("\n" + "使用可能");

                        GameObject sk_set = skill_gage.transform.Find("meta_lite").gameObject;
                        sk_set.SetActive(true);
                        sk_set = skill_gage.transform.Find("skill_icon_back").gameObject;
                        sk_set.SetActive(true);
                        sk_set = skill_gage.transform.Find("skill_max").gameObject;
                        sk_set.SetActive(true);
                    }

                    // Type 1 commits the new special (panel_chenge_num) on the chosen panel and
                    // makes its cell colourless.
                    if (skill_type == 1)
                    {
                        unique_panel[checks] = panel_chenge_num;
                        panelToColor[skill_targetX, skill_targetY] = 0;
                        checks = 0;
                        tap_time = 0f;
                    }

                    // Type 2 commits the swap without moving panels: each keeps its cell and id,
                    // but the two exchange colours and special kinds. Take cell A (panel p0,
                    // colour cA, special uA) and cell B (p1, cB, uB): afterwards A holds p0 with
                    // colour cB and special uB, and B holds p1 with cA and uA.
                    if(skill_type == 2)
                    {
                        checks = 0;
                        tap_time = 0f;


                        int monchero = skill_target_pNum[0];

                        int coire = panelToColor[skill_targetX_box[1], skill_targetY_box[1]];
                        int comonchero = unique_panel[skill_target_pNum[0]];

                        panelToDrawable[skill_targetX_box[1], skill_targetY_box[1]] = skill_target_pNum[1];
                        unique_panel[skill_target_pNum[0]] = unique_panel[skill_target_pNum[1]];
                        panelToColor[skill_targetX_box[1], skill_targetY_box[1]] = panelToColor[skill_targetX_box[0], skill_targetY_box[0]];

                        panelToDrawable[skill_targetX_box[0], skill_targetY_box[0]] = skill_target_pNum[0];

                        unique_panel[skill_target_pNum[1]] = comonchero;
                        panelToColor[skill_targetX_box[0], skill_targetY_box[0]] = coire;

                        panelMovecheck = true;

                        switchcount = 4;
                    }

                    // Type 3 hits the chosen cell: an obstacle takes obstacle_damage instead of
                    // the hammer's fixed 10, and a plain panel is removed.
                    if (skill_type == 3)
                    {
                        checks = 0;
                        tap_time = 0f;

                        if (obstacle_panel[skill_targetX_box[0], skill_targetY_box[0]] > 0)
                        {
                            bool del_tr = false;
                            del_tr = obstacle_damege_panel(skill_targetX_box[0], skill_targetY_box[0], 2, obstacle_damage);

                            panelMovecheck = true;
                            switchcount = 4;
                        }
                        else
                        {
                            
                            new_panel_del(skill_targetX_box[0], skill_targetY_box[0]);
                            panelMovecheck = true;
                            switchcount = 4;
                        }
                    }

                    // Type 5 sets wait_time to WAIT_MAX_TIME and starts the fall. A pending
                    // combination (copulation_moveFlag) goes to 7 instead of 4.
                    if (skill_type == 5)
                    {
                        wait_time = WAIT_MAX_TIME;
                        panelMovecheck = true;
                        falling_flag = true;
                        panel_movement();
                        switchcount = 4;
                        checks = 0;
                        tap_time = 0f;
                        if(copulation_moveFlag == true)
                        {
                            switchcount = 7;
                        }
                    }
                    

                    break;
                // Clears skill_tapOn and returns to play; type 1 skills reach state 2 this way.
                case 125:


                    skill_tapOn = false;
                    switchcount = 2;

                    break;
                // Idle play: keeps the enemy loop (9) and character loop (13) running, times out
                // the tap counter, plays the hint and reads board input.
                case 2:
                    if (enemy_action == false)
                    {
                        enemy_a_num = 9;
                        enemy_action = true;
                    }
                    if (player_chara_anime == false)
                    {
                        chara_anime_sesshon = 13;
                        player_chara_anime = true; 
                    }
                    
                    // tap_checks counts presses from panel_touchEvent. Once it is above 0,
                    // tap_checkout runs and resets it after 31 steps.
                    if (tap_checks > 0)
                    {
                        tap_checkout++;
                        if (tap_checkout > 30)
                        {
                            tap_checkout = 0;
                            tap_checks = 0;
                        }
                    }

                    // Hint for panel control_number in direction control_way. It appears after 180
                    // idle steps; control_time then loops over 181..299, fading out for 59 steps
                    // and back in for 59, so the alpha returns to its start each cycle.
                    if(control_number > 0)
                    {
                        if(control_time < 180)
                        {
                            control_time++;
                        }
                        else if(control_time == 180)
                        {
                            control_panel.SetActive(true);
                            control_panel.transform.localPosition = _instance[control_number].transform.localPosition;

                            GameObject con = control_panel.transform.Find("next_panel").gameObject;

                            // next_panel is offset one local unit: 1 right, 2 left, 3 up, 4 down,
                            // and 0 on the panel itself.
                            if(control_way == 1)
                            {
                                con.transform.localPosition = new Vector3(1, 0, 0);
                            }
                            if (control_way == 2)
                            {
                                con.transform.localPosition = new Vector3(-1, 0, 0);
                            }
                            if (control_way == 3)
                            {
                                con.transform.localPosition = new Vector3(0, 1, 0);
                            }
                            if (control_way == 4)
                            {
                                con.transform.localPosition = new Vector3(0, -1, 0);
                            }
                            if(control_way == 0)
                            {
                                con.transform.localPosition = new Vector3(0, 0, 0);
                            }
                            control_panel.GetComponent<Image>().color = new Color32(90, 255, 153 ,165);
                            con.GetComponent<Image>().color = new Color32(90, 255, 153 ,165);
                            control_time++;
                        }
                        else if(control_time < 240)
                        {
                            GameObject con = control_panel.transform.Find("next_panel").gameObject;

                            control_panel.GetComponent<Image>().color -= new Color(0f, 0f, 0f, 0.0107843131f);
                            con.GetComponent<Image>().color -= new Color(0f, 0f, 0f, 0.0107843131f);
                            control_time++;
                        }
                        else if (control_time < 299)
                        {
                            GameObject con = control_panel.transform.Find("next_panel").gameObject;
                            control_panel.GetComponent<Image>().color += new Color(0f, 0f, 0f, 0.0107843131f);
                            con.GetComponent<Image>().color += new Color(0f, 0f, 0f, 0.0107843131f);
                            control_time++;
                        }
                        else
                        {
                            control_time = 181;
                        }

                        // While the hint shows, the panel nudges toward control_way.
                        // control_pm_time 0..39 moves it out, back, out and back by 0.02 * bpW a
                        // step (0.2 * bpW per leg, net zero), then 40..70 rest and the cycle
                        // restarts.
                        if(control_time > 180)
                        {
                            if(control_way == 1)
                            {
                                if(control_pm_time < 10)
                                {
                                    _instance[control_number].transform.localPosition += new Vector3(bpW * 0.2f / 10,0, 0);
                                }
                                else if(control_pm_time < 20)
                                {
                                    _instance[control_number].transform.localPosition -= new Vector3(bpW * 0.2f / 10, 0, 0);
                                }
                                else if (control_pm_time < 30)
                                {
                                    _instance[control_number].transform.localPosition += new Vector3(bpW * 0.2f / 10, 0, 0);
                                }
                                else if (control_pm_time < 40)
                                {
                                    _instance[control_number].transform.localPosition -= new Vector3(bpW * 0.2f / 10, 0, 0);
                                }
                            }
                            if (control_way == 2)
                            {
                                if (control_pm_time < 10)
                                {
                                    _instance[control_number].transform.localPosition -= new Vector3(bpW * 0.2f / 10, 0, 0);
                                }
                                else if (control_pm_time < 20)
                                {
                                    _instance[control_number].transform.localPosition += new Vector3(bpW * 0.2f / 10, 0, 0);
                                }
                                else if (control_pm_time < 30)
                                {
                                    _instance[control_number].transform.localPosition -= new Vector3(bpW * 0.2f / 10, 0, 0);
                                }
                                else if (control_pm_time < 40)
                                {
                                    _instance[control_number].transform.localPosition += new Vector3(bpW * 0.2f / 10, 0, 0);
                                }
                            }
                            if (control_way == 3)
                            {
                                if (control_pm_time < 10)
                                {
                                    _instance[control_number].transform.localPosition += new Vector3(0, bpW * 0.2f / 10, 0);
                                }
                                else if (control_pm_time < 20)
                                {
                                    _instance[control_number].transform.localPosition -= new Vector3(0, bpW * 0.2f / 10, 0);
                                }
                                else if (control_pm_time < 30)
                                {
                                    _instance[control_number].transform.localPosition += new Vector3(0, bpW * 0.2f / 10, 0);
                                }
                                else if (control_pm_time < 40)
                                {
                                    _instance[control_number].transform.localPosition -= new Vector3(0, bpW * 0.2f / 10, 0);
                                }
                            }
                            if (control_way == 4)
                            {
                                if (control_pm_time < 10)
                                {
                                    _instance[control_number].transform.localPosition -= new Vector3(0, bpW * 0.2f / 10, 0);
                                }
                                else if (control_pm_time < 20)
                                {
                                    _instance[control_number].transform.localPosition += new Vector3(0, bpW * 0.2f / 10, 0);
                                }
                                else if (control_pm_time < 30)
                                {
                                    _instance[control_number].transform.localPosition -= new Vector3(0, bpW * 0.2f / 10, 0);
                                }
                                else if (control_pm_time < 40)
                                {
                                    _instance[control_number].transform.localPosition += new Vector3(0, bpW * 0.2f / 10, 0);
                                }
                            }

                            control_pm_time++;

                            if(control_pm_time > 70)
                            {
                                control_pm_time = 0;
                            }
                        }
                    }
                    else
                    {

                    }

                    // Board input runs on every idle step, after the hint.
                    panel_touchEvent();

                    break;
                // Swap animation through Movement_ChengSet while panelMovecheck is true.
                case 3:

                    if (panelMovecheck == true)
                    {
                        Movement_ChengSet();
                    }

                    break;
                // Merge animation for a special flicked onto a special.
                case 33:
                    if (panelMovecheck == true)
                    {
                        UnionMovement_ChengSet();
                    }

                    break;
                // Waits for colour bombs and delkey_check to finish, then starts the fall.
                // farst_flag and del_fallcheck are cleared, so case 4 waits its delay before
                // MovementSet.
                case 30:
                    if(color_bom_flag == false && color_bom_oll_flag == false &&delkey_check == false)
                    {
                        ef_FallCheck = true;
                        panel_movement();
                        switchcount = 4;
                        farst_flag = false;
                        del_fallcheck = false;
                        FallCheck = true;
                    }
                    
                    break;
                // Fall phase: runs while panelMovecheck is true, then moves to end of move (11).
                case 4:
                    if (panelMovecheck == true)
                    {
                        // MovementSet needs all three flags, and farst_flag comes from the delay
                        // below.
                        if (FallCheck == true && farst_flag == true && ef_FallCheck == true)
                        {
                            MovementSet();
                        }

                        // The delay: del_count counts 31 steps before farst_flag and del_fallcheck
                        // are raised, so MovementSet starts 31 steps after case 30 has cleared
                        // them.
                        if (del_fallcheck == false)
                        {
                            del_count++;
                            if (del_count > 30)
                            {
                                del_count = 0;
                                    if (uptest == 55 && farst_flag == true)
                                    {
                                        uptest = 0;
                                    }
                                    
                                    farst_flag = true;
                                    del_fallcheck = true;
                                
                            }
                        }

                        // bound runs on every step of the fall, whatever the flags.
                        bound();


                    }
                    else
                    {
                        test_count = 1;
                        switchcount = 11;

                    }
                    wait_time++;
                    break;
                // Match resolution after a swap or skill. A pending combination goes to 7.
                // Otherwise, with no colour bomb running, removed specials fire, every
                // movementdata_f is cleared and matching runs: check_color_set_unique when
                // specials were added (then 6 if still flagged, else 30), check_color_set
                // otherwise (30). While a colour bomb runs, the state waits.
                case 5:
                    tap_time = 0f;
                    if (copulation_moveFlag == true)
                    {
                        switchcount = 7;
                    }
                    else
                    {
                        if (color_bom_flag == false)
                        {
                            unique_flag = false;
                            unique_operation(0);
                            for (int o = 0; o < MAIN_PANEL; o++)
                            {
                                movementdata_f[o] = 0;
                            }
                            falling_flag = true;

                            if (unique_add_flag == true)
                            {
                                check_color_set_unique();
                                if (unique_add_flag == true)
                                {
                                    switchcount = 6;
                                }
                                else
                                {
                                    switchcount = 30;
                                }
                            }
                            else
                            {
                                if (color_bom_flag == false)
                                {
                                    check_color_set();


                                    switchcount = 30;

                                }
                            }
                        }
                    }

                    break;
                // Special panel animation: unique_panel_setup on the first step,
                // unique_panel_reset on the sixth (when the counter has reached 6), then state 30.
                case 6:
                    if(unique_panel_animeTime == 0)
                    {
                        unique_panel_setup();
                        unique_panel_animeTime++;
                    }
                    if (unique_panel_animeTime > 5)
                    {
                        unique_panel_reset();
                        switchcount = 30;
                    }
                    else
                    {
                        unique_panel_animeTime++;
                    }
                    break;
                // Combination movement until copulation_moveFlag clears, then match resolution
                // (5).
                case 7:
                    if(copulation_moveFlag == true)
                    {
                        copulation_move();
                    }
                    else
                    {
                        switchcount = 5;
                    }
                    break;
                // Erosion spread. One random panel from erosio_target_panel[0..erosio_count-1]
                // becomes an erosion obstacle and grows in over 31 steps; then the corrosion
                // targets, hint and dead-board check follow.
                case 111:
                    if(wait_time == 0)
                    {
                        if(menu.player_se == true)
                        {
                            lava_panel01.PlayOneShot(lava_panel01.clip);
                        }
                        
                        

                        // erosio_num lies in 0..erosio_count-1; Random.Range(0, 0) returns 0 when
                        // the list is empty.
                        erosio_num = UnityEngine.Random.Range(0, erosio_count);
                        _instance[erosio_target_panel[erosio_num]].transform.localScale = new Vector3(0f, 0f, 1f);

                        GameObject ssm = _instance[erosio_target_panel[erosio_num]].transform.Find("Image").gameObject;
                        ssm.GetComponent<SpriteRenderer>().sprite = obs_image1;

                        // wwd lets only the first grid cell recorded for that panel in
                        // obstacle_erosion_c change. obstacle_erosion_c is cleared in every cell
                        // either way, so other candidates are dropped for this spread.
                        bool wwd = false;
                        
                        for (int hh = 0; hh < MAX_X; hh++)
                        {
                            for (int xx = 0; xx < MAX_Y; xx++)
                            {
                                if (wwd == false)
                                {
                                    if (obstacle_erosion_c[hh, xx] == erosio_target_panel[erosio_num])
                                    {
                                        // An inactive panel is brought back at the cell.
                                        // back_delcount is decremented and back_delpanel at the
                                        // new count is zeroed, the panel is placed with
                                        // setPanelPos, and panelToDrawable takes its id.
                                        if (_instance[erosio_target_panel[erosio_num]].gameObject.activeSelf == false)
                                        {
                                            _instance[erosio_target_panel[erosio_num]].gameObject.SetActive(true);
                                            _instance[erosio_target_panel[erosio_num]].transform.localPosition = new Vector3(setPanelPos[hh], setPanelPos[xx], 0f);
                                            back_delcount--;
                                            panelToDrawable[hh,xx] = erosio_target_panel[erosio_num];
                                            back_delpanel[back_delcount] = 0;
                                            _instance[erosio_target_panel[erosio_num]].transform.localScale = new Vector3(0f, 0f, 1f);

                                            ssm = _instance[erosio_target_panel[erosio_num]].transform.Find("Image").gameObject;
                                            ssm.GetComponent<SpriteRenderer>().sprite = obs_image1;
                                        }

                                        // The cell becomes obstacle kind 3 with type, strength and
                                        // block 1 and colour 0, and the panel loses any special.
                                        obstacle_panel[hh,xx] = 3;
                                        obstacle_type[hh, xx] = 1;
                                        obstacle_strength[hh, xx] = 1;
                                        obstacle_block[hh, xx] = 1;
                                        panelToColor[hh, xx] = 0;
                                        
                                        unique_panel[panelToDrawable[hh,xx]] = 0;
                                        wwd = true;
                                    }
                                }
                                obstacle_erosion_c[hh, xx] = 0;
                            }
                        }
                        
                    }
                    // Scale grows by pW / 30 for wait_time 0..30 and is set to exactly pW at 31.
                    if(wait_time < 31)
                    {
                        _instance[erosio_target_panel[erosio_num]].transform.localScale += new Vector3((float)pW / 30, (float)(pW / 30), 0f);

                    }
                    wait_time++;
                    if(wait_time == 31)
                    {
                        // Each corrosion target (gameclear_target 4 with target_corrosion 1)
                        // counts the new obstacle, and its text is refreshed.
                        for (int k = 0; k < gameclear; k++)
                        {
                            if (gameclear_target[k] == 4 && target_corrosion[k] == 1)
                            {
                                gameclear_count_e[k]++;
                                target_text[k].text = string.Empty + gameclear_count_e[k];
                            }
                        }

                        _instance[erosio_target_panel[erosio_num]].transform.localScale = new Vector3((float)pW, ((float)pW), 1f);
                        for (int k = 0; k < erosio_count; k++)
                        {
                            erosio_target_panel[k] = 0;
                        }
                        control_panel_reset(2);
                        control_check();


                        erosio_count = 0;
                        wait_time = 0;
                        switchcount = 2;

                        // With no hint found (control_number 0), the board is checked for any
                        // move. The scan stops at the first cell for which panel_shafl_check fills
                        // shafl_check_nums: a result leads to the shuffle (50), while none before
                        // a clear ends the game (20) with gameover_setnum 20 and shafl_out.
                        if(control_number == 0)
                        {
                            wait_time = 0;
                            switchcount = 50;
                            shafl_check_nums = string.Empty;
                            shafl_panel_count = 0;
                            for (int hh = 0; hh < MAX_X; hh++)
                            {
                                for (int xx = 0; xx < MAX_Y; xx++)
                                {
                                    if (panelToColor[hh, xx] > 0 && obstacle_panel[hh, xx] == 0 && panelToDrawable[hh, xx] > 0)
                                    {
                                        panel_shafl_check(hh, xx);
                                    }
                                    // Setting hh to MAX_X and breaking leaves both loops.
                                    if (shafl_check_nums != string.Empty)
                                    {
                                        hh = MAX_X;
                                        break;
                                    }
                                }
                            }
                            if (shafl_check_nums != string.Empty)
                            {
                                switchcount = 50;
                            }
                            else
                            {
                                if (gameclear_flag == false)
                                {
                                    serihu_flag = false;
                                    shafl_out = true;
                                    switchcount = 20;
                                    gameover_settime = 0;
                                    gameover_setnum = 20;
                                    total_failure++;
                                }
                            }
                            
                        }
                    }

                    break;
                // End of move: scoring runs first. Once every removal, shake, painting and shot
                // effect has finished, the clear and failure checks run and the next state is
                // chosen.
                case 11:
                    conbo_finish = false;
                    setScore_check();

                    if(panel_deleffect_flag == false && shake_flag == false && painting_flag == false && shot_flag == false)
                    {
                        back_conbo_num = 0;
                        
                        FallCheck = false;
                        flick_flag = true;
                        for (int hh = 0; hh < MAIN_PANEL; hh++)
                        {
                            bound_flag[hh] = false;
                        }

                        
                        // The first finished move (operation_flaf) posts the game id once.
                        // life_out guards this and is set even when debug skips the request.
                        if (life_out == false && operation_flaf == true)
                        {
                            Dictionary<string, string> playEndData = new Dictionary<string, string>();
                            playEndData.Add("uuid", start.gameids);

                            string url = "http://game-server.example/setup/returns/game_start_life.php";

                            if (debug == 0)
                            {
                                StartCoroutine(HttpPost(url, playEndData));
                            }
                            life_out = true;
                        }
                        

                        unique_panel_animeTime = 0;
                        panel_count = 0;

                        wait_time = 0;
                        movecheck = false;
                        switchcount = 2;
                        gravity = 0;
                        int chain = 0;

                        if (item_flag == true)
                        {

                        }
                        item_flag = false;


                        skill_tapOn = false;

                        bool test_clear = false;
                        int test_num = 0;

                        control_panel_reset(2);
                        control_check();

                        // Counts met targets. Type 1 counts when gameclear_count_s reaches
                        // gametarget_count, and is clamped there; type 2 when gameclear_count_e
                        // reaches its target or the target is 0; type 3 when gameclear_count_e
                        // reaches its target; type 4 when gameclear_count_e is 0 or less. For
                        // example, gameclear 2 with a type 1 target at 30 of 30 and a type 4 count
                        // of 1 gives test_num 1, so no clear.
                        for (int k = 0; k < gameclear; k++)
                        {
                            if(gameclear_target[k] == 4 && gameclear_count_e[k] <= 0)
                            {
                                test_num++;
                            }
                            if (gameclear_target[k] == 1 && gameclear_count_s[k] >= gametarget_count[k])
                            {
                                gameclear_count_s[k] = gametarget_count[k];
                                gameclear_check[k] = true;
                                test_num++;
                            }
                            if (gameclear_target[k] == 2)
                            {
                                if (gameclear_count_e[k] >= gametarget_count[k] || gametarget_count[k] == 0)
                                {
                                    test_num++;
                                }
                            }
                            if (gameclear_target[k] == 3 && gameclear_count_e[k] >= gametarget_count[k])
                            {
                                test_num++;
                            }
                        }

                        // Without a clear, a combo of 7 or more with no treasure dropping starts
                        // the speech (serihu). conbo_num is reset either way.
                        if (test_num >= gameclear)
                        {
                            test_clear = true;
                        }
                        else
                        if (conbo_num >= 7 && takara_drop_count == 0)
                        {
                            serihu_time = 0;
                            serihu_flag = true;
                        }
                        conbo_num = 0;

                        // Clear: raund_clear_num counts up to raund_set, and the enemy gets
                        // animation 200 when gameclear_flag was not already set.
                        if (test_clear == true)
                        {
                            if(raund_clear_num < raund_set)
                            {
                                raund_clear_num++;
                            }
                            else
                            {
                            }

                            if(gameclear_flag == false)
                            {
                                enemy_action = true;
                                if (enemy_a_num == 9)
                                {
                                    enemy_back_a_num = 200;
                                }
                                else
                                {
                                    enemy_a_num = 200;
                                }
                            }

                            gameclear_flag = true;
                            
                            // clear_setnum above 1 goes straight to the result sequence (13).
                            if(clear_setnum > 1)
                            {
                                switchcount = 13;
                            }
                            else
                            {
                                player_finish = true;
                                // With rounds left and no moves left, the game still ends
                                // (gameover_setnum 100). Otherwise the banner for raund_clear_num
                                // is shown, gameclear_flag is cleared for the next round, and
                                // state 12 waits for a tap.
                                if (raund_clear_num < raund_set)
                                {
                                    if (flick_count <= 0)
                                    {
                                        switchcount = 20;
                                        gameover_settime = 0;
                                        gameover_setnum = 100;
                                        player_finish = false;
                                        serihu_flag = false;
                                        serihu_time = 0;
                                        serihu.SetActive(false);
                                        total_failure++;
                                    }
                                    else
                                    {
                                        enemy_action = true;
                                        if (enemy_a_num == 9)
                                        {
                                            enemy_back_a_num = 200;
                                        }
                                        else
                                        {
                                            enemy_a_num = 200;
                                        }
                                        switchcount = 12;
                                        wait_time = 0;
                                        gameclear_flag = false;
                                        clear_bar.SetActive(true);
                                        GameObject ss = clear_bar.transform.Find("Text").gameObject;
                                        // start_round_img is indexed from 0, so after the first
                                        // round clears (raund_clear_num 1) entry 0 is shown.
                                        clear_bar_img.GetComponent<Image>().sprite = start_round_img[raund_clear_num - 1];



                                        flick_check = false;


                                    }
                                }
                                else
                                {
                                    // Last round: the stage clear banner, 1078 by 312 at a width
                                    // of 1080 and scaled with w, is centred and its text hidden.
                                    clear_bar_img.GetComponent<Image>().sprite = stage_clear;

                                    clear_bar_img.GetComponent<RectTransform>().sizeDelta = new Vector2(w / 1080.0f * 1078f, w / 1080.0f * 312f);
                                    clear_bar_img.transform.localPosition = new Vector3(0, 0, 0);
                                    clear_bar.SetActive(true);
                                    GameObject ss = clear_bar.transform.Find("Text").gameObject;
                                    ss.SetActive(false);


                                    flick_check = false;
                                    switchcount = 12;
                                    last_count_flag = true;
                                    if (menu.player_se == true)
                                    {
                                    }
                                    
                                }

                                // player_finish is false only on the no-moves path above.
                                // Otherwise the character plays victory animation 20, 21 or 22:
                                // into the back slot while the idle loop or that same animation
                                // runs, else replacing the current one with chara_anime_movetime
                                // restarted.
                                if (player_finish == true)
                                {
                                    if (chara_type == 1)
                                    {
                                        if (chara_anime_sesshon == 13 || chara_anime_sesshon == 20)
                                        {
                                            chara_back_anime_sesshon = 20;
                                        }
                                        else
                                        {
                                            chara_anime_sesshon = 20;
                                            chara_anime_movetime = 0;
                                        }

                                    }
                                    if (chara_type == 2)
                                    {
                                        if (chara_anime_sesshon == 13 || chara_anime_sesshon == 21)
                                        {
                                            chara_back_anime_sesshon = 21;
                                        }
                                        else
                                        {
                                            chara_anime_sesshon = 21;
                                            chara_anime_movetime = 0;
                                        }

                                    }
                                    if (chara_type == 3)
                                    {
                                        if (chara_anime_sesshon == 13 || chara_anime_sesshon == 22)
                                        {
                                            chara_back_anime_sesshon = 22;
                                        }
                                        else
                                        {
                                            chara_anime_sesshon = 22;
                                            chara_anime_movetime = 0;
                                        }

                                    }

                                    player_chara_anime = true;
                                }
                            }
                        }
                        else if (flick_count <= 0 && gameclear_flag == false)
                        {
                            // Not cleared and out of moves: game over with gameover_setnum 100.
                            switchcount = 20;
                            gameover_settime = 0;
                            gameover_setnum = 100;
                            serihu_flag = false;

                            total_failure++;

                        }
                        else
                        {
                            // Still playing with no hint. If no special remains on the board (nu),
                            // the dead-board check runs as in case 111; if specials remain, the
                            // erosion step below runs instead.
                            if (control_number == 0)
                            {
                                bool nu = true;

                                for (int hh = 0; hh < MAX_X; hh++)
                                {
                                    for (int xx = 0; xx < MAX_Y; xx++)
                                    {
                                        if (panelToDrawable[hh, xx] > 0 && unique_panel[panelToDrawable[hh, xx]] > 0 && obstacle_panel[hh, xx] == 0)
                                        {
                                            nu = false;
                                        }
                                    }
                                }
                                if (nu == true && gameclear_flag == false)
                                {
                                    wait_time = 0;
                                    switchcount = 50;
                                    shafl_check_nums = string.Empty;
                                    shafl_panel_count = 0;
                                    for (int hh = 0; hh < MAX_X; hh++)
                                    {
                                        for (int xx = 0; xx < MAX_Y; xx++)
                                        {
                                            if (panelToColor[hh, xx] > 0 && obstacle_panel[hh, xx] == 0 && panelToDrawable[hh, xx] > 0)
                                            {
                                                panel_shafl_check(hh, xx);
                                            }
                                            if (shafl_check_nums != string.Empty)
                                            {
                                                hh = MAX_X;
                                                break;
                                            }
                                        }
                                    }
                                    if (shafl_check_nums != string.Empty)
                                    {
                                        switchcount = 50;
                                    }
                                    else
                                    {
                                        if (gameclear_flag == false)
                                        {
                                            serihu_flag = false;
                                            shafl_out = true;
                                            switchcount = 20;
                                            gameover_settime = 0;
                                            gameover_setnum = 20;
                                            total_failure++;
                                        }
                                        
                                    }
                                    
                                }
                                else
                                {
                                    // erosio_emaining is raised when any cell holds an erosion
                                    // obstacle (kind 3); in this method it is lowered only when a
                                    // spread pass finds none.
                                    for (int hh = 0; hh < MAX_X; hh++)
                                    {
                                        for (int xx = 0; xx < MAX_Y; xx++)
                                        {
                                            if (obstacle_panel[hh, xx] == 3)
                                            {
                                                erosio_emaining = true;
                                                hh = MAX_X;
                                                xx = MAX_Y;
                                                break;
                                            }
                                        }
                                    }
                                    // Spreads from every erosion obstacle through erosio_layout
                                    // when this move allows it (erosio_check false and flick_check
                                    // true). Afterwards erosio_check is cleared and flick_check
                                    // raised for the next move.
                                    if (erosio_emaining == true && erosio_check == false && flick_check == true)
                                    {
                                        bool erod = false;

                                        for (int hh = 0; hh < MAX_X; hh++)
                                        {
                                            for (int xx = 0; xx < MAX_Y; xx++)
                                            {
                                                if (obstacle_panel[hh, xx] == 3)
                                                {
                                                    erod = true;
                                                    erosio_layout(hh, xx);
                                                    chain++;
                                                }
                                            }
                                        }
                                        if (erod == false)
                                        {
                                            erosio_emaining = false;
                                        }
                                    }
                                    erosio_check = false;
                                    flick_check = true;
                                }

                            }
                            else
                            {
                                // The same erosion step, for the case where a hint exists.
                                for (int hh = 0; hh < MAX_X; hh++)
                                {
                                    for (int xx = 0; xx < MAX_Y; xx++)
                                    {
                                        if (obstacle_panel[hh, xx] == 3)
                                        {
                                            erosio_emaining = true;
                                            hh = MAX_X;
                                            xx = MAX_Y;
                                            break;
                                        }
                                    }
                                }
                                if (erosio_emaining == true && erosio_check == false && flick_check == true)
                                {
                                    bool erod = false;

                                    for (int hh = 0; hh < MAX_X; hh++)
                                    {
                                        for (int xx = 0; xx < MAX_Y; xx++)
                                        {
                                            if (obstacle_panel[hh, xx] == 3)
                                            {
                                                erod = true;
                                                erosio_layout(hh, xx);
                                                chain++;
                                            }
                                        }
                                    }
                                    if (erod == false)
                                    {
                                        erosio_emaining = false;
                                    }
                                }
                                erosio_check = false;
                                flick_check = true;
                            }
                        }
                    }

                    break;
                // Clear banner. After the last round, the music fades by 0.05 for 20 steps and the
                // clear music starts. The banner drops by 0.65h * 0.04 = 0.026h a step until it
                // reaches y 0, and then a tap is read once the enemy animation is done.
                case 12:
                    if (raund_clear_num < raund_set)
                    {

                    }
                    else
                    {
                        if (menu.player_bgm == true && BGM_chenge < 20)
                        {
                            AudioSource.volume -= (float)(0.05f);
                            BGM_chenge++;
                            if (BGM_chenge == 20)
                            {
                                CompBGM.Play();
                                AudioSource.volume = (float)(0.0f);
                            }
                        }
                    }
                    if (clear_bar.transform.localPosition.y > (float)(0))
                    {
                        clear_bar.transform.localPosition -= new Vector3(0, ((h / 2) + (h * 0.3f) / 2) * 0.04f, 0f);
                    }
                    else
                    {
                        
                        if (enemy_action == false)
                        {
                            touch_on_Event();
                        }
                    }
                    break;
                // Next round: the board slides left, easing in over 6 steps and then moving at a
                // constant speed, and the game moves to 15 after 32 steps.
                case 14:
                    if(wait_time == 0)
                    {
                        rand_moveSpeed = 0f;
                        rand_max_moveSpeed = 0f;

                        float defe = (float)w;
                        float mas = w / 30f;
                        
                        // Trace with w = 1080: defe = 1080 - 54 * 0.1 * (1 + 2 + 3 + 4 + 5) = 999,
                        // so rand_max_moveSpeed = 39.96. Steps 0..5 move 36 * 0.1 * wait_time (0,
                        // 3.6 ... 18, 54 in all), and steps 6..30 move 39.96 each (999), 1053 in
                        // all.
                        for (int p = 1; p < 6; p++)
                        {
                            mas = (w / 20) * (0.1f * p);
                            
                            defe -= mas;
                        }
                        rand_max_moveSpeed = defe / 25.0f;

                        if (menu.player_se == true)
                        {
                            next_stage01.PlayOneShot(next_stage01.clip);
                        } 
                        
                    }

                    if(wait_time < 31)
                    {
                        if(wait_time < 6)
                        {
                            rand_moveSpeed = (w / 30f) * (0.1f * wait_time);
                        }
                        else if(wait_time == 6)
                        {
                            rand_moveSpeed = rand_max_moveSpeed;
                        }

                        back_set.transform.localPosition -= new Vector3(rand_moveSpeed, 0, 0);
                        back_settings.transform.localPosition -= new Vector3(rand_moveSpeed, 0, 0);
                        back_waku.transform.localPosition -= new Vector3(rand_moveSpeed, 0, 0);
                        back_panel.transform.localPosition -= new Vector3(rand_moveSpeed, 0, 0);
                        Panel_setting.transform.localPosition -= new Vector3(rand_moveSpeed, 0, 0);
                    }
                    wait_time++;
                    // wait_time reaches 32 after 31 moving steps and one still step.
                    if (wait_time == 32)
                    {
                        wait_time = 0;
                        switchcount = 15;
                    }
                    break;
                // New round entry. The board slides left w / 30 for 30 steps (one width),
                // character animation 12 starts at 30, READY GO plays from 40 with round_setting
                // on each step, and at 190 play resumes; the -1 becomes 0 with the increment
                // below.
                case 16:
                    if(wait_time == 30)
                    {
                        if(chara_anime_sesshon == 13)
                        {
                            chara_back_anime_sesshon = 12;
                        }
                        else
                        {
                            chara_anime_sesshon = 12;
                        }
                        player_chara_anime = true;
                    }
                    if(wait_time < 30)
                    {
                        float bb = (w - (bpW * 9));
                        back_set.transform.localPosition -= new Vector3(w / 30, 0, 0);
                        back_settings.transform.localPosition -= new Vector3(w / 30, 0, 0);
                        back_waku.transform.localPosition -= new Vector3(w / 30, 0, 0);
                        back_panel.transform.localPosition -= new Vector3(w / 30, 0, 0);
                        Panel_setting.transform.localPosition -= new Vector3(w / 30, 0, 0);
                    }
                    else if(wait_time == 40)
                    {
                    }
                    else if(wait_time == 190)
                    {
                        clear_bar.SetActive(false);
                        switchcount = 2;
                        tap_time = 0;
                        wait_time = -1;
                    }

                    if (wait_time == 40)
                    {
                        round_wait_time = 0;
                        if (menu.player_se == true)
                        {
                            ready_go_01.PlayOneShot(ready_go_01.clip);
                        }
                        
                    }

                    if (wait_time >= 40)
                    {
                        round_setting();
                    }

                    wait_time++;
                    break;
                // At wait_time 11 the next stage is built and state 16 starts. If more than one
                // enemy remains, the count drops by one and animation 202 plays.
                case 15:
                    
                    if(wait_time == 10)
                    {
                    }
                    if (wait_time > 10)
                    {
                        new_stage_set();
                        switchcount = 16;
                        wait_time = -1;

                        if(enemy_count > 1)
                        {
                            enemy_count--;
                            enemy_a_num = 202;
                            enemy_action = true;
                            enemy_time = 0;
                        }
                    }
                    wait_time++;
                    break;

                // Shuffle. At step 0 every plain cell gets a random allowed colour, and panels
                // gather at the centre cell over steps 0..29. The colours are settled and drawn at
                // 31, panels return over 60..89, and play resumes at step 150.
                case 50:
                    if (wait_time == 0)
                    {
                        if (menu.player_se == true)
                        {
                            shuffle01.PlayOneShot(shuffle01.clip);
                        }
                        
                        

                        shuffleI.SetActive(true);
                        shuffleI.transform.localScale = new Vector3(0f, 0f, 1f);
                        shuffleI.GetComponent<Image>().color = new Color32(255, 255, 255, 255);

                        for (int hh = 0; hh < MAX_X; hh++)
                        {
                            for (int xx = 0; xx < MAX_Y; xx++)
                            {
                                // A plain cell has a colour below 10, a panel and no obstacle.
                                if (panelToColor[hh, xx] < 10 && panelToDrawable[hh, xx] > 0 && obstacle_panel[hh, xx] == 0)
                                {
                                    int raccou_select = 0;

                                    int[] raccou = new int[COLOR_SET];
                                    
                                    // Field 16 of stage_data holds one flag per colour, separated
                                    // by '@'. raccou[1..] receives k + 1 for every positive flag,
                                    // and 6 is appended when COLOR_SET is 7. For example,
                                    // "1@0@1@1" gives 1, 3 and 4 in slots 1..3; the list is
                                    // shuffled and slot 1 taken.
                                    string[] stage_express = menu.stage_data.Split(',');

                                    string[] color_set = stage_express[16].Split('@');
                                    int colcou = 1;

                                    for (int k = 0; k < color_set.Length; k++)
                                    {
                                        if (color_set[k] != string.Empty)
                                        {
                                            if (int.Parse(color_set[k]) > 0)
                                            {
                                                raccou[colcou] = k + 1;
                                                colcou++;
                                            }
                                        }

                                    }
                                    if(COLOR_SET == 7)
                                    {
                                        raccou[colcou] = 6;
                                    }
                                    
                                    color_shuffle(raccou,COLOR_SET);
                                    raccou_select = raccou[1];

                                    panelToColor[hh, xx] = raccou_select;
                                }
                            }
                        }
                    }
                    // The shuffle image grows 0.05 a step to full size by step 20, fades by 0.05 a
                    // step over 80..99 and is hidden at 101.
                    if(wait_time < 20)
                    {
                        shuffleI.transform.localScale += new Vector3(0.05f, 0.05f, 0f);
                    }
                    if(wait_time >= 80 && wait_time < 100)
                    {
                        shuffleI.GetComponent<Image>().color -= new Color(0f, 0f, 0f, 0.05f);
                    }
                    if(wait_time == 101)
                    {
                        shuffleI.SetActive(false);
                    }
                    // Step 31 settles the colours. Up to three cells listed in shafl_check_nums
                    // ("x,y@x,y@...") share one random colour frustram in 1..COLOR_SET-1 and are
                    // protected in C_SET. Any other cell that count_check finds in a line of three
                    // or more gets the first colour for which count_color_check returns below 3.
                    // Sprites are set for colours 1..5.
                    if (wait_time == 31)
                    {
                        int p = 0;
                        int panel_no = 1;
                        GameObject imag;
                        int frustram = UnityEngine.Random.Range(1, COLOR_SET);

                        int[,] C_SET = new int[MAX_X,MAX_Y];

                        if(shafl_check_nums != string.Empty)
                        {
                            string[] pana = shafl_check_nums.Split('@');
                            for (int k = 0; k < pana.Length; k++)
                            {
                                if (pana[k] != string.Empty)
                                {
                                    if(k < 3)
                                    {
                                        string[] xy = pana[k].Split(',');
                                        int xvv = int.Parse(xy[0]);
                                        int yvv = int.Parse(xy[1]);

                                        panelToColor[xvv, yvv] = frustram;
                                        C_SET[xvv, yvv] = 1;
                                    }
                                    
                                }
                            }
                        }
                        


                        for (int hh = 0; hh < MAX_X; hh++)
                        {
                            for (int xx = 0; xx < MAX_Y; xx++)
                            {
                                if (panelToColor[hh, xx] > 0 && obstacle_panel[hh, xx] == 0 && panelToDrawable[hh, xx] > 0)
                                {
                                    p = count_check(hh, xx);
                                    if (p >= 3)
                                    {
                                        if (C_SET[hh, xx] != 1)
                                        {

                                            // Setting test to COLOR_SET stops at the first colour
                                            // that works; if none works, the cell keeps its
                                            // colour.
                                            for (int test = 1; test < COLOR_SET; test++)
                                            {
                                                int out_check = count_color_check(hh, xx, test);
                                                if (out_check < 3)
                                                {
                                                    panelToColor[hh, xx] = test;
                                                    test = COLOR_SET;
                                                }

                                            }
                                        }

                                    }

                                    if (panelToColor[hh, xx] == 1)
                                    {
                                        imag = _instance[panelToDrawable[hh, xx]].transform.Find("Image").gameObject;
                                        imag.GetComponent<SpriteRenderer>().sprite = sp_image1;
                                    }
                                    if (panelToColor[hh, xx] == 2)
                                    {
                                        imag = _instance[panelToDrawable[hh, xx]].transform.Find("Image").gameObject;
                                        imag.GetComponent<SpriteRenderer>().sprite = sp_image2;
                                    }
                                    if (panelToColor[hh, xx] == 3)
                                    {
                                        imag = _instance[panelToDrawable[hh, xx]].transform.Find("Image").gameObject;
                                        imag.GetComponent<SpriteRenderer>().sprite = sp_image3;
                                    }
                                    if (panelToColor[hh, xx] == 4)
                                    {
                                        imag = _instance[panelToDrawable[hh, xx]].transform.Find("Image").gameObject;
                                        imag.GetComponent<SpriteRenderer>().sprite = sp_image4;
                                    }
                                    if (panelToColor[hh, xx] == 5)
                                    {
                                        imag = _instance[panelToDrawable[hh, xx]].transform.Find("Image").gameObject;
                                        imag.GetComponent<SpriteRenderer>().sprite = sp_image5;
                                    }
                                }
                                panel_no++;
                            }
                        }
                        
                    }
                    // Steps 0..29 move each panel 1/30 of the way to setPanelPos[4] on both axes.
                    // With setPanelPos[i] = (i - 1) * bpW, that is 3 * bpW, which cancels the
                    // board's -3 * bpW x offset. Steps 60..89 reverse the same moves, so panels
                    // return to their cells.
                    if (wait_time < 30)
                    {
                        for (int hh = 0; hh < MAX_X; hh++)
                        {
                            for (int xx = 0; xx < MAX_Y; xx++)
                            {
                                if (panelToColor[hh, xx] < 10 && panelToDrawable[hh, xx] > 0 && obstacle_panel[hh, xx] == 0)
                                {
                                    float gg = setPanelPos[hh];
                                    float gt = setPanelPos[xx];
                                    float gty = setPanelPos[4];
                                    float gst = setPanelPos[4];

                                    float fh = (gty - gg) / 30;
                                    float ffh = (gst - gt) / 30;

                                    _instance[panelToDrawable[hh,xx]].transform.localPosition += new Vector3(fh, ffh, 0);
                                }
                            }
                        }
                    }
                    else if(wait_time < 60)
                    {

                    }
                    else if(wait_time < 90)
                    {
                        
                        if(wait_time == 61)
                        {
                            if (menu.player_se == true)
                            {
                                shuffle02.PlayOneShot(shuffle02.clip);
                            }
                            
                        }
                        for (int hh = 0; hh < MAX_X; hh++)
                        {
                            for (int xx = 0; xx < MAX_Y; xx++)
                            {
                                if (panelToColor[hh, xx] < 10 && panelToDrawable[hh, xx] > 0 && obstacle_panel[hh, xx] == 0)
                                {
                                    float gg = setPanelPos[hh];
                                    float gt = setPanelPos[xx];
                                    float gty = setPanelPos[4];
                                    float gst = setPanelPos[4];

                                    float fh = (gty - gg) / 30;
                                    float ffh = (gst - gt) / 30;

                                    _instance[panelToDrawable[hh, xx]].transform.localPosition -= new Vector3(fh, ffh, 0);
                                }
                            }
                        }
                    }

                    wait_time++;
                    // After 150 steps play resumes and the hint is recomputed.
                    if(wait_time == 150)
                    {
                        wait_time = 0;
                        switchcount = 2;
                        control_panel_reset(2);
                        control_check();
                    }

                    break;

                // Result and game-over sequences, driven by clear_setnum/clear_settime and
                // gameover_setnum/gameover_settime.
                case 13:
                    clear_setup();
                    break;
                case 20:
                    gameover_setup();
                    break;
                case 21:


                    break;
                case 22:

                    break;
                case 23:

                    break;
                case 25:

                    break;
                // Mission failed banner: shown at step 0 and held until step 120. It then rises
                // 0.0125h a step until it reaches 0.25h (20 steps), and the game-over sequence
                // starts with gameover_setnum 8.
                case 26:
                    if(wait_time == 0)
                    {
                        setting_menu.SetActive(false);
                        GameObject set_t = gameover_bar.transform.Find("Text").gameObject;
                        set_t.GetComponent<Text>().text = "ミッション失敗";
                        gameover_bar.SetActive(true);
                        gameover_bar.transform.localPosition = new Vector3(0, 0, -1);
                    }
                    if(wait_time >= 120)
                    {
                        if(gameover_bar.transform.localPosition.y < (h* 0.25f))
                        {
                            gameover_bar.transform.localPosition += new Vector3(0, (h * 0.25f) * 0.05f, 0);
                        }
                        else
                        {
                            switchcount = 20;
                            gameover_setnum = 8;
                            gameover_settime = 0;
                        }
                    }
                    wait_time++;

                    break;
                // Exit: fades the failure music each step. Once the door animation is done and
                // chara_save_flag is clear, it sets start.selectdata and start.gameout to 1, loads
                // setup_manager asynchronously and unloads the asset bundle while keeping loaded
                // assets (Unload(false)); state 28 keeps this from running twice.
                case 27:
                    if(menu.player_bgm == true)
                    {
                        InCompBGM.volume -= 0.05f;
                    }
                    if (door_animation.door_anima == false && chara_save_flag == false)
                    {
                        start.selectdata = 1;
                        start.gameout = 1;
                        SceneManager.LoadSceneAsync("setup_manager");
                        menu.assetBundleBack.Unload(false);
                        switchcount = 28;
                    }

                    break;
            }
        }
        

    }

    /// <summary>
    /// Tap to continue (start screen, round/stage clear banner, result screen). A press counts on
    /// its first frame (tap_time 0); tap_time is cleared again on release.
    /// </summary>
    private void touch_on_Event()
    {
        // tap_time is 0 only on the first step of a press. Holding adds Time.deltaTime, which
        // inside FixedUpdate is the physics step length, so later steps of the same press do
        // nothing.
        if (Input.GetMouseButton(0))
        {
            if (tap_time == 0)
            {
                if (switchcount == 1)
                {
                    //READY GOへ
                    start_sesson = 4;
                    wait_time = 0;
                }
                else if (switchcount == 12)
                {
                    if (raund_clear_num < raund_set)
                    {
                        //次のラウンドへ
                        switchcount = 14;
                        wait_time = 0;
                    }
                    else
                    {
                        //ステージクリアの結果へ
                        clear_setnum = 1;
                        clear_settime = 0;
                        switchcount = 13;
                    }
                }
                else if (switchcount == 13 && clear_setnum == 6)
                {
                    //ランキング送信（バックアップ7）してランキング表示へ
                    Dictionary<string, string> rankData = new Dictionary<string, string>();
                    // Up to five name/value pairs of backup slot 7 are sent, skipping empty names;
                    // a repeated name would make Dictionary.Add throw.
                    for (int n = 0; n < 5; n++)
                    {
                        if (backup_name[7, n] != string.Empty)
                        {
                            rankData.Add(backup_name[7, n], backup_stetas[7, n]);
                        }
                    }
                    StartCoroutine(HttpPost(backup_url[7], rankData));
                    // url_start[7] marks the request as in flight, which the timeout pause in
                    // FixedUpdate checks.
                    url_start[7] = true;
                    clear_setnum = 9;
                    clear_settime = -1;//この後の clear_settime++ で0から
                }
            }
            tap_time += Time.deltaTime;
        }
        if (Input.GetMouseButtonUp(0))
        {
            tap_time = 0;
        }
    }

    /// <summary>
    /// Board input while idle (switchcount 2). The press picks the skill gauge (full gauge: skill
    /// confirmation, 120) or the cell under the finger; a drag of more than bpW/3 swaps that panel
    /// with its neighbour in the drag direction (gravity 1 right, 2 left, 3 up, 4 down).
    /// </summary>
    private void panel_touchEvent()
    {
        // First step of a press: tapPoint records where it started, and a 100-unit raycast from
        // the camera checks whether it hit the skill gauge.
        if (Input.GetMouseButton(0) && tap_time == 0)
        {
            tapPoint = Input.mousePosition;
            Ray ray = Main_Camera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit = new RaycastHit();
            if (Physics.Raycast(ray, out hit, 100.0f))
            {
                //スキルゲージが満タンならスキル発動確認
                if (hit.collider.gameObject == skill_gage && chara_requirement >= database_charaRN)
                {
                    // switchcount is already 120 when set_check is computed below, so the same
                    // press cannot also flick.
                    control_panel_reset(1);
                    switchcount = 120;
                }
            }
        }

        //押した位置のマス（パネルは Panel_setting 内の setPanelPos[i] = (i - 1) * bpW、画面中央が原点）
        int x = (int)Mathf.Floor((tapPoint.x - (w / 2) - Panel_setting.transform.localPosition.x) / bpW + 0.5f) + 1;
        // Cell lookup example with w 1080, h 1920, bpW 120 and the board at x -360, y -134.4: a
        // press at (180, 960) gives x = floor((180 - 540 + 360) / 120 + 0.5) + 1 = 1 and y =
        // floor(134.4 / 120 + 0.5) + 1 = 2. The + 0.5 rounds to the nearest cell centre.
        int y = (int)Mathf.Floor((tapPoint.y - (h / 2) - Panel_setting.transform.localPosition.y) / bpW + 0.5f) + 1;
        // set_check is evaluated every step from the stored tapPoint, so a drag keeps acting on
        // the cell where the press began, even after the finger leaves it.
        bool set_check = (switchcount == 2 && flick_flag == true && flick_panel_check(x, y));

        if (Input.GetMouseButton(0))
        {
            // On the first step on a flickable panel, the hint is cleared with
            // control_panel_reset(1) and tap_checks counts the press.
            if (tap_time == 0 && set_check == true)
            {
                control_panel_reset(1);
                tap_checks++;
            }
            tap_time += Time.deltaTime;
        }
        // The drag is measured on every held step and on the release step, so a swap starts as
        // soon as the drag passes the threshold, without waiting for release.
        if (set_check == true && tap_time > 0 && (Input.GetMouseButton(0) || Input.GetMouseButtonUp(0)))
        {
            float mx = Input.mousePosition.x - tapPoint.x;
            float my = Input.mousePosition.y - tapPoint.y;
            int way = 0;
            int tx = x;
            int ty = y;
            // The larger axis wins, horizontal on a tie, and it must exceed bpW / 3 (40 at bpW
            // 120). For example, a drag of (+50, -30) is way 1 (right), and (10, -45) is way 4
            // (down).
            if (Math.Abs(mx) >= Math.Abs(my) && Math.Abs(mx) > bpW / 3)
            {
                way = 2;
                tx = x - 1;
                if (mx > 0)
                {
                    way = 1;
                    tx = x + 1;
                }
            }
            else if (Math.Abs(my) > bpW / 3)
            {
                way = 4;
                ty = y - 1;
                if (my > 0)
                {
                    way = 3;
                    ty = y + 1;
                }
            }
            // A swap needs a flickable neighbour. gravity records the direction, new_panel_chenge
            // sets up the pair, flick_flag blocks another flick until the move ends, and state 3
            // animates.
            if (way > 0 && flick_panel_check(tx, ty))
            {
                gravity = way;
                new_panel_chenge(tx, ty);
                panelMovecheck = true;
                flick_flag = false;
                movecheck = true;
                switchcount = 3;
                // When union_check is raised, the move goes to the merge animation (33) instead,
                // and the flag is lowered.
                if (union_check == true)
                {
                    //特殊パネル同士は合体
                    switchcount = 33;
                    union_check = false;
                }
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            tap_time = 0;
        }
    }

    /// <summary>
    /// True for a board cell holding a panel that can be flicked: no obstacle, a colour up to 10 or
    /// a special, and not moving.
    /// </summary>
    private bool flick_panel_check(int x, int y)
    {
        // Out-of-range coordinates and empty cells are rejected before any table is indexed.
        if (x < 0 || x >= MAX_X || y < 0 || y >= MAX_Y || panelToDrawable[x, y] == 0)
        {
            return false;
        }
        int p = panelToDrawable[x, y];
        // Colour 10 is still flickable here (<= 10), while the item drop excludes it.
        return (obstacle_panel[x, y] == 0 && (panelToColor[x, y] <= 10 || unique_panel[p] > 0) && movementdata_f[p] == 0f);
    }

    /// <summary>
    /// Moves panel p toward cell (x, y) by moveSpeed; true once it sits on the cell.
    /// </summary>
    private bool flick_panel_move(int p, int x, int y)
    {
        // Moves along the straight line toward the cell, with distance measured as |dx| + |dy|.
        Vector3 pos = _instance[p].transform.localPosition;
        float mx = setPanelPos[x] - pos.x;
        float my = setPanelPos[y] - pos.y;
        // Each component is scaled by moveSpeed / dis, so the two together cover moveSpeed. At a
        // constant speed of 30, a panel 120 to the left takes three moves and snaps on the fourth
        // step.
        float dis = Math.Abs(mx) + Math.Abs(my);
        // Within one step of the cell the panel snaps, so it does not overshoot. While moveSpeed
        // is not negative, this also avoids dividing by a zero distance.
        if (dis <= moveSpeed)
        {
            _instance[p].transform.localPosition = new Vector3(setPanelPos[x], setPanelPos[y], pos.z);
            return true;
        }
        _instance[p].transform.localPosition += new Vector3(mx / dis * moveSpeed, my / dis * moveSpeed, 0f);
        return false;
    }

    /// <summary>
    /// A flick that counts: one move used.
    /// </summary>
    private void flick_countdown()
    {
        // Uses one move and refreshes the counter text, and setFlick_check reacts to the new
        // count. operation_flaf marks that a move was made, for case 11.
        flick_count--;
        flick_text.text = "" + flick_count;
        setFlick_check();
        operation_flaf = true;
        control_panel_reset(2);
    }

    /// <summary>
    /// Swap animation (switchcount 3). panelToMove[1] (the flicked panel) slides into panelToXY[1]
    /// and panelToMove[0] into panelToXY[0]. moveset_test 0 goes, 1 comes back after a swap that
    /// makes nothing, 2 waits flick_moveTime frames before the match resolution (5).
    /// </summary>
    private void Movement_ChengSet()
    {
        // Waiting sub-state: counts flick_moveTime down and hands over to match resolution when it
        // reaches 0 or below.
        if (moveset_test == 2)
        {
            flick_moveTime--;
            if (flick_moveTime <= 0)
            {
                moveset_test = 0;
                switchcount = 5;
            }
            return;
        }

        // panelToXY row 0 is the cell the flicked panel left, and row 1 is the cell it moves into.
        int fx = panelToXY[0, 0];
        int fy = panelToXY[0, 1];
        int tx = panelToXY[1, 0];
        int ty = panelToXY[1, 1];
        // Speed rises by FLICK_SPEED_UP each step, up to FLICK_MAX_SPEED. It is reset to 0 on
        // arrival, so the next animation starts from rest.
        moveSpeed += FLICK_SPEED_UP;
        if (moveSpeed > FLICK_MAX_SPEED)
        {
            moveSpeed = FLICK_MAX_SPEED;
        }

        // Only the flicked panel's arrival is tested: the two panels swap places, so they cover
        // the same distance at the same speed and arrive on the same step.
        bool arrive;
        if (moveset_test == 1)
        {
            arrive = flick_panel_move(panelToMove[1], fx, fy);
            flick_panel_move(panelToMove[0], tx, ty);
        }
        else
        {
            arrive = flick_panel_move(panelToMove[1], tx, ty);
            flick_panel_move(panelToMove[0], fx, fy);
        }
        if (arrive == false)
        {
            return;
        }
        moveSpeed = 0;

        // The return trip is over: no move is used, input is reopened and play resumes.
        if (moveset_test == 1)
        {
            //戻し終わり、手数は減らさない
            moveset_test = 0;
            panelMovecheck = false;
            movecheck = false;
            flick_flag = true;
            tap_time = 0;
            switchcount = 2;
            return;
        }

        //入れ替え
        int p1 = panelToMove[1];
        // Commits the swap in the tables: the flicked panel p1 now owns (tx, ty), p0 owns (fx,
        // fy), and the colours follow their panels.
        int p0 = panelToMove[0];
        int col = panelToColor[tx, ty];
        panelToDrawable[tx, ty] = p1;
        panelToDrawable[fx, fy] = p0;
        panelToColor[tx, ty] = panelToColor[fx, fy];
        panelToColor[fx, fy] = col;

        // A swap counts when either panel is special, or when either cell now forms a row or
        // column of three (count_checkX, count_checkY) or a square (square_count_check).
        bool chain = (unique_panel[p1] > 0 || unique_panel[p0] > 0);
        for (int k = 0; k < 2; k++)
        {
            int cx = panelToXY[k, 0];
            int cy = panelToXY[k, 1];
            if (count_checkX(cx, cy, delcheck_ball) >= 3 || count_checkY(cx, cy) >= 3 || square_count_check(cx, cy, 0) > 0)
            {
                chain = true;
            }
        }

        // A counting swap sets up the specials, uses a move, and waits flick_moveTime steps in
        // moveset_test 2 before match resolution.
        if (chain == true)
        {
            check_unique_set();
            flick_countdown();
            moveset_test = 2;
        }
        else
        {
            //揃わないので元に戻す
            panelToDrawable[tx, ty] = p0;
            panelToDrawable[fx, fy] = p1;
            panelToColor[fx, fy] = panelToColor[tx, ty];
            panelToColor[tx, ty] = col;
            // The tables are restored as they were, and the panels animate back from their new
            // positions (moveset_test 1).
            moveset_test = 1;
        }
    }

    /// <summary>
    /// Special + special (switchcount 33): the flicked special slides onto the other one, then
    /// check_unique_set starts the combined effect and the match resolution (5) leads on to 7.
    /// </summary>
    private void UnionMovement_ChengSet()
    {
        // Uses the same speed ramp as the swap. Only the flicked panel moves, onto the other
        // special's cell, and no table changes here.
        moveSpeed += FLICK_SPEED_UP;
        if (moveSpeed > FLICK_MAX_SPEED)
        {
            moveSpeed = FLICK_MAX_SPEED;
        }
        // On arrival the merge always counts: a move is used and match resolution (5) follows.
        if (flick_panel_move(panelToMove[1], panelToXY[1, 0], panelToXY[1, 1]) == true)
        {
            moveSpeed = 0;
            check_unique_set();
            flick_countdown();
            switchcount = 5;
        }
    }

    /// <summary>
    /// Fires every removed special that has not gone off yet (recorded by new_panel_del in
    /// unique_data).
    /// </summary>
    private void unique_operation(int select_unique)
    {
        // Scans only the main play area. unique_data[x, y] holds the id of a panel removed at that
        // cell, and select_unique is passed through to unique_disposal.
        for (int x = MAIN_MOVE_MIN_X; x < MAX_X; x++)
        {
            for (int y = MAIN_MOVE_MIN_Y; y < MAX_Y; y++)
            {
                if (unique_data[x, y] > 0 && unique_panel[unique_data[x, y]] > 0)
                {
                    unique_disposal(x, y, select_unique);
                }
            }
        }
    }

    /// <summary>
    /// End of a move for the specials: state 6 may set up again, and cells whose special has gone
    /// off forget it (id and colour), so a reused panel id is not fired there again. unique_add_flag
    /// is left as it is.
    /// </summary>
    private void unique_panel_reset()
    {
        unique_panel_animeTime = 0;
        for (int x = MAIN_MOVE_MIN_X; x < MAX_X; x++)
        {
            for (int y = MAIN_MOVE_MIN_Y; y < MAX_Y; y++)
            {
                // A cell with no record has unique_data 0, so this reads unique_panel[0] for it.
                if (unique_panel[unique_data[x, y]] == 0)
                {
                    unique_data[x, y] = 0;
                    unique_color[x, y] = 0;
                }
            }
        }
    }

    /// <summary>
    /// Random order of colors[1..nums-1] in place (slot 0 stays).
    /// </summary>
    private void color_shuffle(int[] colors, int nums)
    {
        // Fisher-Yates over indices 1..nums-1: i runs from nums-1 down to 2, and r is drawn from
        // 1..i because the int upper bound of Range is exclusive. nums 7 gives five swaps; with
        // nums 2 or less nothing moves.
        for (int i = nums - 1; i > 1; i--)
        {
            int r = UnityEngine.Random.Range(1, i + 1);
            int c = colors[i];
            colors[i] = colors[r];
            colors[r] = c;
        }
    }

    /// <summary>
    /// Push of the ring around a blast: each marked panel moves out from the blast (1 +x, 2 -x,
    /// 3 +y, 4 -y, 5-8 corners, 9 pushed from several sides: stays) and back over 10 frames, after
    /// its delay (impulse_lag_box frames, then impulse_times counts up from below 0).
    /// </summary>
    private void impulse_setup()
    {
        // impulse_end stays true only if no cell is marked, and only then is the flag lowered. A
        // marked cell keeps the flag up even while it waits on its delay.
        bool impulse_end = true;
        for (int x = 0; x < MAX_X; x++)
        {
            for (int y = 0; y < MAX_Y; y++)
            {
                if (impulse_check_box[x, y] == 0)
                {
                    continue;
                }
                impulse_end = false;
                // Delay order: impulse_lag_box counts down first, one per step with no movement;
                // then impulse_times counts up, and movement starts once it passes 0. A cell with
                // lag 3 and times -2 first moves on its sixth step.
                if (impulse_lag_box[x, y] > 0)
                {
                    impulse_lag_box[x, y]--;
                    continue;
                }
                impulse_times[x, y]++;
                if (impulse_times[x, y] <= 0)
                {
                    continue;
                }

                int p = impulse_number_box[x, y];
                int ib = impulse_check_box[x, y];
                //消えた・動き出したパネルは押さない
                bool stay = (panelToDrawable[x, y] == p && movementdata_f[p] == 0f);
                float ix = 0f;
                float iy = 0f;
                // Directions: 1 +x, 2 -x, 3 +y, 4 -y, 5 +x -y, 6 -x -y, 7 -x +y, 8 +x +y; 9
                // matches none, so its offset is zero.
                if (ib == 1 || ib == 5 || ib == 8) { ix = 1f; }
                if (ib == 2 || ib == 6 || ib == 7) { ix = -1f; }
                if (ib == 3 || ib == 7 || ib == 8) { iy = 1f; }
                if (ib == 4 || ib == 5 || ib == 6) { iy = -1f; }
                // Push curve over impulse_times 1..9: (5 - |t - 5|) / 5 gives 0.2, 0.4, 0.6, 0.8,
                // 1.0, 0.8, 0.6, 0.4 and 0.2 of 0.15 * bpW, so the peak push at t = 5 is 18 at bpW
                // 120.
                float pow = bpW * 0.15f * (5 - Math.Abs(impulse_times[x, y] - 5)) / 5.0f;

                // At t = 10 the panel snaps back to its cell and the cell's record is cleared. A
                // panel that has moved or gone (stay false) is not repositioned, only dropped from
                // the record.
                if (impulse_times[x, y] >= 10 || stay == false)
                {
                    if (stay == true)
                    {
                        _instance[p].transform.localPosition = new Vector3(setPanelPos[x], setPanelPos[y], 0f);
                    }
                    impulse_check_box[x, y] = 0;
                    impulse_lag_box[x, y] = 0;
                    impulse_number_box[x, y] = 0;
                    impulse_times[x, y] = 0;
                }
                else
                {
                    _instance[p].transform.localPosition = new Vector3(setPanelPos[x] + (ix * pow), setPanelPos[y] + (iy * pow), 0f);
                }
            }
        }
        if (impulse_end == true)
        {
            impulse_check_flag = false;
        }
    }

    /// <summary>
    /// Treasure opening: a treasure that has dropped (takara_anime_sesshin 1, started in
    /// panel_deleffect) shows its item and "×N" for 60 frames, then hides. Content 0 is gear and
    /// is added to takara_gia_num. When every treasure is done, takara_drop_count goes back to 0.
    /// </summary>
    private void takara_setup()
    {
        // takara_anime_times per treasure: -1 waiting, 0..60 showing, -2 done. takara_end stays
        // true only when none is waiting and none has takara_anime_sesshin set.
        bool takara_end = true;
        for (int t = 0; t < takara_drop_count; t++)
        {
            if (takara_anime_times[t] == -1)
            {
                takara_end = false;
            }
            if (takara_anime_sesshin[t] == 0)
            {
                continue;
            }
            takara_end = false;
            if (takara_anime_times[t] == 0)
            {
                // takara_getItems entries are "kind,count", and int.Parse throws on anything else.
                // Kind 0 adds count to takara_gia_num once, at step 0; "0,25" adds 25.
                string[] getItem = takara_getItems[t].Split(',');
                if (int.Parse(getItem[0]) == 0)
                {
                    takara_gia_num += int.Parse(getItem[1]);
                }
                takara_effect[t].SetActive(true);
                takara_img[t].SetActive(true);
                takara_get[t].SetActive(true);
                takara_text[t].GetComponent<Text>().text = "×" + getItem[1];
                takara_text[t].SetActive(true);
            }
            // The item and label grow by 1/15 a step, reaching full scale over steps 0..14.
            if (takara_anime_times[t] < 15)
            {
                takara_img[t].transform.localScale += new Vector3(1f / 15, 1f / 15, 0f);
                takara_get[t].transform.localScale += new Vector3(1f / 15, 1f / 15, 0f);
            }
            takara_anime_times[t]++;
            // After 61 showing steps (0..60) everything is hidden, the scales go back to 0 and the
            // treasure is marked done (-2).
            if (takara_anime_times[t] > 60)
            {
                takara_effect[t].SetActive(false);
                takara_img[t].SetActive(false);
                takara_get[t].SetActive(false);
                takara_text[t].SetActive(false);
                takara_obj[t].SetActive(false);
                takara_img[t].transform.localScale = new Vector3(0, 0, 1);
                takara_get[t].transform.localScale = new Vector3(0, 0, 1);
                takara_anime_sesshin[t] = 0;
                takara_anime_times[t] = -2;
            }
        }
        // Setting takara_drop_count to 0 also stops FixedUpdate from calling this method.
        if (takara_end == true)
        {
            takara_drop_count = 0;
        }
    }

    /// <summary>
    /// Skill confirmation (switchcount 120): shows the dim layer and the skill_check Yes/No
    /// dialog, whose buttons call skill_select.
    /// </summary>
    private void skill_touchEvent()
    {
        // Runs on every step of state 120 but acts only on the first, while the dialog is still
        // hidden.
        if (skill_check.activeSelf == false)
        {
            // Dims the screen with black at alpha 0.5; the cut-in in case 126 fades this back to
            // 0.
            alpha.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.5f);
            alpha.SetActive(true);
            skill_check.SetActive(true);
        }
    }

    /// <summary>
    /// The skill_Yes (1) / skill_No (2) buttons of skill_check. Yes chooses the target (121), or
    /// goes straight to the cut-in (126) for a skill that needs none; No returns to play.
    /// </summary>
    public void skill_select(int selects)
    {
        // Outside state 120 the call does nothing, so a late button press cannot disturb another
        // state.
        if (switchcount == 120)
        {
            skill_check.SetActive(false);
            if (selects == 1)
            {
                switchcount = 121;
                // skill_skip sends Yes straight to the cut-in, and the dim layer stays on for the
                // cut-in to fade.
                if (skill_skip == true)
                {
                    switchcount = 126;
                    skill_wait_time = 0;
                }
            }
            else
            {
                // No hides the dim layer and clears tap_time, so the next press starts fresh.
                alpha.SetActive(false);
                tap_time = 0;
                switchcount = 2;
            }
        }
    }

    /// <summary>
    /// Start of the target choice (switchcount 121): shows the "choose where" message, resets the
    /// tap count and picks the special a type 1 skill makes (2 or 3).
    /// </summary>
    private void skill_touchStart()
    {
        alpha.SetActive(false);
        skill_p_tap.SetActive(true);
        message.SetActive(true);
        panel_tap_count = 0;
        // Random.Range(2, 4) with ints gives 2 or 3.
        panel_chenge_num = UnityEngine.Random.Range(2, 4);
        tap_time = 0;
        switchcount = 122;
    }

    /// <summary>
    /// Target choice on the board (122 skill, 223 hammer item): a tap on a panel records the cell
    /// and panel and marks it (skill_hani1 3x3 for the blast skill, else skill_hani2). In 122 a new
    /// choice counts in panel_tap_count (a second tap before skill_ok replaces it) and shows
    /// skill_ok; in 223 it stays in slot 0.
    /// </summary>
    private void skill_touch_select()
    {
        if (Input.GetMouseButton(0))
        {
            if (tap_time == 0)
            {
                // Same cell lookup as panel_touchEvent, but from the current pointer position.
                int x = (int)Mathf.Floor((Input.mousePosition.x - (w / 2) - Panel_setting.transform.localPosition.x) / bpW + 0.5f) + 1;
                int y = (int)Mathf.Floor((Input.mousePosition.y - (h / 2) - Panel_setting.transform.localPosition.y) / bpW + 0.5f) + 1;
                if (x >= 0 && x < MAX_X && y >= 0 && y < MAX_Y && panelToDrawable[x, y] > 0)
                {
                    int n = 0;
                    if (switchcount == 122)
                    {
                        // While skill_ok is hidden, a tap adds a slot; once it shows, later taps
                        // overwrite that slot.
                        if (skill_ok.activeSelf == false)
                        {
                            panel_tap_count++;
                        }
                        n = panel_tap_count - 1;
                        skill_ok.SetActive(true);
                    }
                    // Records the target in slot n and in skill_targetX/Y. checks takes the panel
                    // id, which skill type 1 and case 124 use.
                    skill_targetX_box[n] = x;
                    skill_targetY_box[n] = y;
                    skill_target_pNum[n] = panelToDrawable[x, y];
                    skill_targetX = x;
                    skill_targetY = y;
                    checks = panelToDrawable[x, y];

                    // The blast skill (type 5) in state 122 shows skill_hani1, otherwise
                    // skill_hani2, placed over the cell with the board offset added.
                    GameObject hani = skill_hani2;
                    if (skill_type == 5 && switchcount == 122)
                    {
                        hani = skill_hani1;
                    }
                    hani.transform.localPosition = new Vector3(Panel_setting.transform.localPosition.x + setPanelPos[x], Panel_setting.transform.localPosition.y + setPanelPos[y], 0f);
                    hani.SetActive(true);

                    // Hammer: switchcount moves to 424 before the request starts, so this method
                    // no longer runs for later taps. With debug not 0 no request is sent, and the
                    // hammer starts at once.
                    if (switchcount == 223)
                    {
                        //ハンマー使用を送信（item_go: でハンマー演出224へ、not_item: で戻る）
                        switchcount = 424;
                        Dictionary<string, string> post_header = new Dictionary<string, string>();
                        post_header.Add("uuid", start.gameids);
                        post_header.Add("item", "1");
                        if (debug == 0)
                        {
                            StartCoroutine(HttpPost("http://game-server.example/setup/returns/item_use.php", post_header));
                        }
                        else
                        {
                            switchcount = 224;
                            skill_wait_time = 0;
                        }
                    }
                }
            }
            // tap_time resets only on release, so one press chooses once.
            tap_time += Time.deltaTime;
        }
        if (Input.GetMouseButtonUp(0))
        {
            tap_time = 0;
        }
    }

    /// <summary>
    /// The item button (ItemShot) while idle: the hammer dialog Item_check with the count before
    /// and after one use.
    /// </summary>
    public void item_shot_set()
    {
        // Works only from idle play; it clears the hint and shows the dialog.
        if (switchcount == 2)
        {
            control_panel_reset(1);
            // Shows the item count now and after one use, so 3 items show 3 and 2.
            Item_check.transform.Find("item_countcheck").GetComponent<Text>().text = "" + menu.player_item + "　→　" + (menu.player_item - 1);
            Item_check.SetActive(true);
            switchcount = 222;
        }
    }

    /// <summary>
    /// The Item_on (1) / Item_off (2) buttons of Item_check. Yes chooses the panel (223), No
    /// returns to play.
    /// </summary>
    public void item_select(int selects)
    {
        // Outside state 222 the call does nothing. Both answers clear tap_time and
        // panel_tap_count, and Yes goes on to the hammer's target choice (223).
        if (switchcount == 222)
        {
            Item_check.SetActive(false);
            tap_time = 0;
            panel_tap_count = 0;
            switchcount = 2;
            if (selects == 1)
            {
                switchcount = 223;
            }
        }
    }
}
