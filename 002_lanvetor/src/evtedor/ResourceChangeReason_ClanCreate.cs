/*
 * A parameterless reason case tagged "ClanCreate" and passing index 61.
 */
namespace evtedor
{
public sealed class ResourceChangeReason_ClanCreate : global::evtedor.ResourceChangeReason
	{
		public ResourceChangeReason_ClanCreate() : base(61)
		{
		}
		public override string getTag()
		{
			return "ClanCreate";
		}
}
}
