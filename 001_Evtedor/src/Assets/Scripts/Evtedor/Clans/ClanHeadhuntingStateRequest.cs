/*
 * Sends a session id and a truncated start time to ask for the clan headhunting state, then reads
 * the "status" field of the JSON reply to report whether matching has finished.
 */
using System.Collections.Generic;
using JsonFx.Json;
using Elravan.Network;
using Elravan.Server;
using UnityEngine;

namespace Assets.Scripts.Evtedor.Clans
{
    public class ClanHeadhuntingStateRequest : HttpRequest
    {
        private readonly string _sessionId;
        private readonly string _hhStartTime;

        public ClanHeadhuntingStateRequest(string sessionId, double hhStartTime)
            : base(UrlType.ClanHhPointsState, "Clan headhunting state request")
        {
            _sessionId = sessionId;
            _hhStartTime = ((long)hhStartTime).ToString();
        }

        private string Status
        {
            get
            {
                object status;
                // A missing "status" key yields "unknown", which IsMatchingFinished treats as not
                // finished.
                return JsonBody.TryGetValue("status", out status) ? status.ToString() : "unknown";
            }
        }

        public bool IsMatchingFinished
        {
            // The comparison is exact and case-sensitive, so only the string "finished" counts.
            get { return Status.Equals("finished"); }
        }

        protected override List<IHttpField> GenerateRequestFields()
        {
            return new List<IHttpField>
            {
                new HttpVariable("sessionId", _sessionId),
                new HttpVariable("hhStartTime", _hhStartTime),
            };
        }
    }
}
