/*
 * Holds a DefData value and returns it from GetDefs.
 */
using lanvetor.evtedor.defData;

namespace Test.Validators
{
	public class DefDataProvider
	{
		private DefData _defs;

		public DefData GetDefs()
		{
			return _defs;
		}
	}
}
