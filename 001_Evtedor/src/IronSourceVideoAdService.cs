/*
 * Rewarded-video provider backed by the IronSource SDK. When its container is set it hooks the
 * video events, sets consent and the player id, and initializes the SDK with both the
 * rewarded-video and offerwall units. Availability comes from the SDK: change events, and queries
 * after a close or a failed show, are forwarded to listeners with every content option. A rewarded
 * event grants the reward and asks for the award. A failed show clears the last video offer data
 * before closing.
 */
using System.Collections.Generic;
using Elravan.Common;
using Elravan.Log;
using Evtedor.Ads;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.Events;

[CreateMonoObject("IronSourceEvents", true)]
[RequireComponent(typeof(IronSourceEvents))]
public class IronSourceVideoAdService : AdProvider, IIronSourceVideoAdService
{
    /// <summary>
    /// Public field passed to IronSource.Agent.init as the app key. Because it is public, Unity
    /// serializes it.
    /// </summary>
    public string Key = "YOUR_IRONSOURCE_APP_KEY";

    public override void OnContainerSet()
    {
        base.OnContainerSet();
        Tracer.Log($"IS: init");
        IronSourceEvents.onRewardedVideoAdOpenedEvent += RewardedVideoAdOpenedEvent;
        IronSourceEvents.onRewardedVideoAdClosedEvent += RewardedVideoAdClosedEvent;
        IronSourceEvents.onRewardedVideoAvailabilityChangedEvent += RewardedVideoAvailabilityChangedEvent;
        IronSourceEvents.onRewardedVideoAdStartedEvent += RewardedVideoAdStartedEvent;
        IronSourceEvents.onRewardedVideoAdEndedEvent += RewardedVideoAdEndedEvent;
        IronSourceEvents.onRewardedVideoAdRewardedEvent += RewardedVideoAdRewardedEvent;
        IronSourceEvents.onRewardedVideoAdShowFailedEvent += RewardedVideoAdShowFailedEvent;


        // These configuration calls run before init. The user id set here is the player id at this
        // moment, and Show sets the dynamic id again later.
        IronSource.Agent.shouldTrackNetworkState(true);
        IronSource.Agent.validateIntegration();
        IronSource.Agent.setConsent(true);
        IronSource.Agent.setUserId(Use<Evtedor.SharedLogic.ISharedLogic>().Data.self.userId);
        IronSource.Agent.init(Key, IronSourceAdUnits.REWARDED_VIDEO, IronSourceAdUnits.OFFERWALL);
    }

    public void ReSetUserId()
    {
        var userId = Use<Evtedor.SharedLogic.ISharedLogic>().Data.self.userId;
        IronSource.Agent.setDynamicUserId(userId);
        Tracer.Log($"IS: setUserId: '{userId}', AdvertisingId: '{IronSource.Agent.getAdvertiserId()}'");
    }

    private void RewardedVideoAdShowFailedEvent(IronSourceError error)
    {
        Tracer.LogWarning($"IS: ad show error: {error}");
        // Closing and the availability refresh wait for the command callback, so the offer data is
        // cleared first.
        Use<Evtedor.SharedLogic.ISharedLogic>().Commands.ClearLastVideoOfferData(() =>
            {
                OnClosed();
                RewardedVideoAvailabilityChangedEvent(IronSource.Agent.isRewardedVideoAvailable());
            }
        );
    }

    private void RewardedVideoAdRewardedEvent(IronSourcePlacement placement)
    {
        Tracer.Log($"IS: ad show completed. Need reward: {placement.getPlacementName()}:{placement.getRewardName()}:{placement.getRewardAmount()}");
        // The reward is granted on the SDK's rewarded event, not on close. A close on its own only
        // calls OnClosed and refreshes availability.
        OnReward();
        RequestAward();
    }

    private void RewardedVideoAdEndedEvent()
    {
        Tracer.Log("IS: video ended.");
    }

    private void RewardedVideoAdStartedEvent()
    {
        Tracer.Log("IS: video started.");
    }

    private void RewardedVideoAvailabilityChangedEvent(bool isAbailable)
    {
        Tracer.Log($"IS: video available={isAbailable}");

        var contents = new List<AdContentOptionDef>();
        contents.AddRange(ContentOptions.Values);
        OnAdAvailable(contents, isAbailable);
    }

    private void RewardedVideoAdClosedEvent()
    {
        Tracer.Log("IS: video closed.");
        OnClosed();
        RewardedVideoAvailabilityChangedEvent(IronSource.Agent.isRewardedVideoAvailable());
    }

    private void RewardedVideoAdOpenedEvent()
    {
        Tracer.Log("IS: video opened.");
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // Unity calls this on pause and on resume, and each change is passed to the SDK.
        IronSource.Agent.onApplicationPause(pauseStatus);
    }

    public override bool IsAdAvailable(AdContentOptionDef adContent)
    {
        // Same rule as the offerwall service: the option must name this provider and the SDK must
        // have a video ready.
        return adContent.adProvider == Provider && IronSource.Agent.isRewardedVideoAvailable();
    }

    public override void Show(AdContentOptionDef adContent)
    {
        var isAvailable = IronSource.Agent.isRewardedVideoAvailable();
        Tracer.Log($"IS: video Show {isAvailable}");
        // Without a ready video the method returns before base.Show. Otherwise base.Show runs only
        // after showRewardedVideo has been called.
        if (!isAvailable)
            return;
        ReSetUserId();
        IronSource.Agent.showRewardedVideo();
        base.Show(adContent);
    }

    public override string Provider
    {
        get { return "ironSourceAdVideo"; }
    }
}
