/*
 * A parameterless reason case with tag "ClanPerkResearchSpeedup" and index 66; all other behaviour
 * is inherited.
 */
namespace evtedor
{
public sealed class ResourceChangeReason_ClanPerkResearchSpeedup : global::evtedor.ResourceChangeReason
	{
		public ResourceChangeReason_ClanPerkResearchSpeedup() : base(66)
		{
		}
		public override string getTag()
		{
			return "ClanPerkResearchSpeedup";
		}
}
}
