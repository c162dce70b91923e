// Stand-in for the Unity engine's player loop. EngineHost is the stand-in's host interface (for the example
// and the tests), not Unity API: it builds scenes, runs frames, feeds input and looks objects up.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
	public static class EngineHost
	{
		// Builds the named scene's objects (called by SceneManager.LoadSceneAsync at the end of the frame).
		public static Action<string> sceneBuilder;
		// Called when a game MonoBehaviour is added, before its Awake: fills what a scene's Inspector would.
		public static Action<MonoBehaviour> componentAdded;

		public static int frameCount { get { return Engine.frameCount; } }

		// One frame: pending Start calls, FixedUpdate, Update, coroutines, then scene loads; Time advances.
		public static void Frame() { Engine.Frame(); }

		// Input for the next frames: the pointer (screen pixels, origin bottom left) and whether it is pressed.
		public static void SetMouse(float x, float y, bool down)
		{
			Engine.mousePos = new Vector3(x, y, 0);
			Engine.mouseDown = down;
		}

		// Touches for the next frames; null (the default) derives them from the mouse.
		public static void SetTouches(Touch[] touches) { Engine.hostTouches = touches; }

		// Destroys the scene's objects (not the DontDestroyOnLoad ones) and builds the named one now.
		public static void LoadScene(string name) { Engine.LoadScene(name); }

		// Sends OnApplicationPause(paused) to the running scripts.
		public static void Pause(bool paused) { Engine.Broadcast("OnApplicationPause", new object[] { paused }); }

		public static IEnumerable<GameObject> AllObjects { get { return Engine.objects.Where(g => !g.destroyed).ToArray(); } }

		public static IEnumerable<GameObject> Children(GameObject g) { return g.tr.children.Where(t => !t.destroyed).Select(t => t.go).ToArray(); }

		public static IEnumerable<Component> Components(GameObject g) { return g.components.Where(c => !c.destroyed).ToArray(); }

		public static GameObject Parent(GameObject g) { return g.tr.parentT == null ? null : g.tr.parentT.go; }

		public static bool ActiveInHierarchy(GameObject g) { return g.activeInHierarchy; }

		// An object by "a/b/c" path from a root object, or by name anywhere when there is no '/'; never creates.
		public static GameObject Find(string path)
		{
			string[] parts = path.Split('/');
			if (parts.Length == 1)
			{
				GameObject root = AllObjects.FirstOrDefault(g => g.name == path && g.tr.parentT == null);
				return root ?? AllObjects.FirstOrDefault(g => g.name == path);
			}
			foreach (GameObject r in AllObjects.Where(g => g.name == parts[0] && g.tr.parentT == null))
			{
				GameObject g = r;
				for (int i = 1; i < parts.Length && g != null; i++)
					g = Children(g).FirstOrDefault(c => c.name == parts[i]);
				if (g != null) return g;
			}
			return null;
		}

		// A blank placeholder asset (Sprite, AudioClip, Texture, Material, TextAsset, GameObject …) with that name.
		public static Object Placeholder(Type type, string name) { return Engine.Placeholder(type, name); }

		// The clips AudioSource.PlayOneShot was given, in order.
		public static IList<AudioClip> OneShots { get { return Engine.oneShots; } }

		// Destroys everything and clears the engine's state (hooks stay); seeds Random when a seed is given.
		public static void Reset(int? seed = null) { Engine.Reset(seed); }
	}

	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<WWW> requests = new List<WWW>();
		internal static readonly List<string> sceneLoads = new List<string>();
		internal static readonly List<AudioClip> oneShots = new List<AudioClip>();
		// What a plug-in reports back to the game at the end of a later frame than the one it was asked in (the ad
		// service's result), with the frame it was asked in.
		internal static readonly List<KeyValuePair<int, Action>> later = new List<KeyValuePair<int, Action>>();
		static readonly HashSet<string> reported = new HashSet<string>();

		internal static float time, deltaTime = 1f / 60f;
		internal static int frameCount;
		internal static Vector3 mousePos;
		internal static bool mouseDown, mouseUp, wasDown;
		internal static Touch[] hostTouches, touches = new Touch[0];

		internal static void Reset(int? seed)
		{
			foreach (GameObject g in objects.ToArray()) Destroy(g);
			objects.Clear(); behaviours.Clear(); coroutines.Clear(); requests.Clear(); sceneLoads.Clear(); oneShots.Clear(); reported.Clear(); later.Clear();
			time = 0; frameCount = 0;
			mousePos = Vector3.zero; mouseDown = mouseUp = wasDown = false; hostTouches = null; touches = new Touch[0];
			Random.rng = seed.HasValue ? new System.Random(seed.Value) : new System.Random();
		}

		internal static void Frame()
		{
			// Requests in flight finish before the frame, as on a fast network, so runs do not depend on timing; but each
			// holds frames back for at most a second from its start: one the server never answers lets game time run on.
			foreach (WWW w in requests.ToArray())
			{
				int left = 1000 - (int)(DateTime.UtcNow - w.started).TotalMilliseconds;
				if (left > 0) w.worker.Join(left);
			}
			requests.RemoveAll(w => w.isDone);
			frameCount++;
			mouseUp = wasDown && !mouseDown;
			bool pressed = mouseDown && !wasDown;
			wasDown = mouseDown;
			touches = hostTouches ?? (mouseDown ? new[] { new Touch { phase = pressed ? TouchPhase.Began : TouchPhase.Moved } }
				: mouseUp ? new[] { new Touch { phase = TouchPhase.Ended } } : new Touch[0]);

			foreach (MonoBehaviour mb in Running())
			{
				if (mb.started) continue;
				mb.started = true;
				object r = Call(mb, "Start", null);
				if (r is IEnumerator e) StartCoroutine(mb, e);
			}
			foreach (MonoBehaviour mb in Running()) if (mb.started) Call(mb, "FixedUpdate", null);
			foreach (MonoBehaviour mb in Running()) if (mb.started) Call(mb, "Update", null);
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.go.activeInHierarchy) { c.done = true; continue; }
				if (c.lastStep != frameCount && Ready(c)) Step(c);
			}
			coroutines.RemoveAll(c => c.done);
			foreach (KeyValuePair<int, Action> a in later.ToArray())
			{
				if (a.Key >= frameCount) continue;
				later.Remove(a);
				try { a.Value(); } catch (Exception e) { Report(e); }
			}
			while (sceneLoads.Count > 0)
			{
				string name = sceneLoads[0];
				sceneLoads.RemoveAt(0);
				LoadScene(name);
			}
			time += deltaTime;
		}

		static MonoBehaviour[] Running() { return behaviours.Where(mb => mb.awoken && !mb.destroyed && mb.go.activeInHierarchy).ToArray(); }

		internal static void Broadcast(string method, object[] args) { foreach (MonoBehaviour mb in Running()) Call(mb, method, args); }

		internal static void LoadScene(string name)
		{
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && g.tr.parentT == null && !g.keepOnLoad) Destroy(g);
			Console.WriteLine("scene: " + name);
			if (EngineHost.sceneBuilder != null) EngineHost.sceneBuilder(name);
		}

		// Calls a script's message method (private or public) if it has one; an exception is printed once, as Unity logs it.
		internal static object Call(MonoBehaviour mb, string method, object[] args)
		{
			Type[] sig = args == null ? Type.EmptyTypes : args.Select(a => a.GetType()).ToArray();
			MethodInfo m = null;
			for (Type t = mb.GetType(); m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, sig, null);
			if (m == null) return null;
			try { return m.Invoke(mb, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
			return null;
		}

		internal static void Report(Exception e)
		{
			string at = e.StackTrace == null ? string.Empty : e.StackTrace.Split('\n')[0].Trim();
			string line = "exception: " + e.GetType().Name + ": " + e.Message + " " + at;
			if (reported.Add(line)) Console.WriteLine(line);
		}

		internal static Component Attach(GameObject go, Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = go;
			go.components.Add(c);
			if (c is MonoBehaviour mb) behaviours.Add(mb);
			return c;
		}

		internal static void Added(MonoBehaviour mb)
		{
			if (EngineHost.componentAdded != null && !IsEngineType(mb.GetType())) EngineHost.componentAdded(mb);
			if (mb.go.activeInHierarchy) Awake(mb);
		}

		static bool IsEngineType(Type t) { return t.Namespace != null && t.Namespace.StartsWith("UnityEngine"); }

		static void Awake(MonoBehaviour mb)
		{
			if (mb.awoken || mb.destroyed || mb.go.isAsset) return;
			mb.awoken = true;
			Call(mb, "Awake", null);
		}

		// Awake for the scripts under g that become active.
		internal static void WakeTree(GameObject g)
		{
			if (!g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour mb) Awake(mb);
			foreach (Transform t in g.tr.children.ToArray()) if (t.go.active) WakeTree(t.go);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = mb, routine = routine };
			if (routine == null || mb.destroyed || !mb.go.activeInHierarchy)
			{
				c.done = true;
				return c;
			}
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.lastStep = frameCount;
			bool more = false;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Report(e); }
			if (!more)
			{
				// A coroutine waiting for this one goes on in the same frame.
				c.done = true;
				foreach (Coroutine w in coroutines.ToArray()) if (!w.done && w.waitFor == c) Step(w);
				return;
			}
			object cur = c.routine.Current;
			if (cur is IEnumerator e2) cur = StartCoroutine(c.owner, e2);
			c.waitFor = cur;
		}

		static bool Ready(Coroutine c)
		{
			object w = c.waitFor;
			if (w is WWW www) return www.isDone;
			if (w is Coroutine k) return k.done;
			if (w is AsyncOperation op) return frameCount > op.frame;
			return true;
		}

		internal static void Destroy(Object obj)
		{
			if (obj == null || obj.destroyed) return;
			if (obj is GameObject g)
			{
				foreach (Transform t in g.tr.children.ToArray()) Destroy(t.go);
				if (g.tr.parentT != null) g.tr.parentT.children.Remove(g.tr);
				foreach (Component c in g.components) Gone(c);
				g.destroyed = true;
				objects.Remove(g);
			}
			else if (obj is Transform) Console.WriteLine("log: Destroying the transform component is not permitted.");
			else if (obj is Component c)
			{
				Gone(c);
				c.go.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void Gone(Component c)
		{
			c.destroyed = true;
			if (c is MonoBehaviour mb)
			{
				behaviours.Remove(mb);
				foreach (Coroutine k in coroutines) if (k.owner == mb) k.done = true;
			}
		}

		internal static Object Placeholder(Type type, string name)
		{
			if (type == typeof(GameObject)) return new GameObject(name, true);
			if (type == typeof(TextAsset)) return new TextAsset(name, string.Empty);
			if (typeof(Component).IsAssignableFrom(type)) return new GameObject(name, true).AddComponent(type);
			Object o = (Object)Activator.CreateInstance(type, true);
			o.name = name;
			return o;
		}

		// Instantiate: the object with its children and components; component fields are copied (shallow), references
		// into the original's hierarchy re-pointed to the clone's own objects; events and materials are fresh copies.
		internal static Object Clone(Object original)
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null) return (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(original, null);
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(src, map);
			copy.name = src.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> p in map.ToArray())
				if (p.Key is Component sc && !(sc is Transform)) CopyFields(sc, (Component)p.Value, map);
			foreach (Object o in map.Values.ToArray())
				if (o is MonoBehaviour mb && EngineHost.componentAdded != null && !IsEngineType(mb.GetType())) EngineHost.componentAdded(mb);
			WakeTree(copy);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(src.name) { layer = src.layer, isStatic = src.isStatic };
			g.active = src.active;
			g.tr.localPosition = src.tr.localPosition;
			g.tr.localScale = src.tr.localScale;
			g.tr.localRotation = src.tr.localRotation;
			g.tr.sizeDelta = src.tr.sizeDelta;
			map[src] = g;
			map[src.tr] = g.tr;
			foreach (Component c in src.components.ToArray())
				if (!(c is Transform) && !c.destroyed) map[c] = Attach(g, c.GetType());
			foreach (Transform t in src.tr.children.ToArray())
				if (!t.destroyed) CloneTree(t.go, map).tr.SetParent(g.tr, false);
			return g;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(from);
					Object ov = v as Object;
					if (ov != null && map.ContainsKey(ov)) v = map[ov];
					else if (v is UnityEvent) v = Activator.CreateInstance(v.GetType());
					else if (v is Material m) v = new Material { name = m.name, mainTexture = m.mainTexture };
					f.SetValue(to, v);
				}
			}
		}

		// A folder of the repository (StreamingAssets, Resources): from the environment setting, else found by walking
		// up from the current directory or this assembly's folder to the one holding it (or holding game.slnx).
		internal static string RepoFolder(string setting, string folder)
		{
			string p = Environment.GetEnvironmentVariable(setting);
			if (!string.IsNullOrEmpty(p)) return p;
			foreach (string start in new[] { Directory.GetCurrentDirectory(), Path.GetDirectoryName(typeof(Engine).Assembly.Location) })
			{
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
				{
					string f = Path.Combine(d.FullName, folder);
					if (Directory.Exists(f) || File.Exists(Path.Combine(d.FullName, "game.slnx"))) return f;
				}
			}
			return Path.Combine(Directory.GetCurrentDirectory(), folder);
		}
	}
}
