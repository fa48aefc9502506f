/*
 * A parameterless reason case with tag "TransformHeroAbility" and index 82; everything else is
 * inherited.
 */
namespace evtedor
{
public sealed class ResourceChangeReason_TransformHeroAbility : global::evtedor.ResourceChangeReason
	{
		public ResourceChangeReason_TransformHeroAbility() : base(82)
		{
		}
		public override string getTag()
		{
			return "TransformHeroAbility";
		}
}
}
