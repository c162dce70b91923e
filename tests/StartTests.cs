// The launch: downloads, the menu's home screen and its screens, one-file download, the retry of a lost request.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the game end to end through the Play harness. Each test opens a Play in a using block,
/// usually reaches the home screen, then sends scripted commands (press, tap, wait, show) whose
/// returned text is asserted, alongside static fields of game classes. Bundles builds the expected
/// download list from the shipped stage list and setdata_cgc, so the download tests follow that
/// data. Play.NewProcess separates two launches on the same Play, which lets a test check what a
/// relaunch reads back. Stopping and restarting the server, or holding its port with a silent
/// listener, drives the failure and retry paths.
/// </summary>
public class StartTests
{
	// Every bundle the flags of a new install ask for (download_set's order), by the shipped stage list and characters.
	static string[] Bundles()
	{
		List<string> names = new List<string> { "charas" };
		// Each stage row's first comma field, zero-padded to three digits: a row starting "7,"
		// gives "backs_007".
		names.AddRange(start.stage_datas.Select(s => "backs_" + s.Split(',')[0].PadLeft(3, '0')));
		names.AddRange(new[] { "enemys", "clears", "g_target", "sp_items", "r_img",
			"main_menus", "menu_backs", "menu_button", "menu_chara", "hakasep", "game_bgm", "hakase_sp" });
		Dictionary<string, object> cgc = JsonSerializer.Load("setdata_cgc");
		// counts is stored as a string; sets1 through setsN each add the part before '&', padded,
		// so "12&..." gives "chara_012".
		for (int i = 1; i <= int.Parse((string)cgc["counts"]); i++)
			names.Add("chara_" + ((string)cgc["sets" + i]).Split('&')[0].PadLeft(3, '0'));
		return names.ToArray();
	}

	[Fact]
	public void NewInstallDownloadsEveryBundleOnce()
	{
		using (Play p = new Play())
		{
			p.ToHome();
			// The total ties the test to the shipped data, so changing the stage list or the
			// character set fails here before any file check.
			Assert.Equal(1 + 3 + 5 + 7 + 5, Bundles().Length);	// icons, 3 stages, 5 single bundles, 7 first files, 5 characters
			foreach (string name in Bundles())
				Assert.Equal("bundle:" + name, File.ReadAllText(Path.Combine(p.dir, name)));
			Assert.Equal("1", JsonSerializer.Load("sd_backs_ver")["backs1"]);
			Assert.Equal(((TextAsset)Resources.Load("CSV/clears_ver")).text.Trim(), JsonSerializer.Load("sd_clears_ver")["clears"]);

			Play.NewProcess();
			// Only log text written after the relaunch is searched; no GET there means nothing was
			// downloaded again.
			int from = p.log.ToString().Length;
			p.ToHome();
			Assert.DoesNotContain("request: GET", p.log.ToString().Substring(from));
		}
	}

	[Fact]
	public void DownloadStopsWithTheServerDownAndGoesOnWhenRetried()
	{
		using (Play p = new Play(withServer: false))
		{
			p.host.Boot();
			p.Run("wait 20");
			// With no server, the first failure sets err_check to 1, leaves dl_flag set, writes no
			// file and shows the notice.
			Assert.Equal(1, download_set.err_check);
			Assert.True(start.dl_flag);
			Assert.Empty(Directory.GetFiles(p.dir));
			Assert.Contains("correspondence: active", p.Run("show correspondence"));

			// The server back: the notice stays until a tap, which has the failed file fetched again.
			p.StartServer();
			p.Run("wait 20");
			// Waiting alone does not retry; err_check stays 1 until the notice is tapped.
			Assert.Equal(1, download_set.err_check);
			Assert.Contains("correspondence: inactive", p.Run("tap 540 960", "show correspondence"));
			p.WaitHome();
			Assert.All(Bundles(), name => Assert.True(File.Exists(Path.Combine(p.dir, name)), name));
		}
	}

	[Fact]
	public void WWWLoaderSavesUnderTheLastSegmentAndLogsAFailure()
	{
		using (Play p = new Play())
		{
			// The coroutine needs a MonoBehaviour to run on, so the loader is attached to a new
			// GameObject.
			MonoBehaviour loader = new GameObject("WWWLoader").AddComponent<WWWLoader>();
			// Only the last path segment names the saved file; "setup" and "and" are not used.
			WWWLoader.seturl("http://downloads.example/setup/and/extra_pack");
			loader.StartCoroutine(WWWLoader.dl_on());
			p.Run("wait 3");
			Assert.Equal("bundle:extra_pack", File.ReadAllText(Path.Combine(p.dir, "extra_pack")));

			WWWLoader.seturl("http://downloads.example/no/such_file");
			loader.StartCoroutine(WWWLoader.dl_on());
			// The failed request logs its 404 status and writes no file.
			Assert.Contains("404", p.Run("wait 3"));
			Assert.False(File.Exists(Path.Combine(p.dir, "such_file")));
		}
	}

	[Fact]
	public void HomeShowsThePlayerAndOpensEachScreen()
	{
		using (Play p = new Play())
		{
			menu m = p.ToHome();
			Assert.False(door_animation.door_anima);
			// The server's coin count (2000, plus the login bonus when it gave coins).
			ShowsCoins(p, p.Post("player_data_check.php", "uuid=" + start.gameids).Split(',')[2]);

			// button, screen, what shows there, frames it takes to open, the screen's back button
			foreach (object[] s in new[] {
				new object[] { 1, 5, "stage_back", 150, 6 }, new object[] { 2, 6, "scout_img", 40, 8 }, new object[] { 3, 7, "shop_select", 40, 3 },
				new object[] { 4, 8, "menber_select", 40, 4 }, new object[] { 50, 9, "setting_alpha_sab", 40, 0 } })
			{
				// Each entry presses the button, waits the frames the screen takes to open, and
				// expects menu_switch_num to become that screen's number.
				string shown = p.Run("press menu_button " + s[0], "wait " + s[3], "show " + s[2]);
				Assert.Equal((int)s[1], m.menu_switch_num);
				Assert.Contains(s[2] + ": active", shown);
				// The back button returns to home, screen 4, with menu_switchcount at 1.
				shown = p.Run("press menu_button " + s[4], "wait 60", "show " + s[2]);
				Assert.Equal(4, m.menu_switch_num);
				Assert.Equal(1, m.menu_switchcount);
				Assert.Contains(s[2] + ": inactive", shown);
			}

			// The life panel opens when a life is missing (as after a played stage).
			p.Run("press menu_button 55", "wait 5");
			Assert.Equal(4, m.menu_switch_num);
			menu.player_life = 4;
			Assert.Contains("life_recovery: active", p.Run("press menu_button 55", "wait 5", "show life_recovery"));
			Assert.Equal(55, m.menu_switch_num);
		}
	}

	// The coin digit images from the ones up, the places past the number hidden.
	static void ShowsCoins(Play p, string coins)
	{
		// Slot i shows the i-th digit from the right: for "2070", slots 1 to 4 show n_0, n_7, n_0,
		// n_2 and slots 5 and 6 are hidden.
		for (int i = 1; i <= 6; i++)
			Assert.Contains("num_" + i + ": " + (i <= coins.Length ? "active image=n_" + coins[coins.Length - i] + ".png" : "inactive"),
				p.Run("show set_coin/num_" + i));
	}

	[Fact]
	public void RelaunchShowsTheServersProfileAndWithNoLifeTheStartOpensTheLifePanel()
	{
		using (Play p = new Play())
		{
			p.ToHome();
			string uuid = "uuid=" + start.gameids;
			// Server state is changed by direct posts rather than the UI, so the relaunch has to
			// read it back from the server.
			p.Post("player_name_chenge.php", uuid + "&name=Taro");
			p.Post("gameend_gia2.php", uuid + "&getcoin=70");
			for (int i = 0; i < 5; i++) p.Post("time_stamp.php", uuid);
			p.Post("chara_datas_save.php", uuid + "&charaD=3,120,0,1,0,0,0,");
			p.Post("chara_datas_select.php", uuid + "&player_chara=3");
			string[] profile = p.Post("player_data_check.php", uuid).Split(',');
			// After five time_stamp posts the test expects the profile's fourth field to be "0",
			// which the relaunch shows as life_num stage_n_0.
			Assert.Equal("0", profile[3]);

			Play.NewProcess();
			menu m = p.ToHome();
			ShowsCoins(p, profile[2]);
			Assert.Contains("life_num: active image=stage_n_0.png", p.Run("show backImageTop/life/life_num"));
			// The saved and selected character 3 shows as chara_003_01.
			Assert.Contains("image=chara_003_01", p.Run("show chara_data"));
			p.Run("press menu_button 1", "wait 150");
			// With no life, button 5 on the stage screen opens the life panel instead of starting.
			Assert.Contains("life_recovery: active", p.Run("press menu_button 5", "wait 60", "show life_recovery"));
			Assert.Equal(55, m.menu_switch_num);
			p.Run("press life_setCancel", "wait 5", "press menu_button 6", "wait 80");
			Assert.Contains("InputField: active input=\"Taro\"", p.Run("press menu_button 50", "wait 30", "press setting_select 2", "show InputField"));
		}
	}

	[Fact]
	public void SettingsShowTheName()
	{
		using (Play p = new Play())
		{
			p.ToHome();
			// With no name set, the settings field shows the default name.
			Assert.Contains("InputField: active input=\"ナナシ\"", p.Run("press menu_button 50", "wait 30", "press setting_select 2", "show InputField"));
		}
	}

	[Fact]
	public void ALostRequestIsSentAgainFromTheNotice()
	{
		using (Play p = new Play())
		{
			p.ToHome();
			// The server accepts and never answers.
			p.StopServer();
			// A listener on the server's port accepts connections but never replies, so the
			// request hangs until the game's timeout.
			TcpListener mute = new TcpListener(IPAddress.Loopback, p.port);
			mute.Start();
			List<TcpClient> held = new List<TcpClient>();
			// Accepted clients are kept in held so they stay open; the SocketException from
			// mute.Stop ends the loop.
			Thread accept = new Thread(() => { try { while (true) held.Add(mute.AcceptTcpClient()); } catch (SocketException) { } }) { IsBackground = true };
			accept.Start();

			string shown = p.Run("show correspondence", "press menu_button 50", "wait 30", "press setting_select 3", "press info_select_chenge 2",
				"wait 200", "show correspondence");
			Assert.Contains("request: POST https://api.game.example/setup/returns/push_check.php", shown);
			// The first output line, taken before the request, shows the notice still hidden.
			Assert.Contains("correspondence: inactive", shown.Split('\n')[0]);
			// One lost request is recorded for resending.
			Assert.Equal(1, timeout_check._url_count);
			Assert.Contains("correspondence: active", shown);

			mute.Stop();
			// The port and the held connections are released before the real server starts on that
			// port.
			foreach (TcpClient c in held.ToArray()) c.Close();
			p.StartServer();
			shown = p.Run("press setup_url", "wait 5", "show correspondence");
			Assert.Contains("correspondence: inactive", shown);
			Assert.Contains("POST /setup/returns/push_check.php -> done", shown);
			Assert.Equal(0, timeout_check._url_count);
			// The profile's fifth field being "2" shows the server applied the resent push
			// setting.
			Assert.Equal("2", p.Post("player_data_check.php", "uuid=" + start.gameids).Split(',')[4]);
		}
	}
}
