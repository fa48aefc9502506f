/*
 * Immutable pair of a button label and an icon name.
 */
namespace Evtedor.Gui.Data
{
    public class ButtonEntry
    {
        public ButtonEntry(string label, string icon)
        {
            Label = label;
            Icon = icon;
        }

        public string Label { get; private set; }
        public string Icon { get; private set; }
    }
}
