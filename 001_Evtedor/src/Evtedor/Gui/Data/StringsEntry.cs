/*
 * Immutable holder of a title, a text and an optional object name, which stays null when not
 * given.
 */
namespace Evtedor.Gui.Data
{
    public class StringsEntry
    {
        public string Title { get; private set; }
        public string Text { get; private set; }
        public string ObjectName { get; private set; }

        public StringsEntry(string title, string text, string name = null)
        {
            Title = title;
            Text = text;
            ObjectName = name;
        }
    }
}
