/// <summary>
/// What AdManager calls on the network it chose for banners, interstitials and rewarded ads.
/// </summary>
public interface AdInterface
{
    bool showBanner { set; }
    bool showInterstitial { set; }
    bool isInterstitialLoaded { get; }
}
