/*
 * Fills the mine popup in one of two states, depending on whether the local player owns the mine.
 * An owned mine shows its production rate scaled by bonuses from heroes stationed on the mine's
 * map and from mine perks. Someone else's mine shows the attack price, the available action
 * buttons, the rewards at stake and the base rate. Title and attack price stay live through
 * NameChanged and PlayerModel.LevelChanged subscriptions, which Destroy removes.
 */
using System.Collections.Generic;
using System.Linq;
using Elravan.Audio;
using Elravan.Locale;
using Elravan.Utils;
using Evtedor.Gui.Controllers;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Utils;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Object=UnityEngine.Object;

namespace Evtedor.GlobalMap
{
    public class MineGlobalItemPopup : GlobalItemPopupBase
    {
        [SerializeField]
        private Text _titleText;

        [SerializeField]
        private VerticalLayoutGroup _enemyStateLayout;

        [SerializeField]
        private VerticalLayoutGroup _ownedStateLayout;

        [SerializeField]
        private Text _upperText;

        [SerializeField]
        private Text _descText;

        [SerializeField]
        private Text _ownedText;

        [SerializeField]
        private GameObject _groupObject;

        [SerializeField]
        private GameObject _lowerText;

        [SerializeField]
        private GameObject _rewardsObject;

        [SerializeField]
        private Transform _rewardsContainer;

        [SerializeField]
        private GameObject _rewardPrefab;

        [SerializeField]
        private GameObject _consumablePrefab;

        [SerializeField]
        private Transform _consumablesContainer;

        [SerializeField]
        private Transform _boxElementsPanel;

        [SerializeField]
        private Transform _rowElementsPanel;

        [SerializeField]
        private Text _attackPriceButtonText;

        [SerializeField]
        private int _rewardHeight;

        [SerializeField]
        private float _resourceIconScale;

        [SerializeField]
        private SpritesMap _spritesMap;

        /// <summary>
        /// Both fields are set by Init and read by Destroy, so Init must run first.
        /// </summary>
        private IDataCenter _dataCenter;
        private GlobalMapItem _item;

        public void Init(GlobalMapItem item, IDataCenter dataCenter, Dictionary<CanvasButtonType, UnityAction> callbacks)
        {
            _dataCenter = dataCenter;
            _callbacks = callbacks;
            _item = item;

            var cellDef = (GlobalMapCellMineDef) _item.Def;

            OnNameChanged(_item.Name);
            _item.NameChanged += OnNameChanged;

            // Exactly one of the two layouts is active: the owned layout when the mine's player id
            // is the local player's, the enemy layout otherwise.
            if (_item.PlayerId == dataCenter.PlayerModel.PlayerId)
            {
                _ownedStateLayout.gameObject.SetActive(true);
                _enemyStateLayout.gameObject.SetActive(false);

                // Only the first rate entry is used for the owned text; its Key is the resource id
                // matched against skill effects.
                var desc = cellDef.rate.First();
                // The bonus starts at 1 so that added skill powers and perks act as fractions on
                // top of the base rate.
                var mineBonus = 1f;

                foreach (var hero in _dataCenter.HeroesModel.Heroes.Values)
                {
                    // Only heroes whose map id equals the mine's map contribute.
                    if (hero.Data.mapId != _item.PlayerMapId)
                    {
                        continue;
                    }

                    var abilityEffects = _dataCenter.Defs.heroSkills[hero.Def.skillId].effects;
                    // effectIdx is the effect's position in the skill's list and counts every
                    // effect, matching or not, because the power calculation is indexed by that
                    // position.
                    var effectIdx = 0;

                    foreach (var ability in abilityEffects)
                    {
                        var effect = ability.resGenIncrease;

                        if (effect != null && effect.resourceId == desc.Key)
                        {
                            mineBonus += hero.CalculateSkillPower(effectIdx);
                        }
                        effectIdx++;
                    }

                    if (hero.Data.skillSlots != null)
                    {
                        // Slot skills are checked the same way, with the slot's skill id and level
                        // passed to the power calculation.
                        foreach (var skillSlot in hero.Data.skillSlots)
                        {
                            abilityEffects = _dataCenter.Defs.heroSkills[skillSlot.skillId].effects;
                            effectIdx = 0;

                            foreach (var ability in abilityEffects)
                            {
                                var effect = ability.resGenIncrease;

                                if (effect != null && effect.resourceId == desc.Key)
                                {
                                    mineBonus += hero.CalculateSlotSkillPower(skillSlot.skillId, skillSlot.level, effectIdx);
                                    }
                                effectIdx++;
                            }
                        }
                    }
                }
                mineBonus += _dataCenter.GlobalMapModel.GetMineProducePerksValue(desc.Key);
                // Example: a rate of 100, one hero adding 0.25 and perks adding 0.1 give a bonus
                // of 1.35, shown as floor(100 * 1.35) = 135.
                _ownedText.text = Locale.TryGet("mine_capture_text", Mathf.FloorToInt(desc.Value * mineBonus),
                    Locale.TryGet(desc.Key + "2"));
            }
            else
            {
                _ownedStateLayout.gameObject.SetActive(false);
                _enemyStateLayout.gameObject.SetActive(true);

                // Called once to fill in the price now, then again on every level change.
                OnPlayerLevelChanged(_dataCenter.PlayerModel.Level);
                _dataCenter.PlayerModel.LevelChanged += OnPlayerLevelChanged;
                SetupButtons();

                var reward = _item.GetRewardWithBonus();
                // A missing reward hides the whole rewards block.
                if (reward == null)
                {
                    _rewardsObject.SetActive(false);
                }
                else
                {
                    var factory = new ViewModelFactory();
                    _dataCenter.ShareContainer(factory);

                    bool isConsumablesRewarded = reward.consumables != null;
                    bool isResourcesRewarded = reward.resources != null;

                    if (isResourcesRewarded)
                    {
                        SetupReward(PlayerResources.Create(reward.resources), factory);
                    }

                    if (isConsumablesRewarded)
                    {
                        SetupConsumablesReward(reward.consumables, factory);
                    }

                    // Each panel shows only if its container has children, and the rewards block
                    // shows only if at least one panel is shown.
                    _rowElementsPanel.gameObject.SetActive(_rewardsContainer.childCount > 0);
                    _boxElementsPanel.gameObject.SetActive(_consumablesContainer.childCount > 0);

                    _rewardsObject.SetActive(_rowElementsPanel.gameObject.activeSelf ||
                                             _boxElementsPanel.gameObject.activeSelf);
                }

                foreach (var desc in cellDef.rate)
                {
                    _upperText.text = Locale.TryGet("mine_capture_text", desc.Value, Locale.TryGet(desc.Key + "2"));
                }
            }
        }

        private void OnNameChanged(string name)
        {
            _titleText.text = name;
        }

        public override void Destroy()
        {
            // In the owned state this handler was never added; removing a handler that is absent
            // does nothing.
            _dataCenter.PlayerModel.LevelChanged -= OnPlayerLevelChanged;
            _item.NameChanged -= OnNameChanged;

            base.Destroy();
        }

        private void SetupReward(PlayerResources resources, ViewModelFactory factory)
        {
            // Adds one row element per resource, in the order GetDataSorted returns.
            foreach (var desc in resources.GetDataSorted())
            {
                var view = _rewardPrefab.InstantiateInParent<RewardElementView>(_rewardsContainer);
                var resourceViewModel = factory.CreateViewModel<ResourceRewardAppearanceViewModel>();

                resourceViewModel.SetItem(desc.Key, desc.Value, 0);
                view.Init(resourceViewModel);
            }
        }

        private void SetupConsumablesReward(BattleRewardAtStake_consumables_element[] consumables, ViewModelFactory factory)
        {
            foreach (var consumable in consumables)
            {
                var view = _consumablePrefab.InstantiateInParent<RewardElementView>(_consumablesContainer);
                var consumableAppearanceViewModel = factory.CreateViewModel<ConsumableRewardAppearanceViewModel>();
                consumableAppearanceViewModel.SetItem(consumable);
                view.Init(consumableAppearanceViewModel);
            }
        }

        private void SetupButtons()
        {
            // A button is shown only when a callback for its type was supplied.
            foreach (var entry in _buttons)
            {
                var needEnable = _callbacks.ContainsKey(entry.ButtonType);
                entry.Button.gameObject.SetActive(needEnable);
            }
        }

        /// <summary>
        /// Click handlers forward to the callback registered for their button type.
        /// </summary>
        public void OnPreviewClicked()
        {
            InvokeCallback(CanvasButtonType.PreviewBase);
        }

        public void OnBaseClicked()
        {
            InvokeCallback(CanvasButtonType.GoHome);
        }

        public void OnAttackClicked()
        {
            InvokeCallback(CanvasButtonType.StartBattle);
        }

        public void OnChangeEnemyClicked()
        {
            // Checked here directly, so a click does nothing when no ChangeEnemy callback was
            // supplied.
            if(_callbacks != null && _callbacks.ContainsKey(CanvasButtonType.ChangeEnemy))
            {
                _callbacks[CanvasButtonType.ChangeEnemy].Invoke();                
            }
        }

        private void OnPlayerLevelChanged(int level)
        {
            // The level argument is not used; the price is reread from PlayerModel.AttackCost and
            // formatted with SplitNumber.
            _attackPriceButtonText.text = _dataCenter.PlayerModel.AttackCost.SplitNumber();
        }
    }
}
