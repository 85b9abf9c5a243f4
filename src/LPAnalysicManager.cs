using UnityEngine;


public class LPAnalysicManager : MonoBehaviour {

    
	/// <summary>
	/// Starts the Umeng session and requests the online config that the getters below read.
	/// </summary>
	void Start () {
        Umeng.Analytics.StartWithAppKeyAndChannelId(ServiceConfig.UmengIDAndroid, ServiceConfig.UmengChannelAndroid);
        Umeng.GA.UpdateOnlineConfig(ServiceConfig.UmengIDAndroid);
    }
	
	void Update () {

	}

    /// <summary>
    /// 获取云控的字符串
    /// </summary>
    /// <param name="key">云控键</param>
    /// <param name="defaultValue">默认值</param>
    /// <returns></returns>
   public static string GetStringValue(string key,string defaultValue = "")
    {
        string result = Umeng.GA.GetConfigParamForKey(key);
        // A missing or empty value returns the default.
        if (!string.IsNullOrEmpty(result))
        {
            return result;
        }

        return defaultValue;
    }

    /// <summary>
    /// 获取云控的数值时
    /// </summary>
    /// <param name="key">云控键</param>
    /// <param name="defaultValue">默认值</param>
    /// <returns></returns>
    public static int GetIntValue(string key,int defaultValue = 0)
    {
        string result = Umeng.GA.GetConfigParamForKey(key);
        if (!string.IsNullOrEmpty(result))
        {
            int intValue;
            // Text that is not a number also gives the default. A remote ReplayShowTime of 0 or 1
            // shows an ad on every replay.
            if (int.TryParse(result, out intValue))
            {
                return intValue;
            }
            else
            {
                return defaultValue;
            }
        }

        return defaultValue;

    }



    /// <summary>
    /// 获取云控的布尔值
    /// </summary>
    /// <param name="key">云控键</param>
    /// <param name="defaultValue">默认值</param>
    /// <returns></returns>
    public static bool GetBolValue(string key,bool defaultValue = false)
    {
        string result = Umeng.GA.GetConfigParamForKey(key);
        if (!string.IsNullOrEmpty(result))
        {
            bool boolValue;
            // Only "true" or "false" in any letter case parse. Values like "1" or "yes" give the
            // default.
            if (bool.TryParse(result, out boolValue))
            {
                return boolValue;
            }
            else
            {
                return defaultValue;
            }
        }

        return defaultValue;

    }


    /// <summary>
    /// 获取云控的浮点数
    /// </summary>
    /// <param name="key">云控键</param>
    /// <param name="defaultValue">默认值</param>
    /// <returns></returns>
    public static float GetFloatValue(string key,float defaultValue = 0)
    {
        string result = Umeng.GA.GetConfigParamForKey(key);
        if (!string.IsNullOrEmpty(result))
        {
            float floatValue;
            // Parsed with the invariant culture, so the decimal separator is a dot on every device.
            if (float.TryParse(result, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out floatValue))
            {
                return floatValue;
            }
            else
            {
                return defaultValue;
            }
        }

        return defaultValue;

    }

    #region Analytics
    /// <summary>
    /// 统计一个事件
    /// </summary>
    /// <param name="eventID"></param>
    /// <param name="label"></param>
    public static void Event(string eventID,string label)
    {
        Umeng.Analytics.Event(eventID,label);   
    }

    /// <summary>
    /// 统计完成一个关卡 （要统计前两个字段）
    /// </summary>
    /// <param name="levelID"></param>
    public static void FinishLevel(int levelID)
    {
        // The int overloads prefix "Level", matching the scene names. The string overloads need
        // the full name, such as "Level5".
        Umeng.GA.FinishLevel("Level" + levelID);
    }

    /// <summary>
    /// 统计关卡失败
    /// </summary>
    /// <param name="levelID"></param>
    public static void FailLevel(int levelID)
    {
        Umeng.GA.FailLevel("Level" + levelID);
    }

    /// <summary>
    /// 统计开始一个关卡(要统计后两个字段）
    /// </summary>
    /// <param name="levelID"></param>
    public static void StartLevel(int levelID)
    {
        Umeng.GA.StartLevel("Level" + levelID);
    }

    /// <summary>
    /// 统计完成一个关卡 （要统计前两个字段）
    /// </summary>
    /// <param name="levelID"></param>
    public static void FinishLevel(string levelID)
    {
        // The name is passed unchanged, so it must match the int overload's form to be counted as
        // the same level.
        Umeng.GA.FinishLevel(levelID);
    }

    /// <summary>
    /// 统计关卡失败
    /// </summary>
    /// <param name="levelID"></param>
    public static void FailLevel(string levelID)
    {
        Umeng.GA.FailLevel(levelID);
    }

    /// <summary>
    /// 统计开始一个关卡(要统计后两个字段）
    /// </summary>
    /// <param name="levelID"></param>
    public static void StartLevel(string levelID)
    {
        Umeng.GA.StartLevel(levelID);
    }

    #endregion

}
