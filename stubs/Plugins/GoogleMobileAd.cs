// Stand-in for the Google Mobile Ads part of the Android Native plugin (not its code): only the
// free edition calls it. There is no ad network, so no ad ever loads; each call says what it was asked.
using System;
using UnityEngine;

public enum GADBannerSize { SMART_BANNER }

public class GoogleMobileAdBanner {
	public readonly int id;

	internal GoogleMobileAdBanner (int id) { this.id = id; }

	public void Show () { Host.Say("GoogleMobileAd: show banner " + id); }
	public void Hide () { Host.Say("GoogleMobileAd: hide banner " + id); }
}

public static class GoogleMobileAd {
	static int lastId;

	public static void Init () { Host.Say("GoogleMobileAd: init"); }

	/// <summary>The events are never raised here: no ad loads or opens.</summary>
	public static void addEventListener (string eventName, Action listener) { }

	public static void LoadInterstitialAd () { Host.Say("GoogleMobileAd: load interstitial"); }
	public static void ShowInterstitialAd () { Host.Say("GoogleMobileAd: show interstitial (none loaded)"); }

	public static GoogleMobileAdBanner CreateAdBanner (TextAnchor anchor, GADBannerSize size) {
		GoogleMobileAdBanner banner = new GoogleMobileAdBanner(++lastId);
		Host.Say("GoogleMobileAd: banner " + banner.id + " " + size + " at " + anchor);
		return banner;
	}

	public static void DestroyBanner (int id) { Host.Say("GoogleMobileAd: destroy banner " + id); }
}
