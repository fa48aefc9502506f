/*
 * Displays the hero and consumable for a temporary buff popup. PrepareBindings ties three
 * properties to the view model's values. Each setter updates the UI: icons load through the
 * resource storage and are assigned in the asset callback, and the amount text is written
 * directly. The loaders are kept in fields so that OnDispose can release them.
 */
using Elravan.Common.Resources;
using Elravan.Resources;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.GlobalMap
{
    public class TemporaryBuffCellPopupSelectedHero : View<TemporaryBuffCellPopupSelectedHeroViewModel>
    {
        [SerializeField]
        private Image _heroImage;

        [SerializeField]
        private Image _resourceImage;

        [SerializeField]
        private Text _resourceAmountText;

        [SerializeField]
        private Sprite _unknownHeroSprite;

        private IResource<Sprite> _heroIconLoader;

        private IResource<Sprite> _consumableIconLoader;

        private string _heroIcon;

        private string _consumableIcon;

        public string HeroIcon
        {
            get
            {
                return _heroIcon;
            }
            set
            {
                _heroIcon = value;
                // A null icon means the view model has no hero, so the placeholder sprite is shown
                // and no loader is requested.
                if (value == null)
                {
                    _heroImage.sprite = _unknownHeroSprite;
                }
                else
                {
                    // The sprite is assigned in the callback, which may run after this setter
                    // returns, so the image can briefly keep its previous sprite.
                    _heroIconLoader = ResourceStorage.Instance.Get<Sprite>(value);
                    _heroIconLoader.GetAsset(sprite => {
                        _heroImage.sprite = sprite;
                    });
                }
            }
        }

        public string ConsumableIcon
        {
            get
            {
                return _consumableIcon;
            }
            set
            {
                _consumableIcon = value;
                // Unlike HeroIcon, this setter has no null branch and always requests a loader.
                _consumableIconLoader = ResourceStorage.Instance.Get<Sprite>(value);
                _consumableIconLoader.GetAsset(sprite => {
                    _resourceImage.sprite = sprite;
                });
            }
        }

        public string ConsumableAmountText
        {
            get
            {
                return _resourceAmountText.text;
            }
            set
            {
                _resourceAmountText.text = value;
            }
        }

        protected override void PrepareBindings()
        {
            Bind (() => HeroIcon, vm => vm.HeroIcon);
            Bind (() => ConsumableIcon, vm => vm.ConsumableIcon);
            Bind (() => ConsumableAmountText, vm => vm.ConsumableAmountText);
        }

        /// <summary>
        /// Takes the field by ref so that nulling it clears the field itself; a second call finds
        /// null and does nothing.
        /// </summary>
        private static void DisposeIconLoader(ref IResource<Sprite> loaderRef)
        {
            if (loaderRef != null)
            {
                loaderRef.Dispose();
                loaderRef = null;
            }
        }

        protected override void OnDispose()
        {
            DisposeIconLoader(ref _heroIconLoader);
            DisposeIconLoader(ref _consumableIconLoader);
        }
    }
}
