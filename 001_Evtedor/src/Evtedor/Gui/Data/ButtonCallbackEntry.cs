/*
 * Describes one dialog button: its caption, background colour or image, desaturation and click
 * callback.
 */
namespace Evtedor.Gui.Data
{
    using UnityEngine;
    using UnityEngine.Events;

    public class ButtonCallbackEntry
    {
        public ButtonCallbackEntry(string text, UnityAction action, Color? color = default(Color?), string backImage = default(string), bool desaturate = false)
        {
            Text = text;
            // A null colour falls back to white.
            BackColor = color.HasValue ? color.Value : Color.white;
            BackImage = backImage;
            Desaturate = desaturate;
            Action = action;
        }

        public string Text { get; private set; }
        /// <summary>
        /// The only property that can change after construction.
        /// </summary>
        public Color BackColor { get; set; }
        public string BackImage { get; private set; }
        public bool Desaturate { get; private set; }
        public UnityAction Action { get; private set; }
    }
}
