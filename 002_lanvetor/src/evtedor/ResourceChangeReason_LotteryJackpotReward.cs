/*
 * A parameterless reason case with tag "LotteryJackpotReward" and index 90; everything else is
 * inherited.
 */
namespace evtedor
{
public sealed class ResourceChangeReason_LotteryJackpotReward : global::evtedor.ResourceChangeReason
	{
		public ResourceChangeReason_LotteryJackpotReward() : base(90)
		{
		}
		public override string getTag()
		{
			return "LotteryJackpotReward";
		}
}
}
