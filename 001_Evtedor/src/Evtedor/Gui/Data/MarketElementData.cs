/*
 * Carousel entry for a market item, holding its def id, map item def and required level; all are
 * optional, and the level defaults to -1.
 */
using Evtedor.Utils;

using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Gui.Data
{
    public class MarketElementData : CarouselContentData
    {
        public readonly string DefId;
        public readonly MapItemDef Def;
        public readonly int RequiredLevel;

        public MarketElementData(string defId = null, MapItemDef mapItemDef = null, int requiredLevel = -1)
        {
            DefId = defId;
            Def = mapItemDef;
            RequiredLevel = requiredLevel;
        }

        /// <summary>
        /// Matches by DefId only; a null argument never matches, even when DefId is null.
        /// </summary>
        public virtual bool Equals(string data)
        {
            if (data == null)
            {
                return false;
            }

            return DefId == data;
        }
    }
}
