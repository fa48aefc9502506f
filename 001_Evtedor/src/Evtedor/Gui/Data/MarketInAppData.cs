/*
 * Market entry for an in-app purchase that pairs the def id with the payment manager it was
 * created with.
 */
using lanvetor.evtedor.defData;
using Evtedor.Gui.Data;
using Evtedor.Perks;
using Evtedor.SharedLogic;
using Elravan.Common;
using Elravan.Locale;
using Elravan.Payments;

namespace Evtedor.Gui.Data {
	public class MarketInAppData : MarketElementData {

        public readonly IPaymentManager PaymentManager;

        public MarketInAppData(string defId, IPaymentManager paymentManager) :
            base(defId, null, -1) {

            PaymentManager = paymentManager;
		}
	}
}
