namespace Elravan.Gui
{
    public static class GuiLocaleExtensions
    {
        /// <summary>
        /// The string of this key in the current language, as Locale.TryGet.
        /// </summary>
        public static string L10N(this string key, params object[] args)
        {
            return Locale.Locale.TryGet(key, args);
        }
    }
}
