/*
 * Drives a clan donation panel: it shows clan and player stock for each donatable resource, lets
 * the player choose amounts to donate within per-level limits, previews the resulting donation
 * experience and level, and sends the donation. Init must run first; it wires data-change events,
 * builds one clan bar, one player bar and one donate input per donatable resource, builds the
 * experience table and draws the first view. UpdateView recomputes limits, experience, the next
 * reward and the button state from shared logic data, and is called again after donations, limit
 * resets and cooldown expiry. Chest results arriving from the server are queued and shown one at a
 * time through OpenChestManager.
 */
using Elravan.Common.Timers;
using Evtedor.Gui.Controllers.Elements.Tooltips;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Fx.Chest;
using Evtedor.Extension;
using Evtedor.Statistic;
using Evtedor.Statistic.Events;
using Evtedor.Tools;
using Evtedor.Utils.GuiEffect;
using UnityEngine;
using UnityEngine.UI;
using System;
using Elravan.Resources;
using Elravan.Common.Resources;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Evtedor.Gui.Controllers.ClanBankDialog;
using Elravan.Auth;
using lanvetor.evtedor.gameData;
using Elravan.Gui;
using lanvetor.evtedor.defData;
using Elravan.SharedLogic;
using Evtedor.Models;
using Evtedor.Utils;
using Elravan.Log;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// Dispose only unsubscribes and clears lookups; the spawned child elements stay in their
    /// containers until the next InitializeResourceProgresses removes them.
    /// </summary>
    public class ClanBankDonateContent : MonoBehaviour, IDisposable
    {
        [SerializeField]
        private ResourceProgressElement _resourceProgressPrefab;
        [SerializeField]
        private RectTransform _clanResourcesContainer;
        [SerializeField]
        private RectTransform _playerResourcesContainer;
        [SerializeField]
        private ResourceDonateElement _resourceDonatePrefab;
        [SerializeField]
        private RectTransform _donateResourcesContainer;
        [SerializeField]
        private Vector2 _tooltipOffset;
        [SerializeField]
        private Text _levelText;
        [SerializeField]
        private BoostHeroDialogProgressBar _expProgressBar;
        [SerializeField]
        private Image _rewardImage;
        [SerializeField]
        private Text _rewardCountText;
        [SerializeField]
        private Button _donateButton;
        [SerializeField]
        private Text _donateButtonText;
        [SerializeField]
        private Button _resetLimitButton;
        [SerializeField]
        private Text _resetLimitButtonText;
        [SerializeField]
        private ResourceTooltip _resourceTooltip;
        [SerializeField]
        private SpritesMap _spritesMap;

        private ISharedLogic _logic;
        private IDataCenter _dataCenter;
        private IGuiManager _guiManager;
        private OpenChestManager _openChestManager;

        private readonly Dictionary<string, ResourceProgressElement> _clanResources = new Dictionary<string, ResourceProgressElement>();
        private readonly Dictionary<string, ResourceProgressElement> _playerResources = new Dictionary<string, ResourceProgressElement>();
        private readonly Dictionary<string, ResourceDonateElement> _donateResources = new Dictionary<string, ResourceDonateElement>();
        private IResource<Sprite> _resource;
        private bool _updateAnimated = true;
        /// <summary>
        /// Number of extra experience thresholds appended after the defined donate levels, so the
        /// progress bar keeps working past the last defined level.
        /// </summary>
        private const int _generatedLevelsCount = 70;
        /// <summary>
        /// Handle of the repeating cooldown timer for the donate button text; it is null when no
        /// timer runs.
        /// </summary>
        private IEnumerator _donateTextUpdateTimer = null;
        /// <summary>
        /// FIFO queue of pending chest reveals; the head entry is the one currently shown, and it
        /// is removed only when OpenChestManager reports Complete.
        /// </summary>
        private List<Action> _openChestActions = new List<Action>();

        private event Action _close;

        public void Init(ISharedLogic sharedLogic, IDataCenter dataCenter, IGuiManager guiManager, Action close)
        {
            _logic = sharedLogic;
            _dataCenter = dataCenter;
            _guiManager = guiManager;
            _close = close;
            // Each handler is removed before it is added so that calling Init again leaves exactly
            // one subscription per event.
            _logic.Data.self.openChestResultsChanged -= OnOpenChestResultsChanged;
            _logic.Data.self.openChestResultsChanged += OnOpenChestResultsChanged;
            _logic.Data.self.clanDonateLimitResetsChanged -= OnClanDonateLimitReset;
            _logic.Data.self.clanDonateLimitResetsChanged += OnClanDonateLimitReset;
            _logic.Clan.resources.ItemChanged -= UpdateClanResourcesView;
            _logic.Clan.resources.ItemChanged += UpdateClanResourcesView;
            _openChestManager = new OpenChestManager(_logic, _guiManager, _dataCenter);
            // Complete advances the chest queue; see OpenChestManagerOnComplete.
            _openChestManager.Complete += OpenChestManagerOnComplete;

            InitializeResourceProgresses();
            InitializeExpProgress();
            // The first draw is not animated and also fills the clan bars, which otherwise change
            // only through ItemChanged events.
            UpdateView(false, true);

            OpenWindowEvent statEvent = StatisticSystem.CreateEvent<OpenWindowEvent>();
            statEvent.ReasonType = "ClanContributionWindow";
            StatisticSystem.SendEvent(statEvent);
        }

        private void InitializeResourceProgresses()
        {
            // Old elements are cleared before new ones are made; child objects carrying a Text
            // component, such as headers, are kept.
            _clanResourcesContainer.RemoveAllChildren(go => go.GetComponent<Text>() == null);
            _playerResourcesContainer.RemoveAllChildren(go => go.GetComponent<Text>() == null);
            // The donate prefab sits inside its own container as a template, so it is the one
            // child that is kept.
            _donateResourcesContainer.RemoveAllChildren(go => go != _resourceDonatePrefab.gameObject);
            foreach (var resource in _dataCenter.ClanManager.Resources.DonateableResources)
            {
                var sprite = _spritesMap.GetSprite(resource);
                var clanResourceElement = _resourceProgressPrefab.gameObject.InstantiateInParent<ResourceProgressElement>(_clanResourcesContainer, false);
                clanResourceElement.Init(sprite);
                _clanResources[resource] = clanResourceElement;

                var playerResourceElement = _resourceProgressPrefab.gameObject.InstantiateInParent<ResourceProgressElement>(_playerResourcesContainer, false);
                playerResourceElement.Init(sprite);
                _playerResources[resource] = playerResourceElement;

                // The same sprite is shared by the clan bar, the player bar and the donate input
                // for one resource; all three dictionaries use the resource id as key.
                var donateResourceElement = _resourceDonatePrefab.gameObject.InstantiateInParent<ResourceDonateElement>(_donateResourcesContainer, false);
                donateResourceElement.Init(resource, sprite);
                donateResourceElement.OnValueChanged += OnDonateResourceValueChanged;
                _donateResources[resource] = donateResourceElement;
            }
        }

        /// <summary>
        /// Gives the price of the next limit reset, using the reset count as an index into the
        /// defined cost list and clamping it to the last entry. Example: costs [10, 20, 50] with 5
        /// resets gives index 2 and a price of 50, while a null count gives index 0 and a price of
        /// 10.
        /// </summary>
        private int GetResetCost()
        {
            var resetCounter = _logic.Data.self.clanDonateLimitResets ?? 0;
            var resetCostList = _logic.Defs.clan.clanDonateLimitResetCost;
            var costIndex = resetCounter >= resetCostList.Length ? resetCostList.Length - 1 : resetCounter;
            return resetCostList[costIndex];
        }

        /// <summary>
        /// Shows a confirmation dialog priced in the "real" resource; the description gets the cost
        /// and the player's current balance. OK sends the reset command, and the view then
        /// refreshes through clanDonateLimitResetsChanged.
        /// </summary>
        public void ResetDonateLimits()
        {
            var cost = GetResetCost();
            var realCost = PlayerResources.Create(new Dictionary<string, int> { { "real", cost } });
            var dialog = _guiManager.ShowDialog<SimpleDialog>();
            dialog.InitOkDialogWithArgs("clan_donate_window_reset_title", Elravan.Locale.Locale.TryGet("clan_donate_window_reset_desc", cost.ToString(),  _logic.Data.self.player.resources["real"]), cost.ToString());
            dialog.InitCostCheck(realCost); 
            dialog.OnOkCallback += () => _logic.Commands.ResetClanDonateResourcesLimitForReal(null);
        }

        /// <summary>
        /// Builds the thresholds passed to the progress bar: the defined level values come first,
        /// and each generated entry adds the gap between the last two defined levels. Example: if
        /// the last two levels are 900 and 1000, the generated entries are 1100, 1200 and so on, 70
        /// of them. At least two defined levels are needed for this step.
        /// </summary>
        private void InitializeExpProgress()
        {
            var donateLevels = _logic.Defs.clanDonateLevels;
            var expTable = new int[donateLevels.Length + _generatedLevelsCount];

            for (var i = 0; i < expTable.Length; i++)
            {
                if (i < donateLevels.Length)
                {
                    expTable[i] = donateLevels[i].exp;
                }
                else
                {
                    var expStep = donateLevels[donateLevels.Length - 1].exp - donateLevels[donateLevels.Length - 2].exp;
                    expTable[i] = expTable[i - 1] + expStep;
                }
            }

            _expProgressBar.Init(expTable);
        }

        private void OnClanDonateLimitReset(int? resetCounter)
        {
            UpdateView(false);
        }

        /// <summary>
        /// Maps a clicked bar back to its resource by matching its GameObject. When nothing
        /// matches, FirstOrDefault on a dictionary returns a default pair whose Key is null, so the
        /// lookup falls through to the player bars and then to the error log.
        /// </summary>
        public void OnResourceClicked(UnityEngine.Object element)
        {
            var resource = _clanResources.FirstOrDefault(r => r.Value.gameObject == element).Key;
            if (resource != null)
            {
                OnClanResourceClicked(resource, (GameObject)element);
                return;
            }

            resource = _playerResources.FirstOrDefault(r => r.Value.gameObject == element).Key;
            if (resource != null)
            {
                OnPlayerResourceClicked(resource, (GameObject)element);
                return;
            }

            Tracer.LogError("Unregistred progress element! " + element, TagType.GUI);
        }

        public void OnClanResourceClicked(string resType, GameObject element)
        {
            var count = 0;
            _logic.Clan.resources.TryGetValue(resType, out count);
            var capacity = _dataCenter.ClanManager.GetResourceCapacity(resType);

            // Clan stock has no rate, tribute or safe amount, so -1 is passed for those tooltip
            // fields.
            _resourceTooltip.Init(resType, -1, -1, count, capacity, -1);
            // The element's world position is converted into the tooltip parent's local space, and
            // the serialized offset is then added.
            _resourceTooltip.transform.localPosition = _resourceTooltip.transform.parent.worldToLocalMatrix.MultiplyPoint(element.transform.position) + (Vector3)_tooltipOffset;
        }
        public void OnPlayerResourceClicked(string resType, GameObject element)
        {
            var playerModel = _dataCenter.PlayerModel;
            var tributeRate = _dataCenter.GlobalMapModel.GetResTributeRate(resType);
            var capacity = playerModel.GetCapacity(resType);
            var count = playerModel.GetResource(resType);
            var safebox = _dataCenter.MapModel.GetMapItems<SafeBoxModel>();
            // The protected amount comes from the first safebox on the map and is 0 when there is
            // none.
            var safeResource = safebox != null && safebox.Count > 0 ? safebox[0].LevelDef.GetSafeResources(resType, count) : 0;
            _resourceTooltip.Init(resType, _logic.Queries.GetPlayerResourceRate(resType), tributeRate, count, capacity, safeResource);
            _resourceTooltip.transform.localPosition = _resourceTooltip.transform.parent.worldToLocalMatrix.MultiplyPoint(element.transform.position) + (Vector3)_tooltipOffset;
        }

        /// <summary>
        /// Handler for clan resource changes; resources without a bar here are ignored. A bar is
        /// hidden while the clan's capacity for it is 0, and a null value is shown as 0.
        /// </summary>
        private void UpdateClanResourcesView(string resource, int? value)
        {
            if (_clanResources.ContainsKey(resource))
            {
                var capacity = _dataCenter.ClanManager.GetResourceCapacity(resource);
                var isVisible = capacity > 0;
                var count = value ?? 0;

                _clanResources[resource].gameObject.SetActive(isVisible);
                _clanResources[resource].SetCapacity(capacity);
                _clanResources[resource].SetValue(count, _updateAnimated);
            }
        }

        private void UpdateView(bool animated, bool withClanResView = false)
        {
            if (this == null || gameObject == null)
            {
                // if it's null then it may be destroyed but still exists on UpdateView() call
                return;
            }

            // This flag is read by the helpers and by the change handlers; it is set back to true
            // at the end so that later event-driven updates animate.
            _updateAnimated = animated;

            var donateDef = _logic.Queries.GetClanDonateLevelDef();
            var allDonateElemetsAreDisabled = true;

            foreach (var resource in _dataCenter.ClanManager.Resources.DonateableResources)
            {
                var count = _dataCenter.PlayerModel.GetResource(resource);
                var capacity = _dataCenter.PlayerModel.GetCapacity(resource);

                if (withClanResView)
                {
                    UpdateClanResourcesView(resource, _dataCenter.ClanManager.GetResource(resource));
                }

                _playerResources[resource].SetCapacity(capacity);
                _playerResources[resource].SetValue(count, _updateAnimated);

                var donateCount = 0;
                if (_logic.Data.self.clanDonateResources != null)
                {
                    _logic.Data.self.clanDonateResources.TryGetValue(resource, out donateCount);
                }

                // Remaining allowance at the current level. Example: a limit of 500 with 200
                // already donated leaves 300, so the input's maximum becomes 300 and it starts at
                // 0.
                var resourceLimit = donateDef.limitResources[resource] - donateCount;
                var isEnabled = resourceLimit > 0;

                if (isEnabled)
                {
                    _donateResources[resource].SetLimits(resourceLimit);
                    _donateResources[resource].SetValue(0);
                }
                else
                {
                    // When nothing is left, the input is shown full at the whole level limit and
                    // disabled with the "limit reached" text. GetDonateResources skips disabled
                    // inputs, so this full value is never sent.
                    _donateResources[resource].SetLimits(donateDef.limitResources[resource]);
                    _donateResources[resource].SetValue(donateDef.limitResources[resource]);
                }
                _donateResources[resource].SetEnabled(isEnabled, Elravan.Locale.Locale.TryGet("clan_donate_window_limit_reached"));

                // True when the level defines a positive limit for this resource. The input is
                // shown only then and only if the clan can store the resource.
                var limitIsZero = donateDef.limitResources[resource] > 0;
                _donateResources[resource].gameObject.SetActive(limitIsZero && _dataCenter.ClanManager.GetResourceCapacity(resource) > 0);
                if (isEnabled)
                {
                    allDonateElemetsAreDisabled = false;
                }
            }

            // These run after the loop because UpdateButtonText and UpdateDonateButtons depend on
            // the enabled state just set on each input.
            UpdateExp(_updateAnimated);
            UpdateReward();
            UpdateButtonText(allDonateElemetsAreDisabled);
            UpdateDonateButtons();
            _updateAnimated = true;
        }

        public void Dispose()
        {
            _clanResources.Clear();
            _playerResources.Clear();
            _donateResources.Clear();
            _logic.Data.self.openChestResultsChanged -= OnOpenChestResultsChanged;
            _logic.Data.self.clanDonateLimitResetsChanged -= OnClanDonateLimitReset;
            _logic.Clan.resources.ItemChanged -= UpdateClanResourcesView;

            if (_resource != null)
            {
                _resource.Dispose();
            }
        }

        /// <summary>
        /// Shows the stored donation experience with no preview, so the same value is passed as
        /// both the current and the target value. The level text is the zero-based level plus one.
        /// </summary>
        private void UpdateExp(bool animated)
        {
            var exp = _logic.Data.self.player.clanDonateExp.GetValueOrDefault();
            if (animated)
            {
                _expProgressBar.SetValueAnimated(exp, exp, 1f);
            }
            else
            {
                _expProgressBar.SetValue(exp, exp);
            }

            _levelText.text = (_logic.Queries.GetClanDonateLevel() + 1).ToString();
        }

        /// <summary>
        /// Shows the first reward of the next donate level; the icon comes from either a chest or a
        /// hero boost consumable definition.
        /// </summary>
        private void UpdateReward()
        {
            var donateDef = _logic.Queries.GetClanDonateNextLevelDef();
            var reward = donateDef.rewards.First();

            ChestDef chestDef = null;
            HeroBoostConsumableDef boostDef = null;
            string icon = null;
            int count = reward.count;

            if (reward.type.chestId != null)
            {
                chestDef = _logic.Defs.chests[reward.type.chestId];
                icon = chestDef.icon;
            }
            else if (reward.type.heroBoostConsumable != null)
            {
                boostDef = _logic.Defs.heroBoostConsumables[reward.type.heroBoostConsumable];
                icon = boostDef.icon;
            }

            // The previous sprite resource is released before the next one is loaded, so only one
            // is held at a time.
            if (_resource != null)
            {
                _resource.Dispose();
            }

            _resource = ResourceStorage.Instance.Get<Sprite>(icon);
            _resource.GetAsset(sprite => _rewardImage.sprite = sprite);
            // A count is displayed only for stacks larger than one, for example "x3".
            if (count > 1)
            {
                _rewardCountText.gameObject.SetActive(true);
                _rewardCountText.text = "x" + count;
            }
            else
            {
                _rewardCountText.gameObject.SetActive(false);
            }
        }

        private void UpdateButtonText(bool allDonateElemetsAreDisabled)
        {
            // Any running timer is stopped first, so at most one timer ever updates the text.
            this.StopBehaviourTimer(ref _donateTextUpdateTimer);
            if (allDonateElemetsAreDisabled)
            {
                _donateTextUpdateTimer = this.StartBehaviourTimer(1, true, () => SetupButtonTimerText());
                // Called once right away so the countdown appears without waiting for the first
                // timer tick.
                SetupButtonTimerText();
            }
            else
            {
                _donateButtonText.text = Elravan.Locale.Locale.TryGet("clan_donate_window_donate");
            }
        }

        private void SetupButtonTimerText()
        {
            // Remaining cooldown in milliseconds: last donation time plus cooldown minus now.
            // Example: 1,000,000 + 3,600,000 − 2,000,000 = 2,600,000 ms left.
            var timerValue = (long)_logic.Data.self.clanDonateTime.GetValueOrDefault() + _logic.Defs.clan.clanDonateCooldown - _logic.TimeProvider.GetTime();
            if (timerValue > 0)
            {
                _donateButtonText.text = Elravan.Locale.Locale.TryGet("clan_donate_window_timer", Converter.MsToFormatedString(timerValue, false, false, false));
            }
            else
            {
                // Once the cooldown has run out, the timer stops, logic is asked to reset the
                // donation limits, and the view is redrawn without animation in the callback.
                this.StopBehaviourTimer(ref _donateTextUpdateTimer);
                _logic.Commands.TryResetClanDonateResourcesLimit(() => UpdateView(false));
            }
        }

        /// <summary>
        /// Collects the chosen amounts per resource, leaving out disabled inputs and zero values;
        /// an empty result means nothing is selected.
        /// </summary>
        private Dictionary<string, int> GetDonateResources()
        {
            var result = new Dictionary<string, int>();

            foreach (var resource in _dataCenter.ClanManager.Resources.DonateableResources)
            {
                if (!_donateResources[resource].IsEnabled)
                {
                    continue;
                }

                var count = _donateResources[resource].GetValue();
                if (count > 0)
                {
                    result[resource] = count;
                }
            }

            return result;
        }

        /// <summary>
        /// Previews the experience and level the current selection would give. If the projected
        /// level goes past the maximum, the target is based on the current level's threshold plus
        /// the added experience instead of the stored experience.
        /// </summary>
        private void UpdatePossibleExp(bool animated)
        {
            var donateResources = GetDonateResources();
            var additionalExp = _logic.Queries.ClanDonateResourcesToExp(donateResources);
            var exp = _logic.Data.self.player.clanDonateExp.GetValueOrDefault();
            var level = _logic.Queries.ClanDonateExpToLevel(exp + additionalExp);
            var maxLevel = _logic.Queries.GetMaxClanDonateLevel();
            var newExp = level + 1 > maxLevel ? _logic.Queries.GetClanDonateLevelDef().exp + additionalExp : exp + additionalExp;

            if (animated)
            {
                _expProgressBar.SetValueAnimated(exp, newExp, 0.5f);
            }
            else
            {
                _expProgressBar.SetValue(exp, newExp);
            }

            // The displayed level is capped. Example: with a maximum of 10 and a projected
            // zero-based level of 12, the text shows 10.
            _levelText.text = Math.Min(level + 1, maxLevel).ToString();
        }

        /// <summary>
        /// Fired by any donate input while its value changes; it refreshes the preview and the
        /// button state, but not the stored data.
        /// </summary>
        private void OnDonateResourceValueChanged(string resource, int value)
        {
            UpdatePossibleExp(_updateAnimated);
            UpdateDonateButtons();
        }

        private void UpdateDonateButtons()
        {
            var donateResources = GetDonateResources();
            var hasDonateResources = donateResources.Count > 0;

            // The reset button, labeled with its price, replaces the donate button only when
            // nothing is selected and at least one resource has reached its limit.
            if (!hasDonateResources && LimitReached())
            {
                _resetLimitButton.gameObject.SetActive(true);
                _resetLimitButtonText.text = GetResetCost().ToString();
                _donateButton.gameObject.SetActive(false);
            }
            else
            {
                _resetLimitButton.gameObject.SetActive(false);
                _donateButton.gameObject.SetActive(true);
            }

            // Skipped while the button or one of its parents is inactive; otherwise the button is
            // clickable only with a selection and is desaturated without one.
            if (_donateButton.gameObject.activeInHierarchy)
            {
                _donateButton.interactable = hasDonateResources;
                GuiEffect.DesaturateEnable(!_donateButton.interactable, _donateButton.gameObject, this);
            }
        }

        /// <summary>
        /// True as soon as any donatable resource has been donated up to or past the current
        /// level's limit. A missing donation map, or a resource missing from it, counts as not
        /// reached.
        /// </summary>
        private bool LimitReached()
        {
            if (_logic.Data.self.clanDonateResources == null)
            {
                return false;
            }

            foreach (var resource in _dataCenter.ClanManager.Resources.DonateableResources)
            {
                if (!_logic.Data.self.clanDonateResources.ContainsKey(resource))
                {
                    continue;
                }
                if (_logic.Data.self.clanDonateResources[resource] >= _logic.Queries.GetClanDonateLevelDef().limitResources[resource])
                {
                    return true;
                }
            }
            return false;
        }

        public void OnDonate()
        {
            var donateResources = GetDonateResources();
            var cost = PlayerResources.Create(donateResources);

            // The donation first has to fit within the clan's storage limits; otherwise a
            // storage-limit dialog is shown instead.
            if (_dataCenter.ClanManager.CanPassResourcesLimits(cost))
            {
                // ResourceSpendTool reports through the first callback whether the player has
                // enough and then continues to ConfirmDonate. The second callback closes this
                // window and opens the market, and when the market closes, the clan GUI and the
                // bank dialog are opened again.
                ResourceSpendTool.Process(cost, _guiManager, _dataCenter.PlayerModel.GetResourcesCost, _dataCenter.PlayerModel.Resources, (enough, builders) => ConfirmDonate(cost, enough),
                    () =>
                    {
                        if (_close != null)
                        {
                            _close();
                        }
                        _guiManager.TryGet<ScreenMarket>(screenMarket =>
                        {
                            screenMarket.CloseCallback += () =>
                            {
                                GuiManagerTools.ShowGui(_guiManager, _dataCenter, _logic.Clan);
                                _guiManager.ShowDialog<ClanBankDialog.ClanBankDialog>(true).Init();
                            };
                        });
                    });
            }
            else
            {
                string okLocId;
                Action okAction;
                // Members whose role allows editing carrier items get a button that leads to the
                // clan economy market; all others only get a button that closes the dialog.
                if (_dataCenter.ClanManager.GetSelfRole().CanEditCarrierItems())
                {
                    okLocId = "goto_button";
                    okAction = () =>
                    {
                        _close();
                        _guiManager.ShowScreen<ScreenClanMarket>().Init(MarketType.ClanEconomy);
                    };
                }
                else
                {
                    okLocId = "ok_button";
                    okAction = () => _close();
                }

                var dialog = _guiManager.ShowDialog<SimpleDialog>();
                dialog.InitOkDialog("storage_limits_reached_title", "storage_limits_reached_text", okLocId);
                dialog.OnOkCallback += okAction;
            }
        }

        /// <summary>
        /// A yes/no confirmation with a resource view is shown only when the player has enough;
        /// otherwise the donation goes ahead directly.
        /// </summary>
        private void ConfirmDonate(PlayerResources cost, bool enough)
        {
            if (enough)
            {
                var dialog = _guiManager.ShowDialog<SimpleDialog>();
                dialog.InitYesNoDialog("clan_donate_window_confirm_title", "clan_donate_window_confirm_desc");
                dialog.InitResView(cost);
                dialog.OnYesCallback += () => DoDonate(cost, enough);
            }
            else
            {
                DoDonate(cost, enough);
            }
        }

        private void DoDonate(PlayerResources cost, bool enough)
        {
            // The inverted enough flag is passed on to DonateResources, and the view is redrawn
            // with animation once the call finishes.
            _dataCenter.ClanManager.DonateResources(cost.GetData(), !enough, () => UpdateView(true, false));
        }

        private void OnOpenChestResultsChanged(OpenChestResultInfo[] openChestResultInfos)
        {
            // Reveals start here only when the queue was empty beforehand; if a reveal is already
            // showing, the new entries wait for Complete.
            var showChestDirectly = _openChestActions.Count == 0;

            foreach (OpenChestResultInfo info in openChestResultInfos)
            {
                OpenChestResultInfo infoLink = info;
                _openChestActions.Add(() => _openChestManager.ShowChestResult(infoLink.chest, infoLink.result, false));
            }

            if (showChestDirectly)
            {
                ShowChestOpen();
            }
        }

        private void ShowChestOpen()
        {
            var openChestAct = _openChestActions.FirstOrDefault();

            if (openChestAct != null)
            {
                openChestAct();
            }
        }

        /// <summary>
        /// The finished head entry is dropped, and the next queued reveal, if any, is shown.
        /// </summary>
        private void OpenChestManagerOnComplete()
        {
            _openChestActions.RemoveAt(0);
            ShowChestOpen();
        }
    }
}
