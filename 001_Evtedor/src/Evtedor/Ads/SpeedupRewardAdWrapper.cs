/*
 * Starts a BuildingSpeedup rewarded video and passes the target map item id to AdsManager under
 * the key MapItemArgID.
 */
using System.Collections.Generic;
using Evtedor.Ads;
using UnityEngine.UI;

namespace Evtedor.Ads
{
	internal class SpeedupRewardAdWrapper 
    {
        public static readonly string MapItemArgID = "mapItem";

        public static void StartWatch(int mapItemId)
        {
            Dictionary<string, int> args = new Dictionary<string, int>();

			// The reward handling can read the id back under this key.
			args[MapItemArgID] = mapItemId;

            AdsManager.Instance.ShowVideoAd(AdsManager.AdPlacements.BuildingSpeedup, args);
        }
    }
}
