/*
 * A parameterless reason case tagged "Tutorial" and passing index 59.
 */
namespace evtedor
{
public sealed class ResourceChangeReason_Tutorial : global::evtedor.ResourceChangeReason
	{
		public ResourceChangeReason_Tutorial() : base(59)
		{
		}
		public override string getTag()
		{
			return "Tutorial";
		}
}
}
