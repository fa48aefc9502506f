/*
 * Shows an achievement's progress as a row of star images, lighting a leading number of them or
 * all of them once complete.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class AchievementStar : MonoBehaviour
	{
		[SerializeField]
		private Image[] _levels;

		public void Init(int goldSections)
		{
			for (int i = 0; i < _levels.Length; i++)
			{
				// Activates the first goldSections images; for example, 2 of 5 shows indexes 0 and
				// 1.
				_levels[i].gameObject.SetActive(i < goldSections);
			}
		}

		public void SetComplete()
		{
			Image[] levels = _levels;
			foreach (Image image in levels)
			{
				image.gameObject.SetActive(value: true);
			}
		}
	}
}
