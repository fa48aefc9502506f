/*
 * Offer dialog tab that puts one sprite, at its native size, into every icon image and one string
 * into every text label.
 */
using UnityEngine;
using UnityEngine.UI;

using Evtedor.Gui.Controllers;

namespace Evtedor.Gui.Controllers.Elements
{
    public class OfferDialogTab : DialogTab
    {
        [SerializeField]
        private Image[] _icons;
        [SerializeField]
        private Text[] _texts;

        public void Init(Sprite sprite, string text)
        {
            foreach(var icon in _icons)
            {
                icon.sprite = sprite;
                icon.SetNativeSize();
            }

            foreach (var text1 in _texts)
            {
                text1.text = text;
            }
        }
    }
}
