/*
 * Tracks the clan chest: which tier set applies in the current period, the player's progress
 * within a tier, whether the chest is active or has a reward, and when to refresh it from the
 * server. Nothing is subscribed until game data is inited; then clan changes, chest changes,
 * reward changes and the player's member entry are followed. UpdateTick keeps one pending global
 * tick at the next relevant moment, and that tick asks the server to update the chest, reschedules
 * and raises ClanChestStateChanged. Positive point gains are kept for the UI to peek at or
 * consume.
 */
using System;
using System.Linq;
using Evtedor.SharedLogic;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Elravan.Common;
using UnityDebug = UnityEngine.Debug;

namespace Evtedor.Models {
	
	public class ClanChestModel {

		public event Action ClanChestStateChanged;

		public void GetCurChestInfo(ClanDataBase clan, out int points, out int capacity, out int level) {
			points = 0;
			level = -1;

			var chests = CurrentChestSet(clan);
			capacity = chests [0].points;
			if (clan == null || clan.clanChest == null) {
				return;
			}

			points = clan.clanChest.points;

			// Tiers act as cumulative thresholds in array order; with thresholds 100, 250, 500 and
			// 300 points the loop ends with level 1, capacity 250 and points 50, and with 600
			// points it ends with level 2 and points equal to the full capacity 250.
			for (int i = 0; i < chests.Length; ++i) {
				var chest = chests [i];
				if (i > 0) {
					capacity = chest.points - chests [i - 1].points;
				}
				if (chest.points > clan.clanChest.points)
					break;

				level = i;
				if (i == chests.Length - 1 && clan.clanChest.points >= chest.points) {
					points = capacity;
					break;
				}
				points = clan.clanChest.points - chest.points;
			}
		}
			
		public ClanChestDef[] CurrentChestSet (ClanDataBase clan) {

			double tzOffset = clan == null || !clan.tzOffset.HasValue ? 0 : clan.tzOffset.Value;
			double startTime = clan == null || clan.clanChest == null ? 0 : clan.clanChest.startTime;
			var clanChestOffset = _logic.Defs.clanChest.offset;
			var clanChestPeriod = _logic.Defs.clanChest.period;

			// Whole periods between the time-zone shifted start and the settings offset, e.g. a
			// distance of 15 days with a 7-day period gives 2.
			var periodSinceStart = (int)(Math.Abs(startTime + tzOffset - clanChestOffset) / clanChestPeriod);

			var chests = _logic.Defs.clanChest.chests;
			var MaxChestNum = _logic.Defs.clanChest.chests.Max (a => a.week) + 1;
			// Tier sets rotate by their week value: with weeks 0 to 2 and 7 elapsed periods, set 1
			// is chosen.
			var curChestNum = periodSinceStart % MaxChestNum;
			chests = chests.Where (a => a.week == curChestNum).ToArray ();

			return chests;
		}

		public bool IsActive(ClanDataBase clan) {
			var now = _logic.TimeProvider.GetTime();

			// Active only while the chest exists, has no reward set and now lies in the half-open
			// range from start to end.
			return clan != null && clan.clanChest != null && clan.clanChest.reward==null 
			       && now >= clan.clanChest.startTime && now < clan.clanChest.endTime;
		}

		public bool IsRewardAvailable(ClanDataBase clan) {
			return clan != null && clan.clanChest != null 
				&& clan.clanChest.members.ContainsKey(_logic.Data.self.userId) 
				&& clan.clanChest.members[_logic.Data.self.userId].reward=="available";
		}

		/// <summary>
		/// Returns the start of the period after the current one in the clan's time zone, or 0
		/// without a clan.
		/// </summary>
		public double GetNextStartTime(ClanDataBase clan) {
			ClanChestSettingsDef chest = _logic.Defs.clanChest;
			if (clan == null)
				return 0;
			long serverTime = _logic.TimeProvider.GetTime();
			int periodNumber = _logic.Queries.GetPeriodNumber(serverTime, clan.tzOffset.GetValueOrDefault(), chest.offset, chest.period);
			return _logic.Queries.GetPeriodStartTime(periodNumber + 1, clan.tzOffset.GetValueOrDefault(), chest.offset, chest.period);
		}

		/// <summary>
		/// Delay before the first server refresh after a clan is first seen.
		/// </summary>
		private float _initUpdateDelayMs = 600f;

		readonly ISharedLogic _logic;
		ITickEvent _updateClanChestTick;

		int _cachedPoints;
		int? _lastEarnedPoints;
		const string _rewardAvailable = "available";

		/// <summary>
		/// Until the first refresh runs, each clan init schedules another delayed refresh.
		/// </summary>
		bool _inited = false;

		public ClanChestModel(ISharedLogic logic) {
			_logic = logic;
			_logic.DataInited += Init;
		}

		private void Init(GameData gameData) {			
			// The method group binds to the ClanData overload, so every later clan change re-runs
			// the clan setup.
			_logic.ClanChanged += Init;
			if (_logic.Clan != null) {
				Init(_logic.Clan);
			}
		}

		void Init(ClanData clanData) {
			if (clanData == null) {
				DisposeTick();
			} else {
				clanData.clanChestChanged += InitClanChest;
				InitClanChest(clanData.clanChest);

				if(!_inited)
					_logic.GlobalTicks.AddIn(_initUpdateDelayMs, UpdateClanChest);
			}
		}

		void InitClanChest(ClanChestData clanChest) {
			if (clanChest != null) {
				clanChest.rewardIdxChanged += RewardChanged;
				// Caching the current points makes the next pointsChanged delta start from this
				// value.
				if (clanChest.members.ContainsKey(_logic.Data.self.userId)) {
					var clanData = clanChest.members [_logic.Data.self.userId];
					_cachedPoints = clanData.points;
					clanData.pointsChanged += OnPointsChanged;
					clanData.rewardChanged += OnRewardChanged;
				}
			}
			// Removing before adding keeps a single OnClanChanged subscription however often this
			// runs.
			_logic.ClanChanged -= OnClanChanged;
			_logic.ClanChanged += OnClanChanged;
			UpdateTick (clanChest);
		}
	
		void OnClanChanged(ClanData data){
			UpdateClanChest();
		}

		void OnRewardChanged(string status){
			if (ClanChestStateChanged != null) {
				ClanChestStateChanged();
			}		
		}

		void OnPointsChanged(int points) {
			var delta = points - _cachedPoints;
			_cachedPoints = points;
			// Drops and unchanged values are ignored, so the last positive gain survives; cached
			// 40 and new 55 records 15.
			if (delta <= 0) {
				return;
			}
			_lastEarnedPoints = delta;
		}

		public int? GetEarnedPoints(){
			return _lastEarnedPoints;
		}

		/// <summary>
		/// Unlike GetEarnedPoints, this clears the stored gain so it is reported once.
		/// </summary>
		public int? FetchEarnedPoints(){
			var res = _lastEarnedPoints;
			_lastEarnedPoints = null;
			return res;
		}

		void DisposeTick() {
			if (_updateClanChestTick != null) {
				_updateClanChestTick.Dispose();
			}
			_updateClanChestTick = null;
		}

		void UpdateTick(ClanChestData clanChest) {
			// Only one refresh tick is pending at any time.
			DisposeTick();
			long serverTime = _logic.TimeProvider.GetTime();
			ClanChestSettingsDef chest = _logic.Defs.clanChest;
			if (clanChest == null) {
				double clanChestOffset = _logic.Clan.tzOffset.GetValueOrDefault();
				int clanChestPeriodNumber = _logic.Queries.GetPeriodNumber(serverTime, clanChestOffset, chest.offset, chest.period);
				double clanChestPeriodStartTime = _logic.Queries.GetPeriodStartTime(clanChestPeriodNumber, clanChestOffset, chest.offset, chest.period);
				// If the current period's chest window is already over, e.g. start 1000, duration
				// 500, now 1600, the next period's start is used.
				if (clanChestPeriodStartTime + chest.duration < serverTime) {
					clanChestPeriodStartTime = _logic.Queries.GetPeriodStartTime(clanChestPeriodNumber + 1, clanChestOffset, chest.offset, chest.period);
				}
				_updateClanChestTick = _logic.GlobalTicks.AddAt(clanChestPeriodStartTime, UpdateClanChest);
			} else if(clanChest.rewardIdx != null || serverTime > clanChest.endTime){
				double clientTzOffset = _logic.Clan.tzOffset.GetValueOrDefault();
				int playerPeriod = _logic.Queries.GetPeriodNumber(serverTime, clientTzOffset, chest.offset, chest.period);
				double nextStartTime = _logic.Queries.GetPeriodStartTime(playerPeriod+1, clientTzOffset, chest.offset, chest.period);
				_updateClanChestTick = _logic.GlobalTicks.AddAt(nextStartTime, UpdateClanChest);
			}else if(serverTime <= clanChest.endTime) {
				_updateClanChestTick = _logic.GlobalTicks.AddAt(clanChest.endTime, UpdateClanChest);
			}
		}

		void RewardChanged(int? rewardIdx) {
                     if (_logic.Clan != null) {
				UpdateTick (_logic.Clan.clanChest);
			} else {
				DisposeTick ();
			}
			if (ClanChestStateChanged != null) {
				ClanChestStateChanged ();
			}
		}

		void UpdateClanChest() {
			if(!_inited){
				_inited = true;
			}
			// After the server answers, the tick is rescheduled from the fresh clan data before
			// listeners are told.
			_logic.ServerCommands.UpdateClanChest(() => {
				if (_logic.Clan != null) {
					UpdateTick (_logic.Clan.clanChest);
				} else {
					DisposeTick ();
				}
				if (ClanChestStateChanged != null) {
					ClanChestStateChanged ();
				}
			});
		}

	}
	
}
