/*
 * Manages video ads by AdsManager.AdPlacements or by provider and content-option strings: it
 * checks availability, shows ads, registers, preprocesses and claims rewards through callbacks,
 * and raises string-keyed availability and reward events.
 */
using System;
using System.Collections.Generic;
using Elravan.Common;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.prizeReward;

namespace Evtedor.Ads
{
    public interface IAdsManager : IServiceBase
    {
        event Action<string, bool> OnAdAvailableEvent;
        event Action<string> OnRewardEvent;
        event Action OnAdClosedEvent;

        bool IsAdAvailable(AdsManager.AdPlacements placement);
        AdContentOptionDef GetAvailablePlacement(AdsManager.AdPlacements placement);
        /// <summary>
        /// args defaults to null, so callers may leave it out.
        /// </summary>
        void ShowVideoAd(AdsManager.AdPlacements placement, Dictionary<string, int> args = null);
        void ShowVideoAd(string provider, string contentOption);
        void RegisterReward(int reward, AdContentOptionDef adContentOption);
        PrizeReward[] GetPrizePack(string adContentId);
        void TryPreprocessRewards(string adContentId, Action cb);
        void ClaimReward(string adContentId, Action<bool> cb);
        void Trig111();
    }
}
