// Stand-in for the Unity Ads SDK (ad services are not rebuilt): its video takes the shared
// behaviour of stubs/Ads.
namespace UnityAds
{
    public class Video : Ads.AdUnit { public Video(string gameID) : base("UnityAds", gameID) { } }
}
