/*
 * Holds the JSON shapes and the HTTP request for an NPC chain leaderboard, plus a version-check
 * result. NpcChainTopRequest posts the slot, score id and user list. On first access it parses the
 * response into NpcChainTopEntry objects and keeps the list. Entry levels come from a converter
 * set once through a static method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JsonFx.Json;
using Elravan.Log;
using Elravan.Network;
using Elravan.Server;

namespace Evtedor.Server
{
    /// <summary>
    /// JSON reply with a status string and a link.
    /// </summary>
    public class CheckVersionResult
    {
        [JsonName("status")]
        public string Status { get; set; }

        [JsonName("link")]
        public string Link { get; set; }
    }

    public class NpcChainTopEntry : PlayerInfoBase
    {
        /// <summary>
        /// Shared by all entries; Level uses it, so SetupLevelConverter must be called before any
        /// Level is read.
        /// </summary>
        private static Func<int, int> _expToLevelConverter;

        [JsonName("userId")]
        public string UserId { get; set; }

        [JsonName("points")]
        public int Points { get; set; }

        [JsonName("time")]
        public double Time { get; set; }

        [JsonName("progress")]
        public int Progress { get; set; }

        public int Level { get { return _expToLevelConverter(Experience); } }
        /// <summary>
        /// Built from the "FB" entry of Links when present, otherwise null.
        /// </summary>
        public string PictureUrl { get { return Links != null && Links.ContainsKey("FB") ? string.Format("https://graph.facebook.com/{0}/picture?width=64&height=64", Links["FB"]) : null; } }

        // dirty hack, because don't wanna pass to entry
        public static void SetupLevelConverter(Func<int, int> expToLevelConverter)
        {
            _expToLevelConverter = expToLevelConverter;
        }

        /// <summary>
        /// These two properties have no JSON name and are filled in by client code after parsing.
        /// </summary>
        public int TopPlacementChange { get; set; }
        public bool NewInTop { get; set; }
    }

    public class NpcChainTopRequest : HttpRequest
    {
        private readonly string _slotId;
        private readonly string _scoreId;
        private readonly string[] _users;

        private List<NpcChainTopEntry> _rating;
        private RequestLoader _loader;

        public NpcChainTopRequest(string slotId, string scoreId, string[] users)
            : base(UrlType.NpcChainTop, "NpcChainTop request")
        {
            // All three arguments are required; the user list is sent as JSON.
            if (slotId == null) throw new ArgumentNullException("slotId");
            if (scoreId == null) throw new ArgumentNullException("scoreId");
            if (users == null) throw new ArgumentNullException("users");

            _users = users;
            _slotId = slotId;
            _scoreId = scoreId;
            
        }

        public List<NpcChainTopEntry> RatingList
        {
            get
            {
                // Parses once and caches the list. If parsing throws, Error is raised and null is
                // returned, so a later read tries again.
                if (_rating != null) return _rating;

                try
                {
                    _rating = JsonReader.Deserialize<NpcChainTopEntry[]>(_loader.RawData).ToList();
                }
                catch (Exception)
                {
                    if (Error != null) Error(this);
                }

                return _rating;
            }
        }

        protected override RequestLoader CreateLoader()
        {
            // Keeps the loader so RatingList can read its raw response data.
            _loader = base.CreateLoader();
            return _loader;
        }

        protected override List<IHttpField> GenerateRequestFields()
        {
            var fields = new List<IHttpField>()
            {
                new HttpVariable("slot", _slotId),
                new HttpVariable("id", _scoreId),
                new HttpJson("users", _users)
            };

            return fields;
        }
    }
}
