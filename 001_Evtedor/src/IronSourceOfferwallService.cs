/*
 * Offerwall provider backed by the IronSource SDK, which hooks the SDK's events when its container
 * is set. It does not cache availability: IsAdAvailable asks the SDK directly. The availability
 * notice is sent on SDK events, when a content option is added, and after a failed or closed wall
 * by querying the SDK again. Rewards come from the shared logic's OfferwallAwardReceived and are
 * credited to the last added content option. Closing a wall also calls RequestAward.
 */
using System.Collections.Generic;
using Elravan.Common;
using Elravan.Log;
using Evtedor.Ads;
using lanvetor.evtedor.defData;
using UnityEngine;

[CreateMonoObject("IronSourceEvents", true)]
[RequireComponent(typeof(IronSourceEvents))]
public class IronSourceOfferwallService : AdProvider, IIronSourceOfferwallService
{
    public override void OnContainerSet()
    {
        base.OnContainerSet();

        Use<Evtedor.SharedLogic.ISharedLogic>().OfferwallAwardReceived += OfferwallAwardReceived;
        
        IronSourceEvents.onOfferwallClosedEvent += OfferwallClosedEvent;
        IronSourceEvents.onOfferwallOpenedEvent += OfferwallOpenedEvent;
        IronSourceEvents.onOfferwallShowFailedEvent += OfferwallShowFailedEvent;
        IronSourceEvents.onOfferwallAdCreditedEvent += OfferwallAdCreditedEvent;
        IronSourceEvents.onGetOfferwallCreditsFailedEvent += GetOfferwallCreditsFailedEvent;
        IronSourceEvents.onOfferwallAvailableEvent += OfferwallAvailableEvent;
        
    }

    private void OfferwallAvailableEvent(bool isAvail)
    {
        Tracer.Log($"IS: OfferwallAvailable={isAvail}");
        var contents = new List<AdContentOptionDef>();
        contents.AddRange(ContentOptions.Values);
        OnAdAvailable(contents, isAvail);
    }

    private void GetOfferwallCreditsFailedEvent(IronSourceError error)
    {
        Tracer.LogWarning($"IS: OfferwallError={error.ToString()}");
    }

    private void OfferwallAdCreditedEvent(Dictionary<string, object> obj)
    {
        Tracer.Log($"IS: OfferwallAdCreditedEvent");
    }

    private void OfferwallShowFailedEvent(IronSourceError error)
    {
        Tracer.LogWarning($"IS: OfferwallShowError={error.ToString()}");
        // After a failed show the SDK is queried again, so listeners learn whether the wall is
        // still offered.
        OfferwallAvailableEvent(IronSource.Agent.isOfferwallAvailable());
    }

    private void OfferwallOpenedEvent()
    {
        Tracer.Log($"IS: OfferwallOpenedEvent");
    }

    private void OfferwallClosedEvent()
    {
        Tracer.Log($"IS: OfferwallClosedEvent");
        // Availability is refreshed before OnClosed and RequestAward, so listeners already have
        // the new state when the close is reported.
        OfferwallAvailableEvent(IronSource.Agent.isOfferwallAvailable());
        OnClosed();
        RequestAward();
    }

    private void OfferwallAwardReceived(int amount, string currency)
    {
        // Awards received before any content option was added are ignored.
        if (ShowingContent != null)
        {
            Tracer.Log("Server: OfferwallAwardReceived: " + amount + ", " + currency);

            Manager.RegisterReward(amount, ShowingContent);
        }
    }

    public override void AddContentOption(AdContentOptionDef placement)
    {
        base.AddContentOption(placement);
        // The latest added option becomes the credit target, and its availability is reported at
        // once from the SDK instead of waiting for an event.
        ShowingContent = placement;
        OfferwallAvailableEvent(IronSource.Agent.isOfferwallAvailable());
    }

    public override void Show(AdContentOptionDef adContent)
    {
        Tracer.Log("IS: Show offerWall: " + adContent.id + " with placment id: ");
        base.Show(adContent);

        // The dynamic user id is set from the current player data just before every show.
        ReSetUserId();
        IronSource.Agent.showOfferwall();
    }

    private void ReSetUserId()
    {
        var userId = Use<Evtedor.SharedLogic.ISharedLogic>().Data.self.userId;
        IronSource.Agent.setDynamicUserId(userId);
        Tracer.Log($"IS: setUserId: '{userId}', AdvertisingId: '{IronSource.Agent.getAdvertiserId()}'");
    }

    public override bool IsAdAvailable(AdContentOptionDef adContent)
    {
        // Returns false for options that name another provider, even when the SDK has an offerwall
        // ready.
        return adContent.adProvider == Provider && IronSource.Agent.isOfferwallAvailable();
    }

    public override string Provider
    {
        get { return "ironSourceOfferwall"; }
    }
}
