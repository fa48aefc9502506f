/*
 * Uppercases the localized text if _toUpper is set, then inserts it into _format; for example,
 * "{0}:" with _toUpper set turns "Gold" into "GOLD:".
 */
using Elravan.Locale;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui
{
    public class LocalizeTextFormatted : LocalizeText
    {
        [SerializeField] private string _format = "{0}";
		[SerializeField] private bool _toUpper;

        protected override void Localize(string text)
        {
            base.Localize(string.Format(_format, _toUpper? text.ToUpperInvariant() : text));
        }
    }
}
