using System;
using UnityEngine;
using Vungle;

/// <summary>
/// Wraps the Vungle video, which serves as interstitial and rewarded ad. Vungle has no banner.
/// </summary>
public class AdVungleImplemention : AdInterface{

    private Video video;
    public event Action onInterstitialClosed;

    public void Init(string appID)
    {
        Debug.Log("AdVungleImplemention init:\nappID = " + appID);
        video = new Video(appID);
        video.Closed += HandleVideoClosed;
        video.Load();
    }

    void HandleVideoClosed(bool finished)
    {
        video.Load();
        if (onInterstitialClosed != null)
        {
            onInterstitialClosed();
        }
    }

    public bool showBanner
    {
        set { }
    }

    /// <summary>
    /// When no video is ready, this only requests a load.
    /// </summary>
    public bool showInterstitial
    {
        set
        {
            if (value)
            {
                if (isInterstitialLoaded)
                {
                    video.Show();
                }
                else
                {
                    video.Load();
                }
            }
        }
    }

    public bool isInterstitialLoaded
    {
        get { return video.IsReady; }
    }
}
