/*
 * Drives the home menu scene through the Play harness, where each test boots or reaches home,
 * feeds taps, presses, waits and typed text to Play.Run, then checks the "show" output, the log,
 * menu's static fields and the server's answers. Coins, lives and player data are usually checked
 * both in menu's statics and through player_data_check.php, so a change that stays on the client
 * fails. Play.NewProcess followed by host.Boot relaunches the game while the server keeps its
 * state. The helpers read the player's uuid from start.gameids each time they are called.
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static Play;

public class MenuJobsTests
{
	// What the server stand-in answers for this player now.
	static string Ask(Play p, string name, string more = "") { return p.Post(name, "uuid=" + start.gameids + more); }

	/// <summary>
	/// Takes the third comma field of the answer, which in the
	/// "player_data:name,item,coin,life,..." row asserted below is the coin count;
	/// "player_data:ナナシ,3,1200,5,1,1" gives 1200.
	/// </summary>
	static int ServerCoins(Play p) { return int.Parse(Ask(p, "player_data_check.php").Split(',')[2]); }

	[Fact]
	public void LoginBonusOpensOnceADay()
	{
		using (Play p = new Play())
		{
			p.host.Boot();
			string shown = p.Run("wait 60", "show login_bar");
			Assert.Equal(2, Play.Script<menu>().menu_switch_num);
			Assert.Contains("login_bar: active", shown);
			// The bonus type and amount come from the logged get_login:type,num line; only type 1
			// adds num to the 2000 start, so get_login:1,300 expects 2300 coins.
			Match bonus = Regex.Match(p.log.ToString(), @"get_login:(\d),(\d+)");
			int type = int.Parse(bonus.Groups[1].Value), num = int.Parse(bonus.Groups[2].Value);
			Assert.Contains("login_hako: active image=day_b_003.png", p.Run("wait 180", "show login_hako"));
			// Tapping the screen centre closes the bonus box and the menu moves from switch 2
			// (bonus) to 4 (home).
			p.Run("tap 540 960", "wait 40");
			Assert.Equal(4, Play.Script<menu>().menu_switch_num);
			Assert.Equal(type == 1 ? 2000 + num : 2000, menu.player_coin);
			Assert.Equal(menu.player_coin, ServerCoins(p));

			// a second launch the same day: no bonus, straight home
			Play.NewProcess();
			p.host.Boot();
			// On the second boot the server answers get_login:0,0, so the bar is skipped and the
			// menu goes straight to home.
			Assert.Contains("get_login:0,0", p.Run("wait 60"));
			Assert.Equal(4, Play.Script<menu>().menu_switch_num);
		}
	}

	[Fact]
	public void NoticeShowsAndClosesToHome()
	{
		using (Play p = new Play())
		{
			p.ToHome();
			// The notice is added before the relaunch so this boot stops on switch 3 and the close
			// button leads on to home.
			p.server.Notices.Add("メンテナンスのお知らせ");
			Play.NewProcess();
			p.host.Boot();
			string shown = p.Run("wait 60", "show notice_bar");
			Assert.Equal(3, Play.Script<menu>().menu_switch_num);
			Assert.Contains("notice_bar: active", shown);
			shown = p.Run("press close_notice", "show notice_bar");
			Assert.Contains("notice_bar: inactive", shown);
			Assert.Equal(4, Play.Script<menu>().menu_switch_num);
		}
	}

	[Fact]
	public void ClearRewardShowsMissionArtAndCredits1000()
	{
		using (Play p = new Play())
		{
			p.ToHome();
			int before = menu.player_coin;
			// back from a cleared stage, as the puzzle returns
			menu.clear_check = 2;
			start.selectdata = 1;
			UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("setup_manager");
			Assert.Contains("clear_bonas/Image: active image=mission_c_02.jpg", p.Run("wait 45", "show clear_bonas/Image"));
			Assert.Equal(100, Play.Script<menu>().menu_switch_num);
			Assert.Contains("clear_getGia: active", p.Run("tap 540 960", "wait 120", "show clear_getGia"));
			Assert.Equal(before + 1000, menu.player_coin);
			Assert.Equal(before + 1000, ServerCoins(p));
			p.Run("tap 540 960", "wait 100");
			Assert.Equal(4, Play.Script<menu>().menu_switch_num);
			Assert.Equal(0, menu.clear_check);
		}
	}

	[Fact]
	public void FinishedAdsCreditTheirRewards()
	{
		using (Play p = new Play())
		{
			menu m = p.ToHome();
			// Two ads in one run: each one is told to the server and adds its own reward.
			for (int ad = 0; ad < 2; ad++)
			{
				// before is read again on each pass, so the second ad is checked against the coins
				// after the first reward.
				int before = menu.player_coin;
				string shown = p.Run("press ShowAd", "wait 40", "show housyuu_coin");
				Assert.Contains("housyuu_coin: active", shown);
				// The reward is read from the logged get_housyu.php body (setup=N) and must lie
				// between 41 and 60.
				int reward = int.Parse(Regex.Match(shown, @"get_housyu\.php uuid=[^&]*&setup=(\d+)").Groups[1].Value);
				Assert.InRange(reward, 41, 60);
				p.Run("press housyuu_end", "wait 40");
				Assert.Equal(4, m.menu_switch_num);
				Assert.Equal(before + reward, menu.player_coin);
				Assert.Equal(before + reward, ServerCoins(p));
			}
		}
	}

	[Fact]
	public void SkippedAdReturnsHome()
	{
		using (Play p = new Play())
		{
			menu m = p.ToHome();
			// the ad service reports a skipped ad to the callback ShowAd gave it
			m.menu_switch_num = 555;
			// HandleShowResult is private, so reflection calls it directly with Skipped in place
			// of the ad service.
			typeof(menu).GetMethod("HandleShowResult", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m, new object[] { ShowResult.Skipped });
			p.Run("wait 1", "press menu_button 1", "wait 5");
			Assert.Equal(5, m.menu_switch_num);
		}
	}

	// A stage started: the puzzle takes a life on the server and in the menu's static.
	// Stamped half a minute ahead, so the next life is 30:xx away whichever second the menu asks in.
	static void LoseLife(Play p)
	{
		Ask(p, "time_stamp.php", "&time_stamp=" + (menu.GetUnixTime(DateTime.Now) + 30));
		menu.player_life--;
	}

	[Fact]
	public void LifePanelShowsTimerAndBuysLives()
	{
		using (Play p = new Play())
		{
			menu m = p.ToHome();
			int before = menu.player_coin;
			LoseLife(p); LoseLife(p);
			// Two lost lives leave 3 of 5 (stage_n_3.png); num_2 is the tens digit of the minutes,
			// so 30:xx shows n_3.
			string shown = p.Run("press menu_button 55", "wait 5", "show life_recovery", "show life_recovery/set_timer/num_2", "show backImageTop/life/life_num");
			Assert.Equal(55, m.menu_switch_num);
			Assert.Contains("life_recovery: active", shown);
			Assert.Contains("num_2: active image=n_3.png", shown);	// 30 minutes to the next life
			Assert.Contains("life_num: active image=stage_n_3.png", shown);
			// life_oll 1 only shows the 800G cost message; life_oll 2 buys the refill to 5 lives.
			Assert.Contains("800G", p.Run("press life_oll 1", "show life_recovery/life_message/sabText"));
			p.Run("press life_oll 2", "wait 2");
			Assert.Equal(5, menu.player_life);
			Assert.Equal(before - 800, menu.player_coin);
			// The server row is name, item, coin, life and two settings fields; the fifth field is
			// PUSH.
			Assert.Equal("player_data:ナナシ," + menu.player_item + "," + (before - 800) + ",5,1,1", Ask(p, "player_data_check.php"));
			Assert.Contains("life_recovery: inactive", p.Run("press life_setCancel", "show life_recovery"));
			Assert.Equal(4, m.menu_switch_num);
		}
	}

	// A game lost 1798 s ago (its life comes back in two seconds, after the panel has shown it missing) and one lost
	// now: the open menu asks player_time_check.php when the first recovery passes, shows the life back and counts
	// down to the next.
	[Fact]
	public void LifeComesBackWhileTheMenuIsOpen()
	{
		using (Play p = new Play())
		{
			menu m = p.ToHome();
			// One stamp lies 1798 s in the past and one is taken now, so the first life returns
			// about two seconds later while the panel is open.
			Ask(p, "time_stamp.php", "&time_stamp=" + (menu.GetUnixTime(DateTime.Now) - 1798));
			Ask(p, "time_stamp.php");
			menu.player_life -= 2;
			Assert.Contains("life_num: active image=stage_n_3.png", p.Run("press menu_button 55", "wait 5", "show backImageTop/life/life_num"));
			// Polls in "wait 10" steps for up to four real seconds until the life returns; the
			// deadline makes the asserts fail instead of looping forever.
			for (DateTime until = DateTime.Now.AddSeconds(4); menu.player_life < 4 && DateTime.Now < until; ) p.Run("wait 10");
			string shown = p.Run("wait 5", "show backImageTop/life/life_num", "show life_recovery/set_timer/num_2", "show life_recovery/set_timer/num_1");
			Assert.Contains("life_num: active image=stage_n_4.png", shown);
			// After the first life returns, the next is 29:xx away, shown as tens digit 2 and ones
			// digit 9.
			Assert.Contains("num_2: active image=n_2.png", shown);	// 29 minutes to the next life
			Assert.Contains("num_1: active image=n_9.png", shown);
			// Exactly one player_time_check.php request proves the menu asks once when the
			// recovery passes, not on every update.
			Assert.Single(Regex.Matches(p.log.ToString(), "request: POST [^ ]*player_time_check.php"));
			Assert.Contains("player_data:ナナシ," + menu.player_item + "," + menu.player_coin + ",4,", Ask(p, "player_data_check.php"));
			Assert.Equal(55, m.menu_switch_num);
		}
	}

	[Fact]
	public void LifePanelWithTooFewGears()
	{
		using (Play p = new Play())
		{
			menu m = p.ToHome();
			// Each pass loses a life and buys it back for 800, stopping after four passes or once
			// coins drop below 800; the last lost life then has to meet the too-few-gears case.
			for (int i = 0; i < 4 && menu.player_coin >= 800; i++)
			{
				LoseLife(p);
				p.Run("press menu_button 55", "wait 2", "press life_oll 1", "press life_oll 2", "wait 2", "press life_oll 5");
			}
			LoseLife(p);
			string shown = p.Run("press menu_button 55", "wait 2", "press life_oll 1", "show life_recovery/life_message/sabText", "show life_recovery/life_yes");
			Assert.Contains("ギアが不足しております", shown);
			// The yes button is hidden, so no purchase happens and the server still holds 4 lives.
			Assert.Contains("life_yes: inactive", shown);
			Assert.Contains("player_data:ナナシ," + menu.player_item + "," + menu.player_coin + ",4,", Ask(p, "player_data_check.php"));
		}
	}

	// Opens the settings panel from home.
	static menu Settings(Play p)
	{
		menu m = p.ToHome();
		p.Run("press menu_button 50", "wait 20");
		Assert.Equal(50, m.menu_switchcount);
		return m;
	}

	// Types into the input field as a player does; Unity's InputField also shows the text in its Text child
	// (its textComponent), which is what the code reads.

	[Fact]
	public void SettingsNameChange()
	{
		using (Play p = new Play())
		{
			menu m = Settings(p);
			Assert.Contains("text=\"名前の変更\"", p.Run("press setting_select 2", "show setting_setup/Text"));
			p.Run("type たろう");
			p.Run("press setting_setOK", "wait 2");
			// The typed name reaches the server on OK, and reopening option 2 shows it again in
			// the input field.
			Assert.StartsWith("player_data:たろう,", Ask(p, "player_data_check.php"));
			Assert.Contains("InputField: active input=\"たろう\"", p.Run("press setting_select 2", "show InputField"));
			p.Run("press setting_setCancel", "press menu_button 50", "wait 20");
			Assert.Equal(4, m.menu_switch_num);
		}
	}

	[Fact]
	public void SettingsPushOff()
	{
		using (Play p = new Play())
		{
			Settings(p);
			p.Run("press setting_select 3", "press info_select_chenge 2", "wait 2");
			Assert.EndsWith(",2,1", Ask(p, "player_data_check.php"));	// PUSH 2 (off)
		}
	}

	[Fact]
	public void SettingsBgmAndSeOff()
	{
		using (Play p = new Play())
		{
			menu m = Settings(p);
			string shown = p.Run("press setting_select 5", "press environmental_change 1", "press environmental_change 2", "wait 35",
				"show setting_setup/setting_bgm", "show setting_setup/setting_se");
			Assert.Contains("setting_bgm: active image=menu_off", shown);
			Assert.Contains("setting_se: active image=menu_off", shown);
			// Turning BGM off sets the AudioSource volume to 0 and turning SE off clears
			// player_se; turning BGM on again restores volume 1.
			Assert.Equal(0f, m.AudioSource.volume);
			Assert.False(menu.player_se);
			p.Run("press environmental_change 1", "wait 2");
			Assert.Equal(1f, m.AudioSource.volume);
		}
	}

	[Fact]
	public void SettingsItemListShowsTheServersCounts()
	{
		using (Play p = new Play())
		{
			menu m = Settings(p);
			p.Run("press setting_select 6");
			// player_itemList:1,N@2,N@3,N@4,N@5,N:TICKETS,HAMMER
			string[] list = Ask(p, "player_itemList.php").Split(':');
			string[] counts = new string[7];
			// list[1] splits on "@" into five "id,count" pairs, and list[2] holds the two extra
			// counts, so "1,2@2,0@3,1@4,5@5,3:4,7" gives 2,0,1,5,3,4,7.
			for (int i = 0; i < 5; i++) counts[i] = list[1].Split('@')[i].Split(',')[1];
			counts[5] = list[2].Split(',')[0];
			counts[6] = list[2].Split(',')[1];
			GameObject[] icons = System.Linq.Enumerable.ToArray(EngineHost.Children(m.set_mask));
			for (int i = 0; i < 7; i++)
				Assert.Equal("chara_no_0" + counts[i] + ".png", icons[i].transform.Find("num_1").GetComponent<UnityEngine.UI.Image>().sprite.name);
		}
	}

	[Fact]
	public void SettingsTransferPostsRj256Password()
	{
		using (Play p = new Play())
		{
			menu m = Settings(p);
			p.Run("press setting_select 7");
			m.InputField_pass.GetComponent<UnityEngine.UI.InputField>();	// the password field the scene holds
			string shown = p.Run("type pass1234", "press setting_setOK", "wait 2");
			// OK moves the switch count to 571, and setting_back then moves it to 57.
			Assert.Equal(571, m.menu_switchcount);
			Assert.Contains("request: POST https://game.example/setup/returns/add_setup.php ", shown);
			// The logged check_pass value is URL-unescaped and must decrypt with this key and IV
			// to exactly the typed password.
			string posted = Uri.UnescapeDataString(Regex.Match(shown, @"add_setup\.php \S*check_pass=(\S+)").Groups[1].Value);
			Assert.Equal("pass1234", Rj256Decrypt("REPLACE_WITH_32_CHAR_SECRET_KEY!", "REPLACE_WITH_32_CHAR_SECRET_IV!!", posted));
			Assert.Contains("log: 登録しました！", shown);	// the server's done
			p.Run("press setting_back");
			Assert.Equal(57, m.menu_switchcount);
			Assert.Contains("設定したパスワードは保管してください", p.Run("press setting_setchenge", "show setting_setup/setup_text"));
		}
	}

	[Fact]
	public void SettingsRulesPage()
	{
		using (Play p = new Play())
		{
			menu m = Settings(p);
			string shown = p.Run("press setting_select 8", "press base_dataset 2", "show base_setting/base_main/Text");
			// The page must match the CSV/text2 resource with its trailing newlines removed.
			string page = ((TextAsset)Resources.Load("CSV/text2")).text.TrimEnd('\n');
			Assert.Contains("base_main/Text: active text=\"" + page + "\"", shown);
			p.Run("press setting_setCancel");
			Assert.Equal(58, m.menu_switchcount);
		}
	}

	[Fact]
	public void SettingsTermsAndLanguagePages()
	{
		using (Play p = new Play())
		{
			menu m = Settings(p);
			// Option 10 only logs a URL to open, while the panel stays on settings for the
			// language option that follows.
			Assert.Contains("open url: http://www.game-site.example/use/riyou.html", p.Run("press setting_select 10"));
			Assert.Contains("text=\"言語選択\"", p.Run("press setting_select 4", "show setting_setup/Text"));
			p.Run("press setting_setCancel", "press menu_button 50", "wait 20");
			Assert.Equal(4, m.menu_switch_num);
			Assert.Contains("open url: http://www.game-info.example/use/tokutei.html", p.Run("press menu_button 111"));
		}
	}
}
