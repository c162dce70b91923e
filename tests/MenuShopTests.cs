// Jobs 12-14 of the menu: character list and picture book, scout, shop and purchase.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;
using static Play;

/// <summary>
/// Each test drives the menu through the Play host with scripted presses, waits and "show" lines.
/// The text p.Run returns holds both what the named objects show and the requests and replies
/// logged meanwhile, so one string checks screen and server traffic together.
/// </summary>
public class MenuShopTests
{
	// A returning player's id, as start keeps it, who has had today's login bonus: the server holds the
	// player's state before the launch.
	static void Returning(Play p, string uuid)
	{
		// The id is saved under the key start reads before launch, so the game comes up as this
		// player without registering it.
		JsonSerializer.Save(new Dictionary<string, object> { { "gameids", uuid } }, "gameids");
		// Claiming the day's bonus on the server first means the launch's own login finds it
		// already given.
		p.Post("get_login.php", "uuid=" + uuid);
	}

	[Fact]
	public void CharacterListShowsOwnedOneAndMakesItLeader()
	{
		using (Play p = new Play())
		{
			Returning(p, "player-a");
			// The record is in the same comma-separated form the puzzle saves when a stage ends.
			// Only its first field (3) and fourth (12) are checked below.
			p.Post("chara_datas_save.php", "uuid=player-a&charaD=3,150,0,12,500,0,0,");	// a stage left character 3 at level 12
			p.ToHome();
			// The script opens the character list, then character 3's detail, and makes it leader
			// with charaset_stage. It then shows the home's character picture, and each wait lets
			// a screen transition finish before the next press or show.
			string shown = p.Run("press menu_button 4", "wait 30", "press chara_select_button 3", "wait 2",
				"show picbook_elaborated/standing/chara_name", "show picbook_elaborated/lv_setnum/num_2", "show picbook_elaborated/lv_setnum/num_1",
				"press charaset_stage", "wait 30", "show chara_data");
			Assert.Contains("chara_name: active text=\"火花\"", shown);
			// num_2 is the tens digit and num_1 the units, so level 12 shows images 1 and 2.
			Assert.Contains("num_2: active image=stage_n_1.png", shown);	// level 12
			Assert.Contains("num_1: active image=stage_n_2.png", shown);
			// Choosing the leader posts the picked id, and that request lands in the same run text
			// as the shows.
			Assert.Contains("chara_datas_select.php uuid=player-a&player_chara=3", shown);
			Assert.Contains("show chara_data: active image=chara_003_01.png", shown);
			// The server's player record ends with the leader id, which now reads 3.
			Assert.EndsWith(",3", p.Post("player_data_check.php", "uuid=player-a"));
		}
	}

	// A database of 20 characters (two pages of 16), the player owning 1 and 17.
	static void TwentyCharacters(Play p, string uuid)
	{
		// The server is stopped and rebuilt on the same port with 20, matching the 20 records
		// written locally just after. This happens before launch, so the game starts against it.
		p.StopServer(); p.server = new GameServer(p.port, 20); p.server.Start();
		Dictionary<string, object> db = new Dictionary<string, object> { { "counts", "20" } };
		// Each record begins with its id and name, and its third field cycles 1..5. For character
		// 7 that field is (7-1)%5+1 = 2.
		for (int i = 1; i <= 20; i++) db.Add("sets" + i, i + "&キャラ" + i + "&" + ((i - 1) % 5 + 1) + "&120&0,2,1,0,1&0,2,3,0,3&0,2,3,0,3&120&a&b&c");
		JsonSerializer.Save(db, "setdata_cgc");
		Returning(p, uuid);
		// With 16 cells a page, character 17 is the first cell of page two, the only owned one
		// there.
		p.Post("chara_datas_save.php", "uuid=" + uuid + "&charaD=17,120,0,25,3000,0,2,");
	}

	[Fact]
	public void PictureBookShowsEveryCharacterAndTheDetailOfThePageShown()
	{
		using (Play p = new Play())
		{
			TwentyCharacters(p, "player-b");
			p.ToHome();
			// The press menu_button 50 opens settings and setting_select 9 the picture book. Then
			// menbaer_select_button 2 flips to page two (back_list2), whose chara_list1 cell holds
			// character 17.
			string shown = p.Run("press menu_button 50", "wait 30", "press setting_select 9", "wait 2",
				"show picbook_setting/mask_set/back_list1/chara_list1/names", "show picbook_setting/mask_set/back_list1/chara_list2/names",
				"press menbaer_select_button 2", "wait 35",
				"show picbook_setting/mask_set/back_list2/chara_list1/names", "show picbook_setting/mask_set/back_list2/chara_list4/names",
				"press picbook_visible 1", "wait 2",
				"show picbook_elaborated/standing/chara_name", "show picbook_elaborated/standing/chara_id",
				"show picbook_elaborated/chara_image", "show picbook_elaborated/lv_setnum/num_1",
				"press picbook_visible_of", "wait 2", "press picbook_visible 4", "wait 2", "show picbook_elaborated");
			Assert.Contains("back_list1/chara_list1/names: active text=\"キャラ1\"", shown);
			// Characters not owned show the placeholder instead of their name.
			Assert.Contains("back_list1/chara_list2/names: active text=\"？？？\"", shown);
			Assert.Contains("back_list2/chara_list1/names: active text=\"キャラ17\"", shown);
			Assert.Contains("back_list2/chara_list4/names: active text=\"？？？\"", shown);
			Assert.Contains("chara_name: active text=\"キャラ17\"", shown);
			Assert.Contains("chara_id: active text=\"No.017\"", shown);
			Assert.Contains("chara_image: active image=chara_017_01.png", shown);
			// Level 25 gives 5 as its units digit.
			Assert.Contains("lv_setnum/num_1: active image=stage_n_5.png", shown);	// level 25
			// The press picbook_visible 4 picks page two's fourth cell, character 20, which is not
			// owned, so the detail stays closed.
			Assert.Contains("show picbook_elaborated: inactive", shown);	// 20 is not owned: no detail
		}
	}

	[Fact]
	public void CharacterListAfterThePictureBooksSecondPageOpensTheTappedCharacter()
	{
		using (Play p = new Play())
		{
			TwentyCharacters(p, "player-f");
			p.ToHome();
			// The picture book is left on page two before the character list opens. The list's
			// first button must still open character 1.
			string shown = p.Run("press menu_button 50", "wait 30", "press setting_select 9", "wait 2", "press menbaer_select_button 2", "wait 35",
				"press setting_setCancel", "wait 2", "press menu_button 0", "wait 60", "press menu_button 4", "wait 40",
				"press chara_select_button 1", "wait 2", "show picbook_elaborated/standing/chara_id");
			Assert.Contains("chara_id: active text=\"No.001\"", shown);
		}
	}

	[Fact]
	public void CoinScoutDrawsACharacterTheServerAddsAndShowsIt()
	{
		using (Play p = new Play())
		{
			Returning(p, "player-c");
			p.ToHome();
			// The local gears and the server's both grow by 3000, so the scout is affordable on
			// both sides.
			menu.player_coin += 3000;	// a cleared stage's gears, as the puzzle adds and reports them
			p.Post("gameend_gia2.php", "uuid=player-c&getcoin=3000");
			string shown = p.Run("press menu_button 2", "wait 60", "press menu_button 121", "wait 2", "press menu_button 141", "wait 130",
				"press scout_tap", "wait 200", "show scout_setting/bottom_waku/chara_name", "show scout_setting/chara_img",
				"press scout_tap", "wait 100");
			// In the scout reply the drawn id comes first and the player's remaining gears third,
			// captured as group 2.
			Match drawn = Regex.Match(shown, "-> scout:(\\d+),[01],(\\d+),");
			Assert.True(drawn.Success, shown);
			int id = int.Parse(drawn.Groups[1].Value);
			// Index 0 is blank, so a drawn id from 1 to 5 picks its name directly.
			string[] names = { "", "刀子", "雷太", "火花", "水音", "風子" };
			Assert.Contains("chara_name: active text=\"" + names[id] + "\"", shown);
			Assert.Contains("chara_img: active image=chara_00" + id + "_01.png", shown);
			// The drawn id must begin one of the server's records, right after ':' or '@'.
			Assert.Matches("[:@]" + id + ",", p.Post("chara_datas.php", "uuid=player-c"));	// owned on the server
			Assert.Equal(int.Parse(drawn.Groups[2].Value), menu.player_coin);	// the gears the server has left
			Assert.Equal(200, Play.Script<menu>().menu_switchcount);	// back on the scout screen
		}
	}

	[Fact]
	public void ScoutShortOfGearsGoesToTheShopWhoseProductButtonIsInterrupted()
	{
		using (Play p = new Play())
		{
			Returning(p, "player-d");
			p.ToHome();
			int coins = menu.player_coin;	// under 5000: the new player's 2000 and at most a day's bonus
			string server = p.Post("player_data_check.php", "uuid=player-d");
			// The scout check shows the shortage line, and menu_button 10 then leads to the shop,
			// whose greeting is shown after the wait.
			string shown = p.Run("press menu_button 2", "wait 60", "press menu_button 121", "wait 2", "show scout_check_bar/sabText",
				"press menu_button 10", "wait 250", "show serihu_text",
				"press shop_setup 0", "wait 2", "show shop_select/shop_end/complete",
				"press PurchaseProduct", "wait 2", "show shop_select/shop_end/complete",	// the product button: the store answers not paid
				"press shop_setup -3", "wait 2", "show not_touch");
			Assert.Contains("※ギアが不足しております※", shown);
			Assert.Contains("show serihu_text: active text=\"いらっしゃいませ！", shown);
			Assert.Contains("complete: active text=\"処理中...\"", shown);
			Assert.Contains("complete: active text=\"課金処理を中断しました\"", shown);
			Assert.Contains("show not_touch: inactive", shown);
			// No scoutn.php request means the refusal never reached the server, and no shop_return
			// means no purchase was sent.
			Assert.DoesNotContain("scoutn.php", shown);
			Assert.DoesNotContain("shop_return", shown);
			Assert.Equal(31, Play.Script<menu>().menu_switchcount);	// the shop, open to touch again
			Assert.Equal(coins, menu.player_coin);
			// The server's record string is unchanged by the whole visit.
			Assert.Equal(server, p.Post("player_data_check.php", "uuid=player-d"));
		}
	}

	[Fact]
	public void ScoutConfirmBackThenCloseGoesHome()
	{
		using (Play p = new Play())
		{
			menu m = p.ToHome();
			// After confirm, button 9 backs out and button 8 closes the scout screen. Its picture
			// is hidden and the menu returns to state 4.
			string shown = p.Run("press menu_button 2", "wait 60", "press menu_button 121", "wait 2", "press menu_button 9", "wait 5",
				"press menu_button 8", "wait 60", "show scout_img");
			Assert.Contains("scout_img: inactive", shown);
			Assert.Equal(4, m.menu_switch_num);
		}
	}

	[Fact]
	public void PaidPurchaseIsConfirmedByTheServerAndCredited()
	{
		using (Play p = new Play())
		{
			Returning(p, "player-e");
			menu m = p.ToHome();
			int coins = menu.player_coin;
			int serverCoins = int.Parse(p.Post("player_data_check.php", "uuid=player-e").Split(',')[2]);
			p.Run("press menu_button 3", "wait 30", "press shop_setup 0", "wait 2");
			// the Codeless IAP button's callback, with a paid Google Play purchase the test makes itself
			string payload = "{\"json\":\"{\\\"orderId\\\":\\\"GPA.1\\\",\\\"productId\\\":\\\"item2000\\\"}\",\"signature\":\"c2lnbg==\"}";
			// The payload goes inside the receipt as a string, so its backslashes are escaped
			// before its quotes. In the other order the backslashes added for the quotes would be
			// doubled.
			string receipt = "{\"Store\":\"GooglePlay\",\"TransactionID\":\"GPA.1\",\"Payload\":\"" + payload.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"}";
			// Only log text written after this point is searched, so requests from the launch
			// cannot match.
			int from = p.log.GetStringBuilder().Length;
			// The purchase callback is called directly with the built product, as the store button
			// would call it.
			m.OnPurchaseCompleted(new UnityEngine.Purchasing.Product(new UnityEngine.Purchasing.ProductDefinition("item2000"), receipt));
			string shown = p.Run("wait 5", "show shop_select/shop_end/complete", "show shop_select/shop_end/elaborated", "press shop_setup -3", "wait 2", "show not_touch");
			string sent = p.log.ToString().Substring(from);
			Assert.Matches("request: POST http://game-server.example/setup/returns/shop_return_a.php uuid=player-e&receipt=[A-Za-z0-9%]+&signature=[A-Za-z0-9%]+&item_record=5", sent);	// RJ256, not the plain receipt
			// Decrypting the sent receipt must give back the payload's inner json field, so that
			// field is what the game encrypts and sends.
			Assert.Equal("{\"orderId\":\"GPA.1\",\"productId\":\"item2000\"}", Rj256Decrypt("REPLACE_WITH_32_CHAR_RJ256_KEY__", "REPLACE_WITH_32_CHAR_RJ256_IV___", Uri.UnescapeDataString(Regex.Match(sent, "receipt=([^&]+)").Groups[1].Value)));
			Assert.Contains("-> shop_return:2000,", sent);
			Assert.Contains("complete: active text=\"購入が完了しました\"", shown);
			// Old and new gears are joined by an arrow between ideographic spaces. For example,
			// 1500 gears read 1500 → 3500, followed by the two items granted.
			Assert.Contains("elaborated: active text=\"ギア：" + coins + "\u3000→\u3000" + (coins + 2000) + "\nクロニクルブレイカー：+1\nスカウトチケット：+1\"", shown);
			Assert.Contains("show not_touch: inactive", shown);
			Assert.Equal(coins + 2000, menu.player_coin);
			Assert.Equal(31, m.menu_switchcount);
			// The server credited the same 2000 gears the game added locally.
			Assert.Equal(serverCoins + 2000, int.Parse(p.Post("player_data_check.php", "uuid=player-e").Split(',')[2]));
		}
	}
}
