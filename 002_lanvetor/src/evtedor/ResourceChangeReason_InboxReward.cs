/*
 * A parameterless reason case tagged "InboxReward" and passing index 72.
 */
namespace evtedor
{
public sealed class ResourceChangeReason_InboxReward : global::evtedor.ResourceChangeReason
	{
		public ResourceChangeReason_InboxReward() : base(72)
		{
		}
		public override string getTag()
		{
			return "InboxReward";
		}
}
}
