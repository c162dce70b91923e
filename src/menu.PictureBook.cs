/*
 * Builds the picture-book screens (a 16-slot character list and a per-character detail panel) and
 * handles several settings-panel actions for the menu component. picbook_load fills one page and
 * stores its page index in picbook_select_list. picbook_visible then adds a slot number to 16
 * times that index, so a page should be loaded before a slot is opened. Both parse '&'-separated
 * master records from oll_chara_database and ','-separated player records from
 * chara_database_status, and draw multi-digit counts with up to three digit sprites. The other
 * methods move between panels by testing and setting menu_switchcount and menu_switch_num, and
 * send notification and name changes through HttpPost coroutines.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public partial class menu : MonoBehaviour {
	
	/// <summary>
	/// Opens the detail panel for slot select_num of the current page; e.g. page 2, slot 3 gives
	/// character 16*2+3 = 35. Nothing happens unless player_charaList marks that character as
	/// owned. menu_switchcount is overwritten with 592 further down, so the back target is recorded
	/// first: 41 (the character list) when coming from there, otherwise 0.
	/// </summary>
	public void picbook_visible(int select_num) //図鑑のキャラ表示
	{
		int review_cpunum = (16 * picbook_select_list) + select_num;
		if (menu_switchcount == 41)  //キャラ一覧
		{
			menu_backcount = 41;
			
		}else{
			menu_backcount = 0; 
		}
		
		if (player_charaList [review_cpunum]) {
			GameObject standing = picbook_elaborated.transform.Find ("standing").gameObject;
			// charaselect_flag is one-shot: when set, the panel shows the ok/back pair instead of
			// the plain back button, and it is then cleared so the next opening shows the plain
			// back button again.
			if (charaselect_flag == true) {
				GameObject backButton = standing.transform.Find("backButton").gameObject;
				backButton.SetActive (false);
				GameObject chara_ok = standing.transform.Find("chara_ok").gameObject;
				chara_ok.SetActive (true);
				GameObject chara_back = standing.transform.Find("chara_back").gameObject;
				chara_back.SetActive (true);
				charaselect_flag = false;
			} else {
				GameObject backButton = standing.transform.Find("backButton").gameObject;
				backButton.SetActive (true);
				GameObject chara_ok = standing.transform.Find("chara_ok").gameObject;
				chara_ok.SetActive (false);
				GameObject chara_back = standing.transform.Find("chara_back").gameObject;
				chara_back.SetActive (false);
			}
			if (player_se) {
				chara_select01c.PlayOneShot (chara_select01c.clip);
			}
			
			menu_switchcount = 592;
			picbook_elaborated.SetActive (true);
			select_num = review_cpunum;	//表示中のページの番号
			string nums_ss = string.Empty;
			// Pads to three digits: 7 → "007", 35 → "035", 120 → "120"; 0 or a negative leaves an
			// empty string. The result feeds both the "No." label and the image asset name.
			if (select_num >= 100) {
				nums_ss = string.Empty + select_num;
			} else if (select_num >= 10) {
				nums_ss = "0" + select_num;
			} else if (select_num > 0) {
				nums_ss = "00" + select_num;
			}
			// Master fields read below: 1 name, 2 skill type number, 4–6 skill data per level
			// tier, 8–10 skill level labels.
			string[] oll_charas = oll_chara_database [review_cpunum].Split ('&');
			// Keeps the last player record whose first field equals the character number; if none
			// matches, setup_data keeps whatever an earlier call left in it.
			for (int kl = 0; kl < chara_data_count; kl++) {
				if (chara_database_status [kl] != string.Empty) {
					string[] charaBox = chara_database_status [kl].Split (',');
					int oo = int.Parse (charaBox [0]);
					if (oo == review_cpunum) {
						setup_data = chara_database_status [kl];
					}
				}
			}
			
			// Player fields used here: 1 count, 2 requirement, 3 level, 4 soul value, 6 limit
			// value.
			string[] setup_data2 = setup_data.Split (","[0]);
			int levels = int.Parse (setup_data2 [3]);
			// Frame tier: limit above 0 with level 100 or more picks the gold set, limit above 0
			// alone picks silver, anything else picks normal.
			int limits = int.Parse (setup_data2 [6]);
			//レアリティに応じて表示を変える
			if ((limits > 0) && (levels >= 100)) {
				picbook_gia.GetComponent <Image> ().sprite = backGear_g;
				standing.GetComponent <Image> ().sprite = standing_img_g;
			} else if (limits > 0) {
				picbook_gia.GetComponent <Image> ().sprite = backGear_s;
				standing.GetComponent <Image> ().sprite = standing_img_s;
			} else {
				picbook_gia.GetComponent <Image> ().sprite = backGear_n;
				standing.GetComponent <Image> ().sprite = standing_img_n;
			}
			GameObject objs1 = standing.transform.Find ("chara_name").gameObject;
			objs1.GetComponent <Text> ().text = oll_charas [1];
			GameObject objs2 = standing.transform.Find ("chara_id").gameObject;
			objs2.GetComponent <Text> ().text = "No." + nums_ss;
			GameObject chara = picbook_elaborated.transform.Find ("chara_image").gameObject;

			Sprite image_s = null;

			// select_num holds review_cpunum from above, so the No. text and this image follow
			// the page offset like the name.
			image_s = GetSpriteFromAssetBundle (date_get.assetBundleCharaS[select_num], "chara_" + nums_ss + "_01","png");
            chara.GetComponent <Image> ().sprite = image_s;
			chara.GetComponent <SpriteRenderer> ().sprite = image_s;
			// Sprite bounds are in world units; scaling by 100 gives the size that the 1080-wide
			// reference below is applied to.
			float sp_w_imgX = (image_s.bounds.size.x) * 100;
			float sp_w_imgY = (image_s.bounds.size.y) * 100;

			//画像サイズ

			float picWidth = w;
			float sp_wc = w / h;

			// Above a 0.7 width/height ratio the width is capped at a 9:16 share of the height;
			// e.g. w=1200, h=1600 gives 0.75, so picWidth = 900.
			if (sp_wc > 0.7f) {
				picWidth = h * 0.5625f;
			}

			// Scales the sprite by picWidth/1080; e.g. picWidth 540 turns a 600×800 sprite into
			// 300×400, and the 1.1 local scale enlarges it further.
			chara.GetComponent <RectTransform> ().sizeDelta = new Vector2 ((picWidth / 1080) * sp_w_imgX, (picWidth / 1080) * sp_w_imgY);
			chara.transform.localScale = new Vector3 (1.1f, 1.1f, 1f);
			
			
			// 星数表示
			GameObject objs1_3 = picbook_elaborated.transform.Find ("lv_setnum").gameObject;		
			GameObject objs1_4 = objs1_3.transform.Find ("num_1").gameObject;
			objs1_4.SetActive (false);
			GameObject objs1_5 = objs1_3.transform.Find ("num_2").gameObject;
			objs1_5.SetActive (false);	
			GameObject objs1_6 = objs1_3.transform.Find ("num_3").gameObject;
			objs1_6.SetActive (false);			
			if (levels > 0) {
				
				// start.Digit's result is used as the digit count. Digits are stored least
				// significant first, so 123 becomes [3,2,1].
				int level_lengths = start.Digit (levels);
				int level_counts = levels;
				int[] level_digit = new int[5];
				for (int jkl=0; jkl<level_lengths; jkl++) {
				 	level_digit[jkl] = level_counts % 10;
				    level_counts /= 10;
				}
				float irab = 0;
			
				// Centres the row, since each digit steps w*0.029 to the right: three digits start
				// one step left, two digits half a step left. With w=1000 and three digits the
				// positions are -29, 0 and 29.
				if (level_lengths == 3) {
					irab = -(w*0.029f);
				}else if (level_lengths == 2) {
					irab = -(w*0.029f)/2f;
				}else {
					irab = 0;
				}
				
				// Walks the slots from num_3 down to num_1, so the highest stored digit is placed
				// leftmost. Slots at or above the digit count are hidden; for 45 the tens digit
				// goes to num_2 at -14.5 and the units to num_1 at 14.5 (w=1000).
				for (int gfs=2;gfs > -1; gfs--) {
					int cgx = gfs+1;
					GameObject level_nums = objs1_4;
					if (cgx == 3) {
						level_nums = objs1_6;
					}  if (cgx == 2) {
						level_nums =objs1_5;
					}  if (cgx == 1) {
						level_nums =objs1_4;
					} 
					if (level_lengths > gfs) {
						level_nums.transform.localPosition = new Vector3(irab,0,0);
						level_nums.GetComponent <Image> ().sprite = num_images_s[level_digit[gfs]];
						level_nums.SetActive (true);
						irab += w*0.029f;
					} else {
						level_nums.SetActive (false);
					}
				}
			}


			// 限界突破表示
			GameObject objs1_1 = standing.transform.Find ("setnum").gameObject;		
			GameObject objs1_2 = objs1_1.transform.Find ("num_1").gameObject;
			objs1_2.SetActive (false);
			GameObject objs1_7 = objs1_1.transform.Find ("num_2").gameObject;
			objs1_7.SetActive (false);	
			GameObject objs1_8 = objs1_1.transform.Find ("num_3").gameObject;
			objs1_8.SetActive (false);	
			// Limit-break count from chara_limit_data, drawn with the same digit method but wider
			// 0.039*w spacing; a count of 0 leaves all three slots hidden.
			if (chara_limit_data[review_cpunum] > 0) {
				
				int limit_lengths = start.Digit (chara_limit_data[review_cpunum]);
				int limit_counts = chara_limit_data[review_cpunum];
				int[] limit_digit = new int[5];
				for (int jkl=0; jkl<limit_lengths; jkl++) {
					limit_digit[jkl] = limit_counts % 10;
					limit_counts /= 10;
				}
				float irab = 0;
				
				if (limit_lengths == 3) {
					irab = -(w*0.039f);
				}else if (limit_lengths == 2) {
					irab = -(w*0.039f)/2f;
				}else {
					irab = 0;
				}
				
				for (int gfs=2;gfs > -1; gfs--) {
					int cgx = gfs+1;
					GameObject limit_nums = objs1_2;
					if (cgx == 3) {
						limit_nums = objs1_8;
					}  if (cgx == 2) {
						limit_nums =objs1_7;
					}  if (cgx == 1) {
						limit_nums =objs1_2;
					} 
					if (limit_lengths > gfs) {
						limit_nums.transform.localPosition = new Vector3(irab,0,0);
						limit_nums.GetComponent <Image> ().sprite = num_images_s[limit_digit[gfs]];
						limit_nums.SetActive (true);
						irab += w*0.039f;
					} else {
						limit_nums.SetActive (false);
					}
				}
			}
			
			GameObject objs15 = standing.transform.Find ("skill_level").gameObject;		

			GameObject objs16 = standing.transform.Find ("skill_type").gameObject;		
			// Chooses one of five sprite sets further down; a value outside 1–5 leaves the sprites
			// from the previous display in place.
			int skill_typeN = int.Parse (oll_charas [2]);

			
			GameObject objs17 = objs16.transform.Find ("Text").gameObject;		
			// The "×n" label shows player field 1.
			objs17.GetComponent <Text> ().text = "×" + setup_data2 [1] + "個消す";

			//スキルレベル計算・必要ゲージ量計算
			string skill_levels = string.Empty;
			string skill_leveltext = "名称";
			string skill_Samerity = string.Empty;
			int limitBreak = 0;
			// Level tiers: 100 or more uses master fields 6 and 10 and icon column 2; 50–99 uses
			// fields 5 and 9 and column 1; below 50 uses fields 4 and 8 and column 0.
			if (levels >= 100) {
				skill_levels = oll_charas [6];
				skill_leveltext = oll_charas [10];
				skill_Samerity = "MAX";
				limitBreak = 2;
			} else if (levels >= 50) {
				skill_levels =oll_charas [5];
				skill_leveltext =oll_charas [9];
				skill_Samerity = "2";
				limitBreak = 1;
			} else {
				skill_levels =oll_charas [4];
				skill_leveltext =oll_charas [8];
				skill_Samerity = "1";
			}

			
			string skill_levels_sh = string.Empty;
			skill_levels_sh = skill_leveltext;
			float all_empirical_value = 0;
			if (emprical_value[levels - 1] != string.Empty) {
				string[] empiricalv = emprical_value [levels - 1].Split (',');
				all_empirical_value = float.Parse(empiricalv[2]);
			}
			//この魂
			float empirical = float.Parse(setup_data2 [4]);
			//この魂・いままでの魂
			float all_empirical = float.Parse(setup_data2 [6]);
			

			//魂ゲージ
			float empirical_gage = 0;
			// Finds the soul-table row for the current level. Field 1 is that level's span and
			// field 2 its cumulative total. fill = (span − (total − soul)) / span; e.g. span 100,
			// total 500, soul 450 gives (100 − 50)/100 = 0.5. If no row matches, the gauge stays
			// at 0.
			for (int ef = 0; ef < emprical_value_count; ef++) {
				string[] empirical_values = emprical_value[ef].Split (',');
				if (int.Parse(empirical_values[0]) == levels) {
					float all_empirical_valueR_0 = float.Parse (empirical_values [1]) - (float.Parse (empirical_values [2]) - empirical);
					empirical_gage = all_empirical_valueR_0 / float.Parse(empirical_values [1]);
				}
			}
			//必要な魂を表示
			GameObject objs15_5 = picbook_elaborated.transform.Find ("level_gage").gameObject;		
			GameObject objs15_g = objs15_5.transform.Find ("empirical_value").gameObject;
			if (levels == 200) {
				objs15_g.GetComponent <Image> ().fillAmount = 1;
				objs15_g.GetComponent <Image> ().sprite = empirical_gagi_max_img;
			} 
			
			// From level 100 the max-style sprite is used; the fill amount is the same computed
			// gauge in both branches.
			if (levels >= 100) {
				objs15_g.GetComponent <Image> ().fillAmount = empirical_gage;
				objs15_g.GetComponent <Image> ().sprite = empirical_gagi_max_img;
			} else {
				objs15_g.GetComponent <Image> ().fillAmount = empirical_gage;
				objs15_g.GetComponent <Image> ().sprite = empirical_gagi_img;
			}
			

			//スキル効果決定
			int skill_type = 0;
			// The skill string may hold two '@'-separated entries. The second field of the first
			// entry maps 1→4, 2→1, 3→2, 5→5, 6→6, and a 2 paired with a 3 (in either order)
			// becomes 3. In this branch any other code leaves 0, so the icon is not changed.
			if (0 <= skill_levels.IndexOf("@")) {
				string[] skill_levelcs = skill_levels.Split ('@');
				string[] skill_levelc = skill_levelcs [0].Split (',');
				
				if (int.Parse(skill_levelc[1]) == 1) {
					skill_type = 4;
				} if (int.Parse(skill_levelc[1]) == 2) {
					skill_type = 1;
					string[] skill_levelc2 = skill_levelcs [1].Split (',');
					if (int.Parse(skill_levelc2[1]) == 3) {
						skill_type = 3;
					}
				} if (int.Parse(skill_levelc[1]) == 3) {
					skill_type = 2;
					string[] skill_levelc2 = skill_levelcs [1].Split (',');
					if (int.Parse(skill_levelc2[1]) == 2) {
						skill_type = 3;
					}
				}  if (int.Parse(skill_levelc[1]) == 5) {
					skill_type = 5;
				}  if (int.Parse(skill_levelc[1]) == 6) {
					skill_type = 6;
				}
			} else {
				// Single-entry form: same mapping, but codes outside it keep their raw number as
				// skill_type.
				string[] skill_levelc = skill_levels.Split (',');
				skill_type = int.Parse(skill_levelc[1]);
				if (int.Parse(skill_levelc [1]) == 1) {
					skill_type = 4;
				}  if (int.Parse(skill_levelc [1]) == 2) {
					skill_type = 1;
				} else if (int.Parse(skill_levelc [1]) == 3) {
					skill_type = 2;
				}  if (int.Parse(skill_levelc [1]) == 5) {
					skill_type = 5;
				}  if (int.Parse(skill_levelc [1]) == 6) {
					skill_type = 6;
				}
			}
		
			objs15.GetComponent <Text> ().text = skill_levels_sh;
			GameObject objs18 = standing.transform.Find ("gia_data").gameObject;		
			GameObject objs19 = objs18.transform.Find ("meter").gameObject;		
			GameObject objs22 = objs18.transform.Find ("icon").gameObject;		
			
			database_charaRN = int.Parse (setup_data2 [1]);
			chara_requirement = int.Parse (setup_data2 [2]);
			// The 0.49 factors cancel except one, so this equals requirement/count × 0.49; e.g.
			// requirement 3 and count 6 give 0.245, and the meter fill becomes 0.425. These three
			// values are shared fields, so they stay set after the panel closes.
			skill_gage_num = ((float)chara_requirement * 0.49f) / ((float)database_charaRN * 0.49f) * 0.49f;
			objs19.GetComponent <Image> ().fillAmount = 0.18f + skill_gage_num;
			
			if (skill_typeN == 1) {
				objs16.GetComponent <Image> ().sprite = skill_type_img1;
				objs19.GetComponent <Image> ().sprite = meter_img1;
				objs22.GetComponent <Image> ().sprite = attribute_image1;
			} 
			if (skill_typeN == 2) {
				objs16.GetComponent <Image> ().sprite = skill_type_img2;
				objs19.GetComponent <Image> ().sprite = meter_img2;
				objs22.GetComponent <Image> ().sprite = attribute_image2;
			} 
			if (skill_typeN == 3) {
				objs16.GetComponent <Image> ().sprite = skill_type_img3;
				objs19.GetComponent <Image> ().sprite = meter_img3;
				objs22.GetComponent <Image> ().sprite = attribute_image3;
			} 	
			if (skill_typeN == 4) {
				objs16.GetComponent <Image> ().sprite = skill_type_img4;
				objs19.GetComponent <Image> ().sprite = meter_img4;
				objs22.GetComponent <Image> ().sprite = attribute_image4;
			} 
			
			if (skill_typeN == 5) {
				objs16.GetComponent <Image> ().sprite = skill_type_img5;
				objs19.GetComponent <Image> ().sprite = meter_img5;
				objs22.GetComponent <Image> ().sprite = attribute_image5;
			} 
			
			// スキルアイコン
			GameObject objs20 = standing.transform.Find ("skill_icon").gameObject;		
			if (skill_type >0) {
			// Three icons per skill type, one per level tier; e.g. type 2 at level 60 gives
			// (2−1)*3+1 = 4.
			int skill_icon = ((skill_type-1)*3) + limitBreak;
			objs20.GetComponent <Image> ().sprite = skill_icons [skill_icon];
			}
			
		}
		
	}

	/// <summary>
	/// Fills the 16 list slots for page nums, characters 16*nums+1 to 16*nums+16, and stores the
	/// page for picbook_visible. nums = -1 is treated as page 0 and always draws into
	/// pb_back_list1; otherwise chara_select_type 1 selects pb_back_list2.
	/// </summary>
	void picbook_load(int nums) //図鑑のキャラアイコン
	{
		
		GameObject mask_set = picbook_setting.transform.Find ("mask_set").gameObject;
		int num_b = 16 * nums + 1;
		picbook_select_list = nums;
		
		if (nums == -1) {
			num_b = 1;
			picbook_select_list = 0;
		}

		for (int ak = 1; ak < 17; ak++) {
			GameObject chara_list_icon;
			if (nums == -1) {
				chara_list_icon = pb_back_list1.transform.Find ("chara_list" + ak).gameObject;
			} else	if (chara_select_type == 1) {
				chara_list_icon = pb_back_list2.transform.Find ("chara_list" + ak).gameObject;
			} else {
				chara_list_icon = pb_back_list1.transform.Find ("chara_list" + ak).gameObject;
			}
			
			string nums_s = string.Empty;
			if (num_b >= 100) {
				nums_s = string.Empty + num_b;
			} else if (num_b >= 10) {
				nums_s = "0" + num_b;
			} else if (num_b > 0) {
				nums_s = "00" + num_b;
			}
			// Stays an empty array when the number exceeds chara_count_max or the record has no
			// '&'; its name is only read for owned characters.
			string[] oll_charas = new string[10]; 
			
			// The chara_count_max test comes first, so oll_chara_database is not indexed for
			// numbers beyond it.
			if ((chara_count_max >= num_b) && (0 <= oll_chara_database[num_b].IndexOf("&"))) {
				oll_charas = oll_chara_database[num_b].Split ('&');
			}
			
			// Same last-match scan as the detail view; a character with no player record inherits
			// setup_data from the previous slot, which then sets its frame level.
			for (int kl = 0; kl < chara_data_count; kl++) {
				if (chara_database_status [kl] != string.Empty){
					string[] charaBox = chara_database_status [kl].Split (',');				
					int mn = int.Parse (charaBox [0]);
					
					if (mn == num_b) {
						setup_data = chara_database_status [kl];
					}
				}
			}

			string[] setup_data2 = setup_data.Split (","[0]);

			// The _02 image is the default, and the _01 image replaces it only for owned
			// characters.
			Sprite image_s = GetSpriteFromAssetBundle (assetBundleChara, "charaicon_" + nums_s + "_02","jpg");
			if (player_charaList[num_b]) {
				image_s = GetSpriteFromAssetBundle (assetBundleChara, "charaicon_" + nums_s + "_01","jpg");
			}
			GameObject chara_list_icons = chara_list_icon.transform.Find ("Image").gameObject;
			chara_list_icons.GetComponent <Image> ().sprite = image_s;
			GameObject chara_list_waku = chara_list_icon.transform.Find ("waku").gameObject;
			int level = int.Parse (setup_data2 [3]);
			if ((chara_limit_data[num_b] > 0) && (level >= 100)) {
				chara_list_waku.GetComponent <Image> ().sprite = icon_waku_g;
			}else if (chara_limit_data[num_b] > 0) {
				chara_list_waku.GetComponent <Image> ().sprite = icon_waku_s;
			} else {
				chara_list_waku.GetComponent <Image> ().sprite = icon_waku_n;
			}
			GameObject chara_list_number = chara_list_icon.transform.Find ("number").gameObject;
			chara_list_number.GetComponent <Text> ().text = "No." + nums_s;
			GameObject chara_list_name = chara_list_icon.transform.Find ("names").gameObject;
			if (player_charaList[num_b]) {
				chara_list_name.GetComponent <Text> ().text = oll_charas [1];
			} else {
				// Unowned characters show question marks instead of a name, while their number is
				// still shown.
				chara_list_name.GetComponent <Text> ().text = "？？？";
			}
			
			// 限界突破表示
			GameObject objs1_1 = chara_list_icon.transform.Find ("setnum").gameObject;		
			GameObject objs1_2 = objs1_1.transform.Find ("num_1").gameObject;
			objs1_2.SetActive (false);
			GameObject objs1_7 = objs1_1.transform.Find ("num_2").gameObject;
			objs1_7.SetActive (false);	
			GameObject objs1_8 = objs1_1.transform.Find ("num_3").gameObject;
			objs1_8.SetActive (false);	
			// Same three-slot digit drawing and 0.039*w spacing as the detail panel's limit-break
			// count.
			if (chara_limit_data[num_b] > 0) {
				
				int limit_lengths = start.Digit (chara_limit_data[num_b]);
				int limit_counts = chara_limit_data[num_b];
				int[] limit_digit = new int[5];
				for (int jkl=0; jkl<limit_lengths; jkl++) {
					limit_digit[jkl] = limit_counts % 10;
					limit_counts /= 10;
				}
				float irab = 0;
				
				if (limit_lengths == 3) {
					irab = -(w*0.039f);
				}else if (limit_lengths == 2) {
					irab = -(w*0.039f)/2f;
				}else {
					irab = 0;
				}
			
				for (int gfs=2;gfs > -1; gfs--) {
					int cgx = gfs+1;
					GameObject limit_nums = objs1_2;
					if (cgx == 3) {
						limit_nums = objs1_8;
					}  if (cgx == 2) {
						limit_nums =objs1_7;
					}  if (cgx == 1) {
						limit_nums =objs1_2;
					} 
					if (limit_lengths > gfs) {
						limit_nums.transform.localPosition = new Vector3(irab,0,0);
						limit_nums.GetComponent <Image> ().sprite = num_images_s[limit_digit[gfs]];
						limit_nums.SetActive (true);
						irab += w*0.039f;
					} else {
						limit_nums.SetActive (false);
					}
				}
			}
			
			// Advances together with ak, so slot ak always shows character 16*page+ak.
			num_b++;	
		}
		
	}
	
	
	public void life_setCancel()
	{
        // With a screen up, the life panel closes as its close button does; menu_switch_num is only set
        // to 4 when it is not already positive, so a pending switch is never overwritten.
        if (menu_switch_num > 0)
        {
            life_oll (4);
        }
        else
        {
            menu_switch_num = 4;
        }

	}

	//アクセントボタンの処理
	public void info_select_chenge(int selects){
		// selects 1 turns notifications on: "on" is drawn white, "off" grey (186/255 per channel),
		// info_switch is set and push_check 1 is posted with the player's uuid. selects 2 mirrors
		// this with push_check 2. Any other value does nothing.
		if (selects == 1) {
			GameObject infoset_on = info_set.transform.Find("on").gameObject;
			GameObject infoset_off = info_set.transform.Find("off").gameObject;
			ColorBlock cb = infoset_on.GetComponent<Button>().colors;
			cb.normalColor = new Color(1f,1f,1f);
			infoset_on.GetComponent<Button>().colors = cb;
			ColorBlock cbs = infoset_off.GetComponent<Button>().colors;
			cbs.normalColor = new Color(0.7294118f,0.7294118f,0.7294118f);
			infoset_off.GetComponent<Button>().colors = cbs;
			info_switch = true;

		
			push_check = 1;
			string urios = "https://api.game.example/setup/returns/push_check.php";
			Dictionary<string, string> parameSingsss = new Dictionary<string, string>();
			parameSingsss.Add ("uuid", string.Empty + start.gameids);
			string idimaS = string.Empty;
			parameSingsss.Add ("push_check", string.Empty + push_check);
			// The post runs as a coroutine, so the colours and flags above are already changed
			// before any reply arrives.
			StartCoroutine(HttpPost(urios,parameSingsss));
		} 
		if (selects == 2) {
			GameObject infoset_on = info_set.transform.Find("on").gameObject;
			GameObject infoset_off = info_set.transform.Find("off").gameObject;
			ColorBlock cb = infoset_on.GetComponent<Button>().colors;
			cb.normalColor = new Color(0.7294118f,0.7294118f,0.7294118f);
			infoset_on.GetComponent<Button>().colors = cb;
			ColorBlock cbs = infoset_off.GetComponent<Button>().colors;
			cbs.normalColor = new Color(1f,1f,1f);
			infoset_off.GetComponent<Button>().colors = cbs;
			info_switch = false;

			push_check = 2;
			string urios = "https://api.game.example/setup/returns/push_check.php";
			Dictionary<string, string> parameSingsss = new Dictionary<string, string>();
			parameSingsss.Add ("uuid", string.Empty + start.gameids);
			parameSingsss.Add ("push_check", string.Empty + push_check);
			StartCoroutine(HttpPost(urios,parameSingsss));
		} 
	}
	//スイッチ上のプレイヤー名が変更できるところ
	public void setting_setOK(){
	
		
		// State 52 (name editing) saves the name, returns to state 50, posts the change and closes
		// the panel. Because the state then becomes 50, the state-57 check below cannot also fire
		// in the same call.
		if (menu_switchcount == 52) {
			if(back_menuswichs == 4){
				
			}
			// The name comes from the displayed text of the input field's Text child.
			GameObject playNames2 = InputField.transform.Find ("Text").gameObject;
			player_name = playNames2.GetComponent<Text>().text;
			
			menu_switchcount = 50;

			string urios = "https://api.game.example/setup/returns/player_name_chenge.php";
			Dictionary<string, string> parameSingsss = new Dictionary<string, string>();
			parameSingsss.Add ("uuid", string.Empty + start.gameids);
			parameSingsss.Add ("name", string.Empty + player_name);
			StartCoroutine(HttpPost(urios,parameSingsss));
			setting_setup.SetActive (false);
			setting_alpha.SetActive (false);
			setting_alpha_sab.SetActive (true);
			GameObject setting_alphaF = setting_bar.transform.Find ("close_b").gameObject;
			setting_alphaF.SetActive (true);
		} 
		if (menu_switchcount == 57) {
			// State 57 is the transfer-password screen opened by setting_setchenge; confirming it
			// moves to 571, which setting_back and setting_setCancel undo.
			player_number_setup();
			menu_switchcount = 571;
		} 
	}

	//スイッチ上のプレイヤー名が変更できるところのキャンセル
	public void setting_back(){		
		if (player_se) {
			popup_close01.PlayOneShot(popup_close01.clip);
		}
		// Only state 571 is undone here (back to 57, with return_set hidden); in any other state
		// the call just plays the sound.
		if (menu_switchcount == 571) {
			menu_switchcount = 57;
			return_set.SetActive(false);
		}
	}
	
	
	//スイッチ上のプレイヤー名変更、前作アカウント変更の処理
	public void setting_setchenge()
	{
		// The locals hide the w and h fields. When the height is smaller than a 1080×1722 panel
		// scaled to the width, the panel is fitted to 90% of the height instead; e.g. w=1080,
		// h=1500 gives w_m = 1350 and w ≈ 846.7.
		float w = this.w;
		float w_m = this.w / 1080f * 1722f;
		float h = this.h;
		float o = 0;
		if (h < w / 1080f * 1722f) {
			o = 1.0f;
			w_m = h*0.90f;
			w = h*0.90f/1722*1080;
		}
		
		GameObject objcs;
		//ok cancel 
		GameObject setting_oks = setting_setup.transform.Find ("setting_ok").gameObject;
		GameObject setting_closing = setting_setup.transform.Find ("setting_close").gameObject;
		GameObject setting_cancels = setting_setup.transform.Find ("setting_cancel").gameObject;
		


		if (player_se) {
			setting_list.PlayOneShot(setting_list.clip);
		}
	
		
		float offsets = 0;
		InputField.SetActive (false);
		// The layout starts at 0.255*w_m above centre, and each block below moves the cursor down
		// in steps of w*0.075.
		offsets = (w_m*0.6f)/2 - (w_m*0.075f)*0.6f;

		objcs = setting_setup.transform.Find ("Text").gameObject;
		objcs.GetComponent <Text> ().text = "引継ぎ設定";
		setting_setup.SetActive (true);
		
		
		objcs = setting_setup.transform.Find ("setup_text").gameObject;
		objcs.GetComponent <Text> ().text = "8文字以内のパスワードを設定してください\n";
		objcs.GetComponent <Text> ().text += "設定したパスワードは保管してください";
		offsets -= w*0.075f*1.5f*1.5f;
		objcs.transform.localPosition = new Vector3 (0, offsets, 0);
		objcs.SetActive (true);
		// 57 is the state that setting_setOK and setting_setCancel check for this screen.
		menu_switchcount = 57;
		string passs_s; 
		// The ID block appears only when main_id is set; the stored value is decrypted and shown
		// in titletext3. set_userpass is hidden here and shown again further down in every case.
		if (main_id != string.Empty) {
			string pass = "YOUR_KEY_HERE";
			string salts = "YOUR_SALT_HERE";
			string ids = main_id;
			passs_s = DecryptRJ256(pass,salts,ids);
			offsets -= w*0.075f + w*0.075f/2 + w*0.075f/2;
			objcs = setting_setup.transform.Find ("titletext1").gameObject;
			objcs.GetComponent <Text> ().text = "～ID～";
			objcs.transform.localPosition = new Vector3 (0, offsets, 0);
			objcs.SetActive (true);
			offsets -= w*0.075f + w*0.075f/2;
			objcs = setting_setup.transform.Find ("titletext3").gameObject;
			objcs.GetComponent <Text> ().text = passs_s;
			objcs.transform.localPosition = new Vector3 (0, offsets, 0);
			objcs.SetActive (true);
			set_userpass.gameObject.SetActive(false);
		}

		offsets -= w*0.075f + w*0.05f/2 + w*0.075f/2 ;
		
		objcs = setting_setup.transform.Find ("titletext2").gameObject;
		objcs.GetComponent <Text> ().text = "～パスワード～";
		objcs.transform.localPosition = new Vector3 (0, offsets, 0);
		objcs.SetActive (true);


		offsets -= w*0.1f/2 + w*0.075f/2;
		InputField_pass.SetActive (true);
		InputField_pass.transform.localPosition = new Vector3 (0, offsets, 0);
		set_userpass.gameObject.SetActive(true);
		
		setting_oks.SetActive (true);
		setting_closing.SetActive (false);
		set_useradd.gameObject.SetActive(true);
		
		// The ok and close buttons share the bottom-edge position; only ok is shown on this
		// screen.
		setting_oks.transform.localPosition = new Vector3 (0, -((w_m*0.6f)/2), 0);
		setting_closing.transform.localPosition = new Vector3 (0, -((w_m*0.6f)/2), 0);
		itemlist_set.SetActive (false);
	
		setting_cancels.SetActive (true);
	}
	//スイッチのキャンセル
	public void setting_setCancel()
	{
		if (player_se) {
			menu_back05.PlayOneShot(menu_back05.clip);
		}
		// Three cases: 588 (rules view) hides that view and returns to 58; 571 hides return_set
		// and reopens setting_select(7) in state 50; every other state hides all settings widgets,
		// returns to 50 and shows the bar's close button again.
		if (menu_switchcount == 588) {
			base_main.SetActive (false);
			base_alpha.SetActive (false);
			
			GameObject textsssss = base_title.transform.Find ("Text").gameObject;
			textsssss.GetComponent <Text> ().text = "ルール説明";
			menu_switchcount = 58;
		}else if(menu_switchcount == 571) {
			return_set.SetActive(false);
			moveTime = 1;
			menu_switchcount = 50;
			
			setting_select (7);
			
		}else {
			picbook_setting.SetActive (false);
			base_setting.SetActive (false);
			base_main.SetActive (false);
			base_alpha.SetActive (false);
			setting_alpha_sab.SetActive (true);
			setting_alpha.SetActive (false);
			GameObject setting_alphaFS = setting_setup.transform.Find ("setting_bgm").gameObject;
			setting_alphaFS.SetActive (false);
			setting_alphaFS = setting_setup.transform.Find ("setting_se").gameObject;
			setting_alphaFS.SetActive (false);
			InputField_add.SetActive (false);
			InputField_pass.SetActive (false);
			moveTime = 1;
			menu_switchcount = 50;

			setting_setup.SetActive (false);
			itemlist_set.SetActive (false);
			
			GameObject setting_alphaF = setting_bar.transform.Find ("close_b").gameObject;
			setting_alphaF.SetActive (true);
			GameObject info_set_obj1 = info_set.transform.Find ("on").gameObject;
			info_set_obj1.SetActive (false);
			GameObject info_set_obj2 = info_set.transform.Find ("off").gameObject;
			info_set_obj2.SetActive (false);
			GameObject setup_texts = setting_setup.transform.Find ("setup_text").gameObject;
			setup_texts.SetActive (false);
			setup_texts = setting_setup.transform.Find ("titletext1").gameObject;
			setup_texts.SetActive (false);
			setup_texts = setting_setup.transform.Find ("titletext2").gameObject;
			setup_texts.SetActive (false);
			setup_texts = setting_setup.transform.Find ("titletext3").gameObject;
			setup_texts.SetActive (false);
			setup_texts = setting_setup.transform.Find ("titletext4").gameObject;
			setup_texts.SetActive (false);
			setup_texts = setting_setup.transform.Find ("titletext5").gameObject;
			setup_texts.SetActive (false);
		}
	}
	
	/// <summary>
	/// Both checks run in turn: state 3 hides the notice and sets 4. In state 50 the menu goes back
	/// to back_menuswichs, with 12 restoring stage_back and state 5, and any other value showing
	/// the banner with state 4.
	/// </summary>
	public void close_notice()
	{
		//お知らせを閉じてホームへ
		if (menu_switch_num == 3) {
			notice_bar.SetActive (false);
			menu_switch_num = 4;
		}
		if (menu_switchcount == 50) {
			if(back_menuswichs == 12){
				stage_back.SetActive(true);
				menu_switch_num = 5;
            }
			else{
				baner.SetActive(true);
				menu_switch_num = 4;
			}
			menu_switchcount = back_menuswichs;
			setting_bar.SetActive(false);
		}
	}
	
}
