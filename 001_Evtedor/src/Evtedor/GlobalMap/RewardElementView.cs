/*
 * Displays one reward entry from a RewardAppearanceViewModel and has Row and Box prefab variants.
 * PrepareBindings ties view-model values to private setters that write the UI: the icon, the
 * formatted count, the count visibility, and the bonus label and tooltip. An icon comes from the
 * serialized sprite map first, otherwise it loads asynchronously, and the loaded resource is
 * released on dispose.
 */
using Elravan.Common.Resources;
using Elravan.Resources;
using Evtedor.Gui.Controllers;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.GlobalMap
{
    [Resource("Gui/GlobalMap/RowRewardElementView", (int) RewardElementView.Type.Row)]
    [Resource("Gui/GlobalMap/BoxRewardElementView", (int) RewardElementView.Type.Box)]
    public class RewardElementView : GuiView<RewardAppearanceViewModel>
    {
        [SerializeField]
        private Text _bonusText;

        [SerializeField]
        private Image _icon;

        [SerializeField]
        private Text _countText;

        [SerializeField]
        private SpritesMap _map;

        [SerializeField]
        private ButtonHelpTooltip _tooltip;

        [SerializeField]
        private Image _background;

        private IResource<Sprite> _loadableSprite;

        private string Icon
        {
            get { return null; }
            set { SetIcon(value); }
        }

        private int Count
        {
            get { return 0; }
            set { _countText.text = Formatter.SplitNumber(value); }
        }

        private bool CountAvailable
        {
            get { return _countText.gameObject.activeSelf; }
            set { _countText.gameObject.SetActive(value); }
        }

        private int BonusText
        {
            get { return 0; }
            set
            {
                // The label is always written but shown only for a positive bonus; for example, a
                // bonus of 0 hides "+0".
                _bonusText.text = "+" + value;
                _bonusText.gameObject.SetActive(value > 0);
            }
        }

        public Color CountColor
        {
            get { return _countText.color; }
            set { _countText.color = value; }
        }

        public bool BackgroundVisible
        {
            get { return _background.enabled; }
            set { _background.enabled = value; }
        }

        private string BonusToolTip
        {
            get { return null; }
            set
            {
                _tooltip.Text = value;
            }
        }

        protected override void PrepareBindings()
        {
            Bind(() => Icon, vm => vm.Icon);
            Bind(() => Count, vm => vm.Count);
            Bind(() => CountAvailable, vm => vm.CountAvailable);

            // Bonus bindings are made only when the serialized widgets are assigned, so a prefab
            // may leave them out.
            if (_bonusText != null)
                Bind(() => BonusText, vm => vm.Bonus);
            if (_tooltip != null)
                Bind(() => BonusToolTip, vm => vm.BonusToolTip);
        }

        private void SetIcon(string iconId)
        {
            // A sprite found in the map is used at once; otherwise the icon id is requested as a
            // resource and applied when its asset arrives.
            var sprite = _map[iconId];
            if (sprite != null)
            {
                _icon.sprite = sprite;
            }
            else
            {
                _loadableSprite = ResourceStorage.Instance.Get<Sprite>(iconId);
                if (_loadableSprite != null)
                {
                    _loadableSprite.GetAsset((sprite1) =>
                    {
                        _icon.sprite = sprite1;
                    });
                }
            }
        }

        protected override void OnDispose()
        {
            // Releases the loaded sprite resource before the base disposal runs.
            if (_loadableSprite != null)
            {
                _loadableSprite.Dispose();
            }

            base.OnDispose();
        }

        /// <summary>
        /// The values are cast to int in the Resource attributes above to key the Row and Box
        /// prefabs.
        /// </summary>
        public enum Type
        {
            Row,
            Box
        }
    }
}
