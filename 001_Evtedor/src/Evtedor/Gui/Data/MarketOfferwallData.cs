/*
 * Market entry for the offerwall that carries nothing beyond its def id.
 */
using lanvetor.evtedor.defData;
using Evtedor.Gui.Data;
using Evtedor.Perks;
using Evtedor.SharedLogic;
using Elravan.Common;
using Elravan.Locale;
namespace Evtedor.Gui.Data {
	public class MarketOfferwallData : MarketElementData {

		public MarketOfferwallData(string defId) :
			base(defId, null, -1) {
		}
	}
}
