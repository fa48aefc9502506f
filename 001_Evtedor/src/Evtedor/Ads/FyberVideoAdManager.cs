/*
 * Rewarded-video version of the Fyber provider. It requests a video on Init and after every
 * finish, stores the returned video ad for Show, and decides the outcome from the AdFinished
 * result. A fully watched video rewards, closes, re-requests and sends the game state batch. An
 * aborted video or a failed status first clears the last video offer data through shared-logic
 * commands, and closes and re-requests only inside that command's callback.
 */
using FyberPlugin;
using Elravan.Common;
using Elravan.Log;
using lanvetor.evtedor.defData;

namespace Evtedor.Ads
{
    [CreateMonoObject("FyberVideoAdManager", true)]
    public class FyberVideoAdManager : FyberManager, IFyberVideoAdManager
    {
        public override void Init()
        {
            base.Init();

            // base.Init must run first, because it starts the SDK or updates its user before the
            // request is sent.
            RequestVideo();
        }

        protected override void OnAdStarted(Ad ad)
        {
            if (ad.AdFormat == AdFormat.REWARDED_VIDEO)
            {                
                // Adding an events listener to receive ad result
                FyberCallback.AdFinished += OnAdFinished;
            }
        }

        public override string Provider
        {
            get { return "fyberVideoAd"; }
        }

        public void RequestVideo()
        {
            // No new request is made while a video is held. OnAdFinished clears the flag before it
            // re-requests.
            if (_isAdAvailable)
            {
                return;
            }

            RewardedVideoRequester.Create()
                .Request();
        }

        protected override void OnAdAvailable(Ad ad)
        {
            if (ad.AdFormat == AdFormat.REWARDED_VIDEO)
            {
                _ad = ad;
                OnRequestResponseReceived(true);
            }
        }

        protected override void OnAdNotAvailable(AdFormat adFormat)
        {
            if (adFormat == AdFormat.REWARDED_VIDEO)
            {
                OnRequestResponseReceived(false);
            }
        }
		
        protected override void OnRequestResponseReceived(bool offersAvailable)
        {
            if (offersAvailable)
            {
                Tracer.Log("Fyber Video Offer available");
            }
            else
            {
                Tracer.Log("Fyber no Video Offers available");
            }

            base.OnRequestResponseReceived(offersAvailable);
        }

        private void OnAdFinished(AdResult result)
        {
            Tracer.Log("Fyber: AdFinished with result status: " + result.Status.ToString());

            FyberCallback.AdFinished -= OnAdFinished;

            // The flag is cleared before any RequestVideo call below, so the request is not
            // skipped by its own availability check.
            _isAdAvailable = false;

            if (result.Status == AdStatus.OK)
            {
                // Under an OK status only these two messages are handled, and only CLOSE_FINISHED
                // grants the reward.
                if (result.Message == "CLOSE_FINISHED")
                {
                    OnReward();
                    
                    OnClosed();

                    RequestVideo();

                    GameStateManager.SendBatch(true);
                }
                else if (result.Message == "CLOSE_ABORTED")
                {
                    Tracer.LogWarning("FyberWarning: AdFinished aborted");

                    // Close and re-request wait for the command callback, so the offer data is
                    // cleared before the provider reports the close.
                    SharedLogic.Commands.ClearLastVideoOfferData(() =>
                        {
                            OnClosed();

                            RequestVideo();
                        }
                    );
                }
            }
            else
            {
                Tracer.LogWarning("FyberError: An unknown error has occurred");

                SharedLogic.Commands.ClearLastVideoOfferData(() =>
                        {
                            OnClosed();

                            RequestVideo();
                        }
                );
            }
        }

        protected override void OnDispose ()
        {
            base.OnDispose ();
            
            // Removes the finish handler in case the manager is disposed while a video is playing.
            FyberCallback.AdFinished -= OnAdFinished;
        }
    }
}
