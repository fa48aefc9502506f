/*
 * Watches one ad placement through the AdsManager singleton. It subscribes to availability, reward
 * and close events in the constructor and turns each one into a call to an optional callback
 * without arguments. The callback can then check IsAvailable. Dispose must be called to
 * unsubscribe, because the singleton's events otherwise keep this watcher alive.
 */
using System;
using UnityEngine;

namespace Evtedor.Ads
{
	public class AdWatcher
	{
        private Action onAdChanged;
        private AdsManager.AdPlacements placement;

		public AdWatcher (AdsManager.AdPlacements placement, Action onAdChanged = null)
		{
			this.onAdChanged = onAdChanged;
            this.placement = placement;

			AdsManager.Instance.OnAdAvailableEvent += OnAdAvailble;
			AdsManager.Instance.OnRewardEvent += OnRewardAd;
			AdsManager.Instance.OnAdClosedEvent += OnAdClosed;
		}

		public void Dispose()
		{
			AdsManager.Instance.OnAdAvailableEvent -= OnAdAvailble;
			AdsManager.Instance.OnRewardEvent -= OnRewardAd;
			AdsManager.Instance.OnAdClosedEvent -= OnAdClosed;
            onAdChanged = null;
		}

        public bool IsAvailable()
        {
            return AdsManager.Instance.IsAdAvailable(placement);
        }

		private void OnAdAvailble (string placementType, bool isAvailble)
		{
			UpdateOffer();
		}

		private void OnRewardAd (string adContentId)
		{
			UpdateOffer();
		}

		private void OnAdClosed ()
		{
			UpdateOffer();
		}

		private void UpdateOffer()
		{
			if(onAdChanged !=null)
			onAdChanged();
		}
	}
}
