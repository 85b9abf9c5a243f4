/*
 * Owns one implementation object per ad provider and routes banner and interstitial requests to
 * them by ADType. It relays their interstitial-closed callbacks through its own events. When
 * IsOverSea is false it builds the Mogo and GDT providers, and when it is true it builds Facebook.
 * AdMob, Unity and Vungle are built in both cases. Two static counters request an interstitial
 * only on every Nth replay or level end, with N and the provider read from remote config.
 */
using System;
using UnityEngine;

public class LPADManager : SingletonMonoBehaviour<LPADManager> {

   
    /// <summary>
    /// The int values are what the remote ADID keys select. For example, 4 selects Unity.
    /// </summary>
    public enum ADType: int
    {
        Admob,
        FaceBook,
        Mogo,
        GDT,
        Unity,
        Vungle
    }

    AdMogoImplemention _admogoImp;
	AdMobImplemention _admobImp;
	FaceBookImplemention _facebookImp;
	AdGDTImplemention _adGDTImp;
	AdUnityImplemention _adUnityImp;
	AdVungleImplemention _adVungleImp;

	void Start () {
		DontDestroyOnLoad(this.gameObject);
        Init();      
    }
	
	void Update () {

	}

    /// <summary>
    /// 当插屏广告关闭时
    /// </summary>
    public event Action onInterstitialClosed;
    /// <summary>
    /// Raised only when the Unity provider reports an interstitial closed before it finished.
    /// </summary>
    public event Action onInterstitialNotFinishClosed;

    //初始化 引入广告类
    void Init()
	{
       

        if (!ServiceConfig.IsOverSea)
        {
            _admogoImp = new AdMogoImplemention();
            _admogoImp.Init(ServiceConfig.MogoIDiPhone, ServiceConfig.MogoIDiPad);
            _admogoImp.onInterstitialClosed += HandleonInterstitialClosed;

            _adGDTImp = new AdGDTImplemention();
            _adGDTImp.Init(ServiceConfig.GDTKey, ServiceConfig.GDTBannerID, ServiceConfig.GDTInterstitialID);
            _adGDTImp.onInterstitialClosed += HandleonInterstitialClosed;
        }

        _admobImp = new AdMobImplemention();
		_admobImp.Init (ServiceConfig.AdMobBannerIDAndriod,ServiceConfig.AdMobInterstitialIDAndriod);
		_admobImp.onInterstitialShowUnloaded += HandleonInterstitialShowUnloaded;
		_admobImp.onInterstitialClosed += HandleonInterstitialClosed;

        if (ServiceConfig.IsOverSea)
        {
            _facebookImp = new FaceBookImplemention();
            _facebookImp.Init(ServiceConfig.FacebookBannerIDAndriod, ServiceConfig.FacebookInterstitialIDAndriod);
            _facebookImp.onInterstitialShowUnloaded += HandleonInterstitialShowUnloaded;
            _facebookImp.onInterstitialClosed += HandleonInterstitialClosed;
        }

        _adUnityImp = new AdUnityImplemention ();
		_adUnityImp.Init (ServiceConfig.UnityAppIDAndriod);
		_adUnityImp.onInterstitialClosed += HandleonInterstitialClosed;
        _adUnityImp.onInterstitialNotFinishClosed += HandleonInterstitialNotFinishClosed;
        
        _adVungleImp = new AdVungleImplemention ();
		_adVungleImp.Init (ServiceConfig.VungleIDAndriod);
		_adVungleImp.onInterstitialClosed += HandleonInterstitialClosed;
    }


	//鼓励性广告 比如看完一个广告领取奖励
	public bool isEncouragedInterstitial(ADType type)
	{
		// Only Unity and Vungle can return true. The fields are read without null checks, so this
		// needs Init to have run first.
		if (type == ADType.Unity && _adUnityImp.isInterstitialLoaded) {
			return true;			
		}
		if (type == ADType.Vungle && _adVungleImp.isInterstitialLoaded) {
			return true;		
		}
		return false;		
	}


    /// <summary>
    /// 显示插屏广告
    /// </summary>
    public void showInterstitial(ADType type)
	{
		// Each branch sets the provider's showInterstitial flag. A provider that was not built for
		// this region is ignored.
		if (type == ADType.Admob) {
			if (_admobImp != null) {
				_admobImp.showInterstitial = true;				
			}
		}else if(type == ADType.FaceBook)
        {
            if (_facebookImp != null)
            {
                _facebookImp.showInterstitial = true;
            }
        }else if(type == ADType.Mogo)
		{
			if(_admogoImp != null)	
			{
				_admogoImp.showInterstitial = true;
			}
		}else if(type == ADType.GDT)
		{
			if(_adGDTImp != null)
			{
				_adGDTImp.showInterstitial = true;
			}
		}else if(type == ADType.Unity)
		{
			if(_adUnityImp != null)
			{
				_adUnityImp.showInterstitial = true;
			}
		}else if(type == ADType.Vungle)
		{
			if(_adVungleImp != null)
			{
				_adVungleImp.showInterstitial = true;
			}
		}
	}


    /// <summary>
    /// 显示Banner
    /// </summary>
	public void showBanner(ADType type)
	{
        // Only the four banner providers are handled here, so a Unity or Vungle type does nothing.
        if (type == ADType.Admob)
        {
            if (_admobImp != null)
            {
                _admobImp.showBanner = true;
            }
        }
        else if (type == ADType.FaceBook)
        {
            if (_facebookImp != null)
            {
                _facebookImp.showBanner = true;
            }
        }
        else if (type == ADType.Mogo)
        {
            if (_admogoImp != null)
            {
                _admogoImp.showBanner = true;
            }

        }
        else if( type == ADType.GDT)
        {
            if (_adGDTImp != null)
            {
                _adGDTImp.showBanner = true;
            }
        }
    }

	
	/// <summary>
	/// 关闭Banner
	/// </summary>
   public void HideBanner()
	{

		if (_admobImp != null) {
			_admobImp.showBanner = false;
		}
		if (_facebookImp != null) {
			_facebookImp.showBanner = false;
		}
		if(_admogoImp != null)
		{
			_admogoImp.showBanner = false;
		}
		if (_adGDTImp != null)
		{
			_adGDTImp.showBanner = false;
		}
	}
       


	/// <summary>
	/// 当插屏广告关闭掉
	/// </summary>
	void HandleonInterstitialClosed()
	{
		// Every provider feeds this one handler, so subscribers cannot tell which network closed
		// the ad.
		if (onInterstitialClosed != null) {
			onInterstitialClosed.Invoke ();
		}	
	}

    /// <summary>
    /// 当插屏广告未完成关闭
    /// </summary>
    void HandleonInterstitialNotFinishClosed()
    {
        if (onInterstitialNotFinishClosed != null)
        {
            onInterstitialNotFinishClosed.Invoke();
        }
    }



    /// <summary>
    /// 当插屏广告未加载
    /// </summary>
    void HandleonInterstitialShowUnloaded()
	{
		
		
	}

    // 用来计数，达到云控次数后打开广告
    static int replayTime = 0;
	/// <summary>
	/// These are static so the counts survive scene reloads. They are not saved, so they start
	/// again from zero on each launch.
	/// </summary>
	static int overTime= 0;
    /// <summary>
    /// 重新开始次数+1
    /// </summary>
    public static void ShowReplayInterstitial()
    {      
		replayTime++;
		// The remote values are read on every call, so a changed value takes effect on the next
		// replay. Without a value, the threshold is 20 and the provider is AdMob (0).
		int number = LPAnalysicManager.GetIntValue ("ReplayShowTime", 20);
		int adid = LPAnalysicManager.GetIntValue ("ReplayADID", 0);
		// With the threshold at 20, replays 1 to 19 only count, and the 20th requests an ad and
		// resets the count. A threshold of 0 or less requests an ad on every call.
		if (replayTime >= number) {
			if (LPADManager.Instance != null)
			{
				// An ADID outside 0 to 5 matches no branch in showInterstitial, so no ad is
				// requested.
				LPADManager.Instance.showInterstitial ((LPADManager.ADType)adid);
			}
			replayTime = 0;
		}     
	}

    /// <summary>
    /// 游戏结束次数+1
    /// </summary>
    public static void ShowOverInterstitial()
	{
		
		overTime++;
		int number = LPAnalysicManager.GetIntValue ("OverShowTime", 10);
		int adid = LPAnalysicManager.GetIntValue ("OverADID", 0);
		// Works like the replay counter with a default threshold of 10, so every tenth finished
		// level requests an ad.
		if (overTime >= number) {
			if (LPADManager.Instance != null)
			{
				LPADManager.Instance.showInterstitial ((LPADManager.ADType)adid);
			}
			overTime = 0;
		}
	} 

}
