/*
 * Exercises the service layer: fetching and keeping the settings answer, routing from AdManager
 * and LPADManager to ad networks, each network wrapper's load-then-show cycle, analytics and
 * online-config getters, prompts, notifications and native callbacks. Tests start the services
 * with StartServices or a scene load. They stand in for server and native replies through Serve,
 * environment variables and SendMessage, then check what the fake SDKs write to the log or keep in
 * their Logged lists.
 */
using System;
using BallGame;
using UnityEngine;
using Xunit;

public class ServiceTests : GameTest
{
    [Fact]
    public void SettingsAreFetchedKeptAndHandedOn()
    {
        // onInterfaceFinish fills handed once the fetch completes. The same object must be kept as
        // hlInterface, and the raw answer saved under hl_interface_get.
        EvlanixInterface handed = null;
        Load("Loading", 1);
        InterfaceManager.Instance.onInterfaceFinish += hl => handed = hl;
        Assert.True(Scenes.RunUntil(() => handed != null));
        Assert.Equal("FLURRY_KEY", handed.flurry_key);
        Assert.Same(handed, InterfaceManager.Instance.hlInterface);
        Assert.Contains("\"flurry_key\": \"FLURRY_KEY\"", PlayerPrefs.GetString("hl_interface_get"));
    }

    [Fact]
    public void SettingsFallBackToTheKeptAnswerThenToDefaults()
    {
        // When the fetch fails, the answer saved under hl_interface_get is used.
        PlayerPrefs.SetString("hl_interface_get", "{\"flurry_key\":\"KEPT\"}");
        Environment.SetEnvironmentVariable("WWW_HOST", "http://127.0.0.1:9");
        StartServices();
        Assert.Equal("KEPT", AdManager.Instance.m_hlInterface.flurry_key);

        // After a reset, an answer that is not JSON and has nothing saved falls back to defaults:
        // the Umeng code from ServiceConfig and a review status of 0.
        Host.Reset();
        Scenes.Register();
        Serve("not json");
        StartServices();
        Assert.Equal(ServiceConfig.UmengID, AdManager.Instance.m_hlInterface.umeng_code);
        Assert.Equal(0, AdManager.Instance.m_hlInterface.market_reviwed_status);
    }

    [Fact]
    public void AdManagerReachesTheNetworksChosenBySettings()
    {
        // With the default served settings, the banner and interstitial go to AdMob, which raises
        // one close. The rewarded show goes to UnityAds, and both the splash and the menu button
        // show go to Evlanix.
        StartServices();
        var ads = AdManager.Instance;
        int closed = 0;
        ads.onInterstitialClosed += () => closed++;
        ads.showBanner = true;
        Assert.True(Logged("AdMob banner admob-banner shown"));
        Assert.True(ads.isInterstitialLoaded);
        ads.showInterstitial = true;
        Assert.True(Logged("AdMob shows interstitial admob-interstitial"));
        Assert.Equal(1, closed);
        Assert.True(ads.isEncouragedInterstitial);
        ads.showEncouragedInterstitial = true;
        Assert.True(Logged("UnityAds shows interstitial unity-game"));
        Assert.True(ads.isSplashInterstitialLoaded);
        ads.ShowSplashInterstitial();
        Assert.True(Logged("Evlanix shows interstitial evlanix-fixed"));
        ads.ShowButtonInterstitial("menu");
        // Splitting on the message gives one more piece than it has occurrences, hence the -1.
        // Closed ends at 2, so the two Evlanix shows add one close between them.
        Assert.Equal(2, log.ToString().Split("Evlanix shows interstitial evlanix-fixed").Length - 1);
        Assert.Equal(2, closed);
    }

    [Fact]
    public void LPADManagerShowsAndHidesByTypeAndForwardsCloses()
    {
        StartServices();
        var ads = LPADManager.Instance;
        int closed = 0, notFinished = 0;
        ads.onInterstitialClosed += () => closed++;
        ads.onInterstitialNotFinishClosed += () => notFinished++;
        // LPADManager picks the network by ADType and forwards the networks' close events.
        ads.showBanner(LPADManager.ADType.FaceBook);
        Assert.True(Logged("FaceBook banner YOUR_FACEBOOK_BANNER_ID_ANDROID shown"));
        ads.HideBanner();
        Assert.True(Logged("FaceBook banner YOUR_FACEBOOK_BANNER_ID_ANDROID hidden"));
        ads.showInterstitial(LPADManager.ADType.Admob);
        Assert.True(Logged("AdMob shows interstitial YOUR_ADMOB_INTERSTITIAL_ID_ANDROID"));
        Assert.True(ads.isEncouragedInterstitial(LPADManager.ADType.Vungle));
        Assert.False(ads.isEncouragedInterstitial(LPADManager.ADType.Admob));
        // With the video skipped, the counts after the AdMob and Unity shows are one close and one
        // not-finished close. GDT then adds neither.
        Ads.AdUnit.VideoSkipped = true;
        ads.showInterstitial(LPADManager.ADType.Unity);
        Assert.Equal(new[] { 1, 1 }, new[] { closed, notFinished });
        ads.showInterstitial(LPADManager.ADType.GDT);
        Assert.Equal(new[] { 1, 1 }, new[] { closed, notFinished });
    }

    [Theory]
    [InlineData(typeof(AdMobImplemention), "AdMob", "b|i", true, "AdMob banner b")]
    [InlineData(typeof(FaceBookImplemention), "FaceBook", "b|i", true, "FaceBook banner b")]
    [InlineData(typeof(AdGDTImplemention), "GDT", "key|b|i", false, "GDT banner key/b")]
    [InlineData(typeof(AdMogoImplemention), "Mogo", "phone|pad", false, "Mogo banner phone")]
    [InlineData(typeof(AdEvlanixImplemention), "Evlanix", "b|i|f", false, "Evlanix banner b")]
    [InlineData(typeof(AdUnityImplemention), "UnityAds", "game", false, null)]
    [InlineData(typeof(AdVungleImplemention), "Vungle", "app", false, null)]
    public void EachNetworkShowsWhenLoadedElseRequestsALoad(Type type, string network, string ids, bool raisesUnloaded, string banner)
    {
        // The ids are split on '|' and passed as Init's arguments, so their number and order
        // differ per network: GDT takes a key first, and Mogo takes phone and pad ids.
        var ad = (AdInterface)Activator.CreateInstance(type);
        int closed = 0, unloaded = 0;
        type.GetEvent("onInterstitialClosed").AddEventHandler(ad, (Action)(() => closed++));
        // The null-conditional is needed because only some wrappers declare
        // onInterstitialShowUnloaded.
        type.GetEvent("onInterstitialShowUnloaded")?.AddEventHandler(ad, (Action)(() => unloaded++));
        // Init runs with Fill false, so nothing is loaded yet. The first show request shows
        // nothing but loads an ad and raises onInterstitialShowUnloaded only where raisesUnloaded
        // is true. The second request shows, closes once, and leaves a new ad loaded.
        Ads.AdUnit.Fill = false;
        type.GetMethod("Init").Invoke(ad, ids.Split('|'));
        Ads.AdUnit.Fill = true;
        Assert.False(ad.isInterstitialLoaded);
        ad.showInterstitial = true;
        Assert.False(Logged(network + " shows"));
        Assert.Equal(raisesUnloaded ? 1 : 0, unloaded);
        Assert.True(ad.isInterstitialLoaded);
        ad.showInterstitial = true;
        Assert.True(Logged(network + " shows interstitial"));
        Assert.Equal(1, closed);
        Assert.True(ad.isInterstitialLoaded);
        ad.showBanner = true;
        ad.showBanner = false;
        // With a null banner the log must not hold both a shown and a hidden line.
        Assert.Equal(banner != null, Logged(banner + " shown") && Logged(banner + " hidden"));
    }

    [Fact]
    public void AdTestScreensReachLPADManager()
    {
        StartServices();
        // Buttons in the ADTest scene reach LPADManager. The hide and the Vungle show are both
        // seen after one frame, and the GDT banner hook writes nothing.
        Load("ADTest");
        Host.ClickButton("ShowAdmobBanner");
        Host.RunFrame(0.1f);
        Assert.True(Logged("AdMob banner YOUR_ADMOB_BANNER_ID_ANDROID shown"));
        Host.ClickButton("HideBanner");
        Host.ClickButton("ShowVungleFull");
        Host.RunFrame(0.1f);
        Assert.True(Logged("AdMob banner YOUR_ADMOB_BANNER_ID_ANDROID hidden"));
        Assert.True(Logged("Vungle shows interstitial YOUR_VUNGLE_APP_ID_ANDROID"));
        var hooks = UnityEngine.Object.FindObjectOfType<ADTEST>();
        hooks.ShowUnity();
        Assert.True(Logged("UnityAds shows interstitial YOUR_UNITY_ADS_GAME_ID_ANDROID"));
        hooks.ShowGDTBanner();
        Assert.False(Logged("GDT"));
    }

    [Fact]
    public void AnalyticsStartOnSettingsAndReportLevelsAndClicks()
    {
        // firstGame is set back to true by reflection so the first-launch report is sent again,
        // and ClickLog is cleared so exactly four reports are counted.
        typeof(TankEvent).GetField("firstGame", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, true);
        server.ClickLog.Clear();
        StartServices();
        Assert.Contains("StartSession FLURRY_KEY", KHD.FlurryAnalytics.Instance.Logged);
        Assert.Contains("Start YOUR_UMENG_APP_KEY_ANDROID Taptap", Umeng.Analytics.Logged);
        Assert.True(Logged("show dummy alert view"));
        // The online config is saved once it holds OverShowTime, and both getters then read 1
        // instead of the default 5.
        Assert.True(Scenes.RunUntil(() => PlayerPrefs.GetString("HL_OnlineConfig").Contains("OverShowTime")));
        Assert.Equal(1, HLAnalyst.GetIntValue("OverShowTime", 5));
        Assert.Equal(1, LPAnalysicManager.GetIntValue("OverShowTime", 5));
        HLAnalyst.Event("Tap");
        Assert.Contains("Event Tap", KHD.FlurryAnalytics.Instance.Logged);
        LPAnalysicManager.FailLevel(4);
        Assert.Contains("FailLevel Level4", Umeng.Analytics.Logged);

        // One level start plus a win and a loss give three round reports for level 3, carrying
        // statuses -1, 1 and 0, after the index report with status 1.
        TankEvent.Instance.EventStartLevel(3);
        TankEvent.Instance.EventLevelEnd(3, true);
        TankEvent.Instance.EventLevelEnd(3, false);
        Assert.True(Scenes.RunUntil(() => server.ClickLog.Count == 4));
        Assert.Contains("\"pos_type\":\"index\",\"pos_num\":\"0\",\"status\":\"1\"", server.ClickLog[0]);
        Assert.All(new[] { "-1", "1", "0" }, status => Assert.Contains(server.ClickLog, c => c.EndsWith("\"pos_type\":\"round\",\"pos_num\":\"3\",\"status\":\"" + status + "\"}")));
        Assert.Contains("\"app_bundle_id\":\"com.example.ballgame\",\"app_version\":\"1.0\"", server.ClickLog[0]);

        // The last four Umeng entries come from the ADTest scene's own buttons.
        Load("ADTest");
        Host.ClickButton("StartLevel");
        Host.RunFrame(0.1f);
        Host.ClickButton("FinishLevel");
        Host.RunFrame(0.1f);
        Assert.Equal(new[] { "Start app key App Store", "LogEnabled True", "StartLevel your level name", "FinishLevel your level name" }, Umeng.Analytics.Logged.GetRange(Umeng.Analytics.Logged.Count - 4, 4));
    }

    [Fact]
    public void ParameterGettersFallBackToDefaults()
    {
        // Non-numeric or missing values return the given default. HLAnalyst.GetBolValue reads "1"
        // as false and "true" as true.
        Serve("{}", "{\"Num\":\"7\",\"Text\":\"abc\",\"Flag\":\"true\",\"One\":\"1\",\"Rate\":\"1.5\"}");
        StartServices();
        Assert.True(Scenes.RunUntil(() => HLOnlineConfig.GetConfigParam("Num") == "7"));
        Assert.Equal(new[] { 7, 5, 5 }, new[] { HLAnalyst.GetIntValue("Num", 5), HLAnalyst.GetIntValue("Text", 5), HLAnalyst.GetIntValue("Missing", 5) });
        Assert.Equal(new[] { 7, 5, 5 }, new[] { LPAnalysicManager.GetIntValue("Num", 5), LPAnalysicManager.GetIntValue("Text", 5), LPAnalysicManager.GetIntValue("Missing", 5) });
        Assert.Equal(new[] { true, false, true }, new[] { HLAnalyst.GetBolValue("Flag"), HLAnalyst.GetBolValue("One"), LPAnalysicManager.GetBolValue("One", true) });
        Assert.Equal(new[] { 1.5f, 2f, 2f }, new[] { HLAnalyst.GetFloatValue("Rate"), LPAnalysicManager.GetFloatValue("Text", 2), HLAnalyst.GetFloatValue("Missing", 2) });
        // The culture is switched to comma decimals. Rate must still read 1.5, so float parsing
        // does not follow the current culture.
        var comma = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.InvariantCulture.Clone();
        (comma.NumberFormat.NumberDecimalSeparator, comma.NumberFormat.NumberGroupSeparator) = (",", ".");
        System.Globalization.CultureInfo.CurrentCulture = comma;
        Assert.Equal(new[] { 1.5f, 1.5f }, new[] { HLAnalyst.GetFloatValue("Rate"), LPAnalysicManager.GetFloatValue("Rate") });
        Assert.Equal(new[] { "abc", "d", "d" }, new[] { LPAnalysicManager.GetStringValue("Text"), LPAnalysicManager.GetStringValue("Missing", "d"), HLAnalyst.GetStringValue("Missing", "d") });
    }

    [Fact]
    public void OnlineConfigIsKeptAndUsedWhenTheServerFails()
    {
        StartServices();
        Assert.True(Scenes.RunUntil(() => PlayerPrefs.GetString("HL_OnlineConfig").Contains("OverShowTime")));
        // The saved config is overwritten. When the server then fails, UpdateOnlineConfig must
        // serve the saved value 4.
        PlayerPrefs.SetString("HL_OnlineConfig", "{\"OverShowTime\":\"4\"}");
        Environment.SetEnvironmentVariable("WWW_HOST", "http://127.0.0.1:9");
        HLOnlineConfig.UpdateOnlineConfig();
        Assert.True(Scenes.RunUntil(() => HLOnlineConfig.GetConfigParam("OverShowTime") == "4"));
    }

    [Fact]
    public void PromptClicksOpenTheLinksOnlyForConfirm()
    {
        StartServices();
        var popups = PopupManager.Instance;
        int rate = 0, update = 0;
        popups.onRateSure += () => rate++;
        popups.onUpdateSure += () => update++;
        log.GetStringBuilder().Clear();
        popups.ShowRate();
        Assert.True(Logged("show dummy alert view"));
        // Each message carries a prompt number and a button index. Button 0, or prompt 300, opens
        // nothing; button 1 on prompts 200 and 250 opens the rate link and the update link and
        // raises their events.
        popups.gameObject.SendMessage("_onAlertViewClick", "200,0");
        popups.gameObject.SendMessage("_onAlertViewClick", "300,1");
        Assert.Empty(Host.OpenedURLs);
        popups.gameObject.SendMessage("_onAlertViewClick", "200,1");
        popups.gameObject.SendMessage("_onAlertViewClick", "250,1");
        Assert.Equal(new[] { "https://store.example/app/rate", "https://store.example/app/update" }, Host.OpenedURLs);
        Assert.Equal(new[] { 1, 1 }, new[] { rate, update });
    }

    [Fact]
    public void PromptsStayHiddenWhenSettingsSwitchThemOff()
    {
        // With both control switches at 0, neither prompt is shown.
        Serve("{\"comment_ctrl_switch\":0,\"itunes_update_ctrl_switch\":0}");
        StartServices();
        PopupManager.Instance.ShowRate();
        PopupManager.Instance.ShowUpdate();
        Assert.False(Logged("show dummy alert view"));
    }

    [Fact]
    public void NotificationShowsTheSplashAdAndCallsNativeOnlyOnIPhone()
    {
        StartServices();
        // A notification shows the Evlanix splash ad. Pausing off iPhone is harmless, but on
        // IPhonePlayer a pause reaches a native library that is absent here, while unpausing does
        // not.
        Scenes.Services.SendMessage("_receivedNotification");
        Assert.True(Logged("Evlanix shows interstitial evlanix-fixed"));
        Host.Pause(true);
        Host.SetApplication("com.example.ballgame", "1.0", RuntimePlatform.IPhonePlayer);
        Assert.Throws<DllNotFoundException>(() => Host.Pause(true));
        Host.Pause(false);
    }

    [Fact]
    public void NotificationsDoNothingUntilReviewed()
    {
        // With a review status of 0, a notification shows nothing even with the left pop switch
        // on.
        Serve("{\"market_reviwed_status\":0,\"loading_left_pop_switch\":1}");
        StartServices();
        Host.SetApplication("com.example.ballgame", "1.0", RuntimePlatform.IPhonePlayer);
        Host.Pause(true);
        HLLocalNotificationCenter.Instance.RegisterUserNotification();
        Scenes.Services.SendMessage("_receivedNotification");
        Assert.False(Logged("shows interstitial"));
    }

    [Fact]
    public void AppInfoTakesNativeCallbacks()
    {
        StartServices();
        // The manager sits on an object of its own name, and its fields stay empty until the
        // native callbacks arrive by message. GetProductId appends the number to a fixed prefix.
        var info = iOSSystemManager.instance;
        Assert.Equal("iOSSystemManager", info.gameObject.name);
        Assert.Equal("", info.appName);
        Scenes.Services.SendMessage("_OnAppNameGet", "Ball");
        Scenes.Services.SendMessage("_OnAppVersionGet", "2.0");
        Scenes.Services.SendMessage("_OnCarrierGet", "Carrier");
        Scenes.Services.SendMessage("_OnDeviceIDGet", "id");
        Assert.Equal(new[] { "Ball", "2.0", "Carrier", "id" }, new[] { info.appName, info.appVersion, info.carrierName, info.deviceID });
        Assert.Equal("debug++++++3", info.GetProductId(3));
    }

    [Fact]
    public void ImpressionProxyRunsTheNativeAdCallbackOnTheMainThread()
    {
        // The impression arrives off the frame loop. The callback runs only on the next frame, so
        // the proxy queues it for the main thread.
        var nativeAd = new AudienceNetwork.NativeAd();
        int impressions = 0;
        nativeAd.NativeAdWillLogImpression = () => impressions++;
        Type proxyType = typeof(AdManager).Assembly.GetType("AudienceNetwork.NativeAdBridgeImpressionListenerProxy");
        var proxy = (AndroidJavaProxy)Activator.CreateInstance(proxyType, nativeAd, null);
        Assert.Equal("com.facebook.ads.ImpressionListener", proxy.javaInterface);
        proxyType.GetMethod("onLoggingImpression", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(proxy, new object[] { null });
        Assert.Equal(0, impressions);
        Host.RunFrame(0.1f);
        Assert.Equal(1, impressions);
        Assert.Equal("4.13.1", AudienceNetwork.SdkVersion.Build);
    }
}
