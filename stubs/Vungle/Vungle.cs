// Stand-in for the Vungle SDK (ad services are not rebuilt): its video takes the shared behaviour
// of stubs/Ads.
namespace Vungle
{
    public class Video : Ads.AdUnit { public Video(string appID) : base("Vungle", appID) { } }
}
