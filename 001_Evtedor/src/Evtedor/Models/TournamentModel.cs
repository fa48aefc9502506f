/*
 * Tracks the player's tournament and its current season from shared game data. It exposes a
 * derived state plus league, opponents and season end time, and raises events when a season
 * starts, is cleared or ends. Initialization waits for DataInited, then uses the tournament
 * already present or waits once for it to appear. CheckTournamentEnd sends one end command after
 * an in-progress season's end time has passed and runs the callback when that command completes or
 * fails.
 */
using System;
using Elravan.Server;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.gameData;

namespace Evtedor.Models
{
	public class TournamentModel : IDisposable
	{
		public event Action SeasonStarted;
		public event Action SeasonCleared;
		public event Action SeasonEnded;

		private readonly IDataCenter _dataCenter;
		private readonly ISharedLogic _logic;

		private Tournament _tournament;
		private Tournament_current _season;

		private bool _endServiceSended = false;

		public enum TournamentState
		{
			MinLevel,
			NotStarted,
			InProgress,
			Ended
		}

		public TournamentModel(IDataCenter dataCenter, ISharedLogic logic)
		{
			_dataCenter = dataCenter;
			_logic = logic;

			_logic.DataInited += OnInit;
		}

		public TournamentState State
		{
			get
			{
				// Level is checked first, so a low-level player reads MinLevel even while a season
				// is running.
				if (_dataCenter.PlayerModel.Level < _logic.Defs.tournament.minPlayerLevel)
				{
					return TournamentState.MinLevel;
				}

				if (_tournament == null || _season == null)
				{
					return TournamentState.NotStarted;
				}

				if (_season.result != null)
				{
					return TournamentState.Ended;
				}

				return TournamentState.InProgress;
			}
		}

		public int League
		{
			get { return _tournament != null ? _tournament.league : 0; }
		}

		public string[] Opponents
		{
			get { return _season != null ? _season.opponents : null; }
		}

		private void OnInit(GameData data)
		{
			if (data.self.tournament != null)
			{
				OnTournamentInited(data.self.tournament);
			}
			else
			{
				data.self.tournamentChanged += OnTournamentInited;
			}
		}

		private void OnTournamentInited(Tournament tournamentData)
		{
			// Unsubscribing first makes this a one-time handler, whether it is called directly or
			// from the change event.
			_logic.Data.self.tournamentChanged -= OnTournamentInited;

			_tournament = tournamentData;
			_tournament.currentChanged += OnTournamentSeasonChanged;
			// InvokeTournamentStart fires only on later season changes, so a season already
			// present at init raises no SeasonStarted.
			_tournament.currentChanged += InvokeTournamentStart;

			if (_tournament.current != null)
			{
				OnTournamentSeasonChanged(_tournament.current);
			}
		}

		private void InvokeTournamentStart(Tournament_current seasonData)
		{
			if (seasonData == null)
			{
				return;
			}

			if (SeasonStarted != null)
				SeasonStarted();
		}

		private void OnTournamentSeasonChanged(Tournament_current seasonData)
		{
			if (_season != null)
			{
				_season.resultChanged -= OnResultChanged;
			}

			_season = seasonData;

			if (_season != null)
			{
				_season.resultChanged += OnResultChanged;
				// Calling the handler directly raises SeasonEnded at once for a season that
				// already has a result.
				OnResultChanged(_season.result);
			}
			else if (SeasonCleared != null)
				SeasonCleared();
		}

		private void OnResultChanged(Tournament_current_result result)
		{
			if (result != null)
				if (SeasonEnded != null)
					SeasonEnded();
		}

		public bool CheckTournamentEnd(Action cb)
		{
			// While an end command is pending, this condition fails and cb runs at once instead of
			// waiting for the command.
			if (State == TournamentState.InProgress && _logic.TimeProvider.GetTime() >= _season.endTime && !_endServiceSended)
			{
				var batch = _logic.Commands.TickTournamentEnd(null);
				_endServiceSended = true;
				// The same handler covers completion and error, so the flag resets and cb runs
				// whichever way the command finishes.
				Action<IProcessingTask> onBatchDone = (IProcessingTask _)=>
				   {
				   	_endServiceSended = false;
				   	if (cb != null) cb();
				   };
				batch.Complete += onBatchDone;
				batch.Error += onBatchDone;
			}
			else if (cb != null)
				cb();

			// True only while an end command sent by this call or an earlier one is still pending.
			return _endServiceSended;
		}

		public void Dispose()
		{
			_logic.Data.self.tournamentChanged -= OnTournamentInited;
			if (_tournament != null)
			{
				_tournament.currentChanged -= OnTournamentSeasonChanged;
				_tournament.currentChanged -= InvokeTournamentStart;
				if (_season != null)
				{
					_season.resultChanged -= OnResultChanged;
				}
			}

			SeasonCleared = null;
			SeasonEnded = null;
		}

		public double GetSessionEndTime()
		{
			// Zero when no season is active.
			return _season != null ? _season.endTime : 0;
		}
	}
}
