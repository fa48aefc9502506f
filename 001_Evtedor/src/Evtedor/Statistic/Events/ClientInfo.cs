namespace Evtedor.Statistic.Events
{
    /// <summary>
    /// What the events know of the client besides the logic: the country the server places it in
    /// (the status answer's X-Country header), null until the status is loaded.
    /// </summary>
    public static class ClientInfo
    {
        public static string CountryCode { get; set; }
    }
}
