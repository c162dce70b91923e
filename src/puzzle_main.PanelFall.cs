/*
 * Runs the board's after-clear sequence: collected unique panels trigger effects, counters and a
 * pop animation, and then the fall and refill are planned and played frame by frame.
 * panel_movement plans the whole fall at once through panel_movement_way. It writes end cells into
 * the board arrays and appends step codes, lengths and target cells to each panel's
 * movese_section, movese_amount and movese_moveline. While falling_flag is set, MovementSet reads
 * those strings every frame, moves each panel's transform by MAX_SPEED, advances
 * moveset_acction_box as steps finish and snaps the panel to the grid at its last step. Landing
 * sets bound_flag for bound(), warp steps start particles through warp_unit_setup that warp_motion
 * times out, and once nothing moves MovementSet resets the per-panel and per-cell arrays.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class puzzle_main : MonoBehaviour {
	//ユニークパネル消えた時の演出
	void uni_animation(){
		// key_f stays true only when no slot below uniE_count still holds a panel; then uniE_count
		// and uniE_anime_flag are cleared, so the next collection fills slots from 0 again.
		bool key_f = true;
		// Scanning only up to uniE_count is enough: chain_unique_panel_setup takes the lowest free
		// slot and raises the count on every add, and the count is only cleared when all slots are
		// empty, so an occupied slot is always below it.
		for(int i=0;i<uniE_count;i++){
			if(uniE_anime[i] >0){
				key_f = false;

				// Frame 0 moves the panel under del_Panel_setting and hides it at zero scale;
				// nothing changes its scale again until frame 10.
				if(uniE_anime_time[i] == 0){
					_instance[uniE_anime[i]].transform.SetParent(del_Panel_setting.transform,false);
					_instance[uniE_anime[i]].transform.localScale = new Vector3(0f,0f,0f);
				}

				// 12 degrees a frame over frames 0 to 29 gives exactly one turn (30 × 12 = 360);
				// frame 38 then sets the rotation back to zero.
				if(uniE_anime_time[i] < 30){
					panel_inImage[uniE_anime[i]].transform.Rotate(new Vector3(0f,0f,1f) ,12f);				
				}

				if(uniE_anime_time[i]<10){
				}else if(uniE_anime_time[i]<20){

					// Worked scale: frame 10 adds 0.11·pW to zero, frame 11 restarts at pW plus
					// 0.11·pW, and frames 12 to 19 bring it to about 1.99·pW. Frames 20 to 29 take
					// about 0.116·pW each, down to about 0.83·pW, and frames 30 to 37 take a
					// quarter of that, ending near 0.60·pW before the reset.
					if(uniE_anime_time[i] == 11){
						_instance[uniE_anime[i]].transform.localScale = new Vector3(pW,pW,1f);
					}

					_instance[uniE_anime[i]].transform.localScale += new Vector3(pW*1.1f/10f,pW*1.1f/10f,0f);
				}else if (uniE_anime_time[i]<30) {
					_instance[uniE_anime[i]].transform.localScale -= new Vector3(pW*1.1f/9.5f,pW*1.1f/9.5f,0f);
				}else if (uniE_anime_time[i]<38) {
					_instance[uniE_anime[i]].transform.localScale -= new Vector3((pW*1.1f/9.5f)*0.25f,(pW*1.1f/9.5f)*0.25f,0f);
				}else{
					// Frame 38 puts the panel back at full scale pW, unrotated, under
					// Panel_setting; zeroing uniE_anime frees the slot.
					panel_inImage[uniE_anime[i]].transform.rotation = Quaternion.Euler(0f,0f,0f);
					_instance[uniE_anime[i]].transform.localScale = new Vector3(pW,pW,1f);
					_instance[uniE_anime[i]].transform.SetParent(Panel_setting.transform,false);
					uniE_anime[i]=0;

				}

				// The time is advanced first and then zeroed for a freed slot, so a slot reused
				// later starts again at frame 0.
				uniE_anime_time[i]++;
				if(uniE_anime[i]==0){
					uniE_anime_time[i]=0;
				}
			}
		}

		if(key_f){
			uniE_count=0;
			uniE_anime_flag = false;
		}
	}
	

	//パネル回収演出
	void chain_unique_panel_setup(int i,int j){
		// Acts only when the panel on this cell has a pending unique_add_panel value. The value
		// moves into unique_panel and the pending entry is zeroed, so a second call for the same
		// panel does nothing.
		if(panelToDrawable [i, j] > 0 && unique_add_panel[panelToDrawable [i, j]]>0){
			unique_panel [panelToDrawable[i, j]] = unique_add_panel [panelToDrawable[i, j]];
			unique_add_panel [panelToDrawable[i, j]] = 0;

			//敵アクション向け
			if(!gameclear_flag){
				if(!enemy_action){
					enemy_action = true;
					enemy_a_num = 22;
				}else{
					//攻撃にこないようにする向け
					if(enemy_a_num == 9){
						enemy_back_a_num = 22;
					}
				}

			}

			unique_add_flag = false;
			bool key_f = true;
			int num = 0;
			// The loop takes the lowest free slot in uniE_anime below MAIN_PANEL; if every slot is
			// busy it stops at MAIN_PANEL, so the panel gets no pop animation and no sound.
			while(key_f){
				if(uniE_anime[num] == 0){
					if(menu.player_se && !special_panel_05.isPlaying){
						special_panel_05.PlayOneShot(special_panel_05.clip);
					}
					
					key_f = false;
					uniE_anime_flag = true;
					uniE_anime[num] = panelToDrawable[i, j];
					uniE_anime_time[num] = 0;
					uniE_count++;
				}
				num++;
				if(num >= MAIN_PANEL){
					break;
				}
			}

			//エレキ玉発射
			if(clear_setnum>1){
				eb_giapower_count++;
				for(int b=1;b<33;b++){
					if(!ErekiBall_giapower[b].gameObject.activeSelf){
						ErekiBall_giapower[b].transform.localPosition = _instance[panelToDrawable [i, j]].transform.localPosition;
						ErekiBall_giapower[b].gameObject.SetActive(true);
						ErekiBall_giapower[b].Play();
						b=33;
					}
				}
			}
			
			// uniE_set holds one effect per unique kind, indexed by the value just copied into
			// unique_panel, so two panels of one kind collected in turn restart the same effect at
			// the later panel's place.
			uniE_set[unique_panel [panelToDrawable[i, j]]].transform.localPosition = _instance[panelToDrawable[i, j]].transform.localPosition;
			uniE_set[unique_panel [panelToDrawable[i, j]]].gameObject.SetActive(true);
			uniE_set[unique_panel [panelToDrawable[i, j]]].Play();

			//アタック演出
			if(chara_attribute == panelToColor[i,j] && panelToColor [i, j]>0){
				powrE_setup[powrE_count] = 2;
				powrE_count++;
			}

			//歩く玉ゲージ用
			for(int b=0;b<gameclear;b++){
				//地中ビーム系
				if(gameclear_target[b] == 1){
					if(obstacle_panel[i,j]==12){
						continue;
					}

					//歩く玉ゲージの属性と一致したら
					if(panelToColor[i,j]>0 && panelToColor[i,j] == gametarget[b]){
						gameclear_count_s[b] ++;
					}

				}
			}
			

			//ゲーム終了条件用
			if(gametarget1 == panelToColor[i,j]){
				_del_panel[panelToDrawable[i,j]].SetActive(true);

				if (_del_panel[panelToDrawable[i,j]] != null) {
					GameObject panel_cloneImg = _instance[panelToDrawable[i,j]].transform.Find("Image").gameObject;
					GameObject del_panel_del_panelImg = _del_panel[panelToDrawable[i,j]].transform.Find("Image").gameObject;
					del_panel_del_panelImg.GetComponent<SpriteRenderer>().sprite = panel_cloneImg.GetComponent<SpriteRenderer>().sprite;
					_del_panel[panelToDrawable[i,j]].transform.localPosition = _instance [panelToDrawable[i,j]].transform.localPosition;
					_del_panel[panelToDrawable[i,j]].transform.localScale = _instance [panelToDrawable[i,j]].transform.localScale;
				}
			}

			// The colour is cleared only after every colour check above has read it; moving this
			// line earlier would stop the attack, gauge and target counts.
			panelToColor[i,j] = 0;


			// Unique kinds 1, 2, 3, 4, 5 and 7 each swap the panel's sprite for their own image;
			// any other kind leaves the sprite as it was.
			if (unique_panel[panelToDrawable[i,j]] == 1){//ユニークパネル回収
				GameObject panel_cloneImg = _instance[panelToDrawable[i,j]].transform.Find("Image").gameObject;
				panel_cloneImg.GetComponent<SpriteRenderer>().sprite = b_image4;
			}
			if (unique_panel[panelToDrawable[i,j]] == 2){
				GameObject panel_cloneImg = _instance[panelToDrawable[i,j]].transform.Find("Image").gameObject;
				panel_cloneImg.GetComponent<SpriteRenderer>().sprite = b_image1;
			}
			if (unique_panel[panelToDrawable[i,j]] == 3){
				GameObject panel_cloneImg = _instance[panelToDrawable[i,j]].transform.Find("Image").gameObject;
				panel_cloneImg.GetComponent<SpriteRenderer>().sprite = b_image2;
			}
			if (unique_panel[panelToDrawable[i,j]] == 4){
				GameObject panel_cloneImg = _instance[panelToDrawable[i,j]].transform.Find("Image").gameObject;
				panel_cloneImg.GetComponent<SpriteRenderer>().sprite = b_image7;
			}
			if (unique_panel[panelToDrawable[i,j]] == 5){
				GameObject panel_cloneImg = _instance[panelToDrawable[i,j]].transform.Find("Image").gameObject;
				panel_cloneImg.GetComponent<SpriteRenderer>().sprite = b_image3;
			}
			if (unique_panel[panelToDrawable[i,j]] == 7){
				GameObject panel_cloneImg = _instance[panelToDrawable[i,j]].transform.Find("Image").gameObject;
				panel_cloneImg.GetComponent<SpriteRenderer>().sprite = b_image6;
			}

		}
	}

	/// <summary>
	/// Scans the movable area and passes each occupied cell on. chain_unique_panel_setup itself
	/// skips cells with no pending unique value, so calling this twice adds nothing.
	/// </summary>
	void unique_panel_setup(){
		for(int i=MAIN_MOVE_MIN_X;i<MAX_X;i++){
			for(int j=MAIN_MOVE_MIN_Y;j<MAX_Y;j++){
				if(panelToDrawable[i,j] > 0){
					chain_unique_panel_setup(i,j);
				}
			}
		}
	}

	/// <summary>
	/// パネル移動パターン
	/// </summary>
	void MovementSet(){
		// While falling_flag is set, this plays the planned steps, re-plans the fall and ends it
		// once nothing moves; otherwise it resets the link state after every bounce has finished.
		if (falling_flag == true){
			// falling_flagがtrueの時はパネル移動中
			GameObject panel_clone;
			GameObject panel_cloneImg;

			bool nextFlag = false;
			bool listFlag = false;

			// Panels are found by the cell they end on, because panel_movement has already written
			// their final cells into panelToDrawable; a cell whose panel has movementdata_f 0 is
			// not moved.
			for (int i = 0; i < max_movepostion; i++) {
				// A route string is cells written as "x,y" and joined by "@"; empty entries are
				// skipped.
				string[] strArray = movepos_root[i].Split(new char[]{"@"[0]});
				for(int jj=0;jj<strArray.Length;jj++){
					if(strArray[jj]!=string.Empty){
						string[] strArray2 = strArray[jj].Split(new char[]{","[0]});
						int xx = int.Parse(strArray2[0]);
						int yy = int.Parse(strArray2[1]);
						int panel_num = panelToDrawable[xx,yy];
						box_xNum = xx;
						box_yNum = yy;
						if(movementdata_f[panel_num]>0 && panel_num>0){

							panel_clone = _instance[panel_num];
							int i2 = panel_num;
							// The three lists are parallel, comma separated and end with a comma,
							// so Split gives an empty last entry. For "4,4," the entries are "4",
							// "4" and "", and an empty ss[index + 1] marks the last step.
							if(movese_section[i2]!=string.Empty && movese_amount[i2]!=string.Empty){
								string[] ss = movese_section[i2].Split(new char[]{","[0]});
								string[] ss2 = movese_amount[i2].Split(new char[]{","[0]});
								string[] ss3 = movese_moveline[i2].Split(new char[]{","[0]});

								//移動が終了したら
								if(moveset_acction_box[i2] >= ss2.Length){
									moveEnd[panel_num] = true;
								}else{
									if(ss[moveset_acction_box[i2]]!=string.Empty){
										// movementdata_f above 1 works as a start delay: it drops
										// by one per frame, and the steps start playing when it
										// reaches 1.
										if(movementdata_f[panel_num]>1){
											movementdata_f[panel_num]--;
										}else{
											// Each frame a step advances by S = MAX_SPEED, and
											// moveset_count_box adds it up until Amount, the step
											// length, is covered.
											float S=MAX_SPEED;
											float Amount=float.Parse(ss2[moveset_acction_box[i2]]);

											// Inside this branch a "50" step moves nothing but
											// still adds S to the count, so it acts as a timed
											// pause.
											if(moveset_count_box[i2]<Amount){
												//ずれ防止向け
												float f1=0f;


												//何もしない向け
												if(ss[moveset_acction_box[i2]] == "50"){

												}else{
												//左移動
												if(ss[moveset_acction_box[i2]] == "1"){
													_instance[panel_num].transform.localPosition -= new Vector3 ((S+f1),0f,0f);
												}
												//左移動（移動先マップチップ）
												if(ss[moveset_acction_box[i2]] == "41"){
													_instance[panel_num].transform.localPosition -= new Vector3 ((S+f1),0f,0f);
												}
												//左移動（移動してる本人のマップチップ）
												if(ss[moveset_acction_box[i2]] == "51"){
													// Steps 51 to 54 move only the inner image back
													// toward its centre. The offset is divided by pW
													// because the image sits inside the panel scaled by
													// pW, and it is clamped at zero so it never
													// overshoots.
													_instance[panel_num].SetActive(true);
													panel_cloneImg = panel_inImage[panel_num];
													if(panel_cloneImg.transform.localPosition.x>0f){
														panel_cloneImg.transform.localPosition -= new Vector3 ((S+f1)/pW,0f,0f);
														if(panel_cloneImg.transform.localPosition.x<=0f){
															panel_cloneImg.transform.localPosition = Vector3.zero;
														}
													}
												}


												//右移動（移動先マップチップ）
												if(ss[moveset_acction_box[i2]] == "42"){
													_instance[panel_num].transform.localPosition += new Vector3 ((S+f1),0f,0f);
												}
												//右移動（移動してる本人のマップチップ）
												if(ss[moveset_acction_box[i2]] == "52"){
													_instance[panel_num].SetActive(true);
													panel_cloneImg = panel_inImage[panel_num];

													if(panel_cloneImg.transform.localPosition.x<0f){
														panel_cloneImg.transform.localPosition += new Vector3 ((S+f1)/pW,0f,0f);
														if(panel_cloneImg.transform.localPosition.x>=0f){
															panel_cloneImg.transform.localPosition = Vector3.zero;
														}
													}
												}

												//上移動（移動先マップチップ）
												if(ss[moveset_acction_box[i2]] == "43"){
													_instance[panel_num].transform.localPosition += new Vector3 (0f,(S+f1),0f);
												}
												//上移動（移動してる本人のマップチップ）
												if(ss[moveset_acction_box[i2]] == "53"){
													_instance[panel_num].SetActive(true);

													panel_cloneImg = panel_inImage[panel_num];
													if(panel_cloneImg.transform.localPosition.y<0f){
														panel_cloneImg.transform.localPosition += new Vector3 (0f,(S+f1)/pW,0f);
														if(panel_cloneImg.transform.localPosition.y>=0f){
															panel_cloneImg.transform.localPosition = Vector3.zero;
														}
													}
												}

												//下移動（移動してる本人のマップチップ）
												if(ss[moveset_acction_box[i2]] == "54"){
													_instance[panel_num].SetActive(true);
													panel_cloneImg = panel_inImage[panel_num];
													if(panel_cloneImg.transform.localPosition.y>0f){
														panel_cloneImg.transform.localPosition -= new Vector3 (0f,(S+f1)/pW,0f);
														if(panel_cloneImg.transform.localScale.x<1f){
															// A "54" step also grows the image toward scale 1,
															// so a panel entering from above slides in and
															// grows; reaching the centre sets scale 1 exactly.
															panel_cloneImg.transform.localScale += new Vector3 ((S+f1)/pW,(S+f1)/pW,1f);
														}

														if(panel_cloneImg.transform.localPosition.y<=0f){
															panel_cloneImg.transform.localPosition = Vector3.zero;
															panel_cloneImg.transform.localScale = new Vector3(1f,1f,1f);
														}
													}
												}
												//ワープ処理
												if(ss[moveset_acction_box[i2]] == "74"){
													// A warp step starts its effect and sound only on
													// its first frame (count 0), at the cell named in
													// its moveline entry, which is written as "x:y".
													if(moveset_count_box[i2]==0){
														string s1 = ss3[moveset_acction_box[i2]];
														string[] s2 = s1.Split(new char[]{":"[0]});
														int X = int.Parse(s2[0]);
														int Y = int.Parse(s2[1]);

														warp_unit_setup(X,Y,4);
														if(menu.player_se){
															warp02m.PlayOneShot(warp02m.clip);
														}
													}


													_instance[panel_num].SetActive(true);
													panel_cloneImg = panel_inImage[panel_num];
													// The image then sinks one local unit below centre
													// while shrinking, and it is clamped at y -1 and
													// scale 0, so the panel looks gone when the step
													// ends.
													if(panel_cloneImg.transform.localPosition.y>-1f){
														panel_cloneImg.transform.localPosition -= new Vector3 (0f,(S+f1)/pW,0f);
														panel_cloneImg.transform.localScale -= new Vector3 ((S+f1)/pW,(S+f1)/pW,1f);
														if(panel_cloneImg.transform.localPosition.y<=-1f){
															panel_cloneImg.transform.localPosition = new Vector3(0f,-1f,0f);
															panel_cloneImg.transform.localScale = new Vector3(0f,0f,0f);
														}
													}
												}


												//右下
												if(ss[moveset_acction_box[i2]] == "23"){
													// Diagonal steps move S on both axes: "23" goes left
													// and down, "22" right and down, "24" right and up.
													// panel_movement_way writes 23 and 22 for the slide
													// past an obstacle.
													_instance[panel_num].transform.localPosition -=new Vector3(S,S,0f);
												}
												//左下
												if(ss[moveset_acction_box[i2]] == "22"){
													_instance[panel_num].transform.localPosition -=new Vector3(S * -1,S,0f);
												}
												//上
												if(ss[moveset_acction_box[i2]] == "24"){
													_instance[panel_num].transform.localPosition -=new Vector3(S *-1,S * -1,0f);
												}

												// A "4" step drops the panel by S a frame; on its
												// first frame the panel is shown and its image
												// recentred, undoing any offset left by an earlier
												// step.
												if(ss[moveset_acction_box[i2]] == "4"){
													if(moveset_count_box[i2]==0){
														_instance[panel_num].SetActive(true);
														panel_cloneImg = panel_inImage[panel_num];
														panel_cloneImg.transform.localPosition = Vector3.zero;
													}
													_instance[panel_num].transform.localPosition -=new Vector3(0f,S,0f);
												}

												// Example: with S 12 and Amount 100 the step ends on
												// the ninth frame at 108. The 8 left over becomes
												// the next step's starting count, so the next step
												// stops after 92 and the two steps total exactly
												// 200.
												moveset_count_box[i2]+=S;
												if(moveset_count_box[i2] >= Amount){
													//縦移動が連続した時と、通常に分けて表示を元に戻す挙動
													bool eflag = false;
													// panelmove_second holds the steps still to play,
													// counted without "44" and "74" as in
													// panel_movement_way. eflag turns true when it
													// reaches 0 here, or when it and panelmove_start are
													// both 0.
													if(panelmove_second[i2]>0){
														//下移動（移動してる本人のマップチップ）、ワープ処理なら、ずれ防止処理
														if(ss[moveset_acction_box[i2]] == "44"){

														}else if(ss[moveset_acction_box[i2]] == "74"){
														}else{

															panelmove_second[i2]--;
															if(panelmove_second[i2]==0){
																eflag = true;
															}
														}
													}

													//ワープ処理を挟んだ時のモーションリセット
													if(panelmove_start[i2]>0){
														// panelmove_start is counted down the same way, but
														// here only "74" steps are left out.
														if(ss[moveset_acction_box[i2]] == "74"){

														}else{
															panelmove_start[i2]--;
															if(panelmove_start[i2]==0){
																eflag = true;
															}
														}
													}
													if(panelmove_second[i2] == 0 && panelmove_start[i2]==0){
														eflag = true;
													}

													// eflag marks the end of the counted steps; only
													// this branch starts the landing bounce when the
													// last step finishes.
													if(eflag){
														//「移動直後に元の状態に戻す」処理のリセット
														if(ss[moveset_acction_box[i2]] == "54"){
															panel_cloneImg = panel_inImage[panel_num];
															panel_cloneImg.transform.localPosition = Vector3.zero;
															panel_cloneImg.transform.localScale = new Vector3(1f,1f,1f);
														}



														// The overshoot becomes the next step's starting
														// count. If no step follows, every list and counter
														// of the panel is cleared and the panel is snapped
														// to its route cell, where panelToDrawable already
														// holds it.
														f1 = ((moveset_count_box[i2]) - Amount);
														moveset_count_box[i2]=f1;

														//挙動がほかにないか
														if(ss[moveset_acction_box[i2] + 1]==string.Empty){
															//挙動を初期化する向け
															movese_section[i2] = string.Empty;
															movese_amount[i2] = string.Empty;
															movese_moveline[i2] = string.Empty;
															moveset_acction_box[i2] = 0;
															movementdata_f[i2] = 0f;
															moveset_count_box[i2]=0f;
															//ずれ防止向け
															panel_clone.transform.localPosition = new Vector3(setPanelPos[xx],setPanelPos[yy],0f);

															// listFlag reports that a panel finished this frame,
															// which keeps MovementSet from re-planning the fall
															// in the same frame.
															listFlag = true;

															//カエス向け
															if(!bound_flag[i2]){

																// The bounce starts only if none is running for this
																// panel; oll_bound_flag keeps the idle branch of
																// MovementSet waiting until bound() clears it.
																oll_bound_flag = true;
																bound_flag[i2] = true;
																bound_time[i2] = 0;
															}

														}else{
															//ワープ処理を挟んだ場合の、色封印向け
															if(ss[moveset_acction_box[i2]]=="74" && ss[moveset_acction_box[i2]+1]=="54"){
																// A warp followed by a "54" step teleports the panel
																// to the cell in the next moveline entry. It also
																// lifts the image one unit so the 54 step slides it
																// down, and shows the arrival effect above that cell
																// (way 3).
																string s1 = ss3[moveset_acction_box[i2]+1];
																string[] s2 = s1.Split(new char[]{":"[0]});
																int X = int.Parse(s2[0]);
																int Y = int.Parse(s2[1]);
																_instance[i2].transform.localPosition = new Vector3(setPanelPos[X],setPanelPos[Y],0f);
																panel_cloneImg = panel_inImage[panel_num];
																panel_cloneImg.transform.localPosition = new Vector3(0f,1f,0f);
																warp_unit_setup(X,Y,3);
															}

															//ワープエフェクトモーション
															if(ss[moveset_acction_box[i2]+1]=="74"){
																// When the next step is itself a warp, its sound and
																// sink effect start now, at the cell in that step's
																// moveline entry.
																string s1 = ss3[moveset_acction_box[i2]+1];
																string[] s2 = s1.Split(new char[]{":"[0]});
																int X = int.Parse(s2[0]);
																int Y = int.Parse(s2[1]);

																if(menu.player_se){
																	warp02m.PlayOneShot(warp02m.clip);
																}
																warp_unit_setup(X,Y,4);
															}

															moveset_acction_box[i2] += 1;
														}
													}else{
														//下移動（移動してる本人のマップチップ）を挟んだ時の、全体移動の場合
														if(ss[moveset_acction_box[i2]] == "54"){
															// While steps are still counted, a step ends the
															// same way as above, except that finishing the last
															// step starts no bounce.
															panel_cloneImg = panel_inImage[panel_num];
															panel_cloneImg.transform.localPosition = Vector3.zero;
															panel_cloneImg.transform.localScale = new Vector3(1f,1f,1f);
														}

														f1 = ((moveset_count_box[i2]) - Amount);
														moveset_count_box[i2]=f1;

														if(ss[moveset_acction_box[i2]+1]==string.Empty){

															moveset_acction_box[i2] = 0;
															moveset_count_box[i2]=0f;

															//挙動を初期化する向け
															movese_section[i2] = string.Empty;
															movese_amount[i2] = string.Empty;
															movese_moveline[i2] = string.Empty;
															movementdata_f[i2] = 0f;

															listFlag = true;
															panel_clone.transform.localPosition = new Vector3(setPanelPos[xx],setPanelPos[yy],0f);

														}else{
															//ワープ処理を挟んだ場合の、色封印向け
															if(ss[moveset_acction_box[i2]]=="74" && ss[moveset_acction_box[i2]+1]=="54"){
																string s1 = ss3[moveset_acction_box[i2]+1];
																string[] s2 = s1.Split(new char[]{":"[0]});
																int X = int.Parse(s2[0]);
																int Y = int.Parse(s2[1]);
																_instance[panel_num].transform.localPosition = new Vector3(setPanelPos[X],setPanelPos[Y],0f);

																panel_cloneImg = _instance[panel_num].transform.Find("Image").gameObject;
																panel_cloneImg.transform.localPosition = new Vector3(0f,1f,0f);
																warp_unit_setup(X,Y,3);

															}

															//ワープエフェクトモーション
															if(ss[moveset_acction_box[i2]+1]=="74"){
																string s1 = ss3[moveset_acction_box[i2]+1];
																string[] s2 = s1.Split(new char[]{":"[0]});
																int X = int.Parse(s2[0]);
																int Y = int.Parse(s2[1]);

																if(menu.player_se){
																	warp02m.PlayOneShot(warp02m.clip);
																}

																warp_unit_setup(X,Y,4);
															}
															moveset_acction_box[i2] += 1;
														}
													}
												}
												}
											}else{//次の移動ブロックが続かないなら、初期化する向け
												//下移動（移動してる本人のマップチップ）を挟んだときの、全体移動の場合
												if(ss[moveset_acction_box[i2]] == "54"){
													// Reached when the count already covers Amount at
													// the start of a frame. Nothing moves, a "54" image
													// is recentred, and if this is the last step the
													// lists are cleared and the panel is snapped to its
													// grid cell.
													panel_cloneImg = panel_inImage[panel_num];
													panel_cloneImg.transform.localPosition = Vector3.zero;
													panel_cloneImg.transform.localScale = new Vector3(1f,1f,1f);
												}

												//次の挙動が無いなら初期化向け
												if(ss[moveset_acction_box[i2]+1]==string.Empty){
													moveset_acction_box[i2] = 0;
													moveset_count_box[i2]=0f;
													//挙動を初期化する向け
													movese_section[i2] = string.Empty;
													movese_amount[i2] = string.Empty;
													movese_moveline[i2] = string.Empty;
													listFlag = true;
													panel_clone.transform.localPosition = new Vector3(setPanelPos[xx],setPanelPos[yy],0f);
												}
											}
										}
									}
								}
								// Any panel that still had steps this frame sets nextFlag, which
								// keeps the end-of-fall branch below from running.
								nextFlag = true;
							}else{
								//挙動を初期化する向け
								movese_section[i2] = string.Empty;
								// The lists are empty but movementdata_f is still set. The panel
								// is snapped to its grid cell, starts its bounce unless one is
								// running, and is marked still.
								movese_amount[i2] = string.Empty;
								movese_moveline[i2] = string.Empty;
								moveset_acction_box[i2] = 0;
								panel_clone.transform.localPosition = new Vector3(setPanelPos[xx],setPanelPos[yy],0f);
								listFlag = true;

								//移動後
								if(panel_num>0){										
									if(movementdata_f[panel_num]>0){
										if(!bound_flag[i2]){
											oll_bound_flag = true;
											bound_flag[i2] = true;
											bound_time[i2] = 0;
										}
									}
								}

								movementdata_f[panel_num]=0f;
							}
						}
					}
				}
			}

			panel_clone = null;
			panel_cloneImg = null;

			// move_end is cleared every frame; it only becomes true again when panel_movement
			// below finds nothing to plan.
			move_end = false;//多段攻撃のユニーク回収を反応させるフラグ
			//ユニーク回収実行時にまだスタートしていない移動挙動がある場合に実行
			if(unique_out_time>0){
				// The check below sets unique_out_time to 1, so del_time_reset runs on the frame
				// after that check.
				del_time_reset();
				unique_out_time = 0;
			}
			//一回でも障害物攻撃or障害物支援状態の色が回収されていたら実行
			if(cm_count>0){
				obstacle_damege_reset();
			}

			if(del_fallcheck){
				
				// Unless uptest is 55, the fall is re-planned on each frame in which no panel
				// finished. On a frame where one did, move_end stays false and the end-of-fall
				// check waits.
				if(uptest != 55){
					if(!listFlag){
						move_end = false;
						panel_movement();
						obj_select = 0;
					}
				}else{
					// With uptest 55, panel_obj_movement runs instead, once every
					// panel_movetimeMax frames: the counter restarts at 0 and is raised to 1 on
					// the same frame.
					if(panel_movetime>=panel_movetimeMax){
						panel_obj_movement();
						panel_movetime = 0;
					}
					panel_movetime++;
				}
				
			}



			
			// The fall ends only when no panel had steps this frame, panel_movement planned
			// nothing and del_fallcheck is set.
			if(nextFlag){

			}else if(move_end && del_fallcheck){
				
				if(paneltST_flag){
					//移動しきってないときに掴んだのでリセット

					//移動中の挙動がなくなれば処理に入る
					bool key_f = true;
					// With paneltST_flag set, the routes are checked for any panel still flagged
					// as moving; the routes start at 1 here, as in panel_movement.
					for(int i = 1; i < max_movepostion; i++){
						for(int j = 0;j<mpb_max;j++){
							string[] strArray = movepos_root[i].Split(new char[]{"@"[0]});
							if(strArray.Length>j){
								if(strArray[j]!=string.Empty){
									string[] strArray2 = strArray[j].Split(new char[]{","[0]});
									int xx = int.Parse(strArray2[0]);
									int yy = int.Parse(strArray2[1]);
									int panel_num = panelToDrawable[xx,yy];
									box_xNum = xx;
									box_yNum = yy;
									
									if(panel_num>0 && movementdata_f[panel_num]>0){
										key_f = false;
									}
								}
							}
						}
					}
					
					// Once nothing moves, the per-cell combo and entry counts are cleared and
					// next_color_check runs. If obj_select is still 0, pending unique panels are
					// collected and unique_out_time schedules del_time_reset for the next frame.
					if(key_f){
						//色端子盤、ユニークパネルリセット
						del_time_reset();

						for (int i = MAIN_MOVE_MIN_X; i < MAX_X; i++) {
							for (int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++) {
								combocheck_data[i,j]=0;
								back_newpanel_setup[i,j]=0;
							}
						}
						
						unique_panel_reset();
						paneltST_flag = false;
						
						//障害物攻撃向け
						obstacle_damege_reset();

						next_color_check();
						if(obj_select == 0){
							//多段攻撃のユニーク回収のみ実行
							if(unique_add_flag){
								unique_panel_setup();
							}
							
							move_end = false;
							unique_out_time = 1;
						}
						
					}
				}else{
					// paneltST_flag is false here once the check above has cleared it and nothing
					// new was planned since. This branch resets every movement array and clears
					// falling_flag, ending the fall.
					uptest = 0;
					obj_select = 0;
					unique_panel_reset();
					
					//色端子盤
					del_time_reset();
					
					//珠移動向け
					moveSpeed = 0;
					moveset_test = 0;

					int count1 = 1;
					//移動終了後、あとから攻撃ユニークが出るようにする
					for (int j = 0; j < MAIN_PANEL; j++) {
						// Panels still in panel_add_box are queued in back_delpanel before the
						// loop below clears the box.
						if(panel_add_box[j]>0){
							back_delpanel[back_delcount] = panel_add_box[j];
							back_delcount++;
						}
					}
					

					for (int j = 0; j < MAX_Y; j++) {
						for (int i = 0; i < MAX_X; i++) {
							// count1 runs from 1 to MAX_X·MAX_Y alongside the cells, so per-panel
							// arrays are cleared at 1-based indexes and the arrays read with
							// count1-1 at 0-based ones.
							panel_add_box[count1] = 0;
							panelmove_root[i,j] = string.Empty;
							moveSpeed_box[count1] = 0;
							obstacle_moveCheck[i,j] = 0;
							obstacle_stopCheck[i,j] = 0;
							newpanel_setup[i,j] = 0;
							back_newpanel_setup[i,j] = 0;
							dellpanel_counts[count1-1] = 0;
							
							enmpt_panel[count1-1] = 0;
							
							movetime_tractus[count1-1]=0;
							movetime_lagcheck[count1-1]=0;
							newpanel_Line[count1-1] = 0;
							
							moveset_acction_box[count1] = 0;
							moveset_count_box[count1] = 0;
							moveset_count[i,j] = 0;
							moveset_acction[i,j] = 0;
							movese_section[count1] = string.Empty;
							movese_amount[count1] = string.Empty;
							movese_moveline[count1]=string.Empty;
							stopdata_f[count1]=0f;
							moveEnd[count1]=false;
							moveCount_b[count1]=0f;
							movementdata_checkS[count1]=0f;
							movementdata_stop[count1]=0;
							movementdata_count[count1]=0;
							movementdata_f[count1]=0f;
							efect_locomotion [count1] = 0f;
							count1++;
						}
					}
					
					falling_flag = false;
					movement_bollnum = 0;
				}
			}
			
			
			
			// 移動処理終了なのでマップを更新
		}else{
			// Outside a fall, the reset waits until every landing bounce is done.
			if(!oll_bound_flag){
				//移動中の位置をリセット
				del_time_reset();
				unique_panel_reset();
				
				//障害物攻撃向け
				obstacle_damege_reset();
				
				panelMovecheck = false;
				color_flag = false;
				
				//珠移動向け
				outball = 0;
				moveSpeed = 0;
				wait_time = 0;
				
				obstacle_flag = false;
				if(!obstacle_flag){
					//色を繋げるために、いろいろ初期化
					for (int j = 0; j < MAIN_PANEL; j++) {
						// The per-panel route and step counters are cleared for every index below
						// MAIN_PANEL before the next link is made.
						panel_post_checkbox[j]=0;
						new_panelToDrawable[j]=0;							
						paneltowr_start[j] = 0;
						paneltowr_second[j]=0;
						panelmove_start[j]=0;
						panelmove_second[j]=0;
					}
					
					
					if(setball>0){//falling_flagがFALSEの時に実行されるからいらないと思うも入れている
						// Entries of delball above 0 are appended to back_delpanel and setball is
						// reset, so no entry is queued twice.
						for(int c=0;c<setball;c++){
							if(delball[c]>0){
								back_delpanel[back_delcount] = delball[c];
								back_delcount++;
							}
						}							
						setball=0;
					}
				}
			}
		}
	}


	/// <summary>
	/// パネル落下・補充の移動計画
	/// </summary>
	void panel_movement(){
		// The whole fall is planned in one call. The board arrays take the panels' end cells at
		// once, and every panel that moves has its steps appended to movese_section, movese_amount
		// and movese_moveline for MovementSet to play. move_end stays true only when nothing was
		// planned, and paneltST_flag asks MovementSet for the cascade check once all have landed.
		move_end = true;
		bool key_f = true;
		int loop_count = 0;
		// The outer loop repeats while a refill or a pocket removal changed the board, at most
		// MAX_Y + 1 times because of loop_count.
		while(key_f){
			key_f = false;

			//既存パネルの落下
			// A route lists its cells from its far end (index 0) back to its start, so lower
			// panels move first. Passes repeat while anything moved, because a diagonal slide can
			// free a cell on a route already scanned.
			bool pass_f = true;
			int pass_count = 0;
			// pass_count caps the falling passes at MAX_X·MAX_Y per round.
			while(pass_f && pass_count < MAX_X * MAX_Y){
				pass_f = false;
				for(int movei = 1; movei < max_movepostion; movei++){
					string[] strArray = movepos_root[movei].Split(new char[]{"@"[0]});
					for(int counts = 0; counts < strArray.Length; counts++){
						if(strArray[counts] != string.Empty){
							string[] strArray2 = strArray[counts].Split(new char[]{","[0]});
							int xx = int.Parse(strArray2[0]);
							int yy = int.Parse(strArray2[1]);
							int panel_num = panelToDrawable[xx,yy];
							// Holes and obstacles (obstacle_block 1) stay where they are.
							if(panel_num > 0 && obstacle_block[xx,yy] != 1){
								checks_section = string.Empty;
								checks_amount = string.Empty;
								checks_moveline = string.Empty;
								if(panel_movement_way(xx,yy,panel_num) > 0){
									pass_f = true;
								}
							}
						}
					}
				}
				pass_count++;
			}

			//新規パネルの補充
			// panel_search counts the free cells of each route and reserves one deleted panel per
			// cell in outpanel_box, with a random colour. Each reserved panel is put on the route's
			// entry cell while that cell is free: the n-th panel entering there in this movement
			// first waits n-1 cells ("44" steps from panel_movefist_check), slides in ("54") and
			// then falls like the others.
			panel_search();
			for(int movei = 1; movei < max_movepostion; movei++){
				for(int counts = 0; counts < paneltowr[movei]; counts++){
					int panel_num = outpanel_box[movei,counts];
					if(panel_num > 0){
						// Route movei uses add_panel_set entry movei-1. Field 2 is the entry
						// column, and field 1 is counted down from MAIN_MOVE_MAX_Y, so 0 gives the
						// top row.
						string[] add_panel_datas = add_panel_set[movei-1].Split(new char[]{","[0]});
						int ax = int.Parse(add_panel_datas[2]);
						int ay = MAIN_MOVE_MAX_Y - int.Parse(add_panel_datas[1]);
						if(panelToDrawable[ax,ay] == 0 && obstacle_block[ax,ay] != 1){
							// A placed panel leaves the reservation, so the next panel_search does
							// not hand it back to back_delpanel.
							outpanel_box[movei,counts] = 0;
							panelToDrawable[ax,ay] = panel_num;
							panelToColor[ax,ay] = new_panelToColor[panel_num];
							_instance[panel_num].transform.localPosition = new Vector3(setPanelPos[ax],setPanelPos[ay],0f);

							checks_section = string.Empty;
							checks_amount = string.Empty;
							checks_moveline = string.Empty;
							back_newpanel_setup[ax,ay]++;
							panel_movefist_check(ax,ay,(int)back_newpanel_setup[ax,ay]);
							// panel_movefist_check writes no moveline, so each of its steps gets
							// the entry cell.
							string[] ss = checks_section.Split(new char[]{","[0]});
							for(int n = 0; n < ss.Length; n++){
								if(ss[n] != string.Empty){
									checks_moveline += ax + ":" + ay + ",";
								}
							}
							panel_movement_way(ax,ay,panel_num);
							// Setting key_f forces another round, so the next reserved panel for
							// this route can enter once this one has left the entry cell.
							key_f = true;
						}
					}
				}
			}

			//ポケットに着いたアイテムの回収
			// As in panel_obj_movement, an item piece (colour above 10) that ends on a pocket cell
			// is removed there; the next pass fills the cell.
			for(int x = MAIN_MOVE_MIN_X; x < MAX_X; x++){
				for(int y = MAIN_MOVE_MIN_Y; y < MAX_Y; y++){
					if(stage_item_shoot[x,y] == 1 && panelToDrawable[x,y] > 0 && panelToColor[x,y] > 10){
						itemPanelDels = true;
						del_item_check[x,y] = 1;
						new_panel_del(x,y);
						del_item_check[x,y] = 0;
						key_f = true;
					}
				}
			}

			loop_count++;
			if(loop_count > MAX_Y){
				break;
			}
		}
	}

	/// <summary>
	/// パネル1枚を止まるまで動かし、挙動を登録する
	/// </summary>
	int panel_movement_way(int x,int y,int panel_num){
		// Each move adds one step to checks_section, checks_amount and checks_moveline (moveline =
		// the cell reached), and the board arrays follow the panel. The steps gathered are then
		// appended to the panel's movese_* lists. Returns the number of moves.
		int move_count = 0;
		int start_x = x;
		int start_y = y;
		bool key_f = true;
		while(key_f && move_count < MAX_X * MAX_Y){
			key_f = false;
			obstacle_setcheck = false;
			box_xNum = x;
			box_yNum = y;

			// A cell whose link holds a comma is a warp entry. The check runs on emptied step
			// buffers so only the warp's own steps are read back, and the panel's earlier steps
			// are restored before the kept ones are appended.
			if(move_panel_link[x,y] != string.Empty && 0 <= move_panel_link[x,y].IndexOf(',')){
				//ワープ
				// panel_warp_check writes "74" (moveline = goal), "6d" (amount "gx.gy") and "5d".
				// MovementSet has no 6x step, and it teleports the panel when a "74" is followed by a
				// "54" whose moveline is the goal, placing the sink effect from the 74's own
				// moveline. The steps are therefore kept as "74" at this cell and "5d" at the goal.
				string section_back = checks_section;
				string amount_back = checks_amount;
				string moveline_back = checks_moveline;
				checks_section = string.Empty;
				checks_amount = string.Empty;
				checks_moveline = string.Empty;
				panel_warp_check(x,y,move_count);
				string[] ss = checks_section.Split(new char[]{","[0]});
				checks_section = section_back;
				checks_amount = amount_back;
				checks_moveline = moveline_back;
				// ss.Length above 2 needs at least three warp steps. ss[0] is the "74" and ss[2]
				// the "5d" kept, each one bpW long, and box_xNum and box_yNum give the second
				// moveline cell.
				if(obstacle_setcheck && ss.Length > 2){
					checks_section += ss[0] + "," + ss[2] + ",";
					checks_amount += string.Empty + bpW + "," + bpW + ",";
					checks_moveline += x + ":" + y + "," + box_xNum + ":" + box_yNum + ",";
				}
			}else{
				int moveX = 0;
				int moveY = 0;
				// Arrow codes are 1 left, 2 right, 3 up and 4 down. A move that would leave the
				// movable area gives no direction, so the panel stops there.
				if(move_panel[x,y] == 1 && x - 1 >= MAIN_MOVE_MIN_X){
					moveX = -1;
				}
				if(move_panel[x,y] == 2 && x + 1 <= MAIN_MOVE_MAX_X){
					moveX = 1;
				}
				if(move_panel[x,y] == 3 && y + 1 <= MAIN_MOVE_MAX_Y){
					moveY = 1;
				}
				if(move_panel[x,y] == 4 && y - 1 >= MAIN_MOVE_MIN_Y){
					moveY = -1;
				}

				//真下への落下
				// panel_moveway_Check counts the free cells straight below. When every cell passed
				// on the way is a plain falling cell (no block, no warp, no turn), panel_setCheck
				// drops the panel the whole way at once, one "4" step per cell.
				bool fall_f = false;
				if(moveY == -1){
					int fall_num = panel_moveway_Check(x,y,panel_num);
					fall_f = fall_num > 0;
					for(int n = 1; n <= fall_num; n++){
						// Example: for fall_num 3, cells y-1 and y-2 must be plain down cells
						// without a link, and y-3 only must not be a block. Any failure falls back
						// to one checked move below.
						if(obstacle_block[x,y-n] == 1 || (n < fall_num && (move_panel[x,y-n] != 4 || move_panel_link[x,y-n] != string.Empty))){
							fall_f = false;
						}
					}
					if(fall_f){
						// The step count comes from panel_setCheck's return, so it can differ from
						// the count that panel_moveway_Check gave.
						fall_num = panel_setCheck(x,y,4);
						for(int n = 1; n <= fall_num; n++){
							checks_section += "4,";
							checks_amount += string.Empty + bpW + ",";
							checks_moveline += x + ":" + (y - n) + ",";
						}
						obstacle_setcheck = true;
					}
				}

				// One cell along the arrow, or the diagonal slide past an obstacle that
				// panel_move_check allows when the cell below is taken.
				if(!fall_f && (moveX != 0 || moveY != 0)){
					panel_move_check(x,y,moveX,moveY,2);
					if(obstacle_setcheck){
						// The step code follows the cell reached: one left gives 41, right 42, up
						// 43, down-left 23, down-right 22 and anything else 4. These match how
						// MovementSet moves each code.
						string section_set = "4";
						if(box_xNum - x == -1 && box_yNum - y == 0){
							section_set = "41";
						}
						if(box_xNum - x == 1 && box_yNum - y == 0){
							section_set = "42";
						}
						if(box_xNum - x == 0 && box_yNum - y == 1){
							section_set = "43";
						}
						if(box_xNum - x == -1 && box_yNum - y == -1){
							section_set = "23";
						}
						if(box_xNum - x == 1 && box_yNum - y == -1){
							section_set = "22";
						}
						checks_section += section_set + ",";
						checks_amount += string.Empty + bpW + ",";
						checks_moveline += box_xNum + ":" + box_yNum + ",";
					}
				}
			}

			// A successful move continues from the new cell; the loop ends when no move is found
			// or after MAX_X·MAX_Y moves.
			if(obstacle_setcheck){
				move_count++;
				x = box_xNum;
				y = box_yNum;
				key_f = true;
			}
		}

		//挙動登録
		if(checks_section != string.Empty){
			// MovementSet lowers panelmove_second on every finished step except "44" and "74", and
			// the panel bounces when the count is used up on its last step. A panel that was at
			// rest starts a fresh count.
			int step_count = 0;
			string[] ss = checks_section.Split(new char[]{","[0]});
			for(int n = 0; n < ss.Length; n++){
				if(ss[n] != string.Empty && ss[n] != "44" && ss[n] != "74"){
					step_count++;
				}
			}
			if(movese_section[panel_num] == string.Empty){
				panelmove_second[panel_num] = 0;
			}
			panelmove_second[panel_num] += step_count;
			movese_section[panel_num] += checks_section;
			movese_amount[panel_num] += checks_amount;
			movese_moveline[panel_num] += checks_moveline;
			// movementdata_f 1 marks the panel as moving for MovementSet. moveitem_setlag runs
			// with the start cell only when the panel was at rest, not when steps are appended to
			// a running plan.
			if(movementdata_f[panel_num] == 0f){
				movementdata_f[panel_num] = 1f;
				moveitem_setlag(start_x,start_y);
			}
			move_end = false;
			paneltST_flag = true;
		}
		return move_count;
	}

	/// <summary>
	/// 着地時のバウンド
	/// </summary>
	void bound(){
		// A landed panel springs up for four frames and comes back down in the next four. The
		// steps are relative and add up to zero, so MovementSet's snap keeps the grid exact. A
		// panel that starts moving again stops bouncing at once.
		bool key_f = false;
		for(int i = 0; i < MAIN_PANEL; i++){
			if(bound_flag[i]){
				if(movementdata_f[i] > 0f){
					bound_flag[i] = false;
					bound_time[i] = 0;
				}else{
					if(bound_time[i] < 4){
						// Each frame moves 0.03·bpW, so the panel rises 0.12·bpW over frames 0 to
						// 3 and is back in place after frame 7.
						_instance[i].transform.localPosition += new Vector3(0f,bpW * 0.03f,0f);
					}else{
						_instance[i].transform.localPosition -= new Vector3(0f,bpW * 0.03f,0f);
					}
					bound_time[i]++;
					if(bound_time[i] >= 8){
						bound_flag[i] = false;
						bound_time[i] = 0;
					}else{
						key_f = true;
					}
				}
			}
		}

		//全部のバウンドが終了
		if(!key_f){
			// oll_bound_flag is cleared only when no panel is still bouncing, which releases
			// MovementSet's idle reset.
			oll_bound_flag = false;
		}
	}


	//ワープモーション
	void warp_motion(){
		bool key_f = false;
		// Slots run from 0 to 80, but warp_unit_setup only uses 1 to 80.
		for(int i=0;i<81;i++){
			if(warp_time[i]>0){
				warp_time[i]++;
				// A slot starts at 1 and is hidden when it reaches 62, so each effect lasts 61
				// calls; warp_flag drops once no slot is running.
				if(warp_time[i]<62){
					key_f = true;
				}else{
					warpunit_set[i].gameObject.SetActive (false);
					warp_time[i] = 0;
				}
			}
		}

		if(!key_f){
			warp_flag = false;
		}
	}

	//ワープ位置登録
	void warp_unit_setup(int x,int y,int way){

		// Takes the first idle slot from 1 to 80, and setting i to 81 ends the search; when every
		// slot is busy, no effect is shown.
		for(int i=1;i<81;i++){
			if(warp_time[i] == 0){
				warp_time[i] = 1;
				warpunit_set[i].gameObject.SetActive (true);
				warpunit_set[i].Clear();
				warpunit_set[i].Play();
				warp_flag = true;
				// Way 3 places the effect one bpW above the cell, turned 90 degrees about x; any
				// other way places it one bpW below, turned -90 degrees.
				if(way==3){
					warpunit_set[i].transform.rotation = Quaternion.Euler (90f, 0f, 0f);
					warpunit_set[i].transform.localPosition = new Vector3 (setPanelPos[x], setPanelPos[y] + bpW,0f);
				}else{
					warpunit_set[i].transform.rotation = Quaternion.Euler (-90f, 0f, 0f);
					warpunit_set[i].transform.localPosition = new Vector3 (setPanelPos[x], setPanelPos[y] - bpW,0f);
				}
				i = 81;
			}
		}

	}
}
