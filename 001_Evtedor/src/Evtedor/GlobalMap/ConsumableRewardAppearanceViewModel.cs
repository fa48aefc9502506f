/*
 * Presents one consumable from a battle reward as a reward entry. SetItem stores the reward
 * element and announces the bound properties, and each getter reads that element or looks up its
 * def by id in the shared logic defs. A consumable counts as guaranteed only when its random value
 * is 100, and only guaranteed ones show a count.
 */
using Evtedor.Extension;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.GlobalMap
{
    public class ConsumableRewardAppearanceViewModel : RewardAppearanceViewModel
    {
        public ConsumableRewardAppearanceViewModel(IViewModelFactory factory)
            : base(factory)
        {}

        private BattleRewardAtStake_consumables_element Item { get; set; }
        private RewardAppearanceType _appearanceTypeType;

        /// <summary>
        /// Может вызываться один раз /у instance/ модели
        /// </summary>
        public void SetItem(BattleRewardAtStake_consumables_element consumable)
        {
            Item = consumable;

            PropertyChanged(() => Icon);
            PropertyChanged(() => Count);
            PropertyChanged(() => IsGuaranteed);
            PropertyChanged(() => CountAvailable);
        }

        private HeroBoostConsumableDef Def
        {
            get { return Logic.Defs.heroBoostConsumables[Item.id]; }
        }

        public override string Icon
        {
            get { return Def.icon; }
        }

        public override int Count
        {
            get { return Item.count; }
        }

        public override bool CountAvailable
        {
            get { return IsGuaranteed; }
        }

        public override bool IsGuaranteed
        {
            // The random value must equal 100 exactly; for example, 100 is guaranteed and 99 is
            // not.
            get { return Item.random == 100; }
        }

        public override RewardAppearanceType AppearanceTypeType
        {
            get
            {
                // Guaranteed transient building blueprints go into the box slot; everything else,
                // including a non-guaranteed blueprint, goes into a row.
                return Def.IsTransientBuildingBlueprint() && IsGuaranteed
                           ? RewardAppearanceType.Box
                           : RewardAppearanceType.Row;
            }
        }
    }
}
