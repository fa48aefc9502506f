/*
 * Two identity conversions: each returns the string it is given unchanged, with no checks.
 */
namespace evtedor._ReservedPerkEffectId
{
	public sealed class ReservedPerkEffectId_Impl_
	{
		public static string toPerkEffectId(string value)
		{
			return value;
		}
	}

	public sealed class ReservedPerkAliases_Impl_
	{
		public static string toPerkEffectAlias(string value)
		{
			return value;
		}
	}
}
