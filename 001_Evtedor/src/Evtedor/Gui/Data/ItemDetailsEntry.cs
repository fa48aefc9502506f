/*
 * Holds one row of item detail text (label, icon id, value, hint and an optional increase), or,
 * through CreateHeader, a header row that carries only a label.
 */
using Elravan.Resources;

namespace Evtedor.Gui.Data
{
    public class ItemDetailsEntry
    {
        private ItemDetailsEntry() { }

        public ItemDetailsEntry(string label, string iconId, string value, string hint, InfoDetailsIncreaseData increase = null)
        {
            Label = label;
            IconId = iconId;
            Value = value;
            Hint = hint;
            Increase = increase;
        }

        public bool IsHeader { get; private set; }

        public string Label { get; private set; }
        public string IconId { get; private set; }
        public string Value { get; private set; }

        public string Hint { get; private set; }
        public InfoDetailsIncreaseData Increase { get; private set; }

        public override string ToString()
        {
            // With no increase the text reads like "Attack: 10 +0 | hint"; with one, the increase
            // value and hint follow the plus sign.
            return $"{Label}: {Value} +{(Increase == null ? "0" : Increase.Value + "(" + Increase.Hint + ")")} | {Hint}";
        }

        public static ItemDetailsEntry CreateHeader(string label)
        {
            // Header rows leave IconId, Value, Hint and Increase null.
            return new ItemDetailsEntry { IsHeader = true, Label = label };
        }
    }
}
