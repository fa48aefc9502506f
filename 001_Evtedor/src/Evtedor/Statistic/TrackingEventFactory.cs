/*
 * Builds analytics event requests and fills them with player, economy, map, device and session
 * fields. The caller constructs it with a device info provider and the session start, then calls
 * SetData once game logic and the data center exist. Until then, the shared-logic parts are
 * skipped and the A/B fields stay "default". CreateEvent is the main entry: it creates the event
 * and fills in the timezone, shared-logic data, device data, timestamps, event id, social identity
 * and build and screen info. SetSessionData separately fills a session-data object with memory use
 * and statistics on open map cells.
 */
using System;
using System.Collections.Generic;
using Elravan.Native.DeviceInfo;
using Elravan.Social;
using Evtedor.Configuration;
using Evtedor.SharedLogic;
using Evtedor.Statistic.Events;
using lanvetor.evtedor.gameData;
using UnityEngine;

namespace Evtedor.Statistic
{
    public class TrackingEventFactory
    {
        /// <summary>
        /// May be null; SetSessionData then leaves MemoryUsage untouched, while each event's
        /// FillData still receives it.
        /// </summary>
        private readonly IDeviceInfoProvider _deviceInfo;
        /// <summary>
        /// Reported as LoggedAt on every created event, so all events of one factory share the same
        /// value.
        /// </summary>
        private readonly DateTime _sessionStart;

        private ISharedLogic _logic;
        private Services.ModelServices.IDataCenter _dataCenter;

        /// <summary>
        /// Comma-joined test names and group names built by ParseAbGroups; "default" when none were
        /// given or parsing failed.
        /// </summary>
        private string _abTests = "default";
        private string _abGroups = "default";

        public TrackingEventFactory(IDeviceInfoProvider deviceInfo, DateTime sessionStartTime)
        {
            _deviceInfo = deviceInfo;
            _sessionStart = sessionStartTime;
        }

        public string AbCode
        {
            get { return _abTests; }
        }

        public string AbGroups
        {
            get { return _abGroups; }
        }

        /// <summary>
        /// Initial AppUserId of each created event; FillSharedLogicData overwrites it when the
        /// logic data has a user id.
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// Must run before events or session data can carry player data; both fill methods skip
        /// that part while _logic is null.
        /// </summary>
        public void SetData(ISharedLogic logic, Services.ModelServices.IDataCenter dataCenter, string[] abGroup)
        {
            _logic = logic;
            _dataCenter = dataCenter;

            ParseAbGroups(abGroup);
        }

        /// <summary>
        /// Each entry is split at '.' into a test name and a group. Example: ["t1.a", "t2.b"] gives
        /// "t1,t2" and "a,b". An entry with no dot makes strings[1] throw, and the catch resets
        /// both fields to "default". A null or empty array keeps the previous values.
        /// </summary>
        private void ParseAbGroups(string[] abGroup)
        {
            try
            {
                if(abGroup == null || abGroup.Length == 0) return;

                var abTests = new List<string>();
                var abGroups = new List<string>();
                foreach (var group in abGroup)
                {
                    var strings = group.Split('.');
                    abTests.Add(strings[0]);
                    abGroups.Add(strings[1]);
                }

                _abTests = string.Join(",", abTests.ToArray());
                _abGroups = string.Join(",", abGroups.ToArray());
            }
            catch (Exception)
            {
                _abTests = _abGroups = "default";
            }
        }

        /// <summary>
        /// Seconds between the value and the Unix epoch expressed in local time, as a double;
        /// callers truncate it to long.
        /// </summary>
        private double ConvertToTimestamp(DateTime value)
        {
            var span = (value - new DateTime(1970, 1, 1, 0, 0, 0, 0).ToLocalTime());
            return span.TotalSeconds;
        }

        /// <summary>
        /// Counts NPC bases, other players' bases and cells held by the own user among the open map
        /// cells, and tracks min, max and average levels for the first two. Min levels start at
        /// Int32.MaxValue as a sentinel for the minimum search; when _logic or its data is null
        /// they are left at that value and SectorAmt is not set.
        /// </summary>
        public void SetSessionData(IBaseSessionDataProvider eventData)
        {
            if(_deviceInfo != null){
                eventData.MemoryUsage = (int)_deviceInfo.GetUsedMemoryMb();
            }

            eventData.NpcBaseAmt = 0;
            eventData.NpcBaseLevel = 0;
            eventData.ObjectOccupiedAmt = 0;
            eventData.PvpBaseAmt = 0;
            eventData.PvpBaseLevel = 0;
            eventData.NpcMinLevel = Int32.MaxValue;
            eventData.PvpMinLevel = Int32.MaxValue;

            var npcSum = 0f;
            var pvpSum = 0f;

            if((_logic != null) && _logic.Data != null)
            {
                eventData.SectorAmt = _logic.Data.self.globalMap.openCells.Count;
                // The NPC and player checks are independent, so one cell can count in both.
                foreach (var cell in _logic.Data.self.globalMap.openCells.Values)
                {
                    if (!string.IsNullOrEmpty(cell.npcMapId))
                    {
                        ++eventData.NpcBaseAmt;
                        if (cell.level != null)
                        {
                            if(cell.level.Value > eventData.NpcMaxLevel) {
                                eventData.NpcMaxLevel = cell.level.Value;
                            }
                            if(cell.level.Value < eventData.NpcMinLevel) {
                                eventData.NpcMinLevel = cell.level.Value;
                            }
                            npcSum += cell.level.Value;
                        }
                    }
                    // Cells held by another player count as PvP bases; cells held by the own user
                    // only increment ObjectOccupiedAmt and add nothing to the level statistics.
                    if (!string.IsNullOrEmpty(cell.playerId))
                    {
                        if (cell.playerId != _logic.Data.self.userId)
                        {
                            ++eventData.PvpBaseAmt;
                            if (cell.level != null)
                            {
                                if (cell.level.Value > eventData.PvpMaxLevel)
                                {
                                    eventData.PvpMaxLevel = cell.level.Value;
                                }
                                if (cell.level.Value < eventData.PvpMinLevel)
                                {
                                    eventData.PvpMinLevel = cell.level.Value;
                                }
                                pvpSum += cell.level.Value;
                            }
                        }
                        else
                        {
                            ++eventData.ObjectOccupiedAmt;
                        }
                    }
                }

                // Reported levels are the stored ones plus one. Example: NPC levels 2 and 4 give a
                // min of 3, a max of 5 and a base level of 6/2+1 = 4.
                if (eventData.NpcBaseAmt > 0)
                {
                    eventData.NpcMinLevel += 1;
                    eventData.NpcMaxLevel += 1;
                    eventData.NpcBaseLevel = npcSum / eventData.NpcBaseAmt + 1;
                }
                else
                {
                    // With no NPC bases, the MaxValue sentinel is replaced by 0.
                    eventData.NpcMinLevel = 0;
                }

                if (eventData.PvpBaseAmt > 0)
                {
                    eventData.PvpMinLevel += 1;
                    eventData.PvpMaxLevel += 1;
                    eventData.PvpBaseLevel = pvpSum / eventData.PvpBaseAmt + 1;
                }
                else
                {
                    eventData.PvpMinLevel = 0;
                }

                // If bases were counted but none had a level, the min is still Int32.MaxValue and
                // the +1 wraps to a negative value under unchecked arithmetic; these lines clamp
                // that result to 0.
                if (eventData.NpcMinLevel < 0) eventData.NpcMinLevel = 0;
                if (eventData.PvpMinLevel < 0) eventData.PvpMinLevel = 0;
            }
        }

        /// <summary>
        /// Copies the A/B fields for every event, and everything else only when logic data with a
        /// user id is present. Resources and limits absent from their dictionaries report 0.
        /// </summary>
        public void FillSharedLogicData<T>(T newEvent) where T : TrackEventRequest
        {
            newEvent.AbCode = _abTests;
            newEvent.AbGroup = _abGroups;

            if (_logic != null && _logic.Data != null && _logic.Data.self.userId != null)
            {
                newEvent.AppUserId = _logic.Data.self.userId;
                newEvent.IfTester = (_logic.Data.self.player.isAdmin ?? false);
                // Replaces the timezone string that CreateEvent computed from the local clock
                // offset.
                newEvent.Timezone = _logic.Queries.GetTimeZone();
                newEvent.UserLevel = newEvent.GetUserLevel(_logic);
                newEvent.UserRating = _logic.Data.self.player.rating.HasValue ? _logic.Data.self.player.rating.Value : default (int);
                newEvent.Country = _logic.Data.self.player.region;
                newEvent.RealsAmt = _logic.Data.self.player.resources.ContainsKey("real") ? _logic.Data.self.player.resources["real"] : default(int);
                newEvent.ProductAmt = _logic.Data.self.player.resources.ContainsKey("product") ? _logic.Data.self.player.resources["product"] : default(int);
                newEvent.BucksAmt = _logic.Data.self.player.resources.ContainsKey("bucks") ? _logic.Data.self.player.resources["bucks"] : default(int);
                newEvent.WoodAmt = _logic.Data.self.player.resources.ContainsKey("wood") ? _logic.Data.self.player.resources["wood"] : default(int);
                newEvent.StoneAmt = _logic.Data.self.player.resources.ContainsKey("stone") ? _logic.Data.self.player.resources["stone"] : default(int);
                newEvent.IronAmt = _logic.Data.self.player.resources.ContainsKey("iron") ? _logic.Data.self.player.resources["iron"] : default(int);
                newEvent.ProductAmtMax = _logic.Data.self.resourceLimits.ContainsKey("product") ? _logic.Data.self.resourceLimits["product"] : default(int);
                newEvent.BucksAmtMax = _logic.Data.self.resourceLimits.ContainsKey("bucks") ? _logic.Data.self.resourceLimits["bucks"] : default(int);
                newEvent.WoodAmtMax = _logic.Data.self.resourceLimits.ContainsKey("wood") ? _logic.Data.self.resourceLimits["wood"] : default(int);
                newEvent.StoneAmtMax = _logic.Data.self.resourceLimits.ContainsKey("stone") ? _logic.Data.self.resourceLimits["stone"] : default(int);
                newEvent.IronAmtMax = _logic.Data.self.resourceLimits.ContainsKey("iron") ? _logic.Data.self.resourceLimits["iron"] : default(int);
                newEvent.ReferrerCampaign = _logic.Data.self.appsFlyerCampaign;
                newEvent.ReferrerSource = _logic.Data.self.appsFlyerSource;
                // When the player data carries neither referrer field, falls back to values saved
                // in PlayerPrefs; each missing key yields null.
                if (String.IsNullOrEmpty(newEvent.ReferrerCampaign) && String.IsNullOrEmpty(newEvent.ReferrerSource))
                {
                    string afCampaign = null;
                    string afSource = null;
                    if (PlayerPrefs.HasKey("afCampaign"))
                    {
                        afCampaign = PlayerPrefs.GetString("afCampaign");
                    }
                    if (PlayerPrefs.HasKey("afSource"))
                    {
                        afSource = PlayerPrefs.GetString("afSource");
                    }
                    newEvent.ReferrerCampaign = afCampaign;
                    newEvent.ReferrerSource = afSource;
                }
                
                newEvent.ReferrerType = "appsflyer";
                newEvent.SessionNum = _logic.Data.self.sessionNumber;
                // registerDate is divided by 1000 and truncated toward zero by the cast to long.
                newEvent.RegDate = (long)(_logic.Data.self.registerDate/1000);
                newEvent.RealBuyCount = _logic.Data.self.counterIapPurchased ?? default(int);
                newEvent.RealSpent = _logic.Data.self.moneySpentIapPurchased ?? default (int);
                var hqLvl = 0;
                // A missing headquarters entry leaves hqLvl at 0, so HqLevel reports 1.
                _logic.Data.self.levels.TryGetValue("headquarters", out hqLvl);
                newEvent.HqLevel = hqLvl + 1;
                // With no tournament, the league is reported as "0".
                newEvent.League = (_logic.Data.self.tournament != null ? _logic.Data.self.tournament.league : 0).ToString();
                newEvent.ClanId = _logic.Data.self.clanId;
                newEvent.ClanRole = _logic.Data.self.clanRole;
                // Reports -1 when the player has no clan; otherwise it reads the data center
                // stored by SetData and shifts the level by one, like the other levels.
                newEvent.ClanLevel = _logic.Clan != null ? _dataCenter.ClanManager.GetCurrentLevel() + 1 : -1;
            }
        }

        /// <summary>
        /// Step order matters: AppUserId starts as UserId, FillSharedLogicData may overwrite it,
        /// and SocialId copies it afterwards.
        /// </summary>
        public T CreateEvent<T>(bool skipLogicdata = false) where T : TrackEventRequest, new()
        {
            var newEvent = new T {AppUserId = UserId};

            var offset = DateTime.Now-DateTime.UtcNow;
            // Example: a local clock three hours ahead of UTC gives "+03:00".
            newEvent.Timezone = string.Format("{2}{0:D2}:{1:D2}", offset.Hours, offset.Minutes, (offset.Hours > 0 ? "+" : string.Empty));
            // skipLogicdata lets an event go out with only UserId, device, session and build data,
            // for example before SetData has run.
            if (!skipLogicdata)
                FillSharedLogicData(newEvent);

            newEvent.FillData(_deviceInfo);
            newEvent.ClientTimestamp = (long)ConvertToTimestamp(DateTime.Now);

            // The id is looked up from StatisticsEventTypeAttribute using the event's runtime
            // type, not T.
            newEvent.EventId = (int)StatisticsEventTypeAttribute.GetEventId(newEvent.GetType());

            newEvent.LoggedAt = (long)ConvertToTimestamp(_sessionStart);
            // Any platform other than Android, including the editor, reports "ios".
            newEvent.Platform = (Application.platform == RuntimePlatform.Android) ? "android" : "ios";
            newEvent.Social = "guest";
            // Social platforms are checked in a fixed order, and the first logged-in one replaces
            // the guest identity with its own id.
            newEvent.SocialId = newEvent.AppUserId;
            if (SocialManager.Instance.IsLoggedIn(SocialPlatform.FACEBOOK))
            {
                newEvent.Social = "fb";
                newEvent.SocialId = SocialManager.Instance.GetId(SocialPlatform.FACEBOOK);
            }
            else if (SocialManager.Instance.IsLoggedIn(SocialPlatform.GOOGLE))
            {
                newEvent.Social = "gp";
                newEvent.SocialId = SocialManager.Instance.GetId(SocialPlatform.GOOGLE);
            }
            else if (SocialManager.Instance.IsLoggedIn(SocialPlatform.GAMECENTER))
            {
                newEvent.Social = "gc";
                newEvent.SocialId = SocialManager.Instance.GetId(SocialPlatform.GAMECENTER);
            }
            newEvent.ClientVersion = Config.Instance.Version;
            newEvent.ContentVersion = Config.Instance.ManifestVersion.ToString();
            newEvent.ServerVersion = Config.Instance.ServerVersion;
            newEvent.PlatformOsVersion = SystemInfo.operatingSystem;
            newEvent.DeviceModel = SystemInfo.deviceModel;
            newEvent.PlatformId = SystemInfo.deviceUniqueIdentifier;
            newEvent.ScreenHeight = Screen.height;
            newEvent.ScreenWidth = Screen.width;

            return newEvent;
        }
    }
}
