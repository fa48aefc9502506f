/*
 * Builds and runs the crafting tab of a workshop dialog. Init creates one row per blueprint that
 * needs at most one workshop upgrade, orders the rows, and wires their craft and finish buttons
 * back to this component. Row clicks lead to craft, collect, speed-up or warning paths that call
 * the workshop model. The model's state-change event refreshes the active row and every row's
 * availability, and a one-second coroutine refreshes the active row's speed-up price while
 * crafting. Init must run before the other members, which read the services and rows it stores;
 * Dispose undoes the subscription, coroutines and rows so that Init can run again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Elravan.SharedLogic;
using Evtedor.Common;
using Evtedor.Gui.Data;
using Evtedor.Extension;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Models;
using Evtedor.Locales;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Tools;
using lanvetor.evtedor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    public class WorkshopDialogContentCraft : MonoBehaviour
    {
        /// <summary>
        /// Duration handed to the movement helper when ScrollToRecipeItem scrolls with animation.
        /// </summary>
        [SerializeField] private float _scrollToRecipeAnimationTime = 0.18f;
        [SerializeField] private WorkshopDialogItem _itemPrefab;

        [SerializeField] private RectTransform _itemsContainer;
        [SerializeField] private ScrollRect scroll;

        public event Action Close;

        /// <summary>
        /// Interval in seconds between speed-up price refreshes, used with WaitForSeconds in
        /// OnCrafting.
        /// </summary>
        private const float _craftingTick = 1.0f;
        /// <summary>
        /// Set by Init and cleared by Dispose, so a second Init call does nothing until Dispose has
        /// run.
        /// </summary>
        private bool _inited;

        /// <summary>
        /// Rows keyed by blueprint id. Blueprints needing more than one upgrade get no entry, so
        /// lookups by the active blueprint id are guarded with ContainsKey.
        /// </summary>
        private Dictionary<string, WorkshopDialogItem> _items;
        /// <summary>
        /// Result consumable ids of the recipes that got a row; read by
        /// IsRecipeForElementAvailable.
        /// </summary>
        private HashSet<string> _recipies;
        private WorkshopModel _workshopModel;

        /// <summary>
        /// Set when a craft click passes the state check; read again inside the spend callback and
        /// by StartCrafting.
        /// </summary>
        private string _selectedBlueprintItemId;

        private MovementAnimation _scrollAnimationHelper;
        private ISharedLogic _logic;
        private IDataCenter _dataCenter;
        private IGuiManager _guiManager;

        public void Init(ISharedLogic logic, IDataCenter dataCenter, IGuiManager guiManager, WorkshopModel workshopModel, string scrollToMaterial = null)
        {
            if (_inited)
                return;

            _inited = true;

            _dataCenter = dataCenter;
            _guiManager = guiManager;
            _logic = logic;

            _workshopModel = workshopModel;
            // Removed again in Dispose; the handler also checks _items so it does nothing before
            // the rows exist.
            _workshopModel.WorkshopStateChanged += OnWorkshopStateIdChanged;

            _scrollAnimationHelper = new MovementAnimation(this);

            var useUnavailable = new List<WorkshopDialogItem>();

            _items = new Dictionary<string, WorkshopDialogItem>();
            _recipies = new HashSet<string>();

            // OrderByDescending on a bool puts true first, so available blueprints lead. Ties sort
            // ascending by the restriction value for this workshop def, and unrestricted
            // blueprints count as 0. Example: unavailable blueprints restricted at 2 and 1 come
            // out as 1 then 2, after all available ones.
            var availablesBlueprints = _logic.Defs.craftBlueprints
                .OrderByDescending(z => IsAvailable(z.Value)) // available blueprints first
                .ThenBy(z => z.Value.restriction != null ? z.Value.restriction.mapItems[_workshopModel.DefId] : 0);

            foreach (var kvp in availablesBlueprints)
            {
                var blueprint = kvp.Value;

                // Counts of 0 and 1 get a row; higher counts are skipped, so no row, dictionary
                // entry or recipe id exists for them.
                var requairedUpgradeLevel = workshopModel.GetRequiredUpgradeCountForBlueprint(blueprint);

                //if requred uprage lvl > 1, the recepi will never be available, so we hide it.
                if (requairedUpgradeLevel <= 1)
                {
                    var consumableDef = _logic.Defs.heroBoostConsumables[blueprint.resultConsumable];

                    var specialMaterialsType = consumableDef.IsSpecialMatirial();

                    var available = IsAvailable(blueprint); // if button in recipe may be available
                    // The blueprint being crafted is forced available so its row stays usable even
                    // when IsAvailable says no, for instance when IsAvailable returns false
                    // because the clan war has ended.
                    if (!string.IsNullOrEmpty(_workshopModel.ActiveBlueprintId) && kvp.Key == _workshopModel.ActiveBlueprintId && _workshopModel.State.IsCrafting()) // if crafting now, always available
                    {
                        available = true;
                    }

                    var dialogItem = _itemPrefab.gameObject.InstantiateInParent<WorkshopDialogItem>(_itemsContainer, false);
                    // The row receives its material entries, whether the player's resources cover
                    // the blueprint cost, the computed availability, the current workshop state id
                    // and the special material type.
                    dialogItem.Init(kvp.Key, blueprint, GetMaterialEntries(blueprint.requiredConsumables),consumableDef ,_dataCenter.PlayerModel.IsResourcesEnough(PlayerResources.Create(blueprint.cost)), available, _workshopModel.State.stateId, specialMaterialsType);
                    dialogItem.CraftButtonClicked += OnCraftButtonClicked;
                    dialogItem.FinishButtonClicked += OnFinishButtonClicked;

                    // Here the label only appears for a required count of exactly 1, because
                    // higher counts were skipped above; it shows the restriction value for this
                    // workshop def.
                    if (requairedUpgradeLevel > 0 && blueprint.restriction!=null)
                    {
                        dialogItem.SetNotAvailableLabel(blueprint.restriction.mapItems[_workshopModel.DefId]);
                    }
                    _items.Add(kvp.Key, dialogItem);
                    _recipies.Add(blueprint.resultConsumable);

                    // Rows with any special material type are collected and reordered only after
                    // every row has been created.
                    if (specialMaterialsType != Extension.HeroBoostConsumableDefExtension.SpecialMatirials.None)
                    {
                        useUnavailable.Add(dialogItem);
                    }
                }
            }

            foreach (var item in useUnavailable)
            {
                // The two flags below depend only on the workshop and clan state, not on the row,
                // so they have the same value for every row. The row's own IsClanWarMaterial and
                // IsClanHhMaterial decide whether it moves.
                var isWorkshopMaterialCraftState = !string.IsNullOrEmpty(_workshopModel.ActiveBlueprintId) && _workshopModel.State.IsCrafting();
                var workShopResultconsumableDefId = isWorkshopMaterialCraftState ? _logic.Defs.craftBlueprints[_workshopModel.ActiveBlueprintId].resultConsumable : string.Empty;

                // put clan material recepies on first place
                bool isClanMaterial =
                    (_logic.Clan != null && _logic.Clan.war != null) ||
                    (isWorkshopMaterialCraftState && _logic.Queries.GetClanConsumableDefId() == workShopResultconsumableDefId);


                // put clan material recepies on first place
                bool isClanHhMaterial =
                    (_logic.Clan != null && _dataCenter.HeadhuntingModel.IsActive(_logic.Clan)) ||
                    (isWorkshopMaterialCraftState && _logic.Queries.GetClanHhConsumableDefId() == workShopResultconsumableDefId);

                
                if ((isClanMaterial && item.IsClanWarMaterial) || // if material is clan material and current clan on war or clan material is crafting now, move the recipe up
                    (isClanHhMaterial && item.IsClanHhMaterial))  // if material is clan hh material and current clan on headhunt or clan hh material is crafting now, move the recipe up
                {
                    // Each call puts the row above all others, so the last moved row ends on top
                    // and the moved rows appear in reverse of their collected order.
                    item.gameObject.transform.SetAsFirstSibling();
                }
            }

            // The tick loop keeps running only while the state is crafting at each tick.
            StartCoroutine(OnCrafting());

            UpdateCost();

            // Brings the active row in line with the workshop state at the moment the dialog
            // opens.
            UpdateActiveItemState(_workshopModel.State.stateId);

            if (!string.IsNullOrEmpty(scrollToMaterial))
            {
                // Scrolling is deferred to a coroutine because the rows were created in this same
                // frame.
                StartCoroutine(OnListDrown(scrollToMaterial));
            }
        }

        /// <summary>
        /// True only when no upgrade is required. Example: with 0 upgrades, a clan-war material is
        /// available only while the clan has a war, and a headhunting consumable only while
        /// headhunting is active for the clan; with 1 upgrade it is false for every blueprint.
        /// </summary>
        private bool IsAvailable(CraftBlueprintDef def)
        {
            var requairedUpgradeLevel = _workshopModel.GetRequiredUpgradeCountForBlueprint(def);

            var available = (requairedUpgradeLevel == 0); // if button in recipe may be available

            //is use is limited
            var consumableDef = _logic.Defs.heroBoostConsumables[def.resultConsumable];

            if (consumableDef.IsClanMaterial())
            {
                available = available && _logic.Clan != null && _logic.Clan.war != null;
            }
            else if (consumableDef.IsClanHhConsumable())
            {
                available = available && _logic.Clan != null && _dataCenter.HeadhuntingModel.IsActive(_logic.Clan);
            }

            return available;
        }

        private IEnumerator OnListDrown(string scrollToMaterial)
        {
            // Waiting until the end of the frame lets the newly created rows go through a frame
            // before their anchored positions are read.
            yield return new WaitForEndOfFrame();

            ScrollToRecipeItem(scrollToMaterial, true);
        }

        private IEnumerator OnCrafting()
        {
            yield return new WaitForSeconds(_craftingTick);

            // The state is compared to the literal "crafting". At the first tick where it differs,
            // the loop ends, and only Init starts it again.
            if (_workshopModel.State.stateId == "crafting")
            {
                UpdateCost();

                // Each tick starts a fresh coroutine instead of looping, so only one wait is
                // pending at a time.
                StartCoroutine(OnCrafting());
            }
        }


        /// <summary>
        /// Returns the key of the first open global-map cell, in enumeration order, that has an npc
        /// map id and whose battle reward lists the consumable. It returns null for an empty id or
        /// when no cell matches.
        /// </summary>
        public string FindBaseMaterialCell(string consumableId)
        {
            if (string.IsNullOrEmpty(consumableId))
            {
                return null;
            }

            // find the cell with the consumableId reward
            foreach (var pair in _logic.Data.self.globalMap.openCells)
            {
                // A cell without a battle reward yields null and is skipped by the check below.
                var consumables = pair.Value.battleReward == null ? null : pair.Value.battleReward.consumables;

                if (pair.Value.npcMapId != null &&
                    consumables != null &&
                    consumables.Any(c => c.id == consumableId))
                {
                    return pair.Key;
                }
            }
            return null;
        }

        /// <summary>
        /// Refreshes only the active blueprint's row, and does so only when a speed-up cost exists
        /// and that blueprint has a row.
        /// </summary>
        private void UpdateCost()
        {
            if (_workshopModel.SpeedUpCost == null)
                return;

            if (string.IsNullOrEmpty(_workshopModel.ActiveBlueprintId))
                return;

            if (!_items.ContainsKey(_workshopModel.ActiveBlueprintId))
                return;

            _items[_workshopModel.ActiveBlueprintId].UpdateSpeedUpPrice(_workshopModel);
        }

        private void UpdateItemsAvailability()
        {
            foreach (var itemId in _items.Keys)
            {
                // The merged dictionary is rebuilt for every row, although its content does not
                // depend on the row.
                var allUserConsumables = new Dictionary<string, int>();
                if (_dataCenter.Data.self.heroBoostConsumables != null)
                {
                    // Concat plus ToLookup plus Last keeps one value per key, and on duplicate
                    // keys the later source wins. Starting from an empty dictionary, this step
                    // just copies the personal counts.
                    allUserConsumables =
                        allUserConsumables.Concat(_dataCenter.Data.self.heroBoostConsumables)
                            .ToLookup(x => x.Key, x => x.Value)
                            .ToDictionary(group => group.Key, group => group.Last());
                }

                if (_logic.Clan != null && _logic.Clan.members.ContainsKey(_logic.Data.self.userId) &&
                    _logic.Clan.members[_logic.Data.self.userId].clanHeroBoostConsumables != null)
                {
                    // Clan counts come second and override personal ones. Example: personal {a:3}
                    // with clan {a:5, b:1} gives {a:5, b:1}.
                    allUserConsumables =
                        allUserConsumables.Concat(_logic.Clan.members[_logic.Data.self.userId].clanHeroBoostConsumables)
                            .ToLookup(x => x.Key, x => x.Value)
                            .ToDictionary(group => group.Key, group => group.Last());
                }


                var itemDef = _logic.Defs.heroBoostConsumables[_logic.Defs.craftBlueprints[itemId].resultConsumable];

                var isClanMaterial = itemDef.IsClanMaterial() && (_logic.Clan == null || _logic.Clan.war == null);

                var isClanHhConsumable = itemDef.IsClanHhConsumable() && (_logic.Clan == null || _dataCenter.HeadhuntingModel.IsActive(_logic.Clan) == false);

                // The flag is true when the result is a clan-war material and there is no clan
                // war, or a headhunting consumable and headhunting is not active; for all other
                // items it is false.
                var isAvailable = isClanMaterial || isClanHhConsumable;

                _items[itemId].UpdateAvailability(allUserConsumables, _workshopModel.State.stateId, isAvailable);
            }
        }

        void OnDestroy()
        {
            // Releases the scroll animation helper created in Init.
            _scrollAnimationHelper.Dispose();
            _scrollAnimationHelper = null;
        }

        /// <summary>
        /// Only rows in the CraftAvailable state go through the spend flow; any other state shows a
        /// warning.
        /// </summary>
        private void OnCraftButtonClicked(WorkshopDialogItem item)
        {
            if (item.CraftItemState == WorkshopDialogItem.CraftItemStates.CraftAvailable)
            {
                _selectedBlueprintItemId = item.BlueprintId;
                var cost = PlayerResources.Create(_logic.Defs.craftBlueprints[_selectedBlueprintItemId].cost);

                // Close is passed as the delegate value it holds at this moment, together with a
                // MaterialSpendTool built from the blueprint's required consumables.
                ResourceSpendTool.Process(cost, _guiManager, _dataCenter.PlayerModel.GetResourcesCost, _dataCenter.PlayerModel.Resources, (enough, builders) =>
                {
                    // Both flags pass when the item is not tied to that clan event or the event is
                    // currently running; they are checked again here because the clan state may
                    // have changed since the click.
                    var isClanMaterial = !item.IsClanWarMaterial ||
                        (_logic.Clan != null && _logic.Clan.war != null);

                    var isClanHhConsumable = !item.IsClanHhMaterial ||
                        (_logic.Clan != null && _dataCenter.HeadhuntingModel.IsActive(_logic.Clan));

                    if (isClanMaterial && isClanHhConsumable)
                    {
                        StartCrafting(enough, builders);

                        // The dialog is closed only after crafting has started.
                        if (Close != null)
                        {
                            Close();
                        }
                    }
                    else
                    {
                        SetWarning(item);
                    }

                }, Close, new MaterialSpendTool(_logic.Defs.craftBlueprints[_selectedBlueprintItemId].requiredConsumables, _logic));
            }
            else
            {
                SetWarning(item);
            }
        }
        private void OnFinishButtonClicked(WorkshopDialogItem item)
        {
            // A finished item is collected; every other state is treated as a speed-up request.
            if (item.CraftItemState == WorkshopDialogItem.CraftItemStates.Done)
            {
                _workshopModel.TryCollect(_guiManager);
            }
            else // speedup clicked
            {
                OnSpeedUpClicked(item);
            }
        }

        /// <summary>
        /// The checks run in a fixed priority: workshop busy, then missing materials, then clan
        /// war, then headhunting. When none matches, warning stays null and is still passed on.
        /// </summary>
        private void SetWarning(WorkshopDialogItem item)
        {
            string warning = null;

            if (item.CraftItemState == WorkshopDialogItem.CraftItemStates.CraftUnavailableWorkshopBusy)
            {
                warning = LocaleDictionary.WorkshopLocale.WorkshopWarningInProgress.Value;
            }
            else if (item.CraftItemState == WorkshopDialogItem.CraftItemStates.CraftUnavailableNotEnoughConsumables)
            {
                warning = LocaleDictionary.WorkshopLocale.NotEnoughMaterial.Value;
            }
            else if (item.IsClanWarMaterial)
            {
                warning = LocaleDictionary.WorkshopLocale.AvailableOnlyDuringClanWar.Value;
            }
            else if (item.IsClanHhMaterial)
            {
                warning = LocaleDictionary.WorkshopLocale.AvailableOnlyDuringClanHh.Value;
            }

            _guiManager.ShowAlert(warning);
        }

        public void OnSpeedUpClicked(WorkshopDialogItem item)
        {
            _workshopModel.TrySpeedup(_guiManager, Close);
        }

        /// <summary>
        /// Only the enough flag reaches the model.
        /// </summary>
        private void StartCrafting(bool enough, bool builders)
        {
            _workshopModel.Craft(_selectedBlueprintItemId, enough);
        }

        /// <summary>
        /// When the active blueprint has a row, only that row gets the new state with the model's
        /// duration and elapsed time.
        /// </summary>
        private void UpdateActiveItemState(string state)
        {
            //only the actual item should be updated !
            if (!string.IsNullOrEmpty(_workshopModel.ActiveBlueprintId) && _items.ContainsKey(_workshopModel.ActiveBlueprintId))
            {
                _items[_workshopModel.ActiveBlueprintId].UpdateItemState(state, _workshopModel.GetDurationStateTime(), _workshopModel.GetElapsedStateTime());
            }
            else //reset other unavailable items
            {
                // Rows in CraftAvailable or ClanMaterialCraftUnavailable keep their state; all
                // others reset to "idle" with zero duration and elapsed time.
                foreach (var dialogItemKvp in _items)
                    if (dialogItemKvp.Value.CraftItemState != WorkshopDialogItem.CraftItemStates.CraftAvailable && dialogItemKvp.Value.CraftItemState != WorkshopDialogItem.CraftItemStates.ClanMaterialCraftUnavailable)
                        dialogItemKvp.Value.UpdateItemState("idle", 0, 0);
            }
        }

        public void OnWorkshopStateIdChanged(string state)
        {
            // _items is null before Init and after Dispose.
            if (_items != null) //if UI is inited
            {
                UpdateActiveItemState(state);
                UpdateItemsAvailability();
            }
        }

        /// <summary>
        /// Each navigation method raises Close first, closes all dialogs, and then opens its
        /// target.
        /// </summary>
        public void GoToClanwarMap()
        {
            if (Close != null)
            {
                Close();
            }
            _guiManager.CloseAllDialogs();

            GameStateManager.OpenClanGlobalMap();
        }

        public void GoToClanHhMaterialReceiveScreen()
        {
            if (Close != null)
            {
                Close();
            }
            _guiManager.CloseAllDialogs();
            _guiManager.ShowDialog<ClanInfoDialog>().Init(_logic.Clan, null, 3);
        }


        public void GoToBaseMaterialMapItem(string materialId)
        {
            if (Close != null)
            {
                Close();
            }

            _guiManager.CloseAllDialogs();

            // The global map is opened before the cell lookup; the camera moves only when a
            // matching cell is found.
            GameStateManager.OpenGlobalMap();

            var cellid = FindBaseMaterialCell(materialId);
            if (!string.IsNullOrEmpty(cellid))
            {
                CameraManager.Instance.SetLookPoint(_dataCenter.GlobalMapView.GetCellPosition(cellid));
            }
        }

        public void ScrollToRecipeItem(string consumableId, bool animated = true)
        {
            // Matches the first row whose result is the consumable; rows exist only for shown
            // recipes.
            var dialogItem = _items.Values.FirstOrDefault(z => z.ResultConsumableId == consumableId);

            if (dialogItem != null)
            {
                // Example: a row at anchored y -400 with height 100 gives 400 - 150 = 250. A row
                // at y -100 gives -50, which is clamped to 0 below.
                var targeItemPos = -dialogItem.gameObject.RectTransform().anchoredPosition.y - dialogItem.RectTransform().rect.height * 1.5f;

                // Keeps the container's x and never scrolls to a negative y.
                var targetPosition = new Vector3(_itemsContainer.anchoredPosition.x, targeItemPos<0 ? 0 : targeItemPos, 0);
                
                if (!animated)
                {
                    SetCurrentLookPoint(targetPosition);
                }
                else
                {
                    // Animates from the container's current position and applies each step through
                    // SetCurrentLookPoint.
                    _scrollAnimationHelper.MoveAnimated(_itemsContainer.anchoredPosition, targetPosition, _scrollToRecipeAnimationTime, SetCurrentLookPoint, true);

                }
            }
        }

        private void SetCurrentLookPoint(Vector3 targetPos)
        {
            // Shared by both the instant and the animated scroll paths.
            _itemsContainer.anchoredPosition = targetPos;
        }

        public void StopScrollAnimation()
        {
            _scrollAnimationHelper.StopAnimation();
        }

        public bool IsRecipeForElementAvailable(string consumableId)
        {
            // Only recipes that got a row in Init are included.
            return _recipies.Contains(consumableId);
        }

        public bool IsBaseMaterial(string consumableId)
        {
            // Any consumable the shared queries report as not craftable counts as a base material.
            return !_logic.Queries.IsCraftable(consumableId);
        }

        /// <summary>
        /// Builds one entry per required consumable, with the personal count (0 when absent) and
        /// the required amount.
        /// </summary>
        private List<ConsumableEntry> GetMaterialEntries(Dictionary<string, int> consumables)
        {
            var entries = new List<ConsumableEntry>();
            var consumablesDefs = _logic.Defs.heroBoostConsumables;

            foreach (var consuambleDefIdAndAmount in consumables)
            {
                var entry = new ConsumableEntry()
                {
                    DefId = consuambleDefIdAndAmount.Key,
                    IconId = consumablesDefs[consuambleDefIdAndAmount.Key].icon,
                    AvailableCount = (_dataCenter.Data.self.heroBoostConsumables != null && _dataCenter.Data.self.heroBoostConsumables.ContainsKey(consuambleDefIdAndAmount.Key)) ? _dataCenter.Data.self.heroBoostConsumables[consuambleDefIdAndAmount.Key] : 0,
                    RequairedCount = consuambleDefIdAndAmount.Value,
                };

                //if material type == clan material, get info from clan data
                if (_logic.Defs.heroBoostConsumables[consuambleDefIdAndAmount.Key].IsClanMaterial() && _logic.Clan != null &&
                    _logic.Clan.members[_logic.Data.self.userId].clanHeroBoostConsumables != null &&
                    _logic.Clan.members[_logic.Data.self.userId].clanHeroBoostConsumables.ContainsKey(
                        consuambleDefIdAndAmount.Key))
                {
                    // For a clan material, the member's clan count replaces the personal count
                    // when the clan has an entry for it.
                    entry.AvailableCount =
                        _logic.Clan.members[_logic.Data.self.userId].clanHeroBoostConsumables[
                            consuambleDefIdAndAmount.Key];
                }

                entries.Add(entry);
            }

            return entries;
        }

        /// <summary>
        /// Runs only after Init and resets _inited, so Init can build the tab again.
        /// </summary>
        public void Dispose()
        {
            if (!_inited)
                return;

            _inited = false;

            _workshopModel.WorkshopStateChanged -= OnWorkshopStateIdChanged;

            // Ends the crafting tick loop and any pending scroll coroutine.
            StopAllCoroutines();

            if (_items != null)
            {
                // Row game objects are destroyed; their button events go with them.
                foreach (var item in _items)
                    Destroy(item.Value.gameObject);

                _items.Clear();
                _items = null;
            }
            if (_recipies != null)
            {
                _recipies.Clear();
                _recipies = null;
            }
            // Drops every Close subscriber so that later calls raise nothing.
            this.Close = null;
        }

        public void LockScroll(bool locked)
        {
            // Disabling the ScrollRect component stops user scrolling; setting anchoredPosition
            // directly, as ScrollRecipeItem does, still works.
            scroll.enabled = !locked;
        }
    }
}
