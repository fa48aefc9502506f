/*
 * Keeps per-hero bonus values sorted largest first and derives display strings and totals from
 * them. Add appends pairs, re-sorts and resets each multiplier to 1; each bonus then counts
 * through GetMultipliedBonus, which subclasses override, and is scaled by the base value.
 */
namespace Evtedor.Gui.Data
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using Elravan.Common;
	using Elravan.Locale;

	public class HeroSkillBonusCollection
	{
		private readonly List<HeroSkillBonus> _collection = new List<HeroSkillBonus>();
		private readonly Func<float, string> _formatter;
		private float _baseValue;

		public HeroSkillBonusCollection(float baseValue, Func<float, string> formatter)
		{
			_baseValue = baseValue;
			_formatter = formatter;
		}

		public void Add(IEnumerable<Pair<string, float>> values)
		{
			foreach (var pair in values)
			{
				_collection.Add(new HeroSkillBonus(pair.Key, pair.Value));
			}

			SortCollection();
		}

		public List<Pair<string, string>> GetStringified()
		{	
			return _collection.Select(skillBonus => 
			{
				var skillPenalty = string.Empty;
				if (skillBonus.Multiplier < 1f)
				{
                    // A penalty postfix appears only for multipliers below 1, e.g. 0.5 passes 50
                    // to the localized text.
                    skillPenalty = string.Format(Locale.TryGet("skill_penalty_postfix", Evtedor.Utils.Formatter.SmartRound(skillBonus.Multiplier * 100)));
				}

				return new Pair<string, string>(skillBonus.HeroDefId, _formatter(_baseValue * GetMultipliedBonus(skillBonus)) + skillPenalty);
			}).ToList();
		}
		
		public float GetTotalBonusMultiplier()
		{
			var totalBonus = 0f;
			_collection.ForEach(skillBonus => 
			{
				totalBonus += GetMultipliedBonus(skillBonus);
			});

			return totalBonus;
		}

		public float GetTotalBonusValue()
		{
			return _baseValue * GetTotalBonusMultiplier();
		}

		private void SortCollection()
		{
			// The negated comparison sorts descending, e.g. values 2, 5, 3 become 5, 3, 2; the
			// reset below discards multipliers set earlier.
			_collection.Sort((i1, i2) => -i1.Value.CompareTo(i2.Value));
			for (var i = 0; i < _collection.Count; i ++)
			{
				_collection[i].Multiplier = 1f;
			}
		}

		protected virtual float GetMultipliedBonus(HeroSkillBonus skillBonus)
		{
			return skillBonus.Value * skillBonus.Multiplier;
		}
	}
}
