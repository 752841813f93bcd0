/*
 * Wraps the static Chartboost SDK calls for interstitial and More Apps ads in instance methods,
 * with event handlers that only write to the debug log. init wires the handlers and then starts
 * the SDK. The cache, check and show methods just forward their arguments.
 */
using UnityEngine;

public class MyChartboostScript {

	public MyChartboostScript()
    {
	
	}

    /// <summary>
    /// The handlers are attached before Chartboost.init, so events raised once the SDK starts reach
    /// them. Because they are added with +=, calling init twice subscribes them twice and each
    /// event is logged twice.
    /// </summary>
    public void init()
    {
        // Listen to all impression-related events
        Chartboost.didCacheInterstitialEvent += didCacheInterstitialEvent;
        Chartboost.didFailToCacheInterstitialEvent += didFailToCacheInterstitialEvent;
        Chartboost.didFinishInterstitialEvent += didFinishInterstitialEvent;

        // Listen to all More Apps-related events
        Chartboost.didCacheMoreAppsEvent += didCacheMoreAppsEvent;
        Chartboost.didFailToCacheMoreAppsEvent += didFailToCacheMoreAppsEvent;
        Chartboost.didFinishMoreAppsEvent += didFinishMoreAppsEvent;

        // Initialize the SDK
        Chartboost.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE", " ", " ", true);
    }

    public void cacheInterstitial(CBLocation location)
    {
        Chartboost.cacheInterstitial(location);
    }

    public bool hasCachedInterstitial(CBLocation location)
    {
        return Chartboost.hasCachedInterstitial(location);
    }

    public void showInterstitial(CBLocation location) {
        Chartboost.showInterstitial(location);
    }

    public void showMoreApps() {
        Chartboost.showMoreApps();
    }

    public void cacheMoreApps() {
        Chartboost.cacheMoreApps();
    }


    /// <summary>
    /// All six handlers only log and keep no ad state here, so a caller checks
    /// hasCachedInterstitial before showing.
    /// </summary>
    void didCacheInterstitialEvent(CBLocation location) {
        Debug.Log("didCacheInterstitialEvent: " + location);
    }
    
    void didFailToCacheInterstitialEvent(CBLocation location) {
        Debug.Log("didFailToCacheInterstitialEvent: " + location);
    }
    
    void didFinishInterstitialEvent(string reason) {
        Debug.Log("didFinishInterstitialEvent: " + reason);
    }
    
    void didCacheMoreAppsEvent() {
        Debug.Log("didCacheMoreAppsEvent");
    }
    
    void didFailToCacheMoreAppsEvent() {
        Debug.Log("didFailToCacheMoreAppsEvent");
    }
    
   void didFinishMoreAppsEvent(string reason) {
        Debug.Log("didFinishMoreAppsEvent: " + reason);
    }

}
