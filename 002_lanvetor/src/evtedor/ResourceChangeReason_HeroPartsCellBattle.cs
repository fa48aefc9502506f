/*
 * A parameterless reason case with tag "HeroPartsCellBattle" and index 91; everything else is
 * inherited.
 */
namespace evtedor
{
public sealed class ResourceChangeReason_HeroPartsCellBattle : global::evtedor.ResourceChangeReason
	{
		public ResourceChangeReason_HeroPartsCellBattle() : base(91)
		{
		}
		public override string getTag()
		{
			return "HeroPartsCellBattle";
		}
}
}
