/*
 * Wraps a Unity InputField with filtered text, an enabled state that dims its visuals, and two
 * colour animations. Awake routes the field's value-changed event to OnChanged, which strips
 * characters through CharsValidator and an optional regex and writes the result back through Text.
 * Text raises Changed only on a real change. Blink starts a coroutine that fades the text and
 * placeholder to a colour and back twice. A separate endless coroutine swings the placeholder
 * between two colours when they differ.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	[RequireComponent(typeof (InputField))]
	public class CustomInputField : MonoBehaviour
	{
		/// <summary>
		/// Holds the colours for one Text during a blink; setting Text also records its current
		/// colour as StartColor, so the first fade starts from what is on screen.
		/// </summary>
		class LerpColorData
		{
			Text _text;

			public Text Text {
				get { return _text; } 
				set { 
					_text = value;
					StartColor = _text.color;
				}
			}

			public Color InitialColor { get; set; }

			public Color ResultingColor { get; set; }

			public Color StartColor { get; private set; }
		}

		[SerializeField]
		private Image _back;

		[SerializeField]
		private Color _placeholderColor1 = new Color(193f / 255, 193f / 255, 193f / 255);

		[SerializeField]
		private Color _placeholderColor2 = new Color(1f, 1f, 1f);

		[SerializeField]
		private InputField _field;

		[SerializeField]
		private Text _placeholder;

		private Regex _allowedCharsRegex;

		private string _text;

		private bool _enabled;

		private const float _blinkTime = 0.5f;

		/// <summary>
		/// The text colour captured at the first blink and reused by later ones, so an interrupted
		/// blink does not turn a half-faded colour into the new base.
		/// </summary>
		private Color? _initialColor;

		/// <summary>
		/// Counts half-cycles of the running blink; null ends the loop.
		/// </summary>
		private int? _blinkCnt;

		private Coroutine _blinkCoroutine;

		public event Action<string> Changed;

		public string Text
		{
			get
			{
				return _text;
			}

			set
			{
				// The comparison is taken before the assignment, so Changed fires only when the
				// stored text actually differs.
				var isChanged = _text != value;

				_text = value;
				_field.text = _text;

				if (isChanged && Changed != null)
					Changed(_text);
			}
		}

		public bool Enabled
		{
			get
			{
				return _enabled;
			}

			// Disabling drops the placeholder and background alpha to 0.5, and enabling restores
			// them to 1.
			set
			{
				_enabled = value;

				_field.enabled = _enabled;

				if (_placeholder != null)
					_placeholder.color = SetAlpha(_placeholder.color, _enabled ? 1f : 0.5f);

				if (_back != null)
					_back.color = SetAlpha(_back.color, _enabled ? 1f : 0.5f);
			}
		}

		public string Placeholder
		{
			get
			{
				return _placeholder != null ? _placeholder.text : null;
			}

			set
			{
				if (_placeholder != null)
					_placeholder.text = value;
			}
		}

		public void Blink(Color color)
		{
			if (_blinkCoroutine != null)
				StopCoroutine(_blinkCoroutine);

			// Stops the previous blink so two coroutines never write the colours at once; each
			// call blinks twice.
			_blinkCoroutine = StartCoroutine(Blink(color, 2));
		}

		private Color SetAlpha(Color c, float a)
		{
			return new Color(c.r, c.g, c.b, a);
		}

		void Awake()
		{
            var changedEvents = new InputField.OnChangeEvent();
            changedEvents.AddListener(OnChanged);
			// Assigning a new event replaces, rather than adds to, any listeners already on the
			// field.
			_field.onValueChanged = changedEvents;

			// The placeholder pulse starts only when the two colours differ, and it runs for the
			// object's lifetime.
			if (_placeholder != null && _placeholderColor1 != _placeholderColor2)
				StartCoroutine(BlinkPlaceholder());
		}

		public void SetAllowedChars(string pattern) 
		{
			_allowedCharsRegex = new Regex(pattern);
		}

        public void SetFocus()
        {
            _field.Select();
            _field.ActivateInputField();
        }

		/// <summary>
		/// Reads _field.text instead of the argument, removes non-characters, then deletes every
		/// regex match. The pattern therefore describes what gets stripped.
		/// </summary>
		private void OnChanged(string text)
		{
		    var result = CharsValidator.RemoveNonCharacters(_field.text);
			result = _allowedCharsRegex != null ? _allowedCharsRegex.Replace(result, string.Empty) : result;
		    Text = result;

            // Briefly switches the line type and marks the text component dirty so the displayed
            // text is rebuilt, then restores the original line type.
            InputField.LineType oldLineType = _field.lineType;
            _field.lineType = InputField.LineType.MultiLineNewline;
            _field.textComponent.SetAllDirty();
            _field.lineType = oldLineType;
        }

		/// <summary>
		/// Each half-cycle lasts _blinkTime: even counts fade toward the colour and odd counts fade
		/// back. After blinkCount * 2 half-cycles the counter becomes null and the loop ends. For
		/// example, blinkCount 2 runs four half-cycles of 0.5 s, about 2 s in all.
		/// </summary>
		IEnumerator Blink(Color color, int blinkCount)
		{
			if (blinkCount <= 0)
				throw new Exception("blinkCount must be greater than 0");

			if (_initialColor == null)
				_initialColor = _field.textComponent.color;
			_blinkCnt = 0;

			var timePass = 0f;
			var placeholderLerpData = _placeholder != null ? new LerpColorData { Text = _placeholder, InitialColor = _placeholderColor1, ResultingColor = color } : null;
			var textLerpData = new LerpColorData { Text = _field.textComponent, InitialColor = _initialColor.Value, ResultingColor = color };

			while (_blinkCnt != null)
			{
				timePass += Time.deltaTime;
				if (placeholderLerpData != null)
					LerpTextColor(placeholderLerpData, timePass);
				LerpTextColor(textLerpData, timePass);

				if (timePass > _blinkTime)
				{
					timePass = 0;
					if (++_blinkCnt >= blinkCount * 2)
						_blinkCnt = null;
				}

				yield return null;
			}
		}

		/// <summary>
		/// The first half-cycle starts from StartColor and later even ones start from InitialColor.
		/// The ratio can pass 1 on the last frame, which Color.Lerp clamps.
		/// </summary>
		private void LerpTextColor(LerpColorData lerpData, float time)
		{
			var text = lerpData.Text;

			switch (_blinkCnt % 2)
			{
				case 0:

					text.color = Color.Lerp(_blinkCnt == 0 ? lerpData.StartColor : lerpData.InitialColor, lerpData.ResultingColor, time / _blinkTime);
					break;
				case 1:

					text.color = Color.Lerp(lerpData.ResultingColor, lerpData.InitialColor, time / _blinkTime);
					break;
			}
		}

		/// <summary>
		/// Fades from colour 1 to colour 2 over _blinkTime, then swaps the two fields so the next
		/// pass fades back. The swap also changes _placeholderColor1, which Blink reads as the
		/// placeholder's initial colour.
		/// </summary>
		private IEnumerator BlinkPlaceholder()
		{
			var timePass = 0f;
			while (true)
			{
				timePass += Time.deltaTime;
				_placeholder.color = Color.Lerp(_placeholderColor1, _placeholderColor2, timePass / _blinkTime);;
				if (timePass > _blinkTime)
				{
					var tempColor = _placeholderColor1;
					_placeholderColor1 = _placeholderColor2;
					_placeholderColor2 = tempColor;
					timePass = 0;
				}

				yield return null;
			}
		}
	}
}
