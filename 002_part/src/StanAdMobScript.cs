/*
 * Wraps the GoogleMobileAd plugin for one interstitial and one banner. init must run first: it
 * starts the plugin and registers the events that keep the interstitial ready flag current. The
 * bannerBottom field holds whichever banner was last created, top or bottom. Each create method
 * either replaces it or reuses it.
 */
using UnityEngine;

public class StanAdMobScript
{

    private const string ANDROID_INTERSTITIAL_AD_UNIT_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    private const string ANDROID_BANNERS_AD_UNIT_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

    private const string IOS_INTERSTITIAL_AD_UNIT_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX"; 
    private const string IOS_BANNERS_AD_UNIT_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

    private GoogleMobileAdBanner bannerBottom;

    /// <summary>
    /// Set true by the loaded event and false by the opened event. requestInterstitial does not
    /// clear it.
    /// </summary>
    private bool IsInterstisialsAdReady;

    public void init() {
	
        bannerBottom = null;

        GoogleMobileAd.Init();

        GoogleMobileAd.addEventListener("on_interstitial_ad_loaded", OnInterstisialsLoaded);
        GoogleMobileAd.addEventListener("on_interstitial_ad_opened", OnInterstisialsOpen);

    }

    public void requestInterstitial() {
        GoogleMobileAd.LoadInterstitialAd();
    }

    public bool isInterstitialReady() {
        return IsInterstisialsAdReady;
    }

    public void displayInterstitial() {
        GoogleMobileAd.ShowInterstitialAd();
    }

    /// <summary>
    /// Destroys any existing banner before creating a new one at the bottom, so only one banner is
    /// held at a time.
    /// </summary>
    public void createBannerBottom() {

        destroyBanner();
        bannerBottom = GoogleMobileAd.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);

    }

    /// <summary>
    /// Creates a top banner only when none is held. An existing banner is just shown at the
    /// position it was created with, even if that is the bottom. The bottom variant below behaves
    /// the same way.
    /// </summary>
    public void createTopBannerIfNotExist() {
        if (bannerBottom == null) {
            bannerBottom = GoogleMobileAd.CreateAdBanner(TextAnchor.UpperCenter, GADBannerSize.SMART_BANNER);
        } else {
            bannerBottom.Show();
        }
    }

    public void createBottomBannerIfNotExist() {
        if (bannerBottom == null) {
            bannerBottom = GoogleMobileAd.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
        } else {
            bannerBottom.Show();
        }
    }

    public void createBannerTop() {
        destroyBanner();
        bannerBottom = GoogleMobileAd.CreateAdBanner(TextAnchor.UpperCenter, GADBannerSize.SMART_BANNER);
    }

    public void hideBanner() {
        if (bannerBottom != null) {
            bannerBottom.Hide();
        }
    }

    public void showBanner() {
        if (bannerBottom != null) {
            bannerBottom.Show();
        }
    }

    public void destroyBanner() {
        if (bannerBottom != null) {
            // The plugin removes the banner by its id. The field is then cleared, so the hide and
            // show methods do nothing until a banner is created again.
            GoogleMobileAd.DestroyBanner(bannerBottom.id);

            bannerBottom = null;
        }
    }

    private void OnInterstisialsLoaded()
    {
        IsInterstisialsAdReady = true;
    }

    private void OnInterstisialsOpen()
    {
        IsInterstisialsAdReady = false;
    }


}
