/*
 * Steps the player character's scripted animations by one frame per call. chara_anime_sesshon
 * picks the animation, and chara_anime_movetime counts its frames, with each branch acting on
 * fixed frame numbers. Most animations end by zeroing both and clearing player_chara_anime.
 * Attacks 20, 21 and 22 restart themselves when chara_back_anime_sesshon holds their own number,
 * and the idle loop in case 13 hands over to any queued animation. Positions are built from the
 * screen size w and h and the base scale pc_w and pc_h, with home at (-0.25w, -0.3h). Attacks hand
 * off to the enemy side through enemy_a_num and enemy_action, or through enemy_back_a_num when the
 * enemy is busy with action 9.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class puzzle_main : MonoBehaviour {
	#region プレイヤーアニメーション
    private void player_chara_anime_set()
	{
		// Cases 14 and 133, and any number not listed such as 0, do nothing here, so those values
		// leave the character untouched.
		switch (chara_anime_sesshon)
		{
            case 13:
				// A queued animation takes over from the idle loop. Its frame count restarts at 0
				// and the character snaps to home, so the new animation starts from a known spot.
				if (chara_back_anime_sesshon > 0)
				{
					chara_anime_sesshon = chara_back_anime_sesshon;
					chara_back_anime_sesshon = 0;
					chara_anime_movetime = 0;
					player_chara.transform.localPosition = new Vector3(-(w * 0.25f), -(h * 0.3f), -7);
				}
				else
				{
					// Idle bob: the character rises 0.1 pc_h over frames 0-119 and sinks the same
					// over 120-239. At 240 the counter is set to -1 so the increment below brings
					// it back to 0 and the loop repeats.
					if (chara_anime_movetime < 120)
					{
						player_chara.transform.localPosition += new Vector3(0, pc_h * 0.1f / 120, 0);
					}
					else if (chara_anime_movetime < 240)
					{
						player_chara.transform.localPosition -= new Vector3(0, pc_h * 0.1f / 120, 0);
					}
					else
					{
						chara_anime_movetime = -1;
					}
					chara_anime_movetime++;
				}
				break;
			case 14:
				break;
            
			case 133:
				break;

            //2 プレイヤー縮小・拡大

            case 10:
				// Squash and stretch in three legs. Frames 0-4 narrow x by 0.1 pc_w and stretch y
				// by 0.1 pc_h (the y term is negated, so subtracting grows it). Frames 5-14 swing
				// to the opposite extreme, and frames 15-19 return to base. Frames 20-49 hold
				// still.
				if (chara_anime_movetime < 5)
				{
					player_chara.transform.localScale -= new Vector3(pc_w * 0.1f / 5, -(pc_h * 0.1f / 5), 0);
				}
				else if (chara_anime_movetime < 15)
				{
					player_chara.transform.localScale += new Vector3(pc_w * 0.1f / 5, -(pc_h * 0.1f / 5), 0);
				}
				else if (chara_anime_movetime < 20)
				{
					player_chara.transform.localScale -= new Vector3(pc_w * 0.1f / 5, -(pc_h * 0.1f / 5), 0);
				}

				chara_anime_movetime++;

				if (chara_anime_movetime >= 50)
				{
					// Snapping to the exact base scale removes float error left by the twenty
					// incremental steps.
					player_chara.transform.localScale = new Vector3(pc_w, pc_h, 1);
					chara_anime_movetime = 0;
					chara_anime_sesshon = 0;
					player_chara_anime = false;
				}
				break;

            //3 プレイヤー右移動

            case 11:
				// The sound plays only on the first frame, and only when the player sound setting
				// is on.
				if (chara_anime_movetime == 0)
				{
					if (menu.player_se)
					{
						chara_select01b.PlayOneShot(chara_select01b.clip);
					}
				}
				// Each of frames 0-20 adds one twentieth of w/2 + 0.75 pc_w - 0.25w, carrying the
				// character from home toward the right side.
				if (chara_anime_movetime < 21)
				{
					player_chara.transform.localPosition += new Vector3((w / 2 + pc_w * 1.5f / 2 - w * 0.25f) / 20, 0, 0);
				}
				// Frame 21 is a pause. On frame 22 the speech bubble opens, with the line list
				// chosen by whether total_failure is at least 1.
				if (chara_anime_movetime == 22)
				{
					serihu.SetActive(true);
					if (total_failure >= 1)
					{
						//セリフ抽選
						int ssr2 = 0;
						// Only non-empty entries are counted. The rotating index below wraps at
						// that count, so lines are taken in array order from index 0 up to
						// count-1.
						for (int i = 0; i < menu.chara_serihu2.Length; i++)
						{
							if (menu.chara_serihu2[i] != string.Empty)
							{
								ssr2++;
							}
						}
						int ssr_result2 = Random.Range(0, ssr2);//全体のうち１つをピックアップ

						//セリフ位置調整
						serihu_i.transform.localScale = new Vector3(-2, 2, 1);
						serihu_t.transform.localPosition = new Vector3(0, 20, 0);
						// The index wraps before it is read, so it stays below the counted total.
						// Advancing it after the read makes each visit show the next line.
						if (ssr2 <= menu.serihu_select2)
						{
							menu.serihu_select2 = 0;
						}
						serihu_t.text = menu.chara_serihu2[menu.serihu_select2];
						menu.serihu_select2++;
					}
					else
					{
						//セリフ抽選
						int ssr1 = 0;
						for (int i = 0; i < menu.chara_serihu1.Length; i++)
						{
							if (menu.chara_serihu1[i] != string.Empty)
							{
								ssr1++;
							}
						}
						int ssr_result1 = Random.Range(0, ssr1);//全体のうち１つをピックアップ

						//セリフ位置調整
						serihu_i.transform.localScale = new Vector3(-2, 2, 1);
						serihu_t.transform.localPosition = new Vector3(0, 20, 0);
						if (ssr1 <= menu.serihu_select1)
						{
							menu.serihu_select1 = 0;
						}
						serihu_t.text = menu.chara_serihu1[menu.serihu_select1];
						menu.serihu_select1++;
					}

					// The flag is cleared but chara_anime_sesshon stays 11. chara_pos keeps this
					// end point, which cases 12 and 24 use as the distance to travel back.
					player_chara_anime = false;
					chara_pos = player_chara.transform.localPosition;
				}

				chara_anime_movetime++;
				break;
			case 12:
				// Frame 0 hides the bubble and brings z to -6; the landing clamps below set z back
				// to -7.
				if (chara_anime_movetime == 0)
				{
					serihu.SetActive(false);
					player_chara.transform.localPosition = new Vector3(player_chara.transform.localPosition.x, player_chara.transform.localPosition.y, -6);
				}
				// Frames 0-9 crouch by 0.2 pc_h in y, and frames 10-14 spring back by the same
				// amount.
				if (chara_anime_movetime < 10)
				{
					player_chara.transform.localScale -= new Vector3(0, pc_h * 0.2f / 10, 0);
				}
				else if (chara_anime_movetime < 31)
				{
					if (chara_anime_movetime < 15)
					{
						player_chara.transform.localScale += new Vector3(0, pc_h * 0.2f / 5, 0);
					}
					else if (player_chara.transform.localScale.x > pc_w)
					{
						// This only runs while the x scale is above base. It shrinks both axes by
						// a fifteenth of half the base size per frame, so a 1.5x scale returns to
						// base in 15 frames, and it clamps at base.
						player_chara.transform.localScale -= new Vector3((pc_w * 1.5f - pc_w) / 15, (pc_h * 1.5f - pc_h) / 15, 0);
						if (player_chara.transform.localScale.x < pc_w)
						{
							player_chara.transform.localScale = new Vector3(pc_w, pc_h, 1);
						}
					}

					// The sound is skipped when the source already reports that it is playing.
					if(chara_anime_movetime == 11 && menu.player_se == true)
					{
						if (pitch_down_02.isPlaying == false)
						{
							pitch_down_02.PlayOneShot(pitch_down_02.clip);
						}
					}

					// Hop home during frames 10-30. x closes a twentieth of the gap from chara_pos
					// to home each frame. y rises 0.08 pc_h per frame until frame 19, then falls
					// the same. The clamps stop the move exactly at home.
					if (player_chara.transform.localPosition.x > -(w * 0.25f))
					{
						float xx = (-(w * 0.25f) - chara_pos.x) / 20;
						float yy = 0;

						if (chara_anime_movetime < 20)
						{
							yy = (pc_h * 0.8f) / 10;
						}
						else
						{
							// This difference reduces to -0.8 pc_h, so y falls 0.08 pc_h per
							// frame, mirroring the rise.
							yy = ((-(h * 0.3f)) - (-(h * 0.3f) + pc_h * 0.8f)) / 10;
						}
						player_chara.transform.localPosition += new Vector3(xx, yy, 0);

						if (player_chara.transform.localPosition.y < -(h * 0.3f))
						{
							player_chara.transform.localPosition = new Vector3(player_chara.transform.localPosition.x, -(h * 0.3f), -7);
						}
						if (player_chara.transform.localPosition.x < -(w * 0.25f))
						{
							player_chara.transform.localPosition = new Vector3(-(w * 0.25f), -(h * 0.3f), -7);
						}
					}
				}
				else if (chara_anime_movetime < 36)
				{
					// Frames 31-35 squash by 0.2 pc_h on landing, and frames 36-40 restore it.
					player_chara.transform.localScale -= new Vector3(0, pc_h * 0.2f / 5, 0);
				}
				else if (chara_anime_movetime < 41)
				{
					player_chara.transform.localScale += new Vector3(0, pc_h * 0.2f / 5, 0);
				}

				chara_anime_movetime++;
				// After frame 41 the animation ends and the character is snapped to home,
				// discarding accumulated float error.
				if (chara_anime_movetime > 41)
				{
					chara_anime_sesshon = 0;
					chara_anime_movetime = 0;
					player_chara.transform.localPosition = new Vector3(-(w * 0.25f), -(h * 0.3f), -7);
					player_chara_anime = false;
				}
				break;

            //4 キャラ左移動

            case 15:
				// Walk left: one footstep sound on frame 0, then frames 0-20 each move w/20 left.
				// This case has no end step, so the counter keeps rising and the character stays
				// where it stopped.
				if (chara_anime_movetime == 0)
				{
					if(menu.player_se)
					{
						footstep01.PlayOneShot(footstep01.clip);
					}
				}

				if (chara_anime_movetime < 21)
				{
					player_chara.transform.localPosition -= new Vector3(w/20, 0, 0);

				}

				chara_anime_movetime++;
				break;

			//5 キャラ正位置へ

			case 24:
				if (chara_anime_movetime < 21)
				{
					// Both branches subtract chara_pos.x/20, so frames 0-20 move the character
					// toward x = 0 from either side. When chara_pos.x is 0, nothing moves.
					if(chara_pos.x > 0)
					{
						player_chara.transform.localPosition -= new Vector3(chara_pos.x/20, 0, 0);
					}
					if (chara_pos.x < 0)
					{
						player_chara.transform.localPosition -= new Vector3(chara_pos.x / 20, 0, 0);
					}
				}

				chara_anime_movetime++;
				// The case ends after frame 21, also clearing the shadow counter and hiding the
				// backdrop and the thrash effect.
				if (chara_anime_movetime > 21)
				{
					chara_anime_sesshon = 0;
					chara_anime_movetime = 0;
					c_shadow_anime_movetime = 0;
					back_black.SetActive(false);
					player_chara_anime = false;

					thrash.SetActive(false);
				}
				break;

            //6 キャラ移動（ダメージ）

            case 25:
				if (chara_anime_movetime == 0)
				{
					// Builds a three-digit zero-padded id: 7 gives "007", 42 gives "042", 123
					// stays "123". An id of 0 or less leaves the string empty.
					string p_name = string.Empty;
					if (menu.player_chara_id >= 100)
					{
						p_name = string.Empty + menu.player_chara_id;
					}
					else if (menu.player_chara_id >= 10)
					{
						p_name = "0" + menu.player_chara_id;
					}
					else if (menu.player_chara_id > 0)
					{
						p_name = "00" + menu.player_chara_id;
					}

					player_chara.GetComponent<Renderer>().material.mainTexture = chara_texture2; ;
					player_shadow.SetActive(false);
					chara_pos = player_chara.transform.localPosition;
				}
				// Frames 0-20 knock the character back to the left and upward. Each step is
				// 0.7*(w/1080*1000)/20 in x and half that in y.
				if (chara_anime_movetime < 21)
				{
					player_chara.transform.localPosition -= new Vector3(0.7f * (w / 1080 * 1000) / 20, -(0.7f * (w / 1080 * 1000 * 0.5f) / 20), 0);
				}

				chara_anime_movetime++;
				if (chara_anime_movetime > 21)
				{
					chara_anime_sesshon = 0;
					chara_anime_movetime = 0;
					c_shadow_anime_movetime = 0;
					back_black.SetActive(false);
					player_chara_anime = false;
				}
				break;

            //7 攻撃

            case 20:
				// Frame 0 darkens the screen, fixes chara_pos at home rather than the current
				// position, and places the thrash effect on the enemy. Both slash images start
				// empty and opaque.
				if (chara_anime_movetime == 0)
				{
					back_black.SetActive(true);
					chara_pos = new Vector3(-(w * 0.25f), -(h * 0.3f), -1);

					thrash.SetActive(true);
					thrash.transform.localPosition = new Vector3(enemy_img.transform.localPosition.x, enemy_img.transform.localPosition.y, 0);

					ae_set[0].GetComponent<Image>().fillAmount = 0;
					ae_set[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
					ae_set[0].SetActive(true);

					ae_set[1].GetComponent<Image>().fillAmount = 0;
					ae_set[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
					ae_set[1].SetActive(true);


				}
				// Wind-up: frames 0-9 back the character off by 0.075w in total.
				if (chara_anime_movetime < 10)
				{
					float xx = w * 0.075f;

					player_chara.transform.localPosition -= new Vector3(xx / 10, 0, 0);
				}
				// Frames 10-19 narrow the x scale by 0.2 pc_h in total (x is scaled here by a pc_h
				// amount). The character jitters w*0.01 left on even frames and right on odd ones,
				// so the ten jitters cancel out.
				if (chara_anime_movetime >= 10 && chara_anime_movetime < 20)
				{
					player_chara.transform.localScale -= new Vector3(pc_h * 0.2f / 10, 0, 0);

					if (chara_anime_movetime % 2 == 0)
					{
						player_chara.transform.localPosition -= new Vector3(w * 0.01f, 0, 0);
					}
					else
					{
						player_chara.transform.localPosition += new Vector3(w * 0.01f, 0, 0);
					}
				}
				// Lunge. Frames 20-22 restore the x scale, and frames 20-24 each move a fifth of
				// xx. Starting from home minus 0.075w, the five steps land at the enemy's x minus
				// 0.3w, because xx is exactly that gap.
				if (chara_anime_movetime >= 20 && chara_anime_movetime < 25)
				{
					if (chara_anime_movetime < 23)
					{
						player_chara.transform.localScale += new Vector3(pc_h * 0.2f / 3, 0, 0);
					}

					float xx = chara_pos.x - w * 0.075f - (enemy_img.transform.localPosition.x - w * 0.4f * 0.75f);

					player_chara.transform.localPosition -= new Vector3(xx / 5f, 0, 0);
				}
				if (chara_anime_movetime == 26 && menu.player_se == true)
				{
					sord_atk.PlayOneShot(sord_atk.clip);
				}
				// Swing. Frames 25-34 narrow again and tilt -2 degrees per frame to -20. Frames
				// 35-44 widen back and turn +4 per frame to +20. Frames 45-49 turn -4 per frame
				// back to 0.
				if (chara_anime_movetime >= 25 && chara_anime_movetime < 35)
				{
					player_chara.transform.localScale -= new Vector3(pc_h * 0.2f / 10, 0, 0);

					player_chara.transform.Rotate(new Vector3(0, 0, 1), (-2));
				}
				if (chara_anime_movetime >= 35 && chara_anime_movetime < 45)
				{
					if (chara_anime_movetime < 40)
					{
						player_chara.transform.localScale += new Vector3(pc_h * 0.2f / 5, 0, 0);
					}

					player_chara.transform.Rotate(new Vector3(0, 0, 1), 4);
				}
				if (chara_anime_movetime >= 45 && chara_anime_movetime < 50)
				{
					player_chara.transform.Rotate(new Vector3(0, 0, 1), -4);
				}

				// Slash images: ae_set[0] fills by 0.1 per frame over frames 26-35 to 1, then
				// fades 0.05 alpha per frame over 36-55. ae_set[1] does the same ten frames later.
				if (chara_anime_movetime > 25)
				{
					if (chara_anime_movetime < 36)
					{
						ae_set[0].GetComponent<Image>().fillAmount += 0.1f;
					}
					else if (chara_anime_movetime < 56)
					{
						ae_set[0].GetComponent<Image>().color -= new Color(0, 0, 0, 0.05f);
					}
					if (chara_anime_movetime >= 36 && chara_anime_movetime < 46)
					{
						ae_set[1].GetComponent<Image>().fillAmount += 0.1f;
					}
					else if (chara_anime_movetime >= 46 && chara_anime_movetime < 66)
					{
						ae_set[1].GetComponent<Image>().color -= new Color(0, 0, 0, 0.05f);
					}
				}

				// Frame 35 is the hit. If the enemy is idle, it starts enemy action 20. If the
				// enemy is busy with action 9, the action is queued in enemy_back_a_num. Any other
				// busy action gets nothing.
				if (chara_anime_movetime == 35)
				{
					get_gia_flag = true;
					if (enemy_action == false)
					{
						enemy_a_num = 20;
						enemy_action = true;
					}
					else
					{
						if (enemy_a_num == 9)
						{
							enemy_back_a_num = 20;
						}
					}
				}

				// Return hop: frames 80-84 crouch by 0.2 pc_h, and frames 85-89 rise back.
				if (chara_anime_movetime >= 80 && chara_anime_movetime < 85)
				{
					player_chara.transform.localScale -= new Vector3(0, pc_h * 0.2f / 5, 0);
				}
				if (chara_anime_movetime >= 85 && chara_anime_movetime < 105)
				{
					if (chara_anime_movetime == 85 && menu.player_se == true)
					{
						chara_unselect03.PlayOneShot(chara_unselect03.clip);
					}
					if (chara_anime_movetime < 90)
					{
						player_chara.transform.localScale += new Vector3(0, pc_h * 0.2f / 5, 0);
					}

					// xx is the gap from the lunge point, the enemy's x minus 0.3w, back to
					// chara_pos.x, so twenty steps of xx/20 land at home. y climbs 0.02 pc_h per
					// frame until frame 94 and then drops the same, for a net zero.
					float xx = chara_pos.x - (enemy_img.transform.localPosition.x - w * 0.4f * 0.75f);

					float plus_x = xx;
					float plus_y = pc_h * 0.2f;
					float plus_y2 = 0;
                       
					if (chara_anime_movetime < 95)
					{
						plus_y2 = plus_y / 10;
					}
					else
					{
						plus_y2 = -(plus_y / 10);
					}

					player_chara.transform.localPosition += new Vector3(plus_x / 20, plus_y2, 0);
				}
				if (chara_anime_movetime >= 105 && chara_anime_movetime < 115)
				{
					if (chara_anime_movetime < 110)
					{
						player_chara.transform.localScale -= new Vector3(0, pc_h * 0.2f / 5, 0);
					}
					else
					{
						player_chara.transform.localScale += new Vector3(0, pc_h * 0.2f / 5, 0);
					}
				}

				chara_anime_movetime++;
				// The case ends after frame 116. If the same attack was queued in
				// chara_back_anime_sesshon, it restarts at once with the flag set again.
				if (chara_anime_movetime > 116)
				{
					chara_anime_sesshon = 0;
					chara_anime_movetime = 0;
                    c_shadow_anime_movetime = 0;

					player_chara_anime = false;

                    if (chara_back_anime_sesshon == 20)
                    {
						chara_anime_sesshon = 20;
						chara_back_anime_sesshon = 0;
						player_chara_anime = true;
					}

					back_black.SetActive(false);

					thrash.SetActive(false);
				}
				break;
			case 21:
				// Frame 0 matches case 20 but uses the stroke effect and three impact images, all
				// transparent, at fixed offsets scaled by w/1080.
				if (chara_anime_movetime == 0)
				{
					back_black.SetActive(true);//画面を暗くする
					chara_pos = new Vector3(-(w * 0.25f), -(h * 0.3f), -1);

					stroke.SetActive(true);
					stroke.transform.localPosition = new Vector3(enemy_img.transform.localPosition.x, enemy_img.transform.localPosition.y, 0);

					ae_set[0].GetComponent<Image>().color = new Color(1, 1, 1, 0);
					ae_set[0].SetActive(true);
					ae_set[0].transform.localPosition = new Vector3(w/1080*509*0.25f, w/1080*472*0.25f, 0);

					ae_set[1].GetComponent<Image>().color = new Color(1, 1, 1, 0);
					ae_set[1].SetActive(true);
					ae_set[1].transform.localPosition = new Vector3(0, 0, 0);

					ae_set[2].GetComponent<Image>().color = new Color(1, 1, 1, 0);
					ae_set[2].SetActive(true);
					ae_set[2].transform.localPosition = new Vector3(w/1080*509*0.25f, -(w/1080*472)*0.25f, 0);

				}
				if (chara_anime_movetime < 10)
				{
					float xx = w * 0.075f;

					player_chara.transform.localPosition -= new Vector3(xx / 10, 0, 0);
				}
				if (chara_anime_movetime >= 10 && chara_anime_movetime < 20)
				{
					player_chara.transform.localScale -= new Vector3(pc_h * 0.2f / 10, 0, 0);

					if (chara_anime_movetime % 2 == 0)
					{
						player_chara.transform.localPosition -= new Vector3(w * 0.01f, 0, 0);
					}
					else
					{
						player_chara.transform.localPosition += new Vector3(w * 0.01f, 0, 0);
					}
				}
				if (chara_anime_movetime >= 20 && chara_anime_movetime < 25)
				{
					if (chara_anime_movetime < 23)
					{
						player_chara.transform.localScale += new Vector3(pc_h * 0.2f / 3, 0, 0);
					}

					float xx = chara_pos.x - w * 0.075f - (enemy_img.transform.localPosition.x - w * 0.4f * 0.75f);

					player_chara.transform.localPosition -= new Vector3(xx / 5f, 0, 0);
				}
				// Three punches. In each ten-frame block from 25, 35 and 45, the x scale narrows
				// 0.2 pc_h over five frames and widens back over five. While widening, the
				// character steps 0.02 pc_w right per frame, so it ends 0.3 pc_w past the lunge
				// point.
				if (chara_anime_movetime >= 25 && chara_anime_movetime < 35)
				{
					if (chara_anime_movetime < 30)
					{
						player_chara.transform.localScale -= new Vector3(pc_h * 0.2f / 5, 0, 0);

					}
					else
					{
						player_chara.transform.localScale += new Vector3(pc_h * 0.2f / 5, 0, 0);

						player_chara.transform.localPosition += new Vector3(pc_w * 0.1f / 5, 0, 0);
					}
				}
				if (chara_anime_movetime >= 35 && chara_anime_movetime < 45)
				{
					if (chara_anime_movetime < 40)
					{
						player_chara.transform.localScale -= new Vector3(pc_h * 0.2f / 5, 0, 0);
					}
					else
					{
						player_chara.transform.localScale += new Vector3(pc_h * 0.2f / 5, 0, 0);

						player_chara.transform.localPosition += new Vector3(pc_w * 0.1f / 5, 0, 0);
					}
				}
				if (chara_anime_movetime >= 45 && chara_anime_movetime < 55)
				{
					if (chara_anime_movetime < 50)
					{
						player_chara.transform.localScale -= new Vector3(pc_h * 0.2f / 5, 0, 0);
					}
					else
					{
						player_chara.transform.localScale += new Vector3(pc_h * 0.2f / 5, 0, 0);

						player_chara.transform.localPosition += new Vector3(pc_w * 0.1f / 5, 0, 0);
					}
				}
				// The impact images fade in at 0.2 alpha per frame starting at frames 31, 40 and
				// 50. They fade out at 0.05 per frame over twenty frames starting at 41, 51 and
				// 61.
				if (chara_anime_movetime > 30)
				{
					if (chara_anime_movetime < 36)
					{
						ae_set[0].GetComponent<Image>().color += new Color(0, 0, 0, 0.2f);
					}
					else if (chara_anime_movetime >= 41 && chara_anime_movetime < 61)
					{
						ae_set[0].GetComponent<Image>().color -= new Color(0, 0, 0, 0.05f);
					}

					if (chara_anime_movetime >= 40 && chara_anime_movetime < 46)
					{
						ae_set[1].GetComponent<Image>().color += new Color(0, 0, 0, 0.2f);
					}
					else if (chara_anime_movetime >= 51 && chara_anime_movetime < 71)
					{
						ae_set[1].GetComponent<Image>().color -= new Color(0, 0, 0, 0.05f);
					}

					if (chara_anime_movetime >= 50 && chara_anime_movetime < 56)
					{
						ae_set[2].GetComponent<Image>().color += new Color(0, 0, 0, 0.2f);
					}
					else if (chara_anime_movetime >= 61 && chara_anime_movetime < 81)
					{
						ae_set[2].GetComponent<Image>().color -= new Color(0, 0, 0, 0.05f);
					}
				}
				if (chara_anime_movetime == 26 && menu.player_se == true)
				{
					blow_atk.PlayOneShot(blow_atk.clip);
				}
				// Frame 30 is the hit. enemy_pos keeps the enemy's position at this moment for the
				// return move. An idle enemy starts action 27 with its timer and session reset,
				// and a busy enemy on action 9 gets the action queued.
				if (chara_anime_movetime == 30)
				{
					enemy_pos = enemy_img.transform.localPosition;
					get_gia_flag = true;
					if (enemy_action == false)
					{
						enemy_a_num = 27;
						enemy_time = 0;
						enemy_session = 0;
						enemy_action = true;
					}
					else
					{
						if (enemy_a_num == 9)
						{
							enemy_back_a_num = 27;
						}
					}
				}

				if (chara_anime_movetime >= 80 && chara_anime_movetime < 85)
				{
					player_chara.transform.localScale -= new Vector3(0, pc_h * 0.2f / 5, 0);
				}
				if (chara_anime_movetime >= 85 && chara_anime_movetime < 105)
				{
					if (chara_anime_movetime < 90)
					{
						player_chara.transform.localScale += new Vector3(0, pc_h * 0.2f / 5, 0);
					}

					// xx includes the 0.3 pc_w gained by the punches, so twenty steps of xx/20
					// bring the character from enemy_pos.x - 0.3w + 0.3 pc_w back to chara_pos.x.
					float xx = chara_pos.x - (enemy_pos.x - w * 0.4f * 0.75f + pc_w*0.3f);

					float plus_x = xx;
					float plus_y = pc_h * 0.2f;
					float plus_y2 = 0;

					if (chara_anime_movetime < 95)
					{
						plus_y2 = plus_y / 10;
					}
					else
					{
						plus_y2 = -(plus_y / 10);
					}

					player_chara.transform.localPosition += new Vector3(plus_x / 20, plus_y2, 0);
				}
				if (chara_anime_movetime >= 105 && chara_anime_movetime < 115)
				{
					if (chara_anime_movetime < 110)
					{
						player_chara.transform.localScale -= new Vector3(0, pc_h * 0.2f / 5, 0);
					}
					else
					{
						player_chara.transform.localScale += new Vector3(0, pc_h * 0.2f / 5, 0);
					}
				}

				chara_anime_movetime++;
				if (chara_anime_movetime > 116)
				{
					chara_anime_sesshon = 0;
					chara_anime_movetime = 0;
					c_shadow_anime_movetime = 0;

					player_chara_anime = false;

					if (chara_back_anime_sesshon == 21)
					{
						chara_anime_sesshon = 21;
						chara_back_anime_sesshon = 0;
						player_chara_anime = true;
					}

					back_black.SetActive(false);
					stroke.SetActive(false);
				}
				break;

			case 22:
				// Frame 0 records where the character and its shadow stand. It places the magic
				// image, transparent, ahead of the character by 0.7*(w/1080*1000)*0.25 at z -2.
				if (chara_anime_movetime == 0)
				{
					back_black.SetActive(true);//画面を暗くする
					magic.SetActive(true);

					chara_pos = player_chara.transform.localPosition;
					c_shadow_pos = player_shadow.transform.localPosition;

					ae_set[0].GetComponent<Image>().color = new Color(1, 1, 1, 0);
					ae_set[0].SetActive(true);
					float xx = (player_chara.transform.localPosition.x + 0.7f * (w / 1080 * 1000) * 0.25f);

					ae_set[0].transform.localPosition = new Vector3(xx, player_chara.transform.localPosition.y, -2);
				}
				// Frames 0-20 fade the magic image in by 0.05 alpha per frame.
				if (chara_anime_movetime < 21)
				{
					ae_set[0].GetComponent<Image>().color += new Color(0, 0, 0, 0.05f);
				}
				// Frame 22 fires the star effect 0.2w to the right of the magic image; the cast
				// sound plays on the same frame.
				if (chara_anime_movetime == 22)
				{
					float xx = ae_set[0].transform.localPosition.x;
					float yy = ae_set[0].transform.localPosition.y;

					starEffect.transform.localPosition = new Vector3(xx + w * 0.4f / 2, yy, 0);

					starEffect.gameObject.SetActive(true);
					starEffect.Play();
				}
				if (chara_anime_movetime == 28)
				{
					// Unlike cases 20 and 21, this does not check enemy_action. The action is
					// queued whenever enemy_a_num is 9, and enemy_action is set true either way.
					if (player_finish == false)
					{
						get_gia_flag = true;
						if (enemy_a_num == 9)
						{
							enemy_back_a_num = 26;
						}
						else
						{
							enemy_a_num = 26;
						}
						enemy_action = true;
					}
				}
				if (chara_anime_movetime == 22 && menu.player_se == true)
				{
					magic_atk.PlayOneShot(magic_atk.clip);
				}
				if (chara_anime_movetime >= 71 && chara_anime_movetime < 81)
				{
					ae_set[0].GetComponent<Image>().color -= new Color(0, 0, 0, 0.1f);
				}
				chara_anime_movetime++;
				if (chara_anime_movetime > 81)
				{
					// When player_finish is set and last_count_flag is not, the case ends and
					// player_finish is cleared, but player_chara_anime stays true; with case 0,
					// this method then does nothing.
					if (last_count_flag == false && player_finish == true)
					{
						chara_pos = player_chara.transform.localPosition;
						chara_anime_sesshon = 0;
						chara_anime_movetime = 0;
						c_shadow_anime_movetime = 0;

						back_black.SetActive(false);
						magic.SetActive(false);

						player_finish = false;
					}
					else
					{
						chara_anime_sesshon = 0;
						chara_anime_movetime = 0;
						c_shadow_anime_movetime = 0;

						back_black.SetActive(false);
						player_chara_anime = false;
						magic.SetActive(false);
					}

					if (chara_back_anime_sesshon == 22)
					{
						chara_anime_sesshon = 22;
						chara_back_anime_sesshon = 0;
						player_chara_anime = true;
					}
				}


				break;

            case 1:
				// Frame 0 shows the shadow, darkens the screen, and records start positions for
				// the character and the shadow.
				if (chara_anime_movetime == 0)
				{
					player_shadow.SetActive(true);

					back_black.SetActive(true);//画面を暗くする

					chara_pos = player_chara.transform.localPosition;
					c_shadow_pos = player_shadow.transform.localPosition;
				}
				// Frames 50-59 hop to the enemy's x minus 0.3w, moving a tenth of the gap per
				// frame. y rises 0.06 of the current x scale for five frames and then falls the
				// same, so the hop height follows the character's scale.
				if (chara_anime_movetime >= 50 && chara_anime_movetime < 60)
				{
					float xx = chara_pos.x - enemy_img.transform.localPosition.x + w * 0.4f * 0.75f;
					float yy = player_chara.transform.localScale.x * 0.3f / -5;

					if (chara_anime_movetime >= 55)
					{
						yy = (player_chara.transform.localScale.x * 0.3f / 5);
					}

					player_chara.transform.localPosition -= new Vector3(xx / 10, yy, 0);
				}
				// Frame 60 acts only when enemy_action is false. Action 25 goes to
				// enemy_back_a_num if enemy_a_num is still 9, otherwise to enemy_a_num.
				if (chara_anime_movetime == 60)
				{
					if (enemy_action == false)
					{
						if (enemy_a_num == 9)
						{
							enemy_back_a_num = 25;
						}
						else
						{
							enemy_a_num = 25;
						}
						enemy_action = true;
					}
				}

				// Frames 80-99 move a twentieth of the gap per frame back toward chara_pos.x,
				// reading the enemy's x each frame.
				if (chara_anime_movetime >= 80 && chara_anime_movetime < 100)
				{
					float xx = chara_pos.x - enemy_img.transform.localPosition.x + w * 0.4f * 0.75f;

					player_chara.transform.localPosition += new Vector3(xx / 20, 0, 0);
				}
				// The shadow follows on its own counter from character frame 53. It hops over
				// shadow frames 0-9 and returns over 41-60, which is character frames 94-113.
				if (chara_anime_movetime > 52)
				{
					if (c_shadow_anime_movetime < 10)
					{
						float xx = c_shadow_pos.x - enemy_img.transform.localPosition.x + w * 0.4f * 0.75f;
						float yy = player_shadow.transform.localScale.x * 0.3f / -5;

						if (c_shadow_anime_movetime >= 5)
						{
							yy = (player_shadow.transform.localScale.x * 0.3f / 5);
						}

						player_shadow.transform.localPosition -= new Vector3(xx / 10, yy, 0);
					}
					if (c_shadow_anime_movetime > 40 && c_shadow_anime_movetime < 61)
					{
						float xx = c_shadow_pos.x - enemy_img.transform.localPosition.x + w * 0.4f * 0.75f;

						player_shadow.transform.localPosition += new Vector3(xx / 20, 0, 0);
					}

					c_shadow_anime_movetime++;
				}

				chara_anime_movetime++;
				// The end is timed by the shadow counter, which passes 71 on character frame 124,
				// so the trailing shadow finishes before the reset.
				if (c_shadow_anime_movetime > 71)
				{
					chara_anime_sesshon = 0;
					chara_anime_movetime = 0;
					c_shadow_anime_movetime = 0;

					back_black.SetActive(false);
					player_chara_anime = false;
				}
				break;

			case 2:
				if (chara_anime_movetime == 0)
				{
					player_shadow.SetActive(true);

					back_black.SetActive(true);//画面を暗くする

					chara_pos = player_chara.transform.localPosition;
					c_shadow_pos = player_shadow.transform.localPosition;
				}
				// This follows the same pattern as case 1 but without the vertical hop: a dash on
				// frames 30-39, the enemy action at 40, the return on 61-80, and the shadow
				// starting at frame 33.
				if (chara_anime_movetime >= 30 && chara_anime_movetime < 40)
				{
					float xx = chara_pos.x - enemy_img.transform.localPosition.x + w * 0.4f * 0.75f;
					float yy = 0;

					player_chara.transform.localPosition -= new Vector3(xx / 10, yy, 0);
				}
				if (chara_anime_movetime == 40)
				{
					if (enemy_action == false)
					{
						if (enemy_a_num == 9)
						{
							enemy_back_a_num = 25;
						}
						else
						{
							enemy_a_num = 25;
						}
						enemy_action = true;
					}
				}

				if (chara_anime_movetime > 60 && chara_anime_movetime < 81)
				{
					float xx = chara_pos.x - enemy_img.transform.localPosition.x + w * 0.4f * 0.75f;

					player_chara.transform.localPosition += new Vector3(xx / 20, 0, 0);
				}
				if (chara_anime_movetime > 32)
				{
					if (c_shadow_anime_movetime < 10)
					{
						float xx = c_shadow_pos.x - enemy_img.transform.localPosition.x + w * 0.4f * 0.75f;
						float yy = 0;
						player_shadow.transform.localPosition -= new Vector3(xx / 10, yy, 0);
					}

					if (c_shadow_anime_movetime > 40 && c_shadow_anime_movetime < 61)
					{
						float xx = c_shadow_pos.x - enemy_img.transform.localPosition.x + w * 0.4f * 0.75f;

						player_shadow.transform.localPosition += new Vector3(xx / 20, 0, 0);
					}

					c_shadow_anime_movetime++;
				}

				chara_anime_movetime++;
				if (c_shadow_anime_movetime > 71)
				{
					chara_anime_sesshon = 0;
					chara_anime_movetime = 0;
					c_shadow_anime_movetime = 0;
					back_black.SetActive(false);
					player_chara_anime = false;
				}
				break;
            case 4:
				if (chara_anime_movetime == 0)
				{
					player_shadow.SetActive(true);

					back_black.SetActive(true);//画面を暗くする

					chara_pos = player_chara.transform.localPosition;
					c_shadow_pos = player_shadow.transform.localPosition;
				}
				// While color_bom_acthion is set, the counter does not advance. The animation
				// pauses, and the frame-0 setup above runs again on every call.
				if (!color_bom_acthion)
				{
					// Frame 1 fires the star effect near the character, offset by -0.015w on both
					// axes plus 0.2w in x.
					if (chara_anime_movetime == 1)
					{
						float xx = player_chara.transform.localPosition.x - w * 0.3f * 0.05f;
						float yy = player_chara.transform.localPosition.y - w * 0.3f * 0.05f;

						starEffect.transform.localPosition = new Vector3(xx + w * 0.4f / 2, yy, 0);

						starEffect.gameObject.SetActive(true);
						starEffect.Play();
					}
					// Frame 6 sends action 26, queued in enemy_back_a_num when the enemy is on
					// action 9. The case ends after frame 71.
					if (chara_anime_movetime == 6)
					{
						if (enemy_a_num == 9)
						{
							enemy_back_a_num = 26;
						}
						else
						{
							enemy_a_num = 26;
						}
						enemy_action = true;
					}

					chara_anime_movetime++;
					if (chara_anime_movetime > 71)
					{
						chara_anime_sesshon = 0;
						chara_anime_movetime = 0;
						c_shadow_anime_movetime = 0;

						back_black.SetActive(false);

						player_chara_anime = false;
					}
				}
				break;
		}
	}
    #endregion
}
