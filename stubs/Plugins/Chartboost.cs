// Stand-in for the Chartboost ads SDK (not its code): only the free edition calls it. There is no
// ad network here, so nothing is ever cached; each call says what it was asked.
using System;
using UnityEngine;

public class CBLocation {
	public static readonly CBLocation Default = new CBLocation("Default");
	public static readonly CBLocation INGAME = new CBLocation("INGAME");

	readonly string name;

	CBLocation (string name) { this.name = name; }

	public override string ToString () { return name; }
}

public static class Chartboost {
	// No ad ever loads or closes here, so these are never raised.
#pragma warning disable 0067
	public static event Action<CBLocation> didCacheInterstitialEvent;
	public static event Action<CBLocation> didFailToCacheInterstitialEvent;
	public static event Action<string> didFinishInterstitialEvent;
	public static event Action didCacheMoreAppsEvent;
	public static event Action didFailToCacheMoreAppsEvent;
	public static event Action<string> didFinishMoreAppsEvent;
#pragma warning restore 0067

	public static void init (string appId, string appSignature, string extra1, string extra2, bool flag) {
		Host.Say("Chartboost: init " + appId);
	}

	public static void cacheInterstitial (CBLocation location) { Host.Say("Chartboost: cache interstitial at " + location); }

	public static bool hasCachedInterstitial (CBLocation location) { return false; }

	public static void showInterstitial (CBLocation location) { Host.Say("Chartboost: show interstitial at " + location + " (none cached)"); }

	public static void showMoreApps () { Host.Say("Chartboost: show more apps (none cached)"); }

	public static void cacheMoreApps () { Host.Say("Chartboost: cache more apps"); }
}
