/*
 * A parameterless reason case tagged "ChangeName" and passing index 75.
 */
namespace evtedor
{
public sealed class ResourceChangeReason_ChangeName : global::evtedor.ResourceChangeReason
	{
		public ResourceChangeReason_ChangeName() : base(75)
		{
		}
		public override string getTag()
		{
			return "ChangeName";
		}
}
}
