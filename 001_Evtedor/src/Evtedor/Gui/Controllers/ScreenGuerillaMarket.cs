/*
 * Guerilla variant of the market screen. Init installs an ordering for market items based on the
 * guerilla facility's def id and level, then runs the base setup. It then lists the player's
 * transient building blueprints with their owned counts and fills the placed attack, defense and
 * buff counters. The three tab handlers switch the shown content to a guerilla map-item market
 * type. The go-to button closes this screen and opens NPC chain selection, and it is hidden when
 * the player has no NPC chains.
 */
using System.Collections.Generic;
using System.Linq;
using Elravan.Common.Resources;
using Elravan.Resources;
using Evtedor.Extension;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.NpcChain;
using Evtedor.Models;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    [Resource("Gui/Market/ScreenGuerillaMarket")]
    class ScreenGuerillaMarket : ScreenMarket
    {
        [SerializeField]
        private Text _attackPlacedValue;
        [SerializeField]
        private Text _defensePlacedValue;
        [SerializeField]
        private Text _buffPlacedValue;
        [SerializeField]
        private RewardElement _availableMaterialPrefab;
        [SerializeField]
        private RectTransform _availableMaterialsContainer;
        [SerializeField]
        private SpritesMap _spritesMap;
        [SerializeField]
        private Button _goToButton;

        /// <summary>
        /// Orders consumables by ascending uiOrder, treating a missing order as 0, and breaks ties
        /// by ordinal key comparison. For example, uiOrder 2 against a null uiOrder gives 2 minus
        /// 0, so the null one sorts first.
        /// </summary>
        private class ConsumableComparer : IComparer<KeyValuePair<string, HeroBoostConsumableDef>>
        {
            public static readonly ConsumableComparer Instance = new ConsumableComparer();

            public int Compare(KeyValuePair<string, HeroBoostConsumableDef> a, 
                KeyValuePair<string, HeroBoostConsumableDef> b)
            {
                var pa = a.Value.uiOrder ?? 0;
                var pb = b.Value.uiOrder ?? 0;
                var r = pa - pb;
                if (r != 0) return r;
                return string.CompareOrdinal(a.Key, b.Key);
            }
        }

        public override void Init(MarketType tabType)
        {
            // Set before base.Init, so the comparer is already in place when the base
            // initialization runs.
            _marketElementsContent.SetSortedItemsComparer( new GuerillaMarketItemsComparer( 
                _logic.Defs.mapItems, _dataCenter.MapModel.GetGuerillaFacilityDefId(),
                _dataCenter.MapModel.GetGuerillaFacilityLevel()));

            base.Init(tabType);
            AddAvailableResources();
            Utils.Utils.SetupTransientMapItemsCounters(_defensePlacedValue, _attackPlacedValue, _buffPlacedValue, _logic, _dataCenter);
            if (_logic.Data.self.npcChains == null || _logic.Data.self.npcChains.Count <= 0)
            {
                _goToButton.gameObject.SetActive(false);
            }
        }

        private void AddAvailableResources()
        {
            // Only transient building blueprints are listed, in comparer order.
            IEnumerable<KeyValuePair<string, HeroBoostConsumableDef>> transientBlueprints = 
                _logic.Defs.heroBoostConsumables.Where(z => z.Value.IsTransientBuildingBlueprint()).OrderBy(
                    pair => pair, ConsumableComparer.Instance);

            foreach (KeyValuePair<string, HeroBoostConsumableDef> pair in transientBlueprints)
            {
                // The owned count is 0 when the player has no consumables dictionary or lacks this
                // key.
                int value = _logic.Data.self.heroBoostConsumables != null && _logic.Data.self.heroBoostConsumables.ContainsKey(pair.Key) ? _logic.Data.self.heroBoostConsumables[pair.Key] : 0;
                var icon = ResourceStorage.Instance.Get<Sprite>(pair.Value.icon); 
                _availableMaterialPrefab.gameObject.InstantiateInParent<RewardElement>(_availableMaterialsContainer).Init(
                    icon.Asset, value);
            }
        }

        [Elravan.Common.EventHandler]
        public void OnGuerillaTemporaryBuffClicked()
        {
            // Each tab handler passes its market type together with the locale key for that tab's
            // label.
            OnMapItemContentSelected(MarketType.GuerillaTemporaryBuff, "guerilla_temporary_buff_market_type_label");
        }

        [Elravan.Common.EventHandler]
        public void OnGuerillaSupportClicked()
        {
            OnMapItemContentSelected(MarketType.GuerillaSupport, "guerilla_support_market_type_label");
        }

        [Elravan.Common.EventHandler]
        public void OnGuerillaDefenseClicked()
        {
            OnMapItemContentSelected(MarketType.GuerillaDefense, "guerilla_defence_market_type_label");
        }

        /// <summary>
        /// Repeats Init's guard, so the screen stays open when there are no chains to choose from.
        /// </summary>
        public void OnGoToClicked()
        {
            if (_logic.Data.self.npcChains == null || _logic.Data.self.npcChains.Count <= 0)
            {
                return;
            }
            Close();
            _guiManager.ShowScreen<NpcChainSelectScreen>().Init(null);
        }
    }
}
