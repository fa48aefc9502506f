/*
 * Shows a league as two icons, with three divisions per league. For example, league 7 uses league
 * icon 2 and division icon 1.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class TournamentLeagueElement : MonoBehaviour
	{
		[SerializeField]
		private Image _leagueIcon;

		[SerializeField]
		private Image _divisionIcon;

		[SerializeField]
		private Sprite[] _leagueIcons;

		[SerializeField]
		private Sprite[] _divisionIcons;

		public void Init(int league)
		{
			_leagueIcon.sprite = _leagueIcons[league / 3];
			_divisionIcon.sprite = _divisionIcons[league % 3];
			_divisionIcon.SetNativeSize();
		}
	}
}
