/*
 * Fills the reward area of a global map popup. Init decides whether anything is shown and builds
 * one view model per kept resource and per consumable. It then sets the visibility of the hint and
 * the resource container and shows a RewardElementView for each model under the container mapped
 * to its appearance type. Awake must run before Init so that map is filled. The consumable block
 * is shown only when the box container ends up with children.
 */
using System.Collections.Generic;
using System.Linq;
using Elravan.Common.Resources;
using Elravan.Resources;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Views.Behaviours;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.GlobalMap
{
    public class GlobalItemPopupRewardsContainer : MonoBehaviour
    {
        [SerializeField]
        private Text _hint;

        [SerializeField]
        private GameObject _consumableBlock;
        [SerializeField]
        private Image _consumableReward;
        [SerializeField]
        private RectTransform _resourceRewardsContainer;

        private IResource<Sprite> _reward;
        private IGuiManager _guiManager;

        /// <summary>
        /// Maps each appearance type to its parent transform: Box entries go under the consumable
        /// image and Row entries under the resource container.
        /// </summary>
        private readonly Dictionary<RewardAppearanceType, Transform> _map = new Dictionary<RewardAppearanceType, Transform>();

        public void Awake()
        {
            _map[RewardAppearanceType.Box] = _consumableReward.rectTransform;
            _map[RewardAppearanceType.Row] = _resourceRewardsContainer;
        }

        public void Init(IGuiManager guiManager, IDataCenter dataCenter, lanvetor.evtedor.gameData.BattleRewardAtStake reward, bool alwaysShow)
        {
            _guiManager = guiManager;
            if (!alwaysShow)
            {
                // Hides the block when there is no reward, or when resources are null or empty and
                // consumables is null; a consumables list that is empty but not null still gets
                // past this check.
                if (reward == null ||
                    ((reward.resources == null || reward.resources.Count == 0) && reward.consumables == null))
                {
                    gameObject.SetActive(false);
                    return;
                }
            }

            var vms = CreateChildViewModels(guiManager, dataCenter, reward);

            InitView(reward);
            CreateChildViews(vms);
        }

        private void InitView(lanvetor.evtedor.gameData.BattleRewardAtStake reward)
        {
            // The hint is the fallback: it shows exactly when no resource is present, even if
            // consumables exist.
            var hasResources = reward != null && reward.resources != null && reward.resources.Any();
            _resourceRewardsContainer.gameObject.SetActive(hasResources);
            _hint.gameObject.SetActive(!hasResources);
        }

        private static List<RewardAppearanceViewModel> CreateChildViewModels(IGuiManager guiManager, IDataCenter dataCenter, lanvetor.evtedor.gameData.BattleRewardAtStake reward)
        {
            var res = new List<RewardAppearanceViewModel>();

            if (reward == null)
            {
                return res;
            }
            // The factory is handed to the GUI manager's ShareContainer before any view model is
            // created from it.
            var factory = new ViewModelFactory();
            guiManager.ShareContainer(factory);

            if (reward.resources != null)
            {
                // Не все ресурсы могут быть определены как доступные, например доступные ресурсы начинают склеиваться, если добавить limbo конфиг.
                var availableResources = dataCenter.PlayerModel.GetAvailableResources().ToList();

                // Keeps only resources the player model reports as available and with a positive
                // amount, ordered by the PlayerResources comparer; for example, an entry with
                // amount 0 or an unavailable key is dropped.
                foreach (var keyValuePair in reward.resources.Where(a => availableResources.Contains(a.Key) && a.Value > 0).OrderBy(p => p.Key, Models.Comparers.PlayerResources))
                {
                    var resourceAppearanceItem = factory.CreateViewModel<ResourceRewardAppearanceViewModel>();
                    resourceAppearanceItem.SetItem(keyValuePair.Key, keyValuePair.Value);

                    res.Add(resourceAppearanceItem);
                }
            }

            if (reward.consumables != null)
            {
                foreach (var consumable in reward.consumables)
                {
                    var consumableAppearanceItem = factory.CreateViewModel<ConsumableRewardAppearanceViewModel>();
                    consumableAppearanceItem.SetItem(consumable);

                    res.Add(consumableAppearanceItem);
                }
            }

            return res;
        }

        private void CreateChildViews(List<RewardAppearanceViewModel> vms)
        {
            foreach (var viewModelBinding in vms)
            {
                // The appearance type picks the parent container from _map and is also passed to
                // ShowComponent.
                _guiManager.ShowComponent<RewardElementView>(_map[viewModelBinding.AppearanceTypeType], viewModelBinding, viewModelBinding.AppearanceTypeType);
            }

            // Checked after every view has been added, since Box entries are the only children
            // placed under the consumable image here.
            _consumableBlock.gameObject.SetActive(_consumableReward.transform.childCount > 0);
            if (_hint.gameObject.activeSelf)
            {
                // Makes the active hint the last child of its parent, so it follows any sibling
                // added before it.
                _hint.transform.SetAsLastSibling();
            }
        }

        private void OnDestroy()
        {
            if(_reward != null)
            {
                _reward.Dispose();
                _reward = null;
            }
        }
    }
}
