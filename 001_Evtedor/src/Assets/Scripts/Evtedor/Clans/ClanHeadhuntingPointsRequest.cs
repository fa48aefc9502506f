/*
 * Builds a clan headhunting points request that sends a session id, a start time and a group id,
 * and exposes the parsed reply as a dictionary of points entries keyed by string. The reply is
 * read by a JSON loader that the request creates only when CreateLoader is called, so GroupInfo
 * stays null until then.
 */
using System.Collections.Generic;
using JsonFx.Json;
using Elravan.Network;
using Elravan.Server;

namespace Assets.Scripts.Evtedor.Clans
{
    internal class ClanHeadhuntingPointsRequest : HttpRequest
    {
        private const string DebugInfo = "Clan headhunting points request";

        private readonly string _sessionId;
        private readonly string _hhStartTime;
        private readonly string _groupId;

        private JsonLoader<Dictionary<string, ClanHhPointsInfo>> _loader;

        public ClanHeadhuntingPointsRequest(string sessionId, double hhStartTime, string groupId)
            : base(UrlType.ClanHhPoints, DebugInfo)
        {
            _sessionId = sessionId;
            // The start time is truncated toward zero before sending, so 1712.9 is sent as "1712".
            _hhStartTime = ((long)hhStartTime).ToString();
            _groupId = groupId;
        }

        public string GroupId
        {
            get { return _groupId; }
        }

        public Dictionary<string, ClanHhPointsInfo> GroupInfo
        {
            // Returns null until CreateLoader has run; after that it returns whatever the loader
            // holds in Data.
            get { return _loader != null ? _loader.Data : null; }
        }

        protected override List<IHttpField> GenerateRequestFields()
        {
            return new List<IHttpField>
            {
                new HttpVariable("sessionId", _sessionId),
                new HttpVariable("hhStartTime", _hhStartTime),
                new HttpVariable("groupId", _groupId)
            };
        }

        protected override RequestLoader CreateLoader()
        {
            _loader = new JsonLoader<Dictionary<string, ClanHhPointsInfo>>(DebugInfo);
            return _loader;
        }
    }

    /// <summary>
    /// Entries are filled from the "points" and "updated" JSON keys; the setters are private, so
    /// code outside the class can only read them.
    /// </summary>
    public class ClanHhPointsInfo
    {
        [JsonName("points")]
        public int Points { get; private set; }

        [JsonName("updated")]
        public double Updated { get; private set; }
    }
}
