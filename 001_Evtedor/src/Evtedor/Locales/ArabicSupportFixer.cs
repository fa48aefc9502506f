/*
 * Adapts the shared Arabic shaper to IRtlTextFixer, keeping tashkeel and not using Hindu numbers.
 */
using Elravan.Locale;
using StoreArabicSupport;

namespace Evtedor.Locales
{
    public class ArabicSupportFixer : IRtlTextFixer
    {
        public string Fix(string input)
        {
            return ArabicFixer.Fix(input, true, false);
        }
    }
}
