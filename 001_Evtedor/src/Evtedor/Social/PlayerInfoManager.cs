/*
 * Builds and caches leaderboard lists ("tops") for the player: global and regional rating,
 * friends, tournament opponents, clan members, clan donations, clan speedups and per-slot NPC
 * chain tops. Each public getter either answers at once from a cached list or starts server
 * requests, some chained in a TaskQueue, and fills the cache when they complete. After a load the
 * list is re-sorted with the current player's fresh data in it. Placement changes are then
 * computed against an id list saved in PlayerPrefs by the previous view. Init must run before use;
 * Reset clears caches, handlers and SocialManager subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evtedor.Clans.Data;
using Evtedor.Common;
using Evtedor.Configuration;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Server;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using JsonFx.Json;
using Elravan.Common;
using Elravan.Log;
using Elravan.Server;
using Elravan.Social;
using Elravan.Utils;
using UnityEngine;
using lanvetor.evtedor.clanData;

namespace Evtedor.Social
{
    public class PlayerInfoManager : ServiceBase, IPlayerInfoManager
    {
        /// <summary>
        /// PlayerPrefs keys that remember which tournament or clan the saved placement lists belong
        /// to. When the stored id differs from the current one, the saved placements are deleted,
        /// so rows are not compared with another group's order.
        /// </summary>
        private const string TournamentIdPrefsKey = "tournamentTopId";
        private const string ClanIdPrefsKey = "clanTopId";
        private const string ClanIdDonatePrefsKey = "clanDonateTopId";
        private const string ClanIdSpeedupPrefsKey = "clanSpeedupTopId";
        /// <summary>
        /// Prefix only: the slot id is appended to form one PlayerPrefs key per NPC chain slot.
        /// </summary>
        private const string NpcChainTopCachedKey = "npcChainCached";

        private enum TopType
        {
            Global,
            Region,
            Friends,
            Tournament,
            Clan,
            ClanDonate,
            ClanSpeedup
        }

        /// <summary>
        /// Holds the state of one kind of top. CachedTopKey names the PlayerPrefs entry with the
        /// last saved id order. CachedTop is that order once it has been read. Top is the current
        /// sorted list, and null means it has not been loaded yet.
        /// </summary>
        private class TopInstance
        {
            public TopInstance(string cacheKey)
            {
                CachedTopKey = cacheKey;
            }

            public string CachedTopKey { get; private set; }

            public List<string> CachedTop { get; set; }

            public List<PlayerGameData> Top { get; set; }
        }

        /// <summary>
        /// Adapts a ServerCommandTask to IRatingTask so it can be queued next to rating tasks.
        /// Start does not launch the command; it only subscribes, so the command must already be
        /// running or be started elsewhere. Stop unsubscribes, and events raised afterwards are no
        /// longer forwarded.
        /// </summary>
        private class IRatingServerCommandTaskWrapper : IRatingTask
        {
            private ServerCommandTask _target;

            public IRatingServerCommandTaskWrapper(ServerCommandTask target)
            {
                _target = target;
            }

            public void Start()
            {
                _target.Complete += OnComplete;
                _target.Error += OnError;
            }

            public void Stop()
            {
                _target.Complete -= OnComplete;
                _target.Error -= OnError;
            }

            public Action<IRatingTask> Complete { get; set; }
            public Action<IRatingTask> Error { get; set; }

            private void OnComplete(IProcessingTask target)
            {
                if (Complete != null)
                {
                    Complete(this);
                }
            }

            private void OnError(IProcessingTask target)
            {
                if (Error != null)
                {
                    Error(this);
                }
            }
        }

        /// <summary>
        /// Requests PlayerInfoResult records for a set of user ids. The ids come either from a
        /// fixed array or from a ClanUserListProvider. A fixed array takes priority over the
        /// provider.
        /// </summary>
        private class LoadPlayerInfoTask : IRatingTask
        {
            private ClanUserListProvider _clanUserListProvider;
            private string[] _users;
            private PlayerInfoRequest<PlayerInfoResult> _request;
           
            public LoadPlayerInfoTask(string[] users)
            {
                _users = users;
            }

            public LoadPlayerInfoTask(ClanUserListProvider clanUserListProvider)
            {
                _clanUserListProvider = clanUserListProvider;
            }

            /// <summary>
            /// Valid only after Start has created the request; before that _request is null.
            /// </summary>
            public Dictionary<string, PlayerInfoResult> PlayerInfos
            {
                get { return _request.PlayerInfos; }
            }

            /// <summary>
            /// The user list is resolved here, not in the constructor, so a provider-based task
            /// sees whatever its provider holds when the task actually starts.
            /// </summary>
            public void Start()
            {
                var users = GetUsers();
                _request = new PlayerInfoRequest<PlayerInfoResult>(users);
                _request.Complete += (request) => Complete(this);
                _request.Error += request => Error(this);
                _request.Start();
            }

            /// <summary>
            /// Returns null when the task was built with neither a user array nor a provider.
            /// </summary>
            public string[] GetUsers()
            {
                if (_users != null)
                {
                    return _users;
                }

                return _clanUserListProvider != null ? _clanUserListProvider.GetUsers() : null;
            }

            public void Stop()
            {
                if (_request != null)
                {
                    _request.Stop();
                }
            }

            public Action<IRatingTask> Complete { get; set; }
            public Action<IRatingTask> Error { get; set; }
        }

        public event Action FriendsLoaded;
        public event Action<List<PlayerGameData>> GlobalTopLoaded;
        public event Action<List<PlayerGameData>> RegionalTopLoaded;

        /// <summary>
        /// One TopInstance per TopType. ResetTops refills it, so every key is present after
        /// construction.
        /// </summary>
        private readonly Dictionary<TopType, TopInstance> _tops = new Dictionary<TopType, TopInstance>();
        
        /// <summary>
        /// Friends keyed by game user id and merged across social platforms. Each friends load
        /// updates existing entries in place instead of rebuilding the dictionary.
        /// </summary>
        private readonly Dictionary<string, PlayerGameData> _friends = new Dictionary<string, PlayerGameData>();

        /// <summary>
        /// Per NPC chain slot: the last loaded entries, the id order last used for placement
        /// changes, the request in flight, and the Time.time when that request was sent.
        /// </summary>
        private readonly Dictionary<string, List<NpcChainTopEntry>> _npcChainTops = new Dictionary<string, List<NpcChainTopEntry>>();
        private readonly Dictionary<string, List<String>> _cachedNpcChainTops = new Dictionary<string, List<String>>();

        private readonly Dictionary<String, NpcChainTopRequest> _requests = new Dictionary<string, NpcChainTopRequest>();

        private readonly Dictionary<string, float> _lastNpcChainsRequestTimes = new Dictionary<string, float>();
        /// <summary>
        /// Null until the first tournament request. GetValueOrDefault then reads it as 0, so the
        /// timeout check compares against time 0.
        /// </summary>
        private float? _lastTournamentRequestTime;

        public PlayerInfoManager()
        {
            ResetTops();
        }

        private ISharedLogic _logic
        {
            get { return Use<ISharedLogic>(); }
        }

        /// <summary>
        /// Must run before any top is built. The level converters let PlayerGameData and
        /// NpcChainTopEntry turn experience into levels, and the subscriptions drive the friends
        /// top. Reset undoes the subscriptions.
        /// </summary>
        public void Init()
        {
            NpcChainTopEntry.SetupLevelConverter(exp => _logic.Queries.GetLevel(exp));
            PlayerGameData.SetupLevelConverter(exp => _logic.Queries.GetLevel(exp), exp => _logic.Queries.ClanDonateExpToLevel(exp));
            SocialManager.Instance.FriendsLoaded += OnFriendsLoaded;
            SocialManager.Instance.LoggedOut += OnLoggedOut;
        }

        /// <summary>
        /// Replaces every TopInstance, dropping loaded lists and in-memory cached orders. The
        /// PlayerPrefs entries themselves are kept.
        /// </summary>
        private void ResetTops()
        {
            _tops[TopType.Global] = new TopInstance("globalTop");
            _tops[TopType.Region] = new TopInstance("regionTop");
            _tops[TopType.Friends] = new TopInstance("friendsTop");
            _tops[TopType.Tournament] = new TopInstance("tournamentTop");
            _tops[TopType.Clan] = new TopInstance("clanTop");
            _tops[TopType.ClanDonate] = new TopInstance("clanDonateTop");
            _tops[TopType.ClanSpeedup] = new TopInstance("clanSpeedupTop");
        }

        /// <summary>
        /// When the player is no longer logged in to the platform, friends from that platform are
        /// removed from the friends top. The player's own row is kept even if it carries that
        /// platform. The check also returns early if the platform still reports a login.
        /// </summary>
        private void OnLoggedOut(SocialPlatform platform)
        {
            if (SocialManager.Instance.IsLoggedIn(platform))
            {
                return;
            }

            if (!_tops.ContainsKey(TopType.Friends))
            {
                return;
            }

            List<PlayerGameData> filtered = new List<PlayerGameData>();
            List<PlayerGameData> top = _tops[TopType.Friends].Top;
            if (top == null)
            {
                return;
            }

            foreach (var friend in top)
            {
                if (friend.Platform == platform && friend.UserId != _logic.Data.self.userId)
                {
                    continue;
                }

                filtered.Add(friend);
            }

            // Only the Top list is filtered; _friends still holds the removed friends, so the next
            // friends load rebuilds the top from all of them.
            _tops[TopType.Friends].Top = filtered;
        }

        /// <summary>
        /// Returns whatever is cached, possibly null if friends have not loaded. UpdateTop first
        /// re-inserts and refreshes the player's own row and recomputes placements.
        /// </summary>
        public List<PlayerGameData> GetFriendsTop()
        {
            UpdateTop(TopType.Friends, true);
            return _tops[TopType.Friends].Top;
        }

        public ICancelable GetGlobalTop()
        {
            return GetTop(false, GlobalTopLoaded);
        }

        public ICancelable GetRegionalTop()
        {
            return GetTop(true, RegionalTopLoaded);
        }

        /// <summary>
        /// Shared path for the global and regional tops. The regional request passes the player's
        /// region, and the global one passes null. If nothing is cached, a RatingRequest is started
        /// and the handler runs once the list arrives; otherwise it runs synchronously with the
        /// cached list.
        /// </summary>
        private ICancelable GetTop(bool regional, Action<List<PlayerGameData>> onLoaded)
        {
            TopType topType = regional ? TopType.Region : TopType.Global;
            // The handler is wrapped and returned as an ICancelable so the caller can detach from
            // a request that finishes later.
            var cancelableOnLoaded = new CancelableAction<List<PlayerGameData>>(onLoaded);

            TopInstance top = _tops[topType];
            if (top.Top == null)
            {
                string region = null;
                if (regional)
                {
                    region = _logic.Data.self.player.region;
                }
                var ratingTask = new RatingRequest(region);
                ratingTask.Complete += r =>
                {
                    top.Top = ratingTask.RatingList;
                    UpdateTop(topType);
                    cancelableOnLoaded.Handle(top.Top);
                };
                // A failed rating load opens the reload dialog with the request's own error code
                // wrapped in the rating error.
                ratingTask.Error += request => GameStateManager.ReloadAppDialog(
                        new ComplexErrorCode(GameErrorCode.RatingError, request.ErrorCode),
                        false);
                ratingTask.Start();
            }
            else
            {
                UpdateTop(topType);
                cancelableOnLoaded.Handle(top.Top);
            }

            return cancelableOnLoaded;
        }

        /// <summary>
        /// Forgetting the request time makes the next GetNpcChainTop for this slot refetch even if
        /// its cached list is still fresh.
        /// </summary>
        public void ResetNpcChainTopTimeout(string slotId)
        {
            _lastNpcChainsRequestTimes.Remove(slotId);
        }

        /// <summary>
        /// Returns the NPC chain top for a slot, refetching when no request time is recorded for
        /// the slot or more than the timeout has passed since the last request. Example: last
        /// request at Time.time 100 and a timeout of 600 gives cached data until 700, then a new
        /// request. Concurrent calls for one slot share one in-flight request and each add their
        /// own completion handler.
        /// </summary>
        public ICancelable GetNpcChainTop(string slotId, string scoreId, Action<List<NpcChainTopEntry>> onLoaded)
        {
            var cancelableAction = new CancelableAction<List<NpcChainTopEntry>>(onLoaded);

            // TournamentTimeout is in seconds, like Time.time; zero or negative configured values
            // fall back to 600.
            int timeout = Config.Instance.TournamentTimeout > 0 ? Config.Instance.TournamentTimeout : 600;
            bool timeoutPassed = !_lastNpcChainsRequestTimes.ContainsKey(slotId) ||
                Time.time > _lastNpcChainsRequestTimes[slotId] + timeout;

            if (_npcChainTops.ContainsKey(slotId) && !timeoutPassed)
            {
                UpdateNpcChainTop(slotId);
                cancelableAction.Handle(_npcChainTops[slotId]);
                return cancelableAction;
            }

            // The request covers the slot's opponents plus the player, so the player's own entry
            // can be refreshed locally in UpdateNpcChainTop. This line throws if the slot id is
            // missing from npcChains.
            List<string> users = _logic.Data.self.npcChains[slotId].opponents.ToList();
            users.Add(_logic.Data.self.userId);


            NpcChainTopRequest request = _requests.ContainsKey(slotId) ? _requests[slotId] : null;
            bool isNewRequest = request == null;
            if (isNewRequest)
            {
                request = new NpcChainTopRequest(slotId, scoreId, users.ToArray());
                _requests[slotId] = request;
                // The request time is recorded when the request is sent, not when it succeeds.
                // After a failure the slot has no cached list, so the next call still refetches.
                _lastNpcChainsRequestTimes[slotId] = Time.time;
                // This handler is attached before any caller handler, so the list is stored and
                // re-sorted before callers read _npcChainTops[slotId]. Removing the pending
                // request lets the next call start a fresh one.
                request.Complete += r =>
                    {
                        _npcChainTops[slotId] = request.RatingList;
                        _requests.Remove(slotId);
                        UpdateNpcChainTop(slotId);
                    };
                request.Error += r =>
                    {
                        GameStateManager.ReloadAppDialog(
                            new ComplexErrorCode(GameErrorCode.RatingError, request.ErrorCode),
                            false);
                        _requests.Remove(slotId);
                    };
            }

            // Added for new and shared requests alike. If the request fails, this handler is never
            // called and the caller gets no callback.
            request.Complete += r => cancelableAction.Handle(_npcChainTops[slotId]);

            if (isNewRequest)
            {
                request.Start();
            }

            return cancelableAction;
        }

        /// <summary>
        /// Refreshes the player's entry from local game data, which may be newer than the server's.
        /// It sorts the list and marks each entry's placement change against the order saved for
        /// the slot. It then saves the new order for the next comparison.
        /// </summary>
        private void UpdateNpcChainTop(string slotId)
        {
            List<NpcChainTopEntry> top = _npcChainTops[slotId];

            // update self if needed
            NpcChainTopEntry selfData = top.FirstOrDefault(d => d.UserId == _logic.Data.self.userId);
            if (selfData != null)
            {
                var chain = _logic.Data.self.npcChains[slotId];
                var score = _logic.Data.self.npcChainScores[slotId];
                selfData.Points = score.points;
                selfData.Time = score.time;
                selfData.Progress = chain.completedCells.Length;
                selfData.Experience = _logic.Data.self.player.exp ?? 0;
            }

            // update placements
            List<NpcChainTopEntry> order = top.ToList();
            // Ranks by points descending, then time ascending. Example: A(50 pts, 30 s), B(50 pts,
            // 20 s), C(70 pts) sorts as C, B, A.
            top.Sort((i1, i2) =>
                     {
                         int result = -i1.Points.CompareTo(i2.Points);
                         if (result != 0)
                             return result;
                         result = i1.Time.CompareTo(i2.Time);
                         if (result != 0)
                             return result;
                         return order.IndexOf(i1).CompareTo(order.IndexOf(i2));
                     });

            List<string> cachedTop = null;

            if (_cachedNpcChainTops.ContainsKey(slotId))
            {
                cachedTop = _cachedNpcChainTops[slotId];
            }

            string key = NpcChainTopCachedKey + slotId;

            // The in-memory order is preferred; PlayerPrefs is read only the first time a slot is
            // seen in this session or after Reset.
            if (cachedTop == null)
            {
                string topceData = PlayerPrefs.GetString(key, string.Empty);
                if (!string.IsNullOrEmpty(topceData))
                {
                    cachedTop = JsonReader.Deserialize<string[]>(topceData).ToList();
                }
            }

            // An entry missing from the saved order is new. Its change is 0 when nothing was saved
            // at all, otherwise count minus index, as though it rose from below the list. A known
            // entry gets saved index minus new index. Example: saved [a,b,c] and new [b,a,d] give
            // b +1, a -1 and d new with 3-2 = 1.
            for (int i = 0; i < top.Count; i++)
            {
                var info = top[i];
                if (cachedTop == null || !cachedTop.Contains(info.UserId))
                {
                    info.NewInTop = true;
                    info.TopPlacementChange = cachedTop == null ? 0 : (top.Count - i);
                }
                else
                {
                    info.NewInTop = false;
                    info.TopPlacementChange = (cachedTop.IndexOf(info.UserId) - i);
                }
            }

            // The new order is stored in memory and in PlayerPrefs, so the next update reports
            // changes relative to this view.
            var newData = top.Select(info => info.UserId).ToList();
            _cachedNpcChainTops[slotId] = newData;
            PlayerPrefs.SetString(key, JsonWriter.Serialize(newData));
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Refreshes the player's own row, then re-sorts the list and recomputes placement changes.
        /// Nothing happens while the top is unloaded. The player's row is found by primary map id;
        /// with insertOurData it is added when absent. The clan bank tops pass false, so the player
        /// is not added unless already listed.
        /// </summary>
        private void UpdateTop(TopType topType, bool insertOurData = true)
        {
            TopInstance top = _tops[topType];
            if (top.Top == null)
            {
                return;
            }

            // update our placement
            PlayerGameData selfData = top.Top.FirstOrDefault(d => d.MapId == _logic.Data.self.primaryMap);
            if (selfData == null && insertOurData)
            {
                selfData = new PlayerGameData();
                top.Top.Add(selfData);
            }
            if (selfData != null)
            {
                UpdateSelf(ref selfData);
            }

            // Sorts descending by PlayerGameData's own comparison. When two different users have
            // equal ratings, the current player is placed first; otherwise the comparison result
            // decides.
            top.Top.Sort((l, r) =>
            {
                if (l.Rating != r.Rating || l.UserId == r.UserId)
                {
                    return -l.CompareTo(r);
                }

                if (l.UserId == _logic.Data.self.userId)
                {
                    return -1;
                }

                if (r.UserId == _logic.Data.self.userId)
                {
                    return 1;
                }

                return -l.CompareTo(r);
            });

            // update placements
            UpdatePlacementChanges(topType);
        }

        /// <summary>
        /// Overwrites the row with current player and clan data. This keeps the player's row
        /// current even when the server list is older.
        /// </summary>
        private void UpdateSelf(ref PlayerGameData ourData)
        {
            ourData.Init(_logic.Data.self, _logic.Clan);
        }

        /// <summary>
        /// Same placement-change rule as UpdateNpcChainTop, but rows are identified by MapId.
        /// CachedTop is filled from PlayerPrefs only while null and is not replaced by the new
        /// order here. Within one TopInstance, changes are therefore measured against the first
        /// order read this session, while PlayerPrefs receives the latest order.
        /// </summary>
        private void UpdatePlacementChanges(TopType topType)
        {
            TopInstance top = _tops[topType];
            if (top.CachedTop == null)
            {
                string topceData = PlayerPrefs.GetString(top.CachedTopKey, string.Empty);
                if (!string.IsNullOrEmpty(topceData))
                {
                    top.CachedTop = JsonReader.Deserialize<string[]>(topceData).ToList();
                }
            }

            for (var i = 0; i < top.Top.Count; i++)
            {
                var info = top.Top[i];
                if (top.CachedTop == null || !top.CachedTop.Contains(info.MapId))
                {
                    info.NewInTop = true;
                    info.TopPlacementChange = top.CachedTop == null ? 0 : (top.Top.Count - i);
                }
                else
                {
                    info.NewInTop = false;
                    info.TopPlacementChange = (top.CachedTop.IndexOf(info.MapId) - i);
                }
            }

            var newData = top.Top.Select(info => info.MapId).ToList();
            PlayerPrefs.SetString(top.CachedTopKey, JsonWriter.Serialize(newData));
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Loads game data for the friends of a platform the player is logged in to. FriendsIdMap
        /// maps social ids to game user ids: the values are requested from the server, and the keys
        /// match the social friend records to find pictures. FriendsLoaded is raised even when the
        /// platform has no friends.
        /// </summary>
        private void OnFriendsLoaded(SocialPlatform platform)
        {
            if (!SocialManager.Instance.IsLoggedIn(platform))
            {
                return;
            }

            Dictionary<string, string> platformMap;
            if (!SocialManager.Instance.FriendsIdMap.TryGetValue(platform, out platformMap))
            {
                return;
            }

            var friendsData = SocialManager.Instance.GetFriendsData(platform).ToList();

            string[] users = platformMap.Values.ToArray();
            if (users.Length == 0)
            {
                if (FriendsLoaded != null)
                {
                    FriendsLoaded();
                }

                return;
            }

            var infoRequest = new PlayerInfoRequest<PlayerInfoResult>(users);
            infoRequest.Complete += infoTask =>
            {
                foreach (var playerInfo in infoRequest.PlayerInfos)
                {
                    // Reverse lookup from the returned user id to the social id. First throws if
                    // the id is absent from the map or the social friend list.
                    string socialId = platformMap.First(i => i.Value == playerInfo.Key).Key;
                    var socialData = friendsData.First(d => d.Id == socialId);

                    PlayerGameData player;
                    if (_friends.TryGetValue(playerInfo.Key, out player))
                    {
                        // For an existing friend, platform and picture are replaced only when this
                        // load comes from the InApp platform; other platforms leave them as first
                        // set. Name, rating, experience and map are refreshed from the server
                        // either way.
                        if (platform == SocialPlatform.InApp)
                        {
                            player.Platform = platform;
                            player.PictureUrl = socialData.PictureUrl;
                        }
                        player.Name = playerInfo.Value.Name;
                        player.Rating = playerInfo.Value.Rating;
                        player.Experience = playerInfo.Value.Experience;
                        player.MapId = playerInfo.Value.MapId;
                    }
                    else
                    {
                        _friends[playerInfo.Key] = new PlayerGameData
                        {
                            Platform = platform,
                            PictureUrl = socialData.PictureUrl,
                            UserId = playerInfo.Key,
                            Name = playerInfo.Value.Name,
                            Rating = playerInfo.Value.Rating,
                            Experience = playerInfo.Value.Experience,
                            MapId = playerInfo.Value.MapId
                        };
                    }
                }

                // The friends top is rebuilt from all accumulated friends, not just this
                // platform's, and is not sorted here; sorting happens in GetFriendsTop via
                // UpdateTop.
                _tops[TopType.Friends].Top = _friends.Values.ToList();

                if (FriendsLoaded != null)
                {
                    FriendsLoaded();
                }
            };
            infoRequest.Error += request =>
                GameStateManager.ReloadAppDialog(
                    new ComplexErrorCode(GameErrorCode.PlayerInfoError, request.ErrorCode),
                    false);

            infoRequest.Start();
        }

        /// <summary>
        /// Get users points from tournament opponents
        /// </summary>
        /// <param name="opponents">List of opponents userIds</param>
        /// <param name="callback">Action, called with opponents data gathered from the servers</param>
        public TaskQueue<IRatingTask> GetTournamentTop(string[] opponents, Action<List<PlayerGameData>> callback)
        {
            // The tournament is identified by an MD5 hash of the comma-joined opponent ids. Any
            // change in the set or its order yields a new id, which discards the saved placement
            // order so changes are not computed against a different tournament.
            string id = Md5.GetHash(string.Join(",", opponents));

            bool forceUpdate = PlayerPrefs.GetString(TournamentIdPrefsKey) != id;
            if(forceUpdate)
            {
                PlayerPrefs.DeleteKey(_tops[TopType.Tournament].CachedTopKey);
                PlayerPrefs.DeleteKey(TournamentIdPrefsKey);
                PlayerPrefs.Save();
            }
            
            int timeout = Config.Instance.TournamentTimeout > 0 ? Config.Instance.TournamentTimeout : 600;

            TopInstance top = _tops[TopType.Tournament];
            // Refetches when the tournament changed, nothing is cached, or the timeout has passed
            // since the last request. Otherwise the cached list is refreshed locally and handed to
            // the callback synchronously, and the method returns null.
            if(forceUpdate || top.Top == null || (Time.time > _lastTournamentRequestTime.GetValueOrDefault() + timeout) )
            {
                var playerInfoRequest = new LoadPlayerInfoTask(opponents);
                
                var ratingRequest = new TaskQueue<IRatingTask>(1, TaskQueueMode.OnceOnChain);
                
                ratingRequest.Complete += task =>
                {
                    Dictionary<string, PlayerInfoResult> playerInfos = playerInfoRequest.PlayerInfos;
                    List<PlayerGameData> result = new List<PlayerGameData>();
                    // Results follow the opponent order, and ids the server did not return are
                    // logged and left out. They are then sorted by rating descending before
                    // UpdateTop inserts the player and re-sorts.
                    foreach (var userId in opponents)
                    {
                        PlayerInfoResult info;
                        if (playerInfos.TryGetValue(userId, out info))
                        {
                            result.Add(new PlayerGameData(userId, info));
                        }
                        else
                        {
                            Tracer.LogError("No player info received for userId = " + userId, TagType.Social);
                        }
                    }
                    // sort by rating
                    result.Sort((a, b) => b.Rating.CompareTo(a.Rating));
                    top.Top = result;

                    // The tournament id is saved only after a successful load, so an interrupted
                    // load keeps forceUpdate true on the next call.
                    PlayerPrefs.SetString(TournamentIdPrefsKey, id);
                    UpdateTop(TopType.Tournament);
                    if (callback != null)
                    {
                        callback(result);
                    }
                };
                // Unlike the other tops, a tournament failure only logs a warning, and the
                // callback is not invoked.
                ratingRequest.Error += request =>
                {
                    Tracer.LogWarning("Error requesting tournament top", TagType.Social);
                };
                ratingRequest.Add(playerInfoRequest);
                
                ratingRequest.Start();

                // Set when the request starts, not when it finishes, so the timeout runs from the
                // attempt.
                _lastTournamentRequestTime = Time.time;

                return ratingRequest;
            }

            UpdateTop(TopType.Tournament);
            if (callback != null)
            {
                callback(top.Top);
            }
            return null;
        }

        /// <summary>
        /// Get users points from clan members
        /// </summary>
        /// <param name="clanId">Clan id</param>
        /// <param name="members">List of clan memeber userIds</param>
        /// <param name="forceUpdate">Force update</param>
        /// <param name="callback">Action, called with opponents data gathered from the servers</param>
        public TaskQueue<IRatingTask> GetClanTop(
            string clanId,
            string[] members,
            bool forceUpdate,
            Action<List<PlayerGameData>> callback)
        {
            // Switching to another clan wipes the saved placement order and the cached list, which
            // forces a reload below even without forceUpdate.
            string currentId = PlayerPrefs.GetString(ClanIdPrefsKey);
            if (currentId != clanId && _tops.ContainsKey(TopType.Clan))
            {
                PlayerPrefs.DeleteKey(_tops[TopType.Clan].CachedTopKey);
                PlayerPrefs.DeleteKey(ClanIdPrefsKey);
                PlayerPrefs.Save();
                _tops[TopType.Clan].Top = null;
            }

            TopInstance top = _tops[TopType.Clan];
            if (top.Top == null || forceUpdate)
            {
                var playerInfoRequest = new LoadPlayerInfoTask(members);
                var ratingRequest = new TaskQueue<IRatingTask>(1, TaskQueueMode.OnceOnChain);

                ratingRequest.Complete += task =>
                {
                    Dictionary<string, PlayerInfoResult> playerInfos = playerInfoRequest.PlayerInfos;
                    List<PlayerGameData> result = new List<PlayerGameData>();
                    foreach (var userId in members)
                    {
                        PlayerInfoResult info;
                        if (playerInfos.TryGetValue(userId, out info))
                        {
                            result.Add(new PlayerGameData(userId, info));
                        }
                        else
                        {
                            Tracer.LogError("No player info received for userId = " + userId, TagType.Social);
                        }
                    }
                    // sort by rating
                    result.Sort((a, b) => b.Rating - a.Rating);
                    top.Top = result;

                    PlayerPrefs.SetString(ClanIdPrefsKey, clanId);
                    UpdateTop(TopType.Clan);

                    if (callback != null)
                    {
                        callback(result);
                    }
                };

                ratingRequest.Error += request => GameStateManager.ReloadAppDialog(
                        new ComplexErrorCode(GameErrorCode.PlayerInfoError),
                        false);

                // The clean-logs server command is queued ahead of the member info request, so the
                // member data is read after that command has been handled.
                ratingRequest.Add(new IRatingServerCommandTaskWrapper(_logic.ServerCommands.TryToCleanLogs(clanId, null)));
                ratingRequest.Add(playerInfoRequest);
                ratingRequest.Start();

                return ratingRequest;
            }

            UpdateTop(TopType.Clan);
            if (callback != null)
            {
                callback(top.Top);
            }
            return null;
        }

        /// <summary>
        /// Get users points from clan donate
        /// </summary>
        /// <param name="forceUpdate">Force update</param>
        /// <param name="callback">Action, called with opponents data gathered from the servers</param>
        public TaskQueue<IRatingTask> GetClanDonateTop(
            bool forceUpdate,
            Action<List<ClanBankTopMemberData>> callback)
        {
            // Same clan-change reset as GetClanTop, but keyed on the player's current clan id.
            string currentId = PlayerPrefs.GetString(ClanIdDonatePrefsKey);
            if (currentId != _logic.Clan.id && _tops.ContainsKey(TopType.ClanDonate))
            {
                PlayerPrefs.DeleteKey(_tops[TopType.ClanDonate].CachedTopKey);
                PlayerPrefs.DeleteKey(ClanIdDonatePrefsKey);
                PlayerPrefs.Save();
                _tops[TopType.ClanDonate].Top = null;
            }

            TopInstance top = _tops[TopType.ClanDonate];
            if (top.Top == null || forceUpdate)
            {
                // The logs task also serves as the user list provider for the info task. It is
                // queued first so its users are available when the info task starts and calls
                // GetUsers.
                var clanLogsRequest = new LoadClanLogsTask<DonateLog>();
                var playerInfoRequest = new LoadPlayerInfoTask(clanLogsRequest);
                var ratingRequest = new TaskQueue<IRatingTask>(1, TaskQueueMode.OnceOnChain);

                ratingRequest.Complete += task =>
                {
                    CreateClanDonateMemberData(playerInfoRequest.GetUsers(), playerInfoRequest, top, clanLogsRequest.Request.ClanLogs, callback);
                };

                ratingRequest.Error += request => GameStateManager.ReloadAppDialog(
                        new ComplexErrorCode(GameErrorCode.PlayerInfoError),
                        false);

                ratingRequest.Add(clanLogsRequest);
                ratingRequest.Add(playerInfoRequest);
                ratingRequest.Start();

                return ratingRequest;
            }

            // Cached path: the rows are cast to ClanBankTopMemberData, which holds only when they
            // were built by CreateClanDonateMemberData as ClanDonateMemberData.
            UpdateTop(TopType.ClanDonate, false);
            if (callback != null)
            {
                callback(top.Top.ConvertAll(x => (ClanBankTopMemberData) x));
            }
            return null;
        }

        private string[] GetUniqueUserIds(List<DonateLog> logs)
        {
            HashSet<string> users = new HashSet<string>(_logic.Clan.members.Keys);

            foreach (DonateLog log in logs)
            {
                users.Add(log.userId);
            }

            return users.ToArray();
        }

        /// <summary>
        /// Builds one ClanDonateMemberData per user with returned info, and logs users without it.
        /// Donation experience comes from the clan member's donate count. The list is stored
        /// without its own sort, since UpdateTop sorts it.
        /// </summary>
        private void CreateClanDonateMemberData(string[] members, LoadPlayerInfoTask playerInfoRequest, TopInstance top, List<DonateLog> logs, Action<List<ClanBankTopMemberData>> callback)
        {
            Dictionary<string, PlayerInfoResult> playerInfos = playerInfoRequest.PlayerInfos;
            List<PlayerGameData> result = new List<PlayerGameData>();
            foreach (var userId in members)
            {
                PlayerInfoResult info;
                if (playerInfos.TryGetValue(userId, out info))
                {
                    result.Add(new ClanDonateMemberData(userId, GetClanDonateExp(userId, logs), info));
                }
                else
                {
                    Tracer.LogError("No player info received for userId = " + userId, TagType.Social);
                }
            }
            top.Top = result;

            PlayerPrefs.SetString(ClanIdDonatePrefsKey, _logic.Clan.id);
            UpdateTop(TopType.ClanDonate, false);

            if (callback != null)
            {
                callback(result.ConvertAll(x => (ClanBankTopMemberData) x));
            }
        }

        /// <summary>
        /// Users no longer in the clan, or members without a donate count, score 0.
        /// </summary>
        private int GetClanDonateExp(string userId, List<DonateLog> logs)
        {
            if (_logic.Clan.members.ContainsKey(userId))
            {
                var clanMember = _logic.Clan.members[userId];
                if (clanMember.donateCount != null)
                    return _logic.Queries.ClanDonateResourcesToExp(clanMember.donateCount);
            }
            return 0;
        }


        /// <summary>
        /// Get users points from clan speedup
        /// </summary>
        /// <param name="forceUpdate">Force update</param>
        /// <param name="callback">Action, called with opponents data gathered from the servers</param>
        public TaskQueue<IRatingTask> GetClanSpeedupTop(
            bool forceUpdate,
            Action<List<ClanBankTopMemberData>> callback)
        {
            // Same clan-change reset as the donate top, for the speedup keys.
            string currentId = PlayerPrefs.GetString(ClanIdSpeedupPrefsKey);
            if (currentId != _logic.Clan.id && _tops.ContainsKey(TopType.ClanSpeedup))
            {
                PlayerPrefs.DeleteKey(_tops[TopType.ClanSpeedup].CachedTopKey);
                PlayerPrefs.DeleteKey(ClanIdSpeedupPrefsKey);
                PlayerPrefs.Save();
                _tops[TopType.ClanSpeedup].Top = null;
            }

            TopInstance top = _tops[TopType.ClanSpeedup];
            if (top.Top == null || forceUpdate)
            {
                // As in the donate top, the logs task supplies the user list for the info task and
                // is queued first.
                var clanLogsRequest = new LoadClanLogsTask<SpeedupLog>();
                var playerInfoRequest = new LoadPlayerInfoTask(clanLogsRequest);
                var ratingRequest = new TaskQueue<IRatingTask>(1, TaskQueueMode.OnceOnChain);

                ratingRequest.Complete += task =>
                {
                    CreateClanSpeedupMemberData(playerInfoRequest.GetUsers(), playerInfoRequest, top, clanLogsRequest.Request.ClanLogs, callback);
                };

                ratingRequest.Error += request => GameStateManager.ReloadAppDialog(new ComplexErrorCode(GameErrorCode.PlayerInfoError), false);

                ratingRequest.Add(clanLogsRequest);
                ratingRequest.Add(playerInfoRequest);
                ratingRequest.Start();

                return ratingRequest;
            }

            // Cached path, with the same cast as the donate top; the rows were built as
            // ClanSpeedupMemberData.
            UpdateTop(TopType.ClanSpeedup, false);
            if (callback != null)
            {
                callback(top.Top.ConvertAll(x => (ClanBankTopMemberData) x));
            }
            return null;
        }

        private string[] GetUniqueUserIds(List<SpeedupLog> logs)
        {
            HashSet<string> users = new HashSet<string>(_logic.Clan.members.Keys);

            foreach (SpeedupLog log in logs)
            {
                users.Add(log.userId);
            }

            return users.ToArray();
        }

        /// <summary>
        /// Mirrors CreateClanDonateMemberData, using the member's raw speedup count as the amount.
        /// </summary>
        private void CreateClanSpeedupMemberData(string[] members, LoadPlayerInfoTask playerInfoRequest, TopInstance top, List<SpeedupLog> logs, Action<List<ClanBankTopMemberData>> callback)
        {
            Dictionary<string, PlayerInfoResult> playerInfos = playerInfoRequest.PlayerInfos;
            List<PlayerGameData> result = new List<PlayerGameData>();
            foreach (var userId in members)
            {
                PlayerInfoResult info;
                if (playerInfos.TryGetValue(userId, out info))
                {
                    result.Add(new ClanSpeedupMemberData(userId, GetClanSpeedupAmount(userId, logs), info));
                }
                else
                {
                    Tracer.LogError("No player info received for userId = " + userId, TagType.Social);
                }
            }
            top.Top = result;

            PlayerPrefs.SetString(ClanIdSpeedupPrefsKey, _logic.Clan.id);
            UpdateTop(TopType.ClanSpeedup, false);

            if (callback != null)
            {
                callback(result.ConvertAll(x => (ClanBankTopMemberData) x));
            }
        }

        /// <summary>
        /// Non-members and members without a speedup count score 0.
        /// </summary>
        private long GetClanSpeedupAmount(string userId, List<SpeedupLog> logs)
        {
            if (_logic.Clan.members.ContainsKey(userId))
            {
                var clanMember = _logic.Clan.members[userId];
                if(clanMember.speedupCount != null)
                    return (long)clanMember.speedupCount;
            }
            return 0;
        }


        /// <summary>
        /// Wraps GetClanTop with the map's keys as members, so its caching, clan-change reset and
        /// return value apply. Each loaded row is paired with its member entry through creator.
        /// Rows whose user is not in clanMembers are dropped, which includes the player's row when
        /// UpdateTop added it for a non-member. callback must not be null.
        /// </summary>
        public TaskQueue<IRatingTask> GetClanMemberTop<T1, T2>(
            string clanId,
            Dictionary<string, T1> clanMembers,
            bool forceUpdate,
            Func<PlayerGameData, T1, T2> creator,
            Action<List<T2>> callback)
        {
            return GetClanTop(clanId, clanMembers.Keys.ToArray(), forceUpdate, playerGameDatas =>
            {
                var res = new List<T2>();

                foreach (var gameData in playerGameDatas)
                {
                    if (clanMembers.ContainsKey(gameData.UserId))
                    {
                        var member = clanMembers[gameData.UserId];

                        res.Add(creator(gameData, member));
                    }
                }

                callback(res);
            });
        }

        /// <summary>
        /// Returns the manager to its constructed state, including subscribers of its events.
        /// In-flight requests are only forgotten, not stopped, and their handlers may still write
        /// into the cleared dictionaries. PlayerPrefs entries are kept. Init must be called again
        /// to restore the converters' subscriptions.
        /// </summary>
        public void Reset()
        {
            FriendsLoaded = null;
            GlobalTopLoaded = null;
            RegionalTopLoaded = null;

            _friends.Clear();
            _npcChainTops.Clear();
            _cachedNpcChainTops.Clear();
            _requests.Clear();
            _lastNpcChainsRequestTimes.Clear();

            _lastTournamentRequestTime = null;

            ResetTops();

            SocialManager.Instance.FriendsLoaded -= OnFriendsLoaded;
            SocialManager.Instance.LoggedOut -= OnLoggedOut;
        }
    }
}
