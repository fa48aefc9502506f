/*
 * A selectable button whose icon sprite is looked up by the lowercase name of a deploy state; the
 * Unavailable state dims the background to half alpha. Clicking selects it, and the Select event
 * fires only when selection changes from off to on.
 */
using System;
using Evtedor.Gui.Data;
using UnityEngine;
using UnityEngine.UI;
using Color = UnityEngine.Color;

namespace Evtedor.Gui.Controllers.Clans
{
    public class DeployButton : MonoBehaviour, ISelectable
    {
        [SerializeField]
        private Image _selectionImage;
        [SerializeField]
        private Image _back;
        [SerializeField]
        private Image _icon;
        [SerializeField]
        private SpritesMap _spritesMap;
        private bool _selected;
        public event Action<ISelectable> Select;

        public void Init(ClanDeployState state)
        {
            _icon.sprite = _spritesMap.GetSprite(state.ToString().ToLower());
            _icon.SetNativeSize();
            _back.color = new Color(1, 1, 1, state == ClanDeployState.Unavailable ? 0.5f : 1);
        }
        public bool Selected
        {
            get
            {
                return _selected;
            }
            // Setting true on an already selected button updates the image but raises no event,
            // and deselecting never raises it.
            set
            {
                bool wasSelected = _selected;
                _selected = value;
                _selectionImage.gameObject.SetActive(_selected);

                if (!wasSelected && _selected && Select != null)
                {
                    Select(this);
                }
            }
        }

        public void OnClicked()
        {
            Selected = true;
        }
        /// <summary>
        /// Drops all subscribers so groups holding handlers are not called after destruction.
        /// </summary>
        void OnDestroy()
        {
            Select = null;
        }
    }
}
