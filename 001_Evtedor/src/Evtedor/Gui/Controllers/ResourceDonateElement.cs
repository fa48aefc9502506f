/*
 * Lets the player pick an amount of one resource to donate with either a slider or a text field.
 * Both routes lead to SetValue. That method caps the value at the limit, syncs the slider, the
 * input field and the label, and raises OnValueChanged with the resource name and the value.
 */
using System;
using Evtedor.Gui.Carousel;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
	public class ResourceDonateElement : MonoBehaviour
	{
		public event Action<string, int> OnValueChanged;

		[SerializeField]
		private Image _image;

		[SerializeField]
		private Text _sliderValue;

		[SerializeField]
		private Text _sliderMaxValue;

		[SerializeField]
		private Text _delimiter;

		[SerializeField]
		private InputField _inputValue;

		[SerializeField]
		private DonateSlider _slider;

		private string _resource;

		private int _maxValue;

		/// <summary>
		/// Holds -1 until the first SetValue call.
		/// </summary>
		private int _value = -1;


		public void Init(string resource, Sprite icon)
		{
			_resource = resource;
			_image.sprite = icon;
		}


		public void SetValue(int value)
		{
			// Only the upper bound is enforced. For example, with a maximum of 100, a typed value
			// of 250 becomes 100.
			if (value > _maxValue)
			{
				value = _maxValue;
			}

			_value = value;

			_slider.value = _value;

			// A value of zero leaves the input field empty rather than showing "0".
			if (_value > 0)
			{
				_inputValue.text = _value.ToString();
			}
			else
			{
				_inputValue.text = string.Empty;
			}

			_sliderValue.text = Formatter.SplitNumber(_value);

			if (OnValueChanged != null)
			{
				OnValueChanged(_resource, _value);
			}
		}


		/// <summary>
		/// _maxValue starts at 0, so until this is called any positive value from SetValue is
		/// capped to 0.
		/// </summary>
		public void SetLimits(int maxValue)
		{
			_maxValue = maxValue;

			_slider.maxValue = _maxValue;
			_sliderMaxValue.text = Formatter.SplitNumber(_maxValue);
		}


		/// <summary>
		/// When disabled, the slider and the number labels are hidden and the delimiter shows
		/// disableText.
		/// </summary>
		public void SetEnabled(bool enabled, string disableText)
		{
			_inputValue.interactable = enabled;
			_slider.interactable = enabled;
			if (enabled)
			{
				_slider.SetActive(true);
				_sliderValue.gameObject.SetActive(true);
				_sliderMaxValue.gameObject.SetActive(true);
				_delimiter.text = "/";
			}
			else
			{
				_slider.SetActive(false);
				_sliderValue.gameObject.SetActive(false);
				_sliderMaxValue.gameObject.SetActive(false);
				_delimiter.text = disableText;
				_inputValue.text = string.Empty;
			}
		}

		public bool IsEnabled { get { return _slider.interactable; } }

		public int GetValue() { return _value; }


		public void OnSliderValueChanged()
		{
			SetValue((int)_slider.value);
		}

		public void OnInputValueChanged()
		{
			var value = 0;

			// If the text cannot be parsed, for example when it is empty, TryParse leaves the
			// value at 0, so SetValue gets 0.
			Int32.TryParse(_inputValue.text, out value);

			SetValue(value);
		}
	}
}
