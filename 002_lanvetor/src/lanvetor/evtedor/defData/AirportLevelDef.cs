/*
 * Passes the source object straight to MapItemLevelDef and adds no fields of its own.
 */
using lanvetor.evtedor.defData;

namespace lanvetor.evtedor.defData
{
	public class AirportLevelDef:MapItemLevelDef
	{
			public AirportLevelDef( object value ) : base(value)
			{
			}
		}
}
