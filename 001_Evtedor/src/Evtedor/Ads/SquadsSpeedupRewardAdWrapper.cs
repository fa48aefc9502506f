/*
 * Starts a SquadsSpeedup rewarded video through the AdsManager singleton with an empty argument
 * dictionary.
 */
using System.Collections.Generic;
using Evtedor.Ads;
using UnityEngine.UI;

namespace Evtedor.Ads
{
	internal class SquadsSpeedupRewardAdWrapper 
    {

        public static void StartWatch()
        {
            Dictionary<string, int> args = new Dictionary<string, int>();

            AdsManager.Instance.ShowVideoAd(AdsManager.AdPlacements.SquadsSpeedup, args);
        }
    }
}
