/*
 * Builds a hint for a hero skill increase from a defence bonus, an abilities bonus and perk
 * bonuses, in that order. The constructor keeps positive bonuses as rounded strings; Hint joins
 * the present parts with blank lines and returns null when none exist.
 */
namespace Evtedor.Gui.Data
{
    using System.Collections.Generic;
    using System.Linq;

    using Elravan.Common;
    using Elravan.Locale;

    public class HeroSkillIncreaseData : InfoDetailsIncreaseData
    {
        private readonly string _defenceBonus;
        private readonly string _abilitesBonus;
        private readonly List<Pair<string, float>> _perkBonuses;

        public HeroSkillIncreaseData(string value, float defenceBonus, float abilitiesBonus, List<Pair<string, float>> perkBonuses) : base(value, 26319)
        {
            // Zero or negative bonuses become null, which Hint treats as absent.
            _defenceBonus = defenceBonus > 0 ? Evtedor.Utils.Formatter.SmartRound(defenceBonus) : null;
            _abilitesBonus = abilitiesBonus > 0 ? Evtedor.Utils.Formatter.SmartRound(abilitiesBonus) : null;
            _perkBonuses = perkBonuses;
        }

        public override string Hint
        {
            get
            {
                var t = string.Empty;

                if (!string.IsNullOrEmpty(_defenceBonus))
                {
                    t += Locale.TryGet("defender_health_bonus_tooltip") + ": +" + _defenceBonus;

                    // The blank line is added only when a later part will follow.
                    if (HasPerkBonus() || _abilitesBonus != null)
                        t += "\n\n";
                }

                if (!string.IsNullOrEmpty(_abilitesBonus))
                {
                    t += Locale.TryGet("ability_bonus_tooltip") + ": +" + _abilitesBonus;

                    if (HasPerkBonus())
                        t += "\n\n";
                }

                if (HasPerkBonus())
                {
                    var bonusList = new List<string>();

                    // Each perk key is lowercased into a tooltip key, e.g. Attack becomes
                    // attack_bonus_tooltip, with its rounded value as argument; perks go one per
                    // line.
                    bonusList.AddRange(_perkBonuses.Select(stat => Locale.TryGet(stat.Key.ToLower() + "_bonus_tooltip", Evtedor.Utils.Formatter.SmartRound(stat.Value))));

                    t += string.Join("\n", bonusList.ToArray());
                }

                return string.IsNullOrEmpty(t) ? null : t;
            }
        }

        private bool HasPerkBonus()
        {
            return _perkBonuses != null && _perkBonuses.Count > 0;
        }
    }
}
