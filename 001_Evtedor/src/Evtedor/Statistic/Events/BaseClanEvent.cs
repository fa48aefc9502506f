/*
 * Tracking event fields describing one clan, filled by FillClanData; JsonName attributes set the
 * serialized keys of the name, access, requirement and member count values.
 */
using DeltaDNA;
using JsonFx.Json;
using Evtedor.SharedLogic;
using lanvetor.evtedor.clanData;

namespace Evtedor.Statistic.Events
{
    public class BaseClanEvent : TrackEventRequest
    {
        public BaseClanEvent()
        {    
        }

        [JsonName("alliance_name")]
        public string Name { get; set; }

        [JsonName("access")]
        public string Access { get; set; }

        [JsonName("req_level")]
        public int MinLevel { get; set; }

        [JsonName("req_rating")]
        public int MinRating { get; set; }

        [JsonName("members_amt")]
        public int MemberCount { get; set; }

        public int WarsCount { get; set; }

        public int WinsCount { get; set; }

        /// <summary>
        /// Overridable so derived events can copy more clan values; an open clan is reported as
        /// "open" and any other as "invite".
        /// </summary>
        public virtual void FillClanData(ClanDataBase clan)
        {
            Name = clan.name;
            Access = clan.open ? "open" : "invite";
            MemberCount = clan.members.Count;
            MinLevel = clan.minLevel + 1;    // because MinLevel = 0 is first level
            MinRating = clan.minRating;
            WarsCount = clan.warsTotal;
            WinsCount = clan.warsWon;
        }
    }
}
