// Plays the game as the example does: the server stand-in on a loopback port, a fresh persistent folder, the
// scenes built and the input fed by the example's Host; the game's statics start as in a new process.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;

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
