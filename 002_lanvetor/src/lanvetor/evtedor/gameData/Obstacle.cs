/*
 * Passes the raw value to MapItem's constructor and adds no members of its own.
 */
namespace lanvetor.evtedor.gameData
{
#pragma warning disable 109, 114, 219, 429, 168, 162

public class Obstacle : global::lanvetor.evtedor.gameData.MapItem, global::lanvetor.IDispatcher {
    public Obstacle(object value) : base(value)
	{
    }
}


}
