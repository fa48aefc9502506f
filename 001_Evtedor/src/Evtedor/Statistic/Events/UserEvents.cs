/*
 * Defines user level-up and registration statistics events. Both adjust the DeltaDNA parameters
 * they send.
 */
using System.Collections.Generic;
using DeltaDNA;
using lanvetor.evtedor.gameData;
using JsonNameAttribute = JsonFx.Json.JsonNameAttribute;
using Evtedor.SharedLogic;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.UserLevelup)]
    public class UserLevelupEvent : TrackEventRequest
    {
        public UserLevelupEvent()
        {
        }

        [JsonName("new_level")]
        public int Level { get; set; }

        /// <summary>
        /// Overrides the DeltaDNA event name to "levelUp" instead of the default.
        /// </summary>
        public override string DDnaEventName()
        {
            return "levelUp";
        }

        /// <summary>
        /// The level is excluded from the automatic parameters and sent instead as the string
        /// "levelUpName". When game data is loaded, a separate HeroStatusEvent is also sent for
        /// each owned hero, so one level-up produces one extra event per hero.
        /// </summary>
        public override void AddDDnaParams(GameEvent gameEvent, ISharedLogic logic)
        {
            AddAllParameters(gameEvent, new HashSet<string> { "level" });
            gameEvent.AddParam("levelUpName", Level.ToString());
            
            if (logic.Data != null)
            {
                foreach (KeyValuePair<int, Hero> pair in logic.Data.self.heroes)
                {
                    HeroStatusEvent heroEvent = StatisticSystem.CreateEvent<HeroStatusEvent>();
                    heroEvent.HeroId = pair.Value.defId;
                    heroEvent.HeroLevel = pair.Value.level;
                    heroEvent.HeroRank = pair.Value.fusionCounter;
                    StatisticSystem.SendEvent(heroEvent);
                }
            }
        }
    }

    [StatisticsEventType(StatisticsEventType.UserRegistered)]
    public class UserRegisteredEvent : TrackEventRequest
    {
        public UserRegisteredEvent()
        {
        }

        public string ReasonType { get; set; }
        public string ReasonSubType { get; set; }
        public string UserCountry { get; set; }

        public override void AddDDnaParams(GameEvent gameEvent, ISharedLogic logic)
        {
            // UserCountry is overwritten only when the client has a country code, so a value set
            // earlier survives a null code.
            if (ClientInfo.CountryCode != null)
            {
                UserCountry = ClientInfo.CountryCode;
            }
            // The listed resource, level and rating keys are excluded from the automatic
            // parameters sent to DeltaDNA.
            AddAllParameters(gameEvent,
                new HashSet<string> { "userrating", "userlevel", "hqlevel", "clanlevel", "realsamt", "productamt",
                    "productamtmax", "bucksamt", "bucksamtmax", "stoneamt", "stoneamtmax", "woodamt",
                    "woodamtmax", "ironamt", "ironamtmax" });
        }
    }
}
