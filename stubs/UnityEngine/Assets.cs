// Stand-in for the Unity engine's assets and files (Application paths, Resources, AssetBundle, Sprite,
// AudioClip, Texture, Material, TextAsset, JsonUtility); not Unity. Missing art is a blank placeholder.
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public static class Application
	{
		public static string persistentDataPath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("PERSISTENT_DATA");
				if (string.IsNullOrEmpty(p)) p = "./persistent";
				Directory.CreateDirectory(p);
				return p;
			}
		}

		public static string streamingAssetsPath { get { return Engine.RepoFolder("STREAMING_ASSETS", "StreamingAssets"); } }

		/// <summary>
		/// This stub always reports Android, unlike Unity, which reports the platform actually
		/// running.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		/// <summary>
		/// This stub only prints the URL, unlike Unity, which opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("open url: " + url); }
	}

	public static class Resources
	{
		// Unity's Assets/Resources: <name>.csv or <name>.txt under the repository's Resources/ folder.
		public static Object Load(string path)
		{
			string root = Engine.RepoFolder("RESOURCES_PATH", "Resources");
			foreach (string ext in new[] { ".csv", ".txt" })
			{
				string f = Path.Combine(root, path + ext);
				if (File.Exists(f)) return new TextAsset(Path.GetFileName(path), File.ReadAllText(f, Encoding.UTF8));
			}
			return null;
		}
	}

	public class TextAsset : Object
	{
		readonly string content;
		internal TextAsset(string name, string content) { this.name = name; this.content = content; }
		public string text { get { return content; } }
	}

	public class AssetBundle : Object
	{
		public static AssetBundle LoadFromFile(string path)
		{
			if (!File.Exists(path)) return null;
			return new AssetBundle { name = Path.GetFileName(path) };
		}

		// The bundles' art is not here: every asset asked for is a blank placeholder of that name.
		public T LoadAsset<T>(string name) where T : Object { return (T)Engine.Placeholder(typeof(T), name); }

		/// <summary>
		/// This stub does nothing, unlike Unity, which frees the bundle and, when given true, the
		/// assets loaded from it.
		/// </summary>
		public void Unload(bool unloadAllLoadedObjects) { }
	}

	public class AudioClip : Object { internal AudioClip() { } }

	public class Texture : Object { internal Texture() { } }

	public class Material : Object
	{
		internal Material() { }
		public Texture mainTexture { get; set; }
	}

	public class Sprite : Object
	{
		internal Vector2 pixelSize = new Vector2(100, 100);
		internal float pixelsPerUnit = 100;
		internal Sprite() { }
		public Bounds bounds { get { return new Bounds(new Vector3(pixelSize.x / pixelsPerUnit, pixelSize.y / pixelsPerUnit, 0)); } }
	}

	public static class JsonUtility
	{
		// Public fields only, as Unity's serializer writes them (numbers, strings, bools, nested objects, arrays).
		public static string ToJson(object obj)
		{
			if (obj == null) return string.Empty;
			StringBuilder sb = new StringBuilder();
			Write(sb, obj);
			return sb.ToString();
		}

		static void Write(StringBuilder sb, object v)
		{
			if (v == null) { sb.Append("null"); return; }
			if (v is string s)
			{
				sb.Append('"');
				foreach (char c in s)
				{
					if (c == '"' || c == '\\') sb.Append('\\').Append(c);
					else if (c == '\n') sb.Append("\\n");
					else if (c == '\r') sb.Append("\\r");
					else if (c == '\t') sb.Append("\\t");
					else if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
					else sb.Append(c);
				}
				sb.Append('"');
				return;
			}
			if (v is bool b) { sb.Append(b ? "true" : "false"); return; }
			if (v is Enum) { sb.Append(Convert.ToInt64(v)); return; }
			if (v is IFormattable f && v.GetType().IsPrimitive) { sb.Append(f.ToString(null, System.Globalization.CultureInfo.InvariantCulture)); return; }
			if (v is System.Collections.IList list)
			{
				sb.Append('[');
				for (int i = 0; i < list.Count; i++) { if (i > 0) sb.Append(','); Write(sb, list[i]); }
				sb.Append(']');
				return;
			}
			sb.Append('{');
			bool first = true;
			foreach (FieldInfo fi in v.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (!first) sb.Append(',');
				first = false;
				sb.Append('"').Append(fi.Name).Append("\":");
				Write(sb, fi.GetValue(v));
			}
			sb.Append('}');
		}
	}
}
