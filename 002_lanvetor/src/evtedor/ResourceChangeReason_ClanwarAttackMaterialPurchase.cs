/*
 * A parameterless reason case with tag "ClanwarAttackMaterialPurchase" and index 68; all other
 * behaviour is inherited.
 */
namespace evtedor
{
public sealed class ResourceChangeReason_ClanwarAttackMaterialPurchase : global::evtedor.ResourceChangeReason
	{
		public ResourceChangeReason_ClanwarAttackMaterialPurchase() : base(68)
		{
		}
		public override string getTag()
		{
			return "ClanwarAttackMaterialPurchase";
		}
}
}
