/*
 * Routes rewarded-video and offerwall ads from configured providers to named placements. When the
 * container is set, it creates providers from the data center's provider table, wires their
 * availability, closed and reward events, then groups ad content options by placement type in
 * ascending priority and starts wait timers for options still cooling down. Queries and shows walk
 * a placement's options in that order and take the first one whose provider reports it ready and
 * whose shared-logic check passes at the current time. Provider callbacks and claims feed back
 * into OnAdAvailableEvent, OnRewardEvent and OnAdClosedEvent, and a watch or claim restarts the
 * option's wait timer. View counts and spawn times live in the shared logic; this class keeps only
 * lookup tables and timers.
 */
namespace Evtedor.Ads
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Elravan.Common;
    using Elravan.Configuration;
    using Elravan.Log;
    using Elravan.Utils;
    using Elravan.Gui;
    using Elravan.Locale;
    using Elravan.Network;
    using Elravan.Resources;
    using Elravan.Server;
    using Evtedor.Gui;
    using Evtedor.SharedLogic;
    using Evtedor.Statistic;
    using Evtedor.Statistic.Events;
    using Evtedor.Utils;

    using Services.ModelServices;
    using Services.ViewServices;

    using lanvetor;
    using lanvetor.evtedor.defData;
    using lanvetor.evtedor.gameData;
    using lanvetor.evtedor.prizeReward;

    using UnityEngine;

    public class AdsManager : ServiceBase, IAdsManager
    {
        /// <summary>
        /// Set in OnContainerSet and returned by Instance; if several managers get a container, the
        /// last one wins.
        /// </summary>
        private static AdsManager _instance;
        /// <summary>
        /// Keyed by placement type string, which must equal an AdPlacements name for the enum-based
        /// lookups to find it; each list is sorted by ascending priority at the end of Init.
        /// </summary>
        private Dictionary<string, Placement> _placements;
        /// <summary>
        /// Content options by id, used by timer ticks and ClaimReward to get back from an id to its
        /// definition.
        /// </summary>
        private Dictionary<string, AdContentOptionDef> _adContentOptions;
        /// <summary>
        /// At most one wait timer per content id; an entry is removed once a tick finds that id's
        /// wait time at zero.
        /// </summary>
        private Dictionary<string, Timer> _timers;

        /// <summary>
        /// Args of the last show that found a usable option; a null argument is replaced by an
        /// empty dictionary, so the show callback can read Count.
        /// </summary>
        private Dictionary<string, int> _lastAdArgs;

        /// <summary>
        /// Resolved from the container on every access; all provider lookups here match on the
        /// Provider string.
        /// </summary>
        private IEnumerable<IAdProvider> _providers
        {
            get { return UseMany<IAdProvider>(); }
        }

        private class Placement
        {
            public string Name = string.Empty;
            public List<AdContentOptionDef> options = new List<AdContentOptionDef>();
        }

        /// <summary>
        /// Member names double as placement type strings: ToString builds dictionary keys, and
        /// Enum.Parse turns def strings back, which throws for a placementType that is not a
        /// member.
        /// </summary>
        public enum AdPlacements
        {
            WinWithCasualty,
            WinNoCasualty,
            LoseWithCasualty,
            LoseNoCasualty,
            Boat,
            Offerwall,
            HireSpeedup,
            BuildingSpeedup,
            SquadsSpeedup,
            MainScreenOfferwall,
        }

        /// <summary>
        /// Arguments are the placement type string and whether it can now be shown; Trig111 raises
        /// it with a null placement.
        /// </summary>
        public event Action<string, bool> OnAdAvailableEvent;

        public event Action<string> OnRewardEvent;

        public event Action OnAdClosedEvent;
       
        public AdsManager()
        {
        }

        /// <summary>
        /// Init runs only from here, so the dictionaries are null and every query would throw
        /// before the container is set.
        /// </summary>
        public override void OnContainerSet()
        {
            base.OnContainerSet();

            _instance = this;

            Init();
        }

        protected override void OnDispose()
        {
            base.OnDispose();
           
            // Undoes the VideoRewardReceived subscription made in Init.
            Use<ISharedLogic>().VideoRewardReceived -= DoRewardEvent;
        }

        private void Init()
        {
            Tracer.Log("ads init");
            
            // Rewards reported by the shared logic reach OnRewardEvent through this handler,
            // besides the direct call in RegisterReward.
            Use<ISharedLogic>().VideoRewardReceived += DoRewardEvent;
            
            _placements = new Dictionary<string, Placement>();

            _adContentOptions = new Dictionary<string, AdContentOptionDef>();
            _timers = new Dictionary<string, Timer>();

            // creating providers
            foreach (var provider in Use<IDataCenter>().Defs.ads.providers)
            {
                // The provider table maps a provider key to an enabled flag; disabled keys create
                // nothing.
                if (!provider.Value)
                {
                    continue;
                }
                
                if (!Use<IAdsProviderChecker>().IsPoviderAbailble(provider.Key))
                {
                    continue;
                }

                Tracer.Log(string.Format("try create porvider:{0}",provider.Key));
                
                // Keys with no case in CreateProvider give null and are skipped.
                var prov = CreateProvider(provider.Key);
                if (prov == null)
                {
                    continue;
                }
                
                Tracer.Log(string.Format("porvider created:{0}", provider.Key));
                // Handlers are attached before the provider's Init, so events raised during its
                // init already reach this manager.
                prov.AdAvailableEvent += OnAdAvailable;
                prov.AdClosedEvent += OnAdClosed;
                prov.RewardEvent += OnReward;
                prov.Init();
            }

            // fill placements
            foreach (var adContent in Use<IDataCenter>().Defs.ads.adContentOptions)
            {
                // The first option of a placement type creates its Placement entry.
                if (!_placements.ContainsKey(adContent.placementType))
                {
                    _placements[adContent.placementType] = new Placement();
                }
                _placements[adContent.placementType].options.Add(adContent);

                // If no registered provider has this name, the option stays in the placement list
                // but no provider receives it, and later lookups skip it.
                var prov = _providers.FirstOrDefault(a => a.Provider == adContent.adProvider);
                if (prov != null)
                {
                    prov.AddContentOption(adContent);
                }

                // A repeated id overwrites the lookup entry, while both options stay in the
                // placement list.
                _adContentOptions[adContent.id] = adContent;
                
                // Starts a timer only for options that have a spawn time and are still waiting.
                StartAdWaitTimer(adContent);
            }

            // sort by priority
            foreach (var p in _placements)
            {
                // Lower priority values come first; for example priorities 3, 1, 2 are tried in
                // the order 1, 2, 3.
                p.Value.options.Sort((x, y) => x.priority - y.priority);
            }
        }

        /// <summary>
        /// Maps a config provider key to its service; any other key gives null.
        /// </summary>
        private IAdProvider CreateProvider(string name)
        {
            switch (name)
            {
                case "testVideoAd":
                    return Use<ITestVideoAdManager>();
                case "fyberVideoAd":
                    return Use<IFyberVideoAdManager>();
                case "fyberOfferwall":
                    return Use<IFyberOfferwallManager>();
                case "testAdOfferwall":
                    return Use<ITestOfferwallManager>();
                case "ironSourceAdVideo":
                    return Use<IIronSourceVideoAdService>();
                case "ironSourceOfferwall":
                    return Use<IIronSourceOfferwallService>();
            }
            return null;
        }

        /// <summary>
        /// True when at least one option of the placement can be shown right now.
        /// </summary>
        public bool IsAdAvailable(AdPlacements placement)
        {
            return GetAvailablePlacement(placement) != null;
        }

        /// <summary>
        /// Returns the first option, in priority order, that passes all three checks, or null;
        /// every failure also logs the reasons built by ReasonCantWatch.
        /// </summary>
        public AdContentOptionDef GetAvailablePlacement(AdPlacements placement)
        {
            if (Use<IDataCenter>() == null)
            {
                return null;
            }

            string strPlacement = placement.ToString();

            Tracer.Log("Cont " + strPlacement + " " + _placements.ContainsKey(strPlacement), (TagType)Tags.Ads);

            if (_placements.ContainsKey(strPlacement))
            {
                foreach (var placementOption in _placements[strPlacement].options)
                {
                    var prov = _providers.FirstOrDefault(a => a.Provider == placementOption.adProvider);
                    // Three checks in order: a provider with this name exists, it has an ad ready
                    // for the option, and the shared logic allows the option at the current time.
                    if (prov != null && prov.IsAdAvailable(placementOption) && Use<ISharedLogic>().Queries.IsAdAvailable(placementOption.id, Use<ISharedLogic>().TimeProvider.GetTime()))
                    {
                        Tracer.Log(string.Format("AD placment can be used:{0} by {1} ", placement, prov.Provider));
                        return placementOption;
                    }
                }
            }
            Tracer.Log(string.Format("AD placment can't be used:\r\n{0}", ReasonCantWatch(placement)));
            return null;
        }

        /// <summary>
        /// Repeats the three checks of GetAvailablePlacement for every option and records the first
        /// one that fails, so a log shows why no option was picked.
        /// </summary>
        private string ReasonCantWatch(AdPlacements placement)
        {
            if (!_placements.ContainsKey(placement.ToString()))
            {
                return "placment not registred:" + placement;
            }
            var reasons = new StringBuilder();
            foreach (var placementOption in _placements[placement.ToString()].options)
            {
                // Each option is checked inside its own try so one failing lookup still leaves the
                // others in the report.
                try
                {
                    var prov = _providers.FirstOrDefault(a => a.Provider == placementOption.adProvider);
                    if (prov == null)
                    {
                        reasons.Append(string.Format("provider '{0}' not available for '{1}'\r\n'", placementOption.adProvider, placement.ToString()));
                        continue;
                    }
                    if (!prov.IsAdAvailable(placementOption))
                    {
                        reasons.Append(string.Format("provider '{0}' dont ready for'{1}'\r\n'", placementOption.adProvider, placement.ToString()));
                        continue;
                    }
                    if (!Use<ISharedLogic>().Queries.IsAdAvailable(placementOption.id, Use<ISharedLogic>().TimeProvider.GetTime()))
                    {
                        reasons.Append(string.Format("Logic dont ready for'{0}'\r\n'", placement.ToString()));
                        reasons.Append(string.Format("Time left: {0}\r\n", Use<ISharedLogic>().Queries.AdWaitTimeLeft(placementOption.id, Use<ISharedLogic>().TimeProvider.GetTime())));
                        // When the shared logic blocks an option, its view count and spawn time
                        // are added, with -1 marking absent data.
                        var videoData = Use<ISharedLogic>().Data.self.rewardedVideoData;
                        var tempCount = (videoData != null && videoData.videoOffersViewCounts != null && videoData.videoOffersViewCounts.ContainsKey(placementOption.id)) ? videoData.videoOffersViewCounts[placementOption.id] : -1;
                        reasons.Append(string.Format("Count: {0}\r\n", tempCount));
                        var tempTimeSpawn = (videoData != null && videoData.videoOfferSpawnTimes != null && videoData.videoOfferSpawnTimes.ContainsKey(placementOption.id)) ? videoData.videoOfferSpawnTimes[placementOption.id] : -1d;
                        reasons.Append(string.Format("TimeSpawn: {0}\r\n", tempTimeSpawn));
                        continue;
                    }
                    // Reached only when every check passed for this option.
                    reasons.Append(string.Format("MUST BE USED '{0}' for'{1}'\r\n'", placementOption.adProvider, placement.ToString()));
                }
                catch (Exception e)
                {
                    Tracer.LogError(e);
                }
            }
            return reasons.ToString();
        }

        /// <summary>
        /// Returns true when the option has a spawn time and positive time left, even if a timer
        /// already runs; OnAdClosed and OnClaimed use that result to announce a placement going
        /// unavailable.
        /// </summary>
        private bool StartAdWaitTimer(AdContentOptionDef contentOption)
        {
            if (contentOption != null && contentOption.spawnTime != null)
            {
                double timeLeft = Use<ISharedLogic>().Queries.AdWaitTimeLeft(contentOption.id, Use<ISharedLogic>().TimeProvider.GetTime());
                if (timeLeft > 0)
                {
                    // A running timer is kept rather than replaced; only a missing or null entry
                    // gets a new one.
                    if (!_timers.ContainsKey(contentOption.id) || _timers[contentOption.id] == null)
                    {
                        // Time left is divided by 1000 and padded by 2, so 30000 gives a delay of
                        // 32; the padding lets the wait time read zero when the tick runs.
                        float delay = (float)(timeLeft/1000f) + 2;
                        _timers[contentOption.id] = Timer.Create(delay, OnAdWaitTimerTick);
                    }
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Whichever timer fires, all timers are rechecked; each whose option's wait has ended is
        /// removed, and listeners hear the placement became available if its provider is ready.
        /// </summary>
        private void OnAdWaitTimerTick()
        {
            Tracer.Log("OnAdWaitTimerTick");

            // Keys are collected first because the dictionary cannot change while it is
            // enumerated.
            List<string> timersToRemove = new List<string>();

            foreach (var timer in _timers)
            {
                if (_adContentOptions.ContainsKey(timer.Key))
                {
                    var contentOption = _adContentOptions[timer.Key];
                    // The int cast truncates, so any value strictly between -1 and 1, such as 0.4,
                    // counts as zero.
                    if ((int)Use<ISharedLogic>().Queries.AdWaitTimeLeft(contentOption.id, Use<ISharedLogic>().TimeProvider.GetTime()) == 0)
                    {
                        timersToRemove.Add(timer.Key);
                        var prov = _providers.FirstOrDefault(a => a.Provider == contentOption.adProvider);
                        if (OnAdAvailableEvent != null && prov != null && prov.IsAdAvailable(contentOption))
                        {
                            OnAdAvailableEvent(contentOption.placementType, true);
                        }
                    }
                }
            }
            foreach (var timerToRemove in timersToRemove)
            {
                var timer = _timers[timerToRemove];
                // The timer is destroyed before its entry is removed, so it cannot fire again from
                // this table.
                Timer.DestroyTimer(ref timer);
                _timers.Remove(timerToRemove);
            }
        }

        /// <summary>
        /// Shows the first usable option of the placement in priority order and returns; if the
        /// placement is unknown or no option qualifies, nothing happens.
        /// </summary>
        public void ShowVideoAd(AdPlacements placement, Dictionary<string, int> args = null)
        {
            Tracer.Log("ShowVideoAd", (TagType)Tags.Ads);
            string strPlacement = placement.ToString();
            if (_placements.ContainsKey(strPlacement))
            {
                foreach (var contentOption in _placements[strPlacement].options)
                {
                    Tracer.Log((contentOption.adProvider + " " + Use<ISharedLogic>().Queries.IsAdAvailable(contentOption.id, Use<ISharedLogic>().TimeProvider.GetTime())), (TagType)Tags.Ads);
                    var prov = _providers.FirstOrDefault(a => a.Provider == contentOption.adProvider);
                    Tracer.Log((prov != null && prov.IsAdAvailable(contentOption) && Use<ISharedLogic>().Queries.IsAdAvailable(contentOption.id, Use<ISharedLogic>().TimeProvider.GetTime())), (TagType)Tags.Ads);

                    if (prov != null && prov.IsAdAvailable(contentOption)
                        && Use<ISharedLogic>().Queries.IsAdAvailable(contentOption.id, Use<ISharedLogic>().TimeProvider.GetTime()))
                    {
                        _lastAdArgs = args;
                        if(_lastAdArgs == null)
                        {
                            _lastAdArgs = new Dictionary<string, int>();
                        }
                        string mapItemArgsID = null;
                        // The map item id, if given, reaches the shared logic as a string;
                        // otherwise null is passed.
                        if (args != null && args.ContainsKey(SpeedupRewardAdWrapper.MapItemArgID))
                        {
                            mapItemArgsID = args[SpeedupRewardAdWrapper.MapItemArgID].ToString();
                        }

                        // The callback captures this option and its provider, so the ad shown is
                        // the one chosen here.
                        Action callback = () =>
                            {
                                Tracer.Log("StartWatchVideoAd " + contentOption.id + _lastAdArgs.Count, (TagType)Tags.Ads);
                                prov.Show(contentOption);
                            };
                        // Offerwall shows at once; every other placement hands the callback to the
                        // shared logic's StartWatchVideoAd instead.
                        if (placement == AdPlacements.Offerwall)
                        {
                            callback();
                        }
                        else
                        {
                            Use<ISharedLogic>().Commands.StartWatchVideoAd(contentOption.id, mapItemArgsID, callback);
                        }

                        // The watch-begin statistic is sent right after the show or hand-off,
                        // whether or not the callback has run yet.
                        var eBegin = StatisticSystem.CreateEvent<VideoOfferWatchBeginEvent>(false);
                        eBegin.ContentId = contentOption.id;
                        eBegin.AdProvider = contentOption.adProvider;
                        eBegin.PlacementType = contentOption.placementType;
                        StatisticSystem.StartWachingAdEvent(eBegin);

                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Shows a named content option of a named provider without the availability or
        /// shared-logic checks; an unknown provider or option does nothing.
        /// </summary>
        public void ShowVideoAd(string provider, string contentOption)
        {
            var prov = _providers.FirstOrDefault(a => a.Provider == provider);
            if (prov != null)
            {
                if (prov.ContentOptions.ContainsKey(contentOption))
                {
                    prov.Show(prov.ContentOptions[contentOption]);
                }
            }
        }

        /// <summary>
        /// Provider handler for availability changes of a list of options; it does nothing until
        /// the shared logic has data, and options the shared logic blocks are skipped either way.
        /// </summary>
        private void OnAdAvailable(List<AdContentOptionDef> placements, bool available)
        {
            if (Use<ISharedLogic>().Data == null)
            {
                return;
            }

            foreach (var placement in placements)
            {
                if (placement == null)
                {
                    continue;
                }
                
                if (!Use<ISharedLogic>().Queries.IsAdAvailable(placement.id, Use<ISharedLogic>().TimeProvider.GetTime()))
                {
                    continue;
                }

                // Available: sends a statistic and announces the placement as available.
                if (available)
                {
                    var adsEvent = StatisticSystem.CreateEvent<VideoOfferAvailibleEvent>(false);
                    adsEvent.ContentId = placement.id;
                    adsEvent.AdProvider = placement.adProvider;
                    adsEvent.PlacementType = placement.placementType;
                    StatisticSystem.SendEvent(adsEvent);

                    if (OnAdAvailableEvent != null)
                    {
                        // if ad is not available and we get event than it became available
                        OnAdAvailableEvent(placement.placementType, true);
                    }
                }
                else
                {
                    // Unavailable: the whole placement is checked again, since another option may
                    // still serve it, and false is announced only when none can.
                    var adPlacement = (AdPlacements)Enum.Parse(typeof(AdPlacements), placement.placementType);
                    if (!this.IsAdAvailable(adPlacement) && OnAdAvailableEvent != null)
                    {
                        // if ad is not available now than it is not
                        OnAdAvailableEvent(placement.placementType, false);
                    }
                }
            }
        }

        /// <summary>
        /// Provider reward handler: registers a reward of 0, and if that throws, reports the ad as
        /// closed unwatched so listeners still get OnAdClosedEvent.
        /// </summary>
        private void OnReward(AdContentOptionDef adContentOption)
        {
            Tracer.Log("On Ad Reward " + adContentOption.id + " reward type:" + adContentOption.rewardType, (TagType)Tags.Ads);

            try
            {
                RegisterReward(0, adContentOption);
            }
            catch (Exception e)
            {
                Debug.Log("OnReward Exception:" + e.Message + " \nCallstack:" + e.StackTrace);
                OnAdClosed(adContentOption, false);
            }

        }

        private void DoRewardEvent(string adContentId)
        {
            if (OnRewardEvent != null)
            {
                OnRewardEvent(adContentId);
            }
        }

        /// <summary>
        /// Raises OnRewardEvent, sends the watch-end statistic and shows any reward warnings; the
        /// reward amount is used only by the gold text.
        /// </summary>
        public void RegisterReward(int reward, AdContentOptionDef adContentOption)
        {
            DoRewardEvent(adContentOption.id);

            var adsEvent = StatisticSystem.CreateEvent<VideoOfferWatchEndEvent>(false);
            adsEvent.ContentId = adContentOption.id;
            adsEvent.AdProvider = adContentOption.adProvider;
            adsEvent.PlacementType = adContentOption.placementType;
            // A missing revenue is reported as 0.
            adsEvent.Revenue = adContentOption.revenue ?? 0.0;
            StatisticSystem.AdWatchedEvent(adsEvent);

            // picking reward text
            if (adContentOption.parameters.ContainsKey("reward_text"))
            {
                // The reward_text entry is a locale key formatted with the option's reward count
                // and resource.
                string rawString = Locale.TryGet(adContentOption.parameters["reward_text"], adContentOption.rewardCount, adContentOption.rewardResource);
                Use<IGuiManager>().ShowWarning(rawString);
            }

            if (adContentOption.parameters.ContainsKey("reward_text_with_gold"))
            {
                // The gold text is formatted with the reward argument, which is 0 on the OnReward
                // path.
                string rawString = Locale.TryGet(adContentOption.parameters["reward_text_with_gold"], reward);
                Use<IGuiManager>().ShowWarning(rawString);
            }
        }

        /// <summary>
        /// For a watched ad, restarts the wait timer, and if the option is now cooling down and the
        /// placement has no other usable option, announces it unavailable; the closed event is
        /// raised in every case.
        /// </summary>
        private void OnAdClosed(AdContentOptionDef adContentOption, bool isWatched)
        {
            Tracer.Log("On Ad Closed",(TagType)Tags.Ads);
            if (isWatched)
            {
                if (StartAdWaitTimer(adContentOption))
                {
                    AdPlacements placementType = (AdPlacements)Enum.Parse(typeof(AdPlacements), adContentOption.placementType);
                    if (OnAdAvailableEvent != null && !this.IsAdAvailable(placementType))
                    {
                        OnAdAvailableEvent(adContentOption.placementType, false);
                    }
                }
            }

            if (OnAdClosedEvent != null)
            {
                OnAdClosedEvent();
            }
        }

        /// <summary>
        /// Returns the prize pack the shared logic has already preprocessed, as requested by
        /// TryPreprocessRewards.
        /// </summary>
        public PrizeReward[] GetPrizePack(string adContentId)
        {
            var prizeRewards = Use<ISharedLogic>().Queries.GetPreprocessedPrizePack();
            return prizeRewards;
        }

        /// <summary>
        /// View count for the id, or 0 when the video data, its count table or the id is missing.
        /// </summary>
        int GetVideoOffersViewCounts(string  adContentId)
        {
            return Use<ISharedLogic>().Data.self.rewardedVideoData != null
                && Use<ISharedLogic>().Data.self.rewardedVideoData.videoOffersViewCounts != null
                && Use<ISharedLogic>().Data.self.rewardedVideoData.videoOffersViewCounts.ContainsKey(adContentId)
                ? Use<ISharedLogic>().Data.self.rewardedVideoData.videoOffersViewCounts[adContentId] : 0;
        }

        /// <summary>
        /// Picks a prize pack name by view count, going back to the first pack when the count is
        /// out of range; with 3 packs a count of 2 picks index 2 and a count of 5 picks index 0.
        /// </summary>
        string GetPrizePackName(string adContentId)
        {
            var counts = GetVideoOffersViewCounts(adContentId);
            if (counts >= Use<ISharedLogic>().Defs.videoOfferPrizePacks.Length || counts < 0)
            {
                counts = 0;
            }

            var prizePackName = Use<ISharedLogic>().Defs.videoOfferPrizePacks[counts];
            return prizePackName;
        }

        /// <summary>
        /// Asks the shared logic to preprocess a prize pack and passes the callback on.
        /// </summary>
        public void TryPreprocessRewards(string adContentId, Action cb)
        {
            Use<ISharedLogic>().Commands.PreprocessPrizePack(cb);
        }

        /// <summary>
        /// Claims the reward through the shared logic; in its callback an unknown id makes
        /// OnClaimed get null, which StartAdWaitTimer rejects, so nothing more happens for it.
        /// </summary>
        public void ClaimReward(string adContentId, Action<bool> cb)
        {
            Use<ISharedLogic>().Commands.RecieveVideoAdRewardSurprise(overhead =>
                {
                    if (adContentId != null)
                    {
                        AdContentOptionDef adContentOption;
                        _adContentOptions.TryGetValue(adContentId, out adContentOption);
                        OnClaimed(adContentOption);
                    }
                    if (cb != null)
                    {
                        // The callback gets true only when the response has at least one positive
                        // amount.
                        cb(overhead != null && overhead.Values.Any(amount => amount > 0)); // flag if interface should update
                    }
                });
        }

        /// <summary>
        /// Raises OnAdAvailableEvent with a null placement and false, so listeners must accept a
        /// null placement.
        /// </summary>
        public void Trig111()
        {
            if (OnAdAvailableEvent != null)
            {
                OnAdAvailableEvent(null, false);
            }
        }

        /// <summary>
        /// Same timer restart and unavailable announcement as a watched close, without raising
        /// OnAdClosedEvent.
        /// </summary>
        protected virtual void OnClaimed(AdContentOptionDef adContentOption)
        {
            if (StartAdWaitTimer(adContentOption))
            {
                AdPlacements placementType = (AdPlacements)Enum.Parse(typeof(AdPlacements), adContentOption.placementType);
                if (OnAdAvailableEvent != null && !this.IsAdAvailable(placementType))
                {
                    OnAdAvailableEvent(adContentOption.placementType, false);
                }
            }

            Tracer.Log("reward was claimed",(TagType)Tags.Ads);
        }

        /// <summary>
        /// Returns the manager stored in OnContainerSet, or null before any manager has a
        /// container.
        /// </summary>
        public static AdsManager Instance
        {
            get { return _instance; }
        }
    }
}
