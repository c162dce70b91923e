// Stand-in for the plug-ins the game imports: the ad service (UnityEngine.Advertisements), the billing
// service (UnityEngine.Purchasing; MiniJSON hands on to the LitJson package), the MiniJSON script, SpriteAtlas (UnityEngine.U2D)
// and empty namespaces for plug-ins that are imported and never called; not the real plug-ins.
using System;
using System.Collections.Generic;
using LitJson;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	// The ad stand-in always has an ad ready and reports it watched to the end, on a later frame (after the ad played).
	public static class Advertisement
	{
		public static bool isSupported { get { return true; } }
		public static void Initialize(string gameId, bool testMode) { }
		public static bool IsReady() { return true; }
		public static void Show(string placementId, ShowOptions showOptions)
		{
			Console.WriteLine("ad: " + placementId);
			if (showOptions != null && showOptions.resultCallback != null) Engine.later.Add(new KeyValuePair<int, Action>(Engine.frameCount, () => showOptions.resultCallback(ShowResult.Finished)));
		}
	}
}

namespace UnityEngine.Purchasing
{
	// Plain data holders: nothing here ever reports a paid purchase on its own.
	public class ProductDefinition
	{
		public ProductDefinition(string id) { this.id = id; }
		public string id { get; private set; }
	}

	public class Product
	{
		public Product(ProductDefinition definition, string receipt) { this.definition = definition; this.receipt = receipt; }
		public ProductDefinition definition { get; private set; }
		public string receipt { get; private set; }
	}

	// The Codeless IAP button: a click asks the store for productId. The store stand-in takes no payment, so it always
	// answers onPurchaseFailed; nothing here raises onPurchaseComplete.
	public class IAPButton : MonoBehaviour
	{
		public string productId;
		public System.Action<Product> onPurchaseComplete;
		public System.Action<Product> onPurchaseFailed;

		public void PurchaseProduct()
		{
			Console.WriteLine("store: " + productId + " not paid");
			if (onPurchaseFailed != null) onPurchaseFailed(new Product(new ProductDefinition(productId), null));
		}
	}
}

namespace UnityEngine.Purchasing.MiniJSON
{
	public static class Json
	{
		// Objects become Dictionary<string, object>, arrays List<object>, numbers long or double.
		public static object Deserialize(string json)
		{
			if (json == null) return null;
			try { return Convert(JsonMapper.ToObject(json)); }
			catch (JsonException) { return null; }
		}

		static object Convert(JsonData d)
		{
			if (d == null) return null;
			if (d.IsObject)
			{
				Dictionary<string, object> o = new Dictionary<string, object>();
				foreach (string k in d.Keys) o[k] = Convert(d[k]);
				return o;
			}
			if (d.IsArray)
			{
				List<object> l = new List<object>();
				for (int i = 0; i < d.Count; i++) l.Add(Convert(d[i]));
				return l;
			}
			if (d.IsString) return (string)d;
			if (d.IsBoolean) return (bool)d;
			if (d.IsInt) return (long)(int)d;
			if (d.IsLong) return (long)d;
			if (d.IsDouble) return (double)d;
			return null;
		}
	}
}

// The stand-alone MiniJSON script the game also names (MiniJSON.Json); the same reader.
namespace MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json) { return UnityEngine.Purchasing.MiniJSON.Json.Deserialize(json); }
	}
}

namespace UnityEngine.Purchasing.Security { internal static class SecurityPlaceholder { } }

namespace UnityEngine.SocialPlatforms { internal static class SocialPlatformsPlaceholder { } }

namespace UnityEngine.U2D
{
	public class SpriteAtlas : Object { internal SpriteAtlas() { } }
}

namespace GooglePlayGames { internal static class GooglePlayGamesPlaceholder { } }

namespace SimpleJSON { internal static class SimpleJSONPlaceholder { } }

namespace Assets.SimpleAndroidNotifications { internal static class SimpleAndroidNotificationsPlaceholder { } }
