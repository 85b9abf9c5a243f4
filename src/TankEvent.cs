/*
 * Reports game progress events. When ServiceConfig.IsOverSea is true, each event is sent as a GET
 * request to the click-log host with bundle ID, version, OS code, the device's unique identifier
 * and the pos_type, pos_num and status values. On the domestic path the same moments go to Umeng
 * instead. Level events use pos_type "round" with the level number as pos_num.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TankEvent : SingletonMonoBehaviour<TankEvent>
{

	private const string hostUrl = "https://api.gameservice.example/ao2/click_log.php";

    /// <summary>
    /// Static, so the "index" start event is sent once per app run even if another TankEvent starts
    /// later.
    /// </summary>
    static bool firstGame = true;
	void Start ()
	{

        if (firstGame)
        {

            StartEvent("index", "0", "1");

            firstGame = false;

            if (!ServiceConfig.IsOverSea)
            {
                Umeng.Analytics.Event("StartGame");
            }
        }
    }

    public void EventStartLevel(int level)
    {
        // Status "-1" marks a level start; EventLevelEnd uses "1" for a win and "0" for a loss.
        StartEvent("round", string.Empty + level, "-1");

        if (!ServiceConfig.IsOverSea)
        {
            // For example, level 3 logs the event "StartLevel" with the label "Level:3" and starts
            // Umeng level "3".
            Umeng.Analytics.Event("StartLevel", "Level:" + level);
            Umeng.GA.StartLevel(string.Empty + level);
        }
    }

    public void EventLevelEnd(int level, bool isWin)
    {

        if (isWin)
        {
            StartEvent("round", string.Empty + level, "1");

            if (!ServiceConfig.IsOverSea)
            {
                Umeng.Analytics.Event("LevelResult", "Level:" + level + ",Win");
                Umeng.GA.FinishLevel(string.Empty + level);
            }

        }
        else
        {
            StartEvent("round", string.Empty + level, "0");

            if (!ServiceConfig.IsOverSea)
            {
                Umeng.Analytics.Event("LevelResult", "Level:" + level + ",Lost");
                Umeng.GA.FailLevel(string.Empty + level);
            }
        }

    }

	/// <summary>
	/// Returns at once; the request runs as a coroutine on this component, and nothing is sent when
	/// IsOverSea is false.
	/// </summary>
	public void StartEvent (string pos_type, string pos_num, string status)
	{
        if (ServiceConfig.IsOverSea)
        {
            StartCoroutine(Star(pos_type, pos_num, status));
        }
	}

    IEnumerator Star(string pos_type, string pos_num, string status)
    {

        yield return !string.IsNullOrEmpty(iOSSystemManager.instance.appName);


        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add("app_bundle_id", Application.bundleIdentifier);
        dict.Add("app_version", Application.version);
        dict.Add("app_os", "2");
        dict.Add("uid", SystemInfo.deviceUniqueIdentifier);
        dict.Add("pos_type", pos_type);
        dict.Add("pos_num", pos_num);
        dict.Add("status", status);

        string jsonStr = JsonFx.Json.JsonWriter.Serialize(dict);

        string url = hostUrl + "?content=" + WWW.EscapeURL(jsonStr);

        Debug.Log("url = " + url);

        WWW www = new WWW(url);

        while (!www.isDone)
        {
            Debug.Log("p = " + www.progress);
            yield return null;
        }

        Debug.Log("is done = " + www.isDone);
        string txt = string.Empty;

        if (www.error != null)
        {
            Debug.Log("www error = " + www.error);

            txt = PlayerPrefs.GetString("hl_interface_get", string.Empty);

        }
        else
        {

            txt = www.text;

            Debug.Log("www finish = " + txt);
        }


    }


}
