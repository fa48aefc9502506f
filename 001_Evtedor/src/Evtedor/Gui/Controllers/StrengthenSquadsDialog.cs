/*
 * Dialog that fills free unit slots in training grounds, paid normally, paid instantly with
 * "real", or followed by an ad. Init gathers grounds with free space, records recruit costs and
 * combined icon counts for the idle ones, and fills the price texts. It must run before any button
 * handler, because the handlers read the data it builds. Normal and ad hires pass the stored costs
 * to ResourceSpendTool, whose callback issues the recruit command. Instant hire shows a confirm
 * dialog whose OK recruits in each idle ground, and every path ends by refreshing the units menus.
 */
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;

using Elravan.Common;
using Elravan.Common.Resources;

using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Models;
using Evtedor.Utils;
using Elravan.Resources;


namespace Evtedor.Gui.Controllers
{
    [Resource("Gui/StrengthenSquadsDialog")]
    public class StrengthenSquadsDialog : GuiController
    {
        [SerializeField]
        private GameObject _unitTemplate;
        [SerializeField]
        private GameObject _unitsGrid;
        [SerializeField]
        private Text _textPrice;
        [SerializeField]
        private Text _textPriceAd;
        [SerializeField]
        private Text _textInstantPrice;
        [SerializeField]
        private Tutorial.SpecialButton _adSpeedupButton;

        /// <summary>
        /// Created in Init with UpdateAdButton as its callback, and disposed together with the
        /// dialog.
        /// </summary>
        private Ads.AdWatcher _adWatcher;
        /// <summary>
        /// Grounds with at least one free unit slot at Init time; each loop below also skips the
        /// ones not in the "idle" state.
        /// </summary>
        private TrainingGroundModel[] _trainingGrounds;
        /// <summary>
        /// One recruit cost per idle ground, computed without instant payment and kept in ground
        /// order.
        /// </summary>
        private List<PlayerResources> _costs;

        protected override void OnDispose()
        {
            _adWatcher.Dispose();
            base.OnDispose();
        }

        public void Init()
        {
            _trainingGrounds = _dataCenter.MapModel.GetMapItems<TrainingGroundModel>().Where(item => item.EmptyUnitFreeSpace() > 0).ToArray();
            _costs = new List<PlayerResources>();
            _adWatcher = new Ads.AdWatcher(Ads.AdsManager.AdPlacements.HireSpeedup, UpdateAdButton);
            UpdateAdButton();

            // Maps each icon name to the sum of its free slots, so grounds that share an icon show
            // as one item. For example, two idle grounds with icon A and 3 and 2 free slots give A
            // → 5.
            var icons = new Dictionary<string, int>();
            for (var i = 0; i < _trainingGrounds.Length; ++i)
            {
                var model = _trainingGrounds[i];
                if (model.State.stateId != "idle")
                {
                    continue;
                }
                                
                var provider = model.GetNewUnitDefInfoProvider();
                // The icon of the unit the ground would recruit is preferred; when no provider is
                // returned, the ground's own icon is used instead.
                var iconName = provider != null ? provider.Icon : model.IconName;
                var emptyCount = model.EmptyUnitFreeSpace();
                if (!icons.ContainsKey(iconName))
                {
                    icons.Add(iconName, emptyCount);
                }
                else
                {
                    icons[iconName] += emptyCount;
                }

                var priceWithoutResources = model.CalculateUnitRecruitCost(false);
                _costs.Add(priceWithoutResources);
            }

            // Prices are summed again from the grounds rather than from _costs. The normal price
            // shows "bucks" and the instant price shows "real".
            _textPrice.text = Formatter.SplitNumber((long)GetPrice(false).GetResource("bucks"));
            _textPriceAd.text = Formatter.SplitNumber((long)GetPrice(false).GetResource("bucks"));
            _textInstantPrice.text = Formatter.SplitNumber((long)GetPrice(true).GetResource("real"));

            foreach (var item in icons)
            {
                var view = _unitTemplate.InstantiateInParent<StrengthenSquadsDialogUnitItem>(_unitsGrid.transform, false);
                view.Init(item.Key, item.Value);
            }
        }
        
        public void OnCloseClicked()
        {
            Close();
        }

        private void UpdateAdButton()
        {
            if (_adSpeedupButton == null)
                return;

            _adSpeedupButton.gameObject.SetActive(_adWatcher != null && _adWatcher.IsAvailable());
        }

        public void OnHireButtonClicked()
        {
            StrengthenSquads(ProcessStrengthenSquads);
            Close();
        }

        /// <summary>
        /// The stored costs are checked against the player's resources. The callback then gets
        /// whether they were enough and a builders flag, which both recruit handlers ignore.
        /// </summary>
        private void StrengthenSquads(Tools.ResourceSpendTool.Callback onDone)
        {
            Tools.ResourceSpendTool.Process(_costs.ToArray(), false, _guiManager, _dataCenter.PlayerModel.GetResourcesCost, null, _dataCenter.PlayerModel.Resources, onDone, false);
        }

        private void ProcessStrengthenSquads(bool resourcesEnough, bool hasFreeBuilders)
        {
            // The first argument is true when the resources were not enough, and the menus are
            // refreshed when the command completes.
            _logic.Commands.RecruitUnitsToAllSquads(!resourcesEnough, false, UpdateTrainUnitsMenu);
        }

        private void ProcessStrengthenSquadsWithAds(bool resourcesEnough, bool hasFreeBuilders)
        {
            // Works like ProcessStrengthenSquads, but once the command completes it also starts
            // the reinforce reward ad after refreshing the menus.
            _logic.Commands.RecruitUnitsToAllSquads(!resourcesEnough, false, () =>
            {
                UpdateTrainUnitsMenu();
                Ads.ReinforceSpeedupRewardAdWrapper.StartWatch();
            });
        }

        /// <summary>
        /// Sums CalculateUnitRecruitCost over the idle grounds; for example, costs of 100 and 250
        /// bucks give 350. With no idle grounds the result is an empty PlayerResources.
        /// </summary>
        private PlayerResources GetPrice(bool instant)
        {
            var totalCost = new PlayerResources();

            foreach (var model in _trainingGrounds)
            {
                if (model.State.stateId != "idle")
                {
                    continue;
                }
                var cost = model.CalculateUnitRecruitCost(instant);
                totalCost += cost;
            }

            return totalCost;
        }

        public void OnInstantlyHireButtonClicked()
        {
            var price = GetPrice(true);
            var realCount = price.GetResource("real");
            // The confirm dialog checks the instant price before OK. This dialog closes right
            // away, but the OK callback still reads its fields.
            var dialog = _guiManager.ShowDialog<SimpleDialog>(true);
            dialog.InitOkDialogWithArgs("instantly_hire_title",
                                        "instantly_hire_text",
                                        realCount.ToString(),
                                        realCount);
            dialog.InitCostCheck(price);
            dialog.OnOkCallback += ProcessInstantStrengthenSquads;

            Close();
        }

        public void OnAdButtonClicked()
        {
 
            StrengthenSquads(ProcessStrengthenSquadsWithAds);
            Close();
        }

        

        private void ProcessInstantStrengthenSquads()
        {
            foreach (var model in _trainingGrounds)
            {
                if (model.State.stateId != "idle")
                {
                    continue;
                }
                // Each idle ground recruits its own unit type. State is read again here, so a
                // ground that stopped being idle after Init is skipped.
                model.RecruitUnits(model.UnitDefId, false, true);
            }
            UpdateTrainUnitsMenu();
        }

        private void UpdateTrainUnitsMenu()
        {
            _guiManager.TryGet<ScreenGlobal>(screen => screen.UpdateUnitsMenu());
            _guiManager.TryGet<ScreenLocal>(screen => screen.TrySetUnitsMenuVisible(true));
        }
    }
}
