/*
 * Shows the player's current resource sale and lets them buy it. Init reads the sale from shared
 * state, picks an icon and name tier from the sale definitions, fills the texts, computes the
 * discounted cost, schedules Close for the sale's end time and sends an open-window statistic. Buy
 * depends on the cost and amount that Init stores, so Init must run first. TryToShowForcedDialog
 * decides whether to open and initialise the dialog automatically.
 */
using System;
using System.Linq;
using Elravan.Common;
using Elravan.Locale;
using Elravan.Resources;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Statistic;
using Evtedor.Statistic.Events;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    [Resource("Gui/ResourceSaleDialog")]
    public class ResourceSaleDialog : GuiController
    {
        [SerializeField] private Text _name;
        [SerializeField] private Text _resAmount;
        [SerializeField] private Text _oldPrice;
        [SerializeField] private Text _discountedPrice;
        [SerializeField] private Text _discount;
        [SerializeField] private Image _smallIcon;
        [SerializeField] private Image _largeIcon;
        [SerializeField] private SpritesMap _sprites;

        private ITickEvent _tick;
       
        private int _cost;
        private int _resAmt;
        private string _resType;

        public void Init()
        {
            var sale = _logic.Data.self.resourceSale;
            if (sale == null)
            {
                throw new Exception("No resource sale in user state");
            }

            // Any earlier timer is disposed so that calling Init again leaves only one scheduled
            // Close.
            if (_tick != null)
                _tick.Dispose();
            _tick = _logic.GlobalTicks.AddAt(sale.endTime, Close);

            
            var defs = _logic.Defs.resourceSales;
            _resType = sale.resourceType;
            _resAmt = sale.resourceAmount;
            // The inner dictionary is keyed by amount thresholds, and each threshold has its own
            // icon and name.
            var resDefs = defs.resources[_resType];
            var resAmounts = resDefs.Keys.ToList();
            // Sorting is required because the loop below stops at the first threshold that is not
            // below the sale amount.
            resAmounts.Sort();

            var icon = resDefs[resAmounts[0]].icon;
            var name = resDefs[resAmounts[0]].name;
            // This picks the largest threshold strictly below _resAmt, or the smallest threshold
            // if none is below it. With thresholds 100, 500 and 1000, an amount of 600 gives 500,
            // an amount of 500 gives 100, and an amount of 50 gives 100.
            foreach (var resAmount in resAmounts)
            {
                if (_resAmt > resAmount)
                {
                    icon = resDefs[resAmount].icon;
                    name = resDefs[resAmount].name;
                }
                else
                {
                    break;
                }
            }

            ResourceStorage.Instance.Get<Sprite>(icon).GetAsset(s => { _largeIcon.sprite = s; });
            _smallIcon.sprite = _sprites.GetSprite(_resType);

            _name.text = Locale.TryGet(name);
            _resAmount.text = Formatter.SplitNumber(_resAmt);
            _oldPrice.text = Formatter.SplitNumber(sale.goldCost);
            // The cast truncates the result. A discount of 15 on a cost of 99 gives 85 * 99 /
            // 100.0 = 84.15, which becomes 84.
            _cost = (int) ((100 - sale.discount) * sale.goldCost / 100.0);
            _discountedPrice.text = Formatter.SplitNumber(_cost);
            _discount.text = string.Format("{0}%", sale.discount);

            var evt = StatisticSystem.CreateEvent<OpenWindowEvent>();
            evt.ReasonType = "ResourcesSaleOffer";
            evt.ReasonSubType = _resType;
            evt.CohortGroup = sale.group.ToString();
            evt.Stage = sale.discount.ToString();
            StatisticSystem.SendEvent(evt);
        }


        public void Buy()
        {
            var dialog = _guiManager.ShowDialog<SimpleDialog>();
            dialog.InitOkDialogWithArgs("market_item_builder_buy_dialog_title", "resource_sale_purchase_desc",
                _cost.ToString(), _resAmt, Locale.TryGet(_resType + "2"));
            // The confirmation checks the player against the discounted cost in the "real"
            // resource.
            dialog.InitCostCheck(PlayerResources.Create("real", _cost));
            dialog.OnOkCallback += () => { _logic.Commands.PurchaseResourceSale(overhead =>
            {
                _guiManager.ShowWarning(Locale.TryGet("resource_sale_resources_bought"));
                // A positive overhead adds an alert and runs the map view's pickups before the
                // dialog closes.
                if (overhead > 0)
                {
                    _guiManager.ShowAlert(Locale.TryGet("resource_sale_resources_overhead"));
                    _dataCenter.MapView.RunPickups();
                }
                Close();
            }); };
        }

        protected override void OnDispose()
        {
            // Disposing the timer here stops it from calling Close on a disposed dialog.
            if (_tick != null)
                _tick.Dispose();
            _tick = null;
            base.OnDispose();
        }

        public static void TryToShowForcedDialog(ISharedLogic logic, IDataCenter dataCenter, IGuiManager guiManager)
        {
            if (dataCenter.Tutorial.IsTutorActive)
            {
                return;
            }

            var sale = logic.Data.self.resourceSale;
            // The dialog opens only if the sale exists and has not ended, and the sessions since
            // its start are a multiple of forceShowAtSession. With startSession 3 and a value of
            // 2, it opens at sessions 3, 5 and 7.
            if (sale == null || sale.endTime < logic.TimeProvider.GetTime() || (logic.Data.self.sessionNumber - sale.startSession) % logic.Defs.resourceSales.forceShowAtSession != 0)
            {
                return;
            }
            
            guiManager.ShowDialog<ResourceSaleDialog>().Init();
        }
    }
}
