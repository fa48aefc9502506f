/*
 * Keeps an in-memory cache of clan data paired with per-member details, and fetches missing or
 * stale entries from the server. GetClanInfo answers from the cache when it can; otherwise
 * RequestClanInfo gets the clan data and CreateClanInfo builds the member map, optionally loads
 * player profiles, then caches the result and reports it through a CancelableAction. HTTP requests
 * in flight are tracked per clan id so that StopRequestClanInfo can halt them. RequestClanInfoTask
 * wraps a forced lookup in the ICommonTask Start/Stop/Complete shape.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using Elravan.Server;
using Evtedor.Clans;
using Evtedor.Common;
using Evtedor.Server;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using Evtedor.Utils;

namespace Evtedor.Models
{
    public class ClanInfoManager
    {
        private readonly ISharedLogic _sharedLogic;

        public ClanInfoManager(ISharedLogic sharedLogic)
        {
            _sharedLogic = sharedLogic;
        }

        /// <summary>
        /// Returns the same CancelableAction that later receives the result, whether it is served
        /// at once from the cache or after requests finish. With forceRequest set, a cached entry
        /// is never used, even if it holds enough data.
        /// </summary>
        public ICancelable GetClanInfo(string clanId, bool requestFullData, Action<ClanInfo> onDone, bool forceRequest)
        {
            var clanInfo = _cachedClanInfos.Find(x => x.id == clanId);

            // Wrapping onDone lets the caller keep one handle for both the synchronous and the
            // asynchronous path.
            var cancelableAction = new CancelableAction<ClanInfo>(onDone);

            if (clanInfo != null)
            {
                // A cached entry only satisfies the lookup if no full data is asked for, or if it
                // already holds player profiles.
                if (!requestFullData || clanInfo.memberInfos.Values.Any(x => x.playerInfo != null))
                {
                    if (!forceRequest)
                    {
                        cancelableAction.Handle(clanInfo);
                        return cancelableAction;
                    }
                }

                // The entry is dropped before the new request, so the result cached by
                // CreateClanInfo takes its place rather than sitting beside it.
                _cachedClanInfos.Remove(clanInfo);
            }

            RequestClanInfo(clanId, requestFullData, cancelableAction);

            return cancelableAction;
        }

        public ClanInfo GetCachedClanInfo(string clanId)
        {
            // Returns null when the id is not cached, and never starts a request.
            return _cachedClanInfos.FirstOrDefault(x => x.id == clanId);
        }

        public class ClanInfo
        {
            public string id;
            public lanvetor.evtedor.clanData.ClanDataBase clanData;

            /// <summary>
            /// Keyed by user id; entries come from the roster, the war roster and profile results,
            /// so any of member, warMember or playerInfo may be null.
            /// </summary>
            public Dictionary<string, ClanMemberInfo> memberInfos = new Dictionary<string, ClanMemberInfo>();
        }

        public class ClanMemberInfo
        {
            public string userId;
            public lanvetor.evtedor.clanData.ClanMember member;
            public lanvetor.evtedor.clanData.ClanWarMember warMember;
            public PlayerInfoResult playerInfo;

            public ClanMemberInfo(string userId)
            {
                this.userId = userId;
            }
        }

        /// <summary>
        /// The cache is a list searched linearly by id. Entries are added only when a lookup
        /// completes and are removed only when GetClanInfo replaces them.
        /// </summary>
        private List<ClanInfo> _cachedClanInfos = new List<ClanInfo>();
        private Dictionary<string, List<HttpRequest>> _clanInfoRequests = new Dictionary<string, List<HttpRequest>>();

        private void RequestClanInfo(string clanId, bool requestFullData, CancelableAction<ClanInfo> onDone)
        {
            // A new list replaces any list left by an earlier lookup of the same id, so
            // StopRequestClanInfo reaches only the requests registered after this point.
            _clanInfoRequests[clanId] = new List<HttpRequest>();

            // When the shared logic already holds a clan with this id, its data is used directly
            // and no clan request is sent.
            if (_sharedLogic.Clan == null || _sharedLogic.Clan.id != clanId)
            {
                var request = new ClanInfoRequest(clanId);
                _clanInfoRequests[clanId].Add(request);

                request.Complete += requestIn =>
                {
                    lanvetor.evtedor.clanData.ClanDataBase clanData = ((ClanInfoRequest)requestIn).Info;
                    CreateClanInfo(clanData, clanId, onDone, requestFullData);
                };
                request.Error += requestIn =>
                {
                    // On failure the reload dialog is shown and onDone is not called.
                    GameStateManager.ReloadAppDialog(new ComplexErrorCode(GameErrorCode.PlayerInfoError), false);
                };

                request.Start();
            }
            else
            {
                CreateClanInfo(_sharedLogic.Clan, clanId, onDone, requestFullData);
            }
        }

        private void CreateClanInfo(lanvetor.evtedor.clanData.ClanDataBase clanData, string clanId, CancelableAction<ClanInfo> onDone, bool requestFullData = true)
        {
            // The member map starts from the clan roster, and war members are merged in next.
            // Example: roster {a, b} and war {b, c} give a with member only, b with both, and c
            // with warMember only.
            var clanInfo = new ClanInfo {id = clanId, clanData = clanData};

            foreach (var member in clanInfo.clanData.members.Values)
            {
                clanInfo.memberInfos[member.userId] = new ClanMemberInfo(member.userId);
                clanInfo.memberInfos[member.userId].member = member;
            }

            if (clanInfo.clanData.war != null)
            {
                foreach (var member in clanData.war.members.Values)
                {
                    if (!clanInfo.memberInfos.ContainsKey(member.userId))
                    {
                        clanInfo.memberInfos[member.userId] = new ClanMemberInfo(member.userId);
                    }

                    clanInfo.memberInfos[member.userId].warMember = member;
                }
            }

            if (requestFullData)
            {
                // Profiles are requested for every key gathered so far, including war-only
                // members. A result whose key is not yet in the map gets a new entry holding only
                // playerInfo.
                var request = RequestPlayerInfos(clanInfo.memberInfos.Keys.ToArray(), results =>
                {
                    foreach (var pair in results)
                    {
                        if (!clanInfo.memberInfos.ContainsKey(pair.Key))
                        {
                            clanInfo.memberInfos[pair.Key] = new ClanMemberInfo(pair.Key);
                        }

                        clanInfo.memberInfos[pair.Key].playerInfo = pair.Value;
                    }

                    // The tracking list is dropped before caching and callback, so a later
                    // StopRequestClanInfo for this id finds nothing to stop.
                    _clanInfoRequests.Remove(clanId);
                    _cachedClanInfos.Add(clanInfo);
                    onDone.Handle(clanInfo);
                });

                // This runs after RequestPlayerInfos has started the profile request. The list
                // may already have been removed by an overlapping lookup, in which case the
                // request is not registered.
                List<HttpRequest> clanRequests;
                if (_clanInfoRequests.TryGetValue(clanId, out clanRequests))
                {
                    clanRequests.Add(request);
                }
            }
            else
            {
                // Without full data no profile request is made, and the entry is cached and
                // delivered synchronously.
                _clanInfoRequests.Remove(clanId);
                _cachedClanInfos.Add(clanInfo);
                onDone.Handle(clanInfo);
            }
        }

        public void StopRequestClanInfo(string clanId)
        {
            if (!_clanInfoRequests.ContainsKey(clanId))
            {
                return;
            }

            var clanInfoRequests = _clanInfoRequests[clanId];

            foreach (var request in clanInfoRequests)
            {
                // Stopping cancels the HTTP requests only; the CancelableAction handed out by
                // GetClanInfo is left untouched here.
                request.Stop();
            }

            _clanInfoRequests.Remove(clanId);
        }

        private PlayerInfoRequest<PlayerInfoResult> RequestPlayerInfos(string[] users, Action<Dictionary<string, PlayerInfoResult>> onDone)
        {
            var request = new PlayerInfoRequest<PlayerInfoResult>(users);
            request.Complete += requestIn =>
            {
                Dictionary<string, PlayerInfoResult> playerInfoResults = ((PlayerInfoRequest<PlayerInfoResult>)requestIn).PlayerInfos;
                onDone(playerInfoResults);
            };
            // Shares the clan request's failure handling: a reload dialog, and the callback is
            // never invoked.
            request.Error += requestIn =>
            {
                GameStateManager.ReloadAppDialog(new ComplexErrorCode(GameErrorCode.PlayerInfoError), false);
            };
            request.Start();
            return request;
        }

        public class RequestClanInfoTask : ICommonTask
        {
            private readonly IDataCenter _dataCenter;
            private readonly string _clanId;
            private readonly bool _requestFullData;

            public RequestClanInfoTask(IDataCenter dataCenter, string clanId, bool requestFullData)
            {
                _dataCenter = dataCenter;
                _clanId = clanId;
                _requestFullData = requestFullData;
            }

            public ClanInfo ClanInfo { get; private set; }

            public void Start()
            {
                // forceRequest is always true, so every run of this task skips the cache and
                // replaces any cached entry for the clan.
                _dataCenter.ClanManager.GetClanInfo(_clanId, _requestFullData, OnDone, true);
            }

            private void OnDone(ClanInfo clanInfo)
            {
                ClanInfo = clanInfo;
                // Complete must be assigned before Start, because the cached-data path is not
                // taken here but the shared-logic path can finish synchronously inside Start.
                Complete(this);
            }

            public void Stop()
            {
                // Stops the HTTP requests tracked for the clan id; the Error callback is not
                // invoked.
                _dataCenter.ClanManager.StopRequestClanInfo(_clanId);
            }

            public Action<ICommonTask> Complete { get; set; }
            public Action<ICommonTask> Error { get; set; }
        }
    }
}
