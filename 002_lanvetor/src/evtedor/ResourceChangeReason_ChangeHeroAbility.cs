/*
 * A parameterless reason case with tag "ChangeHeroAbility" and index 81; all other behaviour is
 * inherited.
 */
namespace evtedor
{
public sealed class ResourceChangeReason_ChangeHeroAbility : global::evtedor.ResourceChangeReason
	{
		public ResourceChangeReason_ChangeHeroAbility() : base(81)
		{
		}
		public override string getTag()
		{
			return "ChangeHeroAbility";
		}
}
}
