/*
 * Plain data holder for the ad and app control settings that InterfaceManager.SetInterface
 * deserializes from the server's JSON, or creates empty when that fails. HLAnalyst, PopupManager
 * and HLLocalNotificationCenter read its int switches and treat only the value 1 as on, so a
 * switch the server leaves out stays 0 and counts as off. Strings start as null, empty or a
 * ServiceConfig value, depending on their initializer.
 */
using UnityEngine;

public class EvlanixInterface
{
    public int ctrl_admob_banner_switch;
    public int ctrl_fb_banner_switch;
    public int ctrl_tencent_banner_switch;
    /// <summary>
    /// Strings without an initializer, like this one, flurry_key and unityad_code, stay null when
    /// the JSON leaves them out, unlike the empty-initialized ones further down.
    /// </summary>
    public string ctrl_admob_banner_id;
    public string ctrl_admob_pop_id;
    public string ctrl_fb_banner_id;
    public string ctrl_fb_pop_id;
    public int ctrl_banner_switch;
    public string unityad_code;
    public int ctrl_pop_switch;
    public int ctrl_admob_pop_switch;
    public int ctrl_fb_pop_switch;
    public int ctrl_unityad_pop_switch;
    public int ctrl_mango_pop_switch;
    public int ctrl_vungle_pop_switch;
    public int ctrl_tencent_pop_switch;
    public int ctrl_unsafe_admob_pop_switch;
    public int ctrl_unsafe_fb_pop_switch;
    public int ctrl_unsafe_unityad_pop_switch;
    public int ctrl_unsafe_mango_pop_switch;
    public int ctrl_unsafe_vungle_pop_switch;
    public int ctrl_unsafe_tencent_pop_switch;
    public int admob_pop_level;
    public int tencent_pop_level;
    public int mango_pop_level;
    public int unityad_pop_level;
    public int vungle_pop_level;
    public int fb_pop_level;
    public int left_pop_level;
    public int ctrl_admob_pop_time;
    public int ctrl_unityad_pop_time;
    public int ctrl_fb_pop_time;
    public int ctrl_mango_pop_time;
    public int ctrl_vungle_pop_time;
    public int ctrl_tencent_pop_time;
    public int encouraged_ad_strategy;
    public int encouraged_ad_strategy_unityad_switch;
    public int encouraged_ad_strategy_vungle_switch;
    /// <summary>
    /// HLAnalyst passes this as the key to FlurryAnalytics.StartSession whether or not the overseas
    /// path is active.
    /// </summary>
    public string flurry_key;
    /// <summary>
    /// When 1, HLAnalyst registers user notifications and, on the domestic path, updates Umeng
    /// online config; HLLocalNotificationCenter checks the same value, but on AdManager's copy of
    /// the interface.
    /// </summary>
    public int market_reviwed_status;
    /// <summary>
    /// A value of 1 lets PopupManager.ShowRate show comment_content with the comment_btnok and
    /// comment_btncancel labels; the OK button then opens comment_download_link.
    /// </summary>
    public int comment_ctrl_switch;
    public int itunes_update_ctrl_switch;
    public int ctrl_internal_01;
    public int ctrl_internal_02;
    public int ctrl_internal_03;
    public int ctrl_internal_04;
    public int ctrl_internal_05;
    public int girl_start;
    public int ctrl_unlock_img_switch;
    public int ctrl_left_banner_switch;
    public int ctrl_left_pop_switch;
    public int ctrl_unsafe_left_pop_switch;
    public int loading_left_pop_switch;
    public int loading_admob_pop_switch;
    public int loading_mango_pop_switch;
    public int loading_fb_pop_switch;
    public int loading_tencent_pop_switch;
    public int button_left_pop_switch;
    public int button_unityad_pop_switch;
    public int button_vungle_pop_switch;
    public string tencent_app_key = string.Empty;
    public string ctrl_tencent_banner_id = string.Empty;
    public string ctrl_tencent_pop_id = string.Empty;
    /// <summary>
    /// Seeded from ServiceConfig, so an omitted key keeps the built-in ID instead of going empty;
    /// umeng_code and umeng_Channel below work the same way.
    /// </summary>
    public string ctrl_banner_iphone_id = ServiceConfig.MogoIDiPhone;
    public string ctrl_banner_ipad_id = ServiceConfig.MogoIDiPad;
    public string vungle_code = string.Empty;
    public string umeng_code = ServiceConfig.UmengID;
    public string umeng_Channel = ServiceConfig.UmengChannel;
    public string comment_content = string.Empty;
    public string comment_btnok = string.Empty;
    public string comment_btncancel = string.Empty;
    public string comment_download_link = string.Empty;
    public string itunes_update_content = string.Empty;
    public string itunes_update_btnok = string.Empty;
    public string itunes_update_btncancel = string.Empty;
    public string itunes_updated_url = string.Empty;
    public string girl_img_url = string.Empty;
    public string ctrl_left_banner_id = string.Empty;
    public string ctrl_left_pop_id = string.Empty;
    public string ctrl_fixed_pop_id = string.Empty;
    public string ctrl_btn_img_url_01 = string.Empty;
    public string ctrl_btn_img_url_02 = string.Empty;
    public string ctrl_btn_img_url_03 = string.Empty;
    public string ctrl_btn_img_url_04 = string.Empty;
}
