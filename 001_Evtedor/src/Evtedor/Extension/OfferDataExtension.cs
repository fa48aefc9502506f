using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Extension
{
    public static class OfferDataExtension
    {
        /// <summary>
        /// The reals the offer's price tier gives by itself, before the offer's bonus.
        /// </summary>
        public static int BaseRealsAmout(this OfferData offer, DefData defs)
        {
            return defs.productValues[offer.tier].reward.instant.resources["real"];
        }

        /// <summary>
        /// The price in dollars of the offer's price tier.
        /// </summary>
        public static double GetPrice(this OfferData offer, DefData defs)
        {
            return defs.productValues[offer.tier].usdPrice;
        }

        /// <summary>
        /// Offers that come from the revenue service carry its data (sku, wall).
        /// </summary>
        public static bool IsScientificRevenueOffer(this OfferData offer)
        {
            return offer.srData != null;
        }
    }
}
