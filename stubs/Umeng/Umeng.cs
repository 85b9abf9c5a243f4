// Stand-in for the Umeng analytics SDK (Umeng.Analytics, Umeng.GA), an outside service: what it is
// told is logged and kept in Logged. The online parameters come from the JSON file named by the
// UMENG_ONLINE_CONFIG setting; a missing parameter answers an empty string.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

namespace Umeng
{
    public class Analytics
    {
        public static readonly List<string> Logged = new List<string>();

        protected static void Keep(string line)
        {
            Logged.Add(line);
            Debug.Log("Umeng: " + line);
        }

        public static void StartWithAppKeyAndChannelId(string appKey, string channelId) { Keep("Start " + appKey + " " + channelId); }
        public static void SetLogEnabled(bool value) { Keep("LogEnabled " + value); }
        public static void Event(string eventId) { Keep("Event " + eventId); }
        public static void Event(string eventId, string label) { Keep("Event " + eventId + " " + label); }
    }

    public class GA : Analytics
    {
        static Dictionary<string, string> config = new Dictionary<string, string>();

        public static void StartLevel(string level) { Keep("StartLevel " + level); }
        public static void FinishLevel(string level) { Keep("FinishLevel " + level); }
        public static void FailLevel(string level) { Keep("FailLevel " + level); }

        public static void UpdateOnlineConfig(string appKey)
        {
            string file = Environment.GetEnvironmentVariable("UMENG_ONLINE_CONFIG");
            config = File.Exists(file) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
            Keep("UpdateOnlineConfig " + appKey);
        }

        public static string GetConfigParamForKey(string key) { return config.TryGetValue(key, out string value) ? value : string.Empty; }
    }
}
