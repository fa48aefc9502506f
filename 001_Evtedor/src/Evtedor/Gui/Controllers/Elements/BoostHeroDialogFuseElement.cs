/*
 * Shows one consumable needed for a hero boost fuse as an icon and an "available/required" count,
 * and keeps itself hidden until the icon sprite has loaded. When the tooltip is created, the
 * caller's select callback receives this element together with the tooltip's not-available
 * behaviour.
 */
using System;
using Elravan.Common.Resources;
using Elravan.Resources;
using Evtedor.Gui.Data;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class BoostHeroDialogFuseElement : MonoBehaviour
	{
		[SerializeField] private Image _consumableImage;
		[SerializeField] private Text _levelText;
		[SerializeField] private Color[] _countColors;
		[SerializeField] private ButtonHelpTooltip _tooltip;

		private IResource<Sprite> _iconLoader;

		public string DefId { get; private set; }

		internal void Init(ConsumableEntry data, Action<BoostHeroDialogFuseElement, BoostHeroNotAvailableTooltip> selectAction)
		{
			// Hidden here so the element never appears with an empty image; OnIconLoaded turns it
			// back on.
			gameObject.SetActive(false);
			DefId = data.DefId;
			_levelText.text = string.Format("{0}/{1}", data.AvailableCount, data.RequairedCount);
			// Index 0 of _countColors is used when fewer are available than required (2/5), and
			// index 1 otherwise (5/5), so the array needs at least two entries.
			_levelText.color = data.AvailableCount < data.RequairedCount ? _countColors[0] : _countColors[1];

			_iconLoader = ResourceStorage.Instance.Get<Sprite>(data.IconId);
			_iconLoader.GetAsset(OnIconLoaded);
			_tooltip.OnTooltipCreated += tooltip => selectAction(this, tooltip.GetTooltipBehaviour<BoostHeroNotAvailableTooltip>());
		}

		private void OnIconLoaded(Sprite sprite)
		{
			_consumableImage.sprite = sprite;
			_consumableImage.SetNativeSize();
			gameObject.SetActive(true);
		}

		/// <summary>
		/// Releases the icon resource handle taken in Init; the null check covers an element
		/// destroyed before Init ran.
		/// </summary>
		private void OnDestroy()
		{
			if (_iconLoader != null)
			{
				_iconLoader.Dispose();
				_iconLoader = null;
			}
		}
	}
}
