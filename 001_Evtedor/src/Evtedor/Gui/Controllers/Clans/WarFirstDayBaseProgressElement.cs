/*
 * Shows one progress pip on a base tile, switching its image between the done and pending sprites.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
	public class WarFirstDayBaseProgressElement : MonoBehaviour
	{
		[SerializeField] private Image _image;
		[SerializeField] private Sprite _done;
		[SerializeField] private Sprite _pending;

		public void SetDone(bool done)
		{
			_image.sprite = done ? _done : _pending;
		}
	}
}
