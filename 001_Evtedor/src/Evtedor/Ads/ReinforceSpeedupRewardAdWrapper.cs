/*
 * Starts a HireSpeedup rewarded video through the AdsManager singleton with an empty argument
 * dictionary.
 */
using System.Collections.Generic;
using Evtedor.Ads;
using UnityEngine.UI;

namespace Evtedor.Ads
{
    internal class ReinforceSpeedupRewardAdWrapper
    {

        public static void StartWatch()
        {
            Dictionary<string, int> args = new Dictionary<string, int>();

            AdsManager.Instance.ShowVideoAd(AdsManager.AdPlacements.HireSpeedup, args);
        }
    }
}
