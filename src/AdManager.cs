/*
 * Picks which ad network object serves banners, ordinary interstitials, rewarded ads, splash and
 * button placements, using the remote settings that InterfaceManager delivers. Start subscribes
 * HandleonInterfaceFinish, which stores the settings, creates the network objects for the current
 * region and sets the first banner and interstitial targets. Until then the targets are null.
 * Setting InterstitialSafe re-chooses the interstitial target from a sorted priority list and
 * per-network cooldown timers that Update advances each frame, and showInterstitial then shows
 * through that target. Closings from each created network are re-raised through this class's own
 * events.
 */
using System;
using UnityEngine;

/// <summary>
/// Chooses which network serves banners, interstitials, rewarded ("encouraged") ads, splash and
/// button ads, based on the remote EvlanixInterface. Nothing is chosen until
/// HandleonInterfaceFinish runs.
/// </summary>
public class AdManager : SingletonMonoBehaviour<AdManager>
{

    /// <summary>
    /// HandleonInterfaceFinish creates these wrappers, Mogo and GDT only when not overseas and
    /// FaceBook only overseas, so those stay null in the other region. All of them stay null when
    /// market_reviwed_status is 0.
    /// </summary>
    private AdMogoImplemention _admogoImp ;
    private AdMobImplemention _admobImp ;
    private FaceBookImplemention _facebookImp;
    private AdGDTImplemention _adGDTImp;
    private AdUnityImplemention _adUnityImp ;
    private AdDummyImplemention _adDummyImp;
    private AdVungleImplemention _adVungleImp;
    private AdEvlanixImplemention _adHLImpl;

    /// <summary>
    /// Current choice per placement. _targetAdInterstitial is replaced whenever InterstitialSafe is
    /// set, and _targetAdEncouragedInterstitial whenever a rewarded member runs.
    /// </summary>
    private AdInterface _targetAdBanner;
    private AdInterface _targetAdInterstitial;
    private AdInterface _targetAdEncouragedInterstitial;

    public EvlanixInterface m_hlInterface;
    /// <summary>
    /// Seconds since each network was last picked as interstitial target. Update adds
    /// Time.deltaTime each frame, and InterstitialSafe resets a network's timer to 0 when it picks
    /// it. The start value 10000 lets the first pick pass any cooldown below 10000 seconds.
    /// </summary>
    public float admob_time = 10000;
    public float unityad_time = 10000;
    public float mango_time = 10000;
    public float facebook_time = 10000;
    public float vungle_time = 10000;
    public float gdt_time = 10000;

    public string umengString = string.Empty;
    
    public string[] testDevices =
    {
        "d36aaf8324841ed2b367c0d1b41cb666",
        "1be99ba152571a2a11f3cbdd3492eed8",
        "479df7b1bd4a4c3ccbe49c6124044a15",
        "bd158f8b26cc3b5c4bf4b7be2b61cc4c",
        "6babac2bcc4b5c0b1d2408479be54a8f",
        "3e5be61410e3b1f8ec5aa11468958b59"
    };

    /// <summary>
    /// Overseas networks in their default order. Left maps to the _adHLImpl wrapper.
    /// </summary>
    public enum ADType
    {
        Admob,
        Unity,
        Vungle,
        FaceBook,
        Left,
    }

    /// <summary>
    /// Domestic counterpart of ADType, adding GDT and Mogo and leaving out FaceBook.
    /// </summary>
    public enum ChineseADType
    {
        Admob,
        GDT,
        Unity,
        Vungle,
        Mogo,
        Left,
    }

    

	/// <summary>
	/// Working order for overseas selection, rewritten by SortAdList on every InterstitialSafe set.
	/// </summary>
	ADType[] adList = new ADType[5]{ADType.Admob,ADType.Unity,ADType.Vungle,ADType.FaceBook,ADType.Left};

    ChineseADType[] chineseAdList = new ChineseADType[6] { ChineseADType.Admob, ChineseADType.GDT, ChineseADType.Unity, ChineseADType.Vungle, ChineseADType.Mogo, ChineseADType.Left };

    /// <summary>
    /// Resets the defaults, then scans levels 0 to 999 and appends each network whose *_pop_level
    /// equals the current level. Lower levels come first, and equal levels keep the order Admob,
    /// Unity, Vungle, FaceBook, Left. Example: Admob 2, Unity 0, Vungle 1, FaceBook 3, Left 4 gives
    /// Unity, Vungle, Admob, FaceBook, Left. A level outside 0 to 999 places nothing, and unfilled
    /// slots keep their reset value. So with only Unity in range at 0, the list is Unity, Unity,
    /// Vungle, FaceBook, Left.
    /// </summary>
    public void SortAdList()
    {
        int index = 0;
        adList[0] = ADType.Admob;
        adList[1] = ADType.Unity;
        adList[2] = ADType.Vungle;
        adList[3] = ADType.FaceBook;
        adList[4] = ADType.Left;
		for (int i = 0;i<1000;i++)
        {
            if (m_hlInterface.admob_pop_level == i)
            {
                adList[index] = ADType.Admob;
                index++;
            }
            if (m_hlInterface.unityad_pop_level == i)
            {
                adList[index] = ADType.Unity;
                index++;
            }
			if (m_hlInterface.vungle_pop_level == i)
			{
				adList[index] = ADType.Vungle;
				index++;
			}
            if (m_hlInterface.fb_pop_level == i)
            {
                adList[index] = ADType.FaceBook;
                index++;
            }
            if (m_hlInterface.left_pop_level == i)
            {
                adList[index] = ADType.Left;
                index++;
            }
            // Each network's level equals at most one i, so index reaches 5 only when all five
            // networks are placed.
            if (index >= 5)
            {
                return;
            }
        }
    }

	/// <summary>
	/// Same scan as SortAdList over six networks. tencent_pop_level places GDT and mango_pop_level
	/// places Mogo, and ties keep the order Admob, GDT, Unity, Vungle, Mogo, Left.
	/// </summary>
	public void ChineseSortAdList()
	{
		int index = 0;
		chineseAdList[0] = ChineseADType.Admob;
		chineseAdList[1] = ChineseADType.GDT;
		chineseAdList[2] = ChineseADType.Unity;
		chineseAdList[3] = ChineseADType.Vungle;
		chineseAdList[4] = ChineseADType.Mogo;
		chineseAdList[5] = ChineseADType.Left;
		for (int i = 0;i<1000;i++)
		{
			if (m_hlInterface.admob_pop_level == i)
			{
                chineseAdList[index] = ChineseADType.Admob;
				index++;
			}
			if (m_hlInterface.tencent_pop_level == i)
			{
                chineseAdList[index] = ChineseADType.GDT;
				index++;
			}
			if (m_hlInterface.unityad_pop_level == i)
			{
                chineseAdList[index] = ChineseADType.Unity;
				index++;
			}
            if (m_hlInterface.vungle_pop_level == i)
            {
                chineseAdList[index] = ChineseADType.Vungle;
                index++;
            }
            if (m_hlInterface.mango_pop_level == i)
            {
                chineseAdList[index] = ChineseADType.Mogo;
                index++;
            }
            if (m_hlInterface.left_pop_level == i)
            {
                chineseAdList[index] = ChineseADType.Left;
                index++;
            }
            if (index >= 6)
            {
                return;
            }
        }
	}
    
    #region implement AdInterface

    /// <summary>
    /// Write-only. Before HandleonInterfaceFinish, or when no banner branch matched there, the
    /// target is null and the value is dropped.
    /// </summary>
    public bool showBanner
    {
        set
        {
            if (_targetAdBanner != null)
            {
                _targetAdBanner.showBanner = value;
            }

        }
    }

    /// <summary>
    /// Raised through HandleonInterstitialClosed whenever any subscribed network reports a closing.
    /// </summary>
    public event Action onInterstitialClosed;
    /// <summary>
    /// Fed only by the Unity Ads wrapper's onInterstitialNotFinishClosed.
    /// </summary>
    public event Action onInterstitialNotFinishClosed;

    /// <summary>
    /// 插屏广告最终调用入口安全开关
    /// </summary>
    public bool InterstitialSafe
    {
        // Only chooses _targetAdInterstitial; nothing is shown until showInterstitial is set. True
        // reads the ctrl_*_pop_switch flags and false reads the ctrl_unsafe_*_pop_switch flags,
        // while both use the same ctrl_*_pop_time cooldowns. Walking the sorted list, the first
        // network whose flag is 1 and whose timer exceeds its cooldown wins and has its timer
        // reset to 0. Example: Admob first with cooldown 30 and admob_time 12 is skipped, and the
        // next entry is tried.
        set
        {
            // Overseas selection walks adList, which includes FaceBook. Domestic selection walks
            // chineseAdList, which includes GDT and Mogo.
            if (ServiceConfig.IsOverSea)
            {
                // With settings missing or ctrl_pop_switch not 1, the empty provider becomes the
                // target.
                if (m_hlInterface != null && m_hlInterface.ctrl_pop_switch == 1)
                {
                    if (value)
                    {
                        SortAdList();
                        for (int i = 0; i<5;i++)
                        {
                            if (adList[i] == ADType.Admob)
                            {
                                if (m_hlInterface.ctrl_admob_pop_switch == 1 && admob_time > m_hlInterface.ctrl_admob_pop_time)
                                {
                                    admob_time = 0;
                                    _targetAdInterstitial = _admobImp;
                                    // Returning at once leaves the other networks' timers
                                    // untouched, so only the chosen network restarts its cooldown.
                                    return;
                                }
                            }
                            else if (adList[i] == ADType.Unity)
                            {
                                if (m_hlInterface.ctrl_unityad_pop_switch == 1 && unityad_time > m_hlInterface.ctrl_unityad_pop_time)
                                {
                                    unityad_time = 0;
                                    _targetAdInterstitial = _adUnityImp;
                                    return;
                                }
                            }
							else if (adList[i] == ADType.Vungle)
							{
								if (m_hlInterface.ctrl_vungle_pop_switch == 1 && vungle_time > m_hlInterface.ctrl_vungle_pop_time)
								{
									vungle_time = 0;
									_targetAdInterstitial = _adVungleImp;
									return;
								}
							}
                            else if (adList[i] == ADType.FaceBook)
                            {
                                if (m_hlInterface.ctrl_fb_pop_switch == 1 && facebook_time > m_hlInterface.ctrl_fb_pop_time)
                                {
                                    facebook_time = 0;
                                    _targetAdInterstitial = _facebookImp;
                                    return;
                                }
                            }
                            else if (adList[i] == ADType.Left)
                            {
                                // No cooldown check here, so Left qualifies every time its switch
                                // is 1.
                                if (m_hlInterface.ctrl_left_pop_switch == 1)
                                {
                                    _targetAdInterstitial = _adHLImpl;
                                    return;
                                }
                            }
                        }
                        // Reached when no entry qualifies, for example when every switched-on
                        // network is still inside its cooldown.
                        _targetAdInterstitial = _adDummyImp;
                    }
                    else
                    {
                        // Same walk with the ctrl_unsafe_* switches. The timers are shared with
                        // the branch above, so a pick on either branch restarts that network's
                        // cooldown for both.
                        SortAdList();
                        for (int i = 0; i < 5; i++)
                        {
                            if (adList[i] == ADType.Admob)
                            {
                                if (m_hlInterface.ctrl_unsafe_admob_pop_switch == 1 && admob_time > m_hlInterface.ctrl_admob_pop_time)
                                {
                                    admob_time = 0;
                                    _targetAdInterstitial = _admobImp;
                                    return;
                                }
                            }
                            else if (adList[i] == ADType.Unity)
                            {
                                if (m_hlInterface.ctrl_unsafe_unityad_pop_switch == 1 && unityad_time > m_hlInterface.ctrl_unityad_pop_time)
                                {
                                    unityad_time = 0;
                                    _targetAdInterstitial = _adUnityImp;
                                    return;
                                }
                            }
							else if (adList[i] == ADType.Vungle)
							{
								if (m_hlInterface.ctrl_unsafe_vungle_pop_switch == 1 && vungle_time > m_hlInterface.ctrl_vungle_pop_time)
								{
									vungle_time = 0;
									_targetAdInterstitial = _adVungleImp;
									return;
								}
							}
                            else if (adList[i] == ADType.FaceBook)
                            {
                                if (m_hlInterface.ctrl_unsafe_fb_pop_switch == 1 && facebook_time > m_hlInterface.ctrl_fb_pop_time)
                                {
                                    facebook_time = 0;
                                    _targetAdInterstitial = _facebookImp;
                                    return;
                                }
                            }
                            else if (adList[i] == ADType.Left)
                            {
                                if (m_hlInterface.ctrl_unsafe_left_pop_switch == 1)
                                {
                                    _targetAdInterstitial = _adHLImpl;
                                    return;
                                }
                            }
                        }
                        _targetAdInterstitial = _adDummyImp;
                        
                    }
                    
                }
                else
                {
                    _targetAdInterstitial = _adDummyImp;
                }
            }
            else
            {
                // Mirrors the overseas branch over six networks, with GDT using the tencent
                // settings and gdt_time, and Mogo using the mango settings and mango_time.
                if (m_hlInterface != null && m_hlInterface.ctrl_pop_switch == 1)
                {
                    if (value)
                    {
						ChineseSortAdList();
						for (int i = 0; i < 6;i++)
						{
							if (chineseAdList[i] == ChineseADType.Admob)
							{
								if (m_hlInterface.ctrl_admob_pop_switch == 1 && admob_time > m_hlInterface.ctrl_admob_pop_time)
								{
									admob_time = 0;
									_targetAdInterstitial = _admobImp;
                                    return;
								}
							}
                            else if (chineseAdList[i] == ChineseADType.GDT)
                            {
                                if (m_hlInterface.ctrl_tencent_pop_switch == 1 && gdt_time > m_hlInterface.ctrl_tencent_pop_time)
                                {
                                    gdt_time = 0;
                                    _targetAdInterstitial = _adGDTImp;
                                    return;
                                }
                            }
                            else if (chineseAdList[i] == ChineseADType.Unity)
							{
								if (m_hlInterface.ctrl_unityad_pop_switch == 1 && unityad_time > m_hlInterface.ctrl_unityad_pop_time)
								{
									unityad_time = 0;
									_targetAdInterstitial = _adUnityImp;
									return;
								}
							}
							else if (chineseAdList[i] == ChineseADType.Vungle)
							{
								if (m_hlInterface.ctrl_vungle_pop_switch == 1 && vungle_time > m_hlInterface.ctrl_vungle_pop_time)
								{
									vungle_time = 0;
									_targetAdInterstitial = _adVungleImp;
									return;
								}
							}
							else if (chineseAdList[i] == ChineseADType.Mogo)
                            {
                                if (m_hlInterface.ctrl_mango_pop_switch == 1 && mango_time > m_hlInterface.ctrl_mango_pop_time)
                                {
                                    mango_time = 0;
                                    _targetAdInterstitial = _admogoImp;
                                    return;
                                }
                            }
                            else if (chineseAdList[i] == ChineseADType.Left)
                            {
                                if (m_hlInterface.ctrl_left_pop_switch == 1)
                                {
                                    _targetAdInterstitial = _adHLImpl;
                                    return;
                                }
                            }
						}

						_targetAdInterstitial = _adDummyImp;
                    }
					else
					{
						ChineseSortAdList();
						for (int i = 0; i < 6; i++)
						{
							if (chineseAdList[i] == ChineseADType.Admob)
							{
								if (m_hlInterface.ctrl_unsafe_admob_pop_switch == 1 && admob_time > m_hlInterface.ctrl_admob_pop_time)
								{
									admob_time = 0;
									_targetAdInterstitial = _admobImp;
									return;
								}
							}
							else if (chineseAdList[i] == ChineseADType.GDT)
							{
								if (m_hlInterface.ctrl_unsafe_tencent_pop_switch == 1 && gdt_time > m_hlInterface.ctrl_tencent_pop_time)
								{
									gdt_time = 0;
									_targetAdInterstitial = _adGDTImp;
									return;
								}
							}
							else if (chineseAdList[i] == ChineseADType.Unity)
							{
								if (m_hlInterface.ctrl_unsafe_unityad_pop_switch == 1 && unityad_time > m_hlInterface.ctrl_unityad_pop_time)
								{
									unityad_time = 0;
									_targetAdInterstitial = _adUnityImp;
									return;
								}
							}
							else if (chineseAdList[i] == ChineseADType.Vungle)
							{
								if (m_hlInterface.ctrl_unsafe_vungle_pop_switch == 1 && vungle_time > m_hlInterface.ctrl_vungle_pop_time)
								{
									vungle_time = 0;
									_targetAdInterstitial = _adVungleImp;
									return;
								}
							}
							else if (chineseAdList[i] == ChineseADType.Mogo)
							{
								if (m_hlInterface.ctrl_unsafe_mango_pop_switch == 1 && mango_time > m_hlInterface.ctrl_mango_pop_time)
								{
									mango_time = 0;
									_targetAdInterstitial = _admogoImp;
									return;
								}
							}
							else if (chineseAdList[i] == ChineseADType.Left)
							{
								if (m_hlInterface.ctrl_unsafe_left_pop_switch == 1)
								{
									_targetAdInterstitial = _adHLImpl;
									return;
								}
							}
						}

						_targetAdInterstitial = _adDummyImp;
					}
                }
                else
                {
                    _targetAdInterstitial = _adDummyImp;
                }
            }
        }
    }

    /// <summary>
    /// Forwards to whichever target InterstitialSafe or HandleonInterfaceFinish set last. With a
    /// null target the value is dropped.
    /// </summary>
    public bool showInterstitial
    {
        set
        {
            Debug.Log("A&&&&&&&&&&&&&&&&&&&&&&&&&&&"+_targetAdInterstitial);
            if (_targetAdInterstitial != null)
            {
                Debug.Log("A&&&&&&&&&&&&&&&&&&&&&&&&&&&" + _targetAdInterstitial);
                _targetAdInterstitial.showInterstitial = value;
                Debug.Log("B&&&&&&&&&&&&&&&&&&&&&&&&&&&" + _targetAdInterstitial);
            }
        }
    }

    public bool isInterstitialLoaded
    {
        // False until a target is set.
        get { return (_targetAdInterstitial != null && _targetAdInterstitial.isInterstitialLoaded); }
    }

    /// <summary>
    /// Re-selects on every set: Unity Ads first, then Vungle, each only if switched on and already
    /// loaded. When neither qualifies, or before reviewed settings arrive, nothing is shown.
    /// </summary>
    public bool showEncouragedInterstitial
    {
        set
        {
            if (m_hlInterface == null || m_hlInterface.market_reviwed_status == 0)
                return;
            // Cleared first so a network chosen by an earlier call is not reused once it is no
            // longer loaded.
            _targetAdEncouragedInterstitial = null;
            // _adUnityImp and _adVungleImp exist only when HandleonInterfaceFinish saw a non-zero
            // market_reviwed_status, the same case the guard above lets through.
            if (m_hlInterface.encouraged_ad_strategy_unityad_switch == 1 && _adUnityImp.isInterstitialLoaded)
            {
                _targetAdEncouragedInterstitial = _adUnityImp;
            }
			else if (m_hlInterface.encouraged_ad_strategy_vungle_switch == 1 && _adVungleImp.isInterstitialLoaded)
			{
				_targetAdEncouragedInterstitial = _adVungleImp;
			}
            if (_targetAdEncouragedInterstitial != null)
            {
                _targetAdEncouragedInterstitial.showInterstitial = value;
            }

        }
    }
    
    /// <summary>
    /// Reading this property has a side effect: it sets _targetAdEncouragedInterstitial by the same
    /// Unity-then-Vungle rule as showEncouragedInterstitial. A target is chosen only when loaded,
    /// so the result is true exactly when one was chosen.
    /// </summary>
    public bool isEncouragedInterstitial
    {
        get {
            if (m_hlInterface == null || m_hlInterface.market_reviwed_status == 0)
                return false;
            _targetAdEncouragedInterstitial = null;
            if (m_hlInterface.encouraged_ad_strategy_unityad_switch == 1 && _adUnityImp.isInterstitialLoaded)
            {
                _targetAdEncouragedInterstitial = _adUnityImp;
            }
			else if (m_hlInterface.encouraged_ad_strategy_vungle_switch == 1 && _adVungleImp.isInterstitialLoaded)
			{
				_targetAdEncouragedInterstitial = _adVungleImp;
			}
            return (_targetAdEncouragedInterstitial != null && _targetAdEncouragedInterstitial.isInterstitialLoaded);
        }
    }
    
    /// <summary>
    /// Reports ready when any switched-on network in this order has an ad: Evlanix's splash unit,
    /// Admob, FaceBook (overseas only), then Mogo and GDT (domestic only). Every network except
    /// Evlanix is checked through its ordinary interstitial.
    /// </summary>
    public bool isSplashInterstitialLoaded
    {
        // Expects HandleonInterfaceFinish to have run with a non-zero market_reviwed_status, since
        // it reads m_hlInterface and the network objects directly.
        get
        {
            bool result = false;
            if (m_hlInterface.loading_left_pop_switch == 1 && _adHLImpl.isInterstitialSplashLoaded)
            {
                result = true;
            }
            else if (m_hlInterface.loading_admob_pop_switch == 1 && _admobImp.isInterstitialLoaded)
            {
                result = true;
            }
            else if (m_hlInterface.loading_fb_pop_switch == 1 && ServiceConfig.IsOverSea && _facebookImp.isInterstitialLoaded)
            {
                result = true;
            }
            else if (m_hlInterface.loading_mango_pop_switch == 1 && !ServiceConfig.IsOverSea && _admogoImp.isInterstitialLoaded)
            {
                result = true;
            }
            else if (m_hlInterface.loading_tencent_pop_switch == 1 && !ServiceConfig.IsOverSea && _adGDTImp.isInterstitialLoaded)
            {
                result = true;
            }
            return result;
        }
    }
    /// <summary>
    /// Shows from the first qualifying network in the order Evlanix splash, Admob, FaceBook, GDT,
    /// Mogo. If none is ready, nothing is shown and no load is requested here.
    /// </summary>
    public void ShowSplashInterstitial()
    {
        // Has the same precondition and region-check ordering as isSplashInterstitialLoaded. Every
        // branch requires its unit to be ready before asking it to show.
        if (m_hlInterface.loading_left_pop_switch == 1 && _adHLImpl.isInterstitialSplashLoaded)
        {
            _adHLImpl.showInterstitialSplash = true;
        }
        else if (m_hlInterface.loading_admob_pop_switch == 1 && _admobImp.isInterstitialLoaded)
        {
            _admobImp.showInterstitial = true;
        }
        else if (m_hlInterface.loading_fb_pop_switch == 1 && ServiceConfig.IsOverSea && _facebookImp.isInterstitialLoaded)
        {
            _facebookImp.showInterstitial = true;
        }
        else if (m_hlInterface.loading_tencent_pop_switch == 1 && !ServiceConfig.IsOverSea && _adGDTImp.isInterstitialLoaded)
        {
            _adGDTImp.showInterstitial = true;
        }
        else if (m_hlInterface.loading_mango_pop_switch == 1 && !ServiceConfig.IsOverSea && _admogoImp.isInterstitialLoaded)
        {
            _admogoImp.showInterstitial = true;
        }
    }

    /// <summary>
    /// Tries Evlanix's button unit, then Unity Ads, then Vungle, each only when switched on and
    /// loaded. Shows nothing before reviewed settings arrive.
    /// </summary>
    public void ShowButtonInterstitial(string positionTag)
    {
        if (m_hlInterface == null || m_hlInterface.market_reviwed_status == 0)
            return;
        if (m_hlInterface.button_left_pop_switch == 1 && _adHLImpl.isInterstitialButtonLoaded)
        {
            _adHLImpl.ShowInterstitialButton(positionTag);
        }
        else if (m_hlInterface.button_unityad_pop_switch == 1 && _adUnityImp.isInterstitialLoaded)
        {
            _adUnityImp.showInterstitial = true;
        }
		else if (m_hlInterface.button_vungle_pop_switch == 1 && _adVungleImp.isInterstitialLoaded)
		{
			_adVungleImp.showInterstitial = true;
		}
        else
        {
            // InterstitialSafe = false must come first: it picks the target through the
            // ctrl_unsafe_* switches and cooldowns, and showInterstitial then shows through that
            // target. positionTag is not passed on this path.
            InterstitialSafe = false;
            showInterstitial = true;
        }
    }
    #endregion

    /// <summary>
    /// If InterfaceManager.Instance is null at this point, HandleonInterfaceFinish is not hooked
    /// here and no target is set.
    /// </summary>
    private void Start()
    {
        Debug.Log("AdManager start");
        if (InterfaceManager.Instance != null)
        {
            InterfaceManager.Instance.onInterfaceFinish += HandleonInterfaceFinish;
        }
    }

    private void Update()
    {
        // Time.deltaTime is in seconds, so each timer counts seconds since its network was last
        // picked. The timers keep growing even before settings arrive.
        admob_time += Time.deltaTime;
        unityad_time += Time.deltaTime;
        mango_time += Time.deltaTime;
        vungle_time += Time.deltaTime;
        facebook_time += Time.deltaTime;
        gdt_time += Time.deltaTime;
    }

    private void OnApplicationFocus(bool focus)
    {
        if (focus)
        {

        }
    }

    private void OnDisable()
    {
        if (InterfaceManager.Instance != null)
        {
            // Removes the handler added in Start, so the InterfaceManager event stops calling into
            // a disabled manager.
            InterfaceManager.Instance.onInterfaceFinish -= HandleonInterfaceFinish;
        }
    }

    /// <summary>
    /// Runs when the remote settings arrive. With market_reviwed_status 0, all three targets share
    /// one new empty provider and no network object is created, so the fields read by the splash,
    /// button and rewarded members stay null.
    /// </summary>
    void HandleonInterfaceFinish(EvlanixInterface hlInterface)
    {
        m_hlInterface = hlInterface;

        if (hlInterface.market_reviwed_status == 0)
        {
            _targetAdEncouragedInterstitial = _targetAdInterstitial = _targetAdBanner = new AdDummyImplemention();
            return;
        }
		Debug.Log("AdManager init ad");
        // Mogo and GDT are created only domestically and FaceBook only overseas. Admob, Unity Ads,
        // Vungle and the Evlanix wrapper are created in both regions.
        if (!ServiceConfig.IsOverSea)
        {
            _admogoImp = new AdMogoImplemention();
            _admogoImp.Init(hlInterface.ctrl_banner_iphone_id, hlInterface.ctrl_banner_ipad_id);
            _admogoImp.onInterstitialClosed += HandleonInterstitialClosed;

            _adGDTImp = new AdGDTImplemention();
            _adGDTImp.Init(hlInterface.tencent_app_key, hlInterface.ctrl_tencent_banner_id, hlInterface.ctrl_tencent_pop_id);
            _adGDTImp.onInterstitialClosed += HandleonInterstitialClosed;
        }

        _admobImp = new AdMobImplemention();
        _admobImp.Init(hlInterface.ctrl_admob_banner_id, hlInterface.ctrl_admob_pop_id);
        // Each network's closing goes to HandleonInterstitialClosed, so outside listeners
        // subscribe only to this manager.
        _admobImp.onInterstitialShowUnloaded += HandleonInterstitialShowUnloaded;
        _admobImp.onInterstitialClosed += HandleonInterstitialClosed;

        Debug.Log("A************************************************AdMobImplemention");
        if (_admobImp == null)
        {
            Debug.Log("A************************************************AdMobImplemention+Null");
        }
        if (ServiceConfig.IsOverSea)
        {
            _facebookImp = new FaceBookImplemention();
            _facebookImp.Init(hlInterface.ctrl_fb_banner_id, hlInterface.ctrl_fb_pop_id);
            _facebookImp.onInterstitialShowUnloaded += HandleonInterstitialShowUnloaded;
            _facebookImp.onInterstitialClosed += HandleonInterstitialClosed;
        }

        Debug.Log("A************************************************FaceBookImplemention");

        _adUnityImp = new AdUnityImplemention();
        _adUnityImp.Init(hlInterface.unityad_code);
        _adUnityImp.onInterstitialClosed += HandleonInterstitialClosed;
        _adUnityImp.onInterstitialNotFinishClosed += HandleonInterstitialNotFinishClosed;

        Debug.Log("A************************************************AdUnityImplemention");

		_adVungleImp = new AdVungleImplemention();
		_adVungleImp.Init(hlInterface.vungle_code);
		_adVungleImp.onInterstitialClosed += HandleonInterstitialClosed;

        Debug.Log("A************************************************AdVungleImplemention");

        _adHLImpl = new AdEvlanixImplemention();
        // The Evlanix wrapper takes ctrl_left_pop_id for its ordinary unit and ctrl_fixed_pop_id
        // for both its splash and button units.
        _adHLImpl.Init(hlInterface.ctrl_left_banner_id, hlInterface.ctrl_left_pop_id, hlInterface.ctrl_fixed_pop_id);
        _adHLImpl.onInterstitialClosed += HandleonInterstitialClosed;

        Debug.Log("A************************************************AdEvlanixImplemention");


        // Created after the real networks, because the banner and interstitial choices below fall
        // back to it.
        _adDummyImp = new AdDummyImplemention();

        Debug.Log("A************************************************AdDummyImplemention");

        // Banner priority is Admob, GDT, Mogo, FaceBook, Evlanix, then the empty provider, with
        // Mogo controlled by the general ctrl_banner_switch. If no branch matches, _targetAdBanner
        // keeps its value, and showBanner does nothing while it is null.
        if (hlInterface.ctrl_admob_banner_switch == 1)
        {
            _targetAdBanner = _admobImp;
        }
        else if (hlInterface.ctrl_tencent_banner_switch == 1 && !ServiceConfig.IsOverSea)
        {
            _targetAdBanner = _adGDTImp;
        }
        else if (hlInterface.ctrl_banner_switch == 1 && !ServiceConfig.IsOverSea)
        {
            _targetAdBanner = _admogoImp;
        }
        else if (hlInterface.ctrl_fb_banner_switch == 1 && ServiceConfig.IsOverSea)
        {
            _targetAdBanner = _facebookImp;
        }
        else if (hlInterface.ctrl_left_banner_switch == 1)
        {
            _targetAdBanner = _adHLImpl;
        }
        else if (hlInterface.ctrl_banner_switch == 1)
        {
            _targetAdBanner = _adDummyImp;
        }

        // Sets the starting interstitial target in a fixed order: Admob, Unity, GDT, Mogo, Vungle,
        // FaceBook, Left, then the empty provider. This order ignores pop levels and cooldowns,
        // and the next InterstitialSafe set replaces it.
        if (hlInterface.ctrl_pop_switch == 1)   
        {
            if (hlInterface.ctrl_admob_pop_switch == 1)
            {
                _targetAdInterstitial = _admobImp;
            }
            else if (hlInterface.ctrl_unityad_pop_switch == 1)
            {
                _targetAdInterstitial = _adUnityImp;
            }
            else if (hlInterface.ctrl_tencent_pop_switch == 1 && !ServiceConfig.IsOverSea)
            {
                _targetAdInterstitial = _adGDTImp;
            }
            else if (hlInterface.ctrl_mango_pop_switch == 1 && !ServiceConfig.IsOverSea)
            {
                _targetAdInterstitial = _admogoImp;
            }
            else if (hlInterface.ctrl_vungle_pop_switch == 1)
            {
                _targetAdInterstitial = _adVungleImp;
            }
            else if (hlInterface.ctrl_fb_pop_switch == 1 && ServiceConfig.IsOverSea)
            {
                _targetAdInterstitial = _facebookImp;
            }
            else if (hlInterface.ctrl_left_pop_switch == 1)
            {
                _targetAdInterstitial = _adHLImpl;
            }
            else
            {
                _targetAdInterstitial = _adDummyImp;
            }
        }
        else
        {
            // With pop ads off, the interstitial and rewarded targets are the empty provider. The
            // banner choice above is kept, and the rewarded members still re-choose their own
            // target when used.
            _targetAdEncouragedInterstitial = _targetAdInterstitial = _adDummyImp;
        }

        Debug.Log("_targetAdBanner = " + _targetAdBanner);
        Debug.Log("_targetAdInterstitial = " + _targetAdInterstitial);
    }

    /// <summary>
    /// Forwards a network's closing to this manager's listeners. The null check skips the call when
    /// no one has subscribed.
    /// </summary>
    void HandleonInterstitialClosed()
    {
        if (onInterstitialClosed != null)
        {
            onInterstitialClosed();
        }
    }
    void HandleonInterstitialNotFinishClosed()
    {
        if (onInterstitialNotFinishClosed != null)
        {
            onInterstitialNotFinishClosed();
        }
    }
    void HandleonInterstitialShowUnloaded()
    {
    }

}
