/*
 * Advances one combined special attack by one step per call. The attack is chosen by copulation (1
 * to 12), and copulation_phase acts as a small state machine inside each kind. Every call ends by
 * incrementing copulation_moveTime, so all waits, cadences and staggers here are counted in calls
 * of this method. Row 1 of panelToXY is read as the centre cell and row 0 as the partner cell.
 * painting_panel, score_count, the goal counters and the effect pools are shared state that every
 * branch mutates. Each branch, once done, sets copulation_phase to 0 and copulation_moveFlag to
 * false, which signals that the attack has finished.
 */
using UnityEngine;

public partial class puzzle_main : MonoBehaviour {

	/// <summary>
	/// Expects copulation and copulation_phase to be set before the first call: most branches start
	/// their work at phase 1, and branch 11 only acts at phase 2. Each call performs at most one
	/// step of the selected branch and then bumps the shared timer. A branch may also move through
	/// several phases within a single call, because the phase blocks are checked in order and a
	/// later block sees the phase that an earlier block just set.
	/// </summary>
	private void copulation_move ()
	{
		//
		//                 #################################
		//                     copulation == 1(十字範囲削除)
		//                 #################################
		//
		if(copulation == 1){
			// The centre of the cross comes from row 1 of panelToXY. Row 0, the partner cell, is
			// consulted here only to decide painting.
			targetX			= panelToXY[1,0];
			targetY			= panelToXY[1,1];

			//塗り潰しタッチのカウントに加算
			if(painting_panel[targetX,targetY] == 2 || painting_panel[panelToXY[0,0],panelToXY[0,1]] == 2){
				// If either swapped cell has paint value 2, painting_flag turns on and whichever
				// of the two cells is unpainted (0) becomes 1. While the flag is on, every cell
				// the cross passes over is also raised from 0 to 1.
				painting_flag = true;
				if(painting_panel[targetX,targetY] == 0){
					painting_panel[targetX,targetY] = 1;
				}
				if(painting_panel[panelToXY[0,0],panelToXY[0,1]] == 0){
					painting_panel[panelToXY[0,0],panelToXY[0,1]] = 1;
				}
			}

			//十字の縦削除
			if(copulation_phase == 1){

				// comp counts how many of the two arms have run off the board in the current step.
				// It restarts at 0 on every call, so both arms must be out of range in the same
				// step before the pass can end.
				int comp = 0;

				//縦方向の演出開始
				if(copulation_moveTime == 0){
					// The start effect runs only on the call where copulation_moveTime is 0, so it
					// plays once. The fire object is chosen by del_time_number of the centre cell,
					// placed on the matching _del_panel and rotated to run along the column.
					if(menu.player_se){
						vh_bomb05.PlayOneShot(vh_bomb05.clip);
					}
					setFire[del_time_number[targetX,targetY]].gameObject.SetActive(true);
					setFire[del_time_number[targetX,targetY]].transform.localPosition = _del_panel[del_time_number[targetX,targetY]].transform.localPosition;
					setFire[del_time_number[targetX,targetY]].Play();
					setFire[del_time_number[targetX,targetY]].transform.localEulerAngles = new Vector3(90.0f,-90.0f,0.0f);
					setFire[del_time_number[targetX,targetY]].startColor = new Color(219.0f/255.0f, 68.0f/255.0f, 0.0f);
					shake_flag = true;
					ParticleSystem ps_fire_start = setFire[del_time_number[targetX,targetY]].transform.Find("fire_02").GetComponent<ParticleSystem>();ps_fire_start.startColor = new Color(219.0f/255.0f, 68.0f/255.0f, 0.0f);
				}

				// One ring of the cross is processed every 4th call. copulation_moveCount is
				// raised before it is used, so the first step reaches the cells at distance 1 and
				// the centre itself is never deleted by this branch. Example: with targetY 3 and
				// MAX_Y 9, rows 4 to 8 are hit upward at counts 1 to 5, and rows 2 to 0 are hit
				// downward at counts 1 to 3.
				if(copulation_moveTime % 4 == 0){

					//上方面の削除処理
					copulation_moveCount ++;
					// Each arm checks its own bound. Once an arm is out of range it adds to comp
					// instead of indexing, which keeps every array access inside 0..MAX_Y-1.
					if(targetY + (copulation_moveCount) < MAX_Y){

						//削除可能かを判別
						if(panelToColor[targetX,targetY + (copulation_moveCount)] < 11 && panelToDrawable[targetX,targetY + (copulation_moveCount)] > 0 && obstacle_type[targetX,targetY + (copulation_moveCount)] != 2){

							//塗り潰しフラグ
							if(painting_flag && painting_panel[targetX,targetY + (copulation_moveCount)] == 0){
								// A cell is touched only when its colour value is below 11, its
								// panelToDrawable id is positive and its obstacle_type is not 2.
								// Only such cells pick up paint, and only while painting_flag is
								// on.
								painting_panel[targetX,targetY + (copulation_moveCount)] = 1;
							}

							//削除可能ならば１マス削除して、消した数をカウントに加算
							bool flag = true;

							//障害物が存在するならば判定
							if(obstacle_panel[targetX,targetY + (copulation_moveCount)] > 0){
								// An obstacle on the cell is damaged first. The cell's own panel
								// is deleted in this step only when obstacle_damege_panel returns
								// true.
								flag = obstacle_damege_panel(targetX,targetY + (copulation_moveCount),2,obstacle_damage);
							}

							//ユニークの判定
							if(unique_add_panel[panelToDrawable[targetX,targetY + (copulation_moveCount)]] > 0){flag = false;}

							// A positive unique_add_panel entry for the cell's id blocks deletion
							// even after the obstacle has been damaged. A deleted cell adds 60 to
							// score_count, clears its unique_add_panel entry, raises
							// del_movees_spFlag for its id, is passed to new_panel_del and then
							// has its colour set to 0.
							if(flag){
								//ボーナス　五色消し
								score_count += 60;
								//ユニーク判定
								unique_add_panel[panelToDrawable[targetX,targetY + (copulation_moveCount)]] = 0;
								// unique_add_panel and del_movees_spFlag are both indexed by the
								// panel id from panelToDrawable, not by board position.
								del_movees_spFlag[panelToDrawable[targetX,targetY + (copulation_moveCount)]] = true;

								new_panel_del(targetX,targetY + (copulation_moveCount));
								panelToColor[targetX,targetY + (copulation_moveCount)] = 0;
							}
						}
					}else{comp ++;}

					//下方面の削除処理
					if(targetY - (copulation_moveCount) >= 0){

						//削除可能かを判別
						if(panelToColor[targetX,targetY - (copulation_moveCount)] < 11 && panelToDrawable[targetX,targetY - (copulation_moveCount)] > 0 && obstacle_type[targetX,targetY - (copulation_moveCount)] != 2){

							//塗り潰しフラグ
							if(painting_flag && painting_panel[targetX,targetY - (copulation_moveCount)] == 0){
								painting_panel[targetX,targetY - (copulation_moveCount)] = 1;
							}

							//削除可能ならば１マス削除して、消した数をカウントに加算
							bool flag = true;

							//障害物が存在するならば判定
							if(obstacle_panel[targetX,targetY - (copulation_moveCount)] > 0){
								// The downward arm mirrors the upward one, using targetY minus the
								// count with a lower bound of 0. Both arms run in the same step,
								// so the cross grows symmetrically until the shorter arm stops and
								// the longer one carries on alone.
								flag = obstacle_damege_panel(targetX,targetY - (copulation_moveCount),2,obstacle_damage);
							}

							//ユニークの判定
							if(unique_add_panel[panelToDrawable[targetX,targetY - (copulation_moveCount)]] > 0){flag = false;}

							if(flag){
								//ボーナス　五色消し
								score_count += 60;
								//ユニーク判定
								unique_add_panel[panelToDrawable[targetX,targetY - (copulation_moveCount)]] = 0;
								del_movees_spFlag[panelToDrawable[targetX,targetY - (copulation_moveCount)]] = true;

								new_panel_del(targetX,targetY - (copulation_moveCount));
								panelToColor[targetX,targetY - (copulation_moveCount)] = 0;
							}
						}
					}else{comp ++;}

					// Both arms off the board in one step ends the vertical pass. Example: with
					// targetY 3 and MAX_Y 9, comp first reaches 2 at count 6, the first count
					// where 3+6 ≥ 9 and 3−6 < 0.
					if(comp == 2){

						// Phase 2 is set inside this call, so the horizontal block below runs in
						// the same call with the same copulation_moveTime, which is still a
						// multiple of 4. The count is also reset to 0, so the first horizontal
						// ring fires at once without losing a step.
						copulation_phase = 2;
						copulation_moveCount = 0;

						if(menu.player_se){
							vh_bomb05.PlayOneShot(vh_bomb05.clip);
						}

						int panelX = panelToXY[0,0];
						int panelY = panelToXY[0,1];

						// The same fire object is reused for the horizontal pass: it is
						// reactivated, recoloured, turned to lie along the row and replayed from
						// where it already sits.
						setFire[del_time_number[targetX,targetY]].gameObject.SetActive(true);
						setFire[del_time_number[targetX,targetY]].startColor = new Color(81.0f/255.0f, 147.0f/255.0f, 1.0f);
						setFire[del_time_number[targetX,targetY]].transform.localEulerAngles = new Vector3(0.0f,-90.0f,0.0f);
						shake_flag = true;
						ParticleSystem ps_fire_inCul = setFire[del_time_number[targetX,targetY]].transform.Find("fire_02").GetComponent<ParticleSystem>();ps_fire_inCul.startColor = new Color(81.0f/255.0f, 147.0f/255.0f, 1.0f);
						setFire[del_time_number[targetX,targetY]].Play();
					}
				}
			}

			//十字の横削除
			if(copulation_phase == 2){
				
				int comp = 0;
				// The horizontal pass keeps the 4-call cadence. It walks right (x + count, bounded
				// by MAX_X) and left (x − count, bounded by 0) along the centre row, with the same
				// eligibility, obstacle, unique and scoring rules as the vertical pass.
				if(copulation_moveTime % 4 == 0){
					
					//右方面の削除処理
					copulation_moveCount ++;
					// The right arm stops at MAX_X − 1. Once it has stopped, it only feeds comp
					// until the left arm also runs out.
					if(targetX + (copulation_moveCount) < MAX_X){
						
						//削除可能かを判別
						if(panelToColor[targetX + (copulation_moveCount),targetY] < 11 && panelToDrawable[targetX + (copulation_moveCount),targetY] > 0 && obstacle_type[targetX + (copulation_moveCount),targetY] != 2){

							//塗り潰しタッチのフラグ
							if(painting_flag && painting_panel[targetX + (copulation_moveCount),targetY] == 0){
								painting_panel[targetX + (copulation_moveCount),targetY] = 1;
							}

							//削除可能ならば１マス削除して、消した数をカウントに加算
							bool flag = true;

							//障害物が存在するならば判定
							if(obstacle_panel[targetX + (copulation_moveCount),targetY] > 0){
								// Obstacle damage here uses the same arguments as the vertical
								// pass (2 and obstacle_damage), so a cell hit by both passes can
								// be damaged twice. An example is a cell that gains an obstacle
								// between the two passes.
								flag = obstacle_damege_panel(targetX + (copulation_moveCount),targetY,2,obstacle_damage);
							}

							//ユニークの判定
							if(unique_add_panel[panelToDrawable[targetX + (copulation_moveCount),targetY]] > 0){flag = false;}

							if(flag){
								//ボーナス　五色消し
								score_count += 60;
								//ユニーク判定
								unique_add_panel[panelToDrawable[targetX + (copulation_moveCount),targetY]] = 0;
								del_movees_spFlag[panelToDrawable[targetX + (copulation_moveCount),targetY]] = true;

								// Deletion happens as soon as the ring reaches the cell, so cells
								// near the centre vanish several calls before the cells at the
								// ends of the row.
								new_panel_del(targetX + (copulation_moveCount),targetY);
								panelToColor[targetX + (copulation_moveCount),targetY] = 0;
							}
						}
					}else{comp ++;}
					
					//左方面の削除処理
					if(targetX - (copulation_moveCount) >= 0){
						
						//削除可能かを判別
						if(panelToColor[targetX - (copulation_moveCount),targetY] < 11 && panelToDrawable[targetX - (copulation_moveCount),targetY] > 0 && obstacle_type[targetX - (copulation_moveCount),targetY] != 2){

							//塗り潰しタッチのフラグ
							if(painting_flag && painting_panel[targetX - (copulation_moveCount),targetY] == 0){
								painting_panel[targetX - (copulation_moveCount),targetY] = 1;
							}

							//削除可能ならば１マス削除して、消した数をカウントに加算
							bool flag = true;

							//障害物が存在するならば判定
							if(obstacle_panel[targetX - (copulation_moveCount),targetY] > 0){
								flag = obstacle_damege_panel(targetX - (copulation_moveCount),targetY,2,obstacle_damage);
							}

							//ユニークの判定
							if(unique_add_panel[panelToDrawable[targetX - (copulation_moveCount),targetY]] > 0){flag = false;}

							if(flag){
								//ボーナス　五色消し
								score_count += 60;
								//ユニーク判定
								unique_add_panel[panelToDrawable[targetX - (copulation_moveCount),targetY]] = 0;
								del_movees_spFlag[panelToDrawable[targetX - (copulation_moveCount),targetY]] = true;

								new_panel_del(targetX - (copulation_moveCount),targetY);
								panelToColor[targetX - (copulation_moveCount),targetY] = 0;
							}
						}
					}else{comp ++;}

					// Once both horizontal arms are off the board, the branch resets time, count
					// and phase and clears copulation_moveFlag. It is the only branch here that
					// zeroes copulation_moveTime when it finishes, and the increment at the end of
					// the method then leaves the timer at 1.
					if(comp == 2){
						copulation_moveTime	 = 0;
						copulation_moveCount = 0;
						copulation_phase	 = 0;
						copulation_moveFlag = false;
					}
				}
			}
		}

		//
		//                 #################################
		//                       copulation == 2(３列削除)
		//                 #################################
		//
		if(copulation == 2){
			// The centre again comes from row 1 of panelToXY. The side table below offsets the
			// lanes by 0, +1 and −1, so every step covers three parallel lanes instead of one.
			targetX			= panelToXY[1,0];
			targetY			= panelToXY[1,1];

			//中央と両隣の列
			int[] side = {0, 1, -1};

			//塗り潰しタッチのカウントに加算
			if(painting_panel[targetX,targetY] == 2 || painting_panel[panelToXY[0,0],panelToXY[0,1]] == 2){
				// This uses the same painting trigger as the cross: a swapped cell with paint 2
				// turns painting_flag on and paints both swapped cells if they were 0.
				painting_flag = true;
				if(painting_panel[targetX,targetY] == 0){
					painting_panel[targetX,targetY] = 1;
				}
				if(painting_panel[panelToXY[0,0],panelToXY[0,1]] == 0){
					painting_panel[panelToXY[0,0],panelToXY[0,1]] = 1;
				}
			}

			//３列の縦削除
			if(copulation_phase == 1){

				//縦方向の演出開始
				if(copulation_moveTime == 0){
					if(menu.player_se){
						bomb_vh_bomb.PlayOneShot(bomb_vh_bomb.clip);
					}
					// The three sub-emitters fire_01 to fire_03 sit at bpW × (f−1), that is −bpW,
					// 0 and +bpW for f = 0, 1 and 2, one per lane. The whole group is then moved
					// onto the centre panel.
					tri_fire1.gameObject.SetActive(true);
					tri_fire1.Play();
					for(int f = 0; f < 3; f++){
						ParticleSystem ps_fire = tri_fire1.transform.Find("fire_0"+(f+1)).GetComponent<ParticleSystem>();
						ps_fire.transform.localPosition = new Vector3(bpW * (f-1),0.0f,0.0f);
						ps_fire.startColor = new Color(219.0f/255.0f, 68.0f/255.0f, 0.0f);
						ParticleSystem ps_fire_sub = ps_fire.transform.Find("fire_0"+(f+1)+"_2").GetComponent<ParticleSystem>();
						ps_fire_sub.startColor = new Color(219.0f/255.0f, 68.0f/255.0f, 0.0f);
					}
					tri_fire1.transform.localPosition = _del_panel[del_time_number[targetX,targetY]].transform.localPosition;
					tri_fire1.transform.localEulerAngles = new Vector3(0.0f,0.0f,0.0f);
					shake_flag = true;
				}

				int comp = 0;
				// Steps come every 3rd call here rather than every 4th, so this sweep advances
				// faster than the cross.
				if(copulation_moveTime % 3 == 0){

					//上方面の削除処理
					copulation_moveCount ++;
					// The whole ring is guarded only by the vertical bound, and each lane checks
					// its own x range. A centre on the board edge therefore still sweeps its
					// on-board lanes and skips the off-board one. Example: with targetX 0, delX
					// takes 0, 1 and −1, and the −1 lane is skipped.
					if(targetY + (copulation_moveCount) < MAX_Y){
						for(int s = 0; s < 3; s++){
							int delX = targetX + side[s];
							int delY = targetY + (copulation_moveCount);

							//削除可能かを判別
							if(delX >= 0 && delX < MAX_X && panelToColor[delX,delY] < 11 && panelToDrawable[delX,delY] > 0 && obstacle_type[delX,delY] != 2){

								//塗り潰しフラグ
								if(painting_flag && painting_panel[delX,delY] == 0){
									painting_panel[delX,delY] = 1;
								}

								//削除可能ならば１マス削除して、消した数をカウントに加算
								bool flag = true;

								//障害物が存在するならば判定
								if(obstacle_panel[delX,delY] > 0){
									// The obstacle result decides deletion per lane, so a ring can
									// delete two of its three cells and keep the third.
									flag = obstacle_damege_panel(delX,delY,2,obstacle_damage);
								}

								//ユニークの判定
								if(unique_add_panel[panelToDrawable[delX,delY]] > 0){flag = false;}

								// Scoring matches the cross: 60 points per cell, the
								// unique_add_panel entry cleared, del_movees_spFlag set and the
								// colour zeroed after new_panel_del.
								if(flag){
									score_count += 60;
									unique_add_panel[panelToDrawable[delX,delY]] = 0;
									del_movees_spFlag[panelToDrawable[delX,delY]] = true;

									new_panel_del(delX,delY);
									panelToColor[delX,delY] = 0;
								}
							}
						}
					}else{comp ++;}

					//下方面の削除処理
					if(targetY - (copulation_moveCount) >= 0){
						// The downward lanes reuse the same three side offsets, so the sweep is a
						// band three cells wide moving up and down from the centre row at the same
						// time.
						for(int s = 0; s < 3; s++){
							int delX = targetX + side[s];
							int delY = targetY - (copulation_moveCount);

							//削除可能かを判別
							if(delX >= 0 && delX < MAX_X && panelToColor[delX,delY] < 11 && panelToDrawable[delX,delY] > 0 && obstacle_type[delX,delY] != 2){

								//塗り潰しフラグ
								if(painting_flag && painting_panel[delX,delY] == 0){
									painting_panel[delX,delY] = 1;
								}

								//削除可能ならば１マス削除して、消した数をカウントに加算
								bool flag = true;

								//障害物が存在するならば判定
								if(obstacle_panel[delX,delY] > 0){
									flag = obstacle_damege_panel(delX,delY,2,obstacle_damage);
								}

								//ユニークの判定
								if(unique_add_panel[panelToDrawable[delX,delY]] > 0){flag = false;}

								if(flag){
									score_count += 60;
									unique_add_panel[panelToDrawable[delX,delY]] = 0;
									del_movees_spFlag[panelToDrawable[delX,delY]] = true;

									new_panel_del(delX,delY);
									panelToColor[delX,delY] = 0;
								}
							}
						}
					}else{comp ++;}
				}

				// comp is tested outside the cadence block. It can only be 2 on a stepping call,
				// because both increments happen inside that block.
				if(comp == 2){
					// The branch jumps straight to phase 3 (phase 2 is not used here) and zeroes
					// copulation_moveTime. The phase-3 block below then runs in this same call
					// with time 0, so the horizontal effect starts and the first horizontal ring
					// is swept without a gap.
					copulation_phase = 3;
					copulation_moveCount = 0;
					copulation_moveTime = 0;
				}
			}

			//３列の横削除
			if(copulation_phase == 3){

				//横方向の演出開始
				if(copulation_moveTime == 0){
					// The horizontal effect uses the same three-emitter layout rotated 90° about
					// z, so the −bpW, 0 and +bpW offsets separate rows instead of columns.
					tri_fire2.gameObject.SetActive(true);
					tri_fire2.Play();
					tri_fire2.transform.localPosition = _del_panel[del_time_number[targetX,targetY]].transform.localPosition;
					tri_fire2.transform.localEulerAngles = new Vector3(0.0f,0.0f,90.0f);
					for(int f = 0; f < 3; f++){
						ParticleSystem ps_fire = tri_fire2.transform.Find("fire_0"+(f+1)).GetComponent<ParticleSystem>();
						ps_fire.transform.localPosition = new Vector3(bpW * (f-1),0.0f,0.0f);
						ps_fire.startColor = new Color(81.0f/255.0f, 147.0f/255.0f, 1.0f);
						ParticleSystem ps_fire_sub = ps_fire.transform.Find("fire_0"+(f+1)+"_2").GetComponent<ParticleSystem>();
						ps_fire_sub.startColor = new Color(81.0f/255.0f, 147.0f/255.0f, 1.0f);
					}
					shake_flag = true;
				}

				int comp = 0;
				if(copulation_moveTime % 3 == 0){

					//右方面の削除処理
					copulation_moveCount ++;
					if(targetX + (copulation_moveCount) < MAX_X){
						for(int s = 0; s < 3; s++){
							// Horizontal steps move delX by the count and spread the three lanes
							// over delY. Here the x bound guards the ring and each lane checks its
							// own y range.
							int delX = targetX + (copulation_moveCount);
							int delY = targetY + side[s];

							//削除可能かを判別
							if(delY >= 0 && delY < MAX_Y && panelToColor[delX,delY] < 11 && panelToDrawable[delX,delY] > 0 && obstacle_type[delX,delY] != 2){

								//塗り潰しフラグ
								if(painting_flag && painting_panel[delX,delY] == 0){
									painting_panel[delX,delY] = 1;
								}

								//削除可能ならば１マス削除して、消した数をカウントに加算
								bool flag = true;

								//障害物が存在するならば判定
								if(obstacle_panel[delX,delY] > 0){
									flag = obstacle_damege_panel(delX,delY,2,obstacle_damage);
								}

								//ユニークの判定
								if(unique_add_panel[panelToDrawable[delX,delY]] > 0){flag = false;}

								if(flag){
									score_count += 60;
									unique_add_panel[panelToDrawable[delX,delY]] = 0;
									del_movees_spFlag[panelToDrawable[delX,delY]] = true;

									new_panel_del(delX,delY);
									panelToColor[delX,delY] = 0;
								}
							}
						}
					}else{comp ++;}

					//左方面の削除処理
					if(targetX - (copulation_moveCount) >= 0){
						for(int s = 0; s < 3; s++){
							// The left lanes mirror the right ones. Together they make a band
							// three rows tall that grows outward in both directions.
							int delX = targetX - (copulation_moveCount);
							int delY = targetY + side[s];

							//削除可能かを判別
							if(delY >= 0 && delY < MAX_Y && panelToColor[delX,delY] < 11 && panelToDrawable[delX,delY] > 0 && obstacle_type[delX,delY] != 2){

								//塗り潰しフラグ
								if(painting_flag && painting_panel[delX,delY] == 0){
									painting_panel[delX,delY] = 1;
								}

								//削除可能ならば１マス削除して、消した数をカウントに加算
								bool flag = true;

								//障害物が存在するならば判定
								if(obstacle_panel[delX,delY] > 0){
									flag = obstacle_damege_panel(delX,delY,2,obstacle_damage);
								}

								//ユニークの判定
								if(unique_add_panel[panelToDrawable[delX,delY]] > 0){flag = false;}

								if(flag){
									score_count += 60;
									unique_add_panel[panelToDrawable[delX,delY]] = 0;
									del_movees_spFlag[panelToDrawable[delX,delY]] = true;

									new_panel_del(delX,delY);
									panelToColor[delX,delY] = 0;
								}
							}
						}
					}else{comp ++;}
				}

				// Finishing clears count, phase and copulation_moveFlag but leaves
				// copulation_moveTime running.
				if(comp == 2){
					copulation_moveCount = 0;
					copulation_phase	 = 0;
					copulation_moveFlag = false;
				}
			}
		}

		//
		//                   #################################
		//                     copulation == 3(ミサイル消し)
		//                   #################################
		//
		if(copulation == 3){
			
			if(copulation_phase == 1){
				// Phase 1 picks one cell to strike within a single call. It builds candidate lists
				// over the board, takes the first non-empty choice in a fixed priority order,
				// shows the cell's "tareget" child and hands the cell to the shot system through
				// the shot_* arrays.
				targetX = panelToXY[1,0];
				targetY = panelToXY[1,1];
				
				// iii counts the candidate cells. dragon_color_X/Y hold their positions, and the
				// other dragon_* lists hold indexes into them, except dragon_tako and
				// dragon_paint, which hold raw x and y of lid cells. Every list is sized
				// MAIN_PANEL.
				int iii = 0;
				int[] dragon_color 	= new int[MAIN_PANEL];
				int[] dragon_color_X= new int[MAIN_PANEL];
				int[] dragon_color_Y= new int[MAIN_PANEL];
				
				int[] dragon_drill 	= new int[MAIN_PANEL];
				
				int ran_d = 0;
				int[] dragon_drill_d= new int[MAIN_PANEL];
				
				int cap = 0;
				int[] dragon_cap 	= new int[MAIN_PANEL];

				int white = 0;
				int[] dragon_white	= new int[MAIN_PANEL];
				
				int sila = 0;
				int[] dragon_sila 	= new int[MAIN_PANEL];
				
				int[] dragon_tako 	= new int[MAIN_PANEL];
				
				int treasure = 0;
				int[] dragon_paint 	= new int[MAIN_PANEL];
				
				int sniper = 0;

				int gameclear_taken = 0;
				int[] target_numb = new int[3];
				int target_count = 0;

				int t_fish = -1;
				// Collects the unfinished goals among the three slots. Goal kinds 1 and 2 compare
				// gameclear_count_s with gametarget_count, and kinds 3 and 4 compare
				// gameclear_count_e. A kind-1 goal whose gametarget is 12 is stored in t_fish and
				// later overrides the random choice; if several qualify, the last one wins.
				for(int j = 0; j < 3; j++){
					//対象ターゲットが１色確定の時
					if(gameclear_target[j] == 1){
						if(gameclear_count_s[j] < gametarget_count[j]){
							target_numb[target_count] = j;
							target_count++;

							//回転寿司成分を持っていたら、ターゲット成分を固定する
							if(gametarget[j] == 12){
								t_fish = j;
							}
						}
					}
					if(gameclear_target[j] == 2){
						if(gameclear_count_s[j] < gametarget_count[j]){
							target_numb[target_count] = j;
							target_count++;
						}
					}
					if(gameclear_target[j] == 3){
						if(gameclear_count_e[j] < gametarget_count[j]){
							target_numb[target_count] = j;
							target_count++;
						}
					}
					if(gameclear_target[j] == 4){
						if(gameclear_count_e[j] < gametarget_count[j]){
							target_numb[target_count] = j;
							target_count++;
						}
					}
				}

				// Random.Range with int bounds excludes the upper bound, so one collected goal is
				// drawn uniformly. When no goal is unfinished, target_count is 0, Range(0,0)
				// returns 0 and target_numb[0] still holds 0, so slot 0 is used.
				int target_numb_d = UnityEngine.Random.Range(0,target_count);
				int target_result = target_numb[target_numb_d];

				//回転寿司が存在した場合、回転寿司の成分で固定する
				if(t_fish >= 0){
					target_result = t_fish;
				}

				// The scan runs from MAIN_MOVE_MIN_X/Y to the board edge with x outer and y inner,
				// so candidates are numbered column by column.
				for(int x = MAIN_MOVE_MIN_X; x < MAX_X; x++){
					for(int y = MAIN_MOVE_MIN_Y; y < MAX_Y; y++){

						//蓋されたパネル
						if(panelToColor[x,y] > 10 && gameclear_target[target_result] == 3){
							// Lid cells (colour above 10) are listed by raw position only when the
							// chosen goal is of kind 3. They never become candidates themselves;
							// instead they later steer the pick to a neighbouring cell.
							dragon_tako[treasure] = x;
							dragon_paint[treasure] = y;
							treasure++;
						}

						//色が存在し、ユニークが存在せず、移動できない障害物以外ならば
						if(panelToColor[x,y] < 10 && panelToDrawable[x,y] > 0 && unique_panel[panelToDrawable[x,y]] != 6 && obstacle_type[x,y] != 2){

							//移動できる場所を配列に
							dragon_color[iii]       = panelToDrawable[x,y];
							// A candidate needs a colour below 10, a positive id, a unique_panel
							// value other than 6 and an obstacle_type other than 2. Every
							// candidate gets the next iii slot, whatever list it also joins.
							dragon_color_X[iii]     = x;
							dragon_color_Y[iii]     = y;
							
							//ターゲットに対して、指定色があればそのマスをドリル成分の持つ配列に追加
							if(gameclear_target[target_result] == 1){
								// For a kind-1 goal, cap collects the cells that can advance it:
								// cells with obstacle 8 or 9 when gametarget is 12, otherwise
								// cells whose colour equals gametarget.
								if(gametarget[target_result] == 12){
									if(obstacle_panel[x,y] == 8 || obstacle_panel[x,y] == 9){
										dragon_cap[cap] = iii;
										cap++;
									}
								}else if(panelToColor[x,y] == gametarget[target_result]){
									dragon_cap[cap] = iii;
									cap++;
								}
							}

							//塗り潰されていないマス
							if(painting_panel[targetX,targetY] > 0 && obstacle_type[x,y] != 2 && painting_panel[x,y] == 0){
								// When the centre cell carries any paint, unpainted candidates go
								// into dragon_white, which is the last preference before a plain
								// random pick.
								dragon_white[white] = iii;
								white++;
							}
							
							//障害物があるならば（選択画面に必ず必要な障害物のみの判定）
							if(obstacle_panel[x,y] > 0){

								// For an obstacle cell, obstacle 7 always goes to dragon_sila.
								// Otherwise punch records whether the goal's gametarget is one of
								// 1, 2, 3, 4 or 10, and buzz records whether this obstacle matches
								// that goal. When gametarget is none of those values, every
								// obstacle counts. Example: gametarget 2 accepts obstacle 4 but
								// not 3, while gametarget 7 accepts any obstacle.
								bool punch = false;
								bool buzz = false;
								
								//パンチー成分
								if(obstacle_panel[x,y] == 7){
									buzz = false;
									
									dragon_sila[sila] = iii;
									sila++;
									
								}else{
									
									//ターゲットに対して、指定障害物があれば配列に追加
									
									if(gametarget[target_result] ==  1){
										
										//ドリル成分
										if(obstacle_panel[x,y] == 3){
											buzz = true;
										}else if(obstacle_panel[x,y] == 4 && obstacle_in_panel[x,y] == 11){
											buzz = true;
											
										}
										punch = true;
									}
									
									//ロケッティ成分
									if(gametarget[target_result] == 2){
										
										if(obstacle_panel[x,y] == 4){
											buzz = true;
										}
										punch = true;
									}
									
									//パンチー成分
									if(gametarget[target_result] == 3){
										
										if(obstacle_panel[x,y] == 7){
											buzz = true;
										}
										punch = true;
									}
									
									//回転寿司成分
									if(gametarget[target_result] == 4){
										
										if(obstacle_panel[x,y] == 9){
											buzz = true;
										}
										
										//引換成分
										if(obstacle_panel[x,y] == 4 && obstacle_in_panel[x,y] == 8){
											buzz = true;
										}
										
										punch = true;
									}
									
									//染色素
									if(gametarget[target_result] == 10){
										
										if(obstacle_panel[x,y] == 10){
											buzz = true;
										}
										punch = true;
									}
								}
								
								if(!punch){
									buzz = true;
								}
								
								// Accepted obstacles go to dragon_drill. Those on row
								// MAIN_MOVE_MAX_Y are also copied into dragon_drill_d, which is
								// preferred over the full list.
								if(buzz){
									
									dragon_drill[ran_d] = iii;
									ran_d ++;
									
									if(MAIN_MOVE_MAX_Y == y){
										dragon_drill_d[sniper] = iii;
										sniper++;
									}
								}
							}
							iii ++;
						}
					}
				}

				//移動できるパネルが存在しないならば、iiiを0で固定
				int ran = UnityEngine.Random.Range(0,iii);

				//遅かった時にもう一度計算を行い、それでも遅いようならば、0で固定
				int test_count = 0;
				// Redraws while ran is 0, at most 11 more times. With iii of 0 or 1 the draw can
				// only be 0, so ran stays 0, the priority picks below are skipped and index 0 of
				// the candidate arrays is used unchanged.
				for(;ran == 0;){
					ran = UnityEngine.Random.Range(0,iii);
					test_count++;
					if(test_count > 10){
						break;
					}
				}

				// Priority when ran > 0: a dragon_sila cell; else a drill cell, with row
				// MAIN_MOVE_MAX_Y first; else a neighbour of a lid; else a goal-colour cell from
				// cap; else an unpainted cell. If every list is empty, the random ran stands.
				if(ran > 0){

					bool autoflag = false;

					//指定ドリル
					if(sila > 0){
						int ran_dr = UnityEngine.Random.Range(0,sila);
						ran = dragon_sila[ran_dr];
						autoflag = true;
					}else if(!autoflag){
						if(ran_d > 0){
							if(sniper > 0){
								int ran_sn = UnityEngine.Random.Range(0,sniper);
								ran = dragon_drill_d[ran_sn];
								autoflag = true;
							}else{
								int ran_dr = UnityEngine.Random.Range(0,ran_d);
								ran = dragon_drill[ran_dr];
								autoflag = true;
							}
						}
					}

					//蓋
					if(!autoflag){

						// A lid cell is drawn at random, and its move_panel value picks the
						// neighbour to strike. Value 1 picks x−1, 2 picks x+1 and 3 picks y+1,
						// each only if that neighbour's unique_panel is not 6 and its
						// obstacle_type is not 2.
						if(treasure > 0){
							int ran_di = UnityEngine.Random.Range(0,treasure);
							int treX = dragon_tako[ran_di];
							int treY = dragon_paint[ran_di];

							int ran_dirX = 0;
							int ran_dirY = 0;

							//判定を満たすまでループ
							//宝箱
							if(move_panel[dragon_tako[ran_di],dragon_paint[ran_di]] == 1 && treX-1 >= 0 && unique_panel[panelToDrawable[treX-1,treY]] != 6 && obstacle_type[treX-1,treY] != 2){
								autoflag = true;
								ran_dirX = treX-1;
								ran_dirY = treY;
							}
							if(move_panel[dragon_tako[ran_di],dragon_paint[ran_di]] == 2 && treX+1 <= MAIN_MOVE_MAX_X && unique_panel[panelToDrawable[treX+1,treY]] != 6 && obstacle_type[treX+1,treY] != 2){
								autoflag = true;
								ran_dirX = treX+1;
								ran_dirY = treY;
							}
							if(move_panel[dragon_tako[ran_di],dragon_paint[ran_di]] == 3 && treY+1 <= MAIN_MOVE_MAX_Y && unique_panel[panelToDrawable[treX,treY+1]] != 6 && obstacle_type[treX,treY+1] != 2){
								autoflag = true;
								ran_dirX = treX;
								ran_dirY = treY+1;
							}
							if(move_panel[dragon_tako[ran_di],dragon_paint[ran_di]] == 4){
								// Value 4 walks downward from the lid one row at a time until it
								// finds a cell with a positive id, unique_panel not 6,
								// obstacle_type not 2 and colour below 10. If the walk passes row
								// 0, nothing is chosen and the later tiers decide.
								bool flag_ok = true;
								while(flag_ok){
									if(treY - 1 >= 0){
										if(panelToDrawable[treX,treY-1] > 0 && unique_panel[panelToDrawable[treX,treY-1]] != 6 && obstacle_type[treX,treY-1] != 2 && panelToColor[treX,treY-1] < 10){
											autoflag = true;
											ran_dirX = treX;
											ran_dirY = treY-1;
											flag_ok = false;
										}else{
											treY--;
										}
									}else{
										flag_ok = false;
									}
								}
							}

							//判定条件を満たした場合
							if(autoflag){
								// The chosen neighbour is written into slot 0 and ran is set to 0,
								// so slot 0 no longer holds the first scanned candidate.
								ran = 0;
								dragon_color_X[0] = ran_dirX;
								dragon_color_Y[0] = ran_dirY;
							}
						}
					}

					//ターゲット用の色成分
					if(!autoflag){
						if(cap > 0){
							int ran_dr = UnityEngine.Random.Range(0,cap);
							ran = dragon_cap[ran_dr];
							autoflag = true;
						}
					}

					//塗り潰し
					if(!autoflag){
						if(white > 0){
							int ran_dr = UnityEngine.Random.Range(0,white);
							ran = dragon_white[ran_dr];
							autoflag = true;
						}
					}
				}

				// tmX and tmY are the strike cell. targetX and targetY are overwritten with it,
				// and copulation_Target keeps its panel id for the lookups in phase 3.
				int tmX = dragon_color_X[ran];
				int tmY = dragon_color_Y[ran];
				
				copulation_Target = panelToDrawable[tmX,tmY];
				
				targetX = tmX;
				targetY = tmY;

				GameObject objAvailable = (GameObject)_instance[copulation_Target].transform.Find ("tareget").gameObject;
				objAvailable.SetActive (true);
				
				copulation_phase = 2;
				// shot_data 1 at the strike cell, with shot_setX/Y pointing back at the centre,
				// starts a shot from the centre to that cell. Phase 2 then waits until shot_data
				// for that cell reads 4.
				shot_type[tmX,tmY] = 1;
				shot_data[tmX,tmY] = 1;
				shot_setX[tmX,tmY] = panelToXY[1,0];
				shot_setY[tmX,tmY] = panelToXY[1,1];
				
				shot_flag = true;
				// If either swapped cell has paint 2, an unpainted strike cell gets the pending
				// mark 3. It only becomes 1 when the cell explodes in phase 3.
				if(painting_panel[panelToXY[1,0],panelToXY[1,1]] == 2 || painting_panel[panelToXY[0,0],panelToXY[0,1]] == 2){
					painting_flag = true;
					if(painting_panel[targetX,targetY] == 0){
						painting_panel[targetX,targetY] = 3;
					}
				}
			}
			
			// Phase 2 advances only when shot_data at the strike cell equals 4.
			if(copulation_phase == 2 && shot_data[targetX,targetY] == 4){
				copulation_phase = 3;
			}
			
			// The blast waits until copulation_moveTime exceeds 60. The timer is not reset in this
			// branch, so a shot that took longer than that explodes on the very call it lands.
			if(copulation_phase == 3 && copulation_moveTime > 60){
				
				copulation_phase = 4;
				
				// The pending mark 3 turns into real paint and painting_flag rises, so every cell
				// cleared by the blast below is painted too.
				if(painting_panel[targetX,targetY] == 3){
					painting_flag = true;
					painting_panel[targetX,targetY] = 1;
				}
				
				GameObject objAvailable = (GameObject)_instance[copulation_Target].transform.Find ("tareget").gameObject;
				objAvailable.SetActive (false);

				//ボム演出
				setBom[copulation_Target].gameObject.SetActive(true);
				setBom[copulation_Target].Play();
				setBom[copulation_Target].transform.localPosition = _instance[copulation_Target].transform.localPosition;
				// The blast effect is placed on the struck panel and scaled by pW × 3 / w on all
				// three axes.
				setBom[copulation_Target].transform.localScale 	 = new Vector3(pW * 3 / w, pW * 3 / w,pW * 3 / w);
				if(menu.player_se){
					bomb05.PlayOneShot(bomb05.clip);
				}
				shake_flag = true;
				
				//指定範囲に向けた削除処理（盤面領域であり、五色以下のものを削除）
				for(int i = (-1); i < 2; i++){
					for(int j = (-1); j < 2; j++){
						if(i+targetX >= 0 && i+targetX < MAX_X && j+targetY >= 0 && j+targetY < MAX_Y &&
						   obstacle_type[targetX +i, targetY +j] != 2 && panelToColor[targetX +i, targetY +j] < 11 && unique_panel[panelToDrawable[targetX +i, targetY +j]] != 6 && panelToDrawable[targetX +i, targetY +j] > 0)
						{
							
							//塗り潰しタッチのフラグ
							if(painting_flag && painting_panel[targetX +i, targetY +j] == 0){
								painting_panel[targetX +i, targetY +j] = 1;
							}
							
							//削除可能ならば１マス削除して、消した数をカウントに加算
							bool flag = true;

							//障害物が存在するならば判定
							if(obstacle_panel[targetX +i, targetY +j] > 0){
								// Obstacle cells are damaged, and flag is then forced to false, so
								// in this blast a cell with an obstacle keeps its panel.
								flag = obstacle_damege_panel(targetX +i, targetY +j,2,obstacle_damage);
								flag = false;
							}

							//ユニークの判定
							if(unique_add_panel[panelToDrawable[targetX +i, targetY +j]] > 0){flag = false;}

							if(flag){

							//ボーナス　五色消し
							score_count += 60;
							unique_add_panel[panelToDrawable[targetX +i, targetY +j]] = 0;
							
							new_panel_del(targetX +i, targetY +j);
							panelToColor[targetX +i, targetY +j] = 0;

							// After deletion, a non-zero unique_panel entry for the id triggers
							// unique_disposal on that cell.
							if(unique_panel[panelToDrawable[targetX +i, targetY +j]] > 0){
								unique_disposal(targetX +i, targetY +j,0);
							}
							}
						}
					}
				}
				
				
			}
			
			// Phase 4 is reached in the same call as the blast, so the attack ends right after
			// exploding.
			if(copulation_phase == 4){
				copulation_moveCount 	= 0;
				copulation_phase	 	= 0;
				copulation_moveFlag 	= false;
			}
		}


		//
		//                 #################################
		//                     copulation == 4	（色合わせ）
		//                     copulation == 5	（色合わせ）
		//                 #################################
		//
		if(copulation == 4 || copulation == 5){
			
			// Both values share one colour-absorbing routine. Phase 1 marks every cell of the most
			// common colour, phase 2 animates a trail between the centre and each marked cell,
			// phase 3 deletes them after a delay and phase 4 clears the marks.
			targetX			= panelToXY[1,0];
			targetY			= panelToXY[1,1];
			
			if(copulation_phase == 1){
				copulation_phase = 2;

				if(menu.player_se){
					rainbow_loop01.loop = true;
					rainbow_loop01.Play();
				}

				// copulation_Target_color serves as the index into del_unique_set, lightHE_set and
				// _del_panel, and 0 means no light effect. del_unique_set holds 12 while the
				// effect runs and goes back to 0 at the end of phase 2.
				if(copulation_Target_color > 0){
					del_unique_set[copulation_Target_color] = 12;

					lightHE_set[copulation_Target_color].transform.localPosition = _del_panel[copulation_Target_color].transform.localPosition;
					lightHE_set[copulation_Target_color].gameObject.SetActive(true);
					lightHE_set[copulation_Target_color].Play();
				}

				// Counts colours 1 to 9 over the movable area, using color_num sized COLOR_SET.
				// Lids and any value of 10 or above are ignored.
				int[] color_num = new int[COLOR_SET];
				for(int i = MAIN_MOVE_MIN_X; i < MAX_X; i++){
					for(int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++){
						
						//色が存在し、蓋されていなかったら
						if(panelToColor[i,j] > 0 && panelToColor[i,j] < 10){
							color_num[panelToColor[i,j]] ++;
						}
					}
				}

				int color_num_max = 0;
				int paint_color = 0;
				// The strict greater-than keeps the lowest colour on ties. Example: counts 4, 7
				// and 7 for colours 1, 2 and 3 pick colour 2.
				for(int i = 1; i < COLOR_SET; i++){
					if(color_num[i] > color_num_max){
						color_num_max = color_num[i];
						paint_color = i;
					}
				}

				// Marked cells get unique_effect 5, 10, 15 and so on in scan order, so each cell's
				// trail starts 5 calls after the previous one. unique_panel for its id becomes 5.
				int unique_color_d = 1;
				for(int i = MAIN_MOVE_MIN_X; i < MAX_X; i++){
					for(int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++){
						
						//色が存在し、蓋されていなかったら
						if(panelToColor[i,j] == paint_color && panelToDrawable[i,j] > 0){
							unique_effect[i,j] = unique_color_d*5;
							unique_color_d ++;
							unique_panel[panelToDrawable[i,j]] = 5;



							//TargetOn
							bool flag_t = false;
							int t_number = 0;
							// If several kind-1 goals match the colour, the last one wins, and
							// only that goal's counters go up.
							for(int t = 0; t < gameclear; t++){
								if(gameclear_target[t] == 1 && panelToColor[i,j] == gametarget[t]){
									flag_t = true;
									t_number = t;
								}
							}

							// Both goal counters rise by one per absorbed cell. The label shows OK
							// in green once count_e reaches the goal, otherwise the remaining
							// amount. Example: a goal of 10 with count_e now at 7 shows 3.
							if(flag_t){
								gameclear_count_e[t_number] ++;
								gameclear_count_s[t_number] ++;
								
								if(gameclear_count_e[t_number] >= gametarget_count[t_number]){
									target_text[t_number].text = "OK";
									target_text[t_number].color = new Color(18.0f/255.0f, 240.0f/255.0f, 0.0f/255.0f, 255.0f/255.0f);
								}else{
									target_text[t_number].text = ""+(gametarget_count[t_number]-gameclear_count_e[t_number]);
								}
							}

							// Zeroing the colour stops the cell from matching again. From here on,
							// unique_effect alone marks it for the later phases.
							panelToColor[i,j] = 0;
						}
					}
				}
			}

			if(copulation_phase == 2){
				//エフェクト

				//入れ子構文
				bool flag = true;
				// flag ends phase 2 only on a call where every marked cell is at least 20 calls
				// past its start. Cells still waiting, just starting or mid-flight all clear it.
				for(int i = MAIN_MOVE_MIN_X; i < MAX_X; i++){
					for(int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++){

						if(unique_effect[i,j] > 0){

							if(unique_time[i,j] < unique_effect[i,j]){
								flag = false;
							}

							if(unique_time[i,j] == unique_effect[i,j]){
								//ユニークタオルの挙動


								hitE_set[bpanel_count[i,j]].transform.localPosition = new Vector3(setPanelPos[targetX],setPanelPos[targetY],0.0f);
								hitE_set[bpanel_count[i,j]].GetComponent<TrailRenderer>().endWidth = 1.0f;
								hitE_set[bpanel_count[i,j]].GetComponent<TrailRenderer>().startWidth = 1.0f;
								hitE_set[bpanel_count[i,j]].gameObject.SetActive(true);
								flag = false;
							}else if(unique_time[i,j] > unique_effect[i,j]){

								if(unique_time[i,j] == unique_effect[i,j]+1){
									// One call later, its trail time is set to 0.75.
									hitE_set[bpanel_count[i,j]].GetComponent<TrailRenderer>().time = 0.75f;
								}

								//hitE_set
								//20フレーム動かす
								if(unique_time[i,j] - unique_effect[i,j] < 20){
									
									//開始位置
									float pX_a = setPanelPos[i]; float pY_a = setPanelPos[j];
									//終了位置
									float pX_b = setPanelPos[targetX]; float pY_b = setPanelPos[targetY];

									// The trail moves linearly over 20 calls: position = centre +
									// (cell − centre) × k/20, where k is the number of calls since
									// the start. Example: at k = 10 it is halfway between the
									// centre and the cell.
									float cX = (pX_a - pX_b) * ((unique_time[i,j] - unique_effect[i,j])/20.0f);
									float cY = (pY_a - pY_b) * ((unique_time[i,j] - unique_effect[i,j])/20.0f);
									hitE_set[bpanel_count[i,j]].transform.localPosition = new Vector3(pX_b+cX,pY_b+cY,0.0f);
									flag = false;
								}

								//urify_set
								if(unique_time[i,j] - unique_effect[i,j] == 20){


									//塗り潰しの判定
									if(painting_panel[targetX,targetY] == 2 && painting_panel[i,j] != 2){
										// At k = 20 the cell is painted 1, but only if the centre
										// has paint 2 and the cell itself does not.
										painting_panel[i,j] = 1;
										painting_flag = true;
									}


									// At k = 20 the trail is hidden, an impact effect is shown on
									// the cell and its sprite is switched to b_image3.
									hitE_set[bpanel_count[i,j]].gameObject.SetActive(false);
									if(menu.player_se){
										short78.PlayOneShot(short78.clip);
									}
									uniE_set[bpanel_count[i,j]].transform.localPosition = new Vector3(setPanelPos[i],setPanelPos[j],0.0f);
									uniE_set[bpanel_count[i,j]].gameObject.SetActive(true);

									//ユニークの色変え
									GameObject objAvailable = (GameObject)_instance[panelToDrawable[i,j]].transform.Find("Image").gameObject;
									objAvailable.GetComponent<SpriteRenderer>().sprite = b_image3;
								}
							}
							// unique_time advances only for marked cells, and only after the
							// checks, so a cell starting at 5 finishes on the call where its time
							// reads 25.
							unique_time[i,j] ++;

							
						}
					}
				}

				// Example: three marked cells starting at 5, 10 and 15, with times from 0, end the
				// phase on the call where the times read 35. Ending stops the loop sound from
				// looping, turns the light effect off and zeroes every unique_time for the next
				// phase.
				if(flag){
					copulation_phase = 3;

					rainbow_loop01.loop = false;

					if(copulation_Target_color > 0){
						del_unique_set[copulation_Target_color] = 0;
						lightHE_set[copulation_Target_color].gameObject.SetActive(false);
					}

					for(int i = MAIN_MOVE_MIN_X; i < MAX_X; i++){
						for(int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++){
							unique_time[i,j] = 0;
						}
					}
				}
			}

			if(copulation_phase == 3){
				bool flag = true;

				//爆弾演出を作成しながら、削除
				if(copulation_moveTime > 60){
					// Deletion waits until copulation_moveTime passes 60, and this branch never
					// resets the timer. Once past that point, all marked cells are removed in one
					// call.
					int g = 0;

					if(menu.player_se){
						bomb06.PlayOneShot(bomb06.clip);
					}

					for(int i = MAIN_MOVE_MIN_X; i < MAX_X; i++){
						for(int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++){

							if(unique_effect[i,j] > 0){
								// No score, obstacle or unique checks are made here; every marked
								// cell goes straight to new_panel_del.
								new_panel_del(i,j);
								g ++;
							}
						}
					}

					if(flag){
						copulation_phase = 4;
					}
				}
			}

			if(copulation_phase == 4){

				// Clearing unique_effect and unique_time returns the marking grids to zero, so the
				// next attack that uses them starts from a clean slate.
				for(int i = MAIN_MOVE_MIN_X; i < MAX_X; i++){
					for(int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++){
						if(unique_effect[i,j] > 0){
							unique_effect[i,j] = 0;
							unique_time[i,j] = 0;
						}
					}
				}


				copulation_moveCount	= 0;
				copulation_phase	 	= 0;
				copulation_moveFlag 	= false;
			}
		}

		//
		//                 #################################
		//                     copulation == 6(ミサイル消し)
		//                 #################################
		//
		if(copulation == 6){
			// Target selection uses the same priority scheme as the missile in branch 3. The paint
			// check reads row 1 of panelToXY directly, because targetX and targetY are not
			// assigned before the scan in this branch.
			if(copulation_phase == 1){
				
				int iii = 0;
				int[] dragon_color 	= new int[MAIN_PANEL];
				int[] dragon_color_X= new int[MAIN_PANEL];
				int[] dragon_color_Y= new int[MAIN_PANEL];
				
				int[] dragon_drill 	= new int[MAIN_PANEL];
				
				int ran_d = 0;
				int[] dragon_drill_d= new int[MAIN_PANEL];
				
				int cap = 0;
				int[] dragon_cap 	= new int[MAIN_PANEL];

				int white = 0;
				int[] dragon_white	= new int[MAIN_PANEL];
				
				int sila = 0;
				int[] dragon_sila 	= new int[MAIN_PANEL];
				
				int[] dragon_tako 	= new int[MAIN_PANEL];
				
				int treasure = 0;
				int[] dragon_paint 	= new int[MAIN_PANEL];
				
				//スナイパー成分
				int sniper = 0;
				
				//現在のゲームクリアターゲットのカウント
				int gameclear_taken = 0;
				int[] target_numb = new int[3];
				int target_count = 0;
				
				//ターゲットカウントを加算する
				int t_fish = -1;
				// Goal collection is the same as in branch 3, including the t_fish override for a
				// kind-1 goal with gametarget 12.
				for(int j = 0; j < 3; j++){
					
					//対象ターゲットが１色確定の時
					if(gameclear_target[j] == 1){
						if(gameclear_count_s[j] < gametarget_count[j]){
							target_numb[target_count] = j;
							target_count++;
							
							//回転寿司成分を持っていたら、ターゲット成分を固定する
							if(gametarget[j] == 12){
								t_fish = j;
							}
						}
					}
					
					if(gameclear_target[j] == 2){
						if(gameclear_count_s[j] < gametarget_count[j]){
							target_numb[target_count] = j;
							target_count++;
						}
					}
					if(gameclear_target[j] == 3){
						if(gameclear_count_e[j] < gametarget_count[j]){
							target_numb[target_count] = j;
							target_count++;
						}
					}
					if(gameclear_target[j] == 4){
						if(gameclear_count_e[j] < gametarget_count[j]){
							target_numb[target_count] = j;
							target_count++;
						}
					}
				}
				
				//ターゲットの中で、どれを消すか
				int target_numb_d = UnityEngine.Random.Range(0,target_count);
				int target_result = target_numb[target_numb_d];

				//回転寿司が存在した場合、回転寿司の成分で固定する
				if(t_fish >= 0){
					target_result = t_fish;
				}

				//移動できるパネルの検索
				for(int x = MAIN_MOVE_MIN_X; x < MAX_X; x++){
					for(int y = MAIN_MOVE_MIN_Y; y < MAX_Y; y++){
						
						//蓋されたパネル
						if(panelToColor[x,y] > 10 && gameclear_target[target_result] == 3){
							dragon_tako[treasure] = x;
							dragon_paint[treasure] = y;
							treasure++;
						}
						
						//色が存在し、ユニークが存在せず、移動できない障害物以外ならば
						if(panelToColor[x,y] < 10 && panelToDrawable[x,y] > 0 && unique_panel[panelToDrawable[x,y]] != 6 && obstacle_type[x,y] != 2){
							
							//移動できる場所を配列に
							dragon_color[iii]       = panelToDrawable[x,y];
							dragon_color_X[iii]     = x;
							dragon_color_Y[iii]     = y;
							
							//ターゲットに対して、指定色があればそのマスをドリル成分の持つ配列に追加
							if(gameclear_target[target_result] == 1){
								if(gametarget[target_result] == 12){
									if(obstacle_panel[x,y] == 8 || obstacle_panel[x,y] == 9){
										dragon_cap[cap] = iii;
										cap++;
									}
								}else if(panelToColor[x,y] == gametarget[target_result]){
									dragon_cap[cap] = iii;
									cap++;
								}
							}
							
							//塗り潰されていないマス
							if(painting_panel[panelToXY[1,0],panelToXY[1,1]] > 0 && obstacle_type[x,y] != 2 && painting_panel[x,y] == 0){
								dragon_white[white] = iii;
								white++;
							}
							
							//障害物があるならば（選択画面に必ず必要な障害物のみの判定）
							if(obstacle_panel[x,y] > 0){
								
								bool punch = false;
								bool buzz = false;
								
								//パンチー成分
								if(obstacle_panel[x,y] == 7){
									buzz = false;
									
									dragon_sila[sila] = iii;
									sila++;
									
								}else{
									
									//ターゲットに対して、指定障害物があれば配列に追加
									
									if(gametarget[target_result] ==  1){
										
										//ドリル成分
										if(obstacle_panel[x,y] == 3){
											buzz = true;
										}else if(obstacle_panel[x,y] == 4 && obstacle_in_panel[x,y] == 11){
											buzz = true;
											
										}
										punch = true;
									}
									
									//ロケッティ成分
									if(gametarget[target_result] == 2){
										
										if(obstacle_panel[x,y] == 4){
											buzz = true;
										}
										punch = true;
									}
									
									//パンチー成分
									if(gametarget[target_result] == 3){
										
										if(obstacle_panel[x,y] == 7){
											buzz = true;
										}
										punch = true;
									}
									
									//回転寿司成分
									if(gametarget[target_result] == 4){
										
										if(obstacle_panel[x,y] == 9){
											buzz = true;
										}
										
										//引換成分
										if(obstacle_panel[x,y] == 4 && obstacle_in_panel[x,y] == 8){
											buzz = true;
										}
										
										punch = true;
									}
									
									//染色素
									if(gametarget[target_result] == 10){
										
										if(obstacle_panel[x,y] == 10){
											buzz = true;
										}
										punch = true;
									}
								}
								
								if(!punch){
									buzz = true;
								}
								
								if(buzz){
									
									dragon_drill[ran_d] = iii;
									ran_d ++;
									
									if(MAIN_MOVE_MAX_Y == y){
										dragon_drill_d[sniper] = iii;
										sniper++;
									}
								}
							}
							iii ++;
						}
					}
				}
				
				//移動できるパネルが存在しないならば、iiiを0で固定
				int ran = UnityEngine.Random.Range(0,iii);
				
				//遅かった時にもう一度計算を行い、それでも遅いようならば、0で固定
				int test_count = 0;
				// The same bounded redraw is used: with iii of 0 or 1, ran stays 0 and index 0 is
				// used.
				for(;ran == 0;){
					ran = UnityEngine.Random.Range(0,iii);
					test_count++;
					if(test_count > 10){
						break;
					}
				}
				
				//どの移動成分が適応されるか
				if(ran > 0){
					
					bool autoflag = false;
					
					//指定ドリル
					if(sila > 0){
						int ran_dr = UnityEngine.Random.Range(0,sila);
						ran = dragon_sila[ran_dr];
						autoflag = true;
					}else if(!autoflag){
						if(ran_d > 0){
							if(sniper > 0){
								int ran_sn = UnityEngine.Random.Range(0,sniper);
								ran = dragon_drill_d[ran_sn];
								autoflag = true;
							}else{
								int ran_dr = UnityEngine.Random.Range(0,ran_d);
								ran = dragon_drill[ran_dr];
								autoflag = true;
							}
						}
					}
					
					//蓋
					if(!autoflag){
						
						if(treasure > 0){
							int ran_di = UnityEngine.Random.Range(0,treasure);
							int treX = dragon_tako[ran_di];
							int treY = dragon_paint[ran_di];
							
							int ran_dirX = 0;
							int ran_dirY = 0;
							
							//判定を満たすまでループ
							//宝箱
							if(move_panel[dragon_tako[ran_di],dragon_paint[ran_di]] == 1 && treX-1 >= 0 && unique_panel[panelToDrawable[treX-1,treY]] != 6 && obstacle_type[treX-1,treY] != 2){
								autoflag = true;
								ran_dirX = treX-1;
								ran_dirY = treY;
							}
							if(move_panel[dragon_tako[ran_di],dragon_paint[ran_di]] == 2 && treX+1 <= MAIN_MOVE_MAX_X && unique_panel[panelToDrawable[treX+1,treY]] != 6 && obstacle_type[treX+1,treY] != 2){
								autoflag = true;
								ran_dirX = treX+1;
								ran_dirY = treY;
							}
							if(move_panel[dragon_tako[ran_di],dragon_paint[ran_di]] == 3 && treY+1 <= MAIN_MOVE_MAX_Y && unique_panel[panelToDrawable[treX,treY+1]] != 6 && obstacle_type[treX,treY+1] != 2){
								autoflag = true;
								ran_dirX = treX;
								ran_dirY = treY+1;
							}
							if(move_panel[dragon_tako[ran_di],dragon_paint[ran_di]] == 4){
								bool flag_ok = true;
								while(flag_ok){
									if(treY - 1 >= 0){
										if(panelToDrawable[treX,treY-1] > 0 && unique_panel[panelToDrawable[treX,treY-1]] != 6 && obstacle_type[treX,treY-1] != 2 && panelToColor[treX,treY-1] < 10){
											autoflag = true;
											ran_dirX = treX;
											ran_dirY = treY-1;
											flag_ok = false;
										}else{
											treY--;
										}
									}else{
										flag_ok = false;
									}
								}
							}
							
							//判定条件を満たした場合
							if(autoflag){
								ran = 0;
								dragon_color_X[0] = ran_dirX;
								dragon_color_Y[0] = ran_dirY;
							}
						}
					}
					
					//ターゲット用の色成分
					if(!autoflag){
						if(cap > 0){
							int ran_dr = UnityEngine.Random.Range(0,cap);
							ran = dragon_cap[ran_dr];
							autoflag = true;
						}
					}
					
					//塗り潰し
					if(!autoflag){
						if(white > 0){
							int ran_dr = UnityEngine.Random.Range(0,white);
							ran = dragon_white[ran_dr];
							autoflag = true;
						}
					}
				}
				
				// The strike cell's id, position and shot setup are recorded as in branch 3, with
				// the shot starting from the centre cell.
				int tmX = dragon_color_X[ran];
				int tmY = dragon_color_Y[ran];
				
				copulation_Target = panelToDrawable[tmX,tmY];
				
				targetX = tmX;
				targetY = tmY;
				
				GameObject objAvailable = (GameObject)_instance[copulation_Target].transform.Find ("tareget").gameObject;
				objAvailable.SetActive (true);
				
				copulation_phase = 2;
				shot_type[tmX,tmY] = 1;
				shot_data[tmX,tmY] = 1;
				shot_setX[tmX,tmY] = panelToXY[1,0];
				shot_setY[tmX,tmY] = panelToXY[1,1];
				
				shot_flag = true;
				// Here painting_flag turns on only when the strike cell was unpainted and receives
				// the pending mark 3.
				if(painting_panel[panelToXY[1,0],panelToXY[1,1]] == 2 || painting_panel[panelToXY[0,0],panelToXY[0,1]] == 2){
					
					if(painting_panel[targetX,targetY] == 0){
						painting_panel[targetX,targetY] = 3;
						painting_flag = true;
					}
				}
			}
			
			if(copulation_phase == 2 && shot_data[targetX,targetY] == 4){
				// When the shot lands (shot_data 4), the marker is hidden and copulation_moveCount
				// is reset, so the line sweep begins at the strike cell itself.
				copulation_phase = 3;
				copulation_moveCount = 0;
				
				GameObject objAvailable = (GameObject)_instance[panelToDrawable[targetX,targetY]].transform.Find ("tareget").gameObject;
				objAvailable.SetActive (false);
				
			}
			
			// After copulation_moveTime passes 60, the strike becomes a line blast whose axis is
			// chosen by copulation_Target_color: 2 sweeps the row and 3 sweeps the column.
			if(copulation_phase == 3 && copulation_moveTime > 60){


				
				// The pending paint mark 3 on the strike cell becomes 1, and painting_flag rises.
				if(painting_panel[targetX,targetY] == 3){
					painting_panel[targetX,targetY] = 1;
					painting_flag = true;
				}
				
				if(copulation_Target_color == 2){

					// The row effect starts only when copulation_moveTime is exactly 61. It is
					// placed on the struck panel's _instance and turned along the row.
					if(copulation_moveTime == 61){
						if(menu.player_se){
							vh_bomb05.PlayOneShot(vh_bomb05.clip);
						}
						setFire[panelToDrawable[targetX,targetY]].gameObject.SetActive(true);
						setFire[panelToDrawable[targetX,targetY]].transform.localPosition = _instance[panelToDrawable[targetX,targetY]].transform.localPosition;
						setFire[panelToDrawable[targetX,targetY]].Play();
						setFire[panelToDrawable[targetX,targetY]].transform.localEulerAngles = new Vector3(0.0f,-90.0f,0.0f);
						setFire[panelToDrawable[targetX,targetY]].startColor = new Color(81.0f/255.0f, 147.0f/255.0f, 1.0f);
						shake_flag = true;
						ParticleSystem ps_fire_02 = setFire[panelToDrawable[targetX,targetY]].transform.Find("fire_02").GetComponent<ParticleSystem>();ps_fire_02.startColor = new Color(81.0f/255.0f, 147.0f/255.0f, 1.0f);
					}
					
					//指定範囲に向けた削除処理（盤面領域であり、五色以下のものを削除）
					int comp = 0;
					// One step runs every 3rd call. Count 0 handles the strike cell itself, and
					// later counts handle one cell each to the right and left. Cells here need a
					// colour below 10. Any obstacle cell keeps its panel: it is damaged only when
					// obstacle_damege_torn is not 2.
					if(copulation_moveTime % 3 == 0){
						if(copulation_moveCount == 0){
							if(panelToColor[targetX + (copulation_moveCount),targetY] < 10 && panelToDrawable[targetX + (copulation_moveCount),targetY] > 0 && obstacle_type[targetX + (copulation_moveCount),targetY] != 2){
								
								//削除可能ならば１マス削除して、消した数をカウントに加算
								bool flag = true;
								
								//障害物が存在するならば判定
								if(obstacle_panel[targetX + (copulation_moveCount),targetY] > 0){
									
									if(obstacle_damege_torn[targetX + (copulation_moveCount),targetY] != 2){
										obstacle_damege_panel(targetX + (copulation_moveCount),targetY,2,obstacle_damage);
									}
									flag = false;
								}
								
								//ユニークの判定
								if(unique_add_panel[panelToDrawable[targetX + (copulation_moveCount),targetY]] > 0){flag = false;}
								
								if(flag){

									//塗り潰しタッチのフラグ
									if(painting_panel[panelToXY[1,0],panelToXY[1,1]] == 2 || painting_panel[panelToXY[0,0],panelToXY[0,1]] == 2){
										if(painting_panel[targetX + (copulation_moveCount),targetY] == 0){
											painting_panel[targetX + (copulation_moveCount),targetY] = 1;
										}
										painting_flag = true;
									}
									GameObject objAvailable = (GameObject)_instance[panelToDrawable[targetX + (copulation_moveCount),targetY]].transform.Find ("tareget").gameObject;
									objAvailable.SetActive (false);
									//ボーナス　五色消し
									score_count += 60;
									unique_add_panel[panelToDrawable[targetX + (copulation_moveCount),targetY]] = 0;
									
									new_panel_del(targetX + (copulation_moveCount),targetY);
									panelToColor[targetX + (copulation_moveCount),targetY] = 0;
								}
							}
							// The centre step raises the count itself, so the next step starts at
							// distance 1 without any comp check.
							copulation_moveCount ++;
						}else{
							if(targetX + (copulation_moveCount) < MAX_X){
								
								//削除可能かを判別
								if(panelToColor[targetX + (copulation_moveCount),targetY] < 10 && panelToDrawable[targetX + (copulation_moveCount),targetY] > 0 && obstacle_type[targetX + (copulation_moveCount),targetY] != 2){
									
									
									//削除可能ならば１マス削除して、消した数をカウントに加算
									bool flag = true;
									
									//障害物が存在するならば判定
									if(obstacle_panel[targetX + (copulation_moveCount),targetY] > 0){
										
										if(obstacle_damege_torn[targetX + (copulation_moveCount),targetY] != 2){
											obstacle_damege_panel(targetX + (copulation_moveCount),targetY,2,obstacle_damage);
										}
										flag = false;
									}
									
									//ユニークの判定
									if(unique_add_panel[panelToDrawable[targetX + (copulation_moveCount),targetY]] > 0){flag = false;}
									
									if(flag){
										//塗り潰しタッチのフラグ
										if(painting_panel[panelToXY[1,0],panelToXY[1,1]] == 2 || painting_panel[panelToXY[0,0],panelToXY[0,1]] == 2){
											if(painting_panel[targetX + (copulation_moveCount),targetY] == 0){
												painting_panel[targetX + (copulation_moveCount),targetY] = 1;
											}
											painting_flag = true;
										}
										
										GameObject objAvailable = (GameObject)_instance[panelToDrawable[targetX + (copulation_moveCount),targetY]].transform.Find ("tareget").gameObject;
										objAvailable.SetActive (false);
										//ボーナス　五色消し
										score_count += 60;
										unique_add_panel[panelToDrawable[targetX + (copulation_moveCount),targetY]] = 0;
										
										new_panel_del(targetX + (copulation_moveCount),targetY);
										panelToColor[targetX + (copulation_moveCount),targetY] = 0;
									}
								}
							}else{comp ++;}
							
							if(targetX - (copulation_moveCount) >= 0){
								
								//削除可能かを判別
								if(panelToColor[targetX - (copulation_moveCount),targetY] < 10 && panelToDrawable[targetX - (copulation_moveCount),targetY] > 0 && obstacle_type[targetX - (copulation_moveCount),targetY] != 2){
									
									
									//削除可能ならば１マス削除して、消した数をカウントに加算
									bool flag = true;
									
									//障害物が存在するならば判定
									if(obstacle_panel[targetX - (copulation_moveCount),targetY] > 0){
										
										if(obstacle_damege_torn[targetX - (copulation_moveCount),targetY] != 2){
											obstacle_damege_panel(targetX - (copulation_moveCount),targetY,2,obstacle_damage);
										}
										flag = false;
									}
									
									//ユニークの判定
									if(unique_add_panel[panelToDrawable[targetX - (copulation_moveCount),targetY]] > 0){flag = false;}
									
									if(flag){
										//塗り潰しタッチのフラグ
										if(painting_panel[panelToXY[1,0],panelToXY[1,1]] == 2 || painting_panel[panelToXY[0,0],panelToXY[0,1]] == 2){
											if(painting_panel[targetX - (copulation_moveCount),targetY] == 0){
												painting_panel[targetX - (copulation_moveCount),targetY] = 1;
											}
											painting_flag = true;
										}
										
										//ボーナス　五色消し
										score_count += 60;
										unique_add_panel[panelToDrawable[targetX - (copulation_moveCount),targetY]] = 0;
										
										new_panel_del(targetX - (copulation_moveCount),targetY);
										panelToColor[targetX - (copulation_moveCount),targetY] = 0;
										
									}
								}
							}else{comp ++;}
							// Phase 4 is set once both arms are off the board. The count still
							// rises, and the phase-4 block below resets it in the same call.
							if(comp == 2){
								copulation_phase = 4;
							}
							copulation_moveCount ++;
						}
					}
				}
				if(copulation_Target_color == 3){
					
					// The column variant starts its effect on call 61 as well, turned to run along
					// the column.
					if(copulation_moveTime == 61){
						if(menu.player_se){
							vh_bomb05.PlayOneShot(vh_bomb05.clip);
						}
						setFire[panelToDrawable[targetX,targetY]].gameObject.SetActive(true);
						setFire[panelToDrawable[targetX,targetY]].transform.localPosition = _instance[panelToDrawable[targetX,targetY]].transform.localPosition;
						setFire[panelToDrawable[targetX,targetY]].Play();
						setFire[panelToDrawable[targetX,targetY]].transform.localEulerAngles = new Vector3(90.0f,-90.0f,0.0f);
						setFire[panelToDrawable[targetX,targetY]].startColor = new Color(219.0f/255.0f, 68.0f/255.0f, 0.0f);
						shake_flag = true;
						ParticleSystem ps_fire_02 = setFire[panelToDrawable[targetX,targetY]].transform.Find("fire_02").GetComponent<ParticleSystem>();ps_fire_02.startColor = new Color(219.0f/255.0f, 68.0f/255.0f, 0.0f);
					}
					
					//指定範囲に向けた削除処理（盤面領域であり、五色以下のものを削除）
					int comp = 0;
					// At count 0 both arms address the strike cell itself. After that, each step
					// moves one row up and one row down until both arms leave the board.
					if(copulation_moveTime % 3 == 0){

						if(targetY + (copulation_moveCount) < MAX_Y){
							
							//削除可能かを判別
							if(panelToColor[targetX,targetY + (copulation_moveCount)] < 10 && panelToDrawable[targetX,targetY + (copulation_moveCount)] > 0 && obstacle_type[targetX,targetY + (copulation_moveCount)] != 2){
								
								//削除可能ならば１マス削除して、消した数をカウントに加算
								bool flag = true;
								
								//障害物が存在するならば判定
								if(obstacle_panel[targetX,targetY + (copulation_moveCount)] > 0){
									
									if(obstacle_damege_torn[targetX,targetY + (copulation_moveCount)] != 2){
										obstacle_damege_panel(targetX,targetY + (copulation_moveCount),2,obstacle_damage);
									}
									flag = false;
								}
								
								//ユニークの判定
								if(unique_add_panel[panelToDrawable[targetX,targetY + (copulation_moveCount)]] > 0){flag = false;}
								
								if(flag){
									
									//塗り潰しタッチのフラグ
									if(painting_panel[panelToXY[1,0],panelToXY[1,1]] == 2 || painting_panel[panelToXY[0,0],panelToXY[0,1]] == 2){
										if(painting_panel[targetX,targetY + (copulation_moveCount)] == 0){
											painting_panel[targetX,targetY + (copulation_moveCount)] = 1;
										}
										painting_flag = true;
									}
									GameObject objAvailable = (GameObject)_instance[panelToDrawable[targetX,targetY + (copulation_moveCount)]].transform.Find ("tareget").gameObject;
									objAvailable.SetActive (false);
									//ボーナス　五色消し
									score_count += 60;
									unique_add_panel[panelToDrawable[targetX,targetY + (copulation_moveCount)]] = 0;
									
									new_panel_del(targetX,targetY + (copulation_moveCount));
									panelToColor[targetX,targetY + (copulation_moveCount)] = 0;
								}
							}
						}else{comp ++;}
						
						if(targetY - (copulation_moveCount) >= 0){
							
							//削除可能かを判別
							if(panelToColor[targetX,targetY - (copulation_moveCount)] < 10 && panelToDrawable[targetX,targetY - (copulation_moveCount)] > 0 && obstacle_type[targetX,targetY - (copulation_moveCount)] != 2){
								
								//削除可能ならば１マス削除して、消した数をカウントに加算
								bool flag = true;
								
								//障害物が存在するならば判定
								if(obstacle_panel[targetX,targetY - (copulation_moveCount)] > 0){
									
									if(obstacle_damege_torn[targetX,targetY - (copulation_moveCount)] != 2){
										
										obstacle_damege_panel(targetX,targetY - (copulation_moveCount),2,obstacle_damage);
										
									}
									flag = false;
								}
								
								//ユニークの判定
								if(unique_add_panel[panelToDrawable[targetX,targetY - (copulation_moveCount)]] > 0){flag = false;}
								
								if(flag){
									
									//塗り潰しタッチのフラグ
									if(painting_panel[panelToXY[1,0],panelToXY[1,1]] == 2 || painting_panel[panelToXY[0,0],panelToXY[0,1]] == 2){
										if(painting_panel[targetX,targetY - (copulation_moveCount)] == 0){
											painting_panel[targetX,targetY - (copulation_moveCount)] = 1;
										}
										painting_flag = true;
									}
									
									//ボーナス　五色消し
									score_count += 60;
									unique_add_panel[panelToDrawable[targetX,targetY - (copulation_moveCount)]] = 0;
									
									new_panel_del(targetX,targetY - (copulation_moveCount));
									panelToColor[targetX,targetY - (copulation_moveCount)] = 0;
									
								}
							}
						}else{comp ++;}
						// The end rule is the same as for the row: both arms out of range in one
						// step.
						if(comp == 2){
							copulation_phase = 4;
						}
						copulation_moveCount ++;
					}
				}
			}
			
			if(copulation_phase == 4){
				copulation_moveCount 	= 0;
				copulation_phase	 	= 0;
				copulation_moveFlag 	= false;
			}
		}


		//
		//                  #################################
		//                     copulation == 7（反転塗り）
		//                     copulation == 8（反転塗り）
		//                 #################################
		//
		if(copulation == 7 || copulation == 8){
			
			// This uses the same marking and trail animation as colours 4 and 5, but marks set
			// unique_panel to 1, the trail ends with sprite b_image4 and the impact effect is
			// played. Phase 3 detonates the cells one by one instead of all at once.
			targetX			= panelToXY[1,0];
			targetY			= panelToXY[1,1];
			
			if(copulation_phase == 1){
				if(menu.player_se){
					rainbow_loop01.loop = true;
					rainbow_loop01.Play();
				}
				copulation_phase = 2;
				if(copulation_Target_color > 0){
					del_unique_set[copulation_Target_color] = 12;
					lightHE_set[copulation_Target_color].transform.localPosition = _del_panel[copulation_Target_color].transform.localPosition;
					lightHE_set[copulation_Target_color].gameObject.SetActive(true);
					lightHE_set[copulation_Target_color].Play();
				}
				int[] color_num = new int[COLOR_SET];
				int iii = 0;
				int[] dragon_color 	= new int[MAIN_PANEL];
				for(int i = MAIN_MOVE_MIN_X; i < MAX_X; i++){
					for(int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++){
						
						//色グループ
						if(panelToColor[i,j] > 0 && panelToColor[i,j] < 10){
							color_num[panelToColor[i,j]] ++;
						}
					}
				}

				//塗り潰し処理
				int color_num_max = 0;
				int paint_color = 0;

				// Ties again go to the lowest colour index, because the comparison is strict.
				for(int x = 1; x < COLOR_SET; x++){
					if(color_num[x] > color_num_max){
						color_num_max = color_num[x];
						paint_color = x;
					}
				}

				int unique_color_d = 1;
				for(int i = MAIN_MOVE_MIN_X; i < MAX_X; i++){
					for(int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++){

						//色が確定しているため、潰しと判定する場所は指定色と一致する物とする
						if(panelToColor[i,j] == paint_color && panelToDrawable[i,j] > 0){
							// The start times 5, 10, 15 and so on are used twice: once for the
							// trails in phase 2 and again for the detonation order in phase 3.
							unique_effect[i,j] = unique_color_d*5;
							unique_color_d ++;
							unique_panel[panelToDrawable[i,j]] = 1;


							//TargetOn
							bool flag_t = false;
							int t_number = 0;
							for(int t = 0; t < gameclear; t++){
								if(gameclear_target[t] == 1 && panelToColor[i,j] == gametarget[t]){
									flag_t = true;
									t_number = t;
								}
							}

							if(flag_t){
								gameclear_count_e[t_number] ++;
								gameclear_count_s[t_number] ++;
								
								if(gameclear_count_e[t_number] >= gametarget_count[t_number]){
									target_text[t_number].text = "OK";
									target_text[t_number].color = new Color(18.0f/255.0f, 240.0f/255.0f, 0.0f/255.0f, 255.0f/255.0f);
								}else{
									target_text[t_number].text = ""+(gametarget_count[t_number]-gameclear_count_e[t_number]);
								}
							}

							panelToColor[i,j] = 0;
						}
					}
				}
			}
			
			if(copulation_phase == 2){
				//エフェクト

				//入れ子構文
				bool flag = true;
				for(int i = MAIN_MOVE_MIN_X; i < MAX_X; i++){
					for(int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++){

						if(unique_effect[i,j] > 0){
							if(unique_time[i,j] < unique_effect[i,j]){
								flag = false;
							}

							//ユニークタオルの挙動
							if(unique_time[i,j] == unique_effect[i,j]){
								
								hitE_set[bpanel_count[i,j]].transform.localPosition = new Vector3(setPanelPos[targetX],setPanelPos[targetY],0.0f);
								hitE_set[bpanel_count[i,j]].GetComponent<TrailRenderer>().endWidth = 1.0f;
								hitE_set[bpanel_count[i,j]].GetComponent<TrailRenderer>().startWidth = 1.0f;
								hitE_set[bpanel_count[i,j]].gameObject.SetActive(true);
								flag = false;
							}else if(unique_time[i,j] > unique_effect[i,j]){
								
								if(unique_time[i,j] == unique_effect[i,j]+1){
									hitE_set[bpanel_count[i,j]].GetComponent<TrailRenderer>().time = 0.75f;
								}
								
								//hitE_set
								//20フレーム動かす
								if(unique_time[i,j] - unique_effect[i,j] < 20){
									//開始位置
									float pX_a = setPanelPos[i];float pY_a = setPanelPos[j];
									//終了位置
									float pX_b = setPanelPos[targetX];float pY_b = setPanelPos[targetY];
									
									float cX = (pX_a - pX_b)*((unique_time[i,j] - unique_effect[i,j])/20.0f);
									float cY = (pY_a - pY_b)*((unique_time[i,j] - unique_effect[i,j])/20.0f);
									hitE_set[bpanel_count[i,j]].transform.localPosition = new Vector3(pX_b+cX,pY_b+cY,0.0f);
									flag = false;
								}
								
								//urify_set
								if(unique_time[i,j] - unique_effect[i,j] == 20){

									//塗り潰しの判定
									if(painting_panel[targetX,targetY] == 2 && painting_panel[i,j] != 2){
										// Painting at arrival follows the same rule as colours 4
										// and 5: a centre with paint 2 paints any cell that does
										// not already hold 2.
										painting_panel[i,j] = 1;
										painting_flag = true;
									}
									if(menu.player_se){
										short78.PlayOneShot(short78.clip);
									}
									hitE_set[bpanel_count[i,j]].gameObject.SetActive(false);

									uniE_set[bpanel_count[i,j]].transform.localPosition = new Vector3(setPanelPos[i],setPanelPos[j],0.0f);
									uniE_set[bpanel_count[i,j]].gameObject.SetActive(true);
									uniE_set[bpanel_count[i,j]].Play();
									
									//ユニークの色変え
									GameObject objAvailable = (GameObject)_instance[panelToDrawable[i,j]].transform.Find("Image").gameObject;
									objAvailable.GetComponent<SpriteRenderer>().sprite = b_image4;
								}
							}
							unique_time[i,j] ++;
						}
					}
				}
				
				// The end of phase 2 zeroes every unique_time, so phase 3 can reuse the same
				// counters as a detonation clock.
				if(flag){
					rainbow_loop01.loop = false;
					copulation_phase = 3;
					if(copulation_Target_color > 0){
						lightHE_set[copulation_Target_color].gameObject.SetActive(false);
						del_unique_set[copulation_Target_color] = 0;
					}
					
					for(int i = MAIN_MOVE_MIN_X; i < MAX_X; i++){
						for(int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++){
							unique_time[i,j] = 0;
						}
					}
				}
			}
			
			if(copulation_phase == 3){
				
				bool flag = true;
				
				//爆弾演出を作成しながら、削除
				if(copulation_moveTime > 60){

					// Once copulation_moveTime passes 60, unique_time counts up again from 0. Each
					// marked cell detonates on the call where it equals its unique_effect, so
					// cells go off 5 calls apart in the order they were marked.
					for(int i = MAIN_MOVE_MIN_X; i < MAX_X; i++){
						for(int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++){
							
							if(unique_effect[i,j] > 0){
								
								if(unique_time[i,j] < unique_effect[i,j]){
									flag = false;
								}
								
								//爆弾が起爆するターン
								if(unique_time[i,j] == unique_effect[i,j]){
									
									// An obstacle is damaged, and the cell is deleted for 60
									// points only if obstacle_damege_panel returns true. Cells
									// without obstacles always go.
									bool flag02 = true;
									//障害物のある場合
									if(obstacle_panel[i,j] > 0){
										flag02 = obstacle_damege_panel(i,j,2,obstacle_damage);
										
									}
									if(flag02){
										score_count += 60;
										new_panel_del(i,j);
									}
								}
								
								unique_time[i,j]++;
								// unique_operation(0) is called once per marked cell on every call
								// of this phase, not once per call.
								unique_operation(0);
							}
						}
					}
					// The phase ends on the call where the last cell detonates, because a cell
					// whose time equals its start does not clear flag.
					if(flag){
						copulation_phase = 4;
					}
				}
			}
			
			if(copulation_phase == 4){
				
				for(int i = MAIN_MOVE_MIN_X; i < MAX_X; i++){
					for(int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++){
						if(unique_effect[i,j] > 0){
							unique_effect[i,j] = 0;
							unique_time[i,j] = 0;
						}
					}
				}
				
				copulation_moveCount	= 0;
				copulation_phase	 	= 0;
				copulation_moveFlag 	= false;
			}
		}


		//
		//                 #################################
		//                     copulation == 9（色彩濃塗り）
		//                 #################################
		//
		if(copulation == 9){
			
			targetX			= panelToXY[1,0];
			targetY			= panelToXY[1,1];
			
			// Marking and trails work as for colours 4 and 5, but with unique_panel 1. When a
			// trail arrives, the cell's unique_panel is redrawn as 2 or 3, and phase 3 deletes
			// every marked cell in one call.
			if(copulation_phase == 1){
				copulation_phase = 2;

				del_unique_set[copulation_Target_color] = 12;
				if(copulation_Target_color > 0){
					lightHE_set[copulation_Target_color].transform.localPosition = _del_panel[copulation_Target_color].transform.localPosition;
					lightHE_set[copulation_Target_color].gameObject.SetActive(true);
					lightHE_set[copulation_Target_color].Play();
				}

				int[] color_num = new int[COLOR_SET];
				for(int i = MAIN_MOVE_MIN_X; i < MAX_X; i++){
					for(int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++){

						//色が存在し、蓋されていなかったら
						if(panelToColor[i,j] > 0 && panelToColor[i,j] < 10){
							color_num[panelToColor[i,j]] ++;
						}
					}
				}

				int color_num_max = 0;
				int paint_color = 0;
				for(int i = 1; i < COLOR_SET; i++){
					if(color_num[i] > color_num_max){
						color_num_max = color_num[i];
						paint_color = i;
					}
				}


				// Matching cells are staggered by 5 calls each, exactly as in the other colour
				// routines.
				int unique_color_d = 1;
				for(int i = MAIN_MOVE_MIN_X; i < MAX_X; i++){
					for(int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++){
						
						//色が存在し、蓋されていなかったら
						if(panelToColor[i,j] == paint_color && panelToDrawable[i,j] > 0){
							unique_effect[i,j] = unique_color_d*5;
							unique_color_d ++;
							unique_panel[panelToDrawable[i,j]] = 1;
							
							
							
							//TargetOn
							bool flag_t = false;
							int t_number = 0;
							for(int t = 0; t < gameclear; t++){
								if(gameclear_target[t] == 1 && panelToColor[i,j] == gametarget[t]){
									flag_t = true;
									t_number = t;
								}
							}
							
							if(flag_t){
								gameclear_count_e[t_number] ++;
								gameclear_count_s[t_number] ++;
								
								if(gameclear_count_e[t_number] >= gametarget_count[t_number]){
									target_text[t_number].text = "OK";
									target_text[t_number].color = new Color(18.0f/255.0f, 240.0f/255.0f, 0.0f/255.0f, 255.0f/255.0f);
								}else{
									target_text[t_number].text = ""+(gametarget_count[t_number]-gameclear_count_e[t_number]);
								}
							}

							panelToColor[i,j] = 0;
						}
					}
				}
			}
			
			if(copulation_phase == 2){
				//エフェクト
				
				//入れ子構文
				bool flag = true;
				for(int i = MAIN_MOVE_MIN_X; i < MAX_X; i++){
					for(int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++){
						
						if(unique_effect[i,j] > 0){
							
							if(unique_time[i,j] < unique_effect[i,j]){
								flag = false;
							}
							
							if(unique_time[i,j] == unique_effect[i,j]){
								//ユニークタオルの挙動
								
								hitE_set[bpanel_count[i,j]].transform.localPosition = new Vector3(setPanelPos[targetX],setPanelPos[targetY],0.0f);
								hitE_set[bpanel_count[i,j]].GetComponent<TrailRenderer>().endWidth = 1.0f;
								hitE_set[bpanel_count[i,j]].GetComponent<TrailRenderer>().startWidth = 1.0f;
								hitE_set[bpanel_count[i,j]].gameObject.SetActive(true);
								flag = false;
							}else if(unique_time[i,j] > unique_effect[i,j]){
								
								if(unique_time[i,j] == unique_effect[i,j]+1){
									hitE_set[bpanel_count[i,j]].GetComponent<TrailRenderer>().time = 0.75f;
								}
								
								//hitE_set
								//20フレーム動かす
								if(unique_time[i,j] - unique_effect[i,j] < 20){
									
									//開始位置
									float pX_a = setPanelPos[i]; float pY_a = setPanelPos[j];
									//終了位置
									float pX_b = setPanelPos[targetX]; float pY_b = setPanelPos[targetY];
									
									float cX = (pX_a - pX_b) * ((unique_time[i,j] - unique_effect[i,j])/20.0f);
									float cY = (pY_a - pY_b) * ((unique_time[i,j] - unique_effect[i,j])/20.0f);
									hitE_set[bpanel_count[i,j]].transform.localPosition = new Vector3(pX_b+cX,pY_b+cY,0.0f);
									flag = false;
								}
								
								//urify_set
								if(unique_time[i,j] - unique_effect[i,j] == 20){

									//ユニークタオルの終了時に変わる挙動
									//twoFlag判定
									int twoF = UnityEngine.Random.Range(2,4);

									// Random.Range(2,4) on ints returns 2 or 3 with equal chance.
									// The sprite chosen below follows that value: b_image1 for 2
									// and b_image2 for 3.
									unique_panel[panelToDrawable[i,j]] = twoF;

									//塗り潰しの判定
									if(painting_panel[targetX,targetY] == 2 && painting_panel[i,j] != 2){
										painting_panel[i,j] = 1;
										painting_flag = true;
									}
									
									hitE_set[bpanel_count[i,j]].gameObject.SetActive(false);
									
									uniE_set[bpanel_count[i,j]].transform.localPosition = new Vector3(setPanelPos[i],setPanelPos[j],0.0f);
									uniE_set[bpanel_count[i,j]].gameObject.SetActive(true);
									uniE_set[bpanel_count[i,j]].Play();

									if(menu.player_se){
										short78.PlayOneShot(short78.clip);
									}

									//ユニークの色変え
									if(unique_panel[panelToDrawable[i,j]] == 2){
										GameObject objAvailable = (GameObject)_instance[panelToDrawable[i,j]].transform.Find("Image").gameObject;
										objAvailable.GetComponent<SpriteRenderer>().sprite = b_image1;
									}
									if(unique_panel[panelToDrawable[i,j]] == 3){
										GameObject objAvailable = (GameObject)_instance[panelToDrawable[i,j]].transform.Find("Image").gameObject;
										objAvailable.GetComponent<SpriteRenderer>().sprite = b_image2;
									}
								}
							}
							unique_time[i,j] ++;
						}
					}
				}
				
				// The light effect is switched off and del_unique_set is reset only when
				// copulation_Target_color is positive.
				if(flag){
					copulation_phase = 3;
					
					for(int i = MAIN_MOVE_MIN_X; i < MAX_X; i++){
						for(int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++){
							unique_time[i,j] = 0;
						}
					}
					if(copulation_Target_color > 0){
						del_unique_set[copulation_Target_color] = 0;
						lightHE_set[copulation_Target_color].gameObject.SetActive(false);
					}
				}
			}
			
			if(copulation_phase == 3){

				bool flag = true;
				
				//爆弾演出を作成しながら、削除
				if(copulation_moveTime > 60){

					// The sound plays and every marked cell is deleted on the first call past 60.
					// As with colours 4 and 5, there are no score or obstacle checks.
					if(menu.player_se){
						vhbomb_rainbow01.PlayOneShot(vhbomb_rainbow01.clip);
					}

					for(int i = MAIN_MOVE_MIN_X; i < MAX_X; i++){
						for(int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++){
							
							if(unique_effect[i,j] > 0){
								
								new_panel_del(i,j);
							}
						}
					}
					
					if(flag){
						copulation_phase = 4;
					}
				}
			}
			
			if(copulation_phase == 4){
				
				for(int i = MAIN_MOVE_MIN_X; i < MAX_X; i++){
					for(int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++){
						if(unique_effect[i,j] > 0){
							unique_effect[i,j] = 0;
							unique_time[i,j] = 0;
							
							// Phase 4 here also collapses each marked cell's trail to zero width
							// and time.
							hitE_set[bpanel_count[i,j]].GetComponent<TrailRenderer>().endWidth = 0.0f;
							hitE_set[bpanel_count[i,j]].GetComponent<TrailRenderer>().startWidth = 0.0f;
							hitE_set[bpanel_count[i,j]].GetComponent<TrailRenderer>().time = 0.0f;
						}
					}
				}
				
				copulation_moveCount 	= 0;
				copulation_phase	 	= 0;
				copulation_moveFlag 	= false;
			}
		}


		//
		//                 #################################
		//                     copulation == 10(虹色標準)
		//                 #################################
		//
		if (copulation == 10) {

			// Runs a fixed timeline measured in copulation_moveTime: the effect at 0, shaking from
			// 80 to 149, a bang every 15 calls from 100, the board-wide deletion at 110, and the
			// end once the time passes copulation_moveEndTime.
			targetX = panelToXY [1, 0];
			targetY = panelToXY [1, 1];

			// The phase ≥ 1 test keeps this timeline running through phases 1, 2 and 3, and phase
			// 4 stops it.
			if (copulation_phase >= 1) {

				//近くにあるものを削除する
				if (copulation_moveTime == 0) {
					if (menu.player_se) {
						rr_01.PlayOneShot (rr_01.clip);
					}
					color_bom_oll_flag = true;
					light_effect.transform.localPosition = new Vector3 (setPanelPos [targetX], setPanelPos [targetY], 0.0f);
					light_effect.gameObject.SetActive (true);
					light_effect.Play ();
					// copulation_moveEndTime starts at 150 and is adjusted in phase 2 by the
					// widest horizontal reach.
					copulation_moveEndTime = 150;

				}

				if (copulation_moveTime >= 80 && copulation_moveTime < 150) {
					shake_flag = true;
				}

				// Setting phase 2 here lets the deletion block further down run later in this same
				// call.
				if (copulation_moveTime == 110) {
					copulation_phase = 2;
				}

				// Bangs play at 100, 115, 130 and so on for as long as the attack lasts.
				if (copulation_moveTime >= 100 && (copulation_moveTime - 100) % 15 == 0) {
					if (menu.player_se) {
						rr_bomb01.PlayOneShot (rr_bomb01.clip);
					}
				}

				if (copulation_moveTime > copulation_moveEndTime) {
					copulation_moveCount = 0;
					copulation_phase = 4;
				}
			}



			if (copulation_phase == 2) {

				int maxTime = 0;
				int badMaxTime = 0;

				//塗り潰しタッチの判定
				if (painting_panel[panelToXY[1, 0], panelToXY[1, 1]] == 2 || painting_panel[panelToXY[0, 0], panelToXY[0, 1]] == 2) {
					painting_flag = true;
					if (painting_panel [panelToXY [1, 0], panelToXY [1, 1]] == 0) {
						painting_panel [panelToXY [1, 0], panelToXY [1, 1]] = 1;
					}
					if (painting_panel [panelToXY [0, 0], panelToXY [0, 1]] == 0) {
						painting_panel [panelToXY [0, 0], panelToXY [0, 1]] = 1;
					}
				}

				for (int i = MAIN_MOVE_MIN_X; i < MAX_X; i++) {
					for (int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++) {

						// minTime is the Chebyshev distance max(|dx|, |dy|) to the centre, and
						// each ring adds 15 calls of lag. Example: for centre (3,4) and cell
						// (6,2), dx is 3 and dy is 2, giving minTime 3 and a lag of 45.
						int panelDistanceX = (targetX - i);
						int panelDistanceY = (targetY - j);
						int minTime = 0;

						if (panelDistanceX < 0) {
							panelDistanceX *= (-1);
						}
						if (panelDistanceY < 0) {
							panelDistanceY *= (-1);
						}

						if (panelDistanceX > panelDistanceY) {
							minTime = panelDistanceX;
						} else if (panelDistanceX < panelDistanceY) {
							minTime = panelDistanceY;
						} else {
							//イコール
							minTime = panelDistanceX;
						}

						//色が存在し、ユニークが存在しておらず、移動できない障害物以外ならば
						if (panelToColor [i, j] < 10 && panelToDrawable [i, j] > 0 && obstacle_type [i, j] != 2) {

							// Candidates need a colour below 10, a positive id and an
							// obstacle_type other than 2. unique_panel is not checked here, unlike
							// in the missile picks.
							bool flag = true;

							//障害物が存在するならば判定
							if (obstacle_panel [i, j] > 0) {

								// badMaxTime tracks 15 × the largest horizontal distance among
								// obstacle cells or deleted cells. Vertical distance does not
								// count toward it.
								if (badMaxTime < panelDistanceX * 15) {
									badMaxTime = panelDistanceX * 15;
								}

								// set_timelag is filled only around the obstacle_damege_panel
								// call, passing the cell's base lag plus the ring delay, and is
								// cleared straight after so other calls see 0.
								set_timelag = del_time_setlag [del_time_number [i, j]] + (minTime * 15);
								flag = obstacle_damege_panel (i, j, 2, obstacle_damage);
								set_timelag = 0;

							}

							//ユニークの判定
							if (unique_add_panel [panelToDrawable [i, j]] > 0) {
								flag = false;
							}

							//移動できない障害物が存在したならば、削除を行わない
							if (obstacle_type [i, j] != 2) {
								if (flag) {
									//ユニークの判定
									unique_add_panel [panelToDrawable [i, j]] = 0;
									score_count += 60;

									new_panel_del (i, j);
									if (badMaxTime < panelDistanceX * 15) {
										badMaxTime = panelDistanceX * 15;
									}
									del_time_setlag [del_time_number [i, j]] += del_time_setlag [del_time_number [i, j]] + (minTime * 15);
									panelToColor [i, j] = 0;

								}
							}
						}

						// Paint spreads to every cell not of obstacle_type 2 while painting_flag
						// is on. Its painting_lag is delayed by the same 15 calls per ring.
						if (obstacle_type [i, j] != 2) {
							if (painting_flag) {
								if (painting_panel [i, j] == 0) {
									painting_panel [i, j] = 1;
									painting_lag [i, j] += minTime * 15;
									painting_flag = true;
								}
							}
						}
					}
				}
				// The end time moves by badMaxTime − 40. Example: a farthest column 6 away gives
				// badMaxTime 90 and an end at 150 + 50 = 200. With badMaxTime 0 the end drops to
				// 110, and the attack finishes on the next call.
				copulation_moveEndTime += (badMaxTime - 40);
				// Phase 3 has no block of its own; the timeline above keeps ticking until the end
				// time is passed.
				copulation_phase = 3;
			}

			if (copulation_phase == 4) {
				copulation_moveCount = 0;
				copulation_phase = 0;
				copulation_moveFlag = false;
				// color_bom_oll_flag, raised at time 0, is lowered when the attack ends.
				color_bom_oll_flag = false;
			}

		}


		//
		//                 #################################
		//                   copulation == 11(テンタクル標準)
		//                 #################################
		//
		if (copulation == 11) {

			// Acts only once copulation_phase is 2 and leaves any other phase untouched. In a
			// single call it clears the 5×5 square around the centre and finishes.
			targetX = panelToXY [1, 0];
			targetY = panelToXY [1, 1];

			if (copulation_phase == 2) {

				//塗り潰しタッチの判定
				if (painting_panel[panelToXY[1, 0], panelToXY[1, 1]] == 2 || painting_panel[panelToXY[0, 0], panelToXY[0, 1]] == 2) {
					painting_flag = true;
					if (painting_panel [panelToXY [1, 0], panelToXY [1, 1]] == 0) {
						painting_panel [panelToXY [1, 0], panelToXY [1, 1]] = 1;
					}
					if (painting_panel [panelToXY [0, 0], panelToXY [0, 1]] == 0) {
						painting_panel [panelToXY [0, 0], panelToXY [0, 1]] = 1;
					}
				}

				// Offsets run from −2 to 2 on both axes, bounded to the board. Example: a centre
				// at (1,1) covers x 0..3 and y 0..3, 16 cells in all.
				for (int i = -2; i < 3; i++) {
					for (int j = -2; j < 3; j++) {
						//盤面内ならば
						if (i + targetX >= 0 && i + targetX < MAX_X && j + targetY >= 0 && j + targetY < MAX_Y) {

							//塗り潰しの判定
							if (obstacle_type [targetX + i, targetY + j] != 2 && painting_flag) {
								// Painting covers every on-board cell of the square except
								// obstacle_type 2, whether or not that cell is deleted.
								if (painting_panel [targetX + i, targetY + j] == 0) {
									painting_panel [targetX + i, targetY + j] = 1;
									painting_flag = true;
								}
							}

							//色が存在し、且つユニークが存在せず、障害物が存在しないならば
							if (panelToColor [targetX + i, targetY + j] < 10 && unique_panel [panelToDrawable [targetX + i, targetY + j]] != 6 && panelToDrawable [targetX + i, targetY + j] > 0 && obstacle_type [targetX + i, targetY + j] != 2) {

								//削除可能ならば１マス削除して、消した数をカウントに加算
								bool flag = true;

								//障害物が存在するならば判定
								if (obstacle_panel [targetX + i, targetY + j] > 0) {
									// The obstacle result and the unique_add_panel guard decide
									// deletion. Each deleted cell scores 60, and unique_disposal
									// runs afterwards when its unique_panel entry is non-zero.
									flag = obstacle_damege_panel (targetX + i, targetY + j, 2, obstacle_damage);
								}

								//ユニークの判定
								if (unique_add_panel [panelToDrawable [targetX + i, targetY + j]] > 0) {
									flag = false;
								}

								if (flag) {
									//ユニークの判定
									unique_add_panel [panelToDrawable [targetX + i, targetY + j]] = 0;
									score_count += 60;

									new_panel_del (targetX + i, targetY + j);
									panelToColor [targetX + i, targetY + j] = 0;

									if (unique_panel [panelToDrawable [targetX + i, targetY + j]] > 0) {
										unique_disposal (targetX + i, targetY + j, 0);
									}
								}

							}
						}
					}
				}
				// Phase 4 in the same call ends the attack at once.
				copulation_phase = 4;
			}

			if (copulation_phase == 4) {
				copulation_moveCount = 0;
				copulation_phase = 0;
				copulation_moveFlag = false;
			}
		}


		//
		//                 #################################
		//                   copulation == 12（総合爆弾）
		//                 #################################
		//
		if(copulation == 12){
			// Phase 1 fires three missiles in one call. Each round rebuilds the candidate lists
			// from the board as the earlier rounds left it, picks a cell with the missile priority
			// and hits it at once, with delays taken from the centre cell.
			if(copulation_phase == 1){
				
				// copulation_moveTime restarts at 0, so the phase-2 wait of 30 counts from this
				// call.
				copulation_moveTime = 0;
				
				targetX = panelToXY[1,0];
				targetY = panelToXY[1,1];
				
				int tri_yes = 0;
				int tri_type = 0;
				
				int[,] damegeX = new int[10,10];
				
				for (int tri = 0; tri < 3; tri++) {
					
					int iii = 0;
					//移動できるパネル
					int[] dragon_color 	= new int[MAIN_PANEL];
					int[] dragon_color_X= new int[MAIN_PANEL];
					int[] dragon_color_Y= new int[MAIN_PANEL];
					//ドリル成分
					int[] dragon_drill 	= new int[MAIN_PANEL];
					int ran_d = 0;
					//回転寿司用ドリル成分
					int[] dragon_drill_d= new int[MAIN_PANEL];
					int sniper = 0;
					//塗り潰し白
					int white = 0;
					int[] dragon_white	= new int[MAIN_PANEL];
					//ターゲット成分
					int cap = 0;
					int[] dragon_cap 	= new int[MAIN_PANEL];
					//蓋成分
					int treasure = 0;
					int[] dragon_tako 	= new int[MAIN_PANEL];
					int[] dragon_paint 	= new int[MAIN_PANEL];
					//指定成分
					int sila = 0;
					int[] dragon_sila 	= new int[MAIN_PANEL];
					
					//現在のゲームクリアターゲットのカウント
					int gameclear_taken = 0;
					int[] target_numb = new int[3];
					int target_count = 0;
					
					//ターゲットカウントを加算する
					int t_fish = -1;
					// Goal collection and the t_fish override are the same as for the single
					// missile, repeated for every round.
					for(int j = 0; j < 3; j++){
						
						//対象ターゲットが１色確定の時
						if(gameclear_target[j] == 1){
							if(gameclear_count_s[j] < gametarget_count[j]){
								target_numb[target_count] = j;
								target_count++;
								
								//回転寿司成分を持っていたら、ターゲット成分を固定する
								if(gametarget[j] == 12){
									t_fish = j;
								}
							}
						}
						
						if(gameclear_target[j] == 2){
							if(gameclear_count_s[j] < gametarget_count[j]){
								target_numb[target_count] = j;
								target_count++;
							}
						}
						if(gameclear_target[j] == 3){
							if(gameclear_count_e[j] < gametarget_count[j]){
								target_numb[target_count] = j;
								target_count++;
							}
						}
						if(gameclear_target[j] == 4){
							if(gameclear_count_e[j] < gametarget_count[j]){
								target_numb[target_count] = j;
								target_count++;
							}
						}
					}
					
					//ターゲットの中で、どれを消すか
					int target_numb_d = UnityEngine.Random.Range(0,target_count);
					int target_result = target_numb[target_numb_d];
					
					//回転寿司が存在した場合、回転寿司の成分で固定する
					if(t_fish >= 0){
						target_result = t_fish;
					}
					
					//移動できるパネルの検索
					for(int x = MAIN_MOVE_MIN_X; x < MAX_X; x++){
						for(int y = MAIN_MOVE_MIN_Y; y < MAX_Y; y++){
							
							//蓋されたパネル
							if(panelToColor[x,y] > 10 && gameclear_target[target_result] == 3){
								dragon_tako[treasure] = x;
								dragon_paint[treasure] = y;
								treasure++;
							}
							
							//色が存在し、ユニークが存在せず、移動できない障害物以外ならば
							if(panelToColor[x,y] < 10 && panelToDrawable[x,y] > 0 && unique_panel[panelToDrawable[x,y]] != 6 && obstacle_type[x,y] != 2){
								
								//移動できる場所を配列に
								dragon_color[iii]       = panelToDrawable[x,y];
								dragon_color_X[iii]     = x;
								dragon_color_Y[iii]     = y;
								
								//ターゲットに対して、指定色があればそのマスをドリル成分の持つ配列に追加
								if(gameclear_target[target_result] == 1){
									if(gametarget[target_result] == 12){
										if(obstacle_panel[x,y] == 8 || obstacle_panel[x,y] == 9){
											dragon_cap[cap] = iii;
											cap++;
										}
									}else if(panelToColor[x,y] == gametarget[target_result]){
										dragon_cap[cap] = iii;
										cap++;
									}
								}
								
								//塗り潰されていないマス
								if(painting_panel[targetX,targetY] > 0 && obstacle_type[x,y] != 2 && painting_panel[x,y] == 0){
									dragon_white[white] = iii;
									white++;
								}
								
								//障害物があるならば（選択画面に必ず必要な障害物のみの判定）
								if(obstacle_panel[x,y] > 0 || t_fish >= 0){
									
									// This section also runs for obstacle-free cells when t_fish
									// is set. Because t_fish forces punch on, only obstacle 9, or
									// obstacle 4 holding 8, is accepted, so a cell without an
									// obstacle is not.
									bool punch = false;
									bool buzz = false;
									
									//パンチー成分
									if(obstacle_panel[x,y] == 7){
										buzz = false;
										
										dragon_sila[sila] = iii;
										sila++;
										
									}else{
										
										//ターゲットに対して、指定障害物があれば配列に追加
										
										if(gametarget[target_result] ==  1){
											
											//ドリル成分
											if(obstacle_panel[x,y] == 3){
												buzz = true;
											}
											
											//引換成分
											if(obstacle_panel[x,y] == 4 && obstacle_in_panel[x,y] == 11){
												buzz = true;
											}
											punch = true;
										}
										
										//ロケッティ成分
										if(gametarget[target_result] == 2){
											
											if(obstacle_panel[x,y] == 4){
												buzz = true;
											}
											punch = true;
										}
										
										//パンチー成分
										if(gametarget[target_result] == 3){
											
											if(obstacle_panel[x,y] == 7){
												buzz = true;
											}
											punch = true;
										}
										
										//回転寿司成分
										if(gametarget[target_result] == 4 || t_fish >= 0){
											
											if(obstacle_panel[x,y] == 9){
												buzz = true;
											}
											
											//引換成分
											if(obstacle_panel[x,y] == 4 && obstacle_in_panel[x,y] == 8){
												buzz = true;
											}
											punch = true;
										}
										
										//染色素
										if(gametarget[target_result] == 10){
											
											if(obstacle_panel[x,y] == 10){
												buzz = true;
											}
											punch = true;
										}
									}
									
									if(!punch){
										buzz = true;
									}
									
									if(buzz){
										
										//回転寿司が存在するならば、回転寿司の終わりを追加
										if(gameclear_target[target_result] == 4 || t_fish >= 0){
											
											dragon_drill[ran_d] = iii;
											ran_d ++;
											
											if(MAIN_MOVE_MAX_Y == y){
												dragon_drill_d[sniper] = iii;
												sniper++;
											}
										}
									}
								}
								iii ++;
							}
						}
					}
					
					//移動できるパネルが存在しないならば、iiiを0で固定
					int ran = UnityEngine.Random.Range(0,iii);
					
					//遅かった時にもう一度計算を行い、それでも遅いようならば、0で固定
					int test_count = 0;
					for(;ran == 0;){
						ran = UnityEngine.Random.Range(0,iii);
						test_count++;
						if(test_count > 10){
							break;
						}
					}
					
					//どの移動成分が適応されるか
					if(ran > 0){
						
						// Unlike the single missile, the hit below happens only when ran > 0, so a
						// round whose draw stays 0 fires nothing.
						bool autoflag = false;
						
						//指定ドリル
						if(sila > 0){
							int ran_dr = UnityEngine.Random.Range(0,sila);
							ran = dragon_sila[ran_dr];
							autoflag = true;
						}else if(!autoflag){
							if(ran_d > 0){
								if(sniper > 0){
									int ran_sn = UnityEngine.Random.Range(0,sniper);
									ran = dragon_drill_d[ran_sn];
									autoflag = true;
								}else{
									int ran_dr = UnityEngine.Random.Range(0,ran_d);
									ran = dragon_drill[ran_dr];
									autoflag = true;
								}
							}
						}
						
						//蓋
						if(!autoflag){
							
							if(treasure > 0){
								int ran_di = UnityEngine.Random.Range(0,treasure);
								int treX = dragon_tako[ran_di];
								int treY = dragon_paint[ran_di];
								
								int ran_dirX = 0;
								int ran_dirY = 0;
								
								//判定を満たすまでループ
								//宝箱
								if(move_panel[dragon_tako[ran_di],dragon_paint[ran_di]] == 1 && treX-1 >= 0 && unique_panel[panelToDrawable[treX-1,treY]] != 6 && obstacle_type[treX-1,treY] != 2){
									autoflag = true;
									ran_dirX = treX-1;
									ran_dirY = treY;
								}
								if(move_panel[dragon_tako[ran_di],dragon_paint[ran_di]] == 2 && treX+1 <= MAIN_MOVE_MAX_X && unique_panel[panelToDrawable[treX+1,treY]] != 6 && obstacle_type[treX+1,treY] != 2){
									autoflag = true;
									ran_dirX = treX+1;
									ran_dirY = treY;
								}
								if(move_panel[dragon_tako[ran_di],dragon_paint[ran_di]] == 3 && treY+1 <= MAIN_MOVE_MAX_Y && unique_panel[panelToDrawable[treX,treY+1]] != 6 && obstacle_type[treX,treY+1] != 2){
									autoflag = true;
									ran_dirX = treX;
									ran_dirY = treY+1;
								}
								if(move_panel[dragon_tako[ran_di],dragon_paint[ran_di]] == 4){
									bool flag_ok = true;
									while(flag_ok){
										if(treY - 1 >= 0){
											if(panelToDrawable[treX,treY-1] > 0 && unique_panel[panelToDrawable[treX,treY-1]] != 6 && obstacle_type[treX,treY-1] != 2 && panelToColor[treX,treY-1] < 10){
												autoflag = true;
												ran_dirX = treX;
												ran_dirY = treY-1;
												flag_ok = false;
											}else{
												treY--;
											}
										}else{
											flag_ok = false;
										}
									}
								}
								
								//判定条件を満たした場合
								if(autoflag){
									ran = 0;
									dragon_color_X[0] = ran_dirX;
									dragon_color_Y[0] = ran_dirY;
								}
							}
						}
						
						//ターゲット用の色成分
						if(!autoflag){
							if(cap > 0){
								int ran_dr = UnityEngine.Random.Range(0,cap);
								ran = dragon_cap[ran_dr];
								autoflag = true;
							}
						}
						
						//塗り潰し
						if(!autoflag){
							if(white > 0){
								int ran_dr = UnityEngine.Random.Range(0,white);
								ran = dragon_white[ran_dr];
								autoflag = true;
							}
						}
						
						int tmX = dragon_color_X[ran];
						int tmY = dragon_color_Y[ran];

						// The struck cell's unique_add_panel entry is cleared first, so that guard
						// cannot block this hit.
						unique_add_panel [panelToDrawable [tmX, tmY]] = 0;
						
						// With a painted centre, an unpainted strike cell gets paint mark 4.
						if(painting_panel[targetX,targetY] > 0 && painting_panel[tmX,tmY] == 0){
							painting_panel[tmX,tmY] = 4;
						}
						
						
						// shot_data 1 with its source at the centre launches the visual shot.
						// tri_cp_targetX/Y keep this round's cell under the round index 0 to 2.
						shot_data[tmX, tmY] = 1;
						shot_setX[tmX, tmY] = targetX;
						shot_setY[tmX, tmY] = targetY;

						tri_cp_targetX[tri] = tmX;
						tri_cp_targetY[tri] = tmY;
						
						shot_flag = true;
						
						bool fll = true;
						// Cells with an obstacle (and obstacle_type not 2) are not deleted.
						// Obstacles of value 3 or more are damaged using the centre's lag, and
						// smaller obstacle values are left as they are.
						if(obstacle_panel [tmX, tmY] > 0 && obstacle_type [tmX, tmY] != 2){
							
							fll = false;
							
							if(obstacle_panel [tmX, tmY] >= 3){
								// del_time_count grows by the centre's del_time_setlag, shot_lag
								// records the centre's del_time_number and del_time_lag is set to
								// 2.
								del_time_count[tmX, tmY] += del_time_setlag [del_time_number [targetX, targetY]];
								shot_lag [tmX, tmY] = del_time_number [targetX, targetY];
								del_time_lag [tmX, tmY] = 2;
								obstacle_damege_torn[tmX, tmY] = 1;
								obstacle_damege_panel (tmX, tmY, 2, obstacle_damage);
							}
						}
						
						// Obstacle-free cells score 60 and are deleted with the same lag fields.
						// unique_disposal follows when the unique_panel entry for unique_data at
						// the cell is non-zero.
						if(fll){
							score_count += 60;
							del_time_lag [tmX, tmY] = 2;
							del_time_count[tmX, tmY] += del_time_setlag [del_time_number [targetX, targetY]];
							shot_lag [tmX, tmY] = del_time_number [targetX, targetY];
							new_panel_del (tmX, tmY);
							panelToColor [tmX, tmY] = 0;
							
							if (unique_panel [unique_data [tmX, tmY]] > 0) {
								unique_disposal (tmX, tmY, 0);
							}
						}
					}
				}
				copulation_phase = 2;
			}
			
			// The attack ends after more than 30 calls, and the finish runs in the same call.
			if(copulation_phase == 2 && copulation_moveTime > 30){
				int tri_count = 0;
				int tri_maxTime = 0;
				
				copulation_phase = 4;
			}
			
			
			//終了判定
			if(copulation_phase == 4){
				
				copulation_moveCount 	= 0;
				copulation_phase	 	= 0;
				copulation_moveFlag 	= false;
			}
		}

		// This is the only timer increment, shared by every branch and made after the branch work.
		// A branch therefore sees 0 on a call only if something set the timer to 0 before that
		// call.
		copulation_moveTime++;

	}
}
