/*
 * In-app market entry built from a payment wall slot. The slot's sku becomes the def id, and both
 * the slot and the payment wall id stay readable on the entry.
 */
using lanvetor.evtedor.defData;
using Evtedor.Gui.Data;
using Evtedor.Perks;
using Evtedor.SharedLogic;
using Elravan.Common;
using Elravan.Locale;
using Elravan.Payments;
using ScientificRevenuePlugin;

namespace Evtedor.Gui.Data {
	public class MarketSrInAppData : MarketInAppData {
        public SRPaymentWallSlot Slot { get; private set; }

        public string PaymentWallId { get; private set; }

        public MarketSrInAppData(SRPaymentWallSlot slot, string paymentWallId, IPaymentManager paymentManager) :
            base(slot.sku, paymentManager) {

            this.Slot = slot;
            this.PaymentWallId = paymentWallId;
		}
	}
}
