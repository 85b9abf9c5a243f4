// Stand-in for the Mogo ads SDK (ad services are not rebuilt): its ads take the shared behaviour of
// stubs/Ads. The stand-in device is a phone, so the iPhone id serves.
namespace Mogo
{
    public class Interstitial : Ads.AdUnit { public Interstitial(string iPhoneID, string iPadID) : base("Mogo", iPhoneID) { } }

    public class Banner : Ads.AdBanner { public Banner(string iPhoneID, string iPadID) : base("Mogo", iPhoneID) { } }
}
