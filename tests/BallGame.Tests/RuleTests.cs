/*
 * Checks how AdManager chooses an ad network from EvlanixInterface settings. The cases cover pop
 * levels and switches, the review status, cool-down times, splash and rewarded fallbacks, and
 * LPADManager's every-Nth-time replay and over ads. Each case builds an AdManager with
 * AdManagerWith, triggers a show through a property setter, and reads from the shared log which
 * network class or message appeared.
 */
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
    /// <summary>Picks an interstitial as InterstitialSafe does and answers the class that showInterstitial reached.</summary>
    string Pick(AdManager ads, bool safe)
    {
        // The log is cleared first, so the match sees only what this one showInterstitial call
        // wrote. Groups[1].Value is empty when nothing matches.
        log.GetStringBuilder().Clear();
        ads.InterstitialSafe = safe;
        ads.showInterstitial = true;
        return Regex.Match(log.ToString(), "A&+(\\w+)").Groups[1].Value;
    }

    [Fact]
    public void InterstitialSafePicksByPopLevelSwitchAndCoolDown()
    {
        var settings = new EvlanixInterface
        {
            market_reviwed_status = 1, ctrl_pop_switch = 1,
            admob_pop_level = 2, unityad_pop_level = 0, vungle_pop_level = 1, fb_pop_level = 3, left_pop_level = 4,
            ctrl_admob_pop_switch = 1, ctrl_vungle_pop_switch = 1, ctrl_unsafe_unityad_pop_switch = 1,
            ctrl_admob_pop_time = 60, ctrl_vungle_pop_time = 60,
        };
        // Safe picks follow pop level, so Vungle (level 1) comes before AdMob (2). Each of them
        // has a 60 s pop time and is skipped until it expires, which leaves the empty provider
        // until the left switch is turned on.
        var ads = AdManagerWith(settings);
        Assert.Equal("AdVungleImplemention", Pick(ads, true));
        Assert.Equal("AdMobImplemention", Pick(ads, true));
        Assert.Equal("AdDummyImplemention", Pick(ads, true));
        settings.ctrl_left_pop_switch = 1;
        Assert.Equal("AdEvlanixImplemention", Pick(ads, true));
        // After 61 s the cool-down has passed and Vungle is picked again. An unsafe pick uses the
        // unsafe UnityAds switch instead.
        Host.RunFrame(61);
        Assert.Equal("AdVungleImplemention", Pick(ads, true));
        Assert.Equal("AdUnityImplemention", Pick(ads, false));
        // With the master pop switch off, only the empty provider remains.
        settings.ctrl_pop_switch = 0;
        Assert.Equal("AdDummyImplemention", Pick(ads, true));
    }

    [Fact]
    public void UnreviewedSettingsLeaveOnlyTheEmptyProvider()
    {
        new GameObject("AdManager").AddComponent<AdManager>().showEncouragedInterstitial = true;
        // market_reviwed_status stays 0, so every switch is ignored. Banner, interstitial,
        // rewarded and button shows reach only the empty provider, and nothing reports as loaded.
        var ads = AdManagerWith(new EvlanixInterface { ctrl_pop_switch = 1, ctrl_admob_pop_switch = 1, ctrl_admob_banner_switch = 1, encouraged_ad_strategy_unityad_switch = 1, button_left_pop_switch = 1 });
        ads.showBanner = true;
        ads.showInterstitial = true;
        Assert.False(ads.isEncouragedInterstitial);
        ads.showEncouragedInterstitial = true;
        ads.ShowButtonInterstitial("over");
        Assert.True(Logged("AdDummyImplemention"));
        Assert.False(ads.isInterstitialLoaded);
        Assert.False(Logged("shows") || Logged("banner"));
    }

    [Fact]
    public void SplashAdSkipsTheOtherRegionsNetworksWithoutThrowing()
    {
        // With Fill false no splash ad loads. The notification and ShowSplashInterstitial must
        // then show nothing and must not throw, even though AdMob, Mango and Tencent are switched
        // on.
        Ads.AdUnit.Fill = false;
        var ads = AdManagerWith(new EvlanixInterface { market_reviwed_status = 1, loading_admob_pop_switch = 1, loading_fb_pop_switch = 1, loading_mango_pop_switch = 1, loading_tencent_pop_switch = 1 });
        ads.gameObject.AddComponent<HLLocalNotificationCenter>();
        Assert.False(ads.isSplashInterstitialLoaded);
        ads.gameObject.SendMessage("_receivedNotification");
        ads.ShowSplashInterstitial();
        Assert.False(Logged("shows"));

        Ads.AdUnit.Fill = true;
        // With Fill true and only FaceBook and Mango switched on, FaceBook loads at creation and
        // shows the splash.
        ads = AdManagerWith(new EvlanixInterface { market_reviwed_status = 1, loading_fb_pop_switch = 1, loading_mango_pop_switch = 1 });
        Assert.True(ads.isSplashInterstitialLoaded);
        ads.ShowSplashInterstitial();
        Assert.True(Logged("FaceBook shows interstitial"));
    }

    [Fact]
    public void ButtonAndRewardedAdsFallBackInOrder()
    {
        // The button interstitial falls back to the unsafe AdMob switch. The rewarded show uses
        // Vungle from its strategy switch and never reaches UnityAds.
        var ads = AdManagerWith(new EvlanixInterface { market_reviwed_status = 1, ctrl_pop_switch = 1, ctrl_unsafe_admob_pop_switch = 1, encouraged_ad_strategy_vungle_switch = 1 });
        ads.ShowButtonInterstitial("over");
        Assert.True(Logged("AdMob shows interstitial"));
        Assert.True(ads.isEncouragedInterstitial);
        ads.showEncouragedInterstitial = true;
        Assert.True(Logged("Vungle shows interstitial"));
        Assert.False(Logged("UnityAds shows"));
    }

    [Fact]
    public void ReplayAndOverAdsShowEveryNthTimeOnTheCloudChosenNetwork()
    {
        // The cloud config asks for a replay ad every 2 calls and an over ad every 3 calls.
        Serve("{}", "{\"ReplayShowTime\":\"2\",\"ReplayADID\":\"4\",\"OverShowTime\":\"3\",\"OverADID\":\"9\"}");
        StartServices();
        foreach (string counter in new[] { "replayTime", "overTime" })
        {
            // The static counters are zeroed by reflection so counting starts fresh whatever
            // earlier tests did.
            typeof(LPADManager).GetField(counter, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
        }
        LPADManager.ShowReplayInterstitial();
        Assert.False(Logged("UnityAds shows"));
        LPADManager.ShowReplayInterstitial();
        Assert.True(Logged("UnityAds shows interstitial"));
        // After three over calls the whole log must still hold one show, the replay one.
        for (int i = 0; i < 3; i++) LPADManager.ShowOverInterstitial();
        Assert.Single(Regex.Matches(log.ToString(), " shows interstitial"));
    }
}
