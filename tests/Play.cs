// Plays the game as the example does: the server stand-in on a loopback port, a fresh persistent folder, the
// scenes built and the input fed by the example's Host; the game's statics start as in a new process.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using Xunit;

public class Play : IDisposable
{
	public readonly Host host = new Host();
	public readonly string dir = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));
	public readonly int port = FreePort();
	public GameServer server;
	// Everything the game and the engine printed, kept from the test's output.
	public readonly StringWriter log = new Log();
	readonly TextWriter console = Console.Out;

	public Play(bool withServer = true)
	{
		Console.SetOut(TextWriter.Synchronized(log));
		Directory.CreateDirectory(dir);
		Environment.SetEnvironmentVariable("PERSISTENT_DATA", dir);
		Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:" + port);
		if (withServer) StartServer();
		NewProcess();
	}

	public void StartServer() { server = new GameServer(port); server.Start(); }
	public void StopServer() { server.Stop(); server = null; }

	// The game's statics as a new process has them (a restart of the app).
	public static void NewProcess()
	{
		foreach (Type t in typeof(start).Assembly.GetTypes())
		{
			if (t.ContainsGenericParameters) continue;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (t.TypeInitializer != null) t.TypeInitializer.Invoke(null, null);
		}
	}

	// Runs script lines and returns what they printed.
	public string Run(params string[] lines)
	{
		int from = log.GetStringBuilder().Length;
		foreach (string line in lines) host.Run(line);
		return log.ToString().Substring(from);
	}

	// Launches the game and runs frames until the menu's home screen is up, tapping through the day's login bonus
	// and closing a notice on the way, as a player does.
	public menu ToHome()
	{
		host.Boot();
		return WaitHome();
	}

	// Runs frames of the game already launched until the home screen is up (as ToHome).
	public menu WaitHome()
	{
		for (int i = 0; i < 40; i++)
		{
			Run("wait 10");
			menu m = Script<menu>();
			if (m == null || door_animation.door_anima) continue;
			if (m.menu_switch_num == 2) Run("wait 230", "tap 540 960", "wait 40");
			if (m.menu_switch_num == 3) Run("press close_notice");
			if (m.menu_switch_num == 4) return m;
		}
		throw new Exception("the home screen did not come up; the run printed:\n" + log);
	}

	public static T Script<T>() where T : Component
	{
		return EngineHost.AllObjects.SelectMany(g => EngineHost.Components(g)).OfType<T>().FirstOrDefault();
	}

	// Runs frames until the condition holds (at most n frames).
	public void Until(Func<bool> done, int n = 1000)
	{
		for (int i = 0; i < n && !done(); i++) host.Run("wait 1");
	}

	// What the server stand-in answers to one of the game's requests.
	public string Post(string name, string body)
	{
		using (WebClient c = new WebClient())
		{
			c.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
			return c.UploadString("http://127.0.0.1:" + port + "/setup/returns/" + name, body);
		}
	}

	// Home → stage select → plate n (the stages before it cleared) → items in slots → start, the engine's Random seeded
	// so the board and its fall are the same each run; frames run until the goal window waits for its tap. arrange runs
	// just before the start button (the menu's state as earlier plays left it).
	public puzzle_main Enter(int n, int seed, Action arrange = null, params int[] items)
	{
		ToHome();
		menu.stage_clear_number = n - 1;
		menu.stage_clear_situation = n - 1;
		Run("press menu_button 1", "wait 150");
		// Objects of other menu screens (the scout gear, the character list panels) that the host leaves at the screen
		// centre, outside their hidden screens, take the taps on plates 7 and up; the scene keeps them out of stage
		// select, so here they are put away.
		string[] tap = StageTests.Plate(n).Split(' ');
		Ray ray = ((Camera)Get(Script<menu>(), "Main_Camera")).ScreenPointToRay(new Vector3(float.Parse(tap[1]), float.Parse(tap[2]), 0));
		RaycastHit hit;
		for (int i = 0; i < 50 && Physics.Raycast(ray, out hit, 100f) && hit.collider.gameObject.name != "stage_plateM" + n; i++) hit.collider.gameObject.SetActive(false);
		Run(StageTests.Plate(n), "wait 5");
		Assert.Equal(n, menu.stage_select_num);
		for (int s = 0; s < items.Length; s++) Run("press itemsetBox " + (s + 1), "press itemsetCheckBox " + items[s]);
		if (arrange != null) arrange();
		typeof(UnityEngine.Random).GetField("rng", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new System.Random(seed));
		Run("press menu_button 5");
		puzzle_main pm = null;
		Until(() => (pm = Script<puzzle_main>()) != null, 400);
		Assert.NotNull(pm);
		Until(() => State(pm) == 1 && (int)Get(pm, "start_sesson") == 3 && !(bool)Get(pm, "enemy_action") && !(bool)Get(pm, "player_chara_anime"), 500);
		Assert.Equal(3, (int)Get(pm, "start_sesson"));
		return pm;
	}

	// The goal window's tap, READY GO, then idle (2).
	public puzzle_main Begin(puzzle_main pm)
	{
		Run("tap 540 960");
		Until(() => State(pm) == 2, 500);
		Assert.Equal(2, State(pm));
		return pm;
	}

	// One flick from cell a to its neighbour b, then frames until the turn is over: the board idle again (2), a round
	// cleared (12, 13) or the game over (20). frame sees each frame's state; the states passed are returned.
	public List<int> Flick(puzzle_main pm, int ax, int ay, int bx, int by, Action<int> frame = null)
	{
		List<int> states = new List<int>();
		Run("drag " + At(ax, ay) + " " + At(bx, by));
		for (int i = 0; i < 600 && (i < 2 || !new[] { 2, 12, 13, 20 }.Contains(State(pm))); i++)
		{
			host.Run("wait 1");
			if (states.Count == 0 || states[states.Count - 1] != State(pm)) states.Add(State(pm));
			if (frame != null) frame(State(pm));
		}
		return states;
	}

	// A field of the game's (any access), read and set.
	public static object Get(object o, string name)
	{
		return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);
	}

	public static void Set(object o, string name, object v)
	{
		o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).SetValue(o, v);
	}

	// The puzzle's state (switchcount).
	public static int State(puzzle_main pm) { return (int)Get(pm, "switchcount"); }

	// Screen point of cell (x, y)'s centre (1080x1920, x left to right, y bottom up).
	public static string At(int x, int y)
	{
		return (86.4 + 113.4 * x).ToString(CultureInfo.InvariantCulture) + " " + (712.2 + 113.4 * y).ToString(CultureInfo.InvariantCulture);
	}

	// Decrypts RJ256 (Rijndael, 256-bit block, CBC, zero padding) with the given key and iv, as the receiver does.
	public static string Rj256Decrypt(string key, string iv, string base64)
	{
		using (RijndaelManaged r = new RijndaelManaged { Padding = PaddingMode.Zeros, Mode = CipherMode.CBC, KeySize = 256, BlockSize = 256 })
		{
			byte[] data = Convert.FromBase64String(base64);
			return Encoding.UTF8.GetString(r.CreateDecryptor(Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(iv)).TransformFinalBlock(data, 0, data.Length)).TrimEnd('\0');
		}
	}

	static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int p = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return p;
	}

	public void Dispose()
	{
		Console.SetOut(console);
		if (server != null) StopServer();
		EngineHost.Reset();
		try { Directory.Delete(dir, true); } catch (IOException) { }
	}
}

// The game's, the engine's and the server's threads all print, so reads and writes take the same lock.
class Log : StringWriter
{
	public override void Write(char value) { lock (this) base.Write(value); }
	public override void Write(string value) { lock (this) base.Write(value); }
	public override void Write(char[] buffer, int index, int count) { lock (this) base.Write(buffer, index, count); }
	public override string ToString() { lock (this) return base.ToString(); }
}
