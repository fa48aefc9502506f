/*
 * A parameterless reason case with tag "FacebookReward" and index 57; everything else is
 * inherited.
 */
namespace evtedor
{
public sealed class ResourceChangeReason_FacebookReward : global::evtedor.ResourceChangeReason
	{
		public ResourceChangeReason_FacebookReward() : base(57)
		{
		}
		public override string getTag()
		{
			return "FacebookReward";
		}
}
}
