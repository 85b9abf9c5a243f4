/*
 * Init must run before any property is used, because it alone creates the banner and interstitial.
 * After it has run, each close requests a new ad and then raises onInterstitialClosed. A show
 * request while no ad is ready asks for a load at once, so a later request may succeed.
 */
using System;
using UnityEngine;
using AdMob;

/// <summary>
/// Wraps the AdMob SDK's banner and interstitial. Showing with no interstitial loaded requests one
/// and raises onInterstitialShowUnloaded.
/// </summary>
public class AdMobImplemention : AdInterface{

    private Banner banner;
    private Interstitial interstitial;
    public event Action onInterstitialClosed;
    public event Action onInterstitialShowUnloaded;

    public void Init(string bannerID, string interstitialID)
    {
        Debug.Log("AdMobImplemention init:\nbannerID = " + bannerID);
        banner = new Banner(bannerID);
        interstitial = new Interstitial(interstitialID);
        interstitial.Closed += HandleInterstitialClosed;
        // The banner starts hidden until a caller turns it on.
        showBanner = false;
        interstitial.Load();
    }

    /// <summary>
    /// Loading comes before the event, so handlers already see a fresh request under way; the
    /// finished flag is ignored.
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

    public bool showInterstitial
    {
        set
        {
            // A false value is ignored; nothing here closes an interstitial.
            if (value)
            {
                if (isInterstitialLoaded)
                {
                    interstitial.Show();
                }
                else
                {
                    // The load is requested before onInterstitialShowUnloaded runs, so its
                    // handlers already find a request under way.
                    interstitial.Load();
                    if (onInterstitialShowUnloaded != null)
                    {
                        onInterstitialShowUnloaded();
                    }
                }
            }
        }
    }

    public bool isInterstitialLoaded
    {
        get { return interstitial.IsReady; }
    }
}
