// Stand-in for the ad network's server-to-server callback that credits a watched rewarded video. The
// ad SDK stand-ins play every video they show to its end, so each video the player started
// (`startWatchVideoAd`, which the shared logic keeps as the current ad) is credited: the answer to
// the batch that started it brings a `videoReward` service, which the shared logic uses
// (`VideoRewardServiceHandler`) on the client and, through the client's `useServices`, on the server.
using System.Collections.Generic;

namespace GameServer
{
	public partial class GameServer
	{
		private int _lastServiceId;

		/// <summary>The batch answer, with a videoReward service when a started video waits for its credit.</summary>
		private string WithVideoReward(User user, string batchAnswer)
		{
			if (batchAnswer != "{}")
				return batchAnswer;
			var videoData = haxe.root.Reflect.field(haxe.root.Reflect.field(user.Context.storage.data, "self"), "rewardedVideoData");
			if (videoData == null || haxe.root.Reflect.field(videoData, "currentAdContentId") == null)
				return batchAnswer;
			var pending = user.Context.serviceProcessor.serviceResults;
			for (var i = 0; i < pending.length; i++)
				if (haxe.lang.Runtime.toString(haxe.root.Reflect.field(pending[i], "type")) == "videoReward")
					return batchAnswer;
			var services = haxe.Json.parse(Json(new[]
			{
				new Dictionary<string, object> { { "id", (++_lastServiceId).ToString() }, { "type", "videoReward" }, { "data", new Dictionary<string, object>() } }
			}));
			user.Context.addServices((haxe.root.Array) services);
			return "{\"services\":" + haxe.Json.stringify(services) + "}";
		}
	}
}
