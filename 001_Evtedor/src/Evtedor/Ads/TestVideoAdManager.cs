/*
 * Simulated rewarded-video provider driven by a TestAdDialog instead of an ad SDK. It reports
 * every content option available two seconds after Init, becomes unavailable on Show, and after a
 * reward or a close waits five seconds before reporting availability again.
 */
using System.Collections;
using Elravan.Common;
using Elravan.Log;
using Evtedor.Services.ViewServices;
using lanvetor.evtedor.defData;
using UnityEngine;

namespace Evtedor.Ads
{
    [CreateMonoObject("TestVideoAdManager", true)]
    internal class TestVideoAdManager : AdProvider, ITestVideoAdManager
    {
        private bool _isAdAvailble;
        public override void Init()
        {
            Tracer.Log("test ad provider inilized ");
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
            get { return "testVideoAd"; }
        }

        public override void Show(AdContentOptionDef args)
        {
            Tracer.Log("Showing ad");
            // The flag is cleared before base.Show, so IsAdAvailable reports false while the
            // dialog is open.
            _isAdAvailble = false;
            base.Show(args);
            
            TestAdDialog dialog = Use<IGuiManager>().ShowDialog<TestAdDialog>();
            // If the dialog raises both events, two RequestVideo timers run and listeners get two
            // availability notices about five seconds later.
            dialog.OnAdWatchedEvent += OnReward;
            dialog.OnCloseEvent += OnClosed;
        }

        protected override void OnReward(bool checkIsWatched = true)
        {
            base.OnReward();

            StartCoroutine(RequestVideo());
        }

        protected override void OnClosed()
        {
            base.OnClosed();
            StartCoroutine(RequestVideo());
        }

        private IEnumerator onInitWait()
        {
            yield return new WaitForSeconds(2);
            var contents = new System.Collections.Generic.List<AdContentOptionDef>();
            contents.AddRange(ContentOptions.Values);
            _isAdAvailble = true;
            OnAdAvailable(contents, _isAdAvailble);
        }

        private IEnumerator RequestVideo()
        {
            // After the five-second wait the flag is set before the notice, so listeners that
            // query IsAdAvailable see true.
            yield return new WaitForSeconds(5);

            _isAdAvailble = true;
            var contents = new System.Collections.Generic.List<AdContentOptionDef>();
            contents.AddRange(ContentOptions.Values);
            OnAdAvailable(contents, _isAdAvailble);
        }
    }
}
