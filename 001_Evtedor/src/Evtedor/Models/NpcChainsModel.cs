/*
 * Keeps client-side models for NPC chain events in step with the player's game data, and schedules
 * the timed work around them. The constructor only hooks data initialisation and chain spawns.
 * OnDataInited then builds squad and recovery-pack models per chain slot, forwards reward and
 * score changes through this class's events, and schedules the next chain start and the inbox
 * announcement with global ticks. When the start tick fires, UpdateNpcChains sends a command whose
 * callback schedules both again. Replacing the whole chains collection tears everything down
 * through Clear and rebuilds it, and Dispose cancels both ticks before the same teardown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using Elravan.Common;
using Evtedor.SharedLogic;
using Evtedor.Services.ModelServices;
using Evtedor.Statistic;
using Evtedor.Statistic.Events;

namespace Evtedor.Models
{
	public class NpcChainsModel : IDisposable
	{
		readonly ISharedLogic _logic;
		readonly IDataCenter _dataCenter;

		/// <summary>
		/// Squads and RecoveryPacks are built fresh by InitChainModels and set to null by Clear, so
		/// they are null before chain data arrives and after disposal.
		/// </summary>
		public Dictionary<string, NpcChainSquadModel> Squads { get; private set; }
        public Dictionary<string, NpcChainRecoveryPackModel> RecoveryPacks { get; private set; }
        /// <summary>
        /// Holds one ChainEvent per slot with OnChainStateChanged hooked to its stateChanged;
        /// entries change only through InitChainData or the removal path, which unhook the old
        /// handler first.
        /// </summary>
        public Dictionary<string, ChainEvent> ChainData { get; private set; }

        ITickEvent _startChainsTick;
		ITickEvent _postInboxTick;
		/// <summary>
		/// Start time of the tick held in _startChainsTick; HandleEventUpdateTick compares new
		/// candidate times against it to keep only the earliest.
		/// </summary>
		double _startChainsTickTime;

		public event Action<string, NpcChainSquadModel> NpcChainChanged;
		public event Action<string, int> ScorePointsChanged;
		public event Action NpcChainStateChanged;
		public event Action<int, NpcChainEventReward> NpcChainRewardAdded;
		
		/// <summary>
		/// Set from outside; the squad lookup, both cell lookups, GetMapItemStatModifier and
		/// StreakMilestoneAvailable all read it, so it must be set before they are called.
		/// </summary>
		public string LastOpenedNpcChainEventId;

		/// <summary>
		/// Nothing is built here; models are created once game data reports that it is initialised.
		/// </summary>
		public NpcChainsModel(ISharedLogic logic, IDataCenter dataCenter)
		{
			_logic = logic;
			_dataCenter = dataCenter;

			_logic.DataInited += OnDataInited;
			_logic.ChainEventSpawned += SendSpawnEvent;
		}

		/// <summary>
		/// For each of chains, rewards and scores, handles the collection now if it exists, or
		/// subscribes to its changed event so initialisation runs when it first arrives; ticks and
		/// the inbox announcement are scheduled either way.
		/// </summary>
		void OnDataInited(GameData gameData)
		{
			if (gameData.self.npcChains != null)
				InitChainModels();
			else
				gameData.self.npcChainsChanged += OnNpcChainsChanged;
			if (gameData.self.npcChainRewards != null)
				InitRewards(gameData.self.npcChainRewards);
			else gameData.self.npcChainRewardsChanged += InitRewards;
			if (gameData.self.npcChainScores != null)
				InitScores(gameData.self.npcChainScores);
			else gameData.self.npcChainScoresChanged += InitScores;
			UpdateTicks();
			UpdateInboxMessage();
		}

		/// <summary>
		/// Hooks every existing score and subscribes so later entries are hooked too; a null
		/// collection is ignored.
		/// </summary>
		void InitScores(DispatchingDictionary<string, NpcChainScore, NpcChainScore> npcChainScores)
		{
			if(npcChainScores == null)
				return;
			npcChainScores.ItemChanged += InitScore;
			foreach (var key in npcChainScores.Keys)
				InitScore(key, npcChainScores[key]);
		}

		/// <summary>
		/// The closure captures slotId, so each points change on this score is raised again as
		/// ScorePointsChanged together with its slot.
		/// </summary>
		void InitScore(string slotId, NpcChainScore score)
		{
			if(score == null)
				return;
			score.pointsChanged += delegate(int points)
			{
				if (ScorePointsChanged != null)
					ScorePointsChanged(slotId, points);
			};
		}

		/// <summary>
		/// Replays each reward already present to the current NpcChainRewardAdded listeners, then
		/// forwards later ones through RewardChanged, which skips null entries.
		/// </summary>
		void InitRewards(DispatchingDictionary<int, NpcChainEventReward, NpcChainEventReward> rewards)
		{
			if (rewards == null) 
				return;
			rewards.ItemChanged += RewardChanged;
			foreach (var i in rewards)
			{
				if(NpcChainRewardAdded != null)
					NpcChainRewardAdded(i.Key, i.Value);
			}
		}

		void RewardChanged(int i, NpcChainEventReward reward)
		{
			if(reward != null && NpcChainRewardAdded != null)
				NpcChainRewardAdded(i, reward);
		}

		/// <summary>
		/// Returns "regular" whenever the def has a regular type and "explicit" in every other
		/// case, including a def with neither type.
		/// </summary>
		public string GetEvenTypeForStat(string eventId)
		{
			return _logic.Defs.npcChains.events[eventId].type.regular != null ? "regular" : "explicit";
		}

		/// <summary>
		/// The callback given to the command schedules the start tick and the inbox announcement
		/// again from the updated data; SendBatch is called after the command is queued.
		/// </summary>
		public void UpdateNpcChains()
		{
			_logic.Commands.UpdateNpcChains(delegate
			{
				UpdateTicks();
                UpdateInboxMessage();
            });
            _logic.SendBatch();
		}

		/// <summary>
		/// Walks the defs only up to the first enabled regular event; every path after that point
		/// returns, so that one event alone decides the inbox message.
		/// </summary>
		void UpdateInboxMessage()
		{
			var time = _logic.TimeProvider.GetTime();

			foreach (var chain in _logic.Defs.npcChains.events)
			{
				var regularDef = chain.Value.type.regular;
				if (regularDef == null || !regularDef.enabled)
				    continue;
				InboxMessage chainInboxMessage = null;
				if (_logic.Data.self.inboxMessages != null && _logic.Data.self.inboxMessages.ContainsKey(chain.Key))
					chainInboxMessage = _logic.Data.self.inboxMessages[chain.Key];
                //Если он уже есть, не обновляем
				if (chainInboxMessage != null)
					return;

			    var tzOffset = _logic.Data.self.tzOffset.GetValueOrDefault();
			    var periodNumber = _logic.Queries.GetPeriodNumber(time, tzOffset, regularDef.offset, regularDef.period);
			    var chainStart = _logic.Queries.GetPeriodStartTime(periodNumber, tzOffset, regularDef.offset,
			        regularDef.period);
			    var chainEnd = chainStart + regularDef.duration;

				//стадия анонса - до начала, до его конца
				var announceStart = chainStart - _logic.Defs.npcChains.misc.announcementPeriod;
			    var nextChainStart = chainStart + regularDef.period;
				var nextChainEnd = nextChainStart + regularDef.duration;
				var nextAnnounceStart = nextChainStart - _logic.Defs.npcChains.misc.announcementPeriod;
			    
				// With chainStart 1000, duration 30, period 100 and announcementPeriod 10, the
				// announcement shows for times strictly between 990 and 1030 or strictly between
				// 1090 and 1130; the second range covers the next occurrence.
				var showAnnounce = time > announceStart && time < chainEnd ||
				                   time > nextAnnounceStart && time < nextChainEnd;

			    //в стадию анонса отправляем пуш в инбокс
                //До её начала обновим время следующим обновлением инбокса
				if (showAnnounce)
					_logic.Commands.PostNpcChainInboxMessage();
				else
				{
					// Outside the window, any pending inbox tick is replaced by one at the next
					// announce start, which calls this method again.
					DisposeTick(ref _postInboxTick);
					_postInboxTick = _logic.GlobalTicks.AddAt(nextAnnounceStart, UpdateInboxMessage);
				}
				return;
			}
		}

		/// <summary>
		/// Returns 0 when the def has neither a regular nor an explicit type; an unknown id throws
		/// from the dictionary indexer.
		/// </summary>
		public double GetEventStartTime(string npcChainSlotId)
		{
			var defEvent = _logic.Defs.npcChains.events[npcChainSlotId];
			var startTime = 0d;

			if(defEvent.type.regular != null)
				startTime = GetRegularEventStartTime(defEvent);
			else if (defEvent.type.@explicit != null)
				startTime = _logic.Queries.NpcChain.GetExplicitChainStartTime(defEvent.type.@explicit.startTime);

			return startTime;
		}

		/// <summary>
		/// Returns -1 for a null def. Takes the period that contains now and moves to the next
		/// period's start when now falls outside start through start plus duration. With period
		/// 100, duration 30 and start 1000, now 1050 gives 1100 while now 1020 keeps 1000.
		/// </summary>
		double GetRegularEventStartTime(NpcChainEntity regularChainDef)
		{
            if (regularChainDef == null)
                return -1;

			var time = _logic.TimeProvider.GetTime();
            var tzOffset = _logic.Data.self.tzOffset.GetValueOrDefault();

            var periodNumber = _logic.Queries.GetPeriodNumber(time, tzOffset, 
				                                              regularChainDef.type.regular.offset,
																 regularChainDef.type.regular.period);
            var startTime = _logic.Queries.GetPeriodStartTime(periodNumber, tzOffset,
				                                              regularChainDef.type.regular.offset, 
                			                                     regularChainDef.type.regular.period);

            var hitOnCurrentPeriod = startTime <= time &&
                                   time <= startTime + regularChainDef.type.regular.duration;
            //хит
            if (!hitOnCurrentPeriod)
                //Следующий мы ещё не пропускали, переходим к нему
                startTime += regularChainDef.type.regular.period;
			return startTime;
		}
			                                      
		/// <summary>
		/// Collects start times only for enabled regular events that have no entry in the player's
		/// chains yet, and collects none while that collection is null.
		/// </summary>
		void UpdateRegularEvents()
		{
			//Расписание репитов
			var regularTimes = new List<double>();
            foreach (var pair in _logic.Defs.npcChains.events)
            {
                if(pair.Value.type.regular != null && pair.Value.type.regular.enabled
					&& _logic.Data.self.npcChains != null 
					&& !_logic.Data.self.npcChains.ContainsKey(pair.Key))
					regularTimes.Add(GetRegularEventStartTime(pair.Value));
            }

			// This assigns _startChainsTick. The explicit pass in UpdateTicks replaces it only
			// with an earlier start, so the field holds the earliest scheduled tick.
			HandleEventUpdateTick(regularTimes);

		}

	    /// <summary>
	    /// The start tick is disposed first so HandleEventUpdateTick accepts the regular pass's
	    /// earliest time; the explicit pass then replaces it only with an earlier one.
	    /// </summary>
	    private void UpdateTicks()
		{
			DisposeTick(ref _startChainsTick);

            var chainTimes = new List<double>();

            var time = _logic.TimeProvider.GetTime();

			//Регулярные цепочки
            UpdateRegularEvents();

            //Эксплицитные цепочки
            var explicitChainsForServer = _logic.Defs.npcChains.events
                .Where(e => e.Value.type.@explicit != null && 
            	(_logic.Data.self.npcChains == null || !_logic.Data.self.npcChains.ContainsKey(e.Key)) &&
					Queries.GetExplicitChainStartTime(e.Value.type.@explicit.startTime) + e.Value.type.@explicit.duration >= time)
                .ToList();
            if (explicitChainsForServer.Count > 0)
            {
                // Sorting by start time makes First the earliest qualifying explicit event, and
                // only that one time is offered to HandleEventUpdateTick.
                explicitChainsForServer.Sort((e1, e2) =>
                {
                    var time1 = Queries.GetExplicitChainStartTime(e1.Value.type.@explicit.startTime);
                    var time2 = Queries.GetExplicitChainStartTime(e2.Value.type.@explicit.startTime);
                    return time1.CompareTo(time2);
                });
                
                chainTimes.Add(Queries.GetExplicitChainStartTime(explicitChainsForServer.First().Value.type.@explicit.startTime));
            }

			HandleEventUpdateTick(chainTimes);


        }

		/// <summary>
		/// Replaces the start tick only when no tick exists or the list's minimum is earlier than
		/// the current tick time; an empty list leaves it as is. With a tick at 500, candidates 700
		/// and 400 move it to 400, while a lone 600 changes nothing.
		/// </summary>
		void HandleEventUpdateTick(List<double> times)
		{
            if (times.Count > 0 && (_startChainsTick == null || times.Min() < _startChainsTickTime))
            {
				DisposeTick(ref _startChainsTick);
				_startChainsTickTime = times.Min();
				// The gap from now is divided by 3,600,000 before logging, so a gap of 7,200,000
				// prints 2.
				Debug.Log("Add update/start npc chain event in " +  (times.Min() -_logic.TimeProvider.GetTime()) / 3600000.0);
				_startChainsTick = _logic.GlobalTicks.AddAt(times.Min(), UpdateNpcChains);
            }
		}

		/// <summary>
		/// Clear drops every subscription and model, so this adds the data-level subscriptions back
		/// and rebuilds chain models from the new collection. Rewards and scores already present
		/// are not replayed here; only their later item changes are forwarded.
		/// </summary>
		void OnNpcChainsChanged(Dictionary<string, ChainEvent> chains)
		{
			Clear();
			_logic.DataInited += OnDataInited;
			_logic.Data.self.npcChainsChanged += OnNpcChainsChanged;
			_logic.Data.self.npcChainRewardsChanged += InitRewards;
			if (_logic.Data.self.npcChainRewards != null)
				_logic.Data.self.npcChainRewards.ItemChanged += RewardChanged;
			_logic.Data.self.npcChainScoresChanged += InitScores;
			if (_logic.Data.self.npcChainScores != null)
				_logic.Data.self.npcChainScores.ItemChanged += InitScore;
			if (_logic.Data.self.npcChains != null)
	            InitChainModels();
		}

		/// <summary>
		/// Squad and recovery-pack models are created again for every slot, while ChainData keeps
		/// its entries and swaps only those whose ChainEvent differs from the one now in game data.
		/// </summary>
		void InitChainModels()
        {
			_logic.Data.self.npcChains.ItemChanged += OnNpcChainsItemChanged;
            Squads = new Dictionary<string, NpcChainSquadModel>();
            RecoveryPacks = new Dictionary<string, NpcChainRecoveryPackModel>();

            if (ChainData == null)
                ChainData = new Dictionary<string, ChainEvent>();

            foreach (var chain in _logic.Data.self.npcChains)
            {
                Squads[chain.Key] = new NpcChainSquadModel(chain.Key, _logic, _dataCenter);
                RecoveryPacks[chain.Key] = new NpcChainRecoveryPackModel(chain.Key, _logic);
                if (!ChainData.ContainsKey(chain.Key) || ChainData[chain.Key] != _logic.Data.self.npcChains[chain.Key])
                    InitChainData(chain.Key, chain.Value);
            }
        }

        /// <summary>
        /// Unhooking the previous event's handler before storing the new one keeps
        /// OnChainStateChanged attached to exactly one ChainEvent per slot.
        /// </summary>
        void InitChainData(string npcChainSlotId, ChainEvent chainEvent)
        {
            if (ChainData.ContainsKey(npcChainSlotId))
                ChainData[npcChainSlotId].stateChanged -= OnChainStateChanged;
			ChainData[npcChainSlotId] = chainEvent;
            ChainData[npcChainSlotId].stateChanged += OnChainStateChanged;
        }

        void OnChainStateChanged(int state)
        {
            if (NpcChainStateChanged != null)
                NpcChainStateChanged();
        }

        /// <summary>
        /// A null chainEvent means the slot was removed: its models are disposed and dropped, its
        /// state handler is unhooked, and NpcChainChanged is raised with a null squad. Otherwise
        /// the slot gets fresh data and models, and listeners receive the new squad.
        /// </summary>
        protected virtual void OnNpcChainsItemChanged(string npcChainSlotId, ChainEvent chainEvent)
        {
			NpcChainSquadModel squadModel = null;
            if (chainEvent == null)
            {
                if (Squads.ContainsKey(npcChainSlotId))
                    Squads[npcChainSlotId].Dispose();
                Squads.Remove(npcChainSlotId);

                if (RecoveryPacks.ContainsKey(npcChainSlotId))
                    RecoveryPacks[npcChainSlotId].Dispose();
                RecoveryPacks.Remove(npcChainSlotId);

                if (ChainData.ContainsKey(npcChainSlotId))
                    ChainData[npcChainSlotId].stateChanged -= OnChainStateChanged;
                ChainData.Remove(npcChainSlotId);
            }
            else
            {
                InitChainData(npcChainSlotId, chainEvent);
                Squads[npcChainSlotId] = squadModel = new NpcChainSquadModel(npcChainSlotId, _logic, _dataCenter);
                RecoveryPacks[npcChainSlotId] = new NpcChainRecoveryPackModel(npcChainSlotId, _logic);
            }
			if(NpcChainChanged != null)
				NpcChainChanged(npcChainSlotId, squadModel);
        }

		void SendSpawnEvent(ChainEvent chainEvent)
		{
			var npcChainSpawnEvent = StatisticSystem.CreateEvent<NpcChainSpawnEvent>(false);
			var currentStage = _logic.Queries.NpcChain.GetCurrentStage(chainEvent.eventDefId);
			// QuestId joins the chain set id ("none" when it is null), the regular or explicit
			// label and the event def id with underscores, for example "S_regular_E".
			npcChainSpawnEvent.QuestId = string.Format("{0}_{1}_{2}", 
				_logic.Defs.npcChains.events[chainEvent.eventDefId].chainsSetId ?? "none",
				_dataCenter.NpcChainsModel.GetEvenTypeForStat(chainEvent.eventDefId),
				chainEvent.eventDefId);
			npcChainSpawnEvent.DefId = currentStage.chain;
			npcChainSpawnEvent.NavalHq = _dataCenter.ClanManager.ClanHeadquartersLevel;
			StatisticSystem.SendEvent(npcChainSpawnEvent);
		}

        /// <summary>
        /// The dictionary indexer throws when LastOpenedNpcChainEventId has no squad, and the call
        /// fails while Squads is null.
        /// </summary>
        public NpcChainSquadModel GetLastOpenedNpcChainSlotSquadModel()
        {
            return Squads[LastOpenedNpcChainEventId];
        }

		/// <summary>
		/// The cell id indexes the chain def of the last opened event, not of an event passed in.
		/// </summary>
		public string GetChainCellMapId(int chainMapCellId)
		{
			var chainDef = Queries.GetChainDef(_dataCenter.NpcChainsModel.LastOpenedNpcChainEventId);
			return chainDef [chainMapCellId].npc.mapId;
		}

		public string GetChainCellLocation(int chainMapCellId)
		{
			var chainDef = Queries.GetChainDef(_dataCenter.NpcChainsModel.LastOpenedNpcChainEventId);
			return chainDef [chainMapCellId].npc.location;
		}

		public QueryAPI_npcChain Queries { get { return _logic.Queries.NpcChain; } }

		/// <summary>
		/// Models are disposed before their dictionaries are cleared and nulled; the rewards and
		/// scores collections are null-checked in the same way before their item events are
		/// unhooked.
		/// </summary>
		void Clear()
		{
			_logic.DataInited -= OnDataInited;
			// Chain data may not have been initialised yet, so npcChains is checked for null.
			if (_logic.Data.self.npcChains != null)
				_logic.Data.self.npcChains.ItemChanged -= OnNpcChainsItemChanged;
			_logic.Data.self.npcChainsChanged -= OnNpcChainsChanged;
			_logic.Data.self.npcChainRewardsChanged-=InitRewards;
			if (_logic.Data.self.npcChainRewards != null)
				_logic.Data.self.npcChainRewards.ItemChanged -= RewardChanged;
			_logic.Data.self.npcChainScoresChanged -= InitScores;
			if (_logic.Data.self.npcChainScores != null)
				_logic.Data.self.npcChainScores.ItemChanged -= InitScore;
			if (Squads != null)
			{
				foreach (var squad in Squads)
					squad.Value.Dispose();
				Squads.Clear();
				Squads = null;
			}
            if (RecoveryPacks != null)
            {
                foreach (var recoveryPack in RecoveryPacks)
                    recoveryPack.Value.Dispose();
                RecoveryPacks.Clear();
                RecoveryPacks = null;
            }
            if (ChainData != null)
            {
                foreach (var chain in ChainData)
                    chain.Value.stateChanged -= OnChainStateChanged;
                ChainData.Clear();
                ChainData = null;
            }
		}

		/// <summary>
		/// Taking the field by ref lets this null the caller's field, so later code sees no tick
		/// and HandleEventUpdateTick accepts any new time.
		/// </summary>
		void DisposeTick(ref ITickEvent tick)
		{
			if (tick != null)
				tick.Dispose();
			tick = null;
		}

		/// <summary>
		/// Both ticks are cancelled before Clear so that no scheduled callback runs against the
		/// torn-down models.
		/// </summary>
		public void Dispose()
		{
			DisposeTick(ref _startChainsTick);
			DisposeTick(ref _postInboxTick);
			_logic.ChainEventSpawned -= SendSpawnEvent;
			Clear();
		}

        public long GetDuration(string eventId)
        {
            return (long)_logic.Queries.NpcChain.GetEventDuration(eventId);
        }

        /// <summary>
        /// Elapsed time is the duration minus the time left: with duration 100, end 1100 and now
        /// 1030, 70 remain and 30 is returned.
        /// </summary>
        public long GetElapsed(string eventId)
        {
            var remainingTime = (long)_logic.Queries.NpcChain.GetEventEndTime(eventId) - _logic.TimeProvider.GetTime();
            return GetDuration(eventId) - remainingTime;
        }

        /// <summary>
        /// A streak whose expiry is at or before now counts as 0; otherwise the stored count is
        /// returned.
        /// </summary>
        public int GetActiveStreak(string eventSlotId)
        {
            var chain = _logic.Data.self.npcChains[eventSlotId];
            return chain.streakExpires <= _logic.TimeProvider.GetTime() ? 0 : chain.streakCount;
        }

        /// <summary>
        /// Missing difficulty modifiers default to 1, which leaves building health and damage
        /// unscaled.
        /// </summary>
        public MapItemStatModifier GetMapItemStatModifier()
        {
            var chainEvent = Queries.GetEvent(_dataCenter.NpcChainsModel.LastOpenedNpcChainEventId);
            var difficultyEntity = Queries.GetCurrentDifficulty(chainEvent.eventDefId);
            return new MapItemStatModifier(difficultyEntity.buildingHealthModifier ?? 1d, 
                                           difficultyEntity.buildingDamageModifier ?? 1d);
        }

        /// <summary>
        /// Difficulty and chain data come from LastOpenedNpcChainEventId, while eventDefId is used
        /// only to find the next milestone.
        /// </summary>
        public bool StreakMilestoneAvailable(string eventDefId)
        {
            var difficultyEntity = _logic.Queries.NpcChain.GetCurrentDifficulty(_dataCenter.NpcChainsModel.LastOpenedNpcChainEventId);
            var streakMilestones = _logic.Defs.npcChains.rewardTables[difficultyEntity.streakMilestones];

            if (streakMilestones.Count <= 0)
                return false;

            var chainData = _dataCenter.NpcChainsModel.ChainData[_dataCenter.NpcChainsModel.LastOpenedNpcChainEventId];
            var chainLength = _logic.Defs.npcChains.chains[_logic.Queries.NpcChain.GetCurrentStage(_dataCenter.NpcChainsModel.LastOpenedNpcChainEventId).chain].Count;
            // The compared value is the chain's cell count minus the length of completedCells.
            // With milestone keys 3 and 5, streak 2, a chain of 8 cells and 3 entries in
            // completedCells, the value is 5 and the distance to milestone 3 is 1, so the method
            // returns true.
            var completedCells = chainLength - chainData.completedCells.Length;
            if (!streakMilestones.Any(z => z.Key > chainData.streakCount))
                return false;
            var streakDistance = GetNextStreakMilestone(eventDefId) - chainData.streakCount;
            if (completedCells < streakDistance)
                return false;

            return streakMilestones.Any(z => z.Key > chainData.streakCount);
        }

        public int GetNextStreakMilestone(string eventDefId)
        {
            var difficultyEntity = _logic.Queries.NpcChain.GetCurrentDifficulty(eventDefId);
            var chainData = _dataCenter.NpcChainsModel.ChainData[eventDefId];
            // First throws when no milestone is above the current streak; StreakMilestoneAvailable
            // runs its Any test before asking for the distance.
            return _logic.Defs.npcChains.rewardTables[difficultyEntity.streakMilestones].First(z => z.Key > chainData.streakCount).Key;
        }

        /// <summary>
        /// A missing multiplier yields 1.
        /// </summary>
        public float GetRewardMultiplier(string eventDefId)
        {
            var difficultyEntity = _logic.Queries.NpcChain.GetCurrentDifficulty(eventDefId);
            return difficultyEntity.resourceRewardMultiplier != null ? (float)difficultyEntity.resourceRewardMultiplier.Value : 1;
        }

        /// <summary>
        /// Stored values are divided by 10,000, so 2500 gives 0.25; a missing event, damage map or
        /// item gives 1.
        /// </summary>
        public float GetMapItemHealthPercent(string eventId, int itemId)
        {
            var chain = _logic.Queries.NpcChain.GetEvent(eventId);
            if (chain == null || chain.mapItemDamage == null)
                return 1;
            return chain.mapItemDamage.ContainsKey(itemId) ? chain.mapItemDamage[itemId] / (float)Math.Pow(10, 4) : 1;
        }

        /// <summary>
        /// Uses the same scaling as map items, keyed by hero id.
        /// </summary>
        public float GetHeroHealthPercent(string eventId, string heroId)
        {
            var chain = _logic.Queries.NpcChain.GetEvent(eventId);
            if (chain == null || chain.heroDamage == null)
                return 1;
            return chain.heroDamage.ContainsKey(heroId) ? chain.heroDamage[heroId] / (float)Math.Pow(10, 4) : 1;
        }
	}
}
