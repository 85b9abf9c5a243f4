// Stand-in for the AdMob SDK (ad services are not rebuilt): its ads take the shared behaviour of
// stubs/Ads.
namespace AdMob
{
    public class Interstitial : Ads.AdUnit { public Interstitial(string unitId) : base("AdMob", unitId) { } }

    public class Banner : Ads.AdBanner { public Banner(string unitId) : base("AdMob", unitId) { } }
}
