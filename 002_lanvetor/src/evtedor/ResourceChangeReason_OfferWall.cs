/*
 * A parameterless reason case tagged "OfferWall" and passing index 78.
 */
namespace evtedor
{
public sealed class ResourceChangeReason_OfferWall : global::evtedor.ResourceChangeReason
	{
		public ResourceChangeReason_OfferWall() : base(78)
		{
		}
		public override string getTag()
		{
			return "OfferWall";
		}
}
}
