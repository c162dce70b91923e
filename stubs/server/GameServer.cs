// Stand-in for the game's server: answers the game's POSTs and bundle downloads from per-uuid state kept in memory;
// not the real server. Usage: server.exe PORT [CHARACTER_COUNT] [NOTICE...]   (CHARACTER_COUNT 0 keeps the character
// database; each NOTICE is a current notice; in-process: new GameServer(port).Start() / Stop()).
//
// Routing is on the PATH only (the client swaps scheme+host for http://127.0.0.1:PORT). Bodies are form-urlencoded;
// '+' is kept as '+' (base64 fields). Replies are UTF-8 text without BOM, "name:payload" as below.
//
//  path (…/setup/returns/)  | reply (computed from the posted fields and the uuid's state)
//  GET /setup/{and,app}/N   | the bytes of "bundle:N" (placeholder bundle); other GETs 404
//  item.php                 | item_save:ID,CNT@ID,CNT   the posted item_setcheck1..3 ids after taking one of each (no trailing @)
//  life_check.php           | life_check:LIFE
//  game_start_life.php      | start_life:LIFE, or start_out: with no life
//  time_stamp.php           | time_stamp:R1@R2@R3@R4@R5:NOW  (one life taken; Ri = slot,missing(0/1),recoveryStamp or empty;
//                           |   stamps ascending; NOW = posted time_stamp; one life comes back every LifeSeconds)
//  chara_datas_save.php     | chara_save:          (the charaD record replaces the owned record with the same id; its
//                           |   level is raised to what its cumulative experience reaches, as in emprical_value_oll)
//  continue.php             | continue:COINS after taking gia, or not_continue:COINS
//  item_use.php             | item_go:HAMMER after taking one hammer, or not_item:0 with none left
//  gameend_gia2.php         | get_gia:COINS        (adds getcoin; stores charaD as above; getItem_set "id,amount@…" adds to items 1..9)
//  ranking.php              | ranking:LIST:0:ME  LIST = rank@name@score@charaId&… (top 10 of stage_id), ME = newRank@0@oldRank@score
//  get_login.php            | get_login:TYPE,NUM once a day (1 coins, 2 item(hammer), 3 CP, 4 ticket; credited), else get_login:0,0
//  player_data_check.php    | player_data:NAME,ITEM,COINS,LIFE,PUSH,LEADER   (start.player_datas layout; ITEM = hammer count)
//  chara_datas.php          | chara:id,RN,req,level,exp,party,limit,@…   (owned characters, no trailing @)
//  emprical_value_oll.php   | emprical_value:LEVEL,NEED,CUMULATIVE@… 200 rows, NEED = 100+20*(LEVEL-1), CUMULATIVE = sum of NEED up to LEVEL
//  emprical_value_over.php  | emprical_value_over:OVERCOUNT,MAXLEVEL@… 6 rows, MAXLEVEL = 100+20*OVERCOUNT
//  player_itemList.php      | player_itemList:1,CNT@2,CNT@3,CNT@4,CNT@5,CNT:TICKETS,HAMMER
//  life_timer.php           | life_timer:LIFE,SECONDS_TO_NEXT_LIFE (0 when full):R1@R2@R3@R4@R5:NOW  (records as time_stamp.php)
//  player_time_check.php    | player_time_check:LIFE,SECONDS_TO_NEXT_LIFE:R1@R2@R3@R4@R5:NOW  (the same, NOW = server time)
//  life_protection.php      | life_protection:5,COINS after taking gia and refilling, or LIFE,COINS unchanged when COINS < gia
//  get_housyu.php           | get_housyu:COINS after adding setup
//  scoutn.php               | scout:ID,ISNEW(1/0),COINS,TICKETS (takes mag coins or gatya tickets; a new id is added, an owned one
//                           |   gets its limit count +1), or scout_out:COINS
//  shop_return(_a).php      | shop_return:GIA,COINS  (GIA by item_record 1..6 = 100,600,960,1400,2000,4000 when receipt is
//                           |   non-empty; the RJ256 text is not checked; 4..6 also add hammers 1/1/3 and tickets 0/1/1), GIA 0 otherwise
//  game_start_check.php     | game_start:LIFE, or game_start_out:
//  stage_event.php          | stage_event:N   N = the count of current notices (Notices, none unless the host adds some)
//  push_check, player_name_chenge, chara_datas_select, add_setup,
//  chara_serihu_ollload, load_main_stage_datas | done   (after storing what they post)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

public class GameServer
{
	public const int LifeMax = 5, LifeSeconds = 1800;
	static readonly int[] ShopGia = { 0, 100, 600, 960, 1400, 2000, 4000 };
	static readonly DateTime GameEpoch = new DateTime(1970, 1, 1, 9, 0, 0);	// the client's GetUnixTime epoch

	class Player
	{
		public string Name = "ナナシ", TransferId = "", TransferPass = "";
		public int Coins = 2000, Hammer = 3, Tickets = 0, Cp = 0, Leader = 1, Push = 1;
		public int[] Items = { 0, 3, 3, 3, 3, 3, 0, 0, 0, 0 };
		public List<long> Recover = new List<long>();	// recovery stamps of the missing lives, ascending
		public List<string> Chara = new List<string>();	// owned records "id,RN,req,level,exp,party,limit,"
		public DateTime LoginDate = DateTime.MinValue;
		public int Life { get { return LifeMax - Recover.Count; } }
	}

	class Score { public string Uuid; public int Value, Chara; }

	readonly int port;
	readonly SortedDictionary<int, string> charaGauge = new SortedDictionary<int, string>();	// character id -> gauge max
	readonly Dictionary<string, Player> players = new Dictionary<string, Player>();
	readonly Dictionary<string, List<Score>> ranking = new Dictionary<string, List<Score>>();
	readonly Random random = new Random();
	public readonly List<string> Notices = new List<string>();	// current notices (お知らせ)
	HttpListener listener;
	Thread loop;

	// characterCount > 0: ids 1..N; else the ids from the character database Resources/CSV/setdata_cgc.txt; else 1..5.
	public GameServer(int port, int characterCount = 0)
	{
		this.port = port;
		string db = characterCount > 0 ? null : FindDatabase();
		if (db != null)
		{
			foreach (string line in File.ReadAllLines(db))
			{
				string[] f = line.Split('&');
				int id;
				if (f.Length > 3 && int.TryParse(f[0], out id)) charaGauge[id] = f[3];
			}
		}
		if (charaGauge.Count == 0)
			for (int i = 1; i <= (characterCount > 0 ? characterCount : 5); i++) charaGauge[i] = "100";
	}

	public int CharacterCount { get { return charaGauge.Count; } }

	static string FindDatabase()
	{
		foreach (string start in new[] { Directory.GetCurrentDirectory(), AppDomain.CurrentDomain.BaseDirectory })
			for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
			{
				string p = Path.Combine(d.FullName, "Resources", "CSV", "setdata_cgc.txt");
				if (File.Exists(p)) return p;
			}
		return null;
	}

	public void Start()
	{
		listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		loop = new Thread(Serve) { IsBackground = true };
		loop.Start();
	}

	public void Stop()
	{
		if (listener == null) return;
		listener.Close();
		loop.Join(2000);
		listener = null;
	}

	void Serve()
	{
		while (true)
		{
			HttpListenerContext ctx;
			try { ctx = listener.GetContext(); }
			catch (Exception) { return; }	// closed by Stop
			try { Handle(ctx); }
			catch (Exception e) { Console.WriteLine("error: " + e.Message); try { ctx.Response.Abort(); } catch (Exception) { } }
		}
	}

	void Handle(HttpListenerContext ctx)
	{
		HttpListenerRequest req = ctx.Request;
		string path = req.Url.AbsolutePath;
		string reply;
		lock (players)
		{
			if (req.HttpMethod == "POST")
			{
				string body;
				using (StreamReader r = new StreamReader(req.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
				reply = Answer(Path.GetFileName(path), ParseForm(body));
			}
			else
			{
				string[] parts = path.Trim('/').Split('/');
				reply = parts.Length == 3 && parts[0] == "setup" && (parts[1] == "and" || parts[1] == "app") ? "bundle:" + parts[2] : null;
			}
		}
		string shown = reply == null ? "404" : reply.Length > 60 ? reply.Substring(0, 60) : reply;
		Console.WriteLine(req.HttpMethod + " " + path + " -> " + shown);
		Console.Out.Flush();
		if (reply == null) { ctx.Response.StatusCode = 404; ctx.Response.Close(); return; }
		byte[] bytes = new UTF8Encoding(false).GetBytes(reply);
		ctx.Response.ContentType = "text/plain; charset=utf-8";
		ctx.Response.ContentLength64 = bytes.Length;
		ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
		ctx.Response.Close();
	}

	// key=value&…, %XX decoded, '+' left as it is
	public static Dictionary<string, string> ParseForm(string body)
	{
		Dictionary<string, string> form = new Dictionary<string, string>();
		foreach (string pair in body.Split('&'))
		{
			if (pair.Length == 0) continue;
			int eq = pair.IndexOf('=');
			string k = eq < 0 ? pair : pair.Substring(0, eq), v = eq < 0 ? "" : pair.Substring(eq + 1);
			form[Uri.UnescapeDataString(k)] = Uri.UnescapeDataString(v);
		}
		return form;
	}

	static int Int(Dictionary<string, string> f, string key, int otherwise = 0)
	{
		string v; int n;
		return f.TryGetValue(key, out v) && int.TryParse(v, out n) ? n : otherwise;
	}

	static string Str(Dictionary<string, string> f, string key)
	{
		string v;
		return f.TryGetValue(key, out v) ? v : "";
	}

	static long GameNow() { return (long)(DateTime.Now - GameEpoch).TotalSeconds; }

	Player Get(string uuid)
	{
		Player p;
		if (!players.TryGetValue(uuid, out p))
		{
			p = new Player();
			int first = charaGauge.Keys.First();
			p.Leader = first;
			p.Chara.Add(first + "," + charaGauge[first] + ",0,1,0,1,0,");	// as start.cs builds the first character
			players[uuid] = p;
		}
		return p;
	}

	// lives whose recovery stamp has passed come back
	static void Refresh(Player p, long now) { p.Recover.RemoveAll(t => t <= now); }

	// the five life records "slot,missing(0/1),recoveryStamp or empty", recovery stamps ascending
	static string Records(Player p)
	{
		string[] rec = new string[LifeMax];
		for (int i = 0; i < LifeMax; i++)
			rec[i] = (i + 1) + "," + (i < p.Recover.Count ? "1," + p.Recover[i] : "0,");
		return string.Join("@", rec);
	}

	static int RecordId(string record)
	{
		string digits = new string(record.Split(',')[0].Where(char.IsDigit).ToArray());
		int id;
		return int.TryParse(digits, out id) ? id : -1;
	}

	static void StoreChara(Player p, string charaD)
	{
		int id = RecordId(charaD);
		if (id < 0) return;
		// the level follows the cumulative experience (emprical_value_oll: level L is passed at 100L+10L(L-1))
		string[] a = charaD.Split(',');
		int level, exp;
		if (a.Length > 4 && int.TryParse(a[3], out level) && int.TryParse(a[4], out exp))
		{
			while (level < 200 && exp >= 100 * level + 10 * level * (level - 1)) level++;
			a[3] = "" + level;
			charaD = string.Join(",", a);
		}
		int at = p.Chara.FindIndex(r => RecordId(r) == id);
		if (at >= 0) p.Chara[at] = charaD; else p.Chara.Add(charaD);
	}

	string Answer(string name, Dictionary<string, string> f)
	{
		string uuid = Str(f, "uuid");
		Player p = Get(uuid);
		long stamp = f.ContainsKey("time_stamp") ? Int(f, "time_stamp") : GameNow();
		switch (name)
		{
		// ---- puzzle ----
		case "item.php":
			{
				List<int> used = new List<int>();
				for (int s = 1; s <= 3; s++)
				{
					int id = Int(f, "item_setcheck" + s);
					if (id <= 0 || id >= p.Items.Length) continue;
					if (p.Items[id] > 0) p.Items[id]--;
					if (!used.Contains(id)) used.Add(id);
				}
				return "item_save:" + string.Join("@", used.Select(id => id + "," + p.Items[id]));
			}
		case "life_check.php":
			Refresh(p, stamp);
			return "life_check:" + p.Life;
		case "game_start_life.php":
			Refresh(p, stamp);
			return p.Life > 0 ? "start_life:" + p.Life : "start_out:";
		case "time_stamp.php":
			{
				Refresh(p, stamp);
				if (p.Life > 0) p.Recover.Add((p.Recover.Count > 0 ? p.Recover[p.Recover.Count - 1] : stamp) + LifeSeconds);
				return "time_stamp:" + Records(p) + ":" + stamp;
			}
		case "chara_datas_save.php":
			StoreChara(p, Str(f, "charaD"));
			return "chara_save:";
		case "continue.php":
			{
				int gia = Int(f, "gia", 800);
				if (p.Coins < gia) return "not_continue:" + p.Coins;
				p.Coins -= gia;
				return "continue:" + p.Coins;
			}
		case "item_use.php":
			if (p.Hammer <= 0) return "not_item:" + p.Hammer;
			p.Hammer--;
			return "item_go:" + p.Hammer;
		case "gameend_gia2.php":
			p.Coins += Int(f, "getcoin");
			StoreChara(p, Str(f, "charaD"));
			foreach (string rec in Str(f, "getItem_set").Split('@'))
			{
				string[] a = rec.Split(',');
				int id, n;
				if (a.Length >= 2 && int.TryParse(a[0], out id) && int.TryParse(a[1], out n) && id > 0 && id < p.Items.Length)
					p.Items[id] += n;
			}
			return "get_gia:" + p.Coins;
		case "ranking.php":
			{
				string stage = Str(f, "stage_id");
				List<Score> list;
				if (!ranking.TryGetValue(stage, out list)) ranking[stage] = list = new List<Score>();
				Score mine = list.Find(s => s.Uuid == uuid);
				int oldRank = mine == null ? 0 : 1 + list.Count(s => s.Value > mine.Value);
				int score = Int(f, "score");
				if (mine == null) list.Add(mine = new Score { Uuid = uuid, Value = score, Chara = Int(f, "player_chara", p.Leader) });
				else if (score > mine.Value) { mine.Value = score; mine.Chara = Int(f, "player_chara", p.Leader); }
				List<Score> sorted = list.OrderByDescending(s => s.Value).ToList();
				string top = string.Join("&", sorted.Take(10).Select(s =>
					(1 + list.Count(o => o.Value > s.Value)) + "@" + Get(s.Uuid).Name + "@" + s.Value + "@" + s.Chara));
				int newRank = 1 + list.Count(s => s.Value > mine.Value);
				return "ranking:" + top + ":0:" + newRank + "@0@" + oldRank + "@" + mine.Value;
			}
		// ---- menu ----
		case "get_login.php":
			{
				if (p.LoginDate == DateTime.Now.Date) return "get_login:0,0";
				p.LoginDate = DateTime.Now.Date;
				int type = random.Next(1, 5), num;
				switch (type)
				{
				case 1: num = 10 * random.Next(5, 51); p.Coins += num; break;
				case 2: num = 1; p.Hammer += num; break;
				case 3: num = 10 * random.Next(1, 6); p.Cp += num; break;
				default: num = 1; p.Tickets += num; break;
				}
				return "get_login:" + type + "," + num;
			}
		case "player_data_check.php":
			Refresh(p, stamp);
			return "player_data:" + p.Name + "," + p.Hammer + "," + p.Coins + "," + p.Life + "," + p.Push + "," + p.Leader;
		case "chara_datas.php":
			return "chara:" + string.Join("@", p.Chara);
		case "emprical_value_oll.php":
			{
				StringBuilder sb = new StringBuilder("emprical_value:");
				int sum = 0;
				for (int level = 1; level <= 200; level++)
				{
					int need = 100 + 20 * (level - 1);
					sum += need;
					sb.Append(level == 1 ? "" : "@").Append(level).Append(',').Append(need).Append(',').Append(sum);
				}
				return sb.ToString();
			}
		case "emprical_value_over.php":
			return "emprical_value_over:" + string.Join("@", Enumerable.Range(0, 6).Select(c => c + "," + (100 + 20 * c)));
		case "player_itemList.php":
			return "player_itemList:" + string.Join("@", Enumerable.Range(1, 5).Select(id => id + "," + p.Items[id])) + ":" + p.Tickets + "," + p.Hammer;
		case "life_timer.php":
		case "player_time_check.php":
			Refresh(p, stamp);
			return name.Replace(".php", ":") + p.Life + "," + (p.Recover.Count > 0 ? p.Recover[0] - stamp : 0) + ":" + Records(p) + ":" + stamp;
		case "life_protection.php":
			{
				int gia = Int(f, "gia", 800);
				Refresh(p, stamp);
				if (p.Coins < gia) return "life_protection:" + p.Life + "," + p.Coins;
				p.Coins -= gia;
				p.Recover.Clear();
				return "life_protection:" + p.Life + "," + p.Coins;
			}
		case "get_housyu.php":
			p.Coins += Int(f, "setup");
			return "get_housyu:" + p.Coins;
		case "scoutn.php":
			{
				if (f.ContainsKey("gatya"))
				{
					int cost = Int(f, "gatya", 1);
					if (p.Tickets < cost) return "scout_out:" + p.Coins;
					p.Tickets -= cost;
				}
				else
				{
					int cost = Int(f, "mag", 5000);
					if (p.Coins < cost) return "scout_out:" + p.Coins;
					p.Coins -= cost;
				}
				int id = charaGauge.Keys.ElementAt(random.Next(charaGauge.Count));
				int at = p.Chara.FindIndex(r => RecordId(r) == id);
				if (at < 0) p.Chara.Add(id + "," + charaGauge[id] + ",0,1,0,0,0,");
				else
				{
					string[] a = p.Chara[at].Split(',');
					int limit;
					int.TryParse(a.Length > 6 ? a[6] : "0", out limit);
					if (a.Length > 6) { a[6] = "" + (limit + 1); p.Chara[at] = string.Join(",", a); }
				}
				return "scout:" + id + "," + (at < 0 ? 1 : 0) + "," + p.Coins + "," + p.Tickets;
			}
		case "shop_return.php":
		case "shop_return_a.php":
			{
				int rec = Int(f, "item_record");
				int gia = Str(f, "receipt").Length > 0 && rec >= 1 && rec <= 6 ? ShopGia[rec] : 0;
				p.Coins += gia;
				if (gia > 0) { p.Hammer += rec == 6 ? 3 : rec >= 4 ? 1 : 0; p.Tickets += rec >= 5 ? 1 : 0; }	// the bonus state 33 shows
				return "shop_return:" + gia + "," + p.Coins;
			}
		case "game_start_check.php":
			Refresh(p, stamp);
			return p.Life > 0 ? "game_start:" + p.Life : "game_start_out:";
		case "push_check.php":
			p.Push = Int(f, "push_check", p.Push);
			return "done";
		case "player_name_chenge.php":
			p.Name = Str(f, "name");
			return "done";
		case "chara_datas_select.php":
			p.Leader = Int(f, "player_chara", p.Leader);
			return "done";
		case "add_setup.php":
			p.TransferId = Str(f, "check_add");
			p.TransferPass = Str(f, "check_pass");
			return "done";
		case "stage_event.php":
			return "stage_event:" + Notices.Count;
		case "chara_serihu_ollload.php":
		case "load_main_stage_datas.php":
			return "done";
		}
		return null;
	}

	public static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
		int count = args.Length > 1 ? int.Parse(args[1]) : 0;
		GameServer server = new GameServer(port, count);
		for (int i = 2; i < args.Length; i++) server.Notices.Add(args[i]);
		server.Start();
		Console.WriteLine("listening on http://127.0.0.1:" + port + "/");
		Console.Out.Flush();
		Thread.Sleep(Timeout.Infinite);
	}
}
