/*
 * Collects the game's analytics in one static class and sends them to AppsFlyer, GameAnalytics,
 * Facebook, Chartboost, DeltaDNA and an internal stats URL. Setup must run before InitWithUserId
 * and InitWithData, because both use the event factory that Setup creates. InitWithUserId starts
 * DeltaDNA and raises InitDone, and Uninit drops the factory. Typed events are built through
 * CreateEvent. SendEvent posts them internally, filters them during blocking tutorial stages, and
 * then either records them in DeltaDNA or queues them until the SDK has started. DeltaDNA push
 * notifications are parsed into PushNotification and announced through OnPushNotificationChanged.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using DeltaDNA;
using Evtedor.Configuration;
using Evtedor.SharedLogic;
using Evtedor.Services.ModelServices;
using Evtedor.Statistic.Events;
using Elravan.Native.DeviceInfo;
using Elravan.Network.WebRequestBridge;
using Elravan.Common;
using Elravan.Log;
using Elravan.Social;
using Elravan.Auth;
using Facebook.Unity;
using Evtedor.Gui.Controllers;
using GameAnalyticsSDK;
using ChartboostSDK;
using DeltaDNA.MiniJSON;

namespace Evtedor.Statistic
{
    public static class StatisticSystem
    {
        /// <summary>
        /// PlayerPrefs key whose presence marks that an earlier session already ran; Setup only
        /// checks whether it exists and never reads its value.
        /// </summary>
        private const string _isNotFirstSessionKey = "secondTimeLoading";

        /// <summary>
        /// Guards the one-time creation of the Chartboost and AppsFlyer callback GameObjects, so
        /// repeated AppStart calls don't add duplicates.
        /// </summary>
        private static bool _initialized = false;
        /// <summary>
        /// Set once DeltaDNA has been started; until then SendEvent queues events instead of
        /// recording them.
        /// </summary>
        private static bool _ddnaStarted = false;
        private static IAuthManager _authManager;
        private static TrackingEventFactory _factory;
        private static ISharedLogic _logic;
        private static IDataCenter _dataCenter;
        /// <summary>
        /// Only used in SetAuthData's log line.
        /// </summary>
        private static bool _newUser = true;
        /// <summary>
        /// Read from player data in InitWithData; a null isAdmin counts as false. It makes
        /// PaymentEvent log a design event instead of revenue.
        /// </summary>
        private static bool _isAdmin;

        private static string _userId;

        /// <summary>
        /// Events waiting for DeltaDNA to start, each paired with its optional extra DeltaDNA
        /// params. Filled by SendEvent, flushed by TrySendPendingEvents and emptied by AppStart.
        /// </summary>
        private static readonly List<Pair<TrackEventRequest, Dictionary<string, string>>> _pendingDdnaEvents = new List<Pair<TrackEventRequest, Dictionary<string, string>>>();

        public static event Action InitDone;

        public static bool IsFirstSession { get; private set; }

        public static DateTime SessionStarTime { get; set; }

        public static Dictionary<string, object> PushNotification { get; private set; }

        public static event Action OnPushNotificationChanged;

        public static AppsFlyerTrackerCallbacks AppsFlyerTrackerCallbacks { get; private set; }
        public static AppsflyerConversionData AppsflyerConversionData { get; private set; }


        static StatisticSystem()
        {
            

            // Starts as an empty dictionary, so readers and ClearLastNotification can use it
            // before any push has arrived.
            PushNotification = new Dictionary<string, object>();
        }


        /// <summary>
        /// Runs when AppsFlyer reports conversion data. Empty data is ignored, and so is data equal
        /// to what was stored last, so the same attribution is reported once. The data is stored
        /// before the event is built. If CreateEvent returns null because there is no factory, the
        /// resulting exception is caught and logged.
        /// </summary>
        private static void AppsFlyerConversionDataReceived(AppsflyerConversionData data)
        {
            if (data.IsEmpty || data.Equals(AppsflyerConversionData)) return;

            try
            {
                AppsflyerConversionData = data;
                var evt = CreateEvent<AppsFlyerAttributionFB>();
                evt.Compaign = data.Campaign;
                evt.Source = data.Source;
                SendEvent(evt);
            }
            catch (Exception e)
            {
                Tracer.LogError(e, TagType.Misc);
            }
        }

        


        /// <summary>
        /// Pending DeltaDNA events are dropped on every call, so events queued before AppStart are
        /// lost. The SDK host objects are created only on the first call, while AppsFlyer keys and
        /// push token handlers are set up again each time.
        /// </summary>
        public static void AppStart()
        {
            _pendingDdnaEvents.Clear();

            if (!_initialized)
            {
                GameObject objChartboost = new GameObject("Chartboost");
                objChartboost.AddComponent<Chartboost>();


                GameObject objAppsflyer = new GameObject("AppsFlyerTrackerCallbacks");
                AppsFlyerTrackerCallbacks = objAppsflyer.AddComponent<AppsFlyerTrackerCallbacks>();
                AppsFlyerTrackerCallbacks.ConversionDataReceived += AppsFlyerConversionDataReceived;


                _initialized = true;
            }

            AppsFlyer.setAppsFlyerKey("YOUR_APPSFLYER_DEV_KEY");
            AppsFlyer.setAppID("YOUR_APP_ID");

            // If DeltaDNA already holds a registration ID, it is forwarded at once, because the
            // registration callback may have fired before this subscription.
            if (!string.IsNullOrEmpty(Singleton<DDNA>.Instance.AndroidRegistrationID))
            {
                OnAndroidFirebaseTokenRecieved(Singleton<DDNA>.Instance.AndroidRegistrationID);
            }

            // Removing the handlers before adding them keeps exactly one subscription when
            // AppStart runs more than once.
            Singleton<DDNA>.Instance.AndroidNotifications.OnDidRegisterForPushNotifications -= OnAndroidFirebaseTokenRecieved;
            Singleton<DDNA>.Instance.AndroidNotifications.OnDidLaunchWithPushNotification   -= OnAndroidFirebaseTokenRecieved;

            Singleton<DDNA>.Instance.AndroidNotifications.OnDidRegisterForPushNotifications += OnAndroidFirebaseTokenRecieved;
            Singleton<DDNA>.Instance.AndroidNotifications.OnDidLaunchWithPushNotification   += OnAndroidFirebaseTokenRecieved;

            AppsFlyer.setCollectIMEI(false);
            AppsFlyer.init("YOUR_APPSFLYER_DEV_KEY", "AppsFlyerTrackerCallbacks");
        }

        private static void OnAndroidFirebaseTokenRecieved(string token)
        {
            AppsFlyer.updateServerUninstallToken(token);
        }

        /// <summary>
        /// A handler left on a previous auth manager is removed so only the current manager drives
        /// SetAuthData. The current AuthData is then applied at once, and SetAuthData ignores it
        /// while it is null.
        /// </summary>
        public static void InitAuth(IAuthManager authManager, bool newUser)
        {
            _newUser = newUser;

            if (_authManager != null)
            {
                _authManager.InitialAuthComplete -= SetAuthData;
            }

            _authManager = authManager;
            _authManager.InitialAuthComplete += SetAuthData;

            SetAuthData(authManager.AuthData);
        }

        /// <summary>
        /// Stores the user ID for PaymentEvent and passes it to AppsFlyer as the customer ID when
        /// it is non-empty. trackAppLaunch runs whenever authData is non-null, even when the ID is
        /// empty.
        /// </summary>
        private static void SetAuthData(AuthData authData)
        {
            if (authData == null)
            {
                return;
            }

            _userId = authData.UserId;
            var sendingId = authData.UserId;
            
            if (!string.IsNullOrEmpty(sendingId))
            {
                Tracer.Log("MAT user: " + sendingId + " is new:" + _newUser, TagType.Misc);
                AppsFlyer.setCustomerUserID(sendingId);
            }

            AppsFlyer.trackAppLaunch();
        }

        /// <summary>
        /// Records the session start in UTC and builds the event factory with it. The first session
        /// is detected when the key is absent, and writing the key makes every later launch report
        /// IsFirstSession false.
        /// </summary>
        public static void Setup(IDeviceInfoProvider deviceInfo)
        {
            SessionStarTime = DateTime.UtcNow;

            IsFirstSession = !PlayerPrefs.HasKey(_isNotFirstSessionKey);
            if (IsFirstSession)
            {
                PlayerPrefs.SetInt(_isNotFirstSessionKey, 1);
            }

            _factory = new TrackingEventFactory(deviceInfo, SessionStarTime);
        }

        /// <summary>
        /// Requires Setup to have run, since it writes to _factory first. The user ID reaches the
        /// factory even on the early-return paths. Every path ends in Done, so InitDone fires
        /// whether DeltaDNA is started, skipped because statistics are disabled or the ID is empty,
        /// or skipped because it already runs for this user.
        /// </summary>
        public static void InitWithUserId(string userId)
        {
            _factory.UserId = userId;
            if (Config.Instance.StatisticsDisabled)
            {
                Done();
                return;
            }
            if (string.IsNullOrEmpty(userId)) // skipping if userId is empty
            {
                Done();
                return;
            }
            if (_ddnaStarted && userId == DDNA.Instance.UserID) // skip if the same user
            {
                Done();
                return;
            }

            // Each push handler is removed before it is added, so repeated starts for different
            // users don't stack duplicate callbacks.
            DDNA.Instance.AndroidNotifications.OnDidRegisterForPushNotifications -= OnPushRegistrationSucceed;
            DDNA.Instance.AndroidNotifications.OnDidRegisterForPushNotifications += OnPushRegistrationSucceed;
            DDNA.Instance.AndroidNotifications.OnDidFailToRegisterForPushNotifications -= OnPushRegistrationFailed;
            DDNA.Instance.AndroidNotifications.OnDidFailToRegisterForPushNotifications += OnPushRegistrationFailed;
            DDNA.Instance.AndroidNotifications.OnDidLaunchWithPushNotification -= OnLaunchPushNotification;
            DDNA.Instance.AndroidNotifications.OnDidLaunchWithPushNotification += OnLaunchPushNotification;
            DDNA.Instance.AndroidNotifications.OnDidReceivePushNotification -= OnRegularPushNotification;
            DDNA.Instance.AndroidNotifications.OnDidReceivePushNotification += OnRegularPushNotification;

            DDNA.Instance.StartSDK(Config.DeltaDna(), userId);
            // The flag must be set before the flush. Otherwise SendEvent would queue each flushed
            // event again into the list being enumerated, and the foreach would throw.
            _ddnaStarted = true;
            TrySendPendingEvents();

            DDNA.Instance.AndroidNotifications.RegisterForPushNotifications(false);

            Done();
        }

        /// <summary>
        /// Each queued pair goes back through SendEvent, which now takes the DeltaDNA branch. When
        /// statistics are disabled the queue is left as it is.
        /// </summary>
        private static void TrySendPendingEvents()
        {
            if (Config.Instance.StatisticsDisabled)
            {
                return;
            }
            Tracer.Log(string.Format("Sending pending DDNA events. count = {0}", _pendingDdnaEvents.Count), TagType.Misc);
            foreach (var eventPair in _pendingDdnaEvents)
            {
                SendEvent(eventPair.Key, eventPair.Value);
            }
            _pendingDdnaEvents.Clear();
        }
        
        /// <summary>
        /// Raises InitDone if anyone subscribed; Uninit clears all subscribers.
        /// </summary>
        private static void Done()
        {
            if (InitDone != null)
            {
                InitDone();
            }
        }

        private static void OnPushRegistrationSucceed(string message)
        {
            Tracer.Log("Push Notification Registration SUCCEED: " + DDNA.Instance.UserID + ": " + message, TagType.Misc);
            // After a successful push registration, DeltaDNA is asked to upload its collected
            // events.
            DDNA.Instance.Upload();
        }

        private static void OnPushRegistrationFailed(string errorMessage)
        {
            Tracer.Log("Push Notification Registration FAILED: " + errorMessage, TagType.Misc);
        }

        /// <summary>
        /// The notification text is parsed as JSON. Only a JSON object replaces PushNotification
        /// and raises OnPushNotificationChanged; anything else is only logged.
        /// </summary>
        private static void OnLaunchPushNotification(string notification)
        {
            Tracer.Log("LaunchNotification: " + notification, TagType.Misc);
            var dict = Json.Deserialize(notification) as Dictionary<string, object>;
            if (dict != null)
            {
                PushNotification = dict;
                if (OnPushNotificationChanged != null)
                {
                    OnPushNotificationChanged();
                }
            }
        }
        /// <summary>
        /// Handles pushes received while running in the same way as launch pushes, so the most
        /// recent push of either kind wins.
        /// </summary>
        private static void OnRegularPushNotification(string notification)
        {
            Tracer.Log("RegularNotification: " + notification, TagType.Misc);
            var dict = Json.Deserialize(notification) as Dictionary<string, object>;
            if (dict != null)
            {
                PushNotification = dict;
                if (OnPushNotificationChanged != null)
                {
                    OnPushNotificationChanged();
                }
            }
        }

        /// <summary>
        /// Empties the current dictionary in place rather than replacing it, so any holder of the
        /// reference sees it empty.
        /// </summary>
        public static void ClearLastNotification()
        {
            PushNotification.Clear();
        }

        /// <summary>
        /// Passes logic, data center and A/B groups to the factory. When player data is loaded, its
        /// user ID overrides the one set in InitWithUserId, and the admin flag is read. _logic and
        /// _dataCenter also feed InternalSend and the tutorial filter. InitDone is raised here as
        /// well.
        /// </summary>
        public static void InitWithData(ISharedLogic logic, IDataCenter dataCenter, string[] abGroup)
        {
            _factory.SetData(logic, dataCenter, abGroup);
            _logic = logic;
            _dataCenter = dataCenter;
            if (_logic != null && _logic.Data != null)
            {
                _factory.UserId = _logic.Data.self.userId;
                _isAdmin = _logic.Data.self.player.isAdmin ?? false;
            }
            if (InitDone != null)
            {
                InitDone();
            }
        }

        

        public static void SetSessionData(IBaseSessionDataProvider eventData)
        {
            _factory.SetSessionData(eventData);
        }

        /// <summary>
        /// After this, CreateEvent returns null and GetAbCode and GetAbGroups return "default"
        /// until Setup runs again. DeltaDNA stays marked as started.
        /// </summary>
        public static void Uninit()
        {
            InitDone = null;
            _factory = null;
            AppsflyerConversionData = null;
        }

        /// <summary>
        /// The Facebook purchase log is wrapped so a failure there doesn't stop the other trackers.
        /// Non-admins send revenue to AppsFlyer, GameAnalytics and Chartboost; admins only produce
        /// a GameAnalytics design event.
        /// </summary>
        public static void PaymentEvent(string productId, string receipt, string signature, string currency, int price)
        {
            try
            {
                Facebook.Unity.FB.LogAppEvent("purchase " + productId, price);
            }
            catch (Exception e)
            {
                Tracer.LogException(e, TagType.Misc);
            }

            var itemType = "Bucks"; 
            var marketType = MarketType.Premium.ToString();

            if (!_isAdmin)
            {
                var parameters = new Dictionary<string, string>();

                // Price is handled as hundredths, so 499 gives a revenue of 4.99 while
                // GameAnalytics and Chartboost receive the raw 499.
                parameters.Add(AFInAppEvents.REVENUE, (price / 100f).ToString());
                parameters.Add(AFInAppEvents.CURRENCY, currency);
                if (_userId != null) parameters.Add("user_id", _userId);
                
                AppsFlyer.trackRichEvent("purchase", parameters);
                
                GameAnalytics.NewBusinessEventGooglePlay(currency, price, itemType, productId, marketType, receipt, signature);
                Chartboost.trackInAppGooglePlayPurchaseEvent(productId, marketType, price.ToString(), currency, productId, productId, receipt);
            }
            else
            {
                GameAnalytics.NewDesignEvent("AdminPayment:" + currency + ":" + itemType, price);
            }
        } 

        /// <summary>
        /// Amount is divided by 100 the same way as in PaymentEvent, so 1299 is reported as 12.99
        /// to both AppsFlyer and Facebook.
        /// </summary>
        public static void FirstPaymentEvent(string currency, int amount)
        {
            var parameters = new Dictionary<string, string>();

            parameters.Add(AFInAppEvents.PRICE, (amount / 100f).ToString());
            parameters.Add(AFInAppEvents.CURRENCY, currency);

            AppsFlyer.trackRichEvent("firstPurchase", parameters);

            Facebook.Unity.FB.LogAppEvent("first purchase", null,
                new Dictionary<string, object>
                {
                    {"price", (amount / 100f).ToString()},
                    {"currency", currency}
                });
        }

        #region Analytics

        public static void TutorStageStartEvent(string stageName)
        {
            GameAnalytics.NewProgressionEvent(GA_Progression.GAProgressionStatus.GAProgressionStatusStart, "Tutorial", stageName);
        }
        public static void TutorStageCompleteEvent(string stageName)
        {
            GameAnalytics.NewProgressionEvent(GA_Progression.GAProgressionStatus.GAProgressionStatusComplete, "Tutorial", stageName);
        }

        public static void TutorEndEvent()
        {
            var parameters = new Dictionary<string, string>();
            
            AppsFlyer.trackRichEvent("completetutorial", parameters);

            FB.LogAppEvent("complete tutorial");
            GameAnalytics.NewProgressionEvent(GA_Progression.GAProgressionStatus.GAProgressionStatusComplete, "MainTutorial");
        }

        /// <summary>
        /// The event always goes to DeltaDNA through SendEvent, and the other trackers get extras
        /// only at fixed levels. Level 4 sends "completelevel" with level "4". Levels 9 and 11 send
        /// "completelevel10" and "completelevel12", named after the next level. Levels 9, 19 and 29
        /// log "complete level 10", "20" and "30" to Facebook.
        /// </summary>
        public static void LevelUpEvent(UserLevelupEvent evt)
        {
            StatisticSystem.SendEvent(evt);

            int level = evt.Level;

            if (level == 4)
            {
                var parameters = new Dictionary<string, string>();
                parameters.Add("level", level.ToString());

                SendAppsFlyerEvent("completelevel", parameters);
            }

            if (level == 9 || level == 11)
            {
                var parameters = new Dictionary<string, string>();
                var levelString = (level + 1).ToString("D");
                parameters.Add("level", levelString);

                SendAppsFlyerEvent("completelevel" + levelString, parameters);
            }

            string FBEventName = null;
            switch (level)
            {
                case 9:
                case 19:
                case 29:
                    FBEventName = string.Format("complete level {0}", level + 1);
                    break;
            }

            if (FBEventName != null)
            {
                FB.LogAppEvent(FBEventName);
            }
        }

        /// <summary>
        /// Sends a GameAnalytics design event named "Gui:Show:" plus the UI name, with the time as
        /// its value.
        /// </summary>
        public static void ShowGuiEvent(string uiName, float time)
        {
            GameAnalytics.NewDesignEvent("Gui:Show:" + uiName, time);
        }


        public static void StartWachingAdEvent(VideoOfferWatchBeginEvent evt)
        {
            StatisticSystem.SendEvent(evt);

            var parameters = new Dictionary<string, string>();
            parameters.Add("contentId", evt.ContentId);
            parameters.Add("placementType", evt.PlacementType);
            parameters.Add("provider", evt.AdProvider);
            AppsFlyer.trackRichEvent("ad_start", parameters);
        }

        /// <summary>
        /// The AppsFlyer finish event carries the ad's revenue with the currency fixed to "USD".
        /// </summary>
        public static void AdWatchedEvent(VideoOfferWatchEndEvent evt)
        {
            StatisticSystem.SendEvent(evt);

            var parameters = new Dictionary<string,string>();
            parameters.Add("contentId", evt.ContentId);
            parameters.Add("placementType", evt.PlacementType);
            parameters.Add("provider", evt.AdProvider);
            parameters.Add("af_revenue", evt.Revenue.ToString());
            parameters.Add("af_currency", "USD");

            AppsFlyer.trackRichEvent("ad_finish", parameters);
        }


    

        public static void FBConnectedEvent(string fbUserId)
        {
            FB.LogAppEvent("connect to FB");

            var parameters = new Dictionary<string, string>();
            parameters.Add("userid", fbUserId);
            AppsFlyer.trackRichEvent("af_connect", parameters);
        }

        /// <summary>
        /// The sender is the current Facebook ID from SocialManager, and the invitees come from the
        /// event's FacebookId.
        /// </summary>
        public static void FBInviteEvent(RequestSentEvent evt)
        {
            var senderId = SocialManager.Instance.GetId(SocialPlatform.Facebook);

            var parameters = new Dictionary<string, string>();
            parameters.Add("usersids", evt.FacebookId);
            parameters.Add("userid", senderId);
            AppsFlyer.trackRichEvent("af_invite", parameters);
        }

        /// <summary>
        /// Maps Unity log types to GameAnalytics severities, and any type not listed stays Info.
        /// The first 100 characters of the name become the session's error ID, and then the
        /// compressed logs are uploaded.
        /// </summary>
        public static void ErrorEvent(LogType type, string name, string log)
        {
            var severity = GA_Error.GAErrorSeverity.GAErrorSeverityInfo;
            if (type == LogType.Assert)
                severity = GA_Error.GAErrorSeverity.GAErrorSeverityInfo;
            else if (type == LogType.Log)
                severity = GA_Error.GAErrorSeverity.GAErrorSeverityDebug;
            else if (type == LogType.Warning)
                severity = GA_Error.GAErrorSeverity.GAErrorSeverityWarning;
            else if (type == LogType.Error)
                severity = GA_Error.GAErrorSeverity.GAErrorSeverityError;
            else if (type == LogType.Exception)
                severity = GA_Error.GAErrorSeverity.GAErrorSeverityCritical;

            GameAnalytics.NewErrorEvent(severity, name + "\n" + log);

            UncaughtExceptionManager.CurrentSessionInfo.ErrorId = TrimString(name);

            SendErrorLogs();
        }

        /// <summary>
        /// No upload happens when ErrorLogUrl is null. The compressed log file is read
        /// synchronously, Base64-encoded and sent as UTF-8 bytes, with userId appended once player
        /// data is loaded.
        /// </summary>
        private static void SendErrorLogs()
        {
            var url = Config.Instance.ErrorLogUrl;
            if (url == null)
                return;

            var filePath = Elravan.Log.Logger.Instance.CompressLogs();
            var compressedLogsBin = System.IO.File.ReadAllBytes(filePath);
            var compressedLogsBase64 = Convert.ToBase64String(compressedLogsBin);

            var crashLogUrlBuilder = new CrashLogUrlBuilder(Config.Instance.ErrorLogUrl);

            if (_logic != null && _logic.Data != null)
                crashLogUrlBuilder.AppendParam("userId", _logic.Data.self.userId);

            var req = WebRequestFactory.Instance.CreateWebRequest(crashLogUrlBuilder.ToString(), System.Text.Encoding.UTF8.GetBytes(compressedLogsBase64));
            var loader = new Elravan.Network.RawLoader("logs", false);
            loader.Load(req);
        }

        /// <summary>
        /// Stores the error ID on the last session's info rather than the current one, as this is
        /// called for a crash report.
        /// </summary>
        public static void CrashEvent(string crashLog)
        {
            GameAnalytics.NewErrorEvent(GA_Error.GAErrorSeverity.GAErrorSeverityCritical, crashLog);
            UncaughtExceptionManager.LastSessionInfo.ErrorId = TrimString(crashLog);
        }

        /// <summary>
        /// Keeps at most 100 characters: a 250-character string becomes its first 100, and a
        /// 40-character one is returned whole.
        /// </summary>
        private static string TrimString(string source)
        {
            return source.Substring(0, Mathf.Min(100, source.Length));
        }


        /// <summary>
        /// Builds the location event either from replay state or from the current GameStateManager
        /// state, then sends it like any other event.
        /// </summary>
        public static void LocationChangeEvent(bool fromReplay = false)
        {
            var evt = CreateEvent<LocationChangeEvent>();
            if (fromReplay)
                evt.InitFromReplay();
            else
                evt.Init(GameStateManager.GameState);
            SendEvent(evt);
        }

        #endregion


        #region DeepLink

        /// <summary>
        /// Only logs a non-empty URL; nothing is sent anywhere from here.
        /// </summary>
        public static void SetDeepLink(string url)
        {
            if (string.IsNullOrEmpty(url))
                return;
            Tracer.Log("Send Deep link url to tune :" + url, TagType.Misc);
        }

        #endregion


        #region Tracking Event Class
        
        /// <summary>
        /// Both A/B getters return "default" when there is no factory, before Setup or after
        /// Uninit.
        /// </summary>
        public static string GetAbCode()
        {
            return _factory == null ? "default" : _factory.AbCode;
        }

        public static string GetAbGroups()
        {
            return _factory == null ? "default" : _factory.AbGroups;
        }

        /// <summary>
        /// Returns null before Setup or after Uninit, so callers must check the result before
        /// setting fields. isBaseParamsRequired false leaves out the player fields, as skipLogicdata does.
        /// </summary>
        public static T CreateEvent<T>(bool skipLogicdata = false, bool isBaseParamsRequired = true) where T : TrackEventRequest, new()
        {
            return _factory != null ? _factory.CreateEvent<T>(skipLogicdata || !isBaseParamsRequired) : null;
        }


        /// <summary>
        /// Calls made through here honour StatisticsDisabled. The methods above that call
        /// AppsFlyer.trackRichEvent directly don't check it.
        /// </summary>
        public static void SendAppsFlyerEvent(string eventName, Dictionary<string, string> parameters)
        {
            if (Config.Instance.StatisticsDisabled)
            {
                Tracer.Log(string.Format("Can't send event {0} when statistics is disabled.", eventName), TagType.Misc);
                return;
            }

            Tracer.Log(string.Format("Sending appsflyerEvent with name '{0}' and params:{1}{2}", eventName, Environment.NewLine, parameters.Stringify()), TagType.Misc);
            AppsFlyer.trackRichEvent(eventName, parameters);
        }

        /// <summary>
        /// InternalSend runs first, so the internal stats post happens even when statistics are
        /// disabled or the event is filtered for the tutorial. The disabled and tutorial checks
        /// then gate only DeltaDNA. Before the SDK starts, the event and its extra params are
        /// queued rather than dropped.
        /// </summary>
        public static void SendEvent(TrackEventRequest evt, Dictionary<string, string> extraParamsDNA = null)
        {
            InternalSend(evt);

            if (Config.Instance.StatisticsDisabled)
            {
                Tracer.Log(string.Format("Can't send event {0} when DeltaDna is disabled.", evt.DDnaEventName()), TagType.Misc);
                return;
            }
            if (IsTutorBlockingStatistics() && !IsEventSuitableForTutor(evt))
            {
                Tracer.Log(string.Format("{0}: Filtered.", evt.DDnaEventName()), TagType.Misc);
                return;
            }
            if (_ddnaStarted)
            {
                var gameEvent = ConvertEvent(evt);
                if (extraParamsDNA != null)
                {
                    foreach (var paramPair in extraParamsDNA)
                    {
                        gameEvent.AddParam(paramPair.Key, paramPair.Value);
                    }
                }
                DDNA.Instance.RecordEvent(gameEvent);
                Tracer.Log(string.Format("{0}: Sended.", evt.DDnaEventName()), TagType.Misc);
            }
            else
            {
                _pendingDdnaEvents.Add(new Pair<TrackEventRequest, Dictionary<string, string>>(evt, extraParamsDNA));
                Tracer.Log(string.Format("{0}: Pending...", evt.DDnaEventName()), TagType.Misc);
            }
        }

        // thse events must be sent during tutorial 
        private static bool IsEventSuitableForTutor(TrackEventRequest evt)
        {
            // Passes EventIds 30001 to 30005 inclusive (above 30000, up to 30005) plus the listed
            // single IDs; every other event is filtered while the tutorial blocks statistics.
            return (evt.EventId <= 30005 && evt.EventId > 30000) || // tutor
                (evt.EventId == 30409 || evt.EventId == 30500 || evt.EventId == 90002 || evt.EventId == 40201 || evt.EventId == 90007) || // match cut events
                (evt.EventId == 90000); // uncaught exception
        }

        private static bool IsTutorBlockingStatistics()
        {
            // Blocking needs the data center, an active tutorial, loaded defs and player data, and
            // a current stage. The stage's definition then decides, and a null disableStatistics
            // counts as not blocking.
            var result = _dataCenter != null && _dataCenter.Tutorial != null && _logic.Defs != null && _logic.Data != null && _logic.Data.self.tutorialStage != null && _dataCenter.Tutorial.IsTutorActive;
            if (!result) return false;
            return _logic.Defs.tutorial[_logic.Data.self.tutorialStage].disableStatistics.GetValueOrDefault();
        }

        /// <summary>
        /// Skips silently when there is no shared logic yet or no InternalStatUrl. Otherwise it
        /// builds a stats event through the logic queries with the same DeltaDNA name and params,
        /// serializes it and posts it.
        /// </summary>
        private static void InternalSend(TrackEventRequest evt)
        {
            if (_logic == null)
            {
                return;
            }
            var url = Config.Instance.InternalStatUrl;
            if (string.IsNullOrEmpty(url))
            {
                return;
            }

            var statEvt = _logic.Queries.CreateEvent(evt.DDnaEventName());
            evt.AddDDnaParams(statEvt, _logic);
            var data = statEvt.serialize();
            PromiseNetworking.PostData(url, data);
        }

        /// <summary>
        /// The DeltaDNA event gets the request's DDnaEventName and the params the request adds from
        /// the current shared logic.
        /// </summary>
        private static GameEvent ConvertEvent(TrackEventRequest evt)
        {
            var gameEvent = new GameEvent(evt.DDnaEventName());
            evt.AddDDnaParams(gameEvent, _logic);
            return gameEvent;
        }


        #endregion
    }
}
