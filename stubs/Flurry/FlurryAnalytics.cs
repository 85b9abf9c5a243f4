// Stand-in for the Flurry analytics SDK (KHD.FlurryAnalytics), an outside service: sessions and
// events are logged and kept in Logged.
using System.Collections.Generic;
using UnityEngine;

namespace KHD
{
    public class FlurryAnalytics
    {
        public static readonly FlurryAnalytics Instance = new FlurryAnalytics();

        public readonly List<string> Logged = new List<string>();

        void Keep(string line)
        {
            Logged.Add(line);
            Debug.Log("Flurry: " + line);
        }

        public void StartSession(string iosApiKey, string androidApiKey, bool reportErrors) { Keep("StartSession " + iosApiKey + androidApiKey); }
        public void LogEvent(string eventName) { Keep("Event " + eventName); }
    }
}
