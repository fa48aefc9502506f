/*
 * A parameterless reason case tagged "DailyReward" and passing index 77.
 */
namespace evtedor
{
public sealed class ResourceChangeReason_DailyReward : global::evtedor.ResourceChangeReason
	{
		public ResourceChangeReason_DailyReward() : base(77)
		{
		}
		public override string getTag()
		{
			return "DailyReward";
		}
}
}
