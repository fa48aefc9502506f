/*
 * Holds an increase text, a color converted from a hex integer, and a hint that stays null unless
 * a subclass overrides it.
 */
namespace Evtedor.Gui.Data
{
    using UnityEngine;

	using Evtedor.Utils;

    public abstract class InfoDetailsIncreaseData
    {
        public readonly string Value;
        public readonly Color Color;

        protected InfoDetailsIncreaseData(string value, int color)
        {
            Value = value;
            Color = Converter.HexToColor(color);
        }

        public static implicit operator InfoDetailsIncreaseData(string s)
        {
            // Null or empty strings convert to null; other strings become UpgradeIncreaseData.
            if (string.IsNullOrEmpty(s))
            {
            	return null;
            }

            return new UpgradeIncreaseData(s);
        }

        public virtual string Hint
        {
            get { return null; }
        }
    }
}
