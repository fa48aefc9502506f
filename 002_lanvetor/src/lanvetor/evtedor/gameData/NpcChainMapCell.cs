/*
 * Adds no members, and the raw value goes straight to GlobalMapCell's constructor.
 */
namespace lanvetor.evtedor.gameData
{
#pragma warning disable 109, 114, 219, 429, 168, 162

public class NpcChainMapCell : global::lanvetor.evtedor.gameData.GlobalMapCell, global::lanvetor.IDispatcher {
    public NpcChainMapCell(object value) : base(value)
	{
    }
}


}
