/*
 * Writes the level title and the current and next-level experience, then shows the tooltip through
 * the base Show fade-in.
 */
using Elravan.Locale;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements.Tooltips
{
	public class LevelTooltip : Tooltip
	{
		[SerializeField]
		private Text _title;

		[SerializeField]
		private Text _label;

		[SerializeField]
		private Text _currentExp;

		[SerializeField]
		private Text _nextLevelExp;

		[SerializeField]
		private Text _description;

		public void Init(int level, int exp, int nextLevelExp)
		{
			_title.text = string.Format(Locale.TryGet("formated_level"), level);
			_currentExp.text = Formatter.SplitNumber(exp);
			// The slash prefix makes the two fields read as a current / needed pair.
			_nextLevelExp.text = "/ " + Formatter.SplitNumber(nextLevelExp);
			Show();
		}
	}
}
