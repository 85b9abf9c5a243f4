/*
 * Holds the remote key/value settings that HLAnalyst's getters read. UpdateOnlineConfig starts a
 * coroutine on AdManager.Instance that requests the settings for this bundle and version and
 * caches the response text in PlayerPrefs under "HL_OnlineConfig". After a request error it parses
 * that cached text instead. The dictionary starts empty and is replaced whole when the coroutine
 * finishes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using JsonFx.Json;

public class HLOnlineConfig
{

    private static bool _logEnabled = true;

    private const string onlineConfigURL = "https://api.gameservice.example/online_config.php";

    private static Dictionary<string, string> _dict = new Dictionary<string, string>();

    public static void UpdateOnlineConfig()
    {
        // Needs AdManager.Instance to exist, since the coroutine runs on it and stops if that
        // object is destroyed.
        AdManager.Instance.StartCoroutine(requestData());

    }

    private static IEnumerator requestData()
    {
        //表单
        Dictionary<string, string> content = new Dictionary<string, string>();
        content.Add("app_bundle_id", Application.bundleIdentifier);
        content.Add("app_version", Application.version);
        content.Add("app_os", "2");

        string param = JsonWriter.Serialize(content);
        string url = onlineConfigURL + "?content=" + WWW.EscapeURL(param);


        WWW www = new WWW(url);
        // WWW download and wait
        yield return www;
        // check for errors
        while (!www.isDone)
        {
            yield return null;
        }
        if (www.error == null)
        {
            _dict = JsonReader.Deserialize<Dictionary<string, string>>(www.text);
            PlayerPrefs.SetString("HL_OnlineConfig", www.text);
            PlayerPrefs.Save();
        }
        else
        {
            _dict = JsonReader.Deserialize<Dictionary<string, string>>(PlayerPrefs.GetString("HL_OnlineConfig", string.Empty));
        }

        // Guarantees a non-null dictionary if deserialization returns null, so GetConfigParam
        // keeps returning empty strings.
        if (_dict == null)
        {
            _dict = new Dictionary<string, string>();
        }

    }


    public static Dictionary<string, string> GetConfigParams()
    {
        return _dict;
    }


    public static string GetConfigParam(string key)
    {
        if (_dict != null && _dict.ContainsKey(key))
        {
            return _dict[key];
        }

        // Missing keys give an empty string, which HLAnalyst's getters turn into the caller's
        // default.
        return string.Empty;
    }


    public static void SetLogEnabled(bool value)
    {
        _logEnabled = value;

    }
}
