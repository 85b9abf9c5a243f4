/// <summary>
/// The empty provider: shows nothing and never has an interstitial loaded.
/// </summary>
public class AdDummyImplemention : AdInterface
{
    public bool showBanner
    {
        set { }
    }

    public bool showInterstitial
    {
        set { }
    }

    public bool isInterstitialLoaded
    {
        get { return false; }
    }
}
