/*
 * Counts each bonus as a whole number of at least 1: the scaled value rounds up, e.g. 2.3 gives 3,
 * while 0.4 or -2 give 1.
 */
namespace Evtedor.Gui.Data
{
	using System;

	using UnityEngine;

	using Elravan.Locale;
	using Elravan.Common;

	public class HeroSkillDiscreteBonusCollection : HeroSkillBonusCollection
	{
		public HeroSkillDiscreteBonusCollection(float baseValue, Func<float, string> formatter) : base(baseValue, formatter)
		{}

		protected override float GetMultipliedBonus(HeroSkillBonus skillBonus)
		{
			return Math.Max(1, Mathf.CeilToInt(skillBonus.Value * skillBonus.Multiplier));
		}
	}
}
