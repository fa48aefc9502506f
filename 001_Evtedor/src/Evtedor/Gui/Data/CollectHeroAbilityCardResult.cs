/*
 * Builds a parsed JSON object for a collected ability card from its id and level.
 */
namespace Evtedor.Gui.Data
{
	using Facebook.MiniJSON;
	
	using haxe.lang;
	using haxe.root;
	using lanvetor.evtedor.gameData;
	using lanvetor.evtedor.defData;

    public class CollectHeroAbilityCardResult 
    {
        public CollectHeroAbilityCardResult(string abilityId, int level)
		{
            // For id a1 and level 3 this gives {"id":"a1","level":3}.
            string json = string.Format("{{\"id\":\"{0}\",\"level\":{1}}}", abilityId, level);
            heroAbilityCard = haxe.Json.parse(json);
		}

		public object heroAbilityCard { get; set; }
    }
}
