/*
 * A parameterless reason case with tag "DockResources" and index 76; everything else is inherited.
 */
namespace evtedor
{
public sealed class ResourceChangeReason_DockResources : global::evtedor.ResourceChangeReason
	{
		public ResourceChangeReason_DockResources() : base(76)
		{
		}
		public override string getTag()
		{
			return "DockResources";
		}
}
}
