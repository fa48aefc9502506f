/*
 * A parameterless reason case tagged "ClanDonate" and passing index 62.
 */
namespace evtedor
{
public sealed class ResourceChangeReason_ClanDonate : global::evtedor.ResourceChangeReason
	{
		public ResourceChangeReason_ClanDonate() : base(62)
		{
		}
		public override string getTag()
		{
			return "ClanDonate";
		}
}
}
