/*
 * Shows a temporary map item in the market, where both the count limit and the required level come
 * from the guerilla facility. The required level is the higher of the item's own restriction for
 * that facility and the level the map model asks for the count after one more purchase. The cost
 * list comes from the def's material build cost, and the info dialog shows level 0 details with no
 * stat boosts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Configuration;
using Evtedor.Gui.Data;
using Evtedor.Gui.Data.MapItemDetails;
using evtedor.battle;
using lanvetor;
using lanvetor.evtedor.defData;

namespace Evtedor.Gui.Controllers.Elements.Market
{
    class TemporaryMapItemElement : MapItemElement
    {
        protected override int GetRequiredLimitControllingBuildingLevel()
        {
            // Plus one because the check is for the count after buying this item. With 2 placed,
            // the limit level for 3 items is asked for.
            var currentCount = GetItemsCount() + 1;
            int requiredCountLevel = 0;
            string guerillaFacilityDefId = _dataCenter.MapModel.GetGuerillaFacilityDefId();

            // A restriction applies only when the def lists the guerilla facility among its
            // required map items. Otherwise it stays 0.
            if (_logic.Defs.mapItems[Data.DefId].restriction != null && _logic.Defs.mapItems[Data.DefId].restriction.mapItems != null && _logic.Defs.mapItems[Data.DefId].restriction.mapItems.ContainsKey(guerillaFacilityDefId))
            {
                requiredCountLevel = _logic.Defs.mapItems[Data.DefId].restriction.mapItems[guerillaFacilityDefId];
            }

            // For example, an item restriction of 2 and a count requirement of 3 give 3.
            return Math.Max(requiredCountLevel, _dataCenter.MapModel.GetRequiredGuerillaFacilityLevelForCertainCountLimit(Data.Def.marketType, currentCount));
        }

        protected override int GetCurrentLimitControllingBuildingLevel()
        {
            return _dataCenter.MapModel.GetGuerillaFacilityLevel();
        }

        protected override string GetLimitControllingBuildingUpgradeRequiredText()
        {
            return "guerillaFacility_upgrade_required";
        }

        protected override int GetItemsLimit()
        {
            return _logic.Queries.GetMarketTypeLimit(Data.Def.marketType);
        }

        protected override int GetItemsCount()
        {
            return _dataCenter.MapModel.GetMapItemsCountByMarketType(Data.Def.marketType);
        }

        protected override List<KeyValuePair<string, int>> GetCostList()
        {
            // A def without a material build cost yields an empty list instead of null.
            if (Data.Def.materialBuildCost != null)
                return Data.Def.materialBuildCost.ToList();

            return new List<KeyValuePair<string, int>>();
        }


        public void OnInfoClicked()
        {
            var infoDialog = _guiManager.ShowDialog<InfoDialog>();

            // Level 0 with an empty boost list and an empty perk boost, so the dialog shows the
            // item's base stats.
            var list =  MapItemDetails<MapItemLevelDef>.Create(Data.DefId, _logic, _dataCenter.PerkManager).GetInfoDetails(0, new List<KeyValuePair<string, MapObjectStatsBoost>>(), GetPerksBoost());
            infoDialog.Init(Data.Def, 0, list);
        }

        public MapObjectStatsBoost GetPerksBoost()
        {
            return new MapObjectStatsBoost();
        }

        public override void Clear()
        {
            base.Clear();

            // Hides every resource price widget, and whoever fills the tile next turns back on the
            // ones it needs.
            foreach (var priceElement in _resources)
            {
                priceElement.gameObject.SetActive(false);
            }
        }
    }
} 
