using System;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
    /// <summary>
    /// One entry of a dropdown list: its text, and a click that picks it.
    /// </summary>
    public class DropdownListItem : MonoBehaviour
    {
        [SerializeField]
        protected Text _text;
        [SerializeField]
        private Button _button;

        public event Action<DropdownListItem> Clicked;

        public void Init(string text)
        {
            _text.text = text;
            _button.onClick.RemoveListener(OnClick);
            _button.onClick.AddListener(OnClick);
        }

        /// <summary>
        /// Shows whether this is the chosen entry.
        /// </summary>
        public virtual void Select(bool selected)
        {
        }

        private void OnClick()
        {
            if (Clicked != null)
                Clicked(this);
        }
    }
}
