/*
 * Derives the selected-hero display from HeroId and RewardData, both write-only from outside and
 * read through ISharedLogic defs. A hero id counts as known when it is not null.
 */
using Evtedor.SharedLogic;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.gameData;
namespace Evtedor.GlobalMap
{
    public class TemporaryBuffCellPopupSelectedHeroViewModel : ViewModelBase
    {
        public TemporaryBuffCellPopupSelectedHeroViewModel(IViewModelFactory factory) : base(factory)
        {
        }

        public bool IsKnown
        {
            get
            {
                return HeroId != null;
            }
        }

        public ConsumableRewardData RewardData
        {
            private get;
            set;
        }

        public string HeroId
        {
            private get;
            set;
        }

        public string HeroIcon
        {
            get
            {
                return IsKnown ? Use<ISharedLogic>().Defs.heroes[HeroId].smallIcon : null;
            }
        }

        public string ConsumableIcon
        {
            get
            {
                return Use<ISharedLogic>().Defs.heroBoostConsumables[RewardData.id].icon;
            }
        }

        /// <summary>
        /// Known hero: the reward count times the bonus, truncated to int. Example: count 10 and
        /// bonus 0.5 give "+5". Unknown hero: the bonus as a percentage, so 0.5 gives "+50%".
        /// </summary>
        public string ConsumableAmountText
        {
            get
            {
                return IsKnown
                    ? $"+{(int)(RewardData.count * Use<ISharedLogic>().Defs.temporaryBuffCellSettings.consumablesBonusHeroPercent)}"
                    : $"+{(int)(Use<ISharedLogic>().Defs.temporaryBuffCellSettings.consumablesBonusHeroPercent * 100)}%";
            }
        }
    }
}
