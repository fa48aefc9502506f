/*
 * Same shape as NpcChainMapCell: it adds no members and passes the raw value to GlobalMapCell's
 * constructor.
 */
namespace lanvetor.evtedor.gameData
{
#pragma warning disable 109, 114, 219, 429, 168, 162

public class NpcChainMapHeroCell : global::lanvetor.evtedor.gameData.GlobalMapCell, global::lanvetor.IDispatcher {
    public NpcChainMapHeroCell(object value) : base(value)
	{
    }
}


}
