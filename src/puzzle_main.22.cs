using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.IO;
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;


public class puzzle_main : MonoBehaviour
{
   

	private static int	MAIN_PANEL = 82;//入力される
	private static int	MAIN_MOVE_MIN_X = 0;//入力される　X
	private static int	MAIN_MOVE_MIN_Y = 0;//入力される　Y
	private static int	MAIN_MOVE_MAX_X =	8;//入力される　X
	private static int	MAIN_MOVE_MAX_Y =	8;//入力される　Y
	private static int	MAX_X =						9;//いっぱん
	private static int	MAX_Y =						9;//いっぱん
	private static int	MAIN_COLOR_MAX =	6;//通常ランダム数
	public static int	total_failure=0;//4消で使用
	public static int  select_stage_num=0;//選択したステージ
	public GameObject	ranking;
	public GameObject	skill_hani1;//ｽｷﾙ使用場所孝チャート
	public GameObject	skill_hani2;//スキル使用場所攻撃系
	public GameObject correspondence;//非通信時表示用
	private bool chara_save_flag;//キャラ所持数
	private bool	ranking_load;//世界ランキングの読込み
	private string	ranking_web_data;//世界ランキングのデータ
	private	int		gameover_settime;
	private static int WAIT_MAX_TIME =1;
	private int wait_time;
	private int	switchcount;//復数表示輪の時用
	private	int skill_wait_time;//スキル発動　待ち時間
	private string csvName="";//データセットファイル名
	public static int retry_life;
	private string chara_database;//キャラ記録　復数表示
	private string[] stage_data;
	private string[] chara_Text;
	private bool	st_backset;
	private int chara_list_max;
	private bool[]url_start;
	private bool retry_check;
	private int[] emprical_value;
	public GameObject[] get_gia;
	public int life_point_num;
	private float timeoutsec;
		
	private string[] database_charaSkill_chage;
	private int database_chara_count;
	public static bool check_shops;
	private bool backP_check;
	private string[] stage_backP_data;//取得データ貯める
	private int gameover_setnum;

	private string[] stage_panel_data;//取得データ貯める
	private string[] stage_panel_setting;	//パネルの状態保存用,
	private int stage_pset_num;
	private string[] warp_set;	//ワープ用,
	private int warp_count;
	private string[] stage_move_data;	//アイテムが持っていける移動数
	private int	stage_move_count;
	public static int player_g=0;
	private string[] stage_add_pdata;
	private int[] item_setcheck;
	private	bool stage_load_check;
	public	void	load_csv(int num)
	{
		 csvName = "CSV/sample";
		if(num == 1)
		{
			csvName = "CSV/stage_data";
		}
		if(num == 2)
		{
			csvName = "CSV/chara_data";
		}
		if(num == 20)
		{
			csvName = "CSV/chara_status";
		}
		if(num == 3)
		{
			csvName = "CSV/chara_stetas";
		}
		if(num == 4)
		{
			csvName = "CSV/skill_data";
		}
		if(num == 5)
		{
			csvName = "CSV/Lskill_data";
		}
		if(num ==6)
		{
			csvName = "CSV/chara_data_text";
		}
		if(num == 7)
		{
			csvName  = "CSV/world/stage"+menu.stage_select_num;
		}
		if(num == 70)
		{
			csvName  = "CSV/world/stage"+menu.stage_select_num +"_2";
		}
		if(num == 8)
		{
			csvName  = "CSV/world/stage"+menu.stage_select_num+"_move";
		}
		if(num == 71)
		{
			csvName  = "CSV/world/stage"+menu.stage_select_num+"_move_2";
		}
		if(num == 9)
		{
			csvName  = "CSV/world/stage"+menu.stage_select_num+"_add";
		}
		if(num == 72)
		{
			csvName  = "CSV/world/stage"+menu.stage_select_num+"_add_2";
		}
		if(num == 10)
		{
			csvName  = "CSV/world/stage"+menu.stage_select_num+"_set";
		}
		if(num == 73)
		{
			csvName  = "CSV/world/stage"+menu.stage_select_num+"_set_2";
		}
		if(num == 11)
		{
			csvName  = "CSV/world/stage"+menu.stage_select_num+"_panels";
		}
		if(num == 74)
		{
			csvName  = "CSV/world/stage"+menu.stage_select_num+"_panels_2";
		}
		if(num == 12)
		{
			csvName  = "CSV/world/stage"+menu.stage_select_num+"_warp";
		}


		TextAsset csvFile = Resources.Load (csvName) as TextAsset;

		if ( csvFile == null)
		{
			if(num == 7)
			{
				csvName  = "CSV/world/stage";
			}
			if(num == 70)
			{
				csvName  = "CSV/world/stage";
			}
			if(num == 8)
			{
				csvName  = "CSV/world/stage_move";
			}
			if(num == 71)
			{
				csvName  = "CSV/world/stage_move";
			}
			if(num == 9)
			{
				csvName  = "CSV/world/stage_add";
			}
			if(num == 72)
			{
				csvName  = "CSV/world/stage_move";
			}
			if(num == 10)
			{

				if(menu.stage_select_num == 20)
				{
					csvName = "CSV/world/stage20_set";
				}
				else if(st_backset)
				{
				csvName  = "CSV/world/stage_setB";
				}
				else
				{
					csvName  = "CSV/world/stage_set";
				}
			}
			if(num == 73)
			{

				if(menu.stage_select_num == 20)
				{
					csvName = "CSV/world/stage20_set_2";
				}
				else if(st_backset)
				{
				csvName  = "CSV/world/stage_setB";
				}
				else
				{
					csvName  = "CSV/world/stage_set";
				}
			}
			if(num == 11)
			{
				csvName  = "CSV/world/stage_panels";
			}
			if(num == 74)
			{
				csvName  = "CSV/world/stage_panels";
			}

			csvFile = Resources.Load (csvName) as TextAsset;
		}

		if ( csvFile != null)
		{
		StringReader reader = new StringReader (csvFile.text);

		int	getint =0;
		while( reader.Peek() > -1 )
		{
			string line = reader.ReadLine();		//１行ずつ読み込み
			if(num == 1)
			{
				stage_data[getint+1] = line;
			}
			else if(num == 2)
			{


			}
			else if(num == 20)
			{
				
					database_charaSkill_chage[getint+1] = line;

					database_chara_count =(getint+1);

				
			}
			else if(num == 3)
			{

				


			}
			else if(num == 4)
			{


			}
			else if(num == 5)
			{


			}
			else if(num == 6)
			{
				chara_Text[getint] = line;
				chara_list_max++;
			}

			//mapdata
			else if(num == 7)
			{
				stage_panel_data[getint] = line;
			}
			//mapdata
			else if(num == 70)
			{
				stage_panel_data[getint] = line;
				stage_load_check=true;
			}
			else if(num == 8)
			{
				stage_move_data[getint] = line;
				stage_move_count++;
			}
			else if(num == 9)
			{
				stage_add_pdata[getint] = line;
			}
			else if(num == 72)
			{
				stage_add_pdata[getint] = line;
			}
			else if(num == 10)
			{
				stage_backP_data[getint] = line;
				backP_check=true;
				
			}
			else if(num == 73)
			{
				stage_backP_data[getint] = line;
				backP_check=true;
				
			}
			else if(num == 11)
			{
				stage_panel_setting[getint] = line;
				stage_pset_num++;

			}
			else if(num == 12)
			{
				warp_set[getint] = line;
				warp_count++;

			}
			getint++;
		}
		}
	}




	private	IEnumerator		HttpPost(string url, Dictionary<string, string> post)
	{
		WWWForm form = new WWWForm();

		// PHPに送るデータをフォームに追加する
		foreach (KeyValuePair<string, string> post_arg in post)
		{
			form.AddField(post_arg.Key, post_arg.Value);
		}

		// WWWのインスタンスを生成する
		using (WWW www = new WWW(url, form))
		{
			// タイムアウトを発生させる
			yield return StartCoroutine(CheckTimeOut(www, timeoutsec));

			if (www.error != null)
			{
				correspondence.SetActive(true);

				// ここで，タイムアウトした通信に対する処理を行う．
				// たとえば，「通信に失敗しました」というダイアログを出したり，リトライしたりする．
				string serializeObj = timeout_check.Serialize(post);
				timeout_check.time_outdata(url,serializeObj);
			}
			else if (www.isDone)
			{
				if(www.text.StartsWith("ranking:"))
				{
					ranking_load =true;
					ranking_web_data = www.text;
				}
				if(www.text.StartsWith("time_stamp:"))
				{
					url_start[2] =false;
					string[] timeData=www.text.Split(':');
					int c_timestamp = int.Parse(timeData[2]);
					int dataTime=0;
					string[] item_a=timeData[1].Split('@');
					for(int i=0;i<5;i++)
						
					{
						string[] data_time=item_a[i].Split(',');
						if(data_time[2] != string.Empty)
						{
							dataTime=int.Parse(data_time[2]);
						}
					}
					if(dataTime > c_timestamp)
					{
						if(menu.push_check == 1)
						{
							addLocalPush(dataTime - c_timestamp);
						}
					}

				}
				if (www.text.StartsWith("chara_get_item:"))
				{
					string getitem = www.text.Replace("chara_get_item:", string.Empty);
					start.item_get = getitem;
					start.item_get_check=true;
					url_start[6] =false;
				}
				if (www.text.StartsWith("not_item:"))
				{

					url_start[6] = false;

				}
				if (www.text.StartsWith("life_check:"))
				{
					string[] lifenum=  www.text.Split(':');
					life_point_num = int.Parse (lifenum [1]);
					menu.player_life =int.Parse(lifenum[1]);
					url_start[0] =false;
				}
				if (www.text.StartsWith("continue:"))
				{
					gameover_settime =0;
					gameover_setnum =70;
					url_start[8] =true;
				}
				if (www.text.StartsWith("not_continue:"))
				{
					gameover_setnum =66;
					url_start[8] =true;
				}
				if (www.text.StartsWith("get_gia:"))
				{
					url_start[3] =false;
					url_start[5] =false;
					chara_save_flag = false;
				}
				if (www.text.StartsWith("item_go:"))
				{
					switchcount=224;
					skill_wait_time=0;
				}
				if (www.text.StartsWith("item_save:"))
				{
					url_start[4] =false;
					
					string[] set_textdata=www.text.Split(':');
					if(set_textdata [1] != string.Empty)
					{
						string[] itemlist=set_textdata[1].Split('@');
						for(int i=0; i<itemlist.Length;i++)
						{
							string[] item_textdata=itemlist[i].Split(',');
							menu.player_itemList[int.Parse(item_textdata[0])]=int.Parse(item_textdata[1]);

							if(menu.item_setcheck[1]>0)
							{
								if(menu.item_setcheck[1] == int.Parse(item_textdata[0]))
								{}else
								{menu.item_setcheck[1]=0;}
							}
							if(menu.item_setcheck[2]>0)
							{
								if(menu.item_setcheck[2] == int.Parse(item_textdata[0]))
								{}else
								{menu.item_setcheck[2]=0;}
							}
							if(menu.item_setcheck[3]>0)
							{
								if(menu.item_setcheck[3] == int.Parse(item_textdata[0]))
								{}else
								{menu.item_setcheck[3]=0;}
							}
						}
					}
				}
				if (www.text.StartsWith("chara_save:"))
				{
					url_start[5] =false;
					chara_save_flag = false;
				}
				
				if (www.text.StartsWith("start_life:"))
				{

					Debug.Log ("start_life OK: " + www.text);

				}
				if (www.text.StartsWith("start_out:"))
				{

					Debug.Log ("start_out not: " + www.text);

				}
				if (www.text.StartsWith("scout:"))
				{

					url_start[7] =true;

				}
				if (www.text.StartsWith("emprical_value:"))
				{

					string[] emp =  www.text.Split(':');
					string[] emp_a=emp[1].Split(',');
					emprical_value[0]=int.Parse(emp_a[0]);
					emprical_value[1]=int.Parse(emp_a[1]);
					emprical_value[2]=int.Parse(emp_a[2]);

					url_start[1] =false;
				}

			}
		}
	}



	public	void skill_ok_set(){
		if (switchcount == 122) {
			switchcount = 126;
			wait_time = 0;
			skill_wait_time = 0;
			skill_hani1.SetActive (false);
			skill_hani2.SetActive (false);
		}
	}

	public	void	url_retry()
	{
		if (!retry_check) {

		}
	}
	private IEnumerator CheckTimeOut(WWW www, float timeout)
	{
		float requestTime = Time.time;

		while (!www.isDone)
		{
			if (Time.time - requestTime < timeout)
			{
				yield return null;
			}
			else
			{
				break;
			}
		}

		// 適切なタイミングでyieldする
		yield return null;
	}
	public	void	returnPost(string urls,string postdata)
	{
		Dictionary<string, string> post_data =timeout_check.Deserialize <Dictionary<string, string>> (postdata);

    	StartCoroutine(HttpPost(urls, post_data));

	}
	private static DateTime UnixEpoch = new DateTime(1970, 1, 1, 9, 0, 0, 0);

	public	static	long	GetUnixTime(DateTime dateTime)
	{
		return (long)(dateTime - UnixEpoch).TotalSeconds;
	}
	public	static	DateTime	GetDateTime(long unixTime)
	{
		return UnixEpoch.AddSeconds(unixTime);
	}

	public	void	chara_dataload(int nums)
	{
		Dictionary<string, object>	dic = JsonSerializer.Load("setdata_cgc");  
		bool	set_test=false;
		if(dic == null)
		{}
		else
		{
			string data_test = dic ["sets"+nums] as string;
			chara_database = data_test;
		}
		
	}

	private	void	del_stage_file()
	{
		if (select_stage_num > 0 )
		{
		Dictionary<string, object> stage_next = JsonSerializer.Load("sname"+ select_stage_num);  
		if(stage_next == null)
		{
		}else
		{
			File.Delete(Application.persistentDataPath + "/Data/"+ "sname"+ select_stage_num);

		}
		}
	}

	public	Sprite GetSpriteFromAssetBundle(AssetBundle setA,string assetName,string exp)
	{
		try
		{
			return setA.LoadAsset<Sprite>(string.Format("{0}."+exp, assetName));
		}
		catch (System.NullReferenceException)
		{
			return null;
		}
	}
	
	
	public	Texture GetSpriteFromAssetBundleBack(AssetBundle setA,string assetName)
	{
		try
		{
			return setA.LoadAsset<Texture>(string.Format("{0}.png", assetName));
		}
		catch (System.NullReferenceException)
		{
			return null;
		}
	}

	public	AudioClip GetAudioFromAssetBundle(AssetBundle setA,string assetName)
	{
		try
		{
			return setA.LoadAsset<AudioClip>(string.Format("{0}.ogg", assetName));
		}
		catch (System.NullReferenceException)
		{
			return null;
		}
	}

	void addLocalPush(int settimes)
	{
		#if UNITY_IPHONE
		addLocalPushiOS(settimes);
		#endif
	}
	
	void addLocalPushiOS(int get_times)
	{

	}
	void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus)
		{
		}
	}
}
