/*
 * A parameterless reason case with tag "LevelUpHeroAbility" and index 83; everything else is
 * inherited.
 */
namespace evtedor
{
public sealed class ResourceChangeReason_LevelUpHeroAbility : global::evtedor.ResourceChangeReason
	{
		public ResourceChangeReason_LevelUpHeroAbility() : base(83)
		{
		}
		public override string getTag()
		{
			return "LevelUpHeroAbility";
		}
}
}
