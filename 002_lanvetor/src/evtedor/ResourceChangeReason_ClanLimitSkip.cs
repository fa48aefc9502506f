/*
 * A parameterless reason case with tag "ClanLimitSkip" and index 63; everything else is inherited.
 */
namespace evtedor
{
public sealed class ResourceChangeReason_ClanLimitSkip : global::evtedor.ResourceChangeReason
	{
		public ResourceChangeReason_ClanLimitSkip() : base(63)
		{
		}
		public override string getTag()
		{
			return "ClanLimitSkip";
		}
}
}
