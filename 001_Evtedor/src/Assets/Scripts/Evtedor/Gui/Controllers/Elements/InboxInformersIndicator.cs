/*
 * Drives an indicator widget that shows informer progress as "progress/count", an optional
 * countdown, and an icon that replaces a spinner once its sprite arrives. Init must run first: it
 * stores the GUI manager that OnClick uses, starts the countdown label, requests the sprite and
 * wires the button. Dispose releases the sprite handle that Init acquired.
 */
using System;
using Elravan;
using Elravan.Common;
using Elravan.Common.Resources;
using Elravan.Resources;
using Elravan.Utils;
using Evtedor.Gui;
using Evtedor.Services.ViewServices;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Evtedor.Gui.Controllers.Elements
{
	internal class InboxInformersIndicator : MonoBehaviour, IDisposable
	{
		private const string _itemImageKey = "icon_informan";

		[SerializeField]
		private CountdownLabel _progressBar;

		[SerializeField]
		private Text _informersCount;

		[SerializeField]
		private Image _itemImage;

		[SerializeField]
		private GameObject _spinner;

		[SerializeField]
		private Button _button;

		[SerializeField]
		private Color _baseOpenedColor;

		[SerializeField]
		private Color _baseLockedColor;

		private IResource<Sprite> _imageLoader;

		private IGuiManager _guiManager;

		public void Init(TimeProvider timeProvider, IGuiManager guiManager)
		{
			_guiManager = guiManager;
			_progressBar.Init(timeProvider);
			// Releases a handle left by an earlier Init before requesting a new one, so repeated
			// initialisation does not keep the old resource.
			if (_imageLoader != null)
			{
				_imageLoader.Dispose();
			}
			_imageLoader = ResourceStorage.Instance.Get<Sprite>(_itemImageKey);
			_imageLoader.GetAsset(OnImageLoaded);
			_button.onClick.AddListener(OnClick);
		}

		private void OnClick()
		{
			_guiManager.ShowDialog<InformersView>(true, false, null, null);
		}

		private void OnImageLoaded(Sprite sprite)
		{
			_itemImage.sprite = sprite;
			_itemImage.gameObject.SetActive(true);
			_spinner.gameObject.SetActive(false);
		}

		public void HideTimer()
		{
			_progressBar.gameObject.SetActive(false);
		}

		public void SetEndTime(long endTime)
		{
			_progressBar.gameObject.SetActive(true);
			_progressBar.SetEndTime(endTime);
		}

		public void UpdateCounter(int progress, int count)
		{
			// Uses the locked colour while progress is below count, e.g. 2/5, and the opened
			// colour at 5/5 or above.
			_informersCount.color = ((progress < count) ? _baseLockedColor : _baseOpenedColor);
			_informersCount.text = $"{progress}/{count}";
		}

		public void Dispose()
		{
			if (_imageLoader != null)
			{
				_imageLoader.Dispose();
			}
		}
	}
}
