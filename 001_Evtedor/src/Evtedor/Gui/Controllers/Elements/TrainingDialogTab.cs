/*
 * A dialog tab whose number badge has three states, locked, appendable or normal; the Selected,
 * Appendable and Locked setters each redraw the badge at once.
 */
namespace Evtedor.Gui.Controllers.Elements
{
    using UnityEngine;
    using UnityEngine.UI;

    public class TrainingDialogTab : DialogTab
    {
        [SerializeField] private Image _numberBack;
        [SerializeField] private Image _number;
        [SerializeField] private SpritesMap _spritesMap;

        private bool _locked;
        private bool _appendable;

        public int MapItemId { get; set; }

        public override bool Selected
        {
            get { return base.Selected; }
            set { base.Selected = value; UpdateNumber(); }
        }

        public bool Appendable
        {
            get { return _appendable; }
            set { _appendable = value; UpdateNumber(); }
        }

        public bool Locked
        {
            get { return _locked; }
            set { _locked = value; UpdateNumber(); }
        }

        private void UpdateNumber()
        {
            // Locked wins over appendable; the digit shows only in the normal state, and
            // SetNativeSize fits the back image to each sprite's own size.
            _numberBack.sprite = _spritesMap.GetSprite(_locked ? "locked" : (_appendable ? "add" : "normal"));
            _numberBack.SetNativeSize();
            _number.gameObject.SetActive(!_locked && !_appendable);
        }
    }
}
