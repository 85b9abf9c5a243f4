// Stand-in behaviour shared by every ad network SDK (ad services are not rebuilt): a load request
// makes an ad ready; showing a ready ad logs the network and unit and closes it at once, raising
// Closed (a video ends finished); showing with no ad ready does nothing. Banners keep and log
// shown or hidden. Tests may switch off the fill, or make a video end skipped.
using System;
using UnityEngine;

namespace Ads
{
    public class AdUnit
    {
        public static bool Fill = true;
        public static bool VideoSkipped;

        readonly string network, unitId;

        public AdUnit(string network, string unitId)
        {
            this.network = network;
            this.unitId = unitId;
        }

        public bool IsReady { get; private set; }

        /// <summary>Raised when the shown ad closes; true when a video was watched to its end.</summary>
        public event Action<bool> Closed;

        public void Load() { if (Fill) IsReady = true; }

        public void Show()
        {
            if (!IsReady) return;
            IsReady = false;
            Debug.Log(network + " shows interstitial " + unitId);
            if (Closed != null) Closed(!VideoSkipped);
        }
    }

    public class AdBanner
    {
        readonly string network, unitId;

        public AdBanner(string network, string unitId)
        {
            this.network = network;
            this.unitId = unitId;
        }

        public bool Shown { get; private set; }

        public void Show(bool shown)
        {
            Shown = shown;
            Debug.Log(network + " banner " + unitId + (shown ? " shown" : " hidden"));
        }
    }
}
