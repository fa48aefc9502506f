/*
 * One achievement category tab, which shifts sideways when selected and shows a badge with the
 * count of new entries.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class AchievementTab : MonoBehaviour
	{
		[SerializeField]
		private string _kind;

		[SerializeField]
		private RectTransform _newBadge;

		[SerializeField]
		private Text _newText;

		[SerializeField]
		private RectTransform _offsetObject;

		[SerializeField]
		private Vector2 _offsetDelta;

		private Vector2 _originalOffsetObjectPosition;

		public string Kind => _kind;

		private void Awake()
		{
			// Caching the rest position makes SetSelected set an absolute position, so repeated
			// calls do not add the offset more than once.
			_originalOffsetObjectPosition = _offsetObject.anchoredPosition;
		}

		public void SetSelected(bool selected)
		{
			_offsetObject.anchoredPosition = (selected ? (_originalOffsetObjectPosition + _offsetDelta) : _originalOffsetObjectPosition);
		}

		public void SetCount(int count)
		{
			_newText.text = count.ToString();
			// The badge is hidden when the count is zero or negative.
			_newBadge.gameObject.SetActive(count > 0);
		}
	}
}
