// The host's part (what Unity's editor and player would do): builds the two scenes, fills each script's
// Inspector references as a scene would, runs frames and feeds input from a script, one command a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class Host
{
	// Length given to a null array of scene references.
	public static int ArrayLength = 50;

	static readonly Type[] assetTypes = { typeof(Sprite), typeof(AudioClip), typeof(Texture), typeof(Material) };

	// Resets the engine and builds the first scene. The setting RANDOM_SEED makes a run's random numbers repeatable.
	public void Boot()
	{
		EngineHost.sceneBuilder = Build;
		EngineHost.componentAdded = Fill;
		string seed = Environment.GetEnvironmentVariable("RANDOM_SEED");
		EngineHost.Reset(string.IsNullOrEmpty(seed) ? (int?)null : int.Parse(seed));
		EngineHost.LoadScene("setup_manager");
	}

	// The scene table: each scene's one object and the script it holds.
	public static void Build(string scene)
	{
		switch (scene)
		{
			case "setup_manager": new GameObject("setup_manager").AddComponent<start>(); break;
			case "title_logo": new GameObject("title_logo").AddComponent<date_get>(); break;
			default: Console.WriteLine("no such scene: " + scene); break;
		}
	}

	// Fills the null Inspector references (public and [SerializeField] fields) with fresh objects.
	public static void Fill(MonoBehaviour mb)
	{
		for (Type t = mb.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			{
				if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
				Type ft = f.FieldType;
				if (ft.IsArray && Fillable(ft.GetElementType()))
				{
					Array a = (Array)f.GetValue(mb) ?? Array.CreateInstance(ft.GetElementType(), ArrayLength);
					for (int i = 0; i < a.Length; i++)
						if (a.GetValue(i) == null) a.SetValue(Fresh(ft.GetElementType(), f.Name + i), i);
					f.SetValue(mb, a);
				}
				else if (Fillable(ft) && f.GetValue(mb) == null) f.SetValue(mb, Fresh(ft, f.Name));
			}
		}
		if (mb is menu m) Shop(m);
	}

	// The shop's product buttons are Codeless IAP buttons: the store's answer reaches OnPurchaseCompleted, or the
	// interrupted purchase (shop_setup(-2)).
	static readonly string[] products = { "item100", "item600", "item960", "item1400", "item2000", "item4000" };

	static void Shop(menu m)
	{
		for (int i = 0; i < products.Length; i++)
		{
			IAPButton b = m.shop_itemBar[i].AddComponent<IAPButton>();
			b.productId = products[i];
			b.onPurchaseComplete = m.OnPurchaseCompleted;
			b.onPurchaseFailed = product => m.shop_setup(-2);
		}
	}

	// Scene objects and the engine's own components and assets; fields typed as game scripts stay null.
	static bool Fillable(Type t)
	{
		if (t == typeof(GameObject) || assetTypes.Contains(t)) return true;
		return typeof(Component).IsAssignableFrom(t) && t.Namespace != null && t.Namespace.StartsWith("UnityEngine") && !t.IsAbstract;
	}

	static object Fresh(Type t, string name)
	{
		if (t == typeof(GameObject)) return new GameObject(name);
		if (typeof(Transform).IsAssignableFrom(t)) return new GameObject(name).transform;
		if (typeof(Component).IsAssignableFrom(t)) return new GameObject(name).AddComponent(t);
		return EngineHost.Placeholder(t, name);
	}

	public void RunFrames(int n)
	{
		for (int i = 0; i < n; i++) EngineHost.Frame();
	}

	// One script line: wait N, tap X Y, drag X1 Y1 X2 Y2, press METHOD [ARG], type TEXT, show PATH, # comment.
	public void Run(string line)
	{
		line = line.Trim();
		if (line.Length == 0 || line.StartsWith("#")) return;
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string rest = line.Substring(w[0].Length).Trim();
		switch (w[0])
		{
			case "wait": RunFrames(int.Parse(w[1])); break;
			case "tap":
				EngineHost.SetMouse(F(w[1]), F(w[2]), true); RunFrames(1);
				EngineHost.SetMouse(F(w[1]), F(w[2]), false); RunFrames(1);
				break;
			case "drag":
				const int steps = 6;
				for (int i = 0; i <= steps; i++)
				{
					EngineHost.SetMouse(F(w[1]) + (F(w[3]) - F(w[1])) * i / steps, F(w[2]) + (F(w[4]) - F(w[2])) * i / steps, true);
					RunFrames(1);
				}
				EngineHost.SetMouse(F(w[3]), F(w[4]), false); RunFrames(1);
				break;
			case "press": Press(w[1], w.Length > 2 ? w[2] : null); RunFrames(1); break;
			case "type":
				InputField field = Scripts().OfType<InputField>().OrderBy(x => x.isFocused ? 0 : 1).FirstOrDefault();
				if (field == null) Console.WriteLine("type: no input field");
				else field.text = rest;
				break;
			case "show": Console.WriteLine(Show(rest)); break;
			default: Console.WriteLine("unknown command: " + line); break;
		}
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// The live scripts of active objects, in the order the objects were made.
	static IEnumerable<MonoBehaviour> Scripts()
	{
		return EngineHost.AllObjects.Where(EngineHost.ActiveInHierarchy).SelectMany(g => EngineHost.Components(g)).OfType<MonoBehaviour>();
	}

	// What a Button's onClick does: the first scene script with that public method, given an int or string.
	public void Press(string method, string arg)
	{
		foreach (MonoBehaviour mb in Scripts())
		{
			MethodInfo m = mb.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
			if (m == null) continue;
			object[] args = arg == null ? new object[0]
				: new object[] { m.GetParameters()[0].ParameterType == typeof(int) ? (object)int.Parse(arg) : arg };
			try { m.Invoke(mb, args); }
			catch (TargetInvocationException e) { Console.WriteLine("exception: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
			return;
		}
		Console.WriteLine("press: no script has " + method);
	}

	// An object's active state, text and sprite.
	public static string Show(string path)
	{
		GameObject g = EngineHost.Find(path);
		if (g == null) return "show " + path + ": not found";
		string s = "show " + path + ": " + (g.activeSelf ? (EngineHost.ActiveInHierarchy(g) ? "active" : "active (parent inactive)") : "inactive");
		foreach (Component c in EngineHost.Components(g))
		{
			if (c is Text t) s += " text=\"" + t.text + "\"";
			if (c is Image i) s += " image=" + (i.sprite == null ? "none" : i.sprite.name);
			if (c is SpriteRenderer r) s += " sprite=" + (r.sprite == null ? "none" : r.sprite.name);
			if (c is InputField f) s += " input=\"" + f.text + "\"";
		}
		return s;
	}
}

public static class Program
{
	// Argument 1: the input script (standard input when none).
	public static void Main(string[] args)
	{
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		Host host = new Host();
		host.Boot();
		string line;
		while ((line = input.ReadLine()) != null) host.Run(line);
	}
}
