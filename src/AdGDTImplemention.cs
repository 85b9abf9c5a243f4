/*
 * Init must run before any property is used, since it alone creates the banner and interstitial
 * that the setters and getter use. It hides the banner and requests the first interstitial. Every
 * close requests the next ad before raising onInterstitialClosed, so later show requests can find
 * one ready.
 */
using System;
using UnityEngine;
using GDT;

/// <summary>
/// Wraps the GDT SDK's banner and interstitial, both under the app key.
/// </summary>
public class AdGDTImplemention : AdInterface{

    private Banner banner;
    private Interstitial interstitial;
    public event Action onInterstitialClosed;

    public void Init(string appKey, string bannerID, string interstitialID)
    {
        Debug.Log("AdGDTImplemention init:\nappKey = " + appKey);
        banner = new Banner(appKey, bannerID);
        interstitial = new Interstitial(appKey, interstitialID);
        interstitial.Closed += HandleInterstitialClosed;
        showBanner = false;
        interstitial.Load();
    }

    /// <summary>
    /// The finished flag is ignored; every close is handled alike.
    /// </summary>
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
            // Setting false does nothing; this setter never hides a shown interstitial.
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
