// Stand-in for the Evlanix ads SDK (EvlanixAdsUnity, EvlanixAdsManager; ad services are not
// rebuilt): its banner and its ordinary, splash and button interstitials take the shared behaviour
// of stubs/Ads; each dismissal raises its EvlanixAdsManager event.
using System;
using Ads;

public static class EvlanixAdsUnity
{
    public enum HLADAdSize { HLADAdSizeSmartBannerPortrait }

    static AdBanner banner;
    static AdUnit interstitial, splash, button;

    static AdUnit Request(string unitId, Func<Action> dismissed)
    {
        var unit = new AdUnit("Evlanix", unitId);
        unit.Closed += finished => dismissed()?.Invoke();
        unit.Load();
        return unit;
    }

    public static void initBanner(string bannerID, HLADAdSize size) { banner = new AdBanner("Evlanix", bannerID); }
    public static void setBannerHidden(bool hidden) { banner.Show(!hidden); }

    public static void initInterstitial(string unitId) { interstitial = Request(unitId, () => EvlanixAdsManager.interstitialDidDismissScreen); }
    public static void initInterstitialSplash(string unitId) { splash = Request(unitId, () => EvlanixAdsManager.interstitialSplashDidDismissScreen); }
    public static void initInterstitialButton(string unitId) { button = Request(unitId, () => EvlanixAdsManager.interstitialButtonDidDismissScreen); }

    public static bool isInterstitialReady() { return interstitial != null && interstitial.IsReady; }
    public static bool isInterstitialSplashReady() { return splash != null && splash.IsReady; }
    public static bool isInterstitialButtonReady() { return button != null && button.IsReady; }

    public static void presentInterstitial() { interstitial.Show(); }
    public static void presentInterstitialSplash() { splash.Show(); }
    public static void presentInterstitialButton(string positionTag) { button.Show(); }
}

public static class EvlanixAdsManager
{
    public static Action interstitialDidDismissScreen;
    public static Action interstitialSplashDidDismissScreen;
    public static Action interstitialButtonDidDismissScreen;
}
