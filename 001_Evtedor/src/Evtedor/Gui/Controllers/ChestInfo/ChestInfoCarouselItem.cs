/*
 * Sizes, tints and fades one chest reward card in a horizontally scrolling carousel. The
 * constructor records the card's layout preferred size as its full size and sets 85% of it as the
 * layout minimum. Init binds a ChestItemData, greys out locked items and derives the falloff
 * distance from the container width. UpdateSize must run after Init, because it divides by that
 * distance; it shrinks and darkens the card in step with its horizontal distance from the carousel
 * centre.
 */
using System;
using Evtedor.Gui;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Utils.GuiEffect;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.ChestInfo
{
    public class ChestInfoCarouselItem : ICarouselItem<ChestItemData>, IDisposable
    {
        /// <summary>
        /// Smallest scale factor: a card at or beyond the falloff distance is drawn at 85% of full
        /// size.
        /// </summary>
        private const float _minScale = 0.85f;
        private readonly IChestInfoItem _chestInfoItem;
        private readonly ISharedLogic _logic;
        private readonly IGuiManager _guiManager;
        /// <summary>
        /// Distance from the centre at which scale reaches its minimum and blackout is full; it
        /// stays zero until Init runs.
        /// </summary>
        private float _halfSize;
        private LayoutElement _layoutElement;
        private float _containerWidth;
        private Vector2 _originalSize;
        /// <summary>
        /// Ratio between the layout preferred size and the RectTransform size, so localScale maps
        /// the rect onto its layout slot.
        /// </summary>
        private readonly float _originalScale;
        private readonly int _constraintCount;

        public ChestInfoCarouselItem(IChestInfoItem item, ISharedLogic logic, IGuiManager guiManager, float containerWidth,
            int constraintCount)
        {
            _logic = logic;
            _guiManager = guiManager;
            _chestInfoItem = item;
            _chestInfoItem.EnableButton(false);
            Rect = _chestInfoItem.Rect;
            _layoutElement = _chestInfoItem.LayoutElement;
            _originalSize = new Vector2(_layoutElement.preferredWidth, _layoutElement.preferredHeight);
            // A layout minimum of 85% keeps the laid-out size from dropping below the minimum
            // scale, because Unity layout uses the larger of the min and preferred sizes.
            _layoutElement.minWidth = _originalSize.x * _minScale;
            _layoutElement.minHeight = _originalSize.y * _minScale;
            // The smaller axis ratio is used so the scaled card fits both dimensions, e.g.
            // preferred 200x300 over a 100x100 rect gives min(2, 3) = 2.
            _originalScale = Mathf.Min(_originalSize.x / Rect.sizeDelta.x, _originalSize.y / Rect.sizeDelta.y);
            _containerWidth = containerWidth;
            _constraintCount = constraintCount;

            IsDisposed = false;
        }

        public ChestItemData Data
        {
            get;
            private set;
        }

        public RectTransform Rect
        {
            get;
            private set;
        }

        public bool IsDisposed
        {
            get;
            private set;
        }

        public Transform View
        {
            get
            {
                return _chestInfoItem.Rect;
            }
        }

        public void Init(ChestItemData data)
        {
            Data = data;

            HeroBoostConsumableElement heroBoostConsumableElement = _chestInfoItem as HeroBoostConsumableElement;

            if (heroBoostConsumableElement != null)
            {
                // Only this element type shows a restriction message; passing null clears it for
                // unlocked items.
                heroBoostConsumableElement.SetLockedState(Data.IsLocked ? Data.ItemRestrictionMessage : null);
            }

            _chestInfoItem.Init(_logic, _guiManager, data);
            if (Data.IsLocked)
            {
                // The else branch resets the effect, so re-initialising with unlocked data removes
                // an earlier grey look.
                GuiEffect.Desaturate(_chestInfoItem.Rect.gameObject, this);
            }
            else
            {
                GuiEffect.Reset(_chestInfoItem.Rect.gameObject, this);
            }

            // Falloff distance is 40% of the container width, e.g. 1000 gives 400.
            _halfSize = _containerWidth * 0.4f;
        }

        public void Clear()
        {

        }

        public void UpdateSize(float centerPoint)
        {
            // With more than one row, even sibling indices get pivot y 0 and odd ones get pivot y
            // 1 ((0+1)%2 = 1 gives 0; (1+1)%2 = 0 gives 1), so neighbouring cards scale from
            // opposite edges.
            Rect.pivot = (_constraintCount > 1)
                ? new Vector2(0.5f, 1 - (Rect.GetSiblingIndex() + 1) % 2)
                : new Vector2(0.5f, 0.5f);
            // Example: halfSize 400 and a card 200 units from the centre gives 0.5, so GetScale
            // returns 0.925.
            float normalizedRange = Mathf.Abs(View.position.x - centerPoint) / _halfSize;
            float scaleMultiplier = GetScale(normalizedRange);
            // Visual scale never goes below the minimum, even when the card is farther away than
            // halfSize.
            View.localScale = Vector3.one * Mathf.Max(_minScale, scaleMultiplier) * _originalScale;
            _layoutElement.preferredWidth = scaleMultiplier * _originalSize.x;
            _layoutElement.preferredHeight = scaleMultiplier * _originalSize.y;
            // InverseLerp over 0..1 clamps the range, so cards beyond halfSize are fully blacked
            // out at 1.
            float blackoutNormalizedRange = Mathf.InverseLerp(0.0f, 1.0f, normalizedRange);
            _chestInfoItem.Blackout(blackoutNormalizedRange);
        }

        private float GetScale(float x)
        {
            // Linear falloff: 1 at the centre and 0.85 at x = 1, and it keeps falling below that
            // for x > 1.
            return 1 - (1 - _minScale) * x;
        }

        public void Dispose()
        {
            // Only sets the flag; nothing else is released here.
            IsDisposed = true;
        }
    }
}
