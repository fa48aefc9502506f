namespace Elravan.Locale
{
    public static class LocaleExtensions
    {
        /// <summary>
        /// The string of this key in the current language, as Locale.TryGet.
        /// </summary>
        public static string TryGet(this string key, params object[] args)
        {
            return Locale.TryGet(key, args);
        }

        public static string Localize(this string key, params object[] args)
        {
            return Locale.TryGet(key, args);
        }
    }
}
