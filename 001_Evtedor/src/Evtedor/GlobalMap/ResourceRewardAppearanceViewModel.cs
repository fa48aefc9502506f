/*
 * Presents one resource amount from a reward as a row entry that is always guaranteed and always
 * shows its count. SetItem stores the key, amount and bonus, builds the bonus tooltip and
 * announces the bound properties. Bindings refresh only once a key has been set, and the resource
 * key also serves as the icon id.
 */
using System.Linq;
using System.Text;
using Elravan.Locale;
using Evtedor.SharedLogic;

namespace Evtedor.GlobalMap
{
    public class ResourceRewardAppearanceViewModel : RewardAppearanceViewModel
    {
        public ResourceRewardAppearanceViewModel(IViewModelFactory factory) : 
            base(factory)
        {
        }

        private int _resourceCount;

        private string ResourceKey { get; set; }

        public void SetItem(string id, int count, int bonus = 0)
        {
            ResourceKey = id;
            _resourceCount = count;
            Bonus = bonus;

            // The tooltip is built from the base amount and the total bonus before notifying, so
            // BonusToolTip is ready along with the other properties.
            BonusToolTip = GetResourceBonusTooltipText(_resourceCount, Bonus);

            PropertyChanged(() => Icon);
            PropertyChanged(() => Count);
            PropertyChanged(() => IsGuaranteed);
            PropertyChanged(() => CountAvailable);
            PropertyChanged(() => Bonus);
            PropertyChanged(() => BonusToolTip);
        }

        public override bool CanRefreshBindings
        {
            get
            {
                return ResourceKey != null;
            }
        }

        public override string Icon
        {
            get { return ResourceKey; }
        }
        public override int Count
        {
            get { return _resourceCount; }
        }
        public override bool IsGuaranteed
        {
            get { return true; }
        }

        public override RewardAppearanceType AppearanceTypeType
        {
            get { return RewardAppearanceType.Row; }
        }

        public override bool CountAvailable
        {
            get { return true; }
        }

        private string GetResourceBonusTooltipText(int value, int bonus)
        {
            // Without a positive bonus there is no tooltip at all, so null is returned.
            if (bonus <= 0)
            {
                return null;
            }
            
            var heroesMultipliers = Use<ISharedLogic>().Queries.GetHeroesMultipliers();
            var res = new StringBuilder();
            // Each hero's share, the base amount times that hero's multiplier, is subtracted from
            // the total bonus, and any positive remainder is listed as the league bonus. For
            // example, bonus 50 with one hero share of 20 leaves a league line of 30.
            double resultedBonus = bonus;

            if (heroesMultipliers.Any())
            {
                res.AppendLine(Locale.TryGet("hero_skill_bonuses_tooltip"));
            }

            foreach (var heroesMultiplier in heroesMultipliers)
            {
                var heroDef = Use<ISharedLogic>().Defs.heroes[Use<ISharedLogic>().Data.self.heroes[heroesMultiplier.Key].defId];
                var bonusPart = value * heroesMultiplier.Value;
                resultedBonus -= bonusPart;
                res.AppendLine(Locale.TryGet("screenpreview_bonus_tooltip_element_format", Locale.TryGet(heroDef.name), bonusPart));
            }

            if (resultedBonus > 0)
            {
                res.AppendLine(Locale.TryGet("screenpreview_bonus_tooltip_element_format", Locale.TryGet("league_resource_bonus_tooltip"), resultedBonus));
            }

            // Trim removes the trailing line break that AppendLine adds.
            return res.ToString().Trim();
        }
    }
}
