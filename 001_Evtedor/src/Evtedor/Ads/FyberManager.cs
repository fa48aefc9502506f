/*
 * Base for the Fyber ad providers. It starts the Fyber SDK once, keeps the SDK user id matched to
 * the local player, and turns Fyber callbacks into the provider-level availability notice. The
 * settings object is static, so the first subclass to initialize starts the SDK and every later
 * instance only updates the user id. Each instance hooks the static FyberCallback events, so every
 * subclass receives every ad format and must filter by format in its OnAdAvailable,
 * OnAdNotAvailable and OnAdStarted overrides. Show does anything only after a subclass has stored
 * an ad object.
 */
using FyberPlugin;
using Elravan.Log;
using Evtedor.Services.ModelServices.Events;
using lanvetor.evtedor.defData;
using System;
using Evtedor.Configuration;
using Evtedor.SharedLogic;
using UnityEngine;

namespace Evtedor.Ads
{
    public abstract class FyberManager : AdProvider, IEventSubscriber
    {
        /// <summary>
        /// These defaults are used only when the config value is null or empty. Because they are
        /// static, an override taken from config by one instance is seen by all.
        /// </summary>
        private static string _appId = "YOUR_FYBER_APP_ID";
        private static string _securityToken = "YOUR_FYBER_SECURITY_TOKEN";

        /// <summary>
        /// Null until the first Init. It decides whether Init starts the SDK or only refreshes the
        /// user.
        /// </summary>
        private static Settings _settings;
        protected Ad _ad;
        
        protected bool _isAdAvailable;

        public ISharedLogic SharedLogic
        {
            get { return Use<ISharedLogic>(); }
        }

        public override void Init()
        {
            base.Init();
            
            if (_settings == null)
            {
                if (!string.IsNullOrEmpty(Config.Instance.FyberAppId))
                {
                    _appId = Config.Instance.FyberAppId;
                }

                if (!string.IsNullOrEmpty(Config.Instance.FyberSecurityToken))
                {
                    _securityToken = Config.Instance.FyberSecurityToken;
                }
                
                User.SetGdprConsent(true);

                // The SDK starts with the player id shared logic holds at this moment. DataInited
                // sends the id again once data is loaded.
                _settings = Fyber.With(_appId)
                    .WithUserId(SharedLogic.Data.self.userId)
                    .WithSecurityToken(_securityToken)
                    .Start();
                
                _settings.NotifyUserOnCompletion(true);
                _settings.NotifyUserOnReward(true);
            }
            else
            {
                UpdateUser();
            }

            FyberCallback.NativeError += OnNativeExceptionReceived;
            FyberCallback.AdAvailable += OnAdAvailable;
            FyberCallback.AdNotAvailable += OnAdNotAvailable;
            FyberCallback.RequestFail += OnBrandEngageRequestErrorReceived;
            FyberCallback.AdStarted += OnAdStarted;
            
            // Sending the id again on DataInitedEvent keeps the SDK user matched when player data
            // arrives after Init.
            Use<IEventDispatcher>().Subscribe<DataInitedEvent>(this, DataInited);
        }

        private void DataInited(DataInitedEvent dataInitedEvent)
        {
            UpdateUser();
        }

        private void UpdateUser()
        {
            Tracer.Log($"Fyber user chanded: to {SharedLogic.Data.self.userId}");
            _settings.UpdateUserId(SharedLogic.Data.self.userId);
            User.SetGdprConsent(true);
        }

        protected abstract void OnAdAvailable(Ad ad);

        protected abstract void OnAdNotAvailable(AdFormat adFormat);

        protected abstract void OnAdStarted(Ad ad);

        private void OnNativeExceptionReceived(string message)
        {
            Tracer.LogWarning("FyberError: " + message);
        }
		
        protected virtual void OnRequestResponseReceived(bool offersAvailable)
        {
            // IsAdAvailable reports this flag. The notice passes a new list holding every
            // registered content option, so listeners can change the list without touching
            // ContentOptions.
            _isAdAvailable = offersAvailable;

            var contents = new System.Collections.Generic.List<AdContentOptionDef>();
            contents.AddRange(ContentOptions.Values);
            
            OnAdAvailable(contents, offersAvailable);
        }

        private void OnBrandEngageRequestErrorReceived(RequestError error)
        {
            Tracer.LogWarning("FyberError: " + error.Description);
        }

        public override void Show(AdContentOptionDef adContent)
        {
            // With no stored ad the call does nothing, not even base.Show.
            if (_ad != null)
            {
                if (adContent != null && adContent.id != null && _ad.PlacementId != null)
                {
                    Tracer.Log("Fyber: Show fyber ad: " + adContent.id + " with placment id: " + _ad.PlacementId);
                }

                base.Show(adContent);

                _ad.Start();
            }
        }

        public override bool IsAdAvailable(AdContentOptionDef adContent)
        {
            // The argument is ignored: one flag covers every content option of this provider.
            return _isAdAvailable;
        }

        protected override void OnDispose ()
        {
            base.OnDispose ();
            
            // These removals match the subscriptions in Init. The callbacks are static, so they
            // would otherwise keep reaching a disposed instance.
            FyberCallback.NativeError -= OnNativeExceptionReceived;
            FyberCallback.AdAvailable -= OnAdAvailable;
            FyberCallback.AdNotAvailable -= OnAdNotAvailable;
            FyberCallback.RequestFail -= OnBrandEngageRequestErrorReceived;
            FyberCallback.AdStarted -= OnAdStarted;
            Use<IEventDispatcher>().Release(this);
        }
    }
}
