// Stand-in for the AppsFlyer SDK (AppsFlyer, AFInAppEvents, AppsFlyerTrackerCallbacks,
// AppsflyerConversionData): tracking calls and the scene object that receives attribution. Nothing
// is sent and no AppsFlyer server answers from this machine, so no attribution or conversion data
// ever arrives: AttributionData stays null and ConversionDataReceived is not raised.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AppsFlyer
{
    public static void setAppsFlyerKey(string key)
    {
    }

    public static void setAppID(string appId)
    {
    }

    public static void setCollectIMEI(bool shouldCollect)
    {
    }

    public static void init(string devKey, string callbackObjectName)
    {
    }

    public static void updateServerUninstallToken(string token)
    {
    }

    public static void setCustomerUserID(string id)
    {
    }

    public static void trackAppLaunch()
    {
    }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
    }
}

public static class AFInAppEvents
{
    public const string CURRENCY = "af_currency";
    public const string PRICE = "af_price";
    public const string REVENUE = "af_revenue";
}

public class AppsFlyerTrackerCallbacks : MonoBehaviour
{
    public static string AttributionData { get; private set; }

    public event Action<AppsflyerConversionData> ConversionDataReceived;
}

/// <summary>
/// Conversion data of an install: its campaign and media source, and the JSON it came in.
/// </summary>
public class AppsflyerConversionData
{
    public string OriginalJson { get; private set; }

    public string Campaign { get; private set; }

    public string Source { get; private set; }

    public bool IsEmpty
    {
        get { return string.IsNullOrEmpty(Campaign) && string.IsNullOrEmpty(Source); }
    }

    public override bool Equals(object obj)
    {
        var other = obj as AppsflyerConversionData;
        return other != null && other.OriginalJson == OriginalJson;
    }

    public override int GetHashCode()
    {
        return OriginalJson == null ? 0 : OriginalJson.GetHashCode();
    }
}
