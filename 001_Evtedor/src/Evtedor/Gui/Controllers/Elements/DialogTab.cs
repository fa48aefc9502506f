/*
 * Dialog tab that switches between a selected view and a deselected view and can be disabled.
 * Setting Selected shows exactly one of the two views. Disabling clears the selection, greys out
 * the deselected view and makes the button non-interactable, while enabling removes the greying.
 * Both properties are virtual so subclasses can extend them.
 */
using Evtedor.Utils.GuiEffect;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class DialogTab : MonoBehaviour
    {
        [SerializeField]
        protected string _id;
        [SerializeField]
        protected Button _button;
        [SerializeField]
        protected GameObject _selectedView;
        [SerializeField]
        protected GameObject _deselectedView;

        protected bool _selected;
        protected bool _enabled = true;

        public Button Button { get { return _button; } }
        public string Id { get { return _id; } }
        public virtual bool Selected 
        { 
            get{return _selected;} 
            set
            {
                _selected = value;
                _selectedView.SetActive(_selected);
                _deselectedView.SetActive(!_selected);
            }
        }
        public virtual bool Enabled 
        {
            get { return _enabled; } 
            set
            {
                _enabled = value;
                if (!_enabled)
                {
                    // Deselecting first means the desaturated deselected view is the one that
                    // stays visible.
                    Selected = false;
                    GuiEffect.Desaturate(_deselectedView, this);
                }
                else
                {
                    GuiEffect.Reset(_deselectedView, this);
                }
                _button.interactable = _enabled;
            }
        }
    }
}
