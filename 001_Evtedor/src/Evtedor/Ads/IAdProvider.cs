/*
 * Contract for one ad network: it keeps content options keyed by string, answers whether an ad is
 * available, shows and claims ads, and names itself through Provider.
 */
using System;
using System.Collections.Generic;
using Elravan.Common;
using lanvetor.evtedor.defData;

namespace Evtedor.Ads
{
    public interface IAdProvider : IServiceBase
    {
        /// <summary>
        /// Carries a list of content options and a bool flag.
        /// </summary>
        event Action<List<AdContentOptionDef>, bool> AdAvailableEvent;
        event Action<AdContentOptionDef> RewardEvent;
        event Action<AdContentOptionDef, bool> AdClosedEvent;

        Dictionary<string, AdContentOptionDef> ContentOptions { get; }

        bool IsAdAvailable(AdContentOptionDef adContent);
        void AddContentOption(AdContentOptionDef placement);
        void Init();
        void Show(AdContentOptionDef adContent);
        void Claim(AdContentOptionDef adContent);

        string Provider { get; }
    }
}
