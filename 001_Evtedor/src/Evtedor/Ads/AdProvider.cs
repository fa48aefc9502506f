/*
 * Base class for ad providers that handles the audio and event bookkeeping around showing one ad.
 * Init must run first because it creates the ContentOptions dictionary. Show records the content,
 * clears the watched flag and mutes only the sound and music channels that were not already muted.
 * A subclass then calls OnReward and OnClosed. OnClosed passes the watched flag to listeners,
 * resets the flag and unmutes only the channels Show muted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Evtedor.Ads.Config;
using Assets.Scripts.Evtedor.Audio;
using Elravan.Audio;
using Elravan.Common;
using Elravan.Configuration;
using Elravan.Log;
using lanvetor.evtedor.defData;
using UnityEngine;

namespace Evtedor.Ads
{
    public abstract class AdProvider : ServiceBaseMonoBehaviour, IAdProvider
    {
        /// <summary>
        /// Set by Show and passed to the reward and closed events, so it keeps pointing at the last
        /// shown content until the next Show.
        /// </summary>
        protected AdContentOptionDef ShowingContent;

        /// <summary>
        /// Limits the reward event to once per show when checkIsWatched is true, and reports the
        /// outcome to AdClosedEvent. Show and OnClosed reset it.
        /// </summary>
        protected bool _isWatched;

        /// <summary>
        /// Mute states captured in Show, so OnClosed leaves a channel muted if the player had
        /// already muted it before the ad.
        /// </summary>
        protected bool _soundMuted;
        protected bool _musicMuted;
        
        public Dictionary<string, AdContentOptionDef> ContentOptions { get; private set; }

        public abstract string Provider { get; }

        public event Action<List<AdContentOptionDef>, bool> AdAvailableEvent;
        public event Action<AdContentOptionDef> RewardEvent;
        public event Action<AdContentOptionDef, bool> AdClosedEvent;

        public IAdsManager Manager => Use<IAdsManager>();

        public virtual void AddContentOption(AdContentOptionDef placement)
        {
            // An assignment by id lets a duplicate id replace the earlier entry. Before Init,
            // ContentOptions is null and this throws.
            ContentOptions[placement.id] = placement;
        }

        protected virtual void OnAdAvailable(List<AdContentOptionDef> availableAds, bool isAvailable)
        {
            if (AdAvailableEvent != null)
            {
                AdAvailableEvent(availableAds, isAvailable);
            }
        }

        protected virtual void OnReward(bool checkIsWatched = true)
        {
            // Passing false bypasses the once-only guard, so the reward event can fire again for
            // the same show.
            if (!checkIsWatched || _isWatched == false)
            {
                _isWatched = true;
                if (RewardEvent != null)
                {
                    RewardEvent(ShowingContent);
                }
            }
        }

        protected virtual void OnClosed()
        {
            if (AdClosedEvent != null)
            {
                // Listeners receive the watched flag before the next line clears it.
                AdClosedEvent(ShowingContent, _isWatched);
            }

            _isWatched = false;

            if (!_soundMuted)
            {
                Mute(AudioTags.Sound, false, MuteStatus.DisablePlaying);
            }
            if (!_musicMuted)
            {
                Mute(AudioTags.Music, false, MuteStatus.None);
            }
        }

		public virtual void Init()
        {
            ContentOptions = new Dictionary<string, AdContentOptionDef>();
        }

        public virtual void Show(AdContentOptionDef adContent)
        {
            ShowingContent = adContent;
            _isWatched = false;

            _soundMuted = AudioSystem.Instance.IsMuteByTags(AudioTags.Sound);
            _musicMuted = AudioSystem.Instance.IsMuteByTags(AudioTags.Music);

            if (!_soundMuted)
            {
                Mute(AudioTags.Sound, true, MuteStatus.DisablePlaying);
            }
            if (!_musicMuted)
            {
                Mute(AudioTags.Music, true, MuteStatus.None);
            }
        }

        /// <summary>
        /// Adds the Mute flag to the given status when muting. For example, sound mutes with
        /// DisablePlaying|Mute and unmutes with DisablePlaying alone.
        /// </summary>
        void Mute(AudioTags tags, bool mute, MuteStatus defaultStatus)
        {
            MuteStatus mStatus = defaultStatus;
			if (mute)
            {
                mStatus |= MuteStatus.Mute;
            }
            AudioSystem.Instance.MuteSoundByTags(tags, mStatus);
        }

        public abstract bool IsAdAvailable(AdContentOptionDef adContent);

		/// <summary>
		/// Only logs; it grants nothing itself.
		/// </summary>
		public void Claim(AdContentOptionDef adContent)
		{
			Tracer.Log("reward was claimed", TagType.Ads);
		}

        protected void RequestAward()
        {
            StartCoroutine(RequestAwardPrivate());
        }

        /// <summary>
        /// Runs on this MonoBehaviour, so the send is lost if the object stops its coroutines
        /// within that second.
        /// </summary>
        private IEnumerator RequestAwardPrivate()
        {
            // give time to save data from ad 
            yield return new WaitForSeconds(1);
            GameStateManager.SendBatch(true);
        }

        protected override void OnDispose()
        {
            // Drops all subscribers before base disposal so listeners are not kept alive by this
            // provider.
            AdAvailableEvent = null;
            RewardEvent = null;
            AdClosedEvent = null;
            base.OnDispose();
        }
    }
}
