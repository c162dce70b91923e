// Stand-in for the Unity engine's scene graph and script life cycle (Object, GameObject, Component,
// Transform, MonoBehaviour, coroutines); not Unity. Plain data, no renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objName = string.Empty;
		internal bool destroyed;
		internal bool keepOnLoad;

		public virtual string name { get { return objName; } set { objName = value; } }

		public static void Destroy(Object obj) { Engine.Destroy(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original); }

		public override string ToString() { return name + " (" + GetType().Name + ")"; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal readonly RectTransform tr;
		internal bool active = true;
		internal bool isAsset;

		public int layer;
		public bool isStatic;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			isAsset = asset;
			tr = new RectTransform();
			tr.go = this;
			components.Add(tr);
			if (!asset) Engine.objects.Add(this);
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		internal bool activeInHierarchy
		{
			get
			{
				for (Transform t = tr; t != null; t = t.parentT)
					if (!t.go.active || t.go.destroyed) return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			active = value;
			if (value) Engine.WakeTree(this);
		}

		// Unity scenes hold the components the scripts ask for, so a missing one is added.
		public T GetComponent<T>()
		{
			// In Unity a missing component gives null; this stub adds one instead, except for
			// abstract types, interfaces and MonoBehaviour.
			foreach (Component c in components)
				if (c is T && !c.destroyed) return (T)(object)c;
			Type t = typeof(T) == typeof(Renderer) ? typeof(SpriteRenderer) : typeof(T); // a 2D scene's renderers are sprites
			if (t.IsAbstract || t.IsInterface || t == typeof(MonoBehaviour) || !typeof(Component).IsAssignableFrom(t))
				return default(T);
			return (T)(object)AddComponent(t);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			Component c = Engine.Attach(this, componentType);
			if (c is MonoBehaviour mb) Engine.Added(mb);
			return c;
		}
	}

	public abstract class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.tr; } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public override string name { get { return go.name; } set { go.name = value; } }
	}

	public class Transform : Component
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		internal Quaternion localRotation = new Quaternion(0, 0, 0, 1);

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		internal Transform root { get { Transform t = this; while (t.parentT != null) t = t.parentT; return t; } }

		public Vector3 localEulerAngles
		{
			get { return localRotation.ToEuler(); }
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Quaternion rotation
		{
			get { return parentT == null ? localRotation : Quaternion.Mul(parentT.rotation, localRotation); }
			set { localRotation = parentT == null ? value : Quaternion.Mul(Conj(parentT.rotation), value); }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.ToEuler(); }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		// World position, kept simple: parents' positions plus local positions scaled by the parents' scale (rotation ignored).
		internal Vector3 worldPosition
		{
			get
			{
				if (parentT == null) return localPosition;
				Vector3 s = parentT.lossyScale, p = parentT.worldPosition;
				return new Vector3(p.x + localPosition.x * s.x, p.y + localPosition.y * s.y, p.z + localPosition.z * s.z);
			}
		}

		internal Vector3 lossyScale
		{
			get
			{
				if (parentT == null) return localScale;
				Vector3 s = parentT.lossyScale;
				return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
			}
		}

		// The scene is not written, so a child it would hold is created when asked for.
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children)
					if (c.go.name == part && !c.destroyed) { next = c; break; }
				// When no child matches, Unity's Find returns null; this stub creates the child,
				// so Find never returns null here.
				if (next == null)
				{
					next = new GameObject(part).tr;
					next.SetParent(t, false);
				}
				t = next;
			}
			return t;
		}

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			Vector3 wp = worldPosition, ws = lossyScale;
			Quaternion wr = rotation;
			if (parentT != null) parentT.children.Remove(this);
			parentT = parent;
			if (parent != null) parent.children.Add(this);
			if (worldPositionStays)
			{
				Vector3 pp = parent == null ? Vector3.zero : parent.worldPosition;
				Vector3 ps = parent == null ? new Vector3(1, 1, 1) : parent.lossyScale;
				localPosition = new Vector3(Div(wp.x - pp.x, ps.x), Div(wp.y - pp.y, ps.y), Div(wp.z - pp.z, ps.z));
				localScale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
				rotation = wr;
			}
			if (go.activeInHierarchy) Engine.WakeTree(go);
		}

		static float Div(float a, float b) { return b == 0 ? a : a / b; }
		static Quaternion Conj(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public void Rotate(Vector3 axis, float angle)
		{
			localRotation = Quaternion.Mul(localRotation, Quaternion.Axis(axis.x, axis.y, axis.z, angle));
		}

		// Kept simple: moves the local position by the given amounts (rotation ignored).
		public void Translate(float x, float y, float z) { localPosition = localPosition + new Vector3(x, y, z); }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100, 100);
	}

	public abstract class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waitFor;
		internal bool done;
		internal int lastStep = -1;
	}

	public class AsyncOperation : YieldInstruction
	{
		internal int frame;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine("log: " + message); }
	}

	public static class Time
	{
		public static float time { get { return Engine.time; } }
		public static float deltaTime { get { return Engine.deltaTime; } }
	}

	public static class Screen
	{
		/// <summary>
		/// This stub's screen is fixed at 1080 by 1920, unlike Unity, which reports the real screen
		/// size.
		/// </summary>
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
	}
}
