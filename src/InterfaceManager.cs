/*
 * Fetches the app's control settings at startup and hands them to listeners. Start runs
 * IntefaceGet, which sends bundle ID, version and an OS code as escaped JSON in the query. A
 * successful response is cached under "hl_interface_get", and on error that cache is used instead;
 * either way SetInterface follows. SetInterface replaces hlInterface and raises onInterfaceFinish
 * once, so a listener that subscribes after that misses it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// 广告控制器
/// </summary>
public class InterfaceManager : SingletonMonoBehaviour<InterfaceManager>
{

    /// <summary>
    /// Chosen once from ServiceConfig.IsOverSea when the component is created.
    /// </summary>
    private string hostUrl = ServiceConfig.IsOverSea ? "https://api.gameservice.example/ao2/u3d.php" : "https://api.gameservice-cn.example/ao2/u3d.php";

    EvlanixInterface _hlInterface = new EvlanixInterface();
    public EvlanixInterface hlInterface 
    {
        get { return _hlInterface; }
    }

    public event Action<EvlanixInterface> onInterfaceFinish = null;

    // Use this for initialization
    void Start()
    {
        Debug.Log("InterfaceManager Start");
        StartCoroutine(IntefaceGet());
    }

    IEnumerator IntefaceGet()
    {

        yield return !string.IsNullOrEmpty(Application.bundleIdentifier);

        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add("app_bundle_id", Application.bundleIdentifier);
        dict.Add("app_version", Application.version);
        dict.Add("app_os", "2");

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

            PlayerPrefs.SetString("hl_interface_get", txt);
            PlayerPrefs.Save();
        }

        SetInterface(txt);

    }

    void SetInterface(string txt)
    {

        EvlanixInterface hlObj = null;
        try
        {
            hlObj = JsonFx.Json.JsonReader.Deserialize <EvlanixInterface> (txt);

        }
        catch (Exception ex)
        {
            Debug.Log("ex = " + ex);
        }


        // If parsing throws or yields null, a default EvlanixInterface is used, so a first launch
        // with no network and no cache still notifies listeners, with every int switch at 0 and
        // thus off.
        if (hlObj == null)
        {
            hlObj = new EvlanixInterface();
        }

        _hlInterface = hlObj;

        if (onInterfaceFinish != null)
        {
            onInterfaceFinish(hlInterface);
        }

  
    }

}
