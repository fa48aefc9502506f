/*
 * A parameterless reason case with tag "ClanFactorySpeedup" and index 67; everything else is
 * inherited.
 */
namespace evtedor
{
public sealed class ResourceChangeReason_ClanFactorySpeedup : global::evtedor.ResourceChangeReason
	{
		public ResourceChangeReason_ClanFactorySpeedup() : base(67)
		{
		}
		public override string getTag()
		{
			return "ClanFactorySpeedup";
		}
}
}
