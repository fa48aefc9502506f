/*
 * A parameterless reason case with tag "ClanWarReward" and index 65; everything else is inherited.
 */
namespace evtedor
{
public sealed class ResourceChangeReason_ClanWarReward : global::evtedor.ResourceChangeReason
	{
		public ResourceChangeReason_ClanWarReward() : base(65)
		{
		}
		public override string getTag()
		{
			return "ClanWarReward";
		}
}
}
