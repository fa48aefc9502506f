/*
 * A parameterless reason case with tag "LotteryReward" and index 87; everything else is inherited.
 */
namespace evtedor
{
public sealed class ResourceChangeReason_LotteryReward : global::evtedor.ResourceChangeReason
	{
		public ResourceChangeReason_LotteryReward() : base(87)
		{
		}
		public override string getTag()
		{
			return "LotteryReward";
		}
}
}
