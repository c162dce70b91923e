/*
 * Per-frame effect animations for the puzzle board: colour-bomb trails that fly to cells and break
 * them, the growing "painting" overlay, arcing shot effects, and obstacle-break overlays. Each
 * method walks the board (or the panel index list), advances every active entry by one frame step,
 * and clears its own flag (color_bom_flag, painting_flag, shot_flag or obstacle_deleffect_flag)
 * once nothing is left running. The methods pass work through shared state: set_color_effect and
 * set_shot_effect set painting_panel cells to 1 and raise painting_flag so painting_setup grows
 * them. set_shot_effect holds ef_FallCheck false while any shot is active. Colour and shot timers
 * pause while the del_time_setlag entry they reference is positive.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
public partial class puzzle_main : MonoBehaviour {
    /// <summary>
    /// Runs one frame of the colour-bomb effect. Each cell with colorE_data &gt; 0 has its own
    /// timeline in unique_time: it waits until the delay, shows a trail at its target, draws the
    /// trail back over 20 frames, then breaks the cell. nxt_disp stays true only when no cell is
    /// waiting, appearing or travelling, and that triggers the full reset.
    /// </summary>
    private void set_color_effect() {
        bool nxt_disp = true;
        // When color_bom_oll_flag is set the animation is skipped, nxt_disp stays true, and the
        // reset below runs this same frame.
        if (!color_bom_oll_flag) {
            for (int x = MAIN_MOVE_MIN_X; x < MAX_X; x++) {
                for (int y = MAIN_MOVE_MIN_Y; y < MAX_Y; y++) {
                    if (colorE_data[x, y] > 0 && panelToDrawable[x, y] > 0) {
                        targetX = colorE_setX[x, y];
                        targetY = colorE_setY[x, y];
                        // Example with colorE_data 5: unique_time 0–4 waits, 5 shows the trail,
                        // 6–24 moves it, and 25 (difference 20) breaks the cell.
                        if (unique_time[x, y] < colorE_data[x, y]) {
                            nxt_disp = false;
                        }
                        // The continue also skips the unique_time increment, so this cell's clock
                        // is frozen while its target's deletion lag is still counting.
                        if (del_time_setlag[del_time_number[targetX, targetY]] > 0) {
                            /*連鎖防止 Unique*/
                            continue;
                        }
                        if (unique_time[x, y] == colorE_data[x, y]) {
                            // The trail starts sitting on the target cell, at full width.
                            hitE_set[bpanel_count[x, y]].transform.localPosition = new Vector3(setPanelPos[targetX], setPanelPos[targetY], 0);
                            hitE_set[bpanel_count[x, y]].GetComponent<TrailRenderer>().endWidth = 1;
                            hitE_set[bpanel_count[x, y]].GetComponent<TrailRenderer>().startWidth = 1;
                            hitE_set[bpanel_count[x, y]].gameObject.SetActive(true);
                            nxt_disp = false;
                        } else if (unique_time[x, y] > colorE_data[x, y]) {
                            // Sets the trail's lifetime only once, on the first travel frame.
                            if (unique_time[x, y] == colorE_data[x, y] + 1) {
                                hitE_set[bpanel_count[x, y]].GetComponent<TrailRenderer>().time = 0.75f;
                            }
                            if (unique_time[x, y] - colorE_data[x, y] < 20) {
                                float hS_X = setPanelPos[x];
                                float hS_Y = setPanelPos[y];
                                float hE_X = setPanelPos[targetX];
                                float hE_Y = setPanelPos[targetY];
                                // Moves from target toward this cell by difference/20. With source
                                // 0, target 100 and difference 10, the position is 100 + (−100 ×
                                // 0.5) = 50.
                                float disX = (hS_X - hE_X) * ((unique_time[x, y] - colorE_data[x, y]) / 20f);
                                float disY = (hS_Y - hE_Y) * ((unique_time[x, y] - colorE_data[x, y]) / 20f);
                                hitE_set[bpanel_count[x, y]].transform.localPosition = new Vector3(hE_X + disX, hE_Y + disY, 0);
                                nxt_disp = false;
                            }
                            // The break frame does not clear nxt_disp, so the reset can run in the
                            // same frame as the last cell breaks.
                            if (unique_time[x, y] - colorE_data[x, y] == 20) {
                                unique_add_panel[panelToDrawable[x, y]] = 0;
                                score_count += 60;
                                /*障害物**/
                                if (x - 1 >= MAIN_MOVE_MIN_X) {
                                    // Each in-range orthogonal neighbour takes obstacle damage.
                                    // Lower bounds use the MAIN_MOVE_MIN limits and upper bounds
                                    // use MAIN_MOVE_MAX inclusively.
                                    obstacle_damege_panel(x - 1, y, 2, obstacle_damage);
                                }
                                if (y - 1 >= MAIN_MOVE_MIN_Y) {
                                    obstacle_damege_panel(x, y - 1, 2, obstacle_damage);
                                }
                                if (x + 1 <= MAIN_MOVE_MAX_X) {
                                    obstacle_damege_panel(x + 1, y, 2, obstacle_damage);
                                }
                                if (y + 1 <= MAIN_MOVE_MAX_Y) {
                                    obstacle_damege_panel(x, y + 1, 2, obstacle_damage);
                                }
                                if (menu.player_se) { if (!panel_single_break01.isPlaying) { panel_single_break01.PlayOneShot(panel_single_break01.clip); } }
                                //-----------------
                                //パネル消し爆発
                                uniE_set[panelToDrawable[x, y]].transform.localPosition = _instance[panelToDrawable[x, y]].transform.localPosition;
                                uniE_set[panelToDrawable[x, y]].gameObject.SetActive(true);
                                uniE_set[panelToDrawable[x, y]].Play();

                                del_movees_spFlag[panelToDrawable[x, y]] = true;
                                //移動時・パネル削除
                                /*スポット4箇所にまたがる範囲を落とす*/
                                new_panel_del(x, y);
                                panelToColor[x, y] = 0;
                                //じゅもんちぇーーーく
                                if (painting_panel[targetX, targetY] == 2) {										/*ターゲットがじゅもんなら*/
                                    if (painting_panel[x, y] != 2) {						/*周辺がじゅもんでないなら*/
                                        painting_panel[x, y] = 1;
                                        painting_flag = true;
                                    }
                                }
                                //ユニークチェック
                                if (unique_panel[unique_data[x, y]] > 0) {
                                    unique_disposal(x, y, 0);
                                }
                            }
                        }
                        unique_time[x, y]++;
                    }
                }
            }
        }
        //終了チェック
        if (nxt_disp) {
            // Turns off looping on rainbow_loop01, then clears every per-cell colour-bomb array
            // and hides all trails and light effects.
            rainbow_loop01.loop = false;
            for (int x = MAIN_MOVE_MIN_X; x < MAX_X; x++) {
                for (int y = MAIN_MOVE_MIN_Y; y < MAX_Y; y++) {
                    colorE_setX[x, y] = 0;
                    colorE_setY[x, y] = 0;
                    colorE_data[x, y] = 0;
                    unique_effect[x, y] = 0;
                    unique_time[x, y] = 0;

                    // Zero widths and zero trail time keep a reused trail from showing its old
                    // path the next time it is enabled.
                    hitE_set[bpanel_count[x, y]].GetComponent<TrailRenderer>().endWidth = 0;
					hitE_set[bpanel_count[x, y]].GetComponent<TrailRenderer>().startWidth = 0;
					hitE_set[bpanel_count[x, y]].GetComponent<TrailRenderer>().time=0;
					hitE_set[bpanel_count[x, y]].gameObject.SetActive(false);
					
					
					lightHE_set[bpanel_count[x, y]].gameObject.SetActive(false);
					lightHE_set[bpanel_count[x, y]].Stop();
				}
			}
			// Clearing both flags ends the colour-bomb sequence.
			color_bom_acthion=false;
			color_bom_flag = false;
		}
	}
	//------------------------------
	private void painting_setup() {
		// Grows the painting overlay on every cell marked 1 and turns it into 2 when done.
		// painting_flag is cleared only on a frame where no cell is still 1.
		bool nxt_disp=false;
		for(int x=MAIN_MOVE_MIN_X;x<MAX_X;x++){
				for(int y=MAIN_MOVE_MIN_Y;y<MAX_Y;y++){
				
					if(painting_panel[x,y]==1){
				
						nxt_disp=true;
						
						// painting_lag delays the start: while positive it counts down once per
						// frame, and growth begins only at zero.
						if(painting_lag[x,y]==0){
						
							// Finds the "painting" child of the panel's object on every frame the
							// cell grows.
							GameObject _areset = _bpanel[bpanel_count[x,y]].transform.Find("painting").gameObject;	//リセットエフェクト(事前用意してない)
							if(painting_time[x,y]==0){
								_areset.SetActive(true);
							}
							// The scale rises linearly to full size. For example, painting_time 5
							// gives 0.5 and 10 gives 1.
							if(painting_time[x,y]<=10){
								_areset.transform.localScale=new Vector3((float)painting_time[x,y]/10f,(float)painting_time[x,y]/10f,1);
							}
							painting_time[x,y]++;
							// After 11 frames (times 0–10) the cell becomes painted (2) and its
							// timer is reset for reuse.
							if(painting_time[x,y]>10){
								painting_panel[x,y]=2;
								painting_time[x,y]=0;
								/*じゅもんの消去*/
								/*ゲームクリアを設計する*/
								for(int s=0;s<gameclear;s++){
									if(gameclear_target[s]==2){
										gameclear_count_e[s]++;
                                        
                                        target_text[s].text = "" + (gametarget_count[s] - gameclear_count_e[s]);
                                        // When the remaining count reaches zero or below, the
                                        // label reads "OK" in green instead of a number.
                                        if(gametarget_count[s]-gameclear_count_e[s]<=0){
                                            target_text[s].text = "OK";
                                            target_text[s].color = new Color(0.07058824f, 0.9411765f, 0, 1);
										}
									}
								}
							}
						}else if(painting_lag[x,y]>0){
							painting_lag[x,y]--;
						}
					}
				}
		}
		if(!nxt_disp){
			painting_flag=false;
		}
	}
	//------------------------------
	
	//------------------------------
	private void set_shot_effect() {
		// Advances every active shot by one frame through a state machine in shot_data. Path
		// 5→6→7→4 uses shot_type for the arc end, and path 1→2→3→4 picks the side from the
		// target's position. State 4 lingers, then resets the cell. The state blocks are separate
		// ifs in a fixed order, so a state change lets the next block run in the same frame.
		bool nxt_disp = false;
		for (int x = MAIN_MOVE_MIN_X; x < MAX_X; x++) {
			for (int y = MAIN_MOVE_MIN_Y; y < MAX_Y; y++) {
				if (shot_data[x, y] > 0) {
					nxt_disp = true;
					ef_FallCheck = false;
					// A positive deletion lag freezes the shot: only wait_time is reset, and
					// shot_time does not advance.
					if (del_time_setlag[shot_lag[x, y]] > 0) {
						wait_time = 0;
					} else {
						if (shot_data[x, y] == 5) {
							wait_time = 0;
							if (menu.player_se) { if (!arrow_a1.isPlaying) { arrow_a1.PlayOneShot(arrow_a1.clip); } }
							int arX = shot_setX[x, y];
							int arY = shot_setY[x, y];
							float pStX = setPanelPos[x];
							float pStY = setPanelPos[y];
							float pEx = setPanelPos[arX];
							float pEy = setPanelPos[arY];
							float pSEx = setPanelPos[arX];
							float pSEy = setPanelPos[arY];
							// shot_type offsets the arc end pSE by two panel widths: 1 up, 2
							// left-down, 3 right-down.
							if (shot_type[x, y] == 1) {
								pSEy += pW * 2;
							}
							if (shot_type[x, y] == 2) {
								pSEx -= pW * 2;
								pSEy -= pW * 2;
							}
							if (shot_type[x, y] == 3) {
								pSEx += pW * 2;
								pSEy -= pW * 2;
							}
							float disX = pSEx - pEx;
							float disY = pSEy - pEy;
							float next_disX = pEx + disX / 2;
							float next_disY = pEy + disY / 2;
							// The arc circle is centred midway between pE and pSE with radius half
							// their distance. The starting angle points from that centre back to
							// pE, so the effect starts exactly on the target.
							float atan = Mathf.Atan2(pEy - next_disY, pEx - next_disX);
							float setSn = Mathf.Sqrt((pSEx - pEx) * (pSEx - pEx) + (pSEy - pEy) * (pSEy - pEy));
							setenmpt_ragian[x, y] = atan;
							next_disX += Mathf.Cos(setenmpt_ragian[x, y]) * (setSn / 2);
							next_disY += Mathf.Sin(setenmpt_ragian[x, y]) * (setSn / 2);
							warpE_set[bpanel_count[x, y]].transform.localPosition = new Vector3(next_disX, next_disY, 0);
							warpE_set[bpanel_count[x, y]].gameObject.SetActive(true);
							warpE_set[bpanel_count[x, y]].Play();
							// Switching to 6 here makes the arc block below run this same frame.
							shot_data[x, y] = 6;
						}
						if (shot_data[x, y] == 6) {
							wait_time = 0;
							int arX = shot_setX[x, y];
							int arY = shot_setY[x, y];
							float pStX = setPanelPos[x];
							float pStY = setPanelPos[y];
							float pEx = setPanelPos[arX];
							float pEy = setPanelPos[arY];
							float pSEx = setPanelPos[arX];
							float pSEy = setPanelPos[arY];
							if (shot_type[x, y] == 1) {
								pSEy += pW * 2;
							}
							if (shot_type[x, y] == 2) {
								pSEx -= pW * 2;
								pSEy -= pW * 2;
							}
							if (shot_type[x, y] == 3) {
								pSEx += pW * 2;
								pSEy -= pW * 2;
							}
							pEx = setPanelPos[arX];
							pEy = setPanelPos[arY];
							float setSn = Mathf.Sqrt((pSEx - pEx) * (pSEx - pEx) + (pSEy - pEy) * (pSEy - pEy));
							float disX = pSEx - pEx;
							float disY = pSEy - pEy;
							float next_disX = pEx + disX / 2;
							float next_disY = pEy + disY / 2;
							next_disX += Mathf.Cos(setenmpt_ragian[x, y]) * (setSn / 2);
							next_disY += Mathf.Sin(setenmpt_ragian[x, y]) * (setSn / 2);
							// Each frame adds about π/30 to the angle. Over the 31 frames until
							// shot_time exceeds 30, that sweeps roughly half a circle, from pE to
							// pSE.
							setenmpt_ragian[x, y] += 3.14f / 30;
							warpE_set[bpanel_count[x, y]].transform.localPosition = new Vector3(next_disX, next_disY, 0);
							shot_time[x, y]++;
							if (shot_time[x, y] > 30) {
								shot_data[x, y] = 7;
								if (menu.player_se) { arrow_b1.PlayOneShot(arrow_b1.clip); }
							}
						}
						if (shot_data[x, y] == 7) {
							wait_time = 0;
							int arX = shot_setX[x, y];
							int arY = shot_setY[x, y];
							float pStX = setPanelPos[x];
							float pStY = setPanelPos[y];
							float pEx = setPanelPos[arX];
							float pEy = setPanelPos[arY];
							float pSEx = setPanelPos[arX];
							float pSEy = setPanelPos[arY];
							if (shot_type[x, y] == 1) {
								pSEy += pW * 2;
							}
							if (shot_type[x, y] == 2) {
								pSEx -= pW * 2;
								pSEy -= pW * 2;
							}
							if (shot_type[x, y] == 3) {
								pSEx += pW * 2;
								pSEy -= pW * 2;
							}
							// sa is the vector from the arc end pSE back to this cell's own
							// position pSt.
							float sa_X = pStX - pSEx;
							float sa_Y = pStY - pSEy;
							float abs_x = 0;
							float abs_y = 0;
							float setSa = 0;
							if (sa_X > 0)abs_x = sa_X * -1; else abs_x = sa_X;
							if (sa_Y > 0)abs_y = sa_Y * -1; else abs_y = sa_Y;
							float asa = abs_x + abs_y;
							setSa = asa / 2;
							// The position is pSE plus sa scaled by (shot_time − 30)/10. From
							// shot_time 40 on, it sits at pSt.
							if (shot_time[x, y] < 40) {
								warpE_set[bpanel_count[x, y]].transform.localPosition = new Vector3(pSEx + sa_X * ((shot_time[x, y] - 30) / 10), pSEy + sa_Y * ((shot_time[x, y] - 30) / 10), 0);
							} else {
								warpE_set[bpanel_count[x, y]].transform.localPosition = new Vector3(pSEx + sa_X, pSEy + sa_Y, 0);
							}
							shot_time[x, y]++;
							// When the effect reaches the cell, a painting_panel value of 4
							// becomes 1 so painting_setup starts growing it. Then the shot moves
							// to linger state 4.
							if (shot_time[x, y] > 40) {
								if (painting_panel[x, y] == 4) {										/*ターゲットがじゅもんなら*/
									painting_panel[x, y] = 1;
									painting_flag = true;
								}
								if (menu.player_se) { panel_single_break02.PlayOneShot(panel_single_break02.clip); }
								shot_data[x, y] = 4;
								shot_type[x, y] = 0;
								setenmpt_ragian[x, y] = 0;
							}
						}
						// Start of the direction-based shot. It shows the "tareget" marker on the
						// deletion panel when the cell has one, then places the effect on the
						// target.
						if (shot_data[x, y] == 1) {
							if (menu.player_se) { if (!arrow_a1.isPlaying) { arrow_a1.PlayOneShot(arrow_a1.clip); } }
							wait_time = 0;
							int arX = shot_setX[x, y];
							int arY = shot_setY[x, y];
							if (del_time_number[x, y] > 0) {
								GameObject _areset = _del_panel[del_time_number[x, y]].transform.Find("tareget").gameObject;	//リセットエフェクト(事前用意してない)
								_areset.SetActive(true);
							}
							warpE_set[bpanel_count[x, y]].transform.localPosition = new Vector3(setPanelPos[arX], setPanelPos[arY], 0);
							warpE_set[bpanel_count[x, y]].transform.localEulerAngles = new Vector3(90, 90, 0);
							float pStX = setPanelPos[x];
							float pStY = setPanelPos[y];
							float pEx = setPanelPos[arX];
							float pEy = setPanelPos[arY];
							float pSEx = setPanelPos[arX];
							float pSEy = setPanelPos[arY];
							// pSE is offset two widths toward the side of the target away from
							// this cell. The vertical offset is upward on both branches.
							if (pEx > pStX) {
								pSEx += pW * 2;
							} else {
								pSEx -= pW * 2;
							}
							if (pStY > pEy) {
								pSEy += pW * 2;
							} else {
								pSEy += pW * 2;
							}
							float disX = pSEx - pEx;
							float disY = pSEy - pEy;
							float next_disX = pEx + disX / 2;
							float next_disY = pEy + disY / 2;
							warpE_set[bpanel_count[x, y]].transform.localPosition = new Vector3(pSEx, pSEy, 0);
							warpE_set[bpanel_count[x, y]].gameObject.SetActive(true);
							warpE_set[bpanel_count[x, y]].Play();
							float atan = Mathf.Atan2(pEy - next_disY, pEx - next_disX);
							float setSn = Mathf.Sqrt((pSEx - pEx) * (pSEx - pEx) + (pSEy - pEy) * (pSEy - pEy));
							setenmpt_ragian[x, y] = atan;
							next_disX += Mathf.Cos(setenmpt_ragian[x, y]) * (setSn / 2);
							next_disY += Mathf.Sin(setenmpt_ragian[x, y]) * (setSn / 2);
							// This position overwrites the one set above. By the arc maths it
							// equals pE, matching state 5's start.
							warpE_set[bpanel_count[x, y]].transform.localPosition = new Vector3(next_disX, next_disY, 0);
							shot_data[x, y] = 2;
						}
						// State 9 only holds wait_time at zero and is never advanced here.
						if (shot_data[x, y] == 9) {
							wait_time = 0;
						}
						if (shot_data[x, y] == 2) {
							wait_time = 0;
							bool setflag = true;
							int arX = shot_setX[x, y];
							int arY = shot_setY[x, y];
							float pStX = setPanelPos[x];
							float pStY = setPanelPos[y];
							float pEx = setPanelPos[arX];
							float pEy = setPanelPos[arY];
							float pSEx = setPanelPos[arX];
							float pSEy = setPanelPos[arY];
							if (pEx > pStX) {
								pSEx += pW * 2;
							} else {
								pSEx -= pW * 2;
								setflag = false;
							}
							if (pStY > pEy) {
								pSEy += pW * 2;
							} else {
								pSEy += pW * 2;
							}
							pEx = setPanelPos[arX];
							pEy = setPanelPos[arY];
							float setSn = Mathf.Sqrt((pSEx - pEx) * (pSEx - pEx) + (pSEy - pEy) * (pSEy - pEy));
							float disX = pSEx - pEx;
							float disY = pSEy - pEy;
							float next_disX = pEx + disX / 2;
							float next_disY = pEy + disY / 2;
							next_disX += Mathf.Cos(setenmpt_ragian[x, y]) * (setSn / 2);
							next_disY += Mathf.Sin(setenmpt_ragian[x, y]) * (setSn / 2);
							// setflag sets the sweep direction: the angle increases when the
							// target lies to the right of this cell and decreases otherwise.
							if (setflag)
								setenmpt_ragian[x, y] += 3.14f / 30;
							else
								setenmpt_ragian[x, y] -= 3.14f / 30;
							warpE_set[bpanel_count[x, y]].transform.localPosition = new Vector3(next_disX, next_disY, 0);
							shot_time[x, y]++;
							if (shot_time[x, y] > 30) {
								shot_data[x, y] = 3;
								if (menu.player_se) { arrow_b1.PlayOneShot(arrow_b1.clip); }
							}
						}
						// Same straight run back to the cell as state 7, using state 1's
						// left/right offset for pSE.
						if (shot_data[x, y] == 3) {
							wait_time = 0;
							bool setflag = true;
							int arX = shot_setX[x, y];
							int arY = shot_setY[x, y];
							float pStX = setPanelPos[x];
							float pStY = setPanelPos[y];
							float pEx = setPanelPos[arX];
							float pEy = setPanelPos[arY];
							float pSEx = setPanelPos[arX];
							float pSEy = setPanelPos[arY];
							if (pEx > pStX) {
								pSEx += pW * 2;
							} else {
								pSEx -= pW * 2;
								setflag = false;
							}
							if (pStY > pEy) {
								pSEy += pW * 2;
							} else {
								pSEy += pW * 2;
							}
							float sa_X = pStX - pSEx;
							float sa_Y = pStY - pSEy;
							float abs_x = 0;
							float abs_y = 0;
							float setSa = 0;
							if (sa_X > 0)abs_x = sa_X * -1; else abs_x = sa_X;
							if (sa_Y > 0)abs_y = sa_Y * -1; else abs_y = sa_Y;
							float asa = abs_x + abs_y;
							setSa = asa / 2;
							if (shot_time[x, y] < 40) {
								warpE_set[bpanel_count[x, y]].transform.localPosition = new Vector3(pSEx + sa_X * ((shot_time[x, y] - 30) / 10), pSEy + sa_Y * ((shot_time[x, y] - 30) / 10), 0);
							} else {
								warpE_set[bpanel_count[x, y]].transform.localPosition = new Vector3(pSEx + sa_X, pSEy + sa_Y, 0);
							}
							shot_time[x, y]++;
							if (shot_time[x, y] > 40) {
								shot_data[x, y] = 4;
								setenmpt_ragian[x, y] = 0;
								if (menu.player_se) { panel_single_break02.PlayOneShot(panel_single_break02.clip); }
								if (painting_panel[x, y] == 4) {										/*ターゲットがじゅもんなら*/
									painting_panel[x, y] = 1;
									painting_flag = true;
								}
							}
						}
						// States 3 and 7 end with shot_time at 41 and fall into this block in the
						// same frame, so the 41 check hides the marker exactly once.
						if (shot_data[x, y] == 4) {
							if (shot_time[x, y] == 41 && del_time_number[x, y] > 0) {
								GameObject _areset = _del_panel[del_time_number[x, y]].transform.Find("tareget").gameObject;	//リセットエフェクト(事前用意してない)
								_areset.SetActive(false);
							}
							shot_time[x, y]++;
							// About 30 more frames after the hit, the effect is stopped and every
							// per-cell shot field is zeroed, freeing the cell for a new shot.
							if (shot_time[x, y] > 70) {
								warpE_set[bpanel_count[x, y]].Stop();
								warpE_set[bpanel_count[x, y]].gameObject.SetActive(false);
								shot_time[x, y] = 0;
								shot_data[x, y] = 0;
								shot_lag[x, y] = 0;
							}
						}
					}
				}
			}
		}
		// Only when no cell has shot_data > 0 is falling allowed again and shot_flag cleared.
		if (!nxt_disp) {
			ef_FallCheck = true;
			shot_flag = false;
		}
	}
	//------------------------------
	
	
	
	//------------------------------
	private void obstacle_deleffect(){
		// Animates the break overlay for each obstacle slot, indexed from 1, so slot 0 is never
		// processed. Any positive del_obstaclecheck_data keeps obstacle_deleffect_flag alive. Only
		// values 1 and 2 are animated and cleared here.
		bool nxt_disp=false;
		for(int i=1;i<MAIN_PANEL;i++){
			if(del_obstaclecheck_data[i]>0){
				nxt_disp=true;
				if(del_obstaclecheck_data[i]==1 || del_obstaclecheck_data[i]==2){
					// Frame 0 sets up the break. Value 1 swaps the obstacle sprite, a type-3
					// obstacle swaps its "Image" child instead, and value 2 hides the block.
					if(del_obstacle_time[i]==0){
						if(del_obstaclecheck_data[i]==1){
							SpriteRenderer iceRenderer = _instance[del_obstacle_data[i]].transform.Find("block").gameObject.GetComponent<SpriteRenderer>();
							if(del_obstacletype_data[i]==2){
								iceRenderer.sprite = block_image4;
							}
							else if(del_obstacletype_data[i]==3){
								GameObject image = _instance[del_obstacle_data[i]].transform.Find("Image").gameObject;
								image.GetComponent<SpriteRenderer>().sprite = block_image1_2;
							}
							else{
								iceRenderer.sprite = block_image4;
							}
						}
						if(del_obstaclecheck_data[i]==2){
							GameObject iceRenderer = _instance[del_obstacle_data[i]].transform.Find("block").gameObject;
							iceRenderer.SetActive(false);
						}
						// Type 3 gets the second break image and the rock sound; every other type
						// gets the first image and the ice sound.
						if(del_obstacletype_data[i]==3){
							setBrak[i].GetComponent<Image>().sprite=breakImage2;
							if(menu.player_se){ rock_break01m.PlayOneShot(rock_break01m.clip); }
						}else{
							setBrak[i].GetComponent<Image>().sprite=breakImage1;
							if(menu.player_se){ ice_break02m.PlayOneShot(ice_break02m.clip); }
						}
						setBrak[i].SetActive(true);
						// The overlay starts at zero scale and full opacity, moved one unit nearer
						// on z each time it starts.
						setBrak[i].transform.localPosition-=new Vector3(0,0,1);
						setBrak[i].transform.localScale=new Vector3(0,0,1);
						setBrak[i].GetComponent<Image>().color = new Color(1,1,1,1);
					}else if(del_obstacle_time[i]<15){
						// Frames 1–14 grow the overlay by 2.6·pW/15 per frame, about 2.43·pW in
						// total, and fade alpha by 0.8/60 per frame, reaching about 0.81.
						setBrak[i].transform.localScale += new Vector3(pW*2.6f/15,pW*2.6f/15,0);
						Image image = setBrak[i].GetComponent<Image>();
						
						image.color -= new Color(0,0,0,0.8f/60);
					}else if(del_obstacle_time[i]<17){
					
					}else if(del_obstacle_time[i]<50){
						// This band nominally runs to 49, but the effect ends at 40, so only
						// frames 17–39 apply. That adds 0.92·pW of scale and lowers alpha by 0.69,
						// to about 0.12.
						setBrak[i].transform.localScale += new Vector3(pW*2/50,pW*2/50,0);
						Image image = setBrak[i].GetComponent<Image>();
						image.color -= new Color(0,0,0,0.03f);
					}
					
					if(del_obstacle_time[i]>15){
						// From frame 16 the overlay drifts down by (time − 8)·pW·0.005 per frame,
						// so it speeds up as it falls.
						setBrak[i].transform.localPosition += new Vector3(0,(0-(del_obstacle_time[i]-8))*(pW*0.1f/20),0);
					}
					del_obstacle_time[i]++;
					// At 40 frames the overlay is hidden and the slot's type, state and timer are
					// zeroed, so the slot can be reused.
					if(del_obstacle_time[i]>=40){
						setBrak[i].SetActive(false);
						del_obstacletype_data[i]=0;
						del_obstaclecheck_data[i]=0;
						del_obstacle_time[i]=0;
					}
				}
			}
		}

		// The flag clears only on a frame that finds no slot with a positive state.
		if(!nxt_disp){
			obstacle_deleffect_flag=false;
		}
	}
}
