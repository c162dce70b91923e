/*
 * Runs two per-call animation state machines for the puzzle screen: skill_max_setup grows or
 * shrinks skill_gage and shifts ItemShot in 30 equal steps, and enemy_animation moves, scales,
 * rotates and fades the enemy images according to enemy_a_num. Both advance a counter by one each
 * time they run (skill_max_times, enemy_time), and each movement is a total distance divided by a
 * step count, so the caller must invoke them once per update. Most enemy cases finish by setting
 * enemy_a_num to 100, which clears enemy_action, enemy_time and enemy_session so the next
 * animation starts at step zero. Some cases chain into a follow-up (20 into 21, 22 into 23, 200
 * into 201), and enemy_moveX/enemy_moveY carry a resting position from cases 10 and 202 into cases
 * 22 and 200.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public partial class puzzle_main : MonoBehaviour {

    /// <summary>
    /// Performs one step of the gauge animation chosen by skill_max_action: 1 enlarges the gauge
    /// and 2 shrinks it by exactly the same per-step amounts, so 30 steps of each bring skill_gage
    /// and ItemShot back to where they began. Only action 2 sets skill_max_action back to 0 by
    /// itself.
    /// </summary>
    void skill_max_setup() 
    {
        //ゲージ装填用
        bool acc = false;

        if(skill_max_action == 1) //装填
        {
            // The step counter gates the motion, so the enlargement runs for calls where
            // skill_max_times is 0 to 29, giving 30 steps in all.
            if(skill_max_times < 30)
            {
                // w1 and w2 are the two gauge sizes; their difference, 0.1 of w, drives both the
                // scale change and the offsets below.
                float w1 = w * 0.35f;  //max
                float w2 = w * 0.25f;  //oll

                // r1 and r2 are x offsets of the form -(w/2 - size*0.4); their difference is
                // 0.4*(w1-w2) = 0.04*w. With w = 1000: r1 = -(500-140) = -360, r2 = -(500-100) =
                // -400, so the total shift is 40 and move_X is 40/30, about 1.33 per step.
                float r1 = -( w/2 - w1 * 0.4f);
                float r2 =-( w/2 - w2 * 0.4f);

                // The h term cancels in r3 - r4, so move_Y always equals move_X.
                float r3 =-(h/2 - w1 * 0.4f);
                float r4 =-(h/2 - w2 * 0.4f);

                float move_X = (r1 - r2) / 30;
                float move_Y = (r3 - r4) / 30;

                acc = true;
                // Each step adds w*0.1/30 to both x and y scale, so 30 steps add w*0.1 in total; z
                // is left untouched.
                skill_gage.transform.localScale += new Vector3(w * 0.1f / 30, w * 0.1f / 30, 0);
                skill_gage.transform.localPosition += new Vector3(move_X, move_Y, 0);
                // ItemShot follows the gauge's x shift plus half of the per-step width gain
                // (w*0.05/30); with w = 1000 that is 1.33 + 1.67, or 3.0 per step, 90 over 30
                // steps.
                ItemShot.transform.localPosition += new Vector3(move_X + w * 0.1f / 2 / 30, 0, 0);
            }

            // Incremented even once the 30 steps are done; the < 30 test alone decides whether
            // anything moves.
            skill_max_times++;
        }

        // Subtracts the same per-step amounts as action 1, so the gauge returns to its starting
        // size and position only if the preceding enlargement ran the same number of steps.
        if(skill_max_action == 2) //リセット
        {
            if(skill_max_times < 30)
            {
                float w1 = w * 0.35f;  //max
                float w2 = w * 0.25f;  //oll

                float r1 = -( w/2 - w1 * 0.4f);
                float r2 =-( w/2 - w2 * 0.4f);

                float r3 =-(h/2 - w1 * 0.4f);
                float r4 =-(h/2 - w2 * 0.4f);

                float move_X = (r1 - r2) / 30;
                float move_Y = (r3 - r4) / 30;

                acc = true;
                skill_gage.transform.localScale -= new Vector3(w * 0.1f / 30, w * 0.1f / 30, 0);
                skill_gage.transform.localPosition -= new Vector3(move_X, move_Y, 0);
                ItemShot.transform.localPosition -= new Vector3(move_X + w * 0.1f / 2 / 30, 0, 0);
            }
            else 
            {
                // Once 30 shrink steps have run, the action clears itself; acc is still false on
                // this call, so the counter and sma_flag are reset below in the same call.
                skill_max_action = 0;
            }

            skill_max_times++;
        }

        // Reached on every call that applied no step, which makes the counter restart from 0 for
        // the next action.
        if(acc == false)
        {
            skill_max_times = 0;
            sma_flag = false;
        }
    }

    /// <summary>
    /// Advances the current enemy animation by one step. enemy_a_num selects the animation,
    /// enemy_time counts steps within it, and enemy_session marks sub-phases in the cases that have
    /// them; setting enemy_time to -1 before the shared increment restarts it at 0 on the next
    /// call.
    /// </summary>
    void enemy_animation() 
    {
        switch (enemy_a_num)
        {
            //------------------------------
            //待機
            //------------------------------
            case 9: 
                    {
                        // A queued animation in enemy_back_a_num takes priority: it is started and
                        // the image snapped to its resting spot, x = 0.5*w - width/2 and y =
                        // -(0.2*h + height/2), both taken from the RectTransform sizeDelta.
                        if(enemy_back_a_num > 0)
                        {
                            enemy_a_num = enemy_back_a_num;
                            enemy_back_a_num = 0;
                            enemy_img.transform.localPosition = new Vector3(w * 0.5f - enemy_img.GetComponent<RectTransform>().sizeDelta.x / 2.0f,-(h * 0.2f + enemy_img.GetComponent<RectTransform>().sizeDelta.y / 2.0f) , 0);
                            enemy_time = 0;
                        }
                        else 
                        {
                            // Idle bob: for 120 steps the image rises by height*0.1/120 per step,
                            // for the next 120 it sinks by the same amount, so it moves 10% of its
                            // height and returns.
                            if(enemy_time < 24 * 5)
                            {
                                enemy_img.transform.localPosition += new Vector3(0,enemy_img.GetComponent<RectTransform>().sizeDelta.y * 0.1f/(5.0f * 24), 0);
                            }
                            else if(enemy_time < 24 * 10)
                            {
                                enemy_img.transform.localPosition -= new Vector3(0,enemy_img.GetComponent<RectTransform>().sizeDelta.y * 0.1f/(5.0f * 24), 0);
                            }
                            else
                            {
                                // Setting -1 lets the increment below bring enemy_time to 0, so
                                // the 240-step bob loops with no gap; this case itself never sets
                                // 100 unless a queued animation exists.
                                enemy_time = -1;
                            }

                            enemy_time++;
                        }
                    }
                break;
            //------------------------------
            //キャラ攻撃
            //------------------------------
            case 30:
                    {
                        // Step 0 saves the starting position in enemy_pos for the return move at
                        // steps 100 to 119, and shows the effect fully transparent over
                        // player_chara so it can fade in later.
                        if(enemy_time==0)
                        {
                            enemy_pos = enemy_img.transform.localPosition;

                            enemy_effect.SetActive(true);
                            enemy_effect.GetComponent<Image>().color = new Color(1,1,1,0);
                            //effect用
                            enemy_effect.transform.localPosition = player_chara.transform.localPosition;

                            //ダメージサウンド
                            if(menu.player_se){damage03.PlayOneShot(damage03.clip);}
                        }

                        // Steps 0 to 9 move right by w*0.075 in total, one tenth per step.
                        if(enemy_time < 10)
                        {
                            float moveX = w*0.075f;

                            enemy_img.transform.localPosition += new Vector3(moveX/10,0,0);
                        }

                        // Steps 10 to 19 narrow the x scale by 0.02 each (0.2 in all) while
                        // jittering by w*0.01, left or right depending on whether
                        // chara_anime_movetime is even.
                        if(enemy_time >= 10 && enemy_time < 20)
                        {
                            enemy_img.transform.localScale -= new Vector3(0.02f,0,0);
                            if(chara_anime_movetime%2==0)
                            {
                                enemy_img.transform.localPosition -= new Vector3(w*0.01f,0,0);
                            }
                            else 
                            {
                                enemy_img.transform.localPosition += new Vector3(w*0.01f,0,0);
                            }    
                        }
                        
                        // Steps 20 to 29 restore the 0.2 of x scale and cover, in ten equal parts,
                        // the distance from enemy_pos.x + 0.075*w to player_chara's x plus 0.3*w
                        // (0.4*0.75).
                        if(enemy_time >= 20 && enemy_time < 30)
                        {
                            enemy_img.transform.localScale += new Vector3(0.02f,0,0);
                            float moveX = enemy_pos.x + w*0.075f - player_chara.transform.localPosition.x - w * 0.4f * 0.75f;
                            enemy_img.transform.localPosition -= new Vector3(moveX/10,0,0);
                        }
                        
                        // Steps 31 to 40 raise the effect's alpha by 0.1 each, from 0 to 1; steps
                        // 51 to 70 lower it by 0.05 each, back to 0 after 20 steps.
                        if(enemy_time > 30)
                        {
                            if(enemy_time < 30 +11)
                            {
                                enemy_effect.GetComponent<Image>().color += new Color(0,0,0,0.1f);
                            }
                            else 
                            {
                                if(enemy_time >= 30 + 20 + 1 && enemy_time < 30 + 20 + 20 + 1)
                                {
                                    enemy_effect.GetComponent<Image>().color -= new Color(0,0,0,0.05f);
                                }
                            }
                        }

                        // Steps 80 to 99 make two hops, each 5 steps up and 5 down by
                        // enemy_sizeY[0]*0.2/5, ending at the same height.
                        if(enemy_time >= 80 && enemy_time < 100)
                        {
                            if(enemy_time == 80)
                            {
                                if(menu.player_se){jump01.PlayOneShot(jump01.clip);}
                            }

                            if(enemy_time < 85)
                            {
                                enemy_img.transform.localPosition += new Vector3(0,enemy_sizeY[0] * 0.2f/5,0);
                            }
                            else if(enemy_time < 90)
                            {
                                enemy_img.transform.localPosition -= new Vector3(0,enemy_sizeY[0] * 0.2f/5,0);
                            }
                             else if(enemy_time < 95)
                            {
                                enemy_img.transform.localPosition += new Vector3(0,enemy_sizeY[0] * 0.2f/5,0);
                            }
                             else if(enemy_time < 100)
                            {
                                enemy_img.transform.localPosition -= new Vector3(0,enemy_sizeY[0] * 0.2f/5,0);
                            }
                        }

                        // Steps 100 to 119 move right by (enemy_pos.x - chara_pos.x - 0.3*w)/20
                        // per step; this uses chara_pos, not player_chara's current position.
                        if(enemy_time >= 100 && enemy_time < 120)
                        {
                            float moveX = enemy_pos.x - chara_pos.x - w * 0.4f * 0.75f;
                            enemy_img.transform.localPosition += new Vector3(moveX/20,0,0);
                        }

                        // At step 35 the player animation is started with session 25 from its
                        // first step.
                        if(enemy_time == 35)
                        {
                            //darimesound
                            if(menu.player_se){enemy_fall01.PlayOneShot(enemy_fall01.clip);}

                            chara_anime_sesshon = 25; //A用
                            chara_anime_movetime = 0;

                            player_chara_anime = true;
                        }

                        //--------------------------
                        //ここまで来たら終わり
                        //--------------------------
                        enemy_time++;

                        // The check follows the increment, so steps 0 to 121 are processed before
                        // the effect is hidden and the enemy goes idle.
                        if(enemy_time > 120 + 1)
                        {
                            enemy_a_num = 100;
                            enemy_time = 0;
                            enemy_effect.SetActive(false);
                        }
                    }
                break;

            //------------------------------
            //キャラ出現
            //------------------------------
            case 60:
                    {
                        // The y change is written as subtracting -0.02, so x and y move in
                        // opposite directions: steps 0 to 4 narrow and stretch, 5 to 14 reverse
                        // twice as far, 15 to 19 come back, a net change of zero.
                        if(enemy_time < 5)
                        {
                            enemy_img.transform.localScale -= new Vector3(0.02f,-0.02f,0);
                        }
                        else if(enemy_time < 15)
                        {
                            enemy_img.transform.localScale += new Vector3(0.02f,-0.02f,0);
                        }
                        else if(enemy_time < 20)
                        {
                            enemy_img.transform.localScale -= new Vector3(0.02f,-0.02f,0);
                        }

                        enemy_time++;

                        // Steps 20 to 49 only wait; at 50 the scale is forced to exactly 1 to
                        // remove any float drift.
                        if(enemy_time >= 50)
                        {
                            enemy_img.transform.localScale = new Vector3(1,1,1);
                            enemy_a_num = 100;
                        }
                    }
                break;


            //------------------------------
            //キャラ出現し再度待機
            //------------------------------
            case 5: 
                {
                    // Step 0 lays out one to three images by raund_set: for 2 they sit at -0.2*w
                    // and +0.2*w, for 3 at -0.3*w, 0 and +0.3*w, all at y = -0.105*h. Each starts
                    // with zero y scale and x scale 1 - enemy_resizeX[i] so it can rise from flat.
                    if(enemy_time == 0)
                    {
                        enemy_img.SetActive(true); 
                        float rang = 0;

                        if(raund_set == 1){rang = 0;}
                        if(raund_set == 2){rang = - (w * 0.4f / 2); }
                        if(raund_set == 3){rang = - (w * 0.3f );}
                            
                        enemy_img.GetComponent<Image>().color = new Color(1f,1f,1f,1f);
                        enemy_img.transform.localPosition = new Vector3(rang,- (h * 0.105f),0);
                        enemy_img.transform.localScale = new Vector3(1 - enemy_resizeX[0],0,1);

                        if(raund_set >=2)
                        {
                            if(raund_set == 2){rang += w * 0.4f; }
                            else {rang += w * 0.3f; }

                            enemy_img2.SetActive(true); 
                            enemy_img2.transform.localPosition = new Vector3(rang, - (h * 0.105f),0);
                            enemy_img2.transform.localScale = new Vector3(1 - enemy_resizeX[1],0,1);
                            enemy_img2.GetComponent<Image>().color = new Color(1f,1f,1f,1f);
                        }

                        if(raund_set >=3)
                        {
                            rang += w * 0.3f; 

                            enemy_img3.SetActive(true); 
                            enemy_img3.transform.localPosition = new Vector3(rang, - (h * 0.105f),0);
                            enemy_img3.transform.localScale = new Vector3(1 - enemy_resizeX[2],0,1);
                            enemy_img3.GetComponent<Image>().color = new Color(1f,1f,1f,1f);
                        }
                    }
                     
                    // Each image rises in turn over 20 steps: y scale grows by (1 -
                    // enemy_resizeY[i])/20 per step, reaching 1 - enemy_resizeY[i], and position
                    // climbs w*0.4/2 in total. The first runs at steps 0 to 19, the second at 20
                    // to 39 and the third at 40 to 59.
                    if(enemy_time < 20)
                    {
                        if(enemy_time == 0)
                        {
                             if(menu.player_se){tw_enemy_rise01.PlayOneShot(tw_enemy_rise01.clip);} 
                        }

                        enemy_img.transform.localScale += new Vector3(0,(1 - enemy_resizeY[0])/20,0);
                        enemy_img.transform.localPosition += new Vector3(0,w * 0.4f / 2 / 20,0);
                    }
                    else if(enemy_time < 40 && raund_set >= 2)
                    {
                        if(raund_set >=2)
                        {
                            // The rise sound for the second image plays at step 21, one step after
                            // its movement starts; the third's plays at 41.
                            if(enemy_time == 20 + 1)
                            {
                                if(menu.player_se){tw_enemy_rise01.PlayOneShot(tw_enemy_rise01.clip);}
                            }

                            enemy_img2.transform.localScale += new Vector3(0,(1 - enemy_resizeY[1])/20,0);
                            enemy_img2.transform.localPosition += new Vector3(0,w * 0.4f / 2 / 20,0);
                        }
                    }
                    else if(enemy_time < 60 && raund_set >= 3)
                    {
                         if(raund_set >=3)
                        {
                            if(enemy_time == 40 + 1 )
                            {
                                if(menu.player_se){tw_enemy_rise01.PlayOneShot(tw_enemy_rise01.clip);}
                            }

                            enemy_img3.transform.localScale += new Vector3(0,(1 - enemy_resizeY[2])/20,0);
                            enemy_img3.transform.localPosition += new Vector3(0,w * 0.4f / 2 / 20,0);
                        }
                    }
                    else
                    {
                        // Reached at step 20, 40 or 60 depending on raund_set, once every image
                        // present has risen; it then hands over to the player animation with
                        // session 11.
                        enemy_a_num = 100; //待機状態

                        //setting
                        chara_anime_sesshon = 11;
                        player_chara_anime = true;
                    }

                    enemy_time++;
                }
                break;

            //------------------------------
            //キャラ消滅
            //------------------------------
            case 1: 
                    {
                        // Starts large and half transparent: scale 7 and alpha 0.5.
                        if(enemy_time == 0)
                        {
                            enemy_img.SetActive(true);
                            enemy_img.transform.localScale = new Vector3(7,7,1);
                            enemy_img.GetComponent<Image>().color = new Color(1,1,1,0.5f);
                        }

                        // Over 60 steps alpha rises by 0.5/60 to 1, the image turns 12 degrees per
                        // step (720 in all, two full turns), and scale falls by 0.1 per step from
                        // 7 to 1.
                        if(enemy_time < 60)
                        {
                            enemy_img.GetComponent<Image>().color += new Color(0,0,0,0.5f/60);
                            enemy_img.transform.Rotate(new Vector3(0,0,1),12);

                            enemy_img.transform.localScale -= new Vector3(0.1f,0.1f,0);
                        }
                        else 
                        {
                            enemy_a_num = 100;
                        }

                        enemy_time++;
                    }
                break;

            //------------------------------
            //キャラ落ちる
            //------------------------------
            case 2: 
                    {
                        if(enemy_time == 0)
                        {
                            enemy_img.SetActive(true);
                            // Starts just past the right edge, at x = w/2 + half the image width,
                            // y = 0.05*h, and over 60 equal steps slides left to x = 0.
                            enemy_img.transform.localPosition = new Vector3( w/2 + enemy_sizeX[0]/2,h*0.05f,0) ;
                        }

                        if(enemy_time < 60)
                        {
                            enemy_img.transform.localPosition -= new Vector3( (w/2 + enemy_sizeX[0]/2)/60,0,0) ;
                        }
                        else 
                        {
                            enemy_a_num = 100;
                        }

                        enemy_time++;
                    }
                break;       

            //------------------------------
            //キャラ上から登場か下に行く
            //------------------------------
            case 3: 
                    {
                        // Requires enemy_session to be 1 on entry; with session 0 none of the
                        // blocks below run and only enemy_time advances.
                        if(enemy_session == 1)
                        {
                            if(enemy_time == 0)
                            {
                                enemy_img.SetActive(true);
                                // Places the image above the view at y = 0.5*h + half its height;
                                // Asp starts as that distance divided by 60.
                                enemy_img.transform.localPosition = new Vector3( - enemy_sizeX[0]/2,h*0.5f + enemy_sizeY[0]/2,0) ;
                                Asp = (h*0.5f + enemy_sizeY[0]/2)/60;

                                // Session 2 is set in the same call, so the fall block below also
                                // runs on this call.
                                enemy_session = 2;
                            }
                        }

                        if(enemy_session == 2)
                        {
                            // The fall is stepped only while enemy_time is below 120.
                            if(enemy_time < 2 * 60)
                            {
                                if(enemy_img.transform.localPosition.y > h*0.05f)
                                {
                                    // Asp grows by its base rate times Time.deltaTime on every
                                    // step, so the fall speeds up and, unlike the other cases,
                                    // depends on frame time.
                                    Asp += (h*0.5f + enemy_sizeY[0]/2)/60 * Time.deltaTime;
                                    enemy_img.transform.localPosition -= new Vector3(0,Asp,0) ;
                                }
                                else 
                                {
                                    // On overshooting, the image is snapped to y = 0.05*h and
                                    // session 3 starts with enemy_time 0; because the next if runs
                                    // in the same call, the first squash step happens immediately.
                                    enemy_img.transform.localPosition = new Vector3(enemy_img.transform.localPosition.x, h*0.05f ,0) ;

                                    enemy_time = 0;
                                    enemy_session = 3;
                                }
                            }
                        }

                        if(enemy_session == 3 || enemy_session == 4)
                        {
                            // Steps 0 to 2 squash the y scale by 0.1 each in session 3 (0.05 in
                            // session 4), and enemy_moveCheck is set to twice the height (session
                            // 3) or the height (session 4).
                            if(enemy_time < 3)
                            {
                                if(enemy_session == 3){enemy_img.transform.localScale -= new Vector3(0,0.1f,0);enemy_moveCheck = enemy_sizeY[0]*2;}
                                else{enemy_img.transform.localScale -= new Vector3(0,0.05f,0);enemy_moveCheck = enemy_sizeY[0];}
                            }
                            else if(enemy_time < 24)
                            {
                                // Atime runs 0 to 20 over steps 3 to 23; at 0 the squash is undone
                                // by resetting the scale.
                                float Atime = enemy_time - 3;

                                if(Atime == 0)
                                {
                                    enemy_img.transform.localScale = new Vector3(1,1,1);
                                }
                                
                                float moveX = enemy_sizeX[0]/2/2/20;
                                float moveY = 0;
                                
                                // moveY falls linearly from height/10 at Atime 0 to -height/10 at
                                // Atime 20, so the 21 moves add up to zero: the image hops and
                                // lands at its start height. Session 4 halves the hop.
                                moveY = (enemy_sizeY[0]/10 ) * (1 - (Atime / 10));
                                
                                if(enemy_session == 4)
                                {
                                    moveY = (enemy_sizeY[0]/2/10 ) * (1 - (Atime / 10));
                                }

                                // Both branches reduce enemy_moveCheck by the absolute value of
                                // moveY.
                                if(moveY > 0){enemy_moveCheck -= moveY;}
                                else {enemy_moveCheck += moveY;}

                                enemy_img.transform.localPosition += new Vector3(moveX,moveY,0);   
                            }
                            else if(enemy_time >= 24)
                            {
                                // Session 3 is followed by the smaller hop of session 4, after
                                // which the animation ends and the session is cleared.
                                if(enemy_session == 4)
                                {
                                    enemy_session = 0;
                                    enemy_a_num = 100;
                                }
                                else if(enemy_session == 3)
                                {
                                    enemy_session = 4;
                                }

                                enemy_time = -1;
                            }
                        }

                        enemy_time++;
                    }
                break;     

            //------------------------------
            //二人に分かれて消えるキャラ
            //------------------------------
            case 4: 
                    {
                        // Step 0 shows both images at opposite edges, one at -(w/2 + half width)
                        // and one at +(w/2 + half width), and starts session 1.
                        if(enemy_time == 0)
                        {
                            enemy_img.SetActive(true);
                            enemy_img2.SetActive(true);

                            enemy_session = 1;
                            enemy_img.transform.localPosition = new Vector3(- (w/2 + enemy_sizeX[0]/2),0,0);
                            enemy_img2.transform.localPosition = new Vector3((w/2 + enemy_sizeX[0]/2),0,0);
                        }

                        if(enemy_session <= 3)
                        {
                            // Each step, in every session, the two images close in by w/2/75; with
                            // w = 1080 that is 7.2 per step. The enemy_sizeX term is multiplied by
                            // zero and adds nothing.
                            float moveXY = (w/2  + enemy_sizeX[0] * 0) / (15 * 5);
                            enemy_img.transform.localPosition += new Vector3(moveXY,0,0);   
                            enemy_img2.transform.localPosition -= new Vector3(moveXY,0,0);   

                            // enemy_time restarts at 0 and is then incremented, so the first
                            // session squashes on steps 0 to 2 and the later sessions only on
                            // steps 1 and 2, before the scale reset at Atime 0.
                            if(enemy_time < 3)
                            {
                                enemy_img.transform.localScale -= new Vector3(0,0.1f,0);
                                enemy_img2.transform.localScale -= new Vector3(0,0.1f,0);

                                enemy_moveCheck = enemy_sizeY[0]*2;
                            }
                            else if(enemy_time < 24)
                            {
                                float Atime = enemy_time - 3;

                                if(Atime == 0)
                                {
                                    enemy_img.transform.localScale = new Vector3(1,1,1);
                                    enemy_img2.transform.localScale = new Vector3(1,1,1);
                                }
                                
                                float moveX = enemy_sizeX[0]/2/2/20;
                                float moveY = 0;

                                // Same hop curve as case 3: the 21 y moves from height/10 down to
                                // -height/10 add up to zero, so each hop lands where it began.
                                moveY = (enemy_sizeY[0]/10 ) * (1 - (Atime / 10));
                                
                                if(moveY > 0){enemy_moveCheck -= moveY;}
                                else {enemy_moveCheck += moveY;}

                                enemy_img.transform.localPosition += new Vector3(0,moveY,0);  
                                enemy_img2.transform.localPosition += new Vector3(0,moveY,0);  
                            }
                            else if(enemy_time >= 24)
                            {
                                // Three hops are made (sessions 1, 2 and 3) before the animation
                                // ends.
                                if(enemy_session == 3)
                                {
                                    enemy_session = 0;
                                    enemy_a_num = 100;
                                }
                                else 
                                {
                                    enemy_session = enemy_session + 1;
                                }
                                enemy_time = 0;
                            }
                        }

                        enemy_time++;
                    }

                break;
            //------------------------------
            //待機
            //------------------------------
            case 100:
                // Idle terminal state, reached at the end of most cases; it keeps clearing the
                // counters on every call so a newly chosen animation always starts at step 0.
                enemy_action = false;
                enemy_time = 0;
                enemy_session = 0;

                break;
            //------------------------------
            //無し
            //------------------------------
            case 101:
                // Does nothing at all, leaving enemy_time and enemy_session as they are.
                break;
            //------------------------------
            //キャラ消滅
            //------------------------------
            case 200:
                    // A one-call setup that snaps the image to the resting position saved in
                    // enemy_moveX/enemy_moveY, then advances to case 201 on the next call.
                    enemy_time = 0;
                    enemy_session = 0;

                    enemy_img.transform.localScale = new Vector3(1,1,1);
                    enemy_img.transform.localPosition = new Vector3(enemy_moveX,enemy_moveY,0);

                    enemy_a_num++;

                    // get_deedbox is placed on the enemy and shown at zero scale so case 201 can
                    // grow it.
                    get_deedbox.transform.localPosition = enemy_img.transform.localPosition;
                    get_deedbox.SetActive(true);
                    get_deedbox.transform.localScale = new Vector3(0,0,1);

                    //レベルアップ音
                    if(menu.player_se){gate_open02.PlayOneShot(gate_open02.clip);}

                    break;
            //------------------------------
            //消滅する
            //------------------------------
            case 201:
                    {
                        // During steps 0 to 119: steps 0 to 14 grow the box by 1/15 per step to
                        // scale 1. Steps 41 to 100 raise alpha by 0.5/60 each, turn the image 12
                        // degrees per step and shrink it by 0.1/6 per step, which takes scale 1 to
                        // 0 over the 60 steps.
                        if(enemy_time < 8 * 15)
                        {
                            if(enemy_time < 15)
                            {
                                get_deedbox.transform.localScale += new Vector3(1.0f/15,1.0f/15,0);
                            }

                            if(enemy_time == 40) //ねんのため
                            {
                                //落ちる音
                                if(menu.player_se){enemy_fall01.PlayOneShot(enemy_fall01.clip);}
                            }

                            if(enemy_time > 40 && enemy_time <= 40 + 60)
                            {
                                enemy_img.GetComponent<Image>().color += new Color(0,0,0,0.5f/60);
                                enemy_img.transform.Rotate(new Vector3(0,0,1),12);

                                enemy_img.transform.localScale -= new Vector3(0.1f/6,0.1f/6,0);
                            }
                        }
                        else 
                        {
                            // When last_count_flag is false, steps 120 to 134 shrink the box back
                            // to zero, with a sound at step 121; when it is true, this is skipped
                            // and the box stays shown at full scale.
                            if(enemy_time < 8 * 15 + 15 && last_count_flag == false)
                            {
                                
                                if(enemy_time == 8 * 15 +1 )
                                {
                                    if(menu.player_se){gate_close02.PlayOneShot(gate_close02.clip);}
                                }
                                
                                get_deedbox.transform.localScale -= new Vector3(1.0f/15,1.0f/15,0);
                            }
                            else 
                            {
                                // The enemy image is always hidden here, but the box only when
                                // last_count_flag is false.
                                if(last_count_flag == false){get_deedbox.SetActive(false);}
                                enemy_img.SetActive(false);
                                enemy_a_num = 100;
                            }
                        }  
                        
                        enemy_time++;
                    }
                   break;
            //------------------------------
            //3か4のキャラ出現
            //------------------------------
            case 202:
                    {
                        // Step 0 computes a per-step move, over 20 steps, from the next image
                        // (enemy_img2 when raund_clear_num is 1, enemy_img3 when it is 2) to the
                        // resting spot, using the current enemy_img's sizeDelta. It then makes
                        // enemy_img refer to that image, so every later case animates it. For
                        // other values of raund_clear_num the step keeps whatever
                        // enemy_moveX/enemy_moveY held.
                        if(enemy_time == 0)
                        {
                            enemy_session = 1;
                            if(raund_clear_num == 1)
                            {
                                // Step = (target - current)/20; with w = 1080, a width of 300 and
                                // a current x of 0, the target x is 540 - 150 = 390 and the step
                                // is 19.5.
                                enemy_moveX = (w * 0.5f - enemy_img.GetComponent<RectTransform>().sizeDelta.x / 2.0f - enemy_img2.transform.localPosition.x)/20.0f;
                                enemy_moveY =-(h * 0.2f + enemy_img.GetComponent<RectTransform>().sizeDelta.y / 2.0f + enemy_img2.transform.localPosition.y)/20.0f;
                                enemy_img = enemy_img2;
                            }
                            if(raund_clear_num == 2)
                            {
                                enemy_moveX = (w * 0.5f - enemy_img.GetComponent<RectTransform>().sizeDelta.x / 2.0f - enemy_img3.transform.localPosition.x)/20.0f;
                                enemy_moveY =-(h * 0.2f + enemy_img.GetComponent<RectTransform>().sizeDelta.y / 2.0f + enemy_img3.transform.localPosition.y)/20.0f;
                                enemy_img = enemy_img3;
                            }

                            //キャラ音声             
                            if(menu.player_se && pitch_down_02.isPlaying == false){pitch_down_02.PlayOneShot(pitch_down_02.clip);}
                        }

                        if(enemy_session == 1)
                        {
                            if(enemy_time < 20)
                            {
                                enemy_img.transform.localPosition += new Vector3(enemy_moveX,enemy_moveY,0);
                            }
                            else 
                            {
                                // After 20 steps, the landed position is saved in
                                // enemy_moveX/enemy_moveY, replacing the per-step values, for
                                // cases 22 and 200 to snap back to.
                                enemy_moveX = enemy_img.transform.localPosition.x;
                                enemy_moveY = enemy_img.transform.localPosition.y;

                                enemy_a_num = 100;
                            }
                            
                            enemy_time++;
                        }
                    }
                break;

            //------------------------------
            //全キャラ位置変更
            //------------------------------
            case 10:
                    {
                        // The first call computes the per-step move to the resting spot, using the
                        // same formula as case 202 but from enemy_img's own position, and enters
                        // session 1 within the same call.
                        if(enemy_session == 0)
                        {
                            enemy_session = 1;
                            enemy_moveX = (w * 0.5f - enemy_img.GetComponent<RectTransform>().sizeDelta.x / 2.0f - enemy_img.transform.localPosition.x)/20.0f;
                            enemy_moveY =-(h * 0.2f + enemy_img.GetComponent<RectTransform>().sizeDelta.y / 2.0f + enemy_img.transform.localPosition.y)/20.0f;
                        }

                        if(enemy_session == 1)
                        {
                            if(enemy_time < 20)
                            {
                                enemy_img.transform.localPosition += new Vector3(enemy_moveX,enemy_moveY,0);

                                // Adding enemy_resizeX/Y[0]/20 for 20 steps restores the full
                                // resize amount, taking the scale that case 5 set (1 - resize)
                                // back to 1.
                                float  moveResizeX1 = enemy_resizeX[0]/20;
                                float  moveResizeY1 = enemy_resizeY[0]/20;
                                enemy_img.transform.localScale += new Vector3(moveResizeX1,moveResizeY1,0);
 
                                if(enemy_count >= 2)
                                {
                                    float moveResizeX2 = enemy_resizeX[1]/20;
                                    float moveResizeY2 = enemy_resizeY[1]/20;

                                    // Any second and third images slide right by 0.75*w in total
                                    // while growing back to full size in the same way.
                                    enemy_img2.transform.localPosition += new Vector3(w * 0.75f/20,0,0);
                                    enemy_img2.transform.localScale += new Vector3(moveResizeX2,moveResizeY2,0);
                                }
                                if(enemy_count >= 3)
                                {
                                    float moveResizeX3 = enemy_resizeX[2]/20;
                                    float moveResizeY3 = enemy_resizeY[2]/20;

                                    enemy_img3.transform.localPosition += new Vector3(w * 0.75f/20,0,0);
                                    enemy_img3.transform.localScale += new Vector3(moveResizeX3,moveResizeY3,0);
                                }
                            }
                            else 
                            {
                                // The landed position becomes the stored resting position, and the
                                // other images are parked at x = 0.75*w and re-shown according to
                                // raund_set.
                                enemy_moveX = enemy_img.transform.localPosition.x;
                                enemy_moveY = enemy_img.transform.localPosition.y;

                                enemy_a_num = 100;
                                
                                enemy_img2.transform.localPosition = new Vector3(w * 0.75f,0,0);
                                enemy_img3.transform.localPosition = new Vector3(w * 0.75f,0,0);

                                if(raund_set > 1)
                                {
                                    enemy_img2.SetActive(true);
                                    if(raund_set > 2)
                                    {
                                        enemy_img3.SetActive(true);
                                    }
                                }
                            }

                            enemy_time++;
                        }
                    }
                break;


            //------------------------------
            //キャラが攻撃を受ける
            //------------------------------
            case 20:
                    // One-call setup for the hit reaction: swaps in the enemyD_oll_img sprite for
                    // the current round, resets counters and scale, and chains to case 21.
                    enemy_img.GetComponent<Image>().sprite = enemyD_oll_img[raund_clear_num];

                    enemy_time = 0;
                    enemy_session = 0;
                    enemy_moveCheck = 0;

                    enemy_img.transform.localScale = new Vector3(1,1,1);
                    enemy_a_num = 21;
                    //画面が揺れるサウンド
                    if(menu.player_se){panel_hit02.PlayOneShot(panel_hit02.clip);}
                break;

            case 21:
                    if(enemy_session == 0)
                    {
                        // Shrinks by 0.015 per step for 10 steps (0.15 in all), grows back for 10,
                        // then restores the normal enemy_oll_img sprite.
                        if(enemy_time < 10)
                        {
                            enemy_img.transform.localScale -= new Vector3(0.15f * 0.1f,0.15f * 0.1f,0);
                        }
                        else if(enemy_time < 20)
                        {
                            enemy_img.transform.localScale += new Vector3(0.15f * 0.1f,0.15f * 0.1f,0);
                        }
                        else 
                        {
                            enemy_a_num = 100;
                            enemy_img.GetComponent<Image>().sprite = enemy_oll_img[raund_clear_num];
                        }
                    }

                    enemy_time++;
                break;

            //------------------------------
            //キャラが動く
            //------------------------------
            case 22:
                    // One-call setup that snaps the image to the stored resting position before
                    // the shake in case 23.
                    enemy_time = 0;
                    enemy_session = 0;
                    enemy_moveCheck = 0;

                    enemy_img.transform.localScale = new Vector3(1,1,1);
                    enemy_a_num = 23;
                    enemy_img.transform.localPosition = new Vector3(enemy_moveX, enemy_moveY,0);
                break;

            case 23: //上下に揺れる
                    if(enemy_session == 0)
                    {
                        if(enemy_time < 5)
                        {
                            // Rises 0.05*h over 5 steps and falls back over 5, so the position
                            // ends unchanged; the animation ends at step 10.
                            float moveY = h*0.05f/5*1;
                            enemy_img.transform.localPosition += new Vector3(0,moveY,0);
                        }
                        else if(enemy_time < 10)
                        {
                            float moveY = h*0.05f/5*1;
                            enemy_img.transform.localPosition -= new Vector3(0,moveY,0);
                        }
                        else 
                        {
                            enemy_a_num = 100;
                        }
                    }

                    enemy_time++;
                break;

            //------------------------------
            //キャラガ元気になる
            //------------------------------
            case 24:
                    if(enemy_session == 0)
                    {
                        // Session 0 adds 0.005 to the y scale on each of steps 0 to 31, then sets
                        // enemy_time to -1 so that session 1 begins at 0.
                        enemy_img.transform.localScale += new Vector3(0,0.05f * 0.1f,0);
                        
                        if( enemy_time > 30)
                        {
                            enemy_session = 1;
                            enemy_time = -1;
                        }
                    }else if( enemy_session == 1)
                    {
                        if(enemy_time <= 20)
                        {
                            // Session 1 lowers the y scale by 0.0075 on each of steps 0 to 20;
                            // session 2 ends the animation on the following call.
                            enemy_img.transform.localScale -= new Vector3(0,0.025f * 0.3f,0);
                        }
                        else
                        {
                            enemy_session = 2;
                        }
                    }
                    else if(enemy_session == 2)
                    {
                        enemy_a_num = 100;
                    }

                    enemy_time++;
                break;
            case 25:
                    // Tilts 2 degrees per step one way for 10 steps and back for 10, ending
                    // upright at step 20.
                    if(enemy_session == 0)
                    {
                        if(enemy_time < 10)
                        {
                            enemy_img.transform.Rotate(new Vector3(0,0,1),-2);
                        }
                        else if (enemy_time < 20 )
                        {     
                            enemy_img.transform.Rotate(new Vector3(0,0,1),2);
                        }
                        else 
                        {
                            enemy_a_num = 100;
                        }

                        enemy_time++;    
                    }
                break;

            //-----------
            //キャラ弱い
            //-----------
            case 26:
                    // Shows the damaged sprite, spins -12 degrees per step for 60 steps (two full
                    // turns), and pulses the scale by ±0.03 per step in 10-step blocks that cancel
                    // out, then restores the normal sprite.
                    if(enemy_session == 0)
                    {
                        if(enemy_time == 0)
                        {
                            enemy_img.GetComponent<Image>().sprite = enemyD_oll_img[raund_clear_num];
                        }

                        if(enemy_time < 60)
                        {
                            enemy_img.transform.Rotate(new Vector3(0,0,1),-12);

                            if(enemy_time < 10)
                            {
                                enemy_img.transform.localScale -= new Vector3(0.03f * 1,0.03f * 1,0);
                            } 
                            else if(enemy_time < 20)
                            {
                                enemy_img.transform.localScale += new Vector3(0.03f * 1,0.03f * 1,0);
                            } 
                            else if(enemy_time < 30)
                            {
                                enemy_img.transform.localScale -= new Vector3(0.03f * 1,0.03f * 1,0);
                            } 
                            else if(enemy_time < 40)
                            {
                                enemy_img.transform.localScale += new Vector3(0.03f * 1,0.03f * 1,0);
                            } 
                            else if(enemy_time < 50)
                            {
                                enemy_img.transform.localScale -= new Vector3(0.03f * 1,0.03f * 1,0);
                            } 
                            else if(enemy_time < 60)
                            {
                                enemy_img.transform.localScale += new Vector3(0.03f * 1,0.03f * 1,0);
                            } 
                        }
                        else 
                        {
                            enemy_a_num = 100;

                            enemy_img.GetComponent<Image>().sprite = enemy_oll_img[raund_clear_num];
                        }

                        enemy_time++;    
                    }
                break;
            case 27:
                    if(enemy_session == 0)
                    {
                        if(enemy_time == 0)
                        {
                            enemy_pos = enemy_img.transform.localPosition;
                            enemy_img.GetComponent<Image>().sprite = enemyD_oll_img[raund_clear_num];
                        }

                        // Steps 0 to 29 pulse the x scale by ±0.06 per step in 5-step blocks that
                        // cancel out. The image is pushed right during steps 5 to 9, 15 to 19 and
                        // 25 to 29 by 0.7*(w/1080*1000)*0.1/5 per step; with w = 1080 that is 14
                        // per step, 210 over the 15 steps.
                        if(enemy_time < 30)
                        {
                            if(enemy_time >= 5 && enemy_time < 10)
                            {
                                enemy_img.transform.localPosition += new Vector3(0.7f * (w/1080*1000) * 0.1f/5,0,0);
                            } 
                            if(enemy_time >= 5+10 && enemy_time < 10 + 10)
                            {
                                enemy_img.transform.localPosition += new Vector3(0.7f * (w/1080*1000) * 0.1f/5,0,0);
                            }
                             if(enemy_time >= 10+10 + 5 && enemy_time < 10+10 +5+ 10)
                            {
                                enemy_img.transform.localPosition += new Vector3(0.7f * (w/1080*1000) * 0.1f/5,0,0);
                            }

                            if(enemy_time < 5)
                            {
                                enemy_img.transform.localScale -= new Vector3(0.02f * 3,0,0);
                            } 
                            else if(enemy_time < 10)
                            {
                                enemy_img.transform.localScale += new Vector3(0.02f * 3,0,0);
                            } 
                            else if(enemy_time < 15)
                            {
                                enemy_img.transform.localScale -= new Vector3(0.02f * 3,0,0);
                            } 
                            else if(enemy_time < 20)
                            {
                                enemy_img.transform.localScale += new Vector3(0.02f * 3,0,0);
                            } 
                            else if(enemy_time < 25)
                            {
                                enemy_img.transform.localScale -= new Vector3(0.02f * 3,0,0);
                            } 
                            else if(enemy_time < 30)
                            {
                                enemy_img.transform.localScale += new Vector3(0.02f * 3,0,0);
                            } 
                        }

                        // Steps 60 to 79 move left by 0.7*(w/1080*1000)*0.3/20 per step; with w =
                        // 1080 that is 10.5 per step, 210 over 20 steps, cancelling the earlier
                        // pushes. The scale pulses reached within these steps cancel out.
                        if(enemy_time >= 60 && enemy_time < 60 +20)
                        {
                            enemy_img.transform.localPosition -= new Vector3(0.7f * (w/1080*1000) * 0.3f/20,0,0);

                            if(enemy_time < 60+5)
                            {
                                enemy_img.transform.localScale -= new Vector3(0.03f * 1,0.03f * 1,0);
                            } 
                            else if(enemy_time < 60+ 5+5)
                            {
                                enemy_img.transform.localScale += new Vector3(0.03f * 1,0.03f * 1,0);
                            } 
                            else if(enemy_time < 60 +10+ 5)
                            {
                                enemy_img.transform.localScale -= new Vector3(0.03f * 1,0.03f * 1,0);
                            } 
                            else if(enemy_time < 60+15+ 5)
                            {
                                enemy_img.transform.localScale += new Vector3(0.03f * 1,0.03f * 1,0);
                            } 
                            else if(enemy_time < 60+20+ 5)
                            {
                                enemy_img.transform.localScale -= new Vector3(0.03f * 1,0.03f * 1,0);
                            } 
                            else if(enemy_time < 60 +25+ 5)
                            {
                                enemy_img.transform.localScale += new Vector3(0.03f * 1,0.03f * 1,0);
                            } 
                        }

                        // Ends at step 81, restoring the normal sprite.
                        if(enemy_time == 60+20+1)
                        {
                            enemy_a_num = 100;

                            enemy_img.GetComponent<Image>().sprite = enemy_oll_img[raund_clear_num];
                            
                        }

                        enemy_time++;    
                    }
                break;
        }
    }
}
