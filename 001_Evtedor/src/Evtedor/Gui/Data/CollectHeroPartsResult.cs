/*
 * Holds one hero-parts result given by the caller, stored as is and replaceable through the
 * setter.
 */
namespace Evtedor.Gui.Data
{
	using Facebook.MiniJSON;
	
	using haxe.lang;
	using haxe.root;
	using lanvetor.evtedor.gameData;
	using lanvetor.evtedor.defData;
	
    public class CollectHeroPartsResult 
    {
        public CollectHeroPartsResult(AddHeroPartsClientResult heroPart)
		{
			this.heroPart = heroPart;
		}

		public AddHeroPartsClientResult heroPart { get; set; }
    }
}
