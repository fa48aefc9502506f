// Stand-in for the ironSource SDK (IronSource, IronSourceEvents, IronSourceAdUnits, IronSourceError,
// IronSourcePlacement): rewarded video and offer wall. Nothing goes to ironSource; answers come on
// the next frame through IronSourceEvents. Once init starts an ad unit, its ad is ready. A video is
// shown at once and reports that it was watched to the end (the default placement, with no reward
// set on it); an offer wall opens and is closed, and no credits come of it. This machine has no
// advertising id.
using System;
using System.Collections.Generic;
using System.Linq;
using Plugins;
using UnityEngine;

public class IronSource
{
    private static readonly IronSource _agent = new IronSource();

    private bool _rewardedVideo;
    private bool _offerwall;

    public static IronSource Agent
    {
        get { return _agent; }
    }

    public void shouldTrackNetworkState(bool track)
    {
    }

    public void validateIntegration()
    {
    }

    public void setConsent(bool consent)
    {
    }

    public void setUserId(string userId)
    {
    }

    public void setDynamicUserId(string dynamicUserId)
    {
    }

    public string getAdvertiserId()
    {
        return string.Empty;
    }

    public void onApplicationPause(bool isPaused)
    {
    }

    public void init(string appKey, params string[] adUnits)
    {
        _rewardedVideo = adUnits.Contains(IronSourceAdUnits.REWARDED_VIDEO);
        _offerwall = adUnits.Contains(IronSourceAdUnits.OFFERWALL);
        IronSourceEvents.OnStarted(_rewardedVideo, _offerwall);
    }

    public bool isRewardedVideoAvailable()
    {
        return _rewardedVideo;
    }

    public bool isOfferwallAvailable()
    {
        return _offerwall;
    }

    public void showRewardedVideo()
    {
        IronSourceEvents.OnRewardedVideoWatched(new IronSourcePlacement());
    }

    public void showOfferwall()
    {
        IronSourceEvents.OnOfferwallClosed();
    }
}

public static class IronSourceAdUnits
{
    public const string REWARDED_VIDEO = "rewardedvideo";
    public const string OFFERWALL = "offerwall";
}

public class IronSourceError
{
}

/// <summary>
/// The default placement: no name, and no reward set on it.
/// </summary>
public class IronSourcePlacement
{
    public string getPlacementName()
    {
        return null;
    }

    public string getRewardName()
    {
        return null;
    }

    public int getRewardAmount()
    {
        return 0;
    }
}

public class IronSourceEvents : MonoBehaviour
{
    public static event Action onRewardedVideoAdOpenedEvent;
    public static event Action onRewardedVideoAdClosedEvent;
    public static event Action<bool> onRewardedVideoAvailabilityChangedEvent;
    public static event Action onRewardedVideoAdStartedEvent;
    public static event Action onRewardedVideoAdEndedEvent;
    public static event Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent;
    public static event Action<IronSourceError> onRewardedVideoAdShowFailedEvent;
    public static event Action onOfferwallClosedEvent;
    public static event Action onOfferwallOpenedEvent;
    public static event Action<IronSourceError> onOfferwallShowFailedEvent;
    public static event Action<Dictionary<string, object>> onOfferwallAdCreditedEvent;
    public static event Action<IronSourceError> onGetOfferwallCreditsFailedEvent;
    public static event Action<bool> onOfferwallAvailableEvent;

    internal static void OnStarted(bool rewardedVideo, bool offerwall)
    {
        PluginCallbacks.Post(() =>
        {
            if (rewardedVideo && onRewardedVideoAvailabilityChangedEvent != null)
                onRewardedVideoAvailabilityChangedEvent(true);
            if (offerwall && onOfferwallAvailableEvent != null)
                onOfferwallAvailableEvent(true);
        });
    }

    internal static void OnRewardedVideoWatched(IronSourcePlacement placement)
    {
        PluginCallbacks.Post(() =>
        {
            Raise(onRewardedVideoAdOpenedEvent);
            Raise(onRewardedVideoAdStartedEvent);
            Raise(onRewardedVideoAdEndedEvent);
            if (onRewardedVideoAdRewardedEvent != null)
                onRewardedVideoAdRewardedEvent(placement);
            Raise(onRewardedVideoAdClosedEvent);
        });
    }

    internal static void OnOfferwallClosed()
    {
        PluginCallbacks.Post(() =>
        {
            Raise(onOfferwallOpenedEvent);
            Raise(onOfferwallClosedEvent);
        });
    }

    private static void Raise(Action handlers)
    {
        if (handlers != null)
            handlers();
    }
}
