/*
 * Market entry wrapping a builders model. The model's DefId becomes the entry id, so the model
 * must not be null at construction.
 */
using lanvetor.evtedor.defData;
using Evtedor.Gui.Data;
using Evtedor.Perks;
using Evtedor.SharedLogic;
using Elravan.Common;
using Elravan.Locale;
using Evtedor.Models;
namespace Evtedor.Gui.Data {
    public class MarketBuildersData : MarketElementData {

        public readonly BuildersBaseModel BuildersBaseModel;

        public MarketBuildersData(BuildersBaseModel buildersBaseModel) :
            base(buildersBaseModel.DefId, null, -1) {

            BuildersBaseModel = buildersBaseModel;
        }
    }
}
