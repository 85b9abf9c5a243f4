// Stand-in for the GDT (Tencent) ads SDK (ad services are not rebuilt): its ads take the shared
// behaviour of stubs/Ads, each under the app key and its unit id.
namespace GDT
{
    public class Interstitial : Ads.AdUnit { public Interstitial(string appKey, string unitId) : base("GDT", appKey + "/" + unitId) { } }

    public class Banner : Ads.AdBanner { public Banner(string appKey, string unitId) : base("GDT", appKey + "/" + unitId) { } }
}
