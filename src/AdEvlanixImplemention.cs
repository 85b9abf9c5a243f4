/*
 * Drives one banner and three interstitial units through static EvlanixAdsUnity calls. Init loads
 * every unit. Each show request presents a unit only when the SDK reports it ready, and otherwise
 * asks for a load. Each dismissal callback from EvlanixAdsManager reloads the unit that closed.
 * The splash and button units share one id, and callers see only the ordinary unit's closings.
 */
using System;
using UnityEngine;

/// <summary>
/// Wraps the Evlanix SDK's banner and three interstitial units: the ordinary one, a splash one and
/// a button one. Only dismissal of the ordinary unit raises onInterstitialClosed.
/// </summary>
public class AdEvlanixImplemention : AdInterface{

    private string initerialID;
    /// <summary>
    /// Serves as the id for both the splash unit and the button unit.
    /// </summary>
    private string ctrl_fixed_pop_id;
    public event Action onInterstitialClosed;

    private bool _showBanner;
    private bool _showInterstitial;

    public AdEvlanixImplemention()
    {

    }
    /// <summary>
    /// Must run before any show call, because the request methods read the two ids stored here.
    /// Each call adds the three static dismissal handlers again.
    /// </summary>
    public void Init(string bannerID, string initerialID, string ctrl_fixed_pop_id)
    {
        this.initerialID = initerialID;
        this.ctrl_fixed_pop_id = ctrl_fixed_pop_id;
        EvlanixAdsUnity.initBanner(bannerID, EvlanixAdsUnity.HLADAdSize.HLADAdSizeSmartBannerPortrait);
        Debug.Log("AdUnityImplemention init:\nappID = " + bannerID);
        EvlanixAdsManager.interstitialButtonDidDismissScreen += HandleinterstitialButtonDidDismissScreen;
        EvlanixAdsManager.interstitialSplashDidDismissScreen += HandleinterstitialSplashDidDismissScreen;
        EvlanixAdsManager.interstitialDidDismissScreen += HandleinterstitialDidDismissScreen;
        // Goes through the property setter, so the banner starts hidden via setBannerHidden(true)
        // until a caller sets showBanner to true.
        showBanner = false;
        requestIn();
        requestBtn();
        requestSplash();
    }

    private void requestIn()
    {
        EvlanixAdsUnity.initInterstitial(initerialID);
    }
    private void requestBtn()
    {
        EvlanixAdsUnity.initInterstitialButton(ctrl_fixed_pop_id);

    }
    private void requestSplash()
    {
        EvlanixAdsUnity.initInterstitialSplash(ctrl_fixed_pop_id);
    }
    void HandleinterstitialDidDismissScreen()
    {
        
        // Starts loading the next ordinary ad before notifying listeners.
        requestIn();
        if (onInterstitialClosed != null)
        {
            onInterstitialClosed();

        }
    }
    void HandleinterstitialSplashDidDismissScreen()
    {
        requestSplash();
    }
    void HandleinterstitialButtonDidDismissScreen()
    {
        requestBtn();
    }

    public bool showBanner
    {
        get { return _showBanner; }
        set
        {
            _showBanner = value;
            EvlanixAdsUnity.setBannerHidden(!_showBanner);
        }
    }
    public bool showInterstitial
    {
        get { return _showInterstitial; }
        set
        {
            _showInterstitial = value;

            // Setting false only records the flag and does not close an ad. When the unit is not
            // ready, setting true shows nothing and only requests a load, so the caller must set
            // true again later.
            if (_showInterstitial)
            {
                Debug.Log("_showInterstitial");
                if (isInterstitialLoaded)
                {
                   
                    EvlanixAdsUnity.presentInterstitial();

                }
                else
                {
                    requestIn();
                }
            }
        }
    }
    public bool isInterstitialSplashLoaded
    {
        get { return EvlanixAdsUnity.isInterstitialSplashReady(); }
    }

    public bool showInterstitialSplash
    {
        // Has no backing field or getter. Only true has an effect, with the same present-or-load
        // rule as showInterstitial.
        set
        {
            if (value)
            {
                if (isInterstitialSplashLoaded)
                {
                   
                    EvlanixAdsUnity.presentInterstitialSplash();

                }
                else
                {
                    requestSplash();
                }
            }
        }
    }

    public bool isInterstitialButtonLoaded
    {
        get { return EvlanixAdsUnity.isInterstitialButtonReady(); }
    }

    public void ShowInterstitialButton(string positionTag) 
    {
        if (isInterstitialButtonLoaded)
        {
           
            // positionTag reaches the SDK only when an ad is presented and is dropped on the load
            // path.
            EvlanixAdsUnity.presentInterstitialButton(positionTag);

        }
        else
        {
            requestBtn();
        }
    }

    public bool isInterstitialLoaded
    {
        get { return EvlanixAdsUnity.isInterstitialReady(); }
    }
}
