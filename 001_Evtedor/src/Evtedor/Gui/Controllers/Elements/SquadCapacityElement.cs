/*
 * Draws a row of slot images through the SmartLayout base. Init(capacity, value) records the
 * filled count before it passes the slot count to the base Init, so that CreateElement can choose
 * the filled or empty sprite by index.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class SquadCapacityElement : SmartLayout
    {
        [SerializeField] private Sprite _emptySprite;
        [SerializeField] private Sprite _filledSprite;
        private int _value;

        public void Init(int capacity, int value)
        {
            // The slot count grows to cover the value so every filled slot is drawn; for example
            // capacity 3 with value 5 gives five filled slots.
            if (value > capacity)
            {
                capacity = value;
            }
            
            _value = value;
            Init(capacity);
        }

        /// <summary>
        /// Every slot is sized from the empty sprite, so the filled sprite is expected to match it.
        /// </summary>
        protected override Vector2 GetSize()
        {
            return _emptySprite.rect.size;
        }

        protected override GameObject CreateElement(int index)
        {
            GameObject go = new GameObject("Space");

            go.transform.SetParent(_rectTransform);
            go.transform.localRotation = Quaternion.identity;

            Image img = go.AddComponent<Image>();
            img.sprite = index < _value ? _filledSprite : _emptySprite;
            img.SetNativeSize();

            return go;
        }
    }
}
