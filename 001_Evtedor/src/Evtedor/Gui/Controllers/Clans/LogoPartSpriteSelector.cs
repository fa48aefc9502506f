/*
 * Sprite-based logo part picker. Each created element gets a sprite lookup from a lazily built,
 * hidden sprite container and a display scale, and is then registered in the selection group. The
 * left and right buttons move the item frame by exactly one item width, snapped to whole items.
 */
using Evtedor.Gui;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
    class LogoPartSpriteSelector : LogoPartSelector<string>
    {
        [SerializeField]
        private SpritesContainer _spritesMapPrefab;
        [SerializeField] protected HorizontalLayoutGroup _frame;
        private SpritesContainer _spritesMap;
        [SerializeField]
        private float _itemsScale;

        /// <summary>
        /// Built on first use as an inactive copy of the prefab under this picker, so it supplies
        /// sprites without being shown.
        /// </summary>
        private SpritesContainer SpritesMap
        {
            get
            {
                if (_spritesMap == null)
                {
                    _spritesMap = _spritesMapPrefab.gameObject.InstantiateInParent<SpritesContainer>(transform, false);
                    _spritesMap.gameObject.SetActive(false);
                }
                return _spritesMap;
            }
        }

        public override ICarouselItem<string> Create(RectTransform parent)
        {
            var element = (LogoSpriteElement) base.Create(parent);
            element.SetEnvironment(SpritesMap.GetSprite, _itemsScale);
            _group.Add(element);
            return element;
        }

        public void OnLeftClicked()
        {
            DescreteScroll(1);
        }

        public void OnRightClicked()
        {
            DescreteScroll(-1);
        }

        /// <summary>
        /// Moves the x position by one item width and rounds it to a whole multiple of the width.
        /// With a width of 100 and x at -230, a right click gives -330/100, which rounds to -3, so
        /// x becomes -300; a left click gives -1.3, so x becomes -100.
        /// </summary>
        private void DescreteScroll(int direction)
        {
            var position = _frame.transform.RectTransform().anchoredPosition;
            var shift = _itemWidth*Mathf.RoundToInt((position.x + Mathf.Sign(direction)*_itemWidth)/_itemWidth);
            _frame.transform.RectTransform().anchoredPosition = new Vector2(shift, position.y);
        }
    }
}
