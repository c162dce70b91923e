/*
 * Fills the stage-select popup for the chosen stage and the current character in one pass of
 * stage_setup. Numbers are split into digits and their sprites are placed by hand, using a width
 * ai_w held to a 9:16 frame. The character's '&'-separated entry and its ','-separated status
 * record set the experience gauge, name frame, skill meter and skill icon. The experience score
 * and the shared item_setcheck choices decide which item slots show and what they hold, and a
 * choice is reset to zero when that item's stock is gone. Targets, round and score appear only
 * when oll_play_stage reaches stage_clear_number; otherwise a coming-soon panel takes their place.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;

public partial class menu : MonoBehaviour
{
	/// <summary>
	/// It needs stage_select_num, player_chara_id, world_setcount and the database arrays filled in
	/// first. Fields are read with int.Parse and float.Parse, so a missing or non-numeric field
	/// throws part way through, and the UI changes made before that point stay applied.
	/// </summary>
	private void stage_setup()
	{
		stage_select_move = 1;
		stage_select_menu.SetActive (true);
		// The panel is made active at zero scale, so it stays invisible until something else
		// scales it up.
		stage_select_menu.transform.localScale = new Vector3 (0.0f,0.0f,0.0f);

		GameObject stage_name = stage_clear.transform.Find ("stage_name").gameObject;

		// Splits the stage number into keta digits, least significant first. For example, 123
		// gives kuraidata[0]=3, [1]=2 and [2]=1; the array holds up to 12 digits.
		int keta = start.Digit(stage_select_num);
		int num = stage_select_num;
		int[] kuraidata = new int[12];
		//分離後の格納変数
		for(int i = 0; i < keta; i++)
		{
			kuraidata[i] = num % 10;
			num /= 10;
		}


		float aspect;
		// ai_w is the layout width. When the screen is wider than 0.7 of its height it falls back
		// to a 9:16 width, e.g. w=1080 and h=1440 give aspect 0.75 and ai_w=810, so the sizes
		// below keep portrait proportions.
		float ai_w = w;
		aspect = w/h;
		if(aspect > 0.7f){
			ai_w = h * 0.5625f;
		}

		float stage_name_w = ai_w * 0.28f;

		float step_name_h = stage_name_w/316 * 102;
		float keisuu = 0;
		// sabunn is the scaled digit unit: each digit takes sabunn/94*65 of width, and it also
		// sets the small downward offset sabunn*0.15.
		float sabunn =  stage_name_w/334*82;
			
		// Walks from num_4 down to num_1, so the most significant digit is placed first, on the
		// left. keisuu moves half a digit before and after each placement, which puts digit
		// centres at 0.5, 1.5 and 2.5 digit widths from the origin. Slots above the digit count
		// are hidden.
		for (int i = 3; i > -1; i--) {
			
			int ki = i+1;
			GameObject stage_numa = stage_name.transform.Find ("num_"+ki).gameObject;
			if (keta > i) {
				keisuu += sabunn/94*65/2;
				stage_numa.transform.localPosition = new Vector3 (keisuu, -(sabunn*0.15f), 0);
				stage_numa.GetComponent<Image> ().sprite = num_images_s [kuraidata [i]];
				stage_numa.SetActive (true);
				keisuu += sabunn/94*65/2;
			} else {
				stage_numa.SetActive (false);
			}
		}
		// charadata fields used here: 1 is the name, 2 the attribute from 1 to 5, and 4, 5 and 6
		// the skills for the three experience tiers.
		string[] charadata = oll_chara_database[player_chara_id].Split ('&');
		GameObject chara_gegi = stage_select_menu.transform.Find ("chara_gegi").gameObject;
		GameObject chara_name = chara_gegi.transform.Find ("chara_name").gameObject;
		chara_name.GetComponent<Text> ().text = charadata[1];
		// set_stage_data is indexed per world of 40 stages, e.g. world_setcount 2 and stage 45
		// give row 5.
		string[] stage_data = set_stage_data[stage_select_num - (world_setcount - 1) * 40].Split (","[0] );
		setup_data = string.Empty;
		// Finds the status record whose first field is the current character id. Empty slots are
		// skipped, and a later match overwrites an earlier one. The record must exist, because
		// fields 3, 4 and 6 are parsed right after.
		for (int i = 0 ; i < chara_data_count ; i++) {
		if(chara_database_status[i] != string.Empty){
			string[] chara_sitega = chara_database_status[i].Split (',');
			int now_get_charaid = int.Parse (chara_sitega[0]);
			if (now_get_charaid == player_chara_id) {
				setup_data = chara_database_status[i];
				}
			}

		}
		// Status record fields: 1 and 2 feed the skill meter, 3 is the experience score, 4 the
		// progress within that score, and 6 the awake value.
		string[] playerset = setup_data.Split (","[0] );
		int empirical_score = int.Parse (playerset[3]);
		float empirical_par = float.Parse (playerset[4]);
		int playerset_awake= int.Parse (playerset[6]);
		GameObject emprical_num = stage_select_menu.transform.Find ("emprical_num").gameObject;
		float display_par = 0;
		// Uses the emprical_value row whose first field equals the score, with fill = 1 - (field2
		// - progress)/field1. For example, fields 100 and 150 with progress 120 give (100-30)/100
		// = 0.7. With no matching row the fill stays 0.
		for (int i = 0 ; i < emprical_value_count ; i++) {

							string[] emprica_kigo = emprical_value [i].Split (',');
							if (int.Parse (emprica_kigo [0]) == empirical_score) {


				float most_dis = float.Parse (emprica_kigo[1]) - (float.Parse (emprica_kigo[2]) - empirical_par );
								display_par = most_dis / float.Parse (emprica_kigo [1]);
							}
		
		}

		


		GameObject emprical_gage = chara_gegi.transform.Find ("gage_main").gameObject;
		// Score 200 shows a full gauge. From 100 the max-style sprite is used, but with the
		// computed fill.
		if (empirical_score == 200) {
			emprical_gage.GetComponent<Image> ().fillAmount = 1;
			emprical_gage.GetComponent<Image> ().sprite = empirical_gagi_max_img;
		} else if (empirical_score >= 100) {
			emprical_gage.GetComponent<Image> ().fillAmount = display_par;
			emprical_gage.GetComponent<Image> ().sprite = empirical_gagi_max_img;
		} else {
			emprical_gage.GetComponent<Image> ().fillAmount = display_par;
			emprical_gage.GetComponent<Image> ().sprite = empirical_gagi_img;
		}

		GameObject name_waku = chara_gegi.transform.Find ("Image").gameObject;
		int get_chara_awake = int.Parse (playerset [6]);
		// Frame 03 needs both a score of 100 or more and awake above 0. Awake alone gives 02, and
		// a high score without awake still gets 01.
		if (empirical_score >= 100 && get_chara_awake >0) {
			name_waku.GetComponent<Image> ().sprite = name_waku_03;
		} else if (get_chara_awake > 0) {
			name_waku.GetComponent<Image> ().sprite = name_waku_02;
		} else {
			name_waku.GetComponent<Image> ().sprite = name_waku_01;
		}
		keta = start.Digit(empirical_score);
		num = empirical_score;
		kuraidata = new int[12];
		//分離後の格納変数
		for(int i = 0; i < keta; i++)
		{
			kuraidata[i] = num % 10;
			num /= 10;
		}


		// The score digits are centred on 0. With step s = sabunn/94*78*0.7, three digits sit at
		// -s, 0 and s, two at -s/2 and s/2, and a single digit at 0.
		if (keta == 3) {
			keisuu = -(sabunn/94*78*0.7f);
		} else if (keta == 2) {
			keisuu = -(sabunn/94*78*0.7f/2);
		} else {
			keisuu = 0;

		}
			
		for (int i = 2; i > -1; i--) {
			
			int ki = i+1;
			GameObject stage_numa = emprical_num.transform.Find ("num_"+ki).gameObject;
			if (keta > i) {
				stage_numa.transform.localPosition = new Vector3 (keisuu, -(sabunn*0.15f), 0);
				stage_numa.GetComponent<Image> ().sprite = num_images_s [kuraidata [i]];
				stage_numa.SetActive (true);
				keisuu += sabunn/94*78*0.7f;
			} else {
				stage_numa.SetActive (false);
			}
		}
		database_charaRN = int.Parse (playerset [1]);
		chara_requirement = int.Parse (playerset [2]);
		GameObject gia_main = stage_select_menu.transform.Find ("gia_data").gameObject;
		GameObject skill_gage = gia_main.transform.Find ("meter").gameObject;
		GameObject attribute_gege_img = gia_main.transform.Find ("icon").gameObject;
		// The 0.477 factors reduce to req/RN*0.477, so the fill runs from 0.187 at zero
		// requirement to 0.664 when chara_requirement equals database_charaRN. For example, 50 of
		// 100 gives 0.4255.
		skill_gage_num = (chara_requirement * 0.477f) / (database_charaRN* 0.477f) * 0.477f;
		skill_gage.GetComponent<Image> ().fillAmount = 0.187f + skill_gage_num;
		// Attribute values outside 1 to 5 match no branch and leave the previous sprites in place.
		if (int.Parse (charadata [2]) == 1) {
		attribute_gege_img.GetComponent<Image> ().sprite = attribute_image1;
			skill_gage.GetComponent<Image> ().sprite = skill_gagi_img_1;
		}
		if (int.Parse (charadata [2]) == 2) {
		attribute_gege_img.GetComponent<Image> ().sprite = attribute_image2;
			skill_gage.GetComponent<Image> ().sprite = skill_gagi_img_2;
		}
		if (int.Parse (charadata [2]) == 3) {
		attribute_gege_img.GetComponent<Image> ().sprite = attribute_image3;
			skill_gage.GetComponent<Image> ().sprite = skill_gagi_img_3;
		}
		if (int.Parse (charadata [2]) == 4) {
		attribute_gege_img.GetComponent<Image> ().sprite = attribute_image4;
			skill_gage.GetComponent<Image> ().sprite = skill_gagi_img_4;
		}
		if (int.Parse (charadata [2]) == 5) {
		attribute_gege_img.GetComponent<Image> ().sprite = attribute_image5;
			skill_gage.GetComponent<Image> ().sprite = skill_gagi_img_5;
		}
		string get_skill = string.Empty;
		int zokusei= 0;
		// The tier picks the skill string and the zokusei column: a score of 100 or more uses
		// field 6 and column 2, 50 or more uses field 5 and column 1, and anything lower uses
		// field 4 and column 0.
		if (empirical_score >= 100) {
			get_skill = charadata [6];
			zokusei = 2;
		} else if (empirical_score >= 50) {
			get_skill = charadata [5];
			zokusei = 1;
		} else {
			get_skill = charadata [4];
		}
	int numm = 0;
		// A skill is 'x,type' or two such parts joined by '@'. Types map to icon rows 2→1, 3→2,
		// 1→4, 5→5 and 6→6, and the pair 2 then 3, or 3 then 2, becomes row 3. In the '@' form an
		// unmapped first type leaves numm at 0. In the single form numm starts from the raw type,
		// so 4 or any other value passes through unchanged.
		if ( 0 <= get_skill.IndexOf("@")){
			string[] newset_skill = get_skill.Split ('@');
			string[] skill_part1 = newset_skill [0].Split (',');
			if (int.Parse(skill_part1[1]) == 1) {
				numm = 4;
			}
			if (int.Parse(skill_part1[1]) == 2) {
				numm = 1;
				string[] skill_part2 = newset_skill [1].Split (',');
				if (int.Parse(skill_part2[1]) == 3) {
					numm = 3;
				}
			}
			if (int.Parse(skill_part1[1]) == 3) {
				numm = 2;
				string[] skill_part2 = newset_skill [1].Split (',');
				if (int.Parse(skill_part2[1]) == 2) {
					numm = 3;
				}
			}
			if (int.Parse(skill_part1[1]) == 5) {
				numm = 5;
			}
			if (int.Parse(skill_part1[1]) == 6) {
				numm = 6;
			}
		} else {
			string[] skill_part1 = get_skill.Split (',');
			numm = int.Parse (skill_part1 [1]);
			if (int.Parse(skill_part1[1]) == 1) {
				numm = 4;
			}
			if (int.Parse(skill_part1[1]) == 2) {
				numm = 1;
			}
			if (int.Parse(skill_part1[1]) == 3) {
				numm = 2;
			}
			if (int.Parse(skill_part1[1]) == 5) {
				numm = 5;
			}
			if (int.Parse(skill_part1[1]) == 6) {
				numm = 6;
			}
		}

		GameObject skill_icon = gia_main.transform.Find ("skill_icon").gameObject;
		if (numm > 0) {
			// Icons are stored three per row, one per tier column; for example, row 3 with zokusei
			// 1 gives index 7. When numm is 0 or less the icon is left unchanged.
			int num__ = ((numm - 1)*3 )+zokusei;
			skill_icon.GetComponent<Image> ().sprite = skill_icons[num__];
		}

		// The item_set6 sprite is the base frame copied into each open slot; slot 1 is always
		// given it.
		GameObject item_set = stage_select_menu.transform.Find ("item_set").gameObject;
		GameObject bag_item_box = stage_select_menu.transform.Find ("item_box").gameObject;
		GameObject bag_item =bag_item_box.transform.Find ("item_set6").gameObject;
		GameObject ai_item;
		GameObject item1_box = item_set.transform.Find ("items_1").gameObject;
		item1_box.GetComponent<Image> ().sprite = bag_item.GetComponent<Image> ().sprite;
		GameObject item2_box = item_set.transform.Find ("items_2").gameObject;
		// Slot 2 opens at score 30 and slot 3 at 50, but only while the matching item_slot_open
		// flag is false. The sprite is set on the child found under item_set, while visibility is
		// toggled on the class field of the same name.
		if (empirical_score >= 30 && item_slot_open1 == false) {
			item2_box.GetComponent<Image> ().sprite = bag_item.GetComponent<Image> ().sprite;
			this.item2_box.SetActive (true);
		} else {
			item2_box.GetComponent<Image> ().sprite = item_slot_not;
			this.item2_box.SetActive (false);
		}
		GameObject item3_box = item_set.transform.Find ("items_3").gameObject;
		if (empirical_score >= 50 && item_slot_open2 == false) {
			item3_box.GetComponent<Image> ().sprite = bag_item.GetComponent<Image> ().sprite;
			this.item3_box.SetActive (true);
		} else {
			item3_box.GetComponent<Image> ().sprite = item_slot_not;
			this.item3_box.SetActive (false);
		}
		// For each slot k, item_setcheck[k] holds the chosen item from 1 to 6. When that item's
		// count in back_player_itemList is 0 or less, the choice is reset to 0 and the slot keeps
		// its frame. Otherwise the sprite of item_set{i} is copied into the slot's Image child.
		// Each slot matches at most one i, so each is handled once.
		for (int i = 1; i < 7; i++) {
		if (item_setcheck [1] == i) {
			if (back_player_itemList [i] <= 0) {
				item_setcheck [1] = 0;
			}
			if (item_setcheck [1] >0) {
				bag_item =bag_item_box.transform.Find ("item_set" + item_setcheck [1]).gameObject;
				ai_item = item1_box.transform.Find ("Image").gameObject;
				ai_item.GetComponent<Image> ().sprite = bag_item.GetComponent<Image> ().sprite;
			}
		}
		if (item_setcheck [2] == i) {
			if (back_player_itemList [i] <= 0) {
				item_setcheck [2] = 0;
			}
			if (item_setcheck [2] >0) {


			bag_item =bag_item_box.transform.Find ("item_set"+ item_setcheck [2]).gameObject;
			ai_item = item2_box.transform.Find ("Image").gameObject;
			ai_item.GetComponent<Image> ().sprite = bag_item.GetComponent<Image> ().sprite;
			}
		}
		if (item_setcheck [3] == i){
			if (back_player_itemList [i] <= 0) {
				item_setcheck [3] = 0;
			}
			if (item_setcheck [3] >0) {
			bag_item =bag_item_box.transform.Find ("item_set"+item_setcheck [3]).gameObject;
			ai_item = item3_box.transform.Find ("Image").gameObject;
			ai_item.GetComponent<Image> ().sprite = bag_item.GetComponent<Image> ().sprite;
			}
		}
		}
		// Collects up to three targets from stage_data fields 4, 6 and 8, skipping empty or
		// non-positive ones. tyu counts them and F keeps each one's field index. Type 1 is counted
		// in c_1 and A, and other types in c_2 and B.
		if (oll_play_stage >= stage_clear_number) {
			int c_1 = 0;
			int[] A = new int[3];
			int c_2 = 0;
			int[] B = new int[3];
			int[] F = new int[3];
			int tyu = 0;
			if (stage_data [4] != string.Empty && int.Parse(stage_data [4]) > 0) {
				if (int.Parse(stage_data [4]) == 1) {
					c_1 ++;
					A[tyu] = c_1;
				} else {
					c_2++;
					B[tyu] = c_2;
				}

				F[tyu] = 4;
				tyu++;
			}
			if (stage_data [6] != string.Empty && int.Parse(stage_data [6]) > 0) {
				if (int.Parse(stage_data [6]) == 1) {
					c_1++;
					A[tyu] = c_1;
				} else {
					c_2++;
					B[tyu] = c_2;
				}
				F[tyu] = 6;
				tyu++;
			}
			if (stage_data [8] != string.Empty && int.Parse(stage_data [8]) > 0) {
				if (int.Parse(stage_data [8]) == 1) {
					c_1++;
					A[tyu] = c_1;

				} else {
					c_2++;
					B[tyu] = c_2;
				}
			

				F[tyu] = 8;
				tyu++;
			}


			//スコア
				keta = start.Digit(int.Parse(stage_data [2]));
				// The stage value in field 2 is written into the same num_ objects under
				// stage_name with the same layout, so it replaces the stage number drawn earlier.
				num = int.Parse(stage_data [2]);
				kuraidata = new int[12];
				//分離後の格納変数
				for(int i = 0; i < keta; i++)
				{
					kuraidata[i] = num % 10;
					num /= 10;
				}
		
				keisuu = 0;
				for (int i = 3; i > -1; i--) {
					
					int ki = i+1;
					GameObject stage_numa = stage_name.transform.Find ("num_"+ki).gameObject;
					if (keta > i) {
						keisuu += sabunn/94*65/2;
						stage_numa.transform.localPosition = new Vector3 (keisuu, -(sabunn*0.15f), 0);
						stage_numa.GetComponent<Image> ().sprite = num_images_s [kuraidata [i]];
						stage_numa.SetActive (true);
						keisuu += sabunn/94*65/2;
					} else {
						stage_numa.SetActive (false);
					}
				}
			float stage_bar_posx = ai_w * 0.8f;
			float stage_bar_posy = h * 0.4f;
			float stage_bar_w = ai_w * 0.25f;
			float stage_bar_h = stage_bar_w/871*554;
			// The label box side is stage_target_h*5, where stage_target_h is 0.064*ai_w cut to an
			// int.
			int stage_target_h = (int)(stage_bar_posx *0.08f);
			float stage_tagetPar_posX = -(stage_bar_posx/2) + (stage_bar_w/ 2);
			float stage_tagetPar_posY = 0;
			// The row start depends on the target count, in units of ai_w*0.25: one target starts
			// at 0, two at -0.75 units and three at -1.125 units.
			if (tyu == 1) {
				stage_tagetPar_posX = 0;
			}
			if (tyu == 2) {
				stage_tagetPar_posX = -(stage_bar_w * 0.75f);
			}
			if (tyu == 3) {
				stage_tagetPar_posX = -(stage_bar_w * 0.75f *1.5f);
			}

			if (c_2 ==1) {
				stage_tagetPar_posY = 0;
			}
			if (c_2 ==2) {
				stage_tagetPar_posY = -(stage_bar_w * 0.75f);
			}
			if (c_2 == 3) {
				stage_tagetPar_posY = -(stage_bar_w * 0.75f *1.5f);
			}
			float stage_tageth = (h/2 * 0.491f);

			// Inside the loop the step uses stage_bar_w = ai_w*871/1080, which both branches set:
			// 0.34375 of it with three targets and 0.4125 with fewer. With ai_w=1080, three
			// targets land near x -304, -4 and 295, and two at -202.5 and 156.8. All of them use y
			// = h*0.2455.
			for (int i = 0; i < tyu; i++) {
				int num_i = i+1;
				if (A [i] > 0) {
					stage_bar_w = ai_w/1080*871;
					stage_bar_h = ai_w/1080*554;
				} else {
					stage_bar_w = ai_w/1080*871;
					stage_bar_h = ai_w/1080*554;
				}
				int nunu = F[i];

				GameObject stage_bar  =stage_clear.transform.Find ("target_"+num_i).gameObject;	
				stage_bar.SetActive (true);
				stage_bar.transform.localScale = new Vector3 (1, 1,1);
				stage_bar.transform.localPosition = new Vector3 (stage_tagetPar_posX, stage_tageth, 0);
					// Types 1, 3 and 4 read field nunu+1 as 'image@count' to pick the sprite. Type
					// 2 always uses the first image and takes its size from w instead of ai_w.
					if (stage_data [nunu] == "1") {
					string[] aaa = stage_data [nunu+1].Split ("@"[0]);
					int bbb = int.Parse (aaa [0]);
					stage_bar.GetComponent<RectTransform> ().sizeDelta = new Vector2 (ai_w * 0.25f, ai_w * 0.25f/871*544);
					stage_bar.GetComponent<Image> ().sprite = tareget1_images [bbb];
					}
					if (stage_data [nunu] == "4") {
					string[] aaa = stage_data [nunu+1].Split ("@"[0]);
					int bbb = int.Parse (aaa [0]);
					stage_bar.GetComponent<RectTransform> ().sizeDelta = new Vector2 (ai_w * 0.25f, ai_w * 0.25f/871*544);
					stage_bar.GetComponent<Image> ().sprite = tareget4_images [bbb];
					}
					if (stage_data [nunu] == "3") {
				string[] aaa = stage_data [nunu+1].Split ("@"[0]);
					int bbb = int.Parse (aaa [0]);
					stage_bar.GetComponent<RectTransform> ().sizeDelta = new Vector2 (ai_w * 0.25f, ai_w * 0.25f/871*544);
					stage_bar.GetComponent<Image> ().sprite = tareget3_images [bbb];
					}
					if (stage_data [nunu] == "2") {
					stage_bar.GetComponent<RectTransform> ().sizeDelta = new Vector2 (w * 0.25f, w * 0.25f/871*544);
					stage_bar.GetComponent<Image> ().sprite = tareget2_images [0];
					}

				// Each label sits 0.055*ai_w right of its target, at 95.7% of the target's height.
				// It shows the count after '@', so field nunu+1 must contain '@' for every type,
				// including 2.
				GameObject stage_bar_taget = stage_clear.transform.Find ("taget_text"+num_i).gameObject;	
				stage_bar_taget.SetActive (true);
				stage_bar_taget.GetComponent<RectTransform> ().sizeDelta = new Vector2 (stage_target_h*5, stage_target_h*5);

				if (A [i] > 0) {
					if (tyu >= 3) {
						stage_tagetPar_posX +=(stage_bar_w * 0.275f + stage_bar_w * 0.25f * 0.275f);
					} else {
						stage_tagetPar_posX +=(stage_bar_w * 0.275f + stage_bar_w * 0.5f * 0.275f);
					}
					stage_bar_taget.transform.localPosition = new Vector3 (stage_bar.transform.localPosition.x + ai_w * 0.25f * 0.22f, (stage_bar.transform.localPosition.y)*0.957f, 0);
				} else {
					if (tyu >= 3) {
						stage_tagetPar_posX +=(stage_bar_w * 0.275f + stage_bar_w * 0.25f * 0.275f);
					} else {
						stage_tagetPar_posX +=(stage_bar_w * 0.275f + stage_bar_w * 0.5f * 0.275f);
					}
					stage_bar_taget.transform.localPosition = new Vector3 (stage_bar.transform.localPosition.x + ai_w * 0.25f * 0.22f, (stage_bar.transform.localPosition.y)*0.957f, 0);
				}

				string[] bbb1 = stage_data [nunu+1].Split ("@"[0]);

				int ccc = int.Parse (bbb1[1]);
						GameObject num_get =stage_bar_taget.transform.Find ("Text").gameObject;	
						num_get.GetComponent<Text> ().text = "" + ccc;

			}
				// Hides the target slots past the count; for example, a tyu of 1 hides target_2
				// and target_3.
				for (int i = tyu+1; i < 4; i++) {
					int gggg = i;
					GameObject stage_bar  =stage_clear.transform.Find ("target_" + gggg).gameObject;	
					stage_bar.SetActive (false);
					GameObject stage_bar_taget=stage_clear.transform.Find ("taget_text"+gggg).gameObject;	
					stage_bar_taget.SetActive (false);

				}
			GameObject round = stage_select_menu.transform.Find ("round").gameObject;
			GameObject round_img = round.transform.Find ("round_img").gameObject;
				int num_ = 1;
			// Field 10 picks the round image when it is positive; an empty or non-positive value
			// falls back to index 1.
			if (stage_data [10] != string.Empty && int.Parse(stage_data [10]) > 0) {
				num_ = int.Parse(stage_data [10]);
				}
			round_img.GetComponent<Image> ().sprite = round_image [num_];

			GameObject stage_icon_set  = stage_select_menu.transform.Find ("coming_soon").gameObject;		

			stage_icon_set.SetActive (false);
		} else {

			// Below the required play progress, all three targets are hidden and the coming-soon
			// panel is shown, while the stage-number digits stay as drawn above.
			for (int i = 1; i < 4; i++) {
			GameObject stage_bar  =stage_clear.transform.Find ("target_" + i).gameObject;	
					stage_bar.SetActive (false);
			GameObject stage_bar_taget=stage_clear.transform.Find ("taget_text"+i).gameObject;	
					stage_bar_taget.SetActive (false);

			}



			GameObject stage_icon_set  = stage_select_menu.transform.Find ("coming_soon").gameObject;
			stage_icon_set.SetActive (true);
		}

		// Activated on both branches, after the panel has been filled.
		stage_selet_aPalne.SetActive (true);

	}

	}
