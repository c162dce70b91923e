// Stand-in for the Unity engine's WWW/WWWForm web requests and SceneManager; not Unity.
// Requests are real HTTP (System.Net); the setting GAME_SERVER (e.g. http://127.0.0.1:8080) replaces the
// scheme and host of every URL, and when it is unset a request fails like an unreachable host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace UnityEngine
{
	public class WWWForm
	{
		readonly StringBuilder body = new StringBuilder();

		public void AddField(string fieldName, string value)
		{
			if (body.Length > 0) body.Append('&');
			body.Append(WWW.EscapeURL(fieldName)).Append('=').Append(WWW.EscapeURL(value ?? string.Empty));
		}

		internal byte[] data { get { return Encoding.UTF8.GetBytes(body.ToString()); } }
	}

	public class WWW : IDisposable
	{
		readonly string givenUrl;
		volatile bool finished;
		float fraction;
		byte[] result = new byte[0];
		string failure;
		internal Thread worker;
		internal readonly DateTime started = DateTime.UtcNow;

		public WWW(string url) : this(url, (byte[])null, "GET") { }

		public WWW(string url, WWWForm form) : this(url, form.data, "POST") { }

		public WWW(string url, byte[] postData) : this(url, postData, "POST") { }

		WWW(string url, byte[] postData, string method)
		{
			givenUrl = url;
			string server = Environment.GetEnvironmentVariable("GAME_SERVER");
			string target = Retarget(url, server);
			Console.WriteLine("request: " + method + " " + url + (postData == null ? string.Empty : " " + Encoding.UTF8.GetString(postData)));
			if (string.IsNullOrEmpty(server) || target == null)
			{
				failure = "Cannot resolve destination host";
				finished = true;
				return;
			}
			worker = new Thread(() => Fetch(target, postData, method)) { IsBackground = true };
			Engine.requests.Add(this);
			worker.Start();
		}

		internal static string EscapeURL(string s) { return Uri.EscapeDataString(s).Replace("%20", "+"); }

		static string Retarget(string url, string server)
		{
			if (string.IsNullOrEmpty(server)) return null;
			Uri u;
			if (!Uri.TryCreate(url, UriKind.Absolute, out u) || (u.Scheme != "http" && u.Scheme != "https")) return null;
			return server.TrimEnd('/') + u.PathAndQuery;
		}

		void Fetch(string target, byte[] postData, string method)
		{
			try
			{
				HttpWebRequest req = (HttpWebRequest)WebRequest.Create(target);
				req.Method = method;
				req.Timeout = 30000;
				if (postData != null)
				{
					req.ContentType = "application/x-www-form-urlencoded";
					req.ContentLength = postData.Length;
					using (Stream s = req.GetRequestStream()) s.Write(postData, 0, postData.Length);
				}
				using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
				using (Stream rs = resp.GetResponseStream())
				using (MemoryStream ms = new MemoryStream())
				{
					rs.CopyTo(ms);
					result = ms.ToArray();
				}
			}
			catch (WebException e)
			{
				HttpWebResponse r = e.Response as HttpWebResponse;
				failure = r != null ? (int)r.StatusCode + " " + r.StatusDescription : e.Message;
			}
			catch (Exception e) { failure = e.Message; }
			fraction = 1f;
			finished = true;
		}

		public bool isDone { get { return finished; } }
		/// <summary>
		/// Progress jumps from 0 to 1 when the request ends, because fraction is set only then.
		/// Unity reports values in between as the download proceeds.
		/// </summary>
		public float progress { get { return finished ? 1f : fraction; } }
		public string text { get { return finished ? Encoding.UTF8.GetString(result) : string.Empty; } }
		public byte[] bytes { get { return finished ? result : new byte[0]; } }
		public string error { get { return finished ? failure : null; } }
		public string url { get { return givenUrl; } }
		/// <summary>
		/// This does nothing here, so the worker thread keeps running; Unity's Dispose aborts a
		/// download that is still in progress.
		/// </summary>
		public void Dispose() { }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The scene is swapped at the end of the current frame (see EngineHost.Frame).
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			// Any name is queued here without a check; Unity returns null and logs an error for a
			// scene that is not in the build.
			Engine.sceneLoads.Add(sceneName);
			return new AsyncOperation { frame = Engine.frameCount };
		}
	}
}

namespace UnityEngine.Networking
{
	// Imported by the game, never called.
	internal static class NetworkingPlaceholder { }
}
