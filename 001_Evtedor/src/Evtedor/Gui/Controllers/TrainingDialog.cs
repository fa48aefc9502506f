/*
 * Shows one training ground per tab: its squad, hero card, unit icon and capacity, plus the price
 * and duration to fill free places, a countdown with the speedup cost during training, or an
 * upgrade panel. Init(mapItemId) subscribes to GUI top changes and builds the hero card. It then
 * binds tabs to training grounds sorted by ItemId, marks the tabs past the existing grounds as
 * purchasable up to the map limit or locked beyond it, and selects the requested ground's tab.
 * Every tab change goes through OnTabSelected, which unbinds the previous ground's events and
 * coroutines before binding the new ground and redrawing. Model events redraw by re-selecting the
 * last tab. Hero, squad and info actions close the dialog and open another view, and OnDispose
 * removes every subscription.
 */
using Elravan.Common;
using Elravan.EventSystems;
using Elravan.Gui;
using Evtedor.Common;
using Evtedor.Extension;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.Heroes.Select;
using Evtedor.Gui.Data.Heroes;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.Tools;
using Evtedor.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    [Resource("Gui/TrainingDialog")]
    public class TrainingDialog : GuiController
    {
        private const int _trainingTick = 1;

        #region UI
        #pragma warning disable 649
        [SerializeField]
        private Text _title;
        [SerializeField]
        private DialogTabsManager _tabsManager;
        [SerializeField]
        private Text _squadName;
        [SerializeField]
        private Text _squadLevel;
        [SerializeField]
        private SquadCapacityElement _squadCapacity;
        [SerializeField]
        private Button _squadStrengthenButton;
        [SerializeField]
        private Text _squadEmptySpaces;
        [SerializeField]
        private PriceElement _priceField;
        [SerializeField]
        private PriceElement _durationField;
        [SerializeField]
        private Text _fullSquadText;
        [SerializeField]
        private GameObject _squadBottomBlock;
        [SerializeField]
        private GameObject _squadBottomTrainingBlock;
        [SerializeField]
        private PriceElement _trainingTimer;
        [SerializeField]
        private Text _speedUpTrainingCost;
        [SerializeField]
        private GameObject _heroCardPrefab;
        [SerializeField]
        private Transform _heroCardContainer;
        [SerializeField]
        private GameObject _squadInfo;
        [SerializeField]
        private TrainingDialogUpgradingInfo _upgradingInfo;
        [SerializeField]
        private SpritesMap _spriteMap;
        [SerializeField]
        private GameObject _unitIconPrefab;
        [SerializeField]
        private RectTransform _unitIconContainer;
#pragma warning restore
        #endregion

        private HeroCardElement _heroCard;
        private UnitIcon _unitIcon;
        /// <summary>
        /// Holds only tabs with an existing ground; appendable and locked tabs have no entry, so
        /// selecting them leaves the current ground bound.
        /// </summary>
        private Dictionary<TrainingDialogTab, TrainingGroundModel> _trainingGrounds;
        private List<ButtonHelpTooltip> _tooltips;
        /// <summary>
        /// The last tab that passed through OnTabSelected; it restores the selection after a
        /// purchasable or locked tab is clicked, and it redraws after model events.
        /// </summary>
        private TrainingDialogTab _prevSelectedTab;
        private TrainingGroundModel _trainingGround;
        /// <summary>
        /// Null when the squad has no hero, and the hero card then gets null data.
        /// </summary>
        private int? _heroId;
        private string _unitDefId;
        private string _trainingGroundDefId;
        /// <summary>
        /// Taken from the map item limit for the first ground's type; it stays 0 when there are no
        /// grounds.
        /// </summary>
        private int _trainingGroundsLimit;

        #region API

        /// <summary>
        /// Opens the ground with the lowest ItemId and needs at least one ground, because it reads
        /// models[0].
        /// </summary>
        public void Init()
        {
            var models = GetTrainingGroundModels();
            Init(models[0].ItemId);
        }

        public void Init(int mapItemId)
        {
            _guiManager.TopChanged += OnTopChanged;
            InitHeroCard();

            var models = GetTrainingGroundModels();
            _trainingGrounds = new Dictionary<TrainingDialogTab, TrainingGroundModel>();
            if (models.Count > 0)
            {
                _trainingGroundDefId = models[0].DefId;
                _trainingGroundsLimit = _dataCenter.MapModel.GetMapItemsLimit(models[0].Def.type);
            }
            _tooltips = new List<ButtonHelpTooltip>();
            int selectedTab = 0;

            // Example: 2 grounds, a limit of 3 and 4 tabs give bound tabs 0 and 1, appendable tab
            // 2 and locked tab 3. With no grounds and a limit of 0, every tab is locked.
            for (var i = 0; i < _tabsManager.Tabs.Length; i++)
            {
                TrainingDialogTab tab = _tabsManager.Tabs[i] as TrainingDialogTab;
                tab.Appendable = i >= models.Count && i < _trainingGroundsLimit;
                tab.Locked = i >= models.Count && !(i < _trainingGroundsLimit);
                if (i < models.Count)
                {
                    var model = models[i];
                    _trainingGrounds.Add(tab, model);
                    if (model.ItemId == mapItemId)
                    {
                        selectedTab = i;
                    }
                }
                var tooltip = tab.GetComponent<ButtonHelpTooltip>();
                if (tooltip != null)
                {
                    // The help tooltip is active only on locked tabs.
                    tooltip.enabled = tab.Locked;
                    _tooltips.Add(tooltip);
                }
            }
            // selectedTab stays 0 when no ground has the requested mapItemId.
            _tabsManager.Init(selectedTab);
        }
        #endregion


        private List<TrainingGroundModel> GetTrainingGroundModels()
        {
            return _dataCenter.MapModel.GetMapItems<TrainingGroundModel>().OrderBy(mi => mi.ItemId).ToList();
        }

        private void InitHeroCard()
        {
            _heroCard = _heroCardPrefab.InstantiateInParent<HeroCardElement>(_heroCardContainer, false);
            _heroCard.AddHeroClicked += OnAddHeroClicked;
            _heroCard.ChangeHeroClicked += OnHeroChangeClicked;
            _heroCard.HeroInfoClicked += OnHeroInfoClicked;
        }

        #region UI events

        /// <summary>
        /// Each handler picks a fixed tab index, from 0 to 3, and casts it to TrainingDialogTab.
        /// </summary>
        [EventHandler]
        private void OnDialogTabSelected0()
        {
            OnTabSelected(_tabsManager.Tabs[0] as TrainingDialogTab);
        }

        [EventHandler]
        private void OnDialogTabSelected1()
        {
            OnTabSelected(_tabsManager.Tabs[1] as TrainingDialogTab);
        }

        [EventHandler]
        private void OnDialogTabSelected2()
        {
            OnTabSelected(_tabsManager.Tabs[2] as TrainingDialogTab);
        }

        [EventHandler]
        private void OnDialogTabSelected3()
        {
            OnTabSelected(_tabsManager.Tabs[3] as TrainingDialogTab);
        }



        private void ConfirmPurchaseTrainingGround()
        {
            var def = _dataCenter.Defs.mapItems[_trainingGroundDefId];
            // The confirmation shows the ground's build cost; only the Yes callback continues to
            // the purchase.
            var cost = PlayerResources.Create(def.buildCost);
            var dialog = _guiManager.ShowDialog<SimpleDialog>();
            dialog.InitYesNoDialogWithArgs("buy_trainingground_confirm_title", "buy_trainingground_confirm_label", "purchase_button", "cancel_button");
            dialog.InitResView(cost);
            dialog.OnYesCallback += OnTrainingGroundPurchaseConfirmed;
        }

        private void OnTrainingGroundPurchaseConfirmed()
        {
            var def = _dataCenter.Defs.mapItems[_trainingGroundDefId];
            // Only defs with a slot type are bought; if no slot of that type is free, an exception
            // names the slot type and the def id.
            if (def.slotType != null)
            {
                var slotId = _dataCenter.MapModel.GetAvailableSlot(def.slotType);
                if (slotId == null)
                {
                    throw new Exception("Нет доступного слота типа " + def.slotType + " для установки объекта " + _trainingGroundDefId);
                }
                // The spend tool decides whether resources suffice, and its result is passed on,
                // inverted, as the buy flag.
                ResourceSpendTool.Process(PlayerResources.Create(def.buildCost), true,  _guiManager,
                    _dataCenter.PlayerModel.GetResourcesCost, _dataCenter.MapModel, _dataCenter.PlayerModel.Resources,
                    (enough,builders) => OnResourceSpentOnSlot(enough, _trainingGroundDefId, slotId));   
            }            
        }

        private void OnResourceSpentOnSlot(bool enough,  string defId, string slotId)
        {
            // When the purchase completes, the camera moves to the slot's position and the dialog
            // closes.
            _logic.Commands.BuyMapItemInSlot(defId, slotId, !enough, () =>
            {
                var position = _dataCenter.LocationView.LevelData.GetSlotPosition(slotId).position;
                CameraManager.Instance.SetLookPoint(position);
                this.Close();
            });
        }

        #endregion
        #region Private
        private void OnTabSelected(TrainingDialogTab tab)
        {
            // A purchasable tab opens the purchase confirmation and then puts the selection back
            // on the previous tab, so the highlight stays on a real ground.
            if (tab.Appendable)
            {
                ConfirmPurchaseTrainingGround();
                _tabsManager.OnTabSelected(_prevSelectedTab.gameObject);
                return;
            }
            if (tab.Locked)
            {
                _tabsManager.OnTabSelected(_prevSelectedTab.gameObject);
                return;
            }
            if (_trainingGrounds.ContainsKey(tab))
            {
                // Unbinding first stops the old ground's events and timer coroutine from redrawing
                // the dialog with stale data.
                DisposeTrainingGroundModel();
                _trainingGround = _trainingGrounds[tab];
                _trainingGround.UnitsChanged += OnUnitChanged;
                _trainingGround.StateChanged += OnStateChanged;
                // The title takes the selected tab's index plus one, so tab 0 shows 1.
                _title.text = Elravan.Locale.Locale.TryGet("training_dialog_title", _tabsManager.SelectedTab + 1).ToUpperInvariant();
                var squad = _dataCenter.SquadsModel.GetSquadByTrainingGround(_trainingGround.ItemId);
                _unitDefId = squad.defId;
                _heroId = squad.heroId;
                _heroCard.Init(_dataCenter, _logic, !_heroId.HasValue ? null : new HeroCardElement.Data.Owned { HeroId = _heroId.Value }, _guiManager, true, true, false);
                // An upgrading ground shows the upgrade panel instead of squad details.
                if (_trainingGround.State.stateId == "upgrade")
                {
                    InitializeUpgrading();
                }
                else
                {
                    int currentLevel = _dataCenter.ResearchModel.GetUnitLevel(_unitDefId);
                    InitializeSquad(new UnitDefInfoProvider(_unitDefId, currentLevel, _logic), squad.count);
                }
            }
            _prevSelectedTab = tab;
        }

        private void InitializeUpgrading()
        {
            _squadInfo.SetActive(false);
            _upgradingInfo.gameObject.SetActive(true);
            _upgradingInfo.Init(_trainingGround, _logic.TimeProvider);
        }

        private void InitializeSquad(UnitDefInfoProvider unit, int existedUnitsCount)
        {
            _squadInfo.SetActive(true);
            _upgradingInfo.gameObject.SetActive(false);
            _squadName.text = Elravan.Locale.Locale.TryGet(unit.Name);
            // The unit level is shown plus one, so research level 0 appears as 1.
            _squadLevel.text = Elravan.Locale.Locale.TryGet("formated_level", unit.Level + 1);
            var training = _trainingGround.State.stateId == "training";
            _squadBottomBlock.SetActive(!training);
            _squadBottomTrainingBlock.SetActive(training);
            var unitCapacity = _trainingGround.CalculateUnitCapacity();
            // Starts at the existing unit count; during training the finished orders are added to
            // it.
            int capacity = existedUnitsCount;

            if (!training)
            {
                // Example: capacity 10 with 7 units gives 3 free places, a price of 3 times the
                // unit's bucks cost and a duration of 3 times TrainDuration in milliseconds.
                var free = unitCapacity - existedUnitsCount;
                _priceField.Init(_spriteMap.GetSprite("bucks"), free * unit.BuyCost.GetResource("bucks"), !_dataCenter.PlayerModel.IsResourcesEnough(unit.BuyCost));
                _durationField.Init(_spriteMap.GetSprite("time"), Converter.MsToFormatedString(unit.TrainDuration * free));
                _squadEmptySpaces.gameObject.SetActive(free > 0);
                _priceField.gameObject.SetActive(free > 0);
                _durationField.gameObject.SetActive(free > 0);
                _squadStrengthenButton.gameObject.SetActive(free > 0);
                _squadEmptySpaces.text = "+" + free;
                // With no free places, only the full-squad text remains in the bottom block.
                _fullSquadText.gameObject.SetActive(free <= 0);
            }
            else
            {
                // Elapsed milliseconds divided by the per-unit duration, truncated; 25,000 ms at
                // 10,000 ms per unit counts 2 trained units.
                int ordersDone = (int)((_logic.TimeProvider.GetTime() - _trainingGround.State.startTime) / unit.TrainDuration);
                capacity += ordersDone;
                UpdateTimer();
                // Starts the per-second timer refresh; DisposeTrainingGroundModel stops it on the
                // next tab change or on disposal.
                StartCoroutine(OnTraining());
            }
            _squadCapacity.Init(unitCapacity, capacity);

            // The previous icon is removed before a new one is instantiated on each tab refresh.
            if (_unitIcon != null)
            {
                Destroy(_unitIcon.gameObject);
            }
            // The old icon is destroyed first, so only one unit icon exists in the container at a
            // time.
            UnitIcon unitIcon = _unitIconPrefab.InstantiateInParent<UnitIcon>(_unitIconContainer, false);
            unitIcon.Init(unit.Icon, unit.IsMutatedAbilities);
            _unitIcon = unitIcon;
        }

        private void OnHeroInfoClicked()
        {
            Close();
            // Reads _heroId.Value, so this needs a hero on the squad.
            _guiManager.ShowDialog<InfoHeroDialog>().Init(_heroId.Value, _logic.Data.self.heroes.Values, true);
        }

        private void OnTopChanged(IGuiView view)
        {
            // When another view takes the top, every tab tooltip is hidden so none stays over that
            // view.
            if (!ReferenceEquals(view, this) && _tooltips != null)
            {
                foreach (var tooltip in _tooltips)
                {
                    tooltip.Hide();
                }
            }
        }

        private void OnHeroChangeClicked()
        {
            Close();
            ShowHeroScreen();
        }

        private void ShowHeroScreen()
        {
            var screen = _guiManager.ShowScreen<ScreenHeroSelect>();
            screen.Init(CurrentHeroData, false, true, OnHeroChanged, true, _dataCenter.HeroesModel.LockedInChainHeroDisabler);
            screen.LockTabs(new List<HeroSelectType>() {HeroSelectType.HeroPart, HeroSelectType.Consumable});
        }

        /// <summary>
        /// After hero selection, a new TrainingDialog opens on the same ground, but only while the
        /// game is in the location state.
        /// </summary>
        private void OnHeroChanged()
        {
            if (GameStateTools.IsLocation(GameStateManager.GameState))
            {
                _guiManager.ShowDialog<TrainingDialog>().Init(_trainingGround.ItemId);
            }
        }

        public void OnSquadChangeClicked()
        {
            Close();
            _guiManager.ShowDialog<UnitSelectDialog>().InitRecruit(_trainingGround);
        }

        public void OnSquadStrengthenClicked()
        {
            // Example: required space 2 and 4 units need 2 × 5 = 10; with a capacity of 8, the
            // not-enough-space dialog is shown instead of a purchase.
            var squadSpace = _dataCenter.Defs.units[_unitDefId].requiredSpace;
            var locationSpace = _trainingGround.CalculateCapacity();
            squadSpace *= _trainingGround.CalculateUnitCount() + 1;
            if (squadSpace > locationSpace)
            {
                var dialog = _guiManager.ShowDialog<SimpleDialog>();
                dialog.InitOkDialog("not enough space", string.Format("not enough space:\nrequired:{0}\nactual:{1}", squadSpace, locationSpace), "okay.jpg");
                return;
            }

            // On a successful spend, units are recruited with the inverted enough flag; Close is
            // passed as the last callback.
            ResourceSpendTool.Process(_trainingGround.CalculateUnitRecruitCost(_unitDefId, false),
                _guiManager, _dataCenter.PlayerModel.GetResourcesCost,
                _dataCenter.PlayerModel.Resources,
                (enough, builders) => _trainingGround.RecruitUnits(_unitDefId, !enough, false),
                Close);
        }

        private HeroActionData CurrentHeroData
        {
            get
            {
                return new HeroActionData
                {
                    Type = HeroActionType.Squad,
                    SquadId = _trainingGround.ItemId
                };
            }
        }

        private void OnAddHeroClicked()
        {
            Close();
            if (_dataCenter.HeroesModel.Heroes.Count > 0)
            {
                ShowHeroScreen();
            }
            else
            {
                _guiManager.TryGetOrCreate<ScreenPlayerMarket>(Elravan.Gui.DisplayMode.Screen)
                           .Init(MarketType.Premium);
            }
        }

        public void OnSpeedUpClicked()
        {
            // GetSpeedUpCost also refreshes the timer text before the cost is returned.
            var cost = GetSpeedUpCost();
            var def = _logic.Defs.units[_unitDefId];
            SimpleDialog dialog = SpeedupDialog.Show(_guiManager, new StringsEntry("speed_up_dialog_label", "training_speed_up_dialog_question", def.name), cost, () =>
            {
                _trainingGround.SpeedUp();
            });
            // The dialog can be null; when it is shown, entering the shop from it closes this
            // dialog.
            if (dialog != null)
            {
                dialog.OnShopEntered += Close;
            }
        }

        public void SpeedUpUpgradeClick()
        {
            // Used for the upgrade panel: its cost and text come from the ground's ticking state,
            // not from the training timer.
            SimpleDialog dialog = SpeedupDialog.Show(_guiManager, _trainingGround.TickingStateInfo.SpeedUpEntry, _trainingGround.TickingStateInfo.GetSpeedUpCost(), () =>
            {
                _trainingGround.SpeedUp();
            });
            if (dialog != null)
            {
                dialog.OnShopEntered += Close;
            }
        }

        private void OnUnitChanged()
        {
            var capacity = _trainingGround.CalculateUnitCapacity();
            var count = _trainingGround.CalculateUnitCount();
            _squadCapacity.Init(capacity, count);
            // Once the squad is full, the whole tab is redrawn so the full-squad layout replaces
            // the price fields.
            if (capacity - count == 0)
            {
                OnTabSelected(_prevSelectedTab.GetComponent<TrainingDialogTab>());
            }
        }

        private void OnStateChanged(int itemId)
        {
            if (_trainingGround.State.stateId == "training")
            {
                var squad = _logic.Data.self.squads[_trainingGround.ItemId];
                // When training has started but the training count is not set yet, the redraw
                // waits for the first count change; the handler removes itself, so it runs only
                // once.
                if (!squad.units.trainingCount.HasValue)
                {
                    System.Action<int?> cb = null;
                    cb = (count) =>
                    {
                        squad.units.trainingCountChanged -= cb;
                        OnTabSelected(_prevSelectedTab.GetComponent<TrainingDialogTab>());
                    };
                    squad.units.trainingCountChanged += cb;
                    return;
                }
            }
            OnTabSelected(_prevSelectedTab.GetComponent<TrainingDialogTab>());
        }

        private void UpdateTimer()
        {
            _speedUpTrainingCost.text = Formatter.SplitNumber(GetSpeedUpCost().GetResource("real"));
        }

        private PlayerResources GetSpeedUpCost()
        {
            // The remaining time is rounded up to whole seconds: 2,300 ms becomes 3 and is shown
            // as 3,000 ms.
            var timeLeft = Mathf.CeilToInt((float)((_trainingGround.State.endTime - _logic.TimeProvider.GetTime()) / 1000f)) * 1000;
            _trainingTimer.Init(_spriteMap.GetSprite("time"), Converter.MsToFormatedString(timeLeft));
            return _trainingGround.GetTrainingSpeedUpCost();
        }

        /// <summary>
        /// Waits one second and starts itself again while the ground is training; it ends on its
        /// own once the state changes.
        /// </summary>
        private IEnumerator OnTraining()
        {
            yield return new WaitForSeconds(1f);
            if (_trainingGround.State.stateId == "training")
            {
                UpdateTimer();
                StartCoroutine(OnTraining());
            }
        }
        protected override void OnDispose()
        {
            base.OnDispose();
            // Removes the subscriptions added in Init and OnTabSelected so that neither the GUI
            // manager nor the models keep calling into this dialog after disposal.
            _guiManager.TopChanged -= OnTopChanged;
            DisposeTrainingGroundModel();
            _trainingGrounds = null;
            if (_heroCard != null)
            {
                _heroCard.AddHeroClicked -= OnAddHeroClicked;
                _heroCard.ChangeHeroClicked -= OnHeroChangeClicked;
                _heroCard.HeroInfoClicked -= OnHeroInfoClicked;
            }
        }

        /// <summary>
        /// Shared by tab switching and disposal: it detaches the bound ground's events, clears the
        /// unit def id and stops the timer coroutine.
        /// </summary>
        private void DisposeTrainingGroundModel()
        {
            if (_trainingGround != null)
            {
                _trainingGround.UnitsChanged -= OnUnitChanged;
                _trainingGround.StateChanged -= OnStateChanged;
            }
            _unitDefId = null;
            StopAllCoroutines();
        }
        #endregion
    }
}
