namespace DeltaDNA
{
    /// <summary>
    /// Callback taking a response string, an integer status code and error text.
    /// </summary>
    public delegate void EngageResponse(string response, int statusCode, string error);
}
