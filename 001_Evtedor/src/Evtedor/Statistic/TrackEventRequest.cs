/*
 * Represents one "track_event" statistics record: each public property carries the JSON key it is
 * serialized under, and the same properties can also be copied by reflection into analytics game
 * events. Subclasses customise four hooks: MaySend, FillData, DDnaEventName and AddDDnaParams. The
 * base versions allow sending, fill nothing, name the event after the event-type attribute of the
 * runtime type, and add every non-null public property whose lowercased name is not in the shared
 * static ignore set. Two parallel overloads handle the two game-event types with identical logic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Elravan.Native.DeviceInfo;
using JsonFx.Json;
using Evtedor.SharedLogic;

namespace Evtedor.Statistic
{
    [StatisticsRequestClass("track_event")]
    public class TrackEventRequest : BaseTrackingEvent
    {
        [JsonName("platform")]
        public String Platform { get; set; }
        [JsonName("social")]
        public String Social { get; set; }
        [JsonName("event_id")]
        public int EventId { get; set; }
        [JsonName("logged_at")]
        public long LoggedAt { get; set; }
        [JsonName("client_timestamp")]
        public long ClientTimestamp { get; set; }
        [JsonName("timezone")]
        public String Timezone { get; set; }
        [JsonName("app_user_id")]
        public String AppUserId { get; set; }
        [JsonName("social_id")]
        public String SocialId { get; set; }
        [JsonName("client_version")]
        public String ClientVersion { get; set; }
        [JsonName("if_tester")]
        public Boolean IfTester { get; set; }
        [JsonName("user_rating")]
        public int UserRating { get; set; }
        [JsonName("user_level")]
        public int UserLevel { get; set; }

        [JsonName("country")]
        public String Country { get; set; }
        [JsonName("content_version")]
        public String ContentVersion { get; set; }
        [JsonName("reals")]
        public int RealsAmt { get; set; }
        [JsonName("product")]
        public int ProductAmt { get; set; }
        [JsonName("product_max")]
        public int ProductAmtMax { get; set; }
        [JsonName("bucks")]
        public int BucksAmt { get; set; }
        [JsonName("bucks_max")]
        public int BucksAmtMax { get; set; }
        [JsonName("stone")]
        public int StoneAmt { get; set; }
        [JsonName("stone_max")]
        public int StoneAmtMax { get; set; }
        [JsonName("wood")]
        public int WoodAmt { get; set; }
        [JsonName("wood_max")]
        public int WoodAmtMax { get; set; }
        [JsonName("iron")]
        public int IronAmt { get; set; }
        [JsonName("iron_max")]
        public int IronAmtMax { get; set; }

        [JsonName("platform_os_version")]
        public String PlatformOsVersion { get; set; }
        [JsonName("referrer_type")]
        public String ReferrerType { get; set; }
        [JsonName("referrer_campaign")]
        public String ReferrerCampaign { get; set; }
        [JsonName("referrer_source")]
        public String ReferrerSource { get; set; }
        [JsonName("session_num")]
        public long SessionNum { get; set; }
        [JsonName("screen_height")]
        public int ScreenHeight { get; set; }
        [JsonName("screen_width")]
        public int ScreenWidth { get; set; }
        [JsonName("reg_date")]
        public long RegDate { get; set; }
        [JsonName("real_buy_count")]
        public int RealBuyCount { get; set; }
        [JsonName("device_model")]
        public String DeviceModel { get; set; }
        [JsonName("platform_id")]
        public String PlatformId { get; set; }
        [JsonName("real_spent")]
        public int RealSpent { get; set; }
        [JsonName("server_version")]
        public String ServerVersion { get; set; }
        [JsonName("hq_level")]
        public int HqLevel { get; set; }
		[JsonName("user_league")]
		public String League { get; set; }
		[JsonName("ab_code")]
		public string AbCode { get; set; }
		[JsonName("ab_group")]
		public string AbGroup { get; set; }

		[JsonName("alliance_id")]
		public string ClanId { get; set; }
		[JsonName("alliance_role")]
		public string ClanRole { get; set; }
		[JsonName("alliance_level")]
		public int ClanLevel { get; set; }



		/// <summary>
		/// The base rule allows every event; a subclass can override it to decide from the shared
		/// logic state whether this event should go out.
		/// </summary>
		public virtual bool MaySend(ISharedLogic logic) { return true; }

        /// <summary>
        /// Empty by default; a subclass can override it to copy values from the device info
        /// provider into its own properties.
        /// </summary>
        public virtual void FillData(IDeviceInfoProvider deviceInfo)
        {

        }

        /// <summary>
        /// The name is whatever GetEventId returns for the runtime type, turned into a string with
        /// its first character lowercased. For example, a value printing as "LevelUp" becomes
        /// "levelUp".
        /// </summary>
        public virtual string DDnaEventName()
        {
            return ToLowerFirstLetter(StatisticsEventTypeAttribute.GetEventId(this.GetType()).ToString());
        }

        public virtual void AddDDnaParams(DeltaDNA.GameEvent gameEvent,ISharedLogic logic)
        {
            AddAllParameters(gameEvent);
        }

        /// <summary>
        /// A missing experience value counts as 0, so a player with no exp yet is reported as
        /// GetLevel(0) + 1.
        /// </summary>
        public int GetUserLevel(ISharedLogic logic)
        {
            int exp = 0;
            if(logic.Data.self.player.exp != null)
            {
                exp = logic.Data.self.player.exp.Value;
            }

            return logic.Queries.GetLevel(exp) + 1;
        }

        /// <summary>
        /// Reflection covers the public properties of the runtime type, so subclass properties are
        /// included. A property is skipped if its lowercased name appears in the static ignore set
        /// or in additionIgnore, so entries in additionIgnore must also be lowercase.
        /// </summary>
        protected void AddAllParameters(DeltaDNA.GameEvent gameEvent, HashSet<string> additionIgnore = null)
        {

            PropertyInfo[] members = this.GetType().GetProperties();
            foreach (var property in members)
            {
                // Lowercasing lets "IfTester" match the entry "iftester".
                if (DDNA_IGNORE_PARAMS.Contains(property.Name.ToLower()))
                    continue;
                if (additionIgnore != null  && additionIgnore.Contains(property.Name.ToLower()))
                    continue;
                var o = property.GetValue(this, null);
                // Only reference values such as null strings are skipped here. Value-typed
                // properties like the int amounts are boxed and never null, so they are sent even
                // when 0.
                if (o == null)
                    continue;

                // The key keeps the property's casing after its first letter, so RealsAmt is sent
                // as "realsAmt", not as its JSON name "reals".
                gameEvent.AddParam(ToLowerFirstLetter(property.Name), property.GetValue(this, null));
            }
        }

        public virtual void AddDDnaParams(evtedor.modules.analytics.DnaEvent gameEvent,ISharedLogic logic)
        {
            AddAllParameters(gameEvent);
        }

        /// <summary>
        /// Mirrors the overload above for the other event type. Any change to the filtering or
        /// naming must be made in both methods to keep their output consistent.
        /// </summary>
        protected  void AddAllParameters(evtedor.modules.analytics.DnaEvent gameEvent, HashSet<string> additionIgnore = null)
        {

            PropertyInfo[] members = this.GetType().GetProperties();
            foreach (var property in members)
            {
                if (DDNA_IGNORE_PARAMS.Contains(property.Name.ToLower()))
                    continue;
                if (additionIgnore != null  && additionIgnore.Contains(property.Name.ToLower()))
                    continue;
                var o = property.GetValue(this, null);
                if (o == null)
                    continue;

                gameEvent.AddParam(ToLowerFirstLetter(property.Name), property.GetValue(this, null));
            }
        }

        /// <summary>
        /// Requires a non-empty string, because indexing [0] throws on an empty one and a null
        /// throws as well. Only the first character changes: "ClanLevel" becomes "clanLevel".
        /// </summary>
        protected static string ToLowerFirstLetter(string text)
        {
            return text.ToLower()[0] + text.Substring(1);
        }

        /// <summary>
        /// Holds lowercased property names that are never exported as analytics parameters, mostly
        /// identity, device and session context. Anything not listed here is sent whenever it is
        /// non-null. That includes the user level and rating, the resource amounts and maxima,
        /// hqLevel, league and the clan fields. Some entries, such as "distinctid" or "requestid",
        /// match no property declared in this class and can only take effect on properties declared
        /// elsewhere in the type hierarchy.
        /// </summary>
        protected static HashSet<string> DDNA_IGNORE_PARAMS = new HashSet<string>()
        {
            "distinctid",
            "platform",
            "social",
            "eventid",
            "loggedat",
            "clienttimestamp",
            "timezone",
            "appuserid",
            "socialid",

            "iftester",

            "country",
            "contentversion",
            "platformosversion",
            "referrertype",
            "referrercampaign",
            "referrersource",
            "sessionnum",
            "screenheight",
            "screenwidth",
            "regdate",
            "realbuycount",
            "devicemodel",
            "platfromid",
            "realspent",
            "requestid",
            "appid",
            "debug",
            "platformid",
            "serverversion",
			"abcode",
			"abgroup",
        };

    }

}
