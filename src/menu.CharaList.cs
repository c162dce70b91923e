/*
 * Drives a frame-stepped menu state machine for the character list and related panels. chara_lists
 * runs one step per call for whichever state menu_switchcount holds, and uses moveTime as a frame
 * counter whose zero value triggers each state's one-time setup. States 40 and 42 animate the list
 * panel and load the chosen character's sprite, 41 hands each frame to touch_on_Event, and 45
 * swaps the two selection panels before moving to 40. States 39 and 43 slide everything back out,
 * either to state 1 or to the state saved in backup_menus; when a state is saved, 43 also fills
 * the stage-select panel from parsed character records. chara_no_setup renders a number as digit
 * sprites, and scout_anauns_check toggles the scout notice between states 200 and 18.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class menu : MonoBehaviour
{
	/// <summary>
	/// Each call advances the current state by one frame. Animations divide a total distance by the
	/// frame count (20, 10 or 30), so after that many calls the widgets have moved the full amount.
	/// Values of menu_switchcount not listed here do nothing.
	/// </summary>
	private void chara_lists()
	{
		switch (menu_switchcount)
		{
		case 592:
			// Continuous spin of 0.6 degrees about Z per call, with no end state.
			picbook_gia.transform.Rotate(new Vector3(0f, 0f, 1f), 0.6f);
			break;
		case 39:
			if (moveTime == 0f)
			{
				moveflag = true;
			}
			if (moveTime < 20f)
			{
				// With w = 1080, num3 = 1080 * 0.9 * 0.4 / 20 = 19.44. Over 20 frames menuImage1
				// drops by 388.8 and menuImage2 and menuImage3 spread by the same amount,
				// reversing the matching moves in state 40.
				float num = w * 0.9f;
				float num2 = num;
				float num3 = num2 * 0.4f / 20f;
				menu1_moveY -= num2 * 0.4f / 20f;
				menuImage1.transform.localPosition -= new Vector3(0f, num3, 0f);
				menuImage2.transform.localPosition += new Vector3(num3, 0f, 0f);
				menuImage3.transform.localPosition -= new Vector3(num3, 0f, 0f);
				// num5 scales num4 by 572/546; for w = 1080, num4 = 273 and num5 = 286, so
				// chara_data drops (h/2 + 143)/20 per frame while it is still above zero.
				float num4 = 0.50555557f * w / 2f;
				float num5 = num4 / 546f * 572f;
				if (chara_data.transform.localPosition.y > 0f)
				{
					chara_data.transform.localPosition -= new Vector3(0f, (h / 2f + num5 / 2f) / 20f, 0f);
				}
				if (backup_menus > 0)
				{
					stage_select_menu.transform.localPosition += new Vector3(0f, (0f - h) / 20f, 0f);
				}
				float num6 = 0.50555557f * w;
				float num7 = num6 / 546f * 572f;
				// listC_data climbs (h + num7)/20 per frame; the check stops it once it reaches h
				// + num7, the height state 40 starts its descent from.
				if (h + num7 > listC_data.transform.localPosition.y)
				{
					listC_data.transform.localPosition += new Vector3(0f, (h + num7) / 20f, 0f);
				}
				// menber_select drops 0.875h in total, taking it from state 40's end point of
				// -0.125h back to -h.
				menber_select.transform.localPosition += new Vector3(0f, (0f - h) * 0.875f / 20f, 0f);
			}
			else if (backup_menus > 0)
			{
				// After 20 frames with a saved state, control returns there with menu_switch_num
				// 5. The tap and swipe points are zeroed, and backup_menus is cleared so the next
				// exit takes the other branch.
				tapPoint = Vector3.zero;
				swipe_TapPoint = Vector3.zero;
				delay_swipe_TapPoint = Vector3.zero;
				menu_switch_num = 5;
				menu_switchcount = backup_menus;
				backup_menus = 0;
				listC_data.SetActive(value: false);
				menber_select.SetActive(value: false);
				chara_elaborated.SetActive(value: false);
				limit_over.SetActive(value: false);
				menber_back.SetActive(value: false);
				stage_back.SetActive(value: true);
			}
			else
			{
				// With no saved state, control returns to state 1 with menu_switch_num 4, and
				// menuImage1's resting Y is recorded in menuI_YPos.
				moveflag = false;
				menber_back.SetActive(value: false);
				menber_select.SetActive(value: false);
				menu_switchcount = 1;
				menu_switch_num = 4;
				menuI_YPos = menuImage1.transform.localPosition.y;
			}
			moveTime += 1f;
			break;
		case 45:
			// The first frame flips chara_select_type between 1 and 2 and activates the panel that
			// becomes current; any value other than 1 becomes 1.
			if (moveTime == 0f)
			{
				if (chara_select_type == 1)
				{
					chara_select_type = 2;
					ml_select2.SetActive(value: true);
				}
				else
				{
					chara_select_type = 1;
					ml_select1.SetActive(value: true);
				}
			}
			if (moveTime < 30f)
			{
				// Both panels move together by (0.45w + 0.5w)/30 per frame, 0.95w over 30 frames.
				// They move right when set_movement is 1, left when it is 2, and not at all for
				// other values.
				if (set_movement == 1)
				{
					ml_select1.transform.localPosition += new Vector3((w * 0.9f / 2f + w * 0.5f) / 30f, 0f, 0f);
					ml_select2.transform.localPosition += new Vector3((w * 0.9f / 2f + w * 0.5f) / 30f, 0f, 0f);
				}
				if (set_movement == 2)
				{
					ml_select1.transform.localPosition -= new Vector3((w * 0.9f / 2f + w * 0.5f) / 30f, 0f, 0f);
					ml_select2.transform.localPosition -= new Vector3((w * 0.9f / 2f + w * 0.5f) / 30f, 0f, 0f);
				}
			}
			else
			{
				// After the slide, control passes to state 40 and the panel that is no longer
				// current is hidden.
				menu_switchcount = 40;
				if (chara_select_type == 1)
				{
					ml_select2.SetActive(value: false);
				}
				else
				{
					ml_select1.SetActive(value: false);
				}
			}
			moveTime += 1f;
			break;
		case 40:
			if (moveTime == 0f)
			{
				if (player_se)
				{
					menu_select01.PlayOneShot(menu_select01.clip);
				}
				// Builds the three-digit id used in the sprite name: 7 gives "007", 42 gives
				// "042", and 150 stays "150". An id of 0 or below leaves the text empty.
				string text = string.Empty;
				if (player_chara_id >= 100)
				{
					text = string.Empty + player_chara_id;
				}
				else if (player_chara_id >= 10)
				{
					text = "0" + player_chara_id;
				}
				else if (player_chara_id > 0)
				{
					text = "00" + player_chara_id;
				}
				// The sprite is fetched from the bundle at index player_chara_id, so that index
				// must exist in assetBundleCharaS.
				Sprite spriteFromAssetBundle = GetSpriteFromAssetBundle(date_get.assetBundleCharaS[player_chara_id], "chara_" + text + "_01", "png");
				listC_data.GetComponent<Image>().sprite = spriteFromAssetBundle;
				listC_data.SetActive(value: true);
				menber_select.SetActive(value: true);
				// menber_select starts one full height below, and the 20 steps of 0.875h/20 bring
				// it to -0.125h.
				menber_select.transform.localPosition = new Vector3(0f, (0f - h) * 1f, 0f);
				moveflag = true;
			}
			if (moveTime < 20f)
			{
				float num9 = w * 0.9f;
				float num10 = num9;
				float num11 = num10 * 0.4f / 20f;
				menu1_moveY += num10 * 0.4f / 20f;
				menuImage1.transform.localPosition += new Vector3(0f, num11, 0f);
				menuImage2.transform.localPosition -= new Vector3(num11, 0f, 0f);
				menuImage3.transform.localPosition += new Vector3(num11, 0f, 0f);
				chara_data.transform.localPosition += new Vector3(0f, num11, 0f);
				menber_select.transform.localPosition -= new Vector3(0f, (0f - h) * 0.875f / 20f, 0f);
				float num12 = 0.50555557f * w;
				float num13 = num12 / 546f * 572f;
				// The target height depends on the aspect ratio. When w/h exceeds 0.6 the target
				// is 0.4 * num13; otherwise it is num13 / 2. Each step covers one twentieth of the
				// distance from h + num13, where state 39 leaves the panel, to the target plus
				// 0.1h. The y check stops the panel once it is below the target itself.
				float num14 = w / h;
				if (num14 > 0.6f)
				{
					if (num13 * 0.4f < listC_data.transform.localPosition.y)
					{
						listC_data.transform.localPosition += new Vector3(0f, (num13 * 0.4f + h * 0.1f - (h + num13)) / 20f, 0f);
					}
				}
				else if (num13 / 2f < listC_data.transform.localPosition.y)
				{
					listC_data.transform.localPosition += new Vector3(0f, (num13 / 2f + h * 0.1f - (h + num13)) / 20f, 0f);
				}
				if (backup_menus > 0)
				{
					// stage_select_menu rises h over the 20 frames; states 39 and 43 move it back
					// down by the same amount.
					stage_select_menu.transform.localPosition -= new Vector3(0f, (0f - h) / 20f, 0f);
				}
			}
			else
			{
				// When the animation is done, menber_back is shown and the menu idles in state 41
				// with tap_time reset.
				menber_back.SetActive(value: true);
				menu_switchcount = 41;
				tap_time = 0f;
				menuI_YPos = menuImage1.transform.localPosition.y;
			}
			moveTime += 1f;
			break;
		case 41:
			// Idle state: each frame is handed to touch_on_Event.
			touch_on_Event();
			break;
		case 42:
			if (moveTime == 0f)
			{
				moveflag = true;
				chara_elaborated.SetActive(value: false);
				limit_over.SetActive(value: false);
				menber_back.SetActive(value: true);
				listC_data.SetActive(value: true);
				// Re-shows chara_IconObj entries 1 to 12 (3 rows of 4); index 0 is left as it is.
				int num15 = 1;
				for (int i = 0; i < 3; i++)
				{
					for (int j = 0; j < 4; j++)
					{
						chara_IconObj[num15].SetActive(value: true);
						num15++;
					}
				}
			}
			// Runs frames 0 to 20. Frame 20 only counts, so the return to state 41 happens on the
			// call where moveTime is 21.
			if (moveTime <= 20f)
			{
				if (moveTime < 20f)
				{
					float num16 = 0.50555557f * w / 2f;
					float num17 = num16 / 546f * 572f;
					if (h / 2f + num17 / 2f > chara_data.transform.localPosition.y)
					{
						chara_data.transform.localPosition += new Vector3(0f, (h / 2f + num17 / 2f) / 20f, 0f);
					}
				}
				// listC_data rises by (h/2 + num19)/10 during frames 0-9. At frame 10 it gets the
				// new character's sprite, then during frames 10-19 it drops toward num21/2 +
				// 0.05h, so the swap happens at the top of its travel.
				if (moveTime < 10f)
				{
					float num18 = 0.50555557f * w;
					float num19 = num18 / 546f * 572f;
					if (h / 2f + num19 > listC_data.transform.localPosition.y)
					{
						listC_data.transform.localPosition += new Vector3(0f, (h / 2f + num19) / 10f, 0f);
					}
				}
				else if (moveTime < 20f)
				{
					if (moveTime == 10f)
					{
						string text2 = string.Empty;
						if (player_chara_id >= 100)
						{
							text2 = string.Empty + player_chara_id;
						}
						else if (player_chara_id >= 10)
						{
							text2 = "0" + player_chara_id;
						}
						else if (player_chara_id > 0)
						{
							text2 = "00" + player_chara_id;
						}
						Sprite spriteFromAssetBundle2 = GetSpriteFromAssetBundle(date_get.assetBundleCharaS[player_chara_id], "chara_" + text2 + "_01", "png");
						listC_data.GetComponent<Image>().sprite = spriteFromAssetBundle2;
						// mini_chara is given the same sprite as the list image.
						mini_chara.GetComponent<Image>().sprite = spriteFromAssetBundle2;
					}
					float num20 = 0.50555557f * w;
					float num21 = num20 / 546f * 572f;
					if (num21 / 2f < listC_data.transform.localPosition.y)
					{
						listC_data.transform.localPosition += new Vector3(0f, (num21 / 2f + h / 2f * 0.1f - (h / 2f + num21)) / 10f, 0f);
					}
				}
			}
			else
			{
				// Pchecks is zeroed on the way back to state 41.
				menu_switchcount = 41;
				Pchecks = 0;
				tap_time = 0f;
				menuI_YPos = menuImage1.transform.localPosition.y;
			}
			moveTime += 1f;
			break;
		case 43:
			if (backup_menus > 0)
			{
				// With a saved state, the first frame copies the chosen character into the
				// stage-select panel. The panel then slides down h over 20 frames, and control
				// goes back to backup_menus.
				if (moveTime == 0f)
				{
					listC_data.SetActive(value: false);
					menber_select.SetActive(value: false);
					chara_elaborated.SetActive(value: false);
					menber_back.SetActive(value: false);
					// The portrait sprite is chosen by Pchecks, while the name and stats below are
					// chosen by player_chara_id.
					GameObject gameObject = stage_select_menu.transform.Find("chara_set").gameObject;
					GameObject gameObject2 = gameObject.transform.Find("Image").gameObject;
					string text3 = string.Empty;
					if (Pchecks >= 100)
					{
						text3 = string.Empty + Pchecks;
					}
					else if (Pchecks >= 10)
					{
						text3 = "0" + Pchecks;
					}
					else if (Pchecks > 0)
					{
						text3 = "00" + Pchecks;
					}
					Sprite spriteFromAssetBundle3 = GetSpriteFromAssetBundle(date_get.assetBundleCharaS[Pchecks], "chara_" + text3 + "_01", "png");
					gameObject2.GetComponent<Image>().sprite = spriteFromAssetBundle3;
					chara_data.GetComponent<Image>().sprite = spriteFromAssetBundle3;
					// oll_chara_database entries are '&'-separated. Field 1 is the name, field 2
					// is the attribute (1-5), and fields 4-6 are the skill strings for the three
					// bands chosen by num24.
					string[] array = oll_chara_database[player_chara_id].Split('&');
					GameObject gameObject3 = stage_select_menu.transform.Find("chara_gegi").gameObject;
					GameObject gameObject4 = gameObject3.transform.Find("chara_name").gameObject;
					gameObject4.GetComponent<Text>().text = array[1];
					setup_data = string.Empty;
					// Scans every status record and keeps the last one whose first comma field
					// equals player_chara_id. If none matches, setup_data stays empty and indexing
					// field 4 below throws IndexOutOfRangeException.
					for (int k = 0; k < chara_data_count; k++)
					{
						if (chara_database_status[k] != string.Empty)
						{
							string[] array2 = chara_database_status[k].Split(',');
							int num22 = int.Parse(array2[0]);
							if (num22 == player_chara_id)
							{
								setup_data = chara_database_status[k];
							}
						}
					}
					// Status fields used: 1 and 2 feed the skill meter, 3 (num24) is the displayed
					// number and band selector, 4 feeds the gauge, and 6 picks the name frame.
					string[] array3 = setup_data.Split(","[0]);
					float num23 = float.Parse(array3[4]);
					int num24 = int.Parse(array3[3]);
					GameObject gameObject5 = stage_select_menu.transform.Find("emprical_num").gameObject;
					float num25 = 0f;
					// The gauge fill comes from the emprical_value row whose first field equals
					// num24, as (f1 - (f2 - num23)) / f1. For example, f1 = 100, f2 = 250 and
					// num23 = 180 give (100 - 70)/100 = 0.3. With no matching row the fill stays
					// 0.
					for (int l = 0; l < emprical_value_count; l++)
					{
						string[] array4 = emprical_value[l].Split(',');
						if (int.Parse(array4[0]) == num24)
						{
							float num26 = float.Parse(array4[1]) - (float.Parse(array4[2]) - num23);
							num25 = num26 / float.Parse(array4[1]);
						}
					}
					// Digits are stored least significant first, so 137 becomes [7, 3, 1].
					int num27 = start.Digit(num24);
					int num28 = num24;
					int[] array5 = new int[12];
					for (int m = 0; m < num27; m++)
					{
						array5[m] = num28 % 10;
						num28 /= 10;
					}
					// num29 is the x of the first digit shown. It starts one step left for three
					// digits and half a step for two, which centres the row. One step is
					// num31/94*78*0.7, where num31 = 0.28w*82/334.
					float num29 = 0f;
					float num30 = w * 0.28f;
					float num31 = num30 / 334f * 82f;
					if (num27 == 3)
					{
						num29 = (0f - num31) / 94f * 78f * 0.7f;
					}
					else if (num27 == 2)
					{
						num29 = (0f - num31) / 94f * 78f * 0.7f / 2f;
					}
					else
					{
						num29 = 0f;
					}
					// Walks the slots from num_3 down to num_1, so the most significant digit goes
					// leftmost and x grows one step each time. Slots beyond the digit count are
					// hidden; for 42, num_3 is hidden, num_2 shows 4 and num_1 shows 2.
					for (int num32 = 2; num32 > -1; num32--)
					{
						int num33 = num32 + 1;
						GameObject gameObject6 = gameObject5.transform.Find("num_" + num33).gameObject;
						if (num27 > num32)
						{
							gameObject6.transform.localPosition = new Vector3(num29, (0f - num31) * 0.15f, 0f);
							gameObject6.GetComponent<Image>().sprite = num_images_s[array5[num32]];
							gameObject6.SetActive(value: true);
							num29 += num31 / 94f * 78f * 0.7f;
						}
						else
						{
							gameObject6.SetActive(value: false);
						}
					}
					GameObject gameObject7 = gameObject3.transform.Find("gage_main").gameObject;
					// A value of 200 fills the gauge completely with the max sprite; 100-199 keeps
					// the computed fill but also uses the max sprite.
					if (num24 == 200)
					{
						gameObject7.GetComponent<Image>().fillAmount = 1f;
						gameObject7.GetComponent<Image>().sprite = empirical_gagi_max_img;
					}
					else if (num24 >= 100)
					{
						gameObject7.GetComponent<Image>().fillAmount = num25;
						gameObject7.GetComponent<Image>().sprite = empirical_gagi_max_img;
					}
					else
					{
						gameObject7.GetComponent<Image>().fillAmount = num25;
						gameObject7.GetComponent<Image>().sprite = empirical_gagi_img;
					}
					GameObject gameObject8 = gameObject3.transform.Find("Image").gameObject;
					int num34 = int.Parse(array3[6]);
					// Name frame 03 needs num24 >= 100 and field 6 above zero, frame 02 needs only
					// field 6 above zero, and frame 01 is used otherwise.
					if (num24 >= 100 && num34 > 0)
					{
						gameObject8.GetComponent<Image>().sprite = name_waku_03;
					}
					else if (num34 > 0)
					{
						gameObject8.GetComponent<Image>().sprite = name_waku_02;
					}
					else
					{
						gameObject8.GetComponent<Image>().sprite = name_waku_01;
					}
					database_charaRN = int.Parse(array3[1]);
					chara_requirement = int.Parse(array3[2]);
					GameObject gameObject9 = stage_select_menu.transform.Find("gia_data").gameObject;
					GameObject gameObject10 = gameObject9.transform.Find("meter").gameObject;
					gameObject10.SetActive(value: true);
					GameObject gameObject11 = gameObject9.transform.Find("icon").gameObject;
					// The 0.477 factors cancel to chara_requirement / database_charaRN * 0.477.
					// For example, 5 and 10 give 0.2385, and the meter fill becomes 0.4255 after
					// the 0.187 base.
					skill_gage_num = (float)chara_requirement * 0.477f / ((float)database_charaRN * 0.477f) * 0.477f;
					gameObject10.GetComponent<Image>().fillAmount = 0.187f + skill_gage_num;
					// Attribute values outside 1-5 leave the icon and meter sprites as they were.
					if (int.Parse(array[2]) == 1)
					{
						gameObject11.GetComponent<Image>().sprite = attribute_image1;
						gameObject10.GetComponent<Image>().sprite = skill_gagi_img_1;
					}
					if (int.Parse(array[2]) == 2)
					{
						gameObject11.GetComponent<Image>().sprite = attribute_image2;
						gameObject10.GetComponent<Image>().sprite = skill_gagi_img_2;
					}
					if (int.Parse(array[2]) == 3)
					{
						gameObject11.GetComponent<Image>().sprite = attribute_image3;
						gameObject10.GetComponent<Image>().sprite = skill_gagi_img_3;
					}
					if (int.Parse(array[2]) == 4)
					{
						gameObject11.GetComponent<Image>().sprite = attribute_image4;
						gameObject10.GetComponent<Image>().sprite = skill_gagi_img_4;
					}
					if (int.Parse(array[2]) == 5)
					{
						gameObject11.GetComponent<Image>().sprite = attribute_image5;
						gameObject10.GetComponent<Image>().sprite = skill_gagi_img_5;
					}
					// items_1 always copies item_set6's sprite. items_2 unlocks at num24 >= 30 and
					// items_3 at num24 >= 50; below those values they show item_slot_not and their
					// boxes are hidden.
					GameObject gameObject12 = stage_select_menu.transform.Find("item_box").gameObject;
					GameObject gameObject13 = gameObject12.transform.Find("item_set6").gameObject;
					GameObject gameObject14 = stage_select_menu.transform.Find("item_set").gameObject;
					GameObject gameObject15 = gameObject14.transform.Find("items_1").gameObject;
					gameObject15.GetComponent<Image>().sprite = gameObject13.GetComponent<Image>().sprite;
					GameObject gameObject16 = gameObject14.transform.Find("items_2").gameObject;
					if (num24 >= 30)
					{
						gameObject16.GetComponent<Image>().sprite = gameObject13.GetComponent<Image>().sprite;
						item2_box.SetActive(value: true);
					}
					else
					{
						gameObject16.GetComponent<Image>().sprite = item_slot_not;
						item2_box.SetActive(value: false);
					}
					GameObject gameObject17 = gameObject14.transform.Find("items_3").gameObject;
					if (num24 >= 50)
					{
						gameObject17.GetComponent<Image>().sprite = gameObject13.GetComponent<Image>().sprite;
						item3_box.SetActive(value: true);
					}
					else
					{
						gameObject17.GetComponent<Image>().sprite = item_slot_not;
						item3_box.SetActive(value: false);
					}
					// Picks the skill string and tier: num24 >= 100 uses field 6 (tier 2), >= 50
					// uses field 5 (tier 1), and anything lower uses field 4 (tier 0).
					string text4 = string.Empty;
					int num35 = 0;
					if (num24 >= 100)
					{
						text4 = array[6];
						num35 = 2;
					}
					else if (num24 >= 50)
					{
						text4 = array[5];
						num35 = 1;
					}
					else
					{
						text4 = array[4];
					}
					// The skill type comes from field 1 of the string: 1 maps to 4, 2 to 1, 3 to
					// 2, and 5 and 6 stay as they are. In an '@' pair, 2 followed by 3, or 3
					// followed by 2, gives 3. An unlisted value gives 0 for a pair but the raw
					// value for a single string.
					int num36 = 0;
					if (text4.IndexOf("@") >= 0)
					{
						string[] array6 = text4.Split('@');
						string[] array7 = array6[0].Split(',');
						if (int.Parse(array7[1]) == 1)
						{
							num36 = 4;
						}
						if (int.Parse(array7[1]) == 2)
						{
							num36 = 1;
							string[] array8 = array6[1].Split(',');
							if (int.Parse(array8[1]) == 3)
							{
								num36 = 3;
							}
						}
						if (int.Parse(array7[1]) == 3)
						{
							num36 = 2;
							string[] array9 = array6[1].Split(',');
							if (int.Parse(array9[1]) == 2)
							{
								num36 = 3;
							}
						}
						if (int.Parse(array7[1]) == 5)
						{
							num36 = 5;
						}
						if (int.Parse(array7[1]) == 6)
						{
							num36 = 6;
						}
					}
					else
					{
						string[] array10 = text4.Split(',');
						num36 = int.Parse(array10[1]);
						if (int.Parse(array10[1]) == 1)
						{
							num36 = 4;
						}
						if (int.Parse(array10[1]) == 2)
						{
							num36 = 1;
						}
						if (int.Parse(array10[1]) == 3)
						{
							num36 = 2;
						}
						if (int.Parse(array10[1]) == 5)
						{
							num36 = 5;
						}
						if (int.Parse(array10[1]) == 6)
						{
							num36 = 6;
						}
					}
					GameObject gameObject18 = gameObject9.transform.Find("skill_icon").gameObject;
					if (num36 > 0)
					{
						// Icon index = (type - 1) * 3 + tier; for example, type 1 in tier 1 gives
						// 1, and type 6 in tier 2 gives 17. Type 0 leaves the icon unchanged.
						int num37 = (num36 - 1) * 3 + num35;
						gameObject18.GetComponent<Image>().sprite = skill_icons[num37];
					}
				}
				if (moveTime < 20f)
				{
					stage_select_menu.transform.localPosition += new Vector3(0f, (0f - h) / 20f, 0f);
				}
				else
				{
					stage_back.SetActive(value: true);
					// Returns to the saved state with menu_switch_num 5 and clears backup_menus.
					menu_switchcount = backup_menus;
					menu_switch_num = 5;
					backup_menus = 0;
				}
				moveTime += 1f;
				// Leaving the switch here means the exit path below runs only when no state was
				// saved.
				break;
			}
			if (moveTime == 0f)
			{
				chara_elaborated.SetActive(value: false);
				moveflag = true;
				// menuI_YPos becomes the distance from menuImage1's current Y to
				// cos(setenmpt_ragian[0]) * 0.375w, and the slide covers it in 20 steps. For
				// example, y = 500, cos = 1 and w = 1080 give a target of 405, a distance of 95
				// and 4.75 per frame.
				float num38 = Mathf.Cos(setenmpt_ragian[0]) * (w * 0.75f / 2f);
				menuI_YPos = menuImage1.transform.localPosition.y - num38;
				string text5 = string.Empty;
				if (player_chara_id >= 100)
				{
					text5 = string.Empty + player_chara_id;
				}
				else if (player_chara_id >= 10)
				{
					text5 = "0" + player_chara_id;
				}
				else if (player_chara_id > 0)
				{
					text5 = "00" + player_chara_id;
				}
				Sprite spriteFromAssetBundle4 = GetSpriteFromAssetBundle(date_get.assetBundleCharaS[player_chara_id], "chara_" + text5 + "_01", "png");
				chara_data.GetComponent<Image>().sprite = spriteFromAssetBundle4;
				chara_data.GetComponent<Image>().sprite = spriteFromAssetBundle4;
			}
			if (moveTime < 20f)
			{
				float num42 = w * 0.9f;
				float num43 = num42;
				float num44 = num43 * 0.4f / 20f;
				// menu1_moveY drops at twice state 39's rate here, but it is set to 0.45w outright
				// when the slide ends.
				menu1_moveY -= num43 * 0.4f / 20f * 2f;
				float num45 = menuI_YPos / 20f;
				menuImage1.transform.localPosition -= new Vector3(0f, num45, 0f);
				menuImage2.transform.localPosition += new Vector3(num44, 0f, 0f);
				menuImage3.transform.localPosition -= new Vector3(num44, 0f, 0f);
				float num46 = 0.50555557f * w / 2f;
				float num47 = num46 / 546f * 572f;
				if (chara_data.transform.localPosition.y > 0f)
				{
					chara_data.transform.localPosition -= new Vector3(0f, (h / 2f + num47 / 2f) / 20f, 0f);
				}
				menber_select.transform.localPosition += new Vector3(0f, (0f - h) * 0.875f / 20f, 0f);
				float num48 = 0.50555557f * w;
				float num49 = num48 / 546f * 572f;
				if (h + num49 > listC_data.transform.localPosition.y)
				{
					listC_data.transform.localPosition += new Vector3(0f, (h + num49) / 20f, 0f);
				}
			}
			else
			{
				menber_back.SetActive(value: false);
				menber_select.SetActive(value: false);
				menu_switchcount = 1;
				menu_switch_num = 4;
				tap_time = 0f;
				moveflag = false;
				float num50 = w * 0.9f;
				float num51 = num50;
				menu1_moveY = num51 / 2f;
				menuI_YPos = menuImage1.transform.localPosition.y;
			}
			moveTime += 1f;
			break;
		}
	}

	/// <summary>
	/// Shows charaNum as up to three digit sprites in charaNo: num_1 holds the units, num_2 the
	/// tens and num_3 the hundreds. Digits above the hundreds are not shown.
	/// </summary>
	private void chara_no_setup(GameObject charaNo, int charaNum, int selects)
	{
		int num = start.Digit(charaNum);
		int num2 = charaNum;
		int[] array = new int[12];
		for (int i = 0; i < num; i++)
		{
			array[i] = num2 % 10;
			num2 /= 10;
		}
		for (int j = 0; j < 3; j++)
		{
			int num3 = j + 1;
			GameObject gameObject = charaNo.transform.Find("num_" + num3).gameObject;
			if (num > j)
			{
				gameObject.GetComponent<Image>().sprite = num_images_cn[array[j]];
				gameObject.SetActive(value: true);
			}
			else
			{
				// Unused slots get the zero sprite. With selects 2 they are hidden; otherwise they
				// keep their current active state, so 7 can display zero-padded with num_1 = 7 and
				// num_2 and num_3 = 0.
				gameObject.GetComponent<Image>().sprite = num_images_cn[0];
				if (selects == 2)
				{
					gameObject.SetActive(value: false);
				}
			}
		}
	}

	/// <summary>
	/// Opens the scout notice only for selects 1 in state 200, moving to 18, and closes it only for
	/// selects 2 in state 18, returning to 200. Because each check tests a different selects value,
	/// one call never does both, and other combinations do nothing.
	/// </summary>
	public void scout_anauns_check(int selects)
	{
		if (selects == 1 && menu_switchcount == 200)
		{
			menu_switchcount = 18;
			if (player_se)
			{
				select_01.PlayOneShot(select_01.clip);
			}
			scout_back.SetActive(value: false);
			scout_anauns.SetActive(value: true);
			scout_alpha.SetActive(value: true);
		}
		if (selects == 2 && menu_switchcount == 18)
		{
			if (player_se)
			{
				menu_back05.PlayOneShot(menu_back05.clip);
			}
			menu_switchcount = 200;
			scout_anauns.SetActive(value: false);
			scout_alpha.SetActive(value: false);
			scout_back.SetActive(value: true);
		}
	}
}
