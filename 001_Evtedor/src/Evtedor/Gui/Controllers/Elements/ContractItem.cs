/*
 * Drives one contract slot row from its ContractModel. Init subscribes to the model's Updated
 * event, and UpdateContractData rebuilds the row each time. It hides an Empty slot when asked,
 * switches between the data and empty panels, sorts and spawns reward icons, and sets cost, timer,
 * buttons and row height, then raises ContractDataUpdated. Each button handler first collects any
 * finished contract on the airport model, then starts, speeds up or replaces through the model.
 * FixedUpdate keeps the countdown and speed-up cost current, and OnDestroy closes any open dialog
 * and unsubscribes.
 */
using System;
using System.Collections.Generic;
using Elravan.Locale;
using Elravan.Resources;
using Evtedor;
using Evtedor.Extension;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Tools;
using Evtedor.Utils;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Tutorial;

namespace Evtedor.Gui.Controllers.Elements
{
    public class ContractItem : MonoBehaviour
    {
        [SerializeField]
        private UnityEngine.UI.Button _startButton;

        [SerializeField]
        private UnityEngine.UI.Button _startButtonBlocked;

        [SerializeField]
        private UnityEngine.UI.Button _collectRewardButton;

        [SerializeField]
        private UnityEngine.UI.Button _speedUpButton;

        [SerializeField]
        private UnityEngine.UI.Text _slotId;

        [SerializeField]
        private UnityEngine.UI.Text _nameText;

        [SerializeField]
        private UnityEngine.UI.Text _emptyTimeLeftText;

        [SerializeField]
        private UnityEngine.UI.Text _speedUpTimeText;

        [SerializeField]
        private UnityEngine.UI.Text _speedUpCostText;

        [SerializeField]
        private UnityEngine.UI.Text _stateText;

        [SerializeField]
        private GameObject _dataObject;

        [SerializeField]
        private RewardElement _costObject;

        [SerializeField]
        private TimeProgressBar _timerObject;

        [SerializeField]
        private GameObject _emptyDataObject;

        [SerializeField]
        private UnityEngine.UI.Text _contractDuration;

        [SerializeField]
        public RewardElement _baseRewardElement;

        [SerializeField]
        public Image _contractIcon;

        [SerializeField]
        private GameObject _rewardItemPrefab;

        [SerializeField]
        private Transform _rewardsParent;

        /// <summary>
        /// Maps a resource type to the sprite used for its reward icon.
        /// </summary>
        [SerializeField] private SpritesMap _spritesMap;

        protected ISharedLogic _logic;
        protected IGuiManager _guiManager;
        protected IDataCenter _dataCenter;
        private AirportModel _airportModel;
        private ScreenContracts _screenContracts;

        /// <summary>
        /// The open speed-up confirmation, kept so it can be closed when the contract data changes
        /// or the row is destroyed.
        /// </summary>
        private SimpleDialog _speedupDialog;

        public ContractModel Contract { get; private set; }

        /// <summary>
        /// Raised after a start, or after a speed-up of a contract that was processing;
        /// InvokeCallbackOnce clears it after it fires.
        /// </summary>
        public event Action CloseDialog;

        public event Action ContractDataUpdated;

        public event Action<ContractItem, bool> Toggled;

        /// <summary>
        /// Row heights: the short one for Empty or Replacing slots, the tall one when contract data
        /// is shown.
        /// </summary>
        const int MIN_HEIGHT = 100;
        const int MAX_HEIGHT = 120;

        /// <summary>
        /// Must run before the row is used, because FixedUpdate and OnDestroy dereference Contract.
        /// The first refresh passes true, so an Empty slot hides the row immediately, and each
        /// slot's start button gets its own tutorial name.
        /// </summary>
        public void Init(AirportModel airportModel, ContractModel contract, ISharedLogic sharedLogic,
                         IGuiManager guiManager, IDataCenter dataCenter)
        {
            _airportModel = airportModel;
            Contract = contract;
            _logic = sharedLogic;
            _guiManager = guiManager;
            _dataCenter = dataCenter;
            Contract.Updated += UpdateContractData;
            _startButton.GetComponent<SpecialButton>().TutorialName = "ContractStartButton-" + contract.SlotId;
            UpdateContractData(true);
        }

        /// <summary>
        /// Collects any finished contract first, then hands the cost to ResourceSpendTool. Its
        /// callback starts the contract, passing the negation of enough, and closes the dialog.
        /// </summary>
        public void OnStartClicked()
        {
            _airportModel.InvokeCollectRewardEventForFinishedContract();

            var contractCost = PlayerResources.Create(Contract.Cost);
            ResourceSpendTool.Process(contractCost, _guiManager,
                                      _dataCenter.PlayerModel.GetResourcesCost,
                                      _dataCenter.PlayerModel.Resources,
                                      (enough, builders) =>
                                      {
                                          Contract.StartContract(!enough);
                                          InvokeCallbackOnce(ref CloseDialog);
                                      });
        }

        /// <summary>
        /// Takes the event field by ref so it can null the field after invoking, which drops every
        /// subscriber; a null field does nothing.
        /// </summary>
        private void InvokeCallbackOnce(ref Action cb)
        {
            if (cb != null)
            {
                cb();
                cb = null;
            }
        }

        public void OnSpeedUpClicked()
        {
            // very important not to forget collect reward for finished contract before speed up :(
            _airportModel.InvokeCollectRewardEventForFinishedContract();

            // An Empty or Replacing slot speeds up itself. Otherwise the target is the airport's
            // processing contract, falling back to its no-contract model when there is none.
            var empty = Contract.State == ContractStateId.Empty ||
                        Contract.State == ContractStateId.Replacing;
            var speedableContract = empty ? Contract : _airportModel.getProcessingContractModel();
            if(speedableContract == null)
                speedableContract = _airportModel.getNoContractModel();
            var text = string.Empty;
            var name = string.Empty;
            // A target without a contract type is named by its slot, with a separate question when
            // it is replacing; otherwise the localized contract type names it.
            if (string.IsNullOrEmpty(speedableContract.ContractType))
            {
                text = speedableContract.State == ContractStateId.Replacing ?
                    "speed_up_replacing_contract_slot_question" : "speed_up_contract_slot_question";
                name = Locale.TryGet("contact_slot_" + speedableContract.SlotId);
            }
            else
            {
                text = "speed_up_contract_question";
                name = Locale.TryGet(speedableContract.ContractType);
            }

            _speedupDialog = SpeedupDialog.Show(_guiManager,
                                                new Gui.Data.StringsEntry("speed_up_dialog_label", text, name),
                                                speedableContract.GetSpeedUpCost(), () =>
                                                {
                                                    // The state is read before SpeedUpContract so the
                                                    // dialog closes only when the target was Processing
                                                    // before the call.
                                                    var processing = speedableContract.State ==
                                                                     ContractStateId.Processing;
                                                    speedableContract.SpeedUpContract();
                                                    if (processing)
                                                    {
                                                        InvokeCallbackOnce(ref CloseDialog);
                                                    }
                                                });
        }

        public void OnCollecRewardClicked()
        {
            _airportModel.InvokeCollectRewardEventForFinishedContract();
        }

        /// <summary>
        /// Replaces the contract, then reports this row to Toggled listeners as switched off.
        /// </summary>
        public void OnReplaceClicked()
        {
            Contract.ReplaceContract();
            ToggleHandler(false);
        }

        /// <summary>
        /// Clearing the events drops outside subscribers, and removing the Updated handler stops
        /// the model from calling back into a destroyed row.
        /// </summary>
        private void OnDestroy()
        {
            if (_speedupDialog != null)
            {
                _speedupDialog.Close();
                _speedupDialog = null;
            }
            Toggled = null;
            ContractDataUpdated = null;
            CloseDialog = null;
            Contract.Updated -= UpdateContractData;
        }

        public void UpdateContractData(bool skipEmptyState = true)
        {
            // Closes any open dialog so a confirmation built for the previous state does not stay
            // open.
            if (_speedupDialog != null)
            {
                _speedupDialog.Close();
                _speedupDialog = null;
            }
            // With skipEmptyState true, an Empty slot hides the whole row; Replacing rows stay
            // visible and take the empty layout.
            if (Contract.State == ContractStateId.Empty && skipEmptyState)
            {
                this.gameObject.SetActive(false);
                return;
            }
            else
            {
                this.gameObject.SetActive(true);
            }
            ClearRewards();

            // Speed-up applies to Processing, Empty and Replacing; start applies only to Ready.
            var canSpeedup = Contract.State == ContractStateId.Processing ||
                             Contract.State == ContractStateId.Empty ||
                             Contract.State == ContractStateId.Replacing;
            var showStart = Contract.State == ContractStateId.Ready;
            var empty = Contract.State == ContractStateId.Empty ||
                        Contract.State == ContractStateId.Replacing;

            _slotId.text = Contract.SlotId.ToString();

            _contractIcon.gameObject.SetActive(!empty);
            if (!empty)
            {
                _nameText.text = Contract.ContractType;
                _contractIcon.sprite = ResourceStorage.Instance.Get<Sprite>(Contract.Icon).Asset;
                InitRewards();
            }

            _emptyDataObject.SetActive(empty);
            _stateText.text = Contract.State;
            _dataObject.SetActive(!empty);

            if (!empty)
            {
                var costResources = PlayerResources.Create(Contract.Cost);
                // Only the product amount of the cost is displayed.
                _costObject.Init(costResources.GetResource("product"));
            }

            _speedUpButton.gameObject.SetActive(canSpeedup);

            // Finished and empty rows get no timer update. Processing rows tick from the airport's
            // elapsed state time, while other states show the total duration as text.
            if (!empty && Contract.State != ContractStateId.Finished)
            {
                _timerObject.gameObject.SetActive(true);
                if (Contract.State == ContractStateId.Processing)
                {
                    _timerObject.StartTick(Contract.Duration, _airportModel.GetElapsedStateTime());
                }
                else
                {
                    _contractDuration.text = Converter.MsToFormatedString(Contract.Duration, false, false, false);
                }
            }

            updateSpeedUpCost();

            _startButton.gameObject.SetActive(showStart);
            // The blocked start button shows only for a filled row that is neither Ready nor
            // Finished and whose speed-up button is inactive. It reads activeInHierarchy, so it
            // depends on the speed-up button state set above.
            _startButtonBlocked.gameObject.SetActive(!showStart && !empty
                                                                   && Contract.State != ContractStateId.Finished
                                                                   && !_speedUpButton.gameObject.activeInHierarchy);
            _startButton.interactable = showStart;

            _collectRewardButton.gameObject.SetActive(Contract.State == ContractStateId.Finished);

            // Sets both preferred and minimum height to the same value, for example 100 for an
            // Empty slot and 120 for any other state that is shown.
            LayoutElement layout = GetComponent<LayoutElement>();
            var time = empty ? MIN_HEIGHT : MAX_HEIGHT;
            GetComponent<LayoutElement>().preferredHeight = time;
            layout.minHeight = time;

            if (ContractDataUpdated != null)
            {
                ContractDataUpdated();
            }
        }

        private void ClearRewards()
        {
            _rewardsParent.RemoveAllChildren(go => true);
        }

        /// <summary>
        /// Entries with no resource, or with a hero part or consumable, sort after plain resource
        /// entries and count as equal to each other. Plain resources of the same type are equal;
        /// other pairs use the PlayerResources comparer. For example, a resource entry against a
        /// hero part returns -1, so the resource comes first.
        /// </summary>
        private int Compare(ContractRewardResult first, ContractRewardResult second)
        {
            var firstLast = first.resource == null || first.heroPart != null || first.heroBoostConsumables != null;
            var secondLast = second.resource == null || second.heroPart != null || second.heroBoostConsumables != null;
            if (firstLast || secondLast)
                return firstLast == secondLast ? 0 : (firstLast ? 1 : -1);

            if ((first.resource.type == second.resource.type))
                return 0;

            return Models.Comparers.PlayerResources.Compare(first.resource.type, second.resource.type);
        }

        /// <summary>
        /// After sorting, the first entry fills the fixed base slot and is read as a resource,
        /// whether or not it was BaseReward. Every later entry gets a new prefab instance under
        /// _rewardsParent.
        /// </summary>
        private void InitRewards()
        {
            // The capacity covers the optional rewards plus the base one.
            var rewards = new List<ContractRewardResult>(Contract.OptionalReward.Length + 1);
            rewards.Add(Contract.BaseReward);
            rewards.AddRange(Contract.OptionalReward);
            rewards.Sort(Compare);

            bool baseRewardInitilized = false;

            foreach (var reward in rewards)
            {
                if (!baseRewardInitilized)
                {
                    _baseRewardElement.Init(_spritesMap.GetSprite(reward.resource.type), reward.resource.amount);
                    baseRewardInitilized = true;
                    continue;
                }

                // Init is called once for each non-null part of the reward, in the order hero
                // part, resource, consumable.
                var newReward = _rewardItemPrefab.InstantiateInParent<RewardElement>(_rewardsParent);
                if (reward.heroPart != null)
                {
                    var hero = _logic.Defs.heroes[reward.heroPart.defId];
                    newReward.Init(hero.smallIcon, reward.heroPart.amount);
                }

                if (reward.resource != null)
                {
                    newReward.Init(_spritesMap.GetSprite(reward.resource.type), reward.resource.amount);
                }

                if (reward.heroBoostConsumables != null)
                {
                    var consumable = _logic.Defs.heroBoostConsumables[reward.heroBoostConsumables.id];
                    newReward.Init(consumable.icon, reward.heroBoostConsumables.amount);
                }
            }
        }

        /// <summary>
        /// Shows only the "real" part of the speed-up cost; in other states the text keeps its last
        /// value.
        /// </summary>
        private void updateSpeedUpCost()
        {
            var canSpeedup = Contract.State == ContractStateId.Processing ||
                 Contract.State == ContractStateId.Empty ||
                 Contract.State == ContractStateId.Replacing;

            if (canSpeedup)
            {
                _speedUpCostText.text = Contract.GetSpeedUpCost().GetResource("real").ToString();
            }
        }

        /// <summary>
        /// Only Empty and Replacing slots count down, to EndTime minus the shared logic's current
        /// time; this also hides the progress timer on every call.
        /// </summary>
        private void UpdateTime()
        {
            switch (Contract.State)
            {
                case ContractStateId.Empty:
                case ContractStateId.Replacing:
                    _timerObject.gameObject.SetActive(false);
                    _emptyTimeLeftText.text =
                        Converter.MsToFormatedString(
                                                     Contract.EndTime - _logic.TimeProvider.GetTime(), false, false,
                                                     false);
                    break;
            }
        }

        /// <summary>
        /// Runs each physics step so the countdown and speed-up cost follow time without waiting
        /// for model events.
        /// </summary>
        private void FixedUpdate()
        {
            UpdateTime();
            updateSpeedUpCost();
        }

        /// <summary>
        /// Passes this row to the listeners so they know which row changed.
        /// </summary>
        public void ToggleHandler(bool on)
        {
            if (Toggled != null)
            {
                Toggled(this, on);
            }
        }
    }
}
