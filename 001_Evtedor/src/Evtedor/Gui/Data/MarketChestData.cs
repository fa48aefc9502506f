/*
 * Market entry for a chest. It carries a premium element type that SetType can change after
 * construction.
 */
using System;
using lanvetor.evtedor.defData;
using Evtedor.Gui.Data;
using Evtedor.Perks;
using Evtedor.SharedLogic;
using Elravan.Common;
using Elravan.Locale;
using Evtedor.Gui.Controllers;

namespace Evtedor.Gui.Data {
	class MarketChestData : MarketElementData {
				
		public PremiumMarketContent.PremiumElementType Type;
		
		public MarketChestData(string defId, PremiumMarketContent.PremiumElementType type):
			base(defId, null, -1) {
			SetType(type);
		}
		
		public void SetType(PremiumMarketContent.PremiumElementType type) {
		    this.Type = type;
		}
		
		/// <summary>
		/// Matches case-insensitively because both strings are lower-cased, so "Gold" matches
		/// "chest_gold". Null never matches.
		/// </summary>
		public override bool Equals(string data) {

            if (data == null)
            {
                return false;
            }
            return !(DefId.ToLower().IndexOf(data.ToLower()) == -1);
        }
	}
}
