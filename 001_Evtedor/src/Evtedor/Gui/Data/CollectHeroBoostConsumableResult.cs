/*
 * Builds a parsed JSON object for a collected boost consumable from its def id and count.
 */
namespace Evtedor.Gui.Data
{
	using Facebook.MiniJSON;
	
	using haxe.lang;
	using haxe.root;
	using lanvetor.evtedor.gameData;
	using lanvetor.evtedor.defData;

    public class CollectHeroBoostConsumableResult 
    {
        public CollectHeroBoostConsumableResult(string consumableId, int count)
        {
            // Doubled braces are literal; count goes in unquoted.
            string json = string.Format("{{\"defId\":\"{0}\",\"count\":{1}}}", consumableId, count);
            heroBoostConsumable = haxe.Json.parse(json);
        }

        public object heroBoostConsumable{ get; set; }
	}
}
