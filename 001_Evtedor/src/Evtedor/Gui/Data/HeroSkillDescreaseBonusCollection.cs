/*
 * Counts each bonus by its absolute scaled value, so a value of -0.2 adds 0.2 to totals and
 * display strings.
 */
namespace Evtedor.Gui.Data
{
	using System;

	using UnityEngine;

	using Elravan.Locale;
	using Elravan.Common;

	public class HeroSkillDescreaseBonusCollection : HeroSkillBonusCollection
	{
		public HeroSkillDescreaseBonusCollection(float baseValue, Func<float, string> formatter) : base(baseValue, formatter)
		{}

		protected override float GetMultipliedBonus(HeroSkillBonus skillBonus)
		{
			return Mathf.Abs(skillBonus.Value * skillBonus.Multiplier);
		}
	}
}
