/*
 * Increase data for a skill whose tooltip lists perk and hero bonuses. Both constructors log a
 * warning when they receive no bonuses. The second converts a HeroSkillBonusCollection to string
 * pairs and takes its own number formatter, while the first keeps Formatter.SmartRound. Hint
 * rebuilds the tooltip text on every read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using Elravan.Locale;
using Evtedor.Utils;

namespace Evtedor.Gui.Data
{
    public class SkillIncreaseData : InfoDetailsIncreaseData
    {
        private readonly List<Pair<string, float>> _perkBonuses;
        private readonly List<Pair<string, string>> _heroBonuses;
        private Func<float, string> _formatter = Formatter.SmartRound;

        public SkillIncreaseData(string value, List<Pair<string, float>> perkBonuses, List<Pair<string, string>> heroBonuses)
            : base(value, 6914560)
        {
            if ((heroBonuses == null || !heroBonuses.Any()) &&
                (perkBonuses == null || !perkBonuses.Any()))
            {
                Elravan.Log.Tracer.LogWarning("IncreaseType.Skill не должы инициализироваться нулевыми значениями", Elravan.Log.TagType.Gui);
            }

            _perkBonuses = perkBonuses;
            _heroBonuses = heroBonuses;
        }

        public SkillIncreaseData(string value, List<Pair<string, float>> perkBonuses,
                                 HeroSkillBonusCollection heroBonuses,
                                 Func<float, string> formatter)
            : base(value, 6914560)
        {
            // Unlike the first constructor, this one does not warn for an empty hero collection,
            // only for a null one.
            if (heroBonuses == null && (perkBonuses == null || !perkBonuses.Any()) )
            {
                Elravan.Log.Tracer.LogWarning("IncreaseType.Skill не должы инициализироваться нулевыми значениями", Elravan.Log.TagType.Gui);
            }

            _perkBonuses = perkBonuses;
            _heroBonuses = heroBonuses == null ? null : heroBonuses.GetStringified();
            _formatter = formatter;
        }

        public override string Hint
        {
            get
            {
                string hint = string.Empty;

                if (_perkBonuses != null && _perkBonuses.Count > 0)
                {
                    List<string> perkHints = new List<string>();

                    // Only positive perk values are shown. Each uses a localized key built from
                    // the lower-cased perk name, so ("Attack", 5) uses attack_bonus_tooltip with
                    // the formatted 5.
                    perkHints.AddRange(_perkBonuses.Where(stat => stat.Value > 0).Select(stat =>
                                                            Locale.TryGet(stat.Key.ToLower() + "_bonus_tooltip",
                                                            _formatter(stat.Value))));
                    hint = hint + string.Join("\n", perkHints.ToArray());
                }

                if (_heroBonuses != null && _heroBonuses.Count > 0)
                {
                    List<string> heroHints = new List<string>() { Locale.TryGet("hero_skill_bonuses_tooltip") };

                    // Each hero line reads "name: value", with a plus sign added unless the value
                    // already starts with a minus. So "10" becomes +10 and "-5" stays -5.
                    heroHints.AddRange(_heroBonuses.Select(stat =>
                                                          string.Format("{0}: {1}",
                                                            Locale.TryGet(stat.Key),
                                                            ((stat.Value[0] == '-' ? string.Empty : "+")) + stat.Value)));

                    // The blank-line separator depends on the perk list being non-empty, not on
                    // whether any perk line was actually written.
                    if (_perkBonuses != null && _perkBonuses.Count > 0)
                        hint = hint + "\n\n";

                    hint = hint + string.Join("\n", heroHints.ToArray());
                }

                // Returns null rather than an empty string when there is nothing to show.
                return string.IsNullOrEmpty(hint) ? null : hint; 
            }
        }
    }
}
