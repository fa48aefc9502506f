/*
 * Shows the icon for a place, clamping to the array: with 3 icons, place 5 uses index 2 and -1
 * uses index 0. The image is then resized to the sprite's native size.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui
{
	[RequireComponent(typeof(Image))]
	public class PlaceImage : MonoBehaviour
	{
		[SerializeField] private Sprite[] _placeIcons;

		private Image _image;

		private Image Image
		{
			get
			{
				if (_image == null)
				{
					_image = GetComponent<Image>();
				}
				return _image;
			}
		}

		public void Init(int place)
		{
			Image.sprite = _placeIcons[Mathf.Clamp(place, 0, _placeIcons.Length - 1)];
			Image.SetNativeSize();
		}
	}
}
