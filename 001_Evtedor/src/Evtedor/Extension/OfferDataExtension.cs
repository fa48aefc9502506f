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
    }
}
