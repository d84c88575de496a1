// Stand-ins for the ad network SDKs (AdMob, Heyzap, StartApp, Unity Ads): no ad service is reached.
// Each prints what it would show; a test may make a network unready, or set a video's result.
using System;
using System.Collections.Generic;

namespace admob
{
	public class AdSize
	{
		readonly int width, height;
		public AdSize(int width, int height) { this.width = width; this.height = height; }
		public override string ToString() { return width + "x" + height; }
	}

	public enum AdPosition { TOP_LEFT, TOP_CENTER, TOP_RIGHT, MIDDLE_CENTER, BOTTOM_CENTER, BOTTOM_RIGHT }

	public static class AdmobEvent
	{
		public const string onAdClosed = "onAdClosed";
	}

	public delegate void AdmobEventHandler(string eventName, string msg);

	public class Admob
	{
		static readonly Admob instance = new Admob();
		readonly HashSet<string> banners = new HashSet<string>();
		bool interstitialReady;

		public event AdmobEventHandler interstitialEventHandler;

		public static Admob Instance() { return instance; }

		public void initAdmob(string bannerId, string interstitialId) { }
		public void loadInterstitial() { interstitialReady = true; }
		public bool isInterstitialReady() { return interstitialReady; }

		/// <summary>Shows the loaded interstitial, which the player closes at once.</summary>
		public void showInterstitial()
		{
			interstitialReady = false;
			Console.WriteLine("admob interstitial shown");
			interstitialEventHandler?.Invoke(AdmobEvent.onAdClosed, "");
		}

		/// <summary>Puts the banner of that name on screen; removing it prints only when it was on.</summary>
		public void showNativeBannerRelative(AdSize size, AdPosition position, int marginY, string unitId, string name)
		{
			banners.Add(name);
			Console.WriteLine("admob banner " + name + " on, " + size + " " + position);
		}

		public void removeNativeBanner(string name)
		{
			if (banners.Remove(name)) Console.WriteLine("admob banner " + name + " off");
		}
	}
}

namespace Heyzap
{
	public static class HeyzapAds
	{
		public static void Start(string publisherId, int options) { }
	}

	public static class HZInterstitialAd
	{
		static bool fetched;
		/// <summary>Set by a test: no interstitial becomes available.</summary>
		public static bool unready;

		public static void Fetch() { fetched = true; }
		public static bool IsAvailable() { return fetched && !unready; }

		public static void Show()
		{
			fetched = false;
			Console.WriteLine("heyzap interstitial shown");
		}
	}
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void init() { }
		public static void loadAd() { }
		public static void showAd() { Console.WriteLine("startapp ad shown"); }
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;
		/// <summary>Set by a test: no ad is ready.</summary>
		public static bool unready;
		/// <summary>What a shown video hands its callback; a test may set another.</summary>
		public static ShowResult result = ShowResult.Finished;

		public static void Initialize(string gameId) { initialized = true; }
		public static bool IsReady(string zoneId = null) { return initialized && !unready; }
		public static void Show() { Console.WriteLine("unity ads shown"); }

		public static void Show(string zoneId, ShowOptions options)
		{
			Console.WriteLine("unity ads " + zoneId + " shown, " + result);
			options.resultCallback?.Invoke(result);
		}
	}
}
