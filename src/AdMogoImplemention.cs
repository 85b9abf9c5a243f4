using System;
using UnityEngine;
using Mogo;

/// <summary>
/// Wraps the Mogo SDK's banner and interstitial, both under the id for iPhone or iPad.
/// </summary>
public class AdMogoImplemention : AdInterface{

    private Banner banner;
    private Interstitial interstitial;
    public event Action onInterstitialClosed;

    public void Init(string iPhoneID, string iPadID)
    {
        Debug.Log("AdMogoImplemention init:\niPhoneID = " + iPhoneID);
        banner = new Banner(iPhoneID, iPadID);
        interstitial = new Interstitial(iPhoneID, iPadID);
        interstitial.Closed += HandleInterstitialClosed;
        showBanner = false;
        interstitial.Load();
    }

    void HandleInterstitialClosed(bool finished)
    {
        interstitial.Load();
        if (onInterstitialClosed != null)
        {
            onInterstitialClosed();
        }
    }

    public bool showBanner
    {
        set { banner.Show(value); }
    }

    /// <summary>
    /// When no ad is ready, this only requests a load.
    /// </summary>
    public bool showInterstitial
    {
        set
        {
            if (value)
            {
                if (isInterstitialLoaded)
                {
                    interstitial.Show();
                }
                else
                {
                    interstitial.Load();
                }
            }
        }
    }

    public bool isInterstitialLoaded
    {
        get { return interstitial.IsReady; }
    }
}
