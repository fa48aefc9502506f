/*
 * Builds the info panel entries for a statue map item. The base class's entries come first, then a
 * localized effects header, then one entry per perk effect of the statue definition.
 */
using System.Collections.Generic;
using Elravan.Common;
using Elravan.SharedLogic;
using Evtedor.SharedLogic;
using lanvetor;
using lanvetor.evtedor.defData;
using Evtedor.Gui.Data;
using Elravan.Locale;
using Evtedor.Gui.Data.MapItemDetails;
using Evtedor.Gui.Controllers.Elements;

namespace Evtedor.Gui.Data.MapItemDetails {
    public class StatueDetails : MapItemDetails<MapItemLevelDef> {

        public StatueDetails(string defId, ISharedLogic logic, Perks.PerkManager perkManager)
            : base(defId, logic, perkManager) {
        }

        public override List<ItemDetailsEntry> GetInfoDetails(int level, List<KeyValuePair<string, evtedor.battle.MapObjectStatsBoost>> affectingHeroStats, evtedor.battle.MapObjectStatsBoost clanStats) {
            var entries = base.GetInfoDetails(level, affectingHeroStats, clanStats);
            entries.Add(ItemDetailsEntry.CreateHeader(Locale.TryGet("statue_effects_header")));

            var factory = new StatuePerkDetailsEntryFactory(_logic);

            // The item definition is cast through object to StatueMapItemDef, and its statue key
            // selects the statue definition. Entries follow the enumeration order of that
            // definition's effects dictionary.
            var def = _logic.Defs.statues[((StatueMapItemDef)(object)_def).statue];
            foreach (KeyValuePair<string, PerkEffectDef> pedPair in def.perksData.effects) {
                // One factory instance is reused, so Initialize must run before each Create.
                factory.Initialize(pedPair.Key, pedPair.Value);
                entries.Add(factory.Create());
            }

            return entries;
        }
    }
}
