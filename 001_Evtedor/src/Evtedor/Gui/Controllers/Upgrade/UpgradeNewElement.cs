/*
 * A tile for one item unlocked by the next level. Init picks one of the configured visual states
 * and applies the label, font and colours to it. The icon sprite loads asynchronously. A click is
 * forwarded through the Click event, and OnDestroy releases the loaded sprite resource and drops
 * the subscribers.
 */
using System;
using System.Linq;
using Elravan.Common.Resources;
using Elravan.Resources;
using Evtedor.Gui.Data;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Upgrade
{
    public class UpgradeNewElement : MonoBehaviour
    {
        [SerializeField] private Text _numberField;
        [SerializeField] private Image _back;
        [SerializeField] private Image _front;
        [SerializeField] private Image _icon;
        /// <summary>
        /// Expected to hold a state for each StateType the entries can use. Init's First lookup
        /// throws InvalidOperationException otherwise.
        /// </summary>
        [SerializeField] protected UpgradeNewElementState[] _states;

        private IResource<Sprite> _resource;

        public event Action Click;

        public virtual void Init(NextLevelItemEntry entry, bool useStateView)
        {
            // With useStateView the entry's own state decides the look; without it every tile uses
            // the Available look.
            var state = useStateView
                ? _states.First(s => s.Type == entry.State)
                : _states.First(s => s.Type == NextLevelItemEntry.StateType.Available);

            _numberField.text = entry.Label;
            _numberField.fontSize = state.FontSize;
            _numberField.color = state.FontColor;

            _back.color = state.BackColor;
            _front.color = state.FrontColor;

            // An empty or null icon id hides the icon instead of starting a load.
            if (string.IsNullOrEmpty(entry.IconId))
                _icon.gameObject.SetActive(false);
            else
                SetIcon(entry, state);
        }
        
        private void SetIcon(NextLevelItemEntry entry, UpgradeNewElementState state)
        {
            // Kept in a field so OnDestroy can dispose the resource.
            _resource = ResourceStorage.Instance.Get<Sprite>(entry.IconId);
            _resource.GetAsset(sprite =>
            {
                // A null sprite keeps the current sprite, but size, colour and scale are still
                // applied.
                if (sprite != null)
                    _icon.sprite = sprite;

                _icon.SetNativeSize();
                _icon.color = state.IconColor;
                // IconScale scales the icon uniformly on all three axes from its native size.
                _icon.transform.localScale = Vector3.one * entry.IconScale;
            });
        }
        
        public void OnClicked()
        {
            if (Click != null)
                Click();
        }

        /// <summary>
        /// Disposes the sprite resource and clears Click so tooltip handlers do not outlive the
        /// tile.
        /// </summary>
        void OnDestroy()
        {
            if (_resource != null) _resource.Dispose();
            _resource = null;

            Click = null;
        }
        
        /// <summary>
        /// Serializable so each state can be configured in the inspector. The font size and the
        /// four colours are applied by Init and SetIcon.
        /// </summary>
        [Serializable]
        protected struct UpgradeNewElementState
        {
            public NextLevelItemEntry.StateType Type;
            public int FontSize;
            public Color FontColor;
            public Color BackColor;
            public Color FrontColor;
            public Color IconColor;
        }
    }
}
