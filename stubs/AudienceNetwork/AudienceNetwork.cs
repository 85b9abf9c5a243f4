// Stand-in for the Audience Network SDK (AudienceNetwork; ad services are not rebuilt): NativeAd's
// hand-off to the main thread, and the interstitial and banner that FaceBookImplemention uses, with
// the shared behaviour of stubs/Ads.
using System;
using UnityEngine;

namespace AudienceNetwork
{
    public class NativeAd
    {
        public Action NativeAdWillLogImpression { get; set; }

        /// <summary>The action runs on the main thread, in the next frame.</summary>
        public void executeOnMainThread(Action action) { Engine.mainThread.Enqueue(action); }
    }

    public class Interstitial : Ads.AdUnit { public Interstitial(string placementId) : base("FaceBook", placementId) { } }

    public class Banner : Ads.AdBanner { public Banner(string placementId) : base("FaceBook", placementId) { } }
}
