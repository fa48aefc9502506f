namespace Elravan.Locale
{
    /// <summary>
    /// One language: its name, its own name for itself, its short code and its direction, plus the
    /// codes other services know it by.
    /// </summary>
    public class LocaleInfo
    {
        public string Name { get; set; }
        public string Native { get; set; }
        public string Shortcut { get; set; }
        public bool RTL { get; set; }
        public string SrLocale { get; set; }
        public string ZenDeskLocale { get; set; }
        public string FbLocale { get; set; }
    }
}
