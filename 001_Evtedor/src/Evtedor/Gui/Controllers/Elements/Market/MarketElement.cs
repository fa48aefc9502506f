/*
 * Base for market carousel entries. Init binds the data and follows its highlight changes with a
 * glow material, while Clear unsubscribes, removes the glow and drops the data; Dispose simply
 * clears. Subclasses supply the name and type that the market manager uses for the status icon:
 * limited-time items leave the icon untouched, new items show "status_new", and all others hide
 * it.
 */
using System;
using Elravan;
using Elravan.Common.Resources;
using Elravan.Resources;
using Elravan.Utils;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.Utils.GuiEffect;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements.Market
{
	internal abstract class MarketElement : MarketElementBase, ICarouselItem<MarketElementData>, IDisposable
	{
		[SerializeField]
		private Image _statusIcon;

		protected MarketManager _marketManager;

		private bool _highlighted;

		public RectTransform Rect => (RectTransform)base.transform;

		public MarketElementData Data { get; private set; }

		public virtual void Init(MarketElementData entry)
		{
			Data = entry;
			Data.HighlightChanged += HighlightItem;
			HighlightItem(Data.Highlight);
		}

		private void HighlightItem(bool enable)
		{
			// _highlighted makes this act only on a change, so repeated calls with the same value
			// neither reload the material nor reset it.
			if (!_highlighted && enable)
			{
				_highlighted = true;
				GuiEffect.SetCustomMaterial(Rect.gameObject, this, Resources.Load<Material>("Materials/TutorialButtonGlow"));
			}
			else if (_highlighted && !enable)
			{
				_highlighted = false;
				GuiEffect.Reset(Rect.gameObject, this);
			}
		}

		public virtual void Clear()
		{
			_statusIcon.enabled = false;
			// Data can be null here when Clear runs before Init or runs twice; the glow is reset
			// either way.
			if (Data != null)
			{
				Data.HighlightChanged -= HighlightItem;
			}
			HighlightItem(enable: false);
			Data = null;
		}

		public virtual void Dispose()
		{
			Clear();
		}

		protected virtual void UpdateStatusIcon()
		{
			MarketType marketManagerType = GetMarketManagerType();
			string marketManagerName = GetMarketManagerName();
			// Limited-time items return early and leave the icon in whatever state it had.
			if (_marketManager.IsItemLimitedTime(marketManagerType, marketManagerName))
			{
				return;
			}
			string spriteKey;
			if (_marketManager.IsItemNew(marketManagerType, marketManagerName))
			{
				spriteKey = "status_new";
				SetStatusSprite(spriteKey);
			}
			else
			{
				SetStatusSprite(null);
			}
		}

		private void SetStatusSprite(string spriteKey)
		{
			if (spriteKey != null)
			{
				// The sprite is looked up by key through _icons.
				_statusIcon.sprite = _icons.GetSprite(spriteKey);
				_statusIcon.enabled = true;
			}
			else
			{
				_statusIcon.enabled = false;
			}
		}

		protected abstract string GetMarketManagerName();

		protected abstract MarketType GetMarketManagerType();
	}
}
