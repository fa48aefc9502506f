/*
 * Overlay component that shows the localization key of one UI Text while the mouse is over it.
 * AddToText creates a child object stretched over the text and copies the text's current string,
 * and Init asks the provider for the key and finds the root canvas. Update tests the mouse
 * position against the text's screen rectangle, and OnGUI then draws the key in a box, tinted red
 * when the text displays fewer characters than it contains.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

namespace Evtedor
{
	public class TextDrawer : Text
	{
		private string _value;
		private string _localeKey;
		private Canvas _rootCanvas;
		/// <summary>
		/// Static, so it holds only the last overlay created; used while building an overlay.
		/// </summary>
		private static RectTransform _rectTransform;
		private bool _show = false;
		private Text _textComponent;

		public void Init(ICheatLocaleProvider provider)
		{
			_localeKey = provider.GetLocaleKey(_value);
			// The root canvas supplies the scale factor and camera that convert the text's rect
			// and position into screen space.
			_rootCanvas = base.GetComponentsInParent<Canvas>().FirstOrDefault(e => e.isRootCanvas);
		}

		public static TextDrawer AddToText(Text textComponent, ICheatLocaleProvider provider)
		{
			if (textComponent == null)
			{
				return null;
			}
			var childObj = new GameObject("LocaleView");
			childObj.transform.SetParent(textComponent.transform, false);
			_rectTransform = childObj.AddComponent<RectTransform>();
			_rectTransform.offsetMin = _rectTransform.offsetMax = Vector2.zero;
			_rectTransform.anchorMin = Vector2.zero;
			_rectTransform.anchorMax = Vector2.one;
			// Raises the overlay by half the text's height, which sets where OnGUI anchors the
			// box.
			childObj.transform.localPosition = new Vector3(0, ((RectTransform)textComponent.transform).sizeDelta.y/2);

			TextDrawer textDrawer = childObj.AddComponent<TextDrawer>();

			// The key is looked up once from the text as it is at creation; later changes to the
			// text do not update it.
			textDrawer._value = textComponent.text;
			textDrawer._textComponent = textComponent;
			textDrawer.Init(provider);

			return textDrawer;
		}

		private void Update()
		{
			if (rectTransform)
			{
				var rect = _textComponent.rectTransform.rect;
				// The rect is in canvas units, so it is scaled by scaleFactor and centred on the
				// text's screen point before it is compared with the mouse position.
				rect.size *= _rootCanvas.scaleFactor;
				rect.center = _rootCanvas.worldCamera.WorldToScreenPoint(_textComponent.transform.position);
				_show = rect.Contains(UnityEngine.Input.mousePosition);
			}
		}

		private void OnGUI()
		{
			if (_show)
			{
				if (rectTransform)
				{
					string[] keys = _localeKey.Split('\n');
					var rect = new Rect();
					var position = _rootCanvas.worldCamera.WorldToScreenPoint(transform.position);
					// Screen coordinates grow upward and GUI coordinates grow downward, so y is
					// flipped.
					position.y = Screen.height - position.y;
					rect.position = position;
					// The box size is estimated as 8 pixels per character of the longest key and
					// 15 pixels per line, plus 10 of padding; keys of 12 and 20 characters give a
					// box of 170 by 40.
					rect.width = (keys.Max(e => e.Length) * 8) + 10;
					rect.height = (keys.Length * 15) + 10;
					// The box moves up if it runs past the bottom edge, is clamped to the top, and
					// moves left if it runs past the right edge.
					if (rect.position.y + rect.height > Screen.height)
					{
						rect.position -= Vector2.up*(rect.position.y + rect.height - Screen.height);
					}
					if (rect.position.y < 0)
					{
						Vector2 temp = rect.position;
						temp.y = 0;
						rect.position = temp;
					}
					if (rect.position.x + rect.width > Screen.width)
					{
						rect.position += Vector2.left*(rect.position.x + rect.width - Screen.width);
					}
					
					bool isOut = CheckTextWidth();
					Color gColor = GUI.color;

					if (isOut)
					{
						GUI.color = Color.red;
					}

					GUI.Box(rect, _localeKey);

					GUI.color = gColor;
				}
			}
		}

		public void Remove()
		{
			GameObject.Destroy(this.gameObject);
		}

		private bool CheckTextWidth()
		{
			// True when the text generator shows fewer characters than the string holds, meaning
			// the text is cut off.
			return _textComponent.cachedTextGenerator.characterCountVisible < _textComponent.text.Length;
		}
	}
}
