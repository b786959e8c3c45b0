// Stand-ins for the services the game reaches outside Unity: the Android bridge
// (AndroidJavaClass/AndroidJavaObject: every call printed and recorded, no answers), Social and
// Google Play Games sign-in (never signed in unless the player types `signin yes` or a test says
// so), Analytics (events recorded), Unity Purchasing and Google Mobile Ads (the types the code
// names; nothing is paid or shown). Answers from the phone reach the game only through the game's
// own callbacks.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; Engine.Record("Android new " + className); }
		static string Args(object[] args) { return args == null ? "" : string.Join(", ", Array.ConvertAll(args, a => a == null ? "null" : a.ToString())); }
		public void Call(string method, params object[] args) { Engine.Record("Android " + className + "." + method + "(" + Args(args) + ")"); }
		/// <summary>
		/// A string result is the method or field name itself and other value types give their
		/// default, unlike Unity, which returns the Java value.
		/// </summary>
		public T Call<T>(string method, params object[] args) { Call(method, args); return Answer<T>(method); }
		public T GetStatic<T>(string field) { return Answer<T>(field); }
		T Answer<T>(string what)
		{
			if (typeof(T) == typeof(string)) return (T)(object)what;
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(what == "currentActivity" ? "Activity" : className);
			return default(T);
		}
		/// <summary>
		/// Releases nothing; in Unity, Dispose frees the Java reference.
		/// </summary>
		public void Dispose() { }
	}
	public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string className) : base(className) { } }

	public static class Social
	{
		/// <summary>
		/// Social.Active starts as the Play Games platform here, while in Unity it starts as the
		/// built-in platform until PlayGamesPlatform.Activate replaces it.
		/// </summary>
		static ISocialPlatform active = new GooglePlayGames.PlayGamesPlatform();
		public static ISocialPlatform Active { get { return active; } set { active = value; } }
		public static ILocalUser localUser { get { return active.localUser; } }
		public static void ReportScore(long score, string board, Action<bool> callback) { active.ReportScore(score, board, callback); }
		public static void ReportProgress(string id, double progress, Action<bool> callback) { active.ReportProgress(id, progress, callback); }
		public static void ShowAchievementsUI() { active.ShowAchievementsUI(); }
		public static void ShowLeaderboardUI() { active.ShowLeaderboardUI(); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		string userName { get; }
		string id { get; }
		bool underage { get; }
		void Authenticate(Action<bool> callback);
	}
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ReportProgress(string id, double progress, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}
}

namespace GooglePlayGames
{
	public class PlayGamesLocalUser : ILocalUser
	{
		/// <summary>What the next sign-in answers: no, unless the player's signin command or a test's own call says yes.</summary>
		public static bool AnswerSignIn;
		public bool authenticated { get; internal set; }
		public string userName { get { return authenticated ? "player" : ""; } }
		public string id { get { return authenticated ? "1" : ""; } }
		public bool underage { get { return false; } }
		public void Authenticate(Action<bool> callback)
		{
			Engine.Record("Social.Authenticate -> " + AnswerSignIn);
			authenticated = AnswerSignIn;
			callback(authenticated);
		}
	}

	public class PlayGamesPlatform : ISocialPlatform
	{
		static PlayGamesPlatform instance = new PlayGamesPlatform();
		public static PlayGamesPlatform Instance { get { return instance; } }
		readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
		public ILocalUser localUser { get { return user; } }
		public static void Activate() { Social.Active = instance; Engine.Record("PlayGamesPlatform.Activate"); }
		public void SignOut() { user.authenticated = false; Engine.Record("PlayGamesPlatform.SignOut"); }
		public void SetDefaultLeaderboardForUI(string id) { Engine.Record("PlayGamesPlatform.SetDefaultLeaderboardForUI " + id); }
		/// <summary>
		/// The callback runs at once with the sign-in state, and no score is sent.
		/// </summary>
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			Engine.Record("Social.ReportScore " + score + " " + board);
			if (callback != null) callback(user.authenticated);
		}
		public void ReportProgress(string id, double progress, Action<bool> callback)
		{
			Engine.Record("Social.ReportProgress " + id + " " + progress);
			if (callback != null) callback(user.authenticated);
		}
		public void ShowAchievementsUI() { Engine.Record("Social.ShowAchievementsUI"); }
		public void ShowLeaderboardUI() { Engine.Record("Social.ShowLeaderboardUI"); }
		static PlayGamesPlatform()
		{
			Engine.ResetHooks.Add(() => { instance = new PlayGamesPlatform(); Social.Active = instance; PlayGamesLocalUser.AnswerSignIn = false; });
		}
	}
}

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult { Ok = 0 }
	public static class Analytics
	{
		public static AnalyticsResult CustomEvent(string name, IDictionary<string, object> data = null)
		{
			string args = "";
			if (data != null) foreach (KeyValuePair<string, object> p in data) args += " " + p.Key + "=" + p.Value;
			Engine.Record("Analytics.CustomEvent " + name + args);
			return AnalyticsResult.Ok;
		}
	}
}

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable = 0, NonConsumable = 1, Subscription = 2 }
	public enum PurchaseProcessingResult { Complete = 0, Pending = 1 }
	public enum InitializationFailureReason { PurchasingUnavailable = 0, NoProductsAvailable = 1, AppNotKnown = 2 }
	public enum PurchaseFailureReason { PurchasingUnavailable = 0, UserCancelled = 4, Unknown = 7 }

	public class ProductDefinition { public string id, storeSpecificId; public ProductType type; }
	public class Product { public ProductDefinition definition; public string receipt; }
	public class PurchaseEventArgs { public Product purchasedProduct; }
	public interface IStoreController { }
	public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }
	public interface IStoreExtension { }
	public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }
	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product item, PurchaseFailureReason r);
	}
	public interface IStoreConfiguration { }
	public interface IMicrosoftConfiguration : IStoreConfiguration { bool useMockBillingSystem { get; set; } }
	public interface IGooglePlayConfiguration : IStoreConfiguration { void SetPublicKey(string key); }
	public static class GooglePlay { public const string Name = "GooglePlay"; }
	public static class MacAppStore { public const string Name = "MacAppStore"; }
	public static class AppleAppStore { public const string Name = "AppleAppStore"; }
	public class IDs : IEnumerable
	{
		readonly Dictionary<string, string> ids = new Dictionary<string, string>();
		public void Add(string id, params string[] stores) { foreach (string s in stores) ids[s] = id; }
		public IEnumerator GetEnumerator() { return ids.GetEnumerator(); }
	}
	public class StandardPurchasingModule { public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); } }
	public class ConfigurationBuilder : IMicrosoftConfiguration, IGooglePlayConfiguration
	{
		public readonly List<ProductDefinition> products = new List<ProductDefinition>();
		public bool useMockBillingSystem { get; set; }
		public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }
		public T Configure<T>() where T : IStoreConfiguration { return (T)(object)this; }
		public void SetPublicKey(string key) { }
		/// <summary>
		/// storeIds is ignored and the store-specific id is always the product id, whereas Unity
		/// Purchasing takes it from the IDs entry for the current store.
		/// </summary>
		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIds = null)
		{
			products.Add(new ProductDefinition { id = id, storeSpecificId = id, type = type });
			return this;
		}
	}
	/// <summary>No store is reachable here: initialisation is recorded and fails.</summary>
	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			Engine.Record("UnityPurchasing.Initialize " + builder.products.Count + " products");
			listener.OnInitializeFailed(InitializationFailureReason.PurchasingUnavailable);
		}
	}
}

namespace GoogleMobileAds.Api
{
	public static class MobileAds { public static void Initialize(string appId) { Engine.Record("MobileAds.Initialize " + appId); } }
	/// <summary>No ad network here: ads never load.</summary>
	public class InterstitialAd
	{
		public InterstitialAd(string id) { Engine.Record("InterstitialAd " + id); }
		public bool IsLoaded() { return false; }
	}
	public class RewardBasedVideoAd { }
}
