using System;
using UnityEngine;
using UnityAds;

/// <summary>
/// Wraps the Unity Ads video, which serves as interstitial and rewarded ad. A video closed before
/// its end raises onInterstitialNotFinishClosed instead of onInterstitialClosed. Unity Ads has no
/// banner.
/// </summary>
public class AdUnityImplemention : AdInterface{

    private Video video;
    public event Action onInterstitialClosed;
    public event Action onInterstitialNotFinishClosed;

    public void Init(string gameID)
    {
        Debug.Log("AdUnityImplemention init:\ngameID = " + gameID);
        video = new Video(gameID);
        video.Closed += HandleVideoClosed;
        video.Load();
    }

    void HandleVideoClosed(bool finished)
    {
        video.Load();
        if (finished)
        {
            if (onInterstitialClosed != null)
            {
                onInterstitialClosed();
            }
        }
        else if (onInterstitialNotFinishClosed != null)
        {
            onInterstitialNotFinishClosed();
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
