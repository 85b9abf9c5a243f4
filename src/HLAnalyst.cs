/*
 * Turns the delivered server settings into analytics setup: on onInterfaceFinish it starts Flurry
 * and, by ServiceConfig.IsOverSea, either fetches HLOnlineConfig or starts Umeng, then may
 * register notifications and offer the update prompt. Its static getters look a remote config
 * value up by key and fall back to the caller's default on empty or unparsable text. Until the
 * fetch finishes, HLOnlineConfig holds an empty dictionary, so every getter returns its default.
 */
using UnityEngine;
using KHD;
using System;



public class HLAnalyst : MonoBehaviour
{

    public void Start()
    {


        // Subscribes only if the manager already exists; if InterfaceManager.Instance is null
        // here, the handler is never attached and none of the setup below runs.
        if (InterfaceManager.Instance != null)
        {
            InterfaceManager.Instance.onInterfaceFinish += HandleonInterfaceFinish;
        }
    }
    

    void HandleonInterfaceFinish(EvlanixInterface hlInterface)
    {

        FlurryAnalytics.Instance.StartSession(string.Empty, hlInterface.flurry_key, true);


        if (ServiceConfig.IsOverSea)
        {
            HLOnlineConfig.UpdateOnlineConfig();
        }
        else
        {

            Umeng.Analytics.StartWithAppKeyAndChannelId(hlInterface.umeng_code, hlInterface.umeng_Channel);

            if (hlInterface.market_reviwed_status == 1)
            {
                Umeng.GA.UpdateOnlineConfig(hlInterface.umeng_code);
            }
        }

        if (hlInterface.market_reviwed_status == 1)
        {
            HLLocalNotificationCenter.Instance.RegisterUserNotification();
        }
        
        // Multicast handlers run in subscription order, so PopupManager has the interface here
        // only if its own Start subscribed before this one; otherwise its copy is still null and
        // no prompt appears.
        PopupManager.Instance.ShowUpdate();

    }


    public static string GetStringValue(string key, string defaultValue = "")
    {

        string value = HLOnlineConfig.GetConfigParam(key);

        if (!ServiceConfig.IsOverSea)
        {
            // Overwrites the HLOnlineConfig lookup, so on the domestic path only Umeng's value
            // counts.
            value = Umeng.GA.GetConfigParamForKey(key);
        }

        if (!string.IsNullOrEmpty(value))
        {
            return value;
        }

        return defaultValue;
    }

    public static int GetIntValue(string key, int defaultValue = 0)
    {

        string value = HLOnlineConfig.GetConfigParam(key);
        if (!ServiceConfig.IsOverSea)
        {
            value = Umeng.GA.GetConfigParamForKey(key);
        }

        if (!string.IsNullOrEmpty(value))
        {
            int intValue;

            // For example "42" gives 42, while "4.2" or "abc" fail to parse and return
            // defaultValue.
            if (Int32.TryParse(value, out intValue))
            {
                return intValue;
            }

            return defaultValue;
        }

        return defaultValue;
    }

    public static bool GetBolValue(string key, bool defaultValue = false)
    {

        string value = HLOnlineConfig.GetConfigParam(key);
        if (!ServiceConfig.IsOverSea)
        {
            value = Umeng.GA.GetConfigParamForKey(key);
        }

        if (!string.IsNullOrEmpty(value))
        {
            bool boolValue;

            // bool.TryParse accepts only true or false, in any letter case, so "1" or "yes" return
            // defaultValue.
            if (bool.TryParse(value, out boolValue))
            {
                return boolValue;
            }

            return defaultValue;
        }

        return defaultValue;
    }

    public static float GetFloatValue(string key, float defaultValue = 0)
    {

        string value = HLOnlineConfig.GetConfigParam(key);

        if (!ServiceConfig.IsOverSea)
        {
            value = Umeng.GA.GetConfigParamForKey(key);
        }

        if (!string.IsNullOrEmpty(value))
        {
            float floatValue;

            // Parsed with the invariant culture, so "1.5" reads the same on every device.
            if (float.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out floatValue))
            {
                return floatValue;
            }

            return defaultValue;
        }

        return defaultValue;
    }


    /// <summary>
    /// Logs to Flurry on the overseas path only; when IsOverSea is false the call does nothing.
    /// </summary>
    public static void Event(string eventName)
    {

        if (ServiceConfig.IsOverSea)
        {
            FlurryAnalytics.Instance.LogEvent(eventName);
        }
    }

}
