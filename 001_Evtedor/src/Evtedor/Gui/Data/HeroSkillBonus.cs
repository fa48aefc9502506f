/*
 * Pairs a hero def id with a fixed bonus value and a settable multiplier.
 */
namespace Evtedor.Gui.Data
{
	public class HeroSkillBonus 
	{
		/// <summary>
		/// Starts at 1, meaning the value counts unscaled.
		/// </summary>
		private float _multiplier = 1f;

		public HeroSkillBonus(string heroDefId, float value)
		{
			HeroDefId = heroDefId;
			Value = value;
		}

		public float Multiplier 
		{
			get { return _multiplier; }
			set { _multiplier = value; }
		}

		public string HeroDefId { get; private set; }
		public float Value { get; private set; }
	}
}
