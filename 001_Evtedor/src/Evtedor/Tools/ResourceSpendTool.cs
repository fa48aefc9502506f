/*
 * Checks whether a player can pay one or more resource costs and, when builders are required,
 * whether a builder is free. It then either reports success at once or shows a dialog priced in
 * the "real" resource. Process builds an instance, folds in any material cost, calls Validate and,
 * only on failure, calls InitDialog. Validate fills the flags and the running _sumCost that
 * InitDialog reads, so Validate must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Log;
using Evtedor.Gui.Controllers;
using Evtedor.Models;
using Evtedor.Services.ViewServices;
using Evtedor.Tutorial;
using UnityEngine;

namespace Evtedor.Tools
{
    public class ResourceSpendTool
    {
        /// <summary>
        /// Costs checked together against _resources, with _separatedCosts passed through to
        /// IsEnough alongside them.
        /// </summary>
        private PlayerResources[] _costs;
        private bool _separatedCosts;
        private IGuiManager _guiManager;
        private PlayerResources _resources;
        /// <summary>
        /// Prices one deficit entry in other resources; when null, deficits add nothing to
        /// _sumCost.
        /// </summary>
        private Func<PlayerResources, PlayerResources> _realCostQuery;
        /// <summary>
        /// Set only by Validate; while it is false, InitDialog logs an error and returns null.
        /// </summary>
        private bool _validated;
        private PlayerResources _cheapestSpeedUpCost;
        private List<PlayerResources> _deficitResources;
        /// <summary>
        /// Running total shown as the dialog's price. It starts empty and gains "real" from the
        /// material tool, then the cheapest speed-up, then converted deficits.
        /// </summary>
        private PlayerResources _sumCost;
        private IMapItemModel _cheapestSpeedUpModel;
        /// <summary>
        /// Consumable shortfall from the MaterialSpendTool, handed to the resource view of the
        /// deficit dialog; null when no material tool was given.
        /// </summary>
        private Dictionary<string, int> _deficitConsumables;

        /// <summary>
        /// Single-cost form: wraps the cost in a one-item array with separated costs off.
        /// </summary>
        public ResourceSpendTool(PlayerResources cost, IGuiManager guiManager, PlayerResources resources, Func<PlayerResources, PlayerResources> query) : this(new PlayerResources[] { cost }, guiManager, resources, query, false)
        {
        }

        public ResourceSpendTool(PlayerResources[] costs, IGuiManager guiManager, PlayerResources resources, Func<PlayerResources, PlayerResources> query, bool separatedCosts)
        {
            _separatedCosts = separatedCosts;
            _costs = costs;
            _guiManager = guiManager;
            _realCostQuery = query;
            _resources = resources;
            _sumCost = new PlayerResources();
            _validated = false;
        }

        public bool HasFreeBuilders { get; private set; }
        /// <summary>
        /// Set only when builders are checked; otherwise it keeps its default of false.
        /// </summary>
        public bool CanBuyBuilder { get; private set; }
        public bool ResourcesEnough { get; private set; }

        public delegate void Callback(bool resourcesEnough, bool hasFreeBuilders);

        /// <summary>
        /// Shortcut without builder checks, so no MapModel is needed.
        /// </summary>
        public static void Process(PlayerResources cost,
                                      IGuiManager guiManager,
                                      Func<PlayerResources, PlayerResources> query,
                                      PlayerResources resources,
                                      Callback callback,
                                      Action shopEnterCallback = null,
                                      MaterialSpendTool materialSpendTool = null)
        {
            Process(new PlayerResources[] { cost }, false, guiManager, query, null, resources, callback, false, shopEnterCallback, materialSpendTool);
        }

        public static void Process(PlayerResources cost,
                                      bool checkBuilders,
                                      IGuiManager guiManager,
                                      Func<PlayerResources, PlayerResources> query,
                                      MapModel mapModel,
                                      PlayerResources resources,
                                      Callback callback,
                                      Action shopEnterCallback = null,
                                      MaterialSpendTool materialSpendTool = null)
        {
            Process(new PlayerResources[] { cost }, checkBuilders, guiManager, query, mapModel, resources, callback, false, shopEnterCallback, materialSpendTool);
        }

        /// <summary>
        /// Adds the value under the "real" key. For example, 5 turns an empty sum into real 5,
        /// which on its own makes Validate report ResourcesEnough as false.
        /// </summary>
        private void AddRealCostToSumm(int value)
        {
            _sumCost += PlayerResources.Create(new Dictionary<string, int>()
            {
                {"real", value}
            });
        }

        public static void Process(PlayerResources[] costs,
                                      bool checkBuilders,
                                      IGuiManager guiManager,
                                      Func<PlayerResources, PlayerResources> query,
                                      MapModel mapModel,
                                      PlayerResources resources,
                                      Callback callback,
                                      bool separatedCosts,
                                      Action shopEnterCallback = null,
                                      MaterialSpendTool materialSpendTool = null)
        {
            var resourceSpendTool = new ResourceSpendTool(costs, guiManager, resources, query, separatedCosts);
            // The material cost must be folded in before Validate, because Validate reads the
            // "real" part of _sumCost.
            if (materialSpendTool != null) {
                resourceSpendTool.AddRealCostToSumm(materialSpendTool.Process());
                resourceSpendTool._deficitConsumables = materialSpendTool.GetDeficitResources();
            }
            // On success the callback runs at once with both flags true, and no dialog appears.
            if (resourceSpendTool.Validate(checkBuilders, mapModel)) {
                callback(true, true);
            } else {
                var dlg = resourceSpendTool.InitDialog();
                if (dlg != null) {
                    // The callback receives the flags as Validate left them; they are not
                    // re-evaluated when OK is pressed.
                    dlg.OnOkCallback += () => {
                        callback(resourceSpendTool.ResourcesEnough, resourceSpendTool.HasFreeBuilders);
                    };
                    if (shopEnterCallback != null)
                        dlg.OnShopEntered += shopEnterCallback;
                }
            }
        }

        /// <summary>
        /// Returns true only when a builder is free and the resources suffice. Each call adds to
        /// the running _sumCost rather than resetting it.
        /// </summary>
        public bool Validate(bool checkBuilders, MapModel mapModel = null)
        {
            if (!checkBuilders) {
                HasFreeBuilders = true;
            } else {
                if (mapModel == null) {
                    // Builder checks need the map, so a null map here is a caller error.
                    throw new System.Exception("MapModel should be defined here!");
                }
                HasFreeBuilders = mapModel.HasFreeBuilders;
                var builder = mapModel.GetMapItems<BuildersBaseModel>().FirstOrDefault();
                CanBuyBuilder = builder != null && builder.IsUpgradable;
                // The speed-up price is added only when no builder is free, a builders base exists
                // and a "real"-priced speed-up is found.
                if (!HasFreeBuilders && builder != null && mapModel.GetCheapestSpeedUp("real", out _cheapestSpeedUpModel, out _cheapestSpeedUpCost)) {
                    _sumCost = _sumCost + _cheapestSpeedUpCost;
                }
            }

            // Even when IsEnough passes, any "real" already in _sumCost (from the material cost or
            // a speed-up) makes this false, which routes to a paid dialog.
            ResourcesEnough = _resources.IsEnough(_costs, out _deficitResources, _separatedCosts)
            && !(_sumCost.GetResource("real") > 0);

            // Each deficit entry is priced through the query and added, so the dialog shows the
            // total needed to cover the gap.
            if (!ResourcesEnough && _realCostQuery != null && _deficitResources != null)
            {
                foreach (var resCost in _deficitResources)
                    _sumCost += _realCostQuery(resCost);
            }

            _validated = true;
            return (HasFreeBuilders && ResourcesEnough);
        }

        public SimpleDialog InitDialog()
        {
            if (!_validated) {
                Tracer.LogError("Try to call InitDialog before Validate");
                return null;
            }

            // Nothing to ask when both checks passed.
            if (HasFreeBuilders && ResourcesEnough)
                return null;

            // OK action: speeds up the cheapest speed-up model when no builder is free and a
            // speed-up price was found.
            var func = new Action(() => 
            {
                if (!HasFreeBuilders && _cheapestSpeedUpCost != null)
                    _cheapestSpeedUpModel.SpeedUp(null);
            });

            // Since the case where both flags are true has already returned, this branch means no
            // free builder. The else branch means a free builder but not enough resources.
            if (ResourcesEnough || !HasFreeBuilders) {
                // When the builders base can be upgraded, the dialog gains an add-builders button
                // that opens the premium market at buildersBase.
                if (CanBuyBuilder)
                    return SpeedupDialog.Show(_guiManager, new Gui.Data.StringsEntry("builders_required_dialog_label", "builders_required_dialog_question", _cheapestSpeedUpModel != null ? _cheapestSpeedUpModel.MapItemDef.name : string.Empty),
                                              _sumCost, func, new Gui.Data.ButtonEntry("add_builders_button", "builder"), () => {
                        _guiManager.TryGetOrCreate<ScreenPlayerMarket>(Elravan.Gui.DisplayMode.Screen, true).Init(MarketType.Premium, "buildersBase");
                    });

                return SpeedupDialog.Show(_guiManager, new Gui.Data.StringsEntry("builders_required_dialog_label", "builders_required_dialog_question", _cheapestSpeedUpModel != null ? _cheapestSpeedUpModel.MapItemDef.name : string.Empty),
                                          _sumCost, func, null, null);
            } else {
                // Deficit entries are summed into one bundle for the resource view, while realCost
                // is the real part of _sumCost. For example, material real 3 plus converted
                // deficits real 7 gives 10.
                var _sumDeficitResource = new PlayerResources();
                foreach(var res in _deficitResources)
                    _sumDeficitResource += res;
                var realCost = _sumCost.GetResource("real");

                var dlg = _guiManager.ShowDialog<SimpleDialog>();
                dlg.InitOkDialogWithArgs("real_usage_dialog_label", "res_required_dialog_question", realCost.ToString(), realCost);
                dlg.InitCostCheck(_sumCost);
                dlg.InitResView(_sumDeficitResource, "real", _deficitConsumables);
                // func is subscribed here, before Process adds the caller's callback to the same
                // event.
                dlg.OnOkCallback += func;

                return dlg;
            }
        }
    }
}
