// Stands in for the AppsFlyer Unity SDK: tracked events are kept so they can be read back.
using System.Collections.Generic;
using UnityEngine;

public class AppsFlyer
{
    /// <summary>The tracked events (name, values), oldest first.</summary>
    public static readonly List<KeyValuePair<string, Dictionary<string, string>>> trackedEvents =
        new List<KeyValuePair<string, Dictionary<string, string>>>();

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        trackedEvents.Add(new KeyValuePair<string, Dictionary<string, string>>(eventName, eventValues));
    }
}

/// <summary>Stands in for AppsFlyer's advertising id helper (only declared as a field type).</summary>
public class AdvertisingIdTracking
{
}

/// <summary>Stands in for AppsFlyer's tracker callbacks receiver (only declared as a field type).</summary>
public class AppsFlyerTrackerCallbacks : MonoBehaviour
{
}
