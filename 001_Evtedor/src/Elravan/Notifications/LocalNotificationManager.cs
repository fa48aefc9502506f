/*
 * Builds local reminder notifications for game events and hands them to the Android alarm service
 * while the app is in the background. Init stores the game services, cancels pending alarms and
 * enables the work; before Init, pausing and planning do nothing. When the app pauses,
 * PlanNotifications runs each creator registered in Start, in order, and each creator may add
 * entries keyed by id to a shared dictionary. SendNotifications then schedules every entry whose
 * fire date is still ahead. When the app resumes, all alarms are cancelled, so scheduled alarms
 * only exist while the app is paused.
 */
using Elravan.Log;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Elravan.Notifications
{
    public class LocalNotificationManager : MonoBehaviour
    {
        /// <summary>
        /// One day in milliseconds (24 × 60 × 60 × 1000), used to decide whether a "tomorrow"
        /// reminder still lies in the future.
        /// </summary>
        private const long _DAY_IN_MS = 86400000L;
        private ISharedLogic _sharedLogic;
        private IDataCenter _dataCenter;

        /// <summary>
        /// Set in Start and cleared in OnDestroy, so it is null before the first frame and after
        /// destruction.
        /// </summary>
        public static LocalNotificationManager Instance;
        private IGuiManager _guiManager;

        private bool _inited;

        private class NotificationData
        {
            public string id;
            public string title;
            public string message;
            public DateTime fireDate;
        }

        private List<Action> _notificationCreaters = new List<Action>();
        /// <summary>
        /// Keyed by notification id. Planning again overwrites entries with the same id, and the
        /// dictionary is not cleared between plans.
        /// </summary>
        private Dictionary<string, NotificationData> _notifications = new Dictionary<string, NotificationData>();

        /// <summary>
        /// The creators run in the order they are added here, so a later creator that writes the
        /// same id would replace an earlier entry.
        /// </summary>
        private void Start()
        {
            //ad notifications creators here, so they will be called in order
            _notificationCreaters.Add(SetupAllSquadsReady);
            _notificationCreaters.Add(SetupBuildBuildingComplete);
            _notificationCreaters.Add(SetupUpgradeBuildingComplete);
            _notificationCreaters.Add(SetupFreeChestAvailable);

            _notificationCreaters.Add(SetupRequareUserActivity1);
            _notificationCreaters.Add(SetupRequareUserActivity2);
            _notificationCreaters.Add(SetupRequareUserActivity3);
            _notificationCreaters.Add(SetupRequareUserActivity7);
            _notificationCreaters.Add(SetupRequareUserActivity14);
            _notificationCreaters.Add(SetupRequareUserActivity30);

            _notificationCreaters.Add(SetupShieldExpire);
            _notificationCreaters.Add(SetupTournamentEnd12);
            _notificationCreaters.Add(SetupTournamentEnd0);

            _notificationCreaters.Add(SetupClanChestNotifications);
            _notificationCreaters.Add(SetupClanHeadhuntingNotifications);

            Instance = this;
        }

        private void OnDestroy()
        {
            Instance = null;
        }

        /// <summary>
        /// Returns the localized string for the id, formatted with the arguments.
        /// </summary>
        private string GetLocaleStr(string id, params object[] args)
        {
            if(!Locale.Locale.Current.RTL)
                return Locale.Locale.TryGet(id, args);

            // For right-to-left locales, the RTL fixer is removed for a single lookup and then
            // restored, so the text comes back without the fixer's processing.
            var fb = Locale.Locale.RtlFixer;
            Locale.Locale.RtlFixer = null;
            string retValue = Locale.Locale.TryGet(id, args);
            Locale.Locale.RtlFixer = fb;

            return retValue;
        }

        /// <summary>
        /// This must run before pause handling or planning do anything. Any alarms left over from
        /// an earlier session are cancelled before the flag is set.
        /// </summary>
        public void Init(ISharedLogic sharedLogic, IDataCenter dataCenter, IGuiManager guiManager)
        {
            _sharedLogic = sharedLogic;
            _dataCenter = dataCenter;
            _guiManager = guiManager;
            CancelAllNotifications();
            _inited = true;
        }

        public void RegisterForLocalNotification(bool fromHeadquater)
        {
            if (_guiManager == null)
                return;
        }

        public void OnApplicationPause(bool pause)
        {
            if (!_inited)
                return;

            // On resume, every alarm is cancelled, because the game itself is running again.
            if (!pause)
            {
                CancelAllNotifications();
            }
            else
            {
                PlanNotifications();
                SendNotifications();
            }
        }

        private void AddNotification(string id, string title, string message, DateTime fireDate)
        {
            // The indexer assignment replaces any entry with the same id instead of throwing on a
            // duplicate key.
            _notifications[id] = new NotificationData
            {
                id = id,
                title = title,
                message = message,
                fireDate = fireDate
            };
        }

        private void SendNotification(string id, string title, string message, DateTime fireDate, bool printLog = false)
        {
            if (printLog)
            {
                Tracer.Log("Send notification: " + id + " | " + title + " | " + message + " | " + fireDate);
            }
            // The alarm service takes a relative delay, so the absolute fire date is turned into
            // milliseconds from now. For example, a fire date 90 seconds ahead gives 90000. The
            // ticker slot is filled with the message text, and the repeat interval and remove
            // delay are both 0.
            TimeSpan delay = fireDate - DateTime.Now;
            AndroidAlarmNotificationService.Instance.ScheduleNotification(id, message, title, message, (long)delay.TotalMilliseconds, 0L, 0L);
        }

        private void SendNotifications(bool printLog = false)
        {
            foreach (var notification in _notifications.Values)
            {
                // Entries whose time has already passed are skipped. This includes stale entries
                // left in the dictionary from an earlier plan.
                if (notification.fireDate <= DateTime.Now)
                    continue;
                SendNotification(notification.id, notification.title, notification.message,
                    notification.fireDate, printLog);
            }
        }

        /// <summary>
        /// This only fills the dictionary. Nothing reaches the device until SendNotifications runs.
        /// </summary>
        public void PlanNotifications()
        {
            if (!_inited)
                return;

            for (int i = 0; i < _notificationCreaters.Count; i++)
            {
                _notificationCreaters[i]();
            }
        }

        private void CancelAllNotifications()
        {
            AndroidAlarmNotificationService.Instance.CancelAllAlarms();
        }

        /// <summary>
        /// Map-based notifications only apply when the currently loaded map is the player's own
        /// primary map.
        /// </summary>
        private bool IsOurMapLoaded()
        {
            return _sharedLogic.Data.map.id == _sharedLogic.Data.self.primaryMap;
        }

        private void SetupAllSquadsReady()
        {
            if (!IsOurMapLoaded())
                return;

            //find most late squad train finish time
            long delay = 0;
            var trainingGrounds = _dataCenter.MapModel.GetMapItems<TrainingGroundModel>();
            foreach (var trainingGround in trainingGrounds)
            {
                // The delay is the latest finish among squads still training and dead heroes still
                // reviving. For example, training times of 5 minutes and 20 minutes give a
                // notification in 20 minutes.
                if (trainingGround.State.stateId == "training")
                    delay = Math.Max(delay, trainingGround.GetRemainingStateTime());
                if (trainingGround.Hero != null && trainingGround.Hero.Dead)
                    delay = Math.Max(delay, trainingGround.Hero.GetTimeLeft());
            }

            // If nothing is training or reviving, the delay stays 0 and no notification is added.
            if (delay > 0)
            {
                var fireDate = DateTime.Now.AddMilliseconds(delay);
                string appName = GetLocaleStr("application_name");
                AddNotification("AllSquadsReady",
                    GetLocaleStr("notification_title", appName),
                    GetLocaleStr("notification_all_squads_ready"), fireDate);
            }
        }

        private void SetupBuildBuildingComplete()
        {
            if (!IsOurMapLoaded())
                return;

            //build building complete
            IEnumerable<IMapItemModel> buildings = _dataCenter.MapModel.GetMapItems();
            foreach (var building in buildings)
            {
                // Each building under construction gets its own entry, because the item id is part
                // of the notification id.
                if (building.State.stateId != "building")
                    continue;

                var fireDate = DateTime.Now.AddMilliseconds(building.GetRemainingStateTime());
                string appName = GetLocaleStr("application_name");
                AddNotification("BuildBuildingComplete_" + building.ItemId,
                    GetLocaleStr("notification_title", appName),
                    string.Format(GetLocaleStr("notification_build_building_complete"), building.GetObjectNameText()), fireDate);
            }
        }

        private void SetupUpgradeBuildingComplete()
        {
            if (!IsOurMapLoaded())
                return;

            //upgrade building complete notification
            foreach (var building in _dataCenter.MapModel.GetMapItems())
            {
                // This works the same way as construction but for upgrades. The message is
                // formatted with the object name and with Level + 2.
                if (building.State.stateId != "upgrade")
                    continue;

                var fireDate = DateTime.Now.AddMilliseconds(building.GetRemainingStateTime());
                string appName = GetLocaleStr("application_name");
                AddNotification("UpgradeBuildingComplete_" + building.ItemId,
                    GetLocaleStr("notification_title", appName),
                    string.Format(GetLocaleStr("notification_upgrade_building_complete"), building.GetObjectNameText(), building.Level + 2), fireDate);
            }
        }

        private void SetupFreeChestAvailable()
        {
            //free chest available
            var timeFromPrevChest = _sharedLogic.TimeProvider.GetTime();
            double oneChestDelay = _sharedLogic.Queries.GetFreeChestTime();

            // A notification is added only when GetTime() is below the chest time. It fires after
            // the remaining gap: with a chest time of 3600000 and a time of 600000, it fires in
            // 3000000 ms.
            if (timeFromPrevChest < oneChestDelay)
            {
                var fireDate = DateTime.Now.AddMilliseconds(oneChestDelay - timeFromPrevChest);
                string appName = GetLocaleStr("application_name");
                AddNotification("FreeChestAvailable",
                    GetLocaleStr("notification_title", appName),
                    GetLocaleStr("notification_free_chest_available"), fireDate);
            }
        }

        /// <summary>
        /// Adds a reminder that fires a fixed number of days from now, with an id such as
        /// "RequareUserActivity7". Each pause pushes these reminders forward again.
        /// </summary>
        private void SetupRequareUserActivity(int days, string message)
        {
            string appName = GetLocaleStr("application_name");
            var fireDate = DateTime.Now.AddDays(days);
            AddNotification("RequareUserActivity" + days,
                GetLocaleStr("notification_title", appName), GetLocaleStr(message), fireDate);
        }

        private void SetupRequareUserActivity1()
        {
            SetupRequareUserActivity(1, "notification_requare_user_activity");
        }

        private void SetupRequareUserActivity2()
        {
            SetupRequareUserActivity(2, "notification_requare_user_activity2");
        }

        private void SetupRequareUserActivity3()
        {
            SetupRequareUserActivity(3, "notification_requare_user_activity3");
        }

        private void SetupRequareUserActivity7()
        {
            SetupRequareUserActivity(7, "notification_requare_user_activity4");
        }

        private void SetupRequareUserActivity14()
        {
            SetupRequareUserActivity(14, "notification_requare_user_activity5");
        }

        private void SetupRequareUserActivity30()
        {
            SetupRequareUserActivity(30, "notification_requare_user_activity6");
        }

        private void SetupShieldExpire()
        {
            var shieldTime = _dataCenter.BuffModel.GetTimerTimeLeftOfBuffType("shield");
            //notification about shield expiration
            var fireDate = DateTime.Now.AddMilliseconds(shieldTime);
            fireDate = fireDate.AddHours(-12);
            string appName = GetLocaleStr("application_name");
            if (fireDate > DateTime.Now)
                AddNotification("ShieldExpire", GetLocaleStr("notification_title", appName),
                    GetLocaleStr("notification_shield_expire"), fireDate);
        }

        private void SetupClanHeadhuntingNotifications()
        {
            // Removing the handler before adding it keeps exactly one subscription, even though
            // this method runs on every plan and also from the ClanChanged handler itself.
            _sharedLogic.ClanChanged -= SetupClanHeadhuntingNotificationsInternal;
            _sharedLogic.ClanChanged += SetupClanHeadhuntingNotificationsInternal;

            // With no clan, only the subscription is kept and no headhunting notifications are
            // added.
            if (_sharedLogic.Clan == null)
                return;

            string appName = GetLocaleStr("application_name");

            var currentTime = _sharedLogic.TimeProvider.GetTime();
            if (_dataCenter.HeadhuntingModel.IsActive(_sharedLogic.Clan))
            {
                double eventEndTime = _dataCenter.HeadhuntingModel.GetEventEndTime(_sharedLogic.Clan);
                // A "finishes tomorrow" reminder is added only if the event ends more than a day
                // from now. For example, if it ends in 30 hours, the reminder fires in 6 hours.
                if (currentTime < eventEndTime - _DAY_IN_MS)
                {
                    var fireDate = DateTime.Now.AddMilliseconds(eventEndTime - currentTime);
                    fireDate = fireDate.AddHours(-24);
                    AddNotification("ClanHeadhuntingTomorrow",
                        GetLocaleStr("notification_title", appName),
                        GetLocaleStr("notification_clan_headhunting_finish_tomorrow"), fireDate);
                }
            }
            else
            {
                // When the event is inactive, the next start comes from the definitions rather
                // than from the clan model.
                double nextStartTime = _sharedLogic.Defs.clanHeadhunting.startTime;
                if (currentTime < nextStartTime)
                {
                    var fireDate = DateTime.Now.AddMilliseconds(nextStartTime - currentTime);

                    // The day-before reminder needs at least a day of lead time. The "started"
                    // notification is added whenever the start is still ahead.
                    if (currentTime < nextStartTime - _DAY_IN_MS)
                    {
                        var dayBeforeFireDate = fireDate.AddHours(-24);
                        AddNotification("ClanHeadhuntingStartTomorrow",
                            GetLocaleStr("notification_title", appName),
                            GetLocaleStr("notification_clan_headhunting_start_tomorrow"), dayBeforeFireDate);
                    }

                    AddNotification("ClanHeadhuntingStarted",
                        GetLocaleStr("notification_title", appName),
                        GetLocaleStr("notification_clan_headhunting_started"), fireDate);
                }
            }
        }

        /// <summary>
        /// This handler is raised by ClanChanged. It ignores the clan data passed in and rebuilds
        /// from the current clan state, adding entries to the dictionary.
        /// </summary>
        private void SetupClanHeadhuntingNotificationsInternal(lanvetor.evtedor.clanData.ClanData clanData)
        {
            SetupClanHeadhuntingNotifications();
        }

        private void SetupClanChestNotifications()
        {
            _sharedLogic.ClanChanged -= SetupClanChestNotificationsInternal;
            _sharedLogic.ClanChanged += SetupClanChestNotificationsInternal;

            // The subscription is refreshed before the early return, so a later clan change still
            // reaches this method even when chests are disabled or there is no clan.
            if (!_sharedLogic.Defs.clanChest.enabled || _sharedLogic.Clan == null)
                return;

            string appName = GetLocaleStr("application_name");

            var currentTime = _sharedLogic.TimeProvider.GetTime();
            bool isChestActive = _dataCenter.ClanChestModel.IsActive(_sharedLogic.Clan);
            if (isChestActive)
            {
                // The end time of an active chest comes from the clan data itself. The thresholds
                // follow the same one-day rule as headhunting.
                double eventEndTime = _sharedLogic.Clan.clanChest.endTime;
                if (currentTime < eventEndTime - _DAY_IN_MS)
                {
                    var fireDate = DateTime.Now.AddMilliseconds(eventEndTime - currentTime);
                    fireDate = fireDate.AddHours(-24);
                    AddNotification("ClanChestFinishTomorrow",
                        GetLocaleStr("notification_title", appName),
                        GetLocaleStr("notification_clan_chest_finish_tomorrow"), fireDate);
                }
            }
            else
            {
                // The next start of an inactive chest is computed per clan by the chest model.
                double nextStartTime = _dataCenter.ClanChestModel.GetNextStartTime(_sharedLogic.Clan);
                if (currentTime < nextStartTime)
                {
                    var fireDate = DateTime.Now.AddMilliseconds(nextStartTime - currentTime);

                    if (currentTime < nextStartTime - _DAY_IN_MS)
                    {
                        var dayBeforeFireDate = fireDate.AddHours(-24);
                        AddNotification("ClanChestStartTomorrow",
                            GetLocaleStr("notification_title", appName),
                            GetLocaleStr("notification_clan_chest_start_tomorrow"), dayBeforeFireDate);
                    }

                    AddNotification("ClanChestStarted",
                        GetLocaleStr("notification_title", appName),
                        GetLocaleStr("notification_clan_chest_started"), fireDate);
                }
            }
        }

        private void SetupClanChestNotificationsInternal(lanvetor.evtedor.clanData.ClanData clanData)
        {
            SetupClanChestNotifications();
        }

        private void SetupTournamentEnd(int fromHours, string text)
        {
            // Tournament reminders are added only while a session is in progress.
            if (_dataCenter.Tournament.State != TournamentModel.TournamentState.InProgress)
                return;

            //notification about tournament session end
            double endTime = _dataCenter.Tournament.GetSessionEndTime();
            // The session end is in milliseconds since the Unix epoch, here turned into a local
            // DateTime.
            System.DateTime dateTimeEnd = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc).AddMilliseconds(endTime).ToLocalTime();
            // The reminder is moved earlier by fromHours: 12 gives a reminder 12 hours before the
            // end, and 0 gives one at the end.
            dateTimeEnd = dateTimeEnd.AddHours(-fromHours);
            string appName = GetLocaleStr("application_name");

            // Reminders whose shifted time has already passed are not added.
            if (dateTimeEnd > DateTime.Now)
                AddNotification("TournamentEnd" + fromHours, GetLocaleStr("notification_title", appName),
                    GetLocaleStr(text), dateTimeEnd);
        }

        private void SetupTournamentEnd12()
        {
            SetupTournamentEnd(12, "notification_tournament_reminder");
        }

        private void SetupTournamentEnd0()
        {
            SetupTournamentEnd(0, "notification_tournament_end");
        }

        //debug
        public void AddRandomNotification()
        {
            string[] texts = new[]
            {
                "notification_tournament_end",
                "notification_tournament_reminder",
                "notification_shield_expire",
                "notification_all_squads_ready",
                "notification_free_chest_available"
            };


            // UnityEngine.Random.Range on integers excludes the upper bound, so any of the five
            // keys can be picked.
            int textIndex = UnityEngine.Random.Range(0, texts.Length);
            string text = texts[textIndex];

            string appName = GetLocaleStr("application_name");

            // This skips the dictionary and schedules directly, 2 seconds from now. The id has a
            // random suffix from 0 to 99999, so repeated calls usually add separate alarms.
            var fireDate = DateTime.Now.AddSeconds(2);
            SendNotification("Random-" + UnityEngine.Random.Range(0, 100000),
                GetLocaleStr("notification_title", appName), GetLocaleStr(text),
                fireDate, true);
        }
    }
}
