/*
 * Holds the state of the menu MonoBehaviour and runs no logic of its own beyond field
 * initializers. Public fields and the one [SerializeField] field are Unity-serialized, so scene
 * objects, sprites and audio sources are wired in the inspector, and the stored values replace the
 * initializers. Private fields hold counters, flags, timers and fixed-size tables that Unity does
 * not serialize, so their sizes and starting values come only from this code. Two static strings,
 * a static int and two static AssetBundles belong to the type, not to an instance, so every menu
 * instance shares them and scene loads do not reset them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public partial class menu : MonoBehaviour {

	/// <summary>
	/// Static, so there is one value per type, and it is not reset when a scene reloads. It starts
	/// as null rather than string.Empty, so string.IsNullOrEmpty covers both its initial state and
	/// an empty assignment.
	/// </summary>
	public static string receipt;

	/// <summary>
	/// Public fields like this are serialized, so the inspector assignment is what they hold at
	/// runtime. One left unassigned stays null.
	/// </summary>
	public Camera     Main_Camera;

	//背景を宣言
	public GameObject backImage1;
	public GameObject backImageTop;

	//ギアを宣言
	public GameObject gear;
	public GameObject gear_1;
	public GameObject gear_3;
	/// <summary>
	/// Private and unserialized, so it never shows in the inspector, and only this literal sets its
	/// starting value.
	/// </summary>
	float gia_rotate_speed = 0.1f;

	//ステージセレクトの宣言
	public GameObject stage_back_img;
	public GameObject setmenu;
	public GameObject menuImage1;
	public GameObject menuImage2;
	public GameObject menuImage3;
	public Sprite attribute_image1;
	public Sprite attribute_image2;
	public Sprite attribute_image3;
	public Sprite attribute_image4;
	public Sprite attribute_image5;
	public Sprite not_img;
	public GameObject chara_data;
	public GameObject listC_data;
	public GameObject menber_select;
	public GameObject menber_back;
	public GameObject chara_icon;
	public GameObject elaborated_data;
	public GameObject elaborated_charaName;
	public GameObject elaborated_unique;
	public GameObject elaborated_requirement;
	 /// <summary>
	 /// Unserialized, so its length stays 10. Every slot is null until code assigns a sprite.
	 /// </summary>
	 Sprite[] attribute_box = new Sprite[10];
	//ローンチ時のログインボーナスサインなどなど
	public Sprite[] login_item_img = new Sprite[10];
	/// <summary>
	/// Public and serialized. Once the component is saved in a scene or prefab, the inspector's
	/// array length replaces the 10 written here, so code should index it by Length.
	/// </summary>
	public Sprite[] stage_item_img = new Sprite[10];

	public GameObject bar_set;
	public GameObject coming_soon;

	public GameObject stage_select_menu;
	public GameObject stage_clear;

	public GameObject stage_chara_data;
	public GameObject stage_selet_aPalne;
	public GameObject oll_aPalne;
	public GameObject oll_aPalne_W;
	/// <summary>
	/// Private, so its 20 slots stay fixed and null until filled.
	/// </summary>
	GameObject[] item_setIcon = new GameObject[20];
	public Sprite itemlist_image1;
	public Sprite itemlist_image2;
	public Sprite itemlist_image3;
	public Sprite itemlist_image4;
	public Sprite itemlist_image5;
	public Sprite itemlist_image6;

	public Sprite itemlist_set1;
	public Sprite itemlist_set2;
	public Sprite itemlist_set3;
	public Sprite itemlist_set4;
	public Sprite itemlist_set5;
	public Sprite itemlist_set6;
	public Sprite itemlist_set7;

	public Sprite name_waku_01;
	public Sprite name_waku_02;
	public Sprite name_waku_03;
	//ガチャ関係の表記関係
	public Sprite itemlist_image_gatya;
	public Sprite itemlist_image_gatyahozyo;
	public Sprite itemlist_image_humber;
	public Sprite item_slot_not;

	public Sprite empirical_gagi_img;
	public Sprite empirical_gagi_max_img;
	public Sprite skill_gagi_img_1;
	public Sprite skill_gagi_img_2;
	public Sprite skill_gagi_img_3;
	public Sprite skill_gagi_img_4;
	public Sprite skill_gagi_img_5;
	public Sprite skill_gagi_img_max;

	public GameObject chara_backimg;
	public GameObject chara_elaborated;
	public GameObject scout_elaboratedBack;
	public GameObject skill_title;
	public GameObject unique_title;
	public GameObject requirement_title;
	public GameObject attribute_title;
	public GameObject Attachment;
	public GameObject skill;
	public GameObject mini_chara;
	//取得キャラ超過時の表示
	public GameObject limit_over;
	public GameObject left_back;
	public GameObject right_back;
	//設定画面の背景
	public GameObject backImage3;
	public Sprite narutomi_1;
	public Sprite narutomi_2;
	public GameObject t_out_setup;

	public GameObject InputField;

	public GameObject set_coin;

	// データベースを読み込む
	 string[] database_charaN = new string[41];
	 /// <summary>
	 /// This table and the others of length 41 beside it (database_charaN through database_charaLO)
	 /// all accept any index 0 to 40. Their string entries start as null and their int entries as
	 /// 0.
	 /// </summary>
	 string[] database_charaE = new string[41];
	 int[] detabase_charaA = new int[41];
	 string[] database_charaR = new string[41];
	 string[] database_charaU = new string[41];
	 int[] database_charaLO = new int[41];
	int database_charaRN;
	/// <summary>
	/// Its length of 500 is far larger than the 41-entry tables. An index valid here, such as 120,
	/// would throw IndexOutOfRangeException on chara_database or chara_Text.
	/// </summary>
	string[] oll_chara_database = new string[500];
	string[] chara_database = new string[41];
	string[] chara_Text = new string[41];

	//データベース読み込み用変数
	//CSVファイル名
	string csvName;

	bool load_dataflag = false;

	GameObject setOb;
	/// <summary>
	/// Starts as string.Empty, not null, so comparing it with "" works before any assignment.
	/// </summary>
	string main_id = string.Empty;

	public GameObject info_set;
	public GameObject lang_set;
	public GameObject bgm_set;

	public Sprite life_pointImage1;
	public Sprite life_pointImage2;

	//メニュー画面切り替え用のボタンそれぞれ
	public Sprite menu_on;
	public Sprite menu_off;

	int get_shopnum = 0;

	public GameObject InputField_add;
	public GameObject InputField_pass;
	public GameObject itemlist_set;
	public GameObject picbook_setting;
	public GameObject picbook_gia;

	GameObject pb_back_list1;
	GameObject pb_back_list2;
	public GameObject next_chara;


	/// <summary>
	/// Static like receipt, so it keeps its value across scene loads and is shared by all menu
	/// instances.
	/// </summary>
	public static string stage_data;

	/// <summary>
	/// Static int starting at 0, and shared across instances and scene loads.
	/// </summary>
	public static int serihu_max;
	/// <summary>
	/// Same length of 41 as the stage tables further down (stage_name_data and the rest), so one
	/// index 0 to 40 fits all of them.
	/// </summary>
	string[] set_stage_data = new string[41];

	public GameObject world_set;
	public GameObject world_on;

	public GameObject world_select;
	public GameObject world_num;
	public GameObject testText;

	int oll_play_stage = 0;

	float tap_time;
	public Text testReturn;

	public GameObject login_bar;
	public GameObject login_backItem;
	public GameObject login_mainItem;
	public GameObject login_mainItem_img;
	public GameObject login_hako;
	public GameObject login_get;
	public Sprite login_hakoOpen;
	public GameObject login_nextItem;
	public GameObject login_board;
	public GameObject login_getGia;
	public GameObject clear_hako;
	public GameObject clear_get;
	public GameObject clear_getGia;
	public GameObject notice_bar;
	public GameObject notice_list;
	public GameObject close_b;

	public GameObject setting_bar;
	public GameObject setting_scroll;
	public GameObject setting_button;
	public GameObject setting_alpha;
	public GameObject setting_alpha_sab;
	public GameObject life_button;
	public GameObject life_recovery;

	public GameObject menbaer_select_list;
	public GameObject ms_list;
	public GameObject nama_chenge;
	public GameObject info_chenge;
	public GameObject bgm_chenge;
	public GameObject item_chenge;
	public GameObject playset_chenge;
	public GameObject base_check;
	public GameObject picture_book;
	public GameObject tos_check;

	public GameObject setting_setup;


	public GameObject list_oll;
	public GameObject ml_select1;
	public GameObject ml_select2;
	public GameObject scout_setting;

	/// <summary>
	/// The attribute makes this private field serialized and visible in the inspector. The null
	/// initializer only holds when nothing is assigned there.
	/// </summary>
	[SerializeField]
	private ParticleSystem shotEffect = null;

	Vector3 mag;
	Vector3 now_mag;


	//***SE サウンドエフェクト用****

	public AudioSource AudioSource;
	//メニュー選択音
	public AudioSource menu_select01;

	public AudioSource window_close;
	public AudioSource scout_01;
	public AudioSource setting_list;
	public AudioSource popup_close01;
	public AudioSource menu_back03;
	public AudioSource select_01;
	public AudioSource chara_move01;
	public AudioSource czone_menu_01;
	public AudioSource menu_to_cz01;
	public AudioSource pi_01;
	public AudioSource item_select;
	public AudioSource item_select_err;
	public AudioSource item_setSE;
	public AudioSource chara_select01;
	public AudioSource chara_unselect02;
	public AudioSource decide_01;
	public AudioSource chara_window_close01;

	public AudioSource czone_open01;
	public AudioSource menu_back05;

	public AudioSource cz_chara_decide01;

	public AudioSource daliy_bonus;

	public AudioSource fall_01;

	public AudioSource chara_select01c;

	public AudioSource trigger_04;
	public AudioSource slot_poen01;

	public AudioSource treasure_get02;

	int volume_mute;

	int stage_getover;
	int stage_item_box_count;

	Vector3 scout_pos;

	/// <summary>
	/// Serialized like every public array here, so the inspector sets the real length and the 8 is
	/// only the default.
	/// </summary>
	public GameObject[] shop_itemBar = new GameObject[8];

	public Sprite ipad_backimg;

	float world_moveX;
	float world_moveY;

	float swipe_backpoint;
	float swipe_tapmove;
	bool swipe_on;
	bool swipe_move;
	float swipe_difference;

	float swipe_scoutD;

	bool scratch_ok;

    // キャラリストに利用する
	int[] charaList_box = new int[500];
    // プレイヤーデータに利用する
	bool[] player_charaList  = new bool[500];
	/// <summary>
	/// One of only two bools in this class that start true, the other being door_anima. Every other
	/// bool field starts false, by initializer or by default.
	/// </summary>
	bool scratch_flag = true;
	float skill_gage_num;

	int chara_requirement = 0;

	/// <summary>
	/// Public and serialized, so the inspector value replaces 100.0f at runtime. Editing this
	/// literal does not change components already saved with a value.
	/// </summary>
	public float distance = 100.0f;

	/// <summary>
	/// Both arrays match the 500-entry length of charaList_box and player_charaList, so one index 0
	/// to 499 is valid across all four.
	/// </summary>
	int[] chara_numbar_list   = new int[500];
	int[] chara_limit_data   = new int[500];

	/// <summary>
	/// Equals the length of the 41-entry character tables above. It is a plain int, though, so
	/// resizing those arrays does not update it.
	/// </summary>
	int chara_menber_max = 41;
	int chara_select_type = 1;
	float alpha_time = 1.0f;

	public GameObject baner;
	public Texture douga_baner;
	public Texture nomar_baner;
	bool douga_check;

	public GameObject housyuu;
	public GameObject housyuu_coin;
	string setup_data = string.Empty;
	public GameObject return_set;

	public Text set_useradd;
	public Text set_userpass;

	public GameObject testbar_t;

	public Text outText;
	public Text jsonText;
	public Text signatureText;

	//ステージデータ一覧↓
	string[] stage_name_data = new string[41];
	string[] stage_requirement_data = new string[41];
	string[] stage_player_box = new string[41];
	string[] stage_item_box = new string[41];
	int[] event_item_box = new int[41];
	bool stage_roll_flag = false;

	bool moveflag = false;

	int setting_move_time= 0;

	int speech_check = 0;

	bool game_play = false;
	bool return_flag;

	/// <summary>
	/// Public and serialized, so the 18 here is only a default that the inspector's stored length
	/// replaces.
	/// </summary>
	public Sprite[] skill_icons = new Sprite[18];

	float base_scroll_max;

	GameObject skill_gage;
	public GameObject skill_max;

	int speak_type = 1;
	int speak_select = 1;

	public GameObject base_setting;

	GameObject item_open;
	GameObject base_alpha;
	GameObject base_back;
	GameObject base_title;
	GameObject base_set;
	GameObject base_scroll;
	GameObject base_main;
	Text base_main_text;

	int speak_time = 0;

	int movetime =0;

	string getlife_set = string.Empty;

	int get_login_bonus = 0;
	int get_login_type = 0;
	int get_login_num = 0;
	int get_housyuu_coin = 0;
	bool login_check = false;
	/// <summary>
	/// The only field given a non-empty string literal. The other strings start as string.Empty or
	/// null.
	/// </summary>
	string stage_data_names = "sname";

	int stage_select_move;
	bool stage_clear_adjustment;

	float door_time = 0;
	bool door_anima = true;

	bool billing_item_flag = false;

	int Pchecks = 0;

	public int menu_switchcount;
	int back_menuswichs = 2;
	int menu_backcount;
	public int menu_switch_num;
	int backup_menus = 0;
	int pb_list_select = 0;
	bool stage_menu_open = false;
	int getlife_time;
	int kaihuku_num;
	int getphp_time;

	bool getLife_flag = false;
	bool life_saves = false;

	int player_gatya = 0;

	int emprical_value_count = 0;
	bool info_switch = false;

	int shop_return_gia = 0;
	int world_session = 0;

	int load_data_count  = 1;
	int first_check =0;

	//スカウト（ガチャ）関係
	string[] scout_get = new string[41];

	float Gcount = 0;

	int item_select_check = 0;

	int protection_gia = 800;

	int time_remaining = 0;

	float[] scout_moveX = new float[41];
	float[] scout_moveY = new float[41];

	int un_pa_time = 0;

	int un_la_time   = 0;
	int un_time_remaining = 0;
	int un_time_zi = 0;
	int un_time_hun = 0;
	int protection_time_access = 0;
	int aout_time_access = 0;

	int lapsed_time;
	int get_accessTimes;

	GameObject item1_box;
	GameObject item2_box;
	GameObject item3_box;

	bool y_out = false;
	int load_end = 0;

	/// <summary>
	/// Unlike the three instance bundles below it, these two are static. A bundle stored here stays
	/// referenced after this component or its scene is destroyed, and a new menu instance sees the
	/// same reference.
	/// </summary>
	public static AssetBundle assetBundleChara;
	public static AssetBundle assetBundleBack;
	/// <summary>
	/// Instance fields, so each menu component holds its own references, and they start as null.
	/// </summary>
	AssetBundle assetBundleClear;
	AssetBundle assetBundleShop;
	AssetBundle assetBundleScout;

	int set_movement = 0;

	//クリア時の追加報酬
	public GameObject clear_bonas;

	Sprite[] tareget1_test_images = new Sprite[20];

	Sprite[] tareget1_images = new Sprite[20];
	Sprite[] tareget2_images = new Sprite[8];
	Sprite[] tareget3_images = new Sprite[8];
	Sprite[] tareget4_images = new Sprite[8];

	/// <summary>
	/// These image arrays are serialized, so their real lengths come from the inspector.
	/// num_images_s defaults to 11 slots while the other digit arrays default to 10.
	/// </summary>
	public Sprite[] round_image = new Sprite[6];
	public Sprite[] num_images = new Sprite[10];
	public Sprite[] num_images_s = new Sprite[11];
	public Sprite[] num_images_cn = new Sprite[10];

	/// <summary>
	/// Serialized, so the 25 is only a default until the inspector stores its own length.
	/// </summary>
	public GameObject[] chara_IconObj = new GameObject[25];

	//キャラリスト格納情報
	GameObject[] list_data = new GameObject[50];
	/// <summary>
	/// Same length of 50 as list_data, so one index 0 to 49 fits both.
	/// </summary>
	GameObject[] pb_list_data = new GameObject[50];

	bool charaselect_flag = false;

	//スカウト用ゲームオブジェ管理
	GameObject scout_touch;
	GameObject center_gia1;
	GameObject center_gia2;
	GameObject center_gia3;
	GameObject bottom_waku;
	GameObject light_effect;
	GameObject scout_charaimg;
	GameObject get_scout_tab;
	public Sprite get_scout_tab_img1;
	public Sprite get_scout_tab_img2;
	int stage_setraund = 0;
	/// <summary>
	/// Serialized, so the inspector sets the real length, and the 11 here is only the default.
	/// </summary>
	public GameObject[] scout_icon = new GameObject[11];

	int scout_effect_type = 0;
	float light_e_scale = 0f;

	public GameObject scout_obj;
	public GameObject scout_oll_chara;

	int select_scout_type = 0;
	int scout_count = 0;
	int scout_back_count = 0;

	int scout_select = 0;
	public GameObject item_icon;

	//スカウトガチャ画面
	public GameObject scout_on;
	public GameObject scout_10_on;
	public GameObject scout_back;
	public GameObject scout_go;
	public GameObject scout_check_bar;
	public GameObject scout_alpha;
	public GameObject scout_check_yes;
	public GameObject scout_check_yes_t;
	public GameObject scout_check_yes_g;
	public GameObject scout_check_no;
	public GameObject scout_gotoshop;
	public GameObject scout_img;
	public GameObject scout_gear;
	public GameObject scout_chara;
	public GameObject shop_select;
	public GameObject shop_back;
	public GameObject not_touch;
	public GameObject deat_end;

	public GameObject set_mask;

	public GameObject getItem1;
	public GameObject getItem2;
	public GameObject getItem3;

	/// <summary>
	/// Private, so its 100 slots are fixed by this initializer and start null.
	/// </summary>
	GameObject[] scout_charas = new GameObject[100];

	float tap_X;
	float tap_Y;
	float swipe_X;
	float swipe_Y;
	float moderation = 0;
	float rotation_speed = 0;
	float rotation_set;
	int chara_list_max = 0;
	Vector3 currentTapPoint;
	Vector3 swipe_TapPoint;
	Vector3 tapPoint;
	Vector3 delay_swipe_TapPoint;
	float menuI_YPos;
	float moveTime;
	int chara_count_max = 0;
	float menu1_moveY = 0;
	int tap_stage_num = 0;

	int chara_numbar_count = 0;
	int chara_select_count = 0;

	public GameObject scout_anauns;
	public GameObject scout_anauns_Olist;
	public GameObject scout_setlist;

	public GameObject scout_a_button;
	float scout_scroll_max;

	bool world_select_flag = false;
	float w;
	float h;

	/// <summary>
	/// Its 11 slots do not match the 10 of setenmpt_ragian, so the two arrays do not share the same
	/// index range.
	/// </summary>
	string[] current_condition = new string[11];
	float[] setenmpt_ragian = new float[10];

	//画像群
	public Sprite itemsets1;
	public Sprite itemsets2;
	public Sprite itemsets3;
	public Sprite select_b1;
	public Sprite select_b2;

	public Sprite icon_waku_g;
	public Sprite icon_waku_s;
	public Sprite icon_waku_n;
	public Sprite backGear_g;
	public Sprite backGear_s;
	public Sprite backGear_n;
	public Sprite standing_img_g;
	public Sprite standing_img_s;
	public Sprite standing_img_n;
	public Sprite skill_type_img1;
	public Sprite skill_type_img2;
	public Sprite skill_type_img3;
	public Sprite skill_type_img4;
	public Sprite skill_type_img5;
	public Sprite meter_img1;
	public Sprite meter_img2;
	public Sprite meter_img3;
	public Sprite meter_img4;
	public Sprite meter_img5;
	public Sprite g_star;
	public Sprite s_star;

	public GameObject narutomi_obj;
	string narutomi_text = string.Empty;
	public GameObject serihu;
	public GameObject un_life_time;
	public GameObject stage_back;
	public Text serihu_text;
	public GameObject picbook_elaborated;
	int picbook_select_list = 0;

	/// <summary>
	/// Private float starting at 10, not exposed in the inspector.
	/// </summary>
	float timeoutsec = 10f;

	//通信・セーブ
	bool loading_dataflag = false;
	bool player_data_copy = false;
	string user_AddData_set = string.Empty;
	int user_branch = 0;
	int player_data_count = 0;
	int player_data_count_max = 0;
	bool connection_down = false;
	int loading_limitCount = 0;
	bool stagedata_link = false;
	bool loading_flag = false;
	public GameObject loading_back;
	public GameObject loading_text;
	int backup_menuswitch = 0;
	int ScenePrefab = 0;
	int savetime_and_network = 0;
	bool load_flag = false;
	int connection_after = 0;
	string alertText = string.Empty;
	int scene_call = 0;
	bool chack_loadfalg = false;
	int update_delayStart = 0;
	int update_delayTIme = 0;
	int save_end = 0;
	int releaceCheck = 0;
	int releace_endnum = 0;
	string player_id = string.Empty;
	/// <summary>
	/// The field shares its type's name, which C# allows. The initializer builds one instance when
	/// Unity creates the component, so each menu has its own copy from the start.
	/// </summary>
	savedata_sencer savedata_sencer = new savedata_sencer ();
	/// <summary>
	/// SaveCurrent and Saveshanai both have 10 slots, so one index 0 to 9 fits both. The strings
	/// start null and the bools false.
	/// </summary>
	string[] SaveCurrent = new string[10];
	bool[] Saveshanai = new bool[10];


}
