using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.IO;
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;


public partial class puzzle_main : MonoBehaviour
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
	private int wait_time = 31;
	private int	switchcount;//復数表示輪の時用
	private	int skill_wait_time;//スキル発動　待ち時間
	private string csvName="";//データセットファイル名
	public static int retry_life;
	private string chara_database;//キャラ記録　復数表示
	private string[] stage_data = new string[500];
	private string[] chara_Text = new string[500];
	private bool	st_backset;
	private int chara_list_max;
	private bool[]url_start = new bool[10];
	private bool retry_check;
	private int[] emprical_value = new int[3];
	public GameObject[] get_gia = new GameObject[50];
	public int life_point_num;
	private float timeoutsec = 10f;
		
	private string[] database_charaSkill_chage = new string[500];
	private int database_chara_count;
	public static bool check_shops;
	private bool backP_check;
	private string[] stage_backP_data = new string[30];//取得データ貯める
	private int gameover_setnum;

	private string[] stage_panel_data = new string[30];//取得データ貯める
	private string[] stage_panel_setting = new string[30];	//パネルの状態保存用,
	private int stage_pset_num;
	private string[] warp_set = new string[30];	//ワープ用,
	private int warp_count;
	private string[] stage_move_data = new string[30];	//アイテムが持っていける移動数
	private int	stage_move_count;
	public static int player_g=0;
	private string[] stage_add_pdata = new string[30];
	private int[] item_setcheck = new int[4];
	private	bool stage_load_check;

	//シーンで設定する参照 GameObject
	public GameObject[] bom_white = new GameObject[4];
	public GameObject[] item_effect = new GameObject[4];
	public GameObject[] takara_obj = new GameObject[15];
	public GameObject[] target_icon = new GameObject[3];
	public GameObject	alpha, attack_effect, back_black, back_panel, back_scroll, back_set, back_settings, back_waku;
	public GameObject	backImage1, backImage3, bat_chara, break_effect, clear_bar, clear_bar_img, continue_bar, control_panel;
	public GameObject	copulation_panel, credit_coin, cut_in_img, del_Panel_setting, del_target_panel, effect_setting;
	public GameObject	effectWave, enemy_effect, enemy_img, enemy_img2, enemy_img3, fps_max, fps_min, gameover_bar, get_coin;
	public GameObject	get_deedbox, giapower, hammer_canon, Item_check, ItemShot, life_point, MAINCanvas, message, oll_aPalne;
	public GameObject	out_fo_moves, panel, Panel_setting, player_chara, player_shadow, result, result_back, round_obj;
	public GameObject	select_go_no, select_go_yes, select_no, select_yes, serihu, set_bpanel, set_flick, set_gia, set_score;
	public GameObject	setting, setting_back, setting_button, setting_menu, shop_select, shuffleI, skill_check, skill_gage;
	public GameObject	skill_ok, skill_p_tap, stage_image, stage_numbers, stage_target_menu, topImage;

	//シーンで設定する参照 Sprite
	public Sprite[] coins = new Sprite[5];	//金貨の描画 get_gia_imgC 0〜4
	public Sprite	b_image1, b_image2, b_image3, b_image4, b_image6, b_image7, backp_1, backp_2, backPanelImg1;
	public Sprite	backPanelImg2, block_image1, block_image1_2, block_image1_3, block_image3, block_image4, block_image5;
	public Sprite	block_image6, breakImage1, breakImage2, go_img, menu_off, menu_on, not_image, obs_image1, rankImage1;
	public Sprite	rankImage2, rankImage3, rankImage_not, ready_img, setting_img2, setting_img3, sp_image11, sp_image12;
	public Sprite	sp_set_image1, sp_set_image2, sp_set_image3, sp_set_image4, sp_set_image5, sp_set_image6, stage_clear;
	public Sprite	takara_image1, takara_image2, takara_image3, unlimi_img;

	//シーンで設定する参照 効果音・BGM (AudioSource)
	public AudioSource[] combo_bgm = new AudioSource[7];
	public AudioSource	arrow_a1, arrow_b1, AudioSource, blow_atk, bomb03, bomb05, bomb06, bomb_bomb01, bomb_vh_bomb, cb01m;
	public AudioSource	cb02m, cb_lazer01m, chara_select01b, chara_unselect03, coin_drop01, coin_drop02, coin_loop01, CompBGM;
	public AudioSource	cz_chara_decide01, damage03, enemy_fall01, footstep01, gate_close02, gate_open02, high_score02;
	public AudioSource	hit_target01, ice_break02m, InCompBGM, jump01, key_get01, key_lock_break02, lava_panel01;
	public AudioSource	lava_panel_break01, lazer_long_07, level_window01, life_break02m, light_effect, magic_atk, menu_back02;
	public AudioSource	menu_back05, menu_select05m, next_stage01, panel_change01m, panel_hit02, panel_raise01;
	public AudioSource	panel_single_break01, panel_single_break02, pitch_down_02, power_off01m, rainbow_loop01, ready_go_01;
	public AudioSource	reload01, result_window01, result_window02, rock_break01m, rr_01, rr_bomb01, sci_fi_short02;
	public AudioSource	score_count01, select01, shakiin01, short78, short79, shuffle01, shuffle02, skill_meter_full01;
	public AudioSource	sord_atk, special_panel_05, starEffect, supar_bom, tap_01, target_window01, tri_fire1, tri_fire2;
	public AudioSource	tw_enemy_rise01, vh_bomb05, vhbomb_3lines, vhbomb_rainbow01, warp02m;

	//シーンで設定する参照 エフェクト
	public ParticleSystem	bomEffect, delEffect, fire_effect, hitEffect, light_hitEffect, shotEffect, sp_bomEffect, uniqueEffect;
	public ParticleSystem	warpEffect, warpunit_e;

	//シーンで設定する参照 Text
	public Text[] target_text = new Text[3];
	public Text	data_text, flick_text;

	//コードで作る・読み込む参照（Instantiate/Find/AssetBundle）
	private GameObject[] _bpanel = new GameObject[MAIN_PANEL];
	private GameObject[] _bpanel_obj = new GameObject[MAIN_PANEL];
	private GameObject[] _del_panel = new GameObject[MAIN_PANEL+1];
	private GameObject[] _instance = new GameObject[MAIN_PANEL];
	private GameObject[] ae_set = new GameObject[3];
	private GameObject[] backImage_set1 = new GameObject[1];
	private GameObject[] backImage_set3 = new GameObject[2];
	private Transform[] backImage_set3_pac = new Transform[4];
	private ParticleSystem[] delE_set = new ParticleSystem[MAIN_PANEL];
	private Sprite[] enemy_oll_img = new Sprite[3];
	private Sprite[] enemyD_oll_img = new Sprite[3];
	private ParticleSystem[] ErekiBall_giapower = new ParticleSystem[33];
	private ParticleSystem[] hitE_set = new ParticleSystem[MAIN_PANEL];
	private ParticleSystem[] hunmerE = new ParticleSystem[4];
	private ParticleSystem[] lightHE_set = new ParticleSystem[MAIN_PANEL];
	private Sprite[] num_images = new Sprite[10];
	private GameObject[] panel_inImage = new GameObject[MAIN_PANEL];
	private ParticleSystem[] set_sp_bom = new ParticleSystem[MAIN_PANEL];
	private ParticleSystem[] setBom = new ParticleSystem[MAIN_PANEL];
	private GameObject[] setBrak = new GameObject[MAIN_PANEL];
	private ParticleSystem[] setFire = new ParticleSystem[MAIN_PANEL];
	private GameObject[] setWave = new GameObject[MAIN_PANEL];
	private Sprite[] skill_icons = new Sprite[18];
	private Sprite[] st_num_images = new Sprite[10];
	private Sprite[] start_round_img = new Sprite[6];
	private GameObject[] takara_effect = new GameObject[15];
	private GameObject[] takara_get = new GameObject[15];
	private GameObject[] takara_img = new GameObject[15];
	private GameObject[] takara_text = new GameObject[15];
	private Sprite[] target_image1 = new Sprite[5];
	private Sprite[] target_image2 = new Sprite[2];
	private Sprite[] target_image3 = new Sprite[1];
	private Sprite[] target_image4 = new Sprite[2];
	private ParticleSystem[] uniE_set = new ParticleSystem[MAIN_PANEL];
	private ParticleSystem[] warpE_set = new ParticleSystem[MAIN_PANEL];
	private ParticleSystem[] warpunit_set = new ParticleSystem[MAIN_PANEL];
	private GameObject	_poolObj, life_effect, magic, nakayosi, ready_go, round_img, serihu_i, stroke, thrash;
	private List<GameObject>	_poolObjList;
	private AssetBundle	assetBundleBack, assetBundleBGM, assetBundleChara, assetBundleEnemy;
	private Sprite	chara_catin, chara_sprite1, chara_sprite2, chara_sprite3, life_effectImage1, life_effectImage2;
	private Sprite	life_pointImage1, life_pointImage2, round_img1, round_img2, round_img3, round_img4, round_img5;
	private Sprite	round_img6, sp_image1, sp_image2, sp_image3, sp_image4, sp_image5, sp_image6, tiketo;
	private Texture	chara_texture1, chara_texture2, chara_texture3;
	private Text	serihu_t;

	//盤面マスごとのデータ [x,y]（x+1/y+1 を読む箇所があるので1列余分）
	private int[,] add_pset_box = new int[MAX_X+1, MAX_Y+1];
	private string[,] back_move_panel_link = new string[MAX_X+1, MAX_Y+1];
	private float[,] back_newpanel_setup = new float[MAX_X+1, MAX_Y+1];
	private string[,] backup_name = new string[10, 5];
	private string[,] backup_stetas = new string[10, 5];
	private int[,] bpanel_count = new int[MAX_X+1, MAX_Y+1];
	private int[,] colorE_data = new int[MAX_X+1, MAX_Y+1];
	private int[,] colorE_setX = new int[MAX_X+1, MAX_Y+1];
	private int[,] colorE_setY = new int[MAX_X+1, MAX_Y+1];
	private int[,] combochain_data = new int[MAX_X+1, MAX_Y+1];
	private int[,] combocheck_data = new int[MAX_X+1, MAX_Y+1];
	private int[,] del_item_check = new int[MAX_X+1, MAX_Y+1];
	private int[,] del_time_count = new int[MAX_X+1, MAX_Y+1];
	private int[,] del_time_lag = new int[MAX_X+1, MAX_Y+1];
	private int[,] del_time_number = new int[MAX_X+1, MAX_Y+1];
	private int[,] delcheck_data = new int[MAX_X+1, MAX_Y+1];
	private int[,] impulse_check_box = new int[MAX_X+1, MAX_Y+1];
	private int[,] impulse_lag_box = new int[MAX_X+1, MAX_Y+1];
	private int[,] impulse_number_box = new int[MAX_X+1, MAX_Y+1];
	private int[,] impulse_times = new int[MAX_X+1, MAX_Y+1];
	private int[,] move_panel = new int[MAX_X+1, MAX_Y+1];
	private string[,] move_panel_link = new string[MAX_X+1, MAX_Y+1];
	private int[,] move_priority = new int[MAX_X+1, MAX_Y+1];
	private int[,] movepos_box = new int[MAX_X+1, MAX_Y+1];
	private int[,] moveset_acction = new int[MAX_X+1, MAX_Y+1];
	private int[,] moveset_count = new int[MAX_X+1, MAX_Y+1];
	private int[,] movetimeBox = new int[MAX_X+1, MAX_Y+1];
	private int[,] newpanel_setup = new int[MAX_X+1, MAX_Y+1];
	private int[,] obstacle_block = new int[MAX_X+1, MAX_Y+1];
	private int[,] obstacle_color = new int[MAX_X+1, MAX_Y+1];
	private int[,] obstacle_damege_torn = new int[MAX_X+1, MAX_Y+1];
	private int[,] obstacle_erosion_c = new int[MAX_X+1, MAX_Y+1];
	private int[,] obstacle_in_panel = new int[MAX_X+1, MAX_Y+1];
	private int[,] obstacle_moveCheck = new int[MAX_X+1, MAX_Y+1];
	private int[,] obstacle_panel = new int[MAX_X+1, MAX_Y+1];
	private int[,] obstacle_stopCheck = new int[MAX_X+1, MAX_Y+1];
	private int[,] obstacle_strength = new int[MAX_X+1, MAX_Y+1];
	private int[,] obstacle_type = new int[MAX_X+1, MAX_Y+1];
	private int[,] obstacle_unique_panel = new int[MAX_X+1, MAX_Y+1];
	private int[,] outpanel_box = new int[50, 50];
	private int[,] painting_lag = new int[MAX_X+1, MAX_Y+1];
	private int[,] painting_panel = new int[MAX_X+1, MAX_Y+1];
	private int[,] painting_panel_out = new int[MAX_X+1, MAX_Y+1];
	private int[,] painting_sets = new int[MAX_X+1, MAX_Y+1];
	private int[,] painting_time = new int[MAX_X+1, MAX_Y+1];
	private string[,] panelmove_root = new string[MAX_X+1, MAX_Y+1];
	private int[,] panelToColor = new int[MAX_X+1, MAX_Y+1];
	private int[,] panelToDrawable = new int[MAX_X+1, MAX_Y+1];
	private int[,] panelToTarget = new int[MAX_X+1, MAX_Y+1];
	private int[,] panelToXY = new int[2, 2];
	private float[,] setenmpt_ragian = new float[MAX_X+1, MAX_Y+1];
	private int[,] setWaveCount = new int[MAX_X+1, MAX_Y+1];
	private int[,] setWaveNum = new int[MAX_X+1, MAX_Y+1];
	private int[,] setWaveStandby = new int[MAX_X+1, MAX_Y+1];
	private float[,] setWaveTime = new float[MAX_X+1, MAX_Y+1];
	private int[,] shot_data = new int[MAX_X+1, MAX_Y+1];
	private int[,] shot_lag = new int[MAX_X+1, MAX_Y+1];
	private int[,] shot_setX = new int[MAX_X+1, MAX_Y+1];
	private int[,] shot_setY = new int[MAX_X+1, MAX_Y+1];
	private int[,] shot_time = new int[MAX_X+1, MAX_Y+1];
	private int[,] shot_type = new int[MAX_X+1, MAX_Y+1];
	private int[,] stage_item_shoot = new int[MAX_X+1, MAX_Y+1];
	private int[,] unique_back_color = new int[MAX_X+1, MAX_Y+1];
	private int[,] unique_color = new int[MAX_X+1, MAX_Y+1];
	private int[,] unique_data = new int[MAX_X+1, MAX_Y+1];
	private int[,] unique_effect = new int[MAX_X+1, MAX_Y+1];
	private int[,] unique_flick_Color = new int[MAX_X+1, MAX_Y+1];
	private int[,] unique_time = new int[MAX_X+1, MAX_Y+1];
	private int[,] warp_block = new int[MAX_X+1, MAX_Y+1];

	//パネル番号・スロット・目標ごとのデータ（パネル番号は1から MAIN_PANEL 未満）
	private string[] add_panel_set = new string[30];
	private int[] back_delpanel = new int[MAIN_PANEL];
	private int[] back_outp_nums = new int[MAIN_PANEL];
	private string[] backup_url = new string[10];
	private bool[] bound_flag = new bool[MAIN_PANEL];
	private int[] bound_time = new int[MAIN_PANEL];
	private int[] color_box = new int[MAIN_PANEL];
	private int[] del_conmb_time = new int[MAIN_PANEL];
	private bool[] del_effect_flag = new bool[MAIN_PANEL];
	private bool[] del_movees_spFlag = new bool[MAIN_PANEL];
	private float[] del_movementdata_f = new float[MAIN_PANEL];
	private string[] del_movese_amount = new string[MAIN_PANEL];
	private float[] del_movese_backs = new float[MAIN_PANEL];
	private string[] del_movese_section = new string[MAIN_PANEL];
	private int[] del_moveset_acction = new int[MAIN_PANEL];
	private float[] del_moveset_count = new float[MAIN_PANEL];
	private float[] del_obs_ragian = new float[MAIN_PANEL];
	private float[] del_obs_startX = new float[MAIN_PANEL];
	private float[] del_obs_startY = new float[MAIN_PANEL];
	private int[] del_obstacle_data = new int[MAIN_PANEL];
	private int[] del_obstacle_time = new int[MAIN_PANEL];
	private int[] del_obstaclecheck_data = new int[MAIN_PANEL];
	private int[] del_obstacletype_data = new int[MAIN_PANEL];
	private int[] del_padlock_data = new int[MAIN_PANEL];
	private int[] del_padlockout_data = new int[MAIN_PANEL];
	private int[] del_panel_item = new int[MAIN_PANEL];
	private float[] del_panel_posX = new float[MAIN_PANEL];
	private float[] del_panel_posY = new float[MAIN_PANEL];
	private int[] del_panel_skill = new int[MAIN_PANEL];
	private bool[] del_setcheck_data = new bool[MAIN_PANEL];
	private float[] del_tage_startX = new float[MAIN_PANEL];
	private float[] del_tage_startY = new float[MAIN_PANEL];
	private int[] del_time_setlag = new int[MAIN_PANEL];
	private int[] del_timelag_box = new int[MAIN_PANEL];
	private int[] del_unique_set = new int[MAIN_PANEL];
	private float[] del_wait_box = new float[MAIN_PANEL];
	private int[] Delay_check = new int[MAIN_PANEL];
	private int[] delball = new int[MAIN_PANEL];
	private int[] delcheck_color = new int[MAIN_PANEL+1];
	private float[] delcheck_time = new float[MAIN_PANEL];
	private int[] delkey_time = new int[MAIN_PANEL];
	private int[] dellpanel_counts = new int[MAIN_PANEL];
	private int[] direction_fall = new int[MAIN_PANEL];
	private int[] direction_move = new int[MAIN_PANEL];
	private int[] direction_movecheck = new int[MAIN_PANEL];
	private int[] direction_stop = new int[MAIN_PANEL];
	private int[] eb_giapower_time = new int[33];
	private Vector3[] eb_pos = new Vector3[33];
	private float[] efect_locomotion = new float[MAIN_PANEL];
	private float[] enemy_resizeX = new float[3];
	private float[] enemy_resizeY = new float[3];
	private float[] enemy_sizeX = new float[3];
	private float[] enemy_sizeY = new float[3];
	private int[] enemy_type = new int[3];
	private int[] enmpt_panel = new int[MAIN_PANEL];
	private int[] erosio_target_panel = new int[MAIN_PANEL];
	private int[] falling_line = new int[MAX_X+1];
	private bool[] gameclear_check = new bool[3];
	private int[] gameclear_count_e = new int[3];
	private int[] gameclear_count_s = new int[3];
	private int[] gameclear_target = new int[3];
	private int[] gametarget = new int[3];
	private int[] gametarget_count = new int[3];
	private int[] get_gia_box = new int[3];
	private int[] get_gia_imgC = new int[20];
	private Vector3[] get_gia_pos = new Vector3[50];
	private int[] get_gia_select = new int[50];
	private float[] get_gia_stopT = new float[50];
	private float[] get_gia_time = new float[3];
	private float[] get_gia_upX = new float[50];
	private float[] get_gia_upY = new float[50];
	private int[] gia_moveTimes = new int[10];
	private float[] gia_ragian = new float[10];
	private float[] item_e_move = new float[4];
	private int[] item_setup_taget = new int[4];
	private string[] move_setroad = new string[MAIN_PANEL];
	private int[] move_stop_count = new int[MAIN_PANEL];
	private float[] moveCount_b = new float[MAIN_PANEL];
	private bool[] moveEnd = new bool[MAIN_PANEL];
	private float[] movementdata_checkS = new float[MAIN_PANEL];
	private int[] movementdata_count = new int[MAIN_PANEL];
	private float[] movementdata_f = new float[MAIN_PANEL];
	private int[] movementdata_panel = new int[MAIN_PANEL];
	private int[] movementdata_stop = new int[MAIN_PANEL];
	private int[] movementdata_way = new int[MAIN_PANEL];
	private string[] movepos_root = new string[MAIN_PANEL];
	private string[] movese_amount = new string[MAIN_PANEL];
	private string[] movese_moveline = new string[MAIN_PANEL];
	private string[] movese_section = new string[MAIN_PANEL];
	private int[] moveset_acction_box = new int[MAIN_PANEL];
	private float[] moveset_count_box = new float[MAIN_PANEL];
	private float[] moveSpeed_box = new float[MAIN_PANEL];
	private int[] movetime_lagcheck = new int[MAIN_PANEL];
	private int[] movetime_tractus = new int[MAIN_PANEL];
	private int[] new_panelToColor = new int[MAIN_PANEL];
	private int[] new_panelToDrawable = new int[MAIN_PANEL];
	private float[] newpanel_Line = new float[MAIN_PANEL];
	private int[] nizi_check = new int[MAIN_PANEL];
	private int[] outp_nums = new int[30];
	private int[] painting_combocheck = new int[MAIN_PANEL];
	private int[] panel_add_box = new int[MAIN_PANEL+1];
	private int[] panel_post_checkbox = new int[MAIN_PANEL];
	private int[] paneldel_move = new int[MAIN_PANEL];
	private int[] panelmove_second = new int[MAIN_PANEL];
	private int[] panelmove_start = new int[MAIN_PANEL];
	private int[] panelToMove = new int[2];
	private int[] paneltowr = new int[MAIN_PANEL];
	private int[] paneltowr_second = new int[MAIN_PANEL];
	private int[] paneltowr_start = new int[MAIN_PANEL];
	private int[] paneltowrD = new int[MAIN_PANEL];
	private int[] powrE_setup = new int[MAIN_PANEL];
	private int[] powrE_times = new int[MAIN_PANEL];
	private float[] setenmpt_del_ragian = new float[MAIN_PANEL];
	private float[] setPanelPos = new float[MAX_X+1];
	private bool[] shoot_check = new bool[20];
	private string[] skill_arrow_target = new string[10];
	private int[] skill_target_pNum = new int[3];
	private int[] skill_targetX_box = new int[3];
	private int[] skill_targetY_box = new int[3];
	private int[] stage_ipanel_data = new int[MAIN_PANEL];
	private string[] stop_movese_amount = new string[MAIN_PANEL];
	private string[] stop_movese_moveline = new string[MAIN_PANEL];
	private string[] stop_movese_section = new string[MAIN_PANEL];
	private float[] stopdata_f = new float[MAIN_PANEL];
	private int[] takara_anime_sesshin = new int[15];
	private int[] takara_anime_times = new int[15];
	private string[] takara_getItems = new string[15];
	private int[] takara_panel_data = new int[MAIN_PANEL];
	private int[] takara_panel_in = new int[MAIN_PANEL];
	private int[] takara_panel_nums = new int[MAIN_PANEL];
	private int[] target_corrosion = new int[3];
	private int[] tri_cp_targetX = new int[3];
	private int[] tri_cp_targetY = new int[3];
	private int[] uniE_anime = new int[MAIN_PANEL];
	private int[] uniE_anime_time = new int[MAIN_PANEL];
	private int[] unique_add_panel = new int[MAIN_PANEL];
	private int[] unique_addmove_panel = new int[MAIN_PANEL];
	private int[] unique_last_panel = new int[MAIN_PANEL];
	private int[] unique_newset = new int[MAIN_PANEL];
	private int[] unique_panel = new int[MAIN_PANEL];
	private string[] update_movese_amount = new string[MAIN_PANEL];
	private string[] update_movese_moveline = new string[MAIN_PANEL];
	private string[] update_movese_section = new string[MAIN_PANEL];
	private int[] warp_time = new int[MAIN_PANEL];
	private string[]	get_add_panel;

	//状態
	private int debug = 0;
	private bool flick_check = true;
	private int max_movepostion = 1;
	private int max_priority = 1;
	private int obstacle_damage = 1;
	private int powrE_count = 1;
	private int start_sesson = 1;
	private bool continue_flag = true;//ゲームオーバーの「はい・いいえ」を受け付ける
	private int	add_setcount, back_conbo_num, back_delcount, back_player_g, BGM_chenge, bgm_wait_time, box_xNum;
	private int	box_yNum, c_shadow_anime_movetime, chain_count, chara_anime_movetime, chara_anime_sesshon;
	private int	chara_attribute, chara_back_anime_sesshon, chara_exp, chara_over_count, chara_requirement, chara_type;
	private int	charaLevel, checks, clear_setnum, cm_count, COLOR_SET, conbo_num, control_number, control_pm_time;
	private int	control_time, control_way, copulation, copulation_moveCount, copulation_moveEndTime;
	private int	copulation_moveTime, copulation_phase, copulation_Target, copulation_Target_color, database_charaRN;
	private int	del_count, delcheck_ball, direction_movecount, enemy_a_num, enemy_back_a_num, enemy_count;
	private int	enemy_session, enemy_time, erosio_count, erosio_num, flick_count, flick_moveTime, gameclear;
	private int	gametarget1, get_gia_blurring, get_gia_num, gia_gettime, gravity, max_flick_count, moveMax;
	private int	movement_bollnum, moveset_test, mpb_max, obj_select, outball, panel_back_num, panel_backcount;
	private int	panel_chenge_num, panel_count, panel_movetime, panel_movetimeMax, panel_tap_count, pb_num;
	private int	ranking_backnum, ranking_move, ranking_set_select, ranking_set_time, raund_clear_num, raund_set;
	private int	round_wait_time, serihu_time, set_timelag, setball, setPlayerItem, shafl_panel_count, shake_time;
	private int	shot_end, shot_gia_c, skill_max_action, skill_max_times, skill_power, skill_targetX, skill_targetY;
	private int	skill_type, stage_id, stage_ipanel_count, stage_ipanel_max, stage_settype, stop_count;
	private int	takara_drop_count, tap_checkout, tap_checks, targetX, targetY, test_count, total_panel, uniE_count;
	private int	unique_control, unique_out_time, unique_panel_animeTime, uptest;
	private float	Asp, back_getcoin, backgagi_set_metr, bpW, clear_settime, control_pm_backX, control_pm_backY;
	private float	eb_giapower_count, enemy_moveCheck, enemy_moveX, enemy_moveY, exp_plus, FLICK_MAX_SPEED;
	private float	FLICK_SPEED_UP, gagi_set_metr, get_gia_total, getcoin, gia_getcount, h, MAX_SPEED, moveSpeed, pc_h;
	private float	pc_w, pW, rand_max_moveSpeed, rand_moveSpeed, Scale, score_count, shot_gia, skill_gage_num;
	private float	skill_up_num, skill_up_time, SPEED_UP, stage_getbonus, takara_gia_num, tap_time, volume_mute, w;
	private Vector3	c_shadow_pos, chara_pos, enemy_pos;
	private Vector3	tapPoint;//盤面を押した位置
	public Camera	Main_Camera;//盤面タップのレイキャスト用
	private string	checks_amount, checks_moveline, checks_section, database_E_text, getItem_set, setup_data_box;
	private string	shafl_check_nums, skill_detailed;
	private bool	color_bom_acthion, color_bom_flag, color_bom_oll_flag, color_flag, color_move_check, conbo_finish;
	private bool	conbo_flag, control_setup, copulation_moveFlag, del_fallcheck, del_time_lag_flag;
	private bool	delkey_check, ef_FallCheck, enemy_action, erosio_check, erosio_emaining, exp_flag, FallCheck;
	private bool	falling_flag, farst_flag, flick_flag, gameclear_flag, gameover_moveout, get_gia_flag, getcoin_check;
	private bool	give_up_flag, impulse_check_flag, item_flag, item_shoot_flag, itemPanelDels, last_count_flag, life_out;
	private bool	move_end, movecheck, obstacle_deleffect_flag, obstacle_flag, obstacle_setcheck, oll_bound_flag;
	private bool	operation_flaf, painting_flag, panel_backflag, panel_deleffect_flag, panelMovecheck, paneltST_flag;
	private bool	player_chara_anime, player_finish, plus_color, powrE_flag, ranking_setcheck, serihu_flag;
	private bool	setting_menu_flag, setWaveFlag, shafl_out, shake_flag, shake_up, shot_flag, skill_skip, skill_tapOn;
	private bool	sma_flag, target_reload, timeout_set, uniE_anime_flag, union_check, union_flag, unique_add_flag;
	private bool	unique_flag, warp_flag;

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
				csvName  = "CSV/world/stage_add";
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
			else if(num == 71)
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
			else if(num == 74)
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

			if (www.error != null || !www.isDone)
			{
				correspondence.SetActive(true);
				retry_check = false;//お知らせから再送できるように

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
					url_start[7] =false;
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
					skill_hani2.SetActive(false);
					switchcount = 2;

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
					url_start[8] =false;
				}
				if (www.text.StartsWith("not_continue:"))
				{
					gameover_setnum =66;
					url_start[8] =false;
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
					skill_hani2.SetActive(false);
					menu.player_item = int.Parse(www.text.Split(':')[1]);
					ItemShot.transform.Find("Text").GetComponent<Text>().text = "×" + menu.player_item;
				}
				if (www.text.StartsWith("item_save:"))
				{
					url_start[4] =false;
					
					string[] set_textdata=www.text.Split(':');
					if(set_textdata [1] != string.Empty)
					{
						string[] itemlist=set_textdata[1].Split('@');
						bool[] set_found=new bool[4];
						for(int i=0; i<itemlist.Length;i++)
						{
							string[] item_textdata=itemlist[i].Split(',');
							menu.player_itemList[int.Parse(item_textdata[0])]=int.Parse(item_textdata[1]);
							menu.back_player_itemList[int.Parse(item_textdata[0])]=int.Parse(item_textdata[1]);

							if(menu.item_setcheck[1]>0)
							{
								if(menu.item_setcheck[1] == int.Parse(item_textdata[0]))
								{set_found[1]=true;}
							}
							if(menu.item_setcheck[2]>0)
							{
								if(menu.item_setcheck[2] == int.Parse(item_textdata[0]))
								{set_found[2]=true;}
							}
							if(menu.item_setcheck[3]>0)
							{
								if(menu.item_setcheck[3] == int.Parse(item_textdata[0]))
								{set_found[3]=true;}
							}
						}
						for(int s=1;s<4;s++)
						{
							if(menu.item_setcheck[s]>0 && !set_found[s])
							{menu.item_setcheck[s]=0;}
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
			//失敗した通信を再送し、返事が来るまでプレイを止める
			retry_check = true;
			timeout_set = true;
			timeout_check.time_checkon = true;
			correspondence.SetActive(false);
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
