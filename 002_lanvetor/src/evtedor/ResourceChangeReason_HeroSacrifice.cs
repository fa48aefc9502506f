/*
 * A parameterless reason case with tag "HeroSacrifice" and index 84; everything else is inherited.
 */
namespace evtedor
{
public sealed class ResourceChangeReason_HeroSacrifice : global::evtedor.ResourceChangeReason
	{
		public ResourceChangeReason_HeroSacrifice() : base(84)
		{
		}
		public override string getTag()
		{
			return "HeroSacrifice";
		}
}
}
