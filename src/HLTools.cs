/*
 * ServiceConfig holds static, read-only channel settings: the IsOverSea switch that other classes
 * consult, and per-platform IDs for ad and analytics services. iOSSystemManager is a
 * scene-persistent component whose first Awake makes it the shared instance. It exposes app name,
 * version, carrier and device ID, which stay empty (the device ID null) until its _On...Get
 * methods are called with values.
 */
using UnityEngine;


/// <summary>
/// 服务器渠道配置
/// </summary>
public class ServiceConfig
{

    /// <summary>
    /// 国外or 国内
    /// </summary>
    public static readonly bool IsOverSea = true;


    /// <summary>
    /// The iOS Umeng key and channel seed EvlanixInterface defaults when the server omits them.
    /// </summary>
    public static readonly string UmengID = "YOUR_UMENG_APP_KEY_IOS";

    /// <summary>
    /// Default Umeng channel copied into EvlanixInterface.umeng_Channel; EvlanixInterface does not
    /// read the Android key and channel that follow.
    /// </summary>
    public static readonly string UmengChannel = "AppStore";

    public static readonly string UmengIDAndroid = "YOUR_UMENG_APP_KEY_ANDROID";

    public static readonly string UmengChannelAndroid = "Taptap";


    /// <summary>
    /// 芒果
    /// </summary>
    public static readonly string MogoIDiPhone = "YOUR_MOGO_ID_IPHONE";

    /// <summary>
    /// Paired with MogoIDiPhone as the defaults for EvlanixInterface's ctrl_banner_ipad_id and
    /// ctrl_banner_iphone_id.
    /// </summary>
    public static readonly string MogoIDiPad = "YOUR_MOGO_ID_IPAD";

    /// <summary>
    /// 广点通 Key
    /// </summary>
    public static readonly string GDTKey = "YOUR_GDT_KEY";
    

    /// <summary>
    ///   广点通 Banner ID
    /// </summary>
    public static readonly string GDTBannerID = "YOUR_GDT_BANNER_ID";

    /// <summary>
    /// 广点通 插屏 ID
    /// </summary>
    public static readonly string GDTInterstitialID = "YOUR_GDT_INTERSTITIAL_ID";


    public static readonly string AdMobBannerIDIOS = "YOUR_ADMOB_BANNER_ID_IOS";

    public static readonly string AdMobInterstitialIDIOS = "YOUR_ADMOB_INTERSTITIAL_ID_IOS";

    public static readonly string AdMobBannerIDAndriod = "YOUR_ADMOB_BANNER_ID_ANDROID";

    public static readonly string AdMobInterstitialIDAndriod = "YOUR_ADMOB_INTERSTITIAL_ID_ANDROID";


    public static readonly string FacebookBannerIDIOS = "YOUR_FACEBOOK_BANNER_ID_IOS";
    
    public static readonly string FacebookInterstitialIDIOS = "YOUR_FACEBOOK_INTERSTITIAL_ID_IOS";

    public static readonly string FacebookBannerIDAndriod = "YOUR_FACEBOOK_BANNER_ID_ANDROID";

    public static readonly string FacebookInterstitialIDAndriod = "YOUR_FACEBOOK_INTERSTITIAL_ID_ANDROID";


    public static readonly string UnityAppIDIOS = "YOUR_UNITY_ADS_GAME_ID_IOS";

    public static readonly string UnityAppIDAndriod = "YOUR_UNITY_ADS_GAME_ID_ANDROID";


    public static readonly string VungleIDIOS = "YOUR_VUNGLE_APP_ID_IOS";

    public static readonly string VungleIDAndriod = "YOUR_VUNGLE_APP_ID_ANDROID";


}





public class iOSSystemManager : MonoBehaviour {
	private static iOSSystemManager _instance;
	
	public string appName {
		get;
		private set;
	}

	public string appVersion {
		get;
		private set;
	}

	public string carrierName {
		get;
		private set;
	}

	public string deviceID {
		get;
		private set;
	}

	// appiTunesID could be retrieved from http://www.apple.com/itunes/affiliates/resources/documentation/basic_linking.html#linkmakerplus
	[SerializeField]
    private string _appiTunesID;
	/// <summary>
	/// Read-only; the value comes only from the serialized field set in the Inspector.
	/// </summary>
	public string appiTunesID {
        get { return _appiTunesID; }
	}

	public Vector2 uiScreenSize {
		get;
		private set;
	}
	
	public static iOSSystemManager instance {
		get { return _instance; }
	}
	
	void Awake() {
		// A later copy does not replace the stored instance, yet it still gets DontDestroyOnLoad
		// and is renamed, so it persists alongside the first.
		if (_instance == null)
		{
			_instance = this;
		}

		DontDestroyOnLoad(this);
		name = GetType().ToString();
		
		appName = string.Empty;
		appVersion = string.Empty;
		carrierName = string.Empty;

		// GetAppInfo and GetCarrier have empty bodies, so appName, appVersion and carrierName
		// remain empty after Awake.
		GetAppInfo();
		GetCarrier();
		
		// GetScreenX and GetScreenY both return 0, so uiScreenSize is (0, 0).
		uiScreenSize = new Vector2(GetScreenX(), GetScreenY());
	}
	
	
	public float GetScreenY() {
		return 0;
	}
	
	public float GetScreenX() {
		return 0;
	}
	
	public void GetCarrier() {
 
	}
	
	public void GetAppInfo() {

	}
	
	
	/// <summary>
	/// Returns "debug++++++" followed by the number; for example, 7 gives "debug++++++7".
	/// </summary>
	public string GetProductId(int pid)
	{

        return "debug++++++" + pid;
	}
	
	/// <summary>
	/// Stores the carrier name without logging, unlike the app name, version and device ID handlers
	/// below.
	/// </summary>
	void _OnCarrierGet(string name) {
		carrierName = name;
	}
	
	void _OnAppNameGet(string name) {
		
		Debug.Log("_OnAppNameGet = " + name);
		appName = name;

    }

    void _OnAppVersionGet(string version)
    {

        Debug.Log("_OnAppVersionGet = " + version);
        appVersion = version;

    }
	
	void _OnDeviceIDGet(string _deviceID) {

        Debug.Log("_OnDeviceIDGet = " + _deviceID);
        deviceID = _deviceID;
	}
}
