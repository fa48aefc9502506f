/*
 * A parameterless reason case with tag "ClanwarAttackMaterialSpend" and index 69; everything else
 * is inherited.
 */
namespace evtedor
{
public sealed class ResourceChangeReason_ClanwarAttackMaterialSpend : global::evtedor.ResourceChangeReason
	{
		public ResourceChangeReason_ClanwarAttackMaterialSpend() : base(69)
		{
		}
		public override string getTag()
		{
			return "ClanwarAttackMaterialSpend";
		}
}
}
