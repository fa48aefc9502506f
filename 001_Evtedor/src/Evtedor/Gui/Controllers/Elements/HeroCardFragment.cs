/*
 * Shows a hero-fragment reward: the hero's icon loaded asynchronously, a localized hero name, and
 * an "x{count}" label colored by count thresholds. The icon loader is kept and disposed when the
 * object is destroyed.
 */
using System;
using Elravan.Common.Resources;
using lanvetor.evtedor.defData;
using Elravan.Locale;
using Elravan.Resources;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    [Serializable]
    public class HeroCardFragmentCountColor
    {
        /// <summary>
        /// Threshold that a count must reach for this color to apply.
        /// </summary>
        public int Min; 
        public Color Color;
    }

    public class HeroCardFragment : MonoBehaviour
    {
        [SerializeField] private Image _heroImage = null;
        [SerializeField] private SpritesMap _sprites = null;
        [SerializeField] private Text _countText = null;
        [SerializeField] private Text _typeText = null;

        [SerializeField] private HeroCardFragmentCountColor[] _colors = null;

        private IResource<Sprite> _heroImageLoader;

        public void Init(HeroDef heroDef, int count)
        {
            _heroImageLoader = ResourceStorage.Instance.Get<Sprite>(heroDef.icon);
            // The sprite is assigned whenever the loader delivers it, possibly after Init returns.
            _heroImageLoader.GetAsset(sprite => _heroImage.sprite = sprite);

            var noColorSetted = false;

            // Every entry whose Min the count reaches is applied in array order, so the last match
            // wins. Example: entries {Min 1, white} and {Min 5, green} with count 7 give green.
            foreach (var color in _colors)
            {
                if (count >= color.Min)
                {
                    noColorSetted = true;
                    _countText.color = color.Color;
                }
            }
            
            _countText.text = "x" + count;
            _typeText.text = Locale.TryGet(heroDef.name);

            // The count label is visible only if at least one threshold matched; count 0 with
            // these entries hides it.
            _countText.gameObject.SetActive(noColorSetted);
        }

        /// <summary>
        /// Releases the sprite loader held since Init.
        /// </summary>
        void OnDestroy()
        {
            if (_heroImageLoader != null)
            {
                _heroImageLoader.Dispose();
                _heroImageLoader = null;
            }
        }
    }
}
