using UnityEngine;
using System.Collections.Generic;    //カスタムキーのために必須
using System;   //Mathクラスを使うために必須
using System.Text;  //スプリング文字コードを変更するために必須
using System.IO;    //ストリーム、ファイル操作に必須
using System.Security.Cryptography; //暗号化に必須
using System.Linq;
using UnityEngine.UI;   //カスタムキーのために必須
using UnityEngine.Purchasing;    //課金モジュールに必須
#if UNITY_ANDROID
using UnityEngine.Advertisements;
#endif

public partial class menu : MonoBehaviour {

    //暗号化
    public string DecryptRJ256(string prm_key, string prm_iv, string prm_text_to_decrypt)
    {
        string text_to_decrypt = prm_text_to_decrypt;
        System.Security.Cryptography.RijndaelManaged rijndael = new System.Security.Cryptography.RijndaelManaged();
        rijndael.Padding = System.Security.Cryptography.PaddingMode.Zeros;
        rijndael.Mode = System.Security.Cryptography.CipherMode.CBC;
        rijndael.KeySize = 256;
        rijndael.BlockSize = 256;

        byte[] key = new byte[0];
        byte[] vec = new byte[0];

        key = System.Text.Encoding.UTF8.GetBytes(prm_key);
        vec = System.Text.Encoding.UTF8.GetBytes(prm_iv);

        System.Security.Cryptography.ICryptoTransform iTrans = rijndael.CreateDecryptor(key, vec);
        byte[] decrypt = System.Convert.FromBase64String(text_to_decrypt);

        byte[] decrypt2 = new byte[decrypt.Length];

        MemoryStream msDecrypt = new MemoryStream(decrypt);
        System.Security.Cryptography.CryptoStream csDecrypt = new System.Security.Cryptography.CryptoStream(msDecrypt, iTrans, System.Security.Cryptography.CryptoStreamMode.Read);
        csDecrypt.Read(decrypt2, 0, decrypt2.Length);
        return System.Text.Encoding.UTF8.GetString(decrypt2);
    }

    public string EncryptRJ256(string prm_key, string prm_iv, string prm_text_to_encrypt)
    {
        string text_to_encrypt = prm_text_to_encrypt;
        System.Security.Cryptography.RijndaelManaged rijndael = new System.Security.Cryptography.RijndaelManaged();
        rijndael.Padding = System.Security.Cryptography.PaddingMode.Zeros;
        rijndael.Mode = System.Security.Cryptography.CipherMode.CBC;
        rijndael.KeySize = 256;
        rijndael.BlockSize = 256;

        byte[] encrypted = new byte[0];
        byte[] based = new byte[0];
        byte[] key = new byte[0];
        byte[] vec = new byte[0];

        key = System.Text.Encoding.UTF8.GetBytes(prm_key);
        vec = System.Text.Encoding.UTF8.GetBytes(prm_iv);

        System.Security.Cryptography.ICryptoTransform iTrans = rijndael.CreateEncryptor(key, vec);

        MemoryStream msEncrypt = new MemoryStream();
        System.Security.Cryptography.CryptoStream csEncrypt = new System.Security.Cryptography.CryptoStream(msEncrypt, iTrans, System.Security.Cryptography.CryptoStreamMode.Write);

        based = System.Text.Encoding.UTF8.GetBytes(text_to_encrypt);
        csEncrypt.Write(based, 0, based.Length);
        csEncrypt.FlushFinalBlock();
        encrypted = msEncrypt.ToArray();
        return System.Convert.ToBase64String(encrypted);
    }

    public void menu_button(int selectnum)
    {
        /******************************************************
		 * 派生ホーム画面
		 ******************************************************/
        if (menu_switch_num == 4)
        {
			if (menu_switchcount == 1)
            {
				if (selectnum == 1) {
					menu_switchcount = 10;
					menu_switch_num = 5;
					moveTime = 0;
					baner.SetActive (false);
					if (player_se) {
						menu_to_cz01.PlayOneShot (menu_to_cz01.clip);
					}
				}
				if (selectnum == 2) {
					menu_switchcount = 20;
					menu_switch_num = 6;
					moveTime = 0;
					baner.SetActive (false);
					if (player_se) {
						menu_select01.PlayOneShot (menu_select01.clip);
					}
				}
                if (selectnum == 3)
                {
                    menu_switchcount = 30;
					menu_switch_num = 7;
					moveTime = 0;
					baner.SetActive (false);
					if (player_se) {
						menu_select01.PlayOneShot (menu_select01.clip);
					}



					float w3=w;
					float h3=h;

					if(h < (w/1080)*1722){
						h3 = h*0.9f;
						w3 = (h*0.9f)/1722*1080;
					}
					narutomi_obj.transform.localPosition = new Vector3((w3/2)*0.556f, -(((h3/2) + ((w3/1080)*619))), 0);

                }
				if (selectnum == 4)
				{
					menu_switchcount = 40;
					menu_switch_num = 8;
					moveTime = 0;
				}
				if (selectnum == 50) {
					back_menuswichs = menu_switchcount;
					menu_switchcount = 501;
					menu_switch_num = 9;
					moveTime = 0;
					if (player_se) {
						menu_select01.PlayOneShot (menu_select01.clip);
					}
					setting_alpha_sab.SetActive (true);
					baner.SetActive (false);
				}
				if(selectnum == 55){
					if (player_se) {
						select_01.PlayOneShot (select_01.clip);
					}
					if (player_life < 5) {
						life_recovery.SetActive (true);
						GameObject life_recovery_button = life_recovery.transform.Find ("life_oll_button").gameObject;
						life_recovery_button.SetActive (true);
						//●タイマー
						string url6 = "http://game-server.example/setup/returns/life_timer.php";
						Dictionary<string, string> post2 = new Dictionary<string, string>();
						post2.Add("uuid", start.gameids);
						post2.Add("time_stamp", GetUnixTime(DateTime.Now) + "");  //加算元データ
						StartCoroutine(HttpPost(url6, post2));
						//●タイマー

						menu_switch_num = 55;
					}
				}
            }
		}
		/******************************************************
		 * 派生ステージ画面
		 ******************************************************/
		else if (menu_switch_num == 8)
		{
			if (selectnum == 4)
			{
				menu_switchcount = 39;
				moveTime = 0;
				if (player_se) {
					menu_select01.PlayOneShot (menu_select01.clip);
				}
			}
		}
		/******************************************************
		 * クロニクルゼロ画面のスイッチ
		 ******************************************************/
		else if (menu_switch_num == 5)
        {
            //===============================================
            //メニュボタンを表示したら
            //=============================================== 
            if (menu_switchcount == 12)
            {
                //===============================================
                //設定ボタン
                //=============================================== 
                if (selectnum == 50)
                {
					setting_alpha_sab.SetActive (true);
                    back_menuswichs = menu_switchcount;
                    menu_switch_num = 9;
                    menu_switchcount = 501;
					if (player_se) {
						menu_select01.PlayOneShot (menu_select01.clip);
					}
                    moveTime = 0;
					stage_back.SetActive (false);
                }
				if (selectnum == 55) {
					if (player_life < 5) {
						stage_menu_open = true;
						life_recovery.SetActive (true);
						GameObject life_recovery_button = life_recovery.transform.Find ("life_oll_button").gameObject;
						life_recovery_button.SetActive (true);
						//●タイマー
						string url6 = "http://game-server.example/setup/returns/life_timer.php";
						Dictionary<string, string> post2 = new Dictionary<string, string>();
						post2.Add("uuid", start.gameids);
						post2.Add("time_stamp", GetUnixTime(DateTime.Now) + "");  //加算元データ
						StartCoroutine(HttpPost(url6, post2));
						//●タイマー

						menu_switch_num = 55;
					}
				}
				//===============================================
                //ステージボタン
                //=============================================== 
                if (selectnum == 5)
                {

					if (player_life == 0 && unlimi_flag == false) {
						life_recovery.SetActive (true);
						GameObject life_recovery_button = life_recovery.transform.Find ("life_oll_button").gameObject;
						life_recovery_button.SetActive (true);
						//●タイマー
						string url6 = "http://game-server.example/setup/returns/life_timer.php";
						Dictionary<string, string> post2 = new Dictionary<string, string>();
						post2.Add("uuid", start.gameids);
						post2.Add("time_stamp", GetUnixTime(DateTime.Now) + "");  //加算元データ
						StartCoroutine(HttpPost(url6, post2));
						stage_menu_open = true;
						menu_switch_num = 55;
					}else if(selectnum == 5 && oll_play_stage >= stage_clear_number)
                    {
                        door_animation.door_anima = true;
                        door_animation.Aselectnum = 2;
                        menu_switchcount = 13;
						Dictionary<string, string> post2 = new Dictionary<string, string>();
						string url6 = "http://game-server.example/setup/returns/chara_serihu_ollload.php";
						post2.Add("cc_num", "" + player_chara_id); 
						StartCoroutine(HttpPost(url6, post2));

                        string url2 = "http://game-server.example/setup/returns/load_main_stage_datas.php";
                        Dictionary<string, string> post = new Dictionary<string, string>();
                        post.Add("id", "" + stage_select_num);  //選択したステージのID
                        post.Add("setup", "" + load_data_count);    //あたりを取った場合カウントを増やす
                        StartCoroutine(HttpPost(url2, post));

                        //●タイマー
                        string url7 = "http://game-server.example/setup/returns/game_start_check.php?t=" + GetUnixTime(DateTime.Now);
                        Dictionary<string, string> post3 = new Dictionary<string, string>();
                        post.Add("uuid", start.gameids);
                        StartCoroutine(HttpPost(url7, post));
                        //●タイマー

                        door_time = 0;
                        alpha_time = 0;
                    }
				}
				if (selectnum == 6) {
					stage_select_move = 2;
				}
            }
        }
		/******************************************************
		 * スカウト画面のスイッチ
		 ******************************************************/
		else if (menu_switch_num == 6) {
			//===============================================
			//スカウト『５０００コインを消費』ボタンをタッチしたら
			//=============================================== 
			if (selectnum == 121) {
				menu_switchcount = 21;
				if (player_se) {
					select_01.PlayOneShot (select_01.clip);
				}
				scout_alpha.SetActive (true);
				select_scout_type = 1;
				GameObject check_text = scout_check_bar.transform.Find ("sabText").gameObject;
				int mmm_cost = 5000;

				string tmp = string.Empty;
				if (player_coin < 5000) {
					scout_check_yes.SetActive (false);
					tmp += "<color=red>※ギアが不足しております※</color>";
					tmp += "\nスカウトを行う場合はショップでギアを購入してください";
					check_text.GetComponent<Text> ().text = tmp;

					scout_check_yes.SetActive (false);
					scout_gotoshop.SetActive (true);
				} else {
					tmp += "ギア" + mmm_cost;
					tmp += "を消費";
					tmp += "して、";
					tmp += "\nスカウトを1回行います。\nよろしいですか？";
					check_text.GetComponent<Text> ().text = tmp;

					scout_check_yes.SetActive (true);
					scout_gotoshop.SetActive (false);
				}



				moveTime = 0;
			}
            //===============================================
            //スカウトチケットボタン
            //=============================================== 
            if (selectnum == 122) {
				scout_alpha.SetActive (true);
				if (player_se) {
					select_01.PlayOneShot (select_01.clip);
				}
                menu_switchcount = 21;
				moveTime = 0;
				select_scout_type = 2;
				GameObject check_text = scout_check_bar.transform.Find ("sabText").gameObject;
				string tmp = string.Empty;

				if (player_gatya < 1) {
					scout_check_yes.SetActive (false);
					tmp += "<color=red>※チケットが不足しております※</color>";
					check_text.GetComponent<Text> ().text = tmp;
					scout_check_yes.SetActive (false);
					scout_gotoshop.SetActive (false);
				} else {
					scout_check_yes.SetActive (true);
					tmp += "チケットを１枚消費して、";
					tmp += "\nスカウトを1回行います。\nよろしいですか？";
					check_text.GetComponent<Text> ().text = tmp;
				}
			}
			//===============================================
			//スカウト確認ボタン→ＹＥＳ
			//=============================================== 
			if(selectnum == 141 && scratch_flag){
				if (select_scout_type == 1 && player_coin >=5000) {
					menu_switchcount = 26;
					moveTime = 0;
					scratch_flag = false;
					player_coin-= 5000;
					if (player_se) {
						select_01.PlayOneShot (select_01.clip);
					}
					setCoin_check ();
					scratch_ok = false;
					swipe_scoutD = 0;
					scout_count = 1;

					DateTime now = DateTime.Today;
					string url = "http://game-server.example/setup/returns/scoutn.php?t=" + (int)GetUnixTime(DateTime.Now);
					Dictionary<string, string> post = new Dictionary<string, string>();
					post.Add("uuid", start.gameids);
					post.Add("mag", "" + 5000);
					post.Add("scratch_num", "" + 1);
					StartCoroutine(HttpPost(url, post));
				} else if(select_scout_type == 2 && player_gatya >= 1){
					if (player_se) {
						select_01.PlayOneShot (select_01.clip);
					}
					player_gatya--;
					menu_switchcount = 26;
					moveTime = 0;
					scratch_flag = false;
					scratch_ok = false;
					swipe_scoutD = 0;

					string url = "http://game-server.example/setup/returns/scoutn.php?t=" + (int)GetUnixTime(DateTime.Now);
					Dictionary<string, string> post = new Dictionary<string, string>();
					post.Add("uuid", start.gameids);
					post.Add("gatya", "" + 1);
					post.Add("scratch_num", "" + 1);
					StartCoroutine(HttpPost(url, post));
				}
			}
			//===============================================
			//スカウト結果表示された数秒後
			//=============================================== 
			if (moveTime > 20) {
				//===============================================
				//スカウト結果のチケットのボタン
				//=============================================== 
				if (selectnum == 77) {
					menu_switchcount = 21;
					moveTime = 0;
					scout_count = 11;
				}
				//===============================================
				//スカウト結果のコインのボタン
				//=============================================== 
				if (selectnum == 7) {
					menu_switchcount = 21;
					moveTime = 0;
					scout_count = 1;
				}
			}
			//===============================================
			//スカウト確認画面の戻るボタン
			//=============================================== 
			if (selectnum == 9) {
				scout_check_bar.SetActive (false);
				menu_switchcount = 20;
				if (player_se) {
					window_close.PlayOneShot (window_close.clip);
				}
				moveTime = 21;
			}
			//===============================================
			//スカウト確認画面のショップへ行くボタン
			//=============================================== 
			if (selectnum == 10) {
				if (player_se) {
					menu_select01.PlayOneShot (menu_select01.clip);
				}
				scout_alpha.SetActive (false);
				scout_check_bar.SetActive (false);
				menu_switchcount = 300;
				menu_switch_num = 7;
				moveTime = 0;
			}
			//===============================================
			//スカウト画面とスカウト終了後結果表示画面の戻るボタン
			//=============================================== 
			if (selectnum == 8) {
				if (menu_switchcount == 23) {
					if (player_se) {
						window_close.PlayOneShot (window_close.clip);
					}
					scout_check_bar.SetActive (false);
					scout_obj.SetActive (true);
					menu_switchcount = 21;
					moveTime =22;
					menber_select.SetActive (false);
					menber_select.transform.localPosition = new Vector3 (0, -(h*1), 0);
					scout_icon [0].SetActive (false);
					scout_icon [0].transform.localPosition = new Vector3 (w, h, 0);
					listC_data.SetActive (false);
					scout_go.SetActive (false);
					scout_gear.SetActive (false);
					chara_elaborated.SetActive (false);
					limit_over.SetActive (false);
			}
                //===============================================
                //チーム確認画面の戻るボタン
                //=============================================== 
                else if (menu_switchcount == 200)
                {
					if (player_se) {
						window_close.PlayOneShot (window_close.clip);
					}
					menu_switchcount = 19;
					moveTime = 0;
			}
                //===============================================
                //スカウト画面の戻るボタン
                //=============================================== 
                else if (menu_switchcount == 21)
                {
					if (player_se) {
						menu_back05.PlayOneShot (menu_back05.clip);
					}
					menu_switchcount = 200;
					scout_back.SetActive (true);
					scout_alpha.SetActive (false);
					scout_check_bar.SetActive (false);
					moveTime = 0;
				}
			}
		}
		/******************************************************
		 * ショップ画面のスイッチ
		 ******************************************************/
		else if (menu_switch_num == 7) {
			if (selectnum == 3) {
				if (moveTime > 22 && menu_switchcount == 31) {
					menu_switchcount = 29;
					moveTime = 0;
				}
			}
		} else{

			if (menu_switchcount == 50) {
				stage_back.SetActive (false);
				menu_switchcount = 502;
				setting_alpha_sab.SetActive (true);
				if (player_se) {
					menu_back05.PlayOneShot (menu_back05.clip);
				}
			}
		}
		//===============================================
		//マニュアルボタンを押したら
		//=============================================== 
		if (selectnum == 111) {
			Application.OpenURL ("http://www.game-info.example/use/tokutei.html");
		}
	}
	private void narutomi_speak(){
		switch (speak_select) {
		case 1:
			load_csv_narutomi (speak_type);
			speak_select = 2;
			break;
		case 2:
			if (narutomi_text != string.Empty) {
				if (narutomi_text.Length > (speak_time / 5)) {
					if (speak_time % 5 == 0) {
						serihu_text.text += narutomi_text [speak_time / 5];
					}
				} else {
					speak_select = 3;
					speak_time = 0;
				}
				speak_time++;
			}
			break;
		case 3:
			speak_time++;
			if (speak_time > 7 * 26) {
				serihu_text.text = string.Empty;
				speak_select = 1;
				speak_type = UnityEngine.Random.Range (2, 5);
				speak_time = 0;
			}

			break;
		case 4:
			if (movetime == 3 && player_se) {
				chara_move01.PlayOneShot (chara_move01.clip);
			}
			movetime++;
			float move_height = (w / 1080) * 619;
			float page_w = w;
			float move_point = -((h/2) - (move_height/2)); 

			if(h < (w/1080)*1722){
				float p_h = h*0.9f;
				page_w = (h*0.9f)/1722*1080;
				move_height = (page_w/1080)*619;
				move_point = -((h/2) - (move_height/2) + ((p_h/2)*0.075f)); 
			}
		
			if (narutomi_obj.transform.localPosition.y < move_point) {
								narutomi_obj.transform.localPosition += new Vector3 (0, (move_height / 10), 0);
			} else {
				
				narutomi_obj.transform.localPosition = new Vector3 ((page_w/2)*0.556f, (move_point), 0);
				speak_select = 5;
				movetime = 0;
			}

			break;
		case 5:
			if (serihu.transform.localScale.y < 1) {
				serihu.transform.localScale += new Vector3 (0, 0.1f, 0);
			} else {
				serihu.transform.localScale = new Vector3 (1, 1, 1);
				speak_select = 1;
			}

			break;
		}
	}
	public void narutomi_touch(){
		if (menu_switchcount == 31) {
			speak_select = 3;
			speak_time = 7 * 26 + 1;
		}
	}
    private void shopset()
    {
		if (menu_switchcount == 31) {
			narutomi_speak ();
		}
		/******************************************************
		 * とじるボタンを押下した後
		 ******************************************************/
		switch (menu_switchcount) {
		case 29:
			if (moveTime == 0) {
				not_touch.SetActive (true);
				if (player_se) {
					window_close.PlayOneShot (window_close.clip);
				}
			}
			if (moveTime < 20) {
				float page_w = w*0.9f; 
				float page_h = page_w;

				float menu_h = w * (3f/4f);
				setenmpt_ragian [0] += 0.11916f;
				setenmpt_ragian [2] += 0.11916f;
				setenmpt_ragian [1] += 0.07584001f;

				float sw__size1 = (w*0.8f);
				float sh__size1 = (w*0.5f);

				if (y_out == true) {
					sw__size1 = w*(3f/4f)*0.8f;
					sh__size1 = (w*(3f/4f))*0.5f;
					menu_h = (w*(3f/4f))*0.725f; 
				}

				float sw__size = sw__size1;
				float sh__size = sh__size1;


				float menu_x = Mathf.Sin (setenmpt_ragian [0]) * (menu_h / 2);
				float menu_y = Mathf.Cos (setenmpt_ragian [0]) * (menu_h / 2);

				float sabsize_w = (sw__size1) - (sh__size1);
				float sabsize_h = (sw__size) - (sh__size);
			
				menuImage1.GetComponent<RectTransform> ().sizeDelta += new Vector2 (sabsize_w/20, sabsize_h/20);
				menuImage1.transform.localPosition = new Vector3 (menu_x, menu_y, 0);

				menu_x = Mathf.Sin (setenmpt_ragian [1]) * (menu_h / 2);
				menu_y = Mathf.Cos (setenmpt_ragian [1]) * (menu_h / 2);
				menuImage2.transform.localPosition = new Vector3 (menu_x, menu_y, 0);

				menu_x = Mathf.Sin (setenmpt_ragian [2]) * (menu_h / 2);
				menu_y = Mathf.Cos (setenmpt_ragian [2]) * (menu_h / 2);
				menuImage3.GetComponent<RectTransform> ().sizeDelta -= new Vector2 (sabsize_w/20, sabsize_h/20);
				menuImage3.transform.localPosition = new Vector3 (menu_x, menu_y, 0);

				shop_select.transform.localPosition += new Vector3 (0, -(h/20), 0);
				shop_back.SetActive (false);
			} else if(moveTime == 22) {
                baner.SetActive(true);
				shop_select.SetActive (false);
				moveflag = false;
				menu_switch_num = 4;
				menu_switchcount = 1;
				moveTime = 0;
			}
			moveTime++;
			break;
		/******************************************************
		 * ショップ購入完了
		 ******************************************************/
		case 33:
			if (moveTime == 0 && shop_return_gia > 0) {
				menu_switchcount = 33;

				GameObject shop_end = shop_select.transform.Find ("shop_end").gameObject;
				shop_end.SetActive (true);
				Text success = shop_end.transform.Find ("complete").gameObject.GetComponent<Text> ();
				success.text = "購入が完了しました";
				Text sub_scrol = shop_end.transform.Find ("elaborated").gameObject.GetComponent<Text> ();
				sub_scrol.text = "ギア：" + player_coin + "\u3000→\u3000" + (player_coin + shop_return_gia);

				//課金分加算
				player_coin += shop_return_gia;

				GameObject login_button = shop_end.transform.Find ("backI").gameObject;
				login_button.SetActive (true);


				shop_return_gia = 0;
				speak_type = 5;
				speak_select = 1;
				speak_time = 0;
				serihu_text.text = string.Empty;

				//商品変換
				if (get_shopnum == 4) {
					player_item++;
					sub_scrol.text += "\nクロニクルブレイカー：+1";
				}

                if (get_shopnum == 5) {
					player_item++;
					player_gatya++;
                    sub_scrol.text += "\nクロニクルブレイカー：+1";
					sub_scrol.text += "\nスカウトチケット：+1";
                }

                if (get_shopnum == 6) {
					player_item += 3;
					player_gatya++;
                    sub_scrol.text += "\nクロニクルブレイカー：+3";
					sub_scrol.text += "\nスカウトチケット：+1";
                }

				setCoin_check ();
				moveTime++;
			} else if(moveTime == 0 && shop_return_gia == 0){

				menu_switchcount = 33;

				GameObject shop_end = shop_select.transform.Find ("shop_end").gameObject;
				shop_end.SetActive (true);
				Text success = shop_end.transform.Find ("complete").gameObject.GetComponent<Text> ();
				success.text = "課金処理を中断しました";
				Text sub_scrol = shop_end.transform.Find ("elaborated").gameObject.GetComponent<Text> ();
				sub_scrol.text = string.Empty;
				speak_select = 3;

				GameObject login_button = shop_end.transform.Find ("backI").gameObject;
				login_button.SetActive (true);

				moveTime++;
			}
			break;
		case 34:
			break;
		case 36:
			break;




			/******************************************************
		 * ショップボタンを押した後
		 ******************************************************/
		case 300:
			if (moveTime == 0) {
				not_touch.SetActive (true);
				speak_select = 4;
				speak_type = 1;

				speak_time = 0;
				serihu_text.text = string.Empty;

				moveflag = true;
				shop_select.SetActive (true);
				shop_select.transform.localPosition = new Vector3 (0, -(h*1), 0);
				GameObject sub_scrol_v = shop_select.transform.Find ("Scroll View").gameObject;
				GameObject view_port = sub_scrol_v.transform.Find ("Viewport").gameObject;
				GameObject sub_scrol = view_port.transform.Find ("Content").gameObject;


			}
			if (moveTime < 20) {
				float page_w = w*0.9f;
				float page_h = page_w;

				float menu_h = w * (3f/4f);
				setenmpt_ragian [1] += 0.11916f;
				setenmpt_ragian [2] += 0.11916f;
				setenmpt_ragian [0] += 0.07584001f;

				float sw__size1 = (w*0.8f);
				float sh__size1 = (w*0.5f);
				if (y_out == true) {
					sw__size1 = w*(3f/4f)*0.8f;
					sh__size1 = (w*(3f/4f))*0.5f;
					menu_h = (w*(3f/4f))*0.725f; 
				}
				float sw__size = sw__size1;
				float sh__size = sh__size1;
				float sabsize_w = (sw__size1) - (sh__size1);
				float sabsize_h = (sw__size) - (sh__size);
				float menu_x = Mathf.Sin (setenmpt_ragian [1]) * (menu_h / 2);
				float menu_y = Mathf.Cos (setenmpt_ragian [1]) * (menu_h / 2);
				menuImage2.GetComponent<RectTransform> ().sizeDelta -= new Vector2 (sabsize_w/20, sabsize_h/20);
				menuImage2.transform.localPosition = new Vector3 (menu_x, menu_y, 0);

				menu_x = Mathf.Sin (setenmpt_ragian [0]) * (menu_h / 2);
				menu_y = Mathf.Cos (setenmpt_ragian [0]) * (menu_h / 2);
				menuImage1.transform.localPosition = new Vector3 (menu_x, menu_y, 0);

				menu_x = Mathf.Sin (setenmpt_ragian [2]) * (menu_h / 2);
				menu_y = Mathf.Cos (setenmpt_ragian [2]) * (menu_h / 2);
				menuImage3.GetComponent<RectTransform> ().sizeDelta += new Vector2 (sabsize_w/20, sabsize_h/20);
				menuImage3.transform.localPosition = new Vector3 (menu_x, menu_y, 0);

				if (scout_obj.transform.localPosition.y > h) {
					scout_obj.SetActive (false);
				} else {
					scout_obj.transform.localPosition += new Vector3 (0, (h / 20), 0);
				}
				shop_select.transform.localPosition -= new Vector3 (0, -(h/20), 0);
			} else if(moveTime == 22) {

				menu_switchcount = 31;
				not_touch.SetActive (false);
				scout_obj.SetActive (false);
				shop_back.SetActive (true);
			}
			moveTime++;
			break;
		/******************************************************
		 * ホーム画面→ショップ画面へ移動
		 ******************************************************/
		case 30:
			if (moveTime == 0) {
				not_touch.SetActive (true);
				speak_select = 4;
				speak_type = 1;
				speak_time = 0;
				serihu_text.text = string.Empty;
				moveflag = true;
				shop_select.SetActive (true);
				shop_select.transform.localPosition = new Vector3 (0, -(h*1), 0);
				GameObject sub_scrol_v = shop_select.transform.Find ("Scroll View").gameObject;
				GameObject view_port = sub_scrol_v.transform.Find ("Viewport").gameObject;
				GameObject sub_scrol = view_port.transform.Find ("Content").gameObject;
			}
			if (moveTime < 20) {
				float page_w = w*0.9f;
				float page_h = page_w;

				float menu_h = w * (3f/4f);
				setenmpt_ragian [0] -= 0.11916f;
				setenmpt_ragian [2] -= 0.11916f;
				setenmpt_ragian [1] -= 0.07584001f;

				float sw__size1 = (w*0.8f);
				float sh__size1 = (w*0.5f);
				if (y_out == true) {
					sw__size1 = w*(3f/4f)*0.8f;
					sh__size1 = (w*(3f/4f))*0.5f;
					menu_h = (w*(3f/4f))*0.725f; 
				}
				float sw__size = sw__size1;
				float sh__size = sh__size1;
				float sabsize_w = (sw__size1) - (sh__size1);
				float sabsize_h = (sw__size) - (sh__size);
				float menu_x = Mathf.Sin (setenmpt_ragian [0]) * (menu_h / 2);
				float menu_y = Mathf.Cos (setenmpt_ragian [0]) * (menu_h / 2);
				menuImage1.GetComponent<RectTransform> ().sizeDelta -= new Vector2 (sabsize_w/20, sabsize_h/20);
				menuImage1.transform.localPosition = new Vector3 (menu_x, menu_y, 0);

				menu_x = Mathf.Sin (setenmpt_ragian [1]) * (menu_h / 2);
				menu_y = Mathf.Cos (setenmpt_ragian [1]) * (menu_h / 2);
				menuImage2.transform.localPosition = new Vector3 (menu_x, menu_y, 0);

				menu_x = Mathf.Sin (setenmpt_ragian [2]) * (menu_h / 2);
				menu_y = Mathf.Cos (setenmpt_ragian [2]) * (menu_h / 2);
				menuImage3.GetComponent<RectTransform> ().sizeDelta += new Vector2 (sabsize_w/20, sabsize_h/20);
				menuImage3.transform.localPosition = new Vector3 (menu_x, menu_y, 0);
				shop_select.transform.localPosition -= new Vector3 (0, -(h/20), 0);
			} else if(moveTime == 22) {
				menu_switchcount = 31;
				not_touch.SetActive (false);
				shop_back.SetActive (true);
				}
			moveTime++;
			break;
		}


	}
    private void addLocalPush(int settimes)
    {
    }

    /// <summary>
    /// iOSローカル通知の生成
    /// </summary>
    private void addLocalPushiOS(int get_times)
    {
    }

    /// <summary>
    /// アプリ立ち上げの通知
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        //アプリが起動
        if (!pauseStatus)
        {
        }
    }
}
