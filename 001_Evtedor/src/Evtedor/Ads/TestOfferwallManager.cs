/*
 * Simulated offerwall provider that uses no ad SDK. Availability runs on timers, and the wall is a
 * TestAdOfferWallDialog whose events drive reward and close. It reports availability two seconds
 * after Init, marks itself unavailable when shown, and reports availability again five seconds
 * after each close. A reward is granted at once, or after the number of seconds the dialog passes.
 */
using System.Collections;
using System.Collections.Generic;
using Elravan.Common;
using Elravan.Log;
using Evtedor.Services.ViewServices;
using lanvetor.evtedor.defData;
using UnityEngine;

namespace Evtedor.Ads
{
    [CreateMonoObject("TestOfferwallManager", true)]
    public class TestOfferwallManager : AdProvider, ITestOfferwallManager
    {
        private bool _isAdAvailble;
        
        public override void Init()
        {
            base.Init();
            
            StartCoroutine(onInitWait());
        }

        protected override void OnDispose()
        {
            base.OnDispose();

            Tracer.Log("TestAd Manager Terminated");
        }

        public override bool IsAdAvailable(AdContentOptionDef args)
        {
            return _isAdAvailble;
        }

        public override string Provider
        {
            get { return "testAdOfferwall"; }
        }

        public override void Show(AdContentOptionDef args)
        {
            Tracer.Log("Showing ad");
            // The flag is cleared before the dialog opens, so IsAdAvailable returns false until
            // the next timed notice.
            _isAdAvailble = false;
            base.Show(args);

            TestAdOfferWallDialog dialog = Use<IGuiManager>().ShowDialog<TestAdOfferWallDialog>();
            // Closing the dialog goes to OnClosed, which schedules the next availability notice.
            dialog.OnAdCloseEvent += OnClosed;
            dialog.OnOfferCompleteNowEvent += Dialog_OnOfferCompleteNowEvent;
            dialog.OnOfferCompleteWaitEvent += Dialog_OnOfferCompleteWaitEvent;
            dialog.OnOfferCompleteOther1Event += Dialog_OnOfferCompleteOther1Event;
            dialog.OnOfferCompleteOther2Event += Dialog_OnOfferCompleteOther2Event;
        }

        private void Dialog_OnOfferCompleteOther2Event()
        {
        }

        private void Dialog_OnOfferCompleteOther1Event()
        {
        }

        private void Dialog_OnOfferCompleteWaitEvent(int reward, int second)
        {
            // For example, second = 10 calls OnReward ten seconds after the dialog event.
            StartCoroutine(RewardAfterSeconds(second));
        }

        private void Dialog_OnOfferCompleteNowEvent(int reward)
        {
            OnReward();
        }

        protected void OnWatched()
        {
        }

        protected override void OnReward(bool checkIsWatched = true)
        {
            // Clears the inherited watched flag, then calls the base reward with no arguments, so
            // it gets the default checkIsWatched of true.
            _isWatched = false;
            base.OnReward();
            Tracer.Log("TestAdfferWall Reward:");
        }

        protected override void OnClosed()
        {
            base.OnClosed();
            // Every close starts the five-second timer in RequestOfferwall. When it ends, the flag
            // is set and listeners are notified again.
            StartCoroutine(RequestOfferwall());
        }

        private IEnumerator onInitWait()
        {
            yield return new WaitForSeconds(2);
            var contents = new System.Collections.Generic.List<AdContentOptionDef>();
            contents.AddRange(ContentOptions.Values);
            _isAdAvailble = true;
            // All registered content options are reported as available together.
            OnAdAvailable(contents, _isAdAvailble);
        }

        private IEnumerator RequestOfferwall()
        {
            yield return new WaitForSeconds(5);

            _isAdAvailble = true;
            var contents = new System.Collections.Generic.List<AdContentOptionDef>();
            contents.AddRange(ContentOptions.Values);
            OnAdAvailable(contents, _isAdAvailble);
        }

        private IEnumerator RewardAfterSeconds(int seconds)
        {
            yield return new WaitForSeconds(seconds);
            OnReward();
        }
    }
}
