/*
 * Offerwall version of the Fyber provider. It requests an offerwall whenever a content option is
 * added or a previous wall finishes, stores the returned offerwall ad for Show, and listens for
 * the end of the wall. The reward is not read from the Fyber result. It arrives through the shared
 * logic's OfferwallAwardReceived event and is registered against the last added content option.
 * After a successful wall it sends the game state batch one second later.
 */
using System.Collections;
using FyberPlugin;
using Elravan.Common;
using Elravan.Log;
using lanvetor.evtedor.defData;
using UnityEngine;

namespace Evtedor.Ads
{
    [CreateMonoObject("FyberOfferwallManager", true)]
    public class FyberOfferwallManager : FyberManager, IFyberOfferwallManager
    {
        public override void Init()
        {
            base.Init();
            
            SharedLogic.OfferwallAwardReceived += OfferwallAwardReceived;
        }

        protected override void OnDispose()
        {
            FyberCallback.AdFinished -= OnAdFinished;
            SharedLogic.OfferwallAwardReceived -= OfferwallAwardReceived;
            base.OnDispose();
        }

        public override void AddContentOption(AdContentOptionDef placement)
        {
            base.AddContentOption(placement);

            // The most recently added option becomes the one that any later award is credited to.
            ShowingContent = placement;

            RequestOfferwall();
        }

        public void RequestOfferwall()
        {
            // No request is made while an offerwall is already held, so repeated AddContentOption
            // calls do not stack requests.
            if (_isAdAvailable)
            {
                return;
            }

            OfferWallRequester.Create()
                .CloseOnRedirect(false)
                .Request();
        }

        public override string Provider
        {
            get { return "fyberOfferwall"; }
        }

        protected override void OnAdAvailable(Ad ad)
        {
            if (ad.AdFormat == AdFormat.OFFER_WALL)
            {
                _ad = ad;
                OnRequestResponseReceived(true);
            }
        }
        
        protected override void OnAdNotAvailable(AdFormat adFormat)
        {
            if (adFormat == AdFormat.OFFER_WALL)
            {
                OnRequestResponseReceived(false);
            }
        }
		
        protected override void OnRequestResponseReceived(bool offersAvailable)
        {
            if (offersAvailable)
            {
                Tracer.Log("Fyber Offers Wall available");
            }
            else
            {
                Tracer.Log("Fyber no Offers Wall available");
            }

            base.OnRequestResponseReceived(offersAvailable);
        }
		
        protected override void OnAdStarted(Ad ad)
        {
            if (ad.AdFormat == AdFormat.OFFER_WALL)
            {
                // The handler is added on each start and removed on the first finish, so each run
                // of the wall produces one OnAdFinished call.
                FyberCallback.AdFinished += OnAdFinished;
            }
        }

        private void OnAdFinished(AdResult result)
        {
            FyberCallback.AdFinished -= OnAdFinished;

            Tracer.Log("Fyber: AdFinished with result status: " + result.Status.ToString());

            // The flag is cleared before RequestOfferwall below, so that method's early-return
            // check lets the new request through.
            _isAdAvailable = false;

            if (result.Status == AdStatus.OK)
            {
                // A successful finish waits one second, then calls SendBatch(true). An error
                // status skips this but still closes and re-requests.
                StartCoroutine(RequestCurrency(1));
            }
            else
            {
                Tracer.LogWarning("FyberError: An unknown error has occurred");
            }
            
            OnClosed();

            RequestOfferwall();
        }

        private IEnumerator RequestCurrency(float delay)
        {
            yield return new WaitForSeconds(delay);
            
            GameStateManager.SendBatch(true);
        }

        private void OfferwallAwardReceived(int amount, string currency)
        {
            // Awards that arrive before any content option has been added are ignored.
            if (ShowingContent != null)
            {
                Tracer.Log("Server: OfferwallAwardReceived: " + amount + ", " + currency);

                Manager.RegisterReward(amount, ShowingContent);
            }
        }

    }
}
