/*
 * Disables a Button by replacing its click event with an empty one and fading its tint to white
 * over _fadeInSecs seconds. Disable clones the image material so that only this button's copy
 * changes. It then moves the image colour into the material's _Color and starts the fade, which
 * LateUpdate advances each frame.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui
{
	public class ButtonDisabler : MonoBehaviour
	{
		[SerializeField]
		private float _fadeInSecs;

		private Color _color;

		Button _button;
		Button Button {
			get {
				if (_button == null)
				{
					_button = GetComponent<Button>();
				}
				return _button;
			}
		}

		public void Disable ()
		{
			var clonedMat = Instantiate(Button.image.material);
			clonedMat.name = Button.image.material.name + "-COPY";
			Button.image.material = clonedMat;

			_color = Button.image.color;
			Button.image.color = Color.white;
			Button.image.material.SetColor ("_Color", _color);
			Button.onClick = new Button.ButtonClickedEvent ();
			_time = Time.time;
			_isFading = true;
		}

		void LateUpdate ()
		{
			if (!_isFading)
			{
				return;
			}
			float t = Time.time - _time;
			if (t <= _fadeInSecs)
			{
				// With _fadeInSecs 0.5 and t 0.25, this gives the colour halfway to white.
				Color c = Color.Lerp (_color, Color.white, t / _fadeInSecs);
				Button.image.material.SetColor ("_Color", c);
			}
			else
			{
				Button.image.material.SetColor ("_Color", Color.white);
				_isFading = false;
			}
		}

		bool _isFading;
		float _time;
	}
}
