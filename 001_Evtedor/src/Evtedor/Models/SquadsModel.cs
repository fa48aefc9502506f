/*
 * Keeps a dictionary of SquadModel objects keyed by training-ground id. It is built when the
 * shared logic reports data initialization and is then updated from the player's squads
 * collection. Changes inside a squad and replacement or removal of a whole squad are both reported
 * through SquadChanged with the ground id. Squads is null until data is initialized and again
 * after Dispose.
 */
using System;
using System.Collections.Generic;
using Elravan.SharedLogic;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Models
{
	public class SquadsModel : IDisposable
	{
		protected readonly ISharedLogic _logic;
		protected readonly IDataCenter _dataCenter;

		public Dictionary<int, SquadModel> Squads { get; protected set; }
		public event Action<int, SquadModel> SquadChanged;

		public SquadsModel(ISharedLogic logic, IDataCenter dataCenter)
		{
			_logic = logic;
			_dataCenter = dataCenter;

			_logic.DataInited += OnDataInited;
		}

		/// <summary>
		/// Returns null when no squad exists for the ground id; Squads must already have been built
		/// by data initialization.
		/// </summary>
		public SquadModel GetSquadByTrainingGround(int groundId)
		{
			SquadModel squad;
			this.Squads.TryGetValue(groundId, out squad);
			return squad;
		}

		public virtual void Dispose()
		{
			_logic.Data.self.squads.ItemChanged -= OnSquadItemChanged;
			_logic.DataInited -= OnDataInited;

			SquadChanged = null;
			if (this.Squads != null)
			{
				this.Squads.Clear();
				this.Squads = null;
			}
		}

		protected virtual void OnDataInited(GameData gameData)
		{
			gameData.self.squads.ItemChanged += OnSquadItemChanged;

			Squads = new Dictionary<int, SquadModel>();
			foreach (var kv in gameData.self.squads)
			{
				// Each model reports its own internal changes back through OnSquadChanged.
				Squads[kv.Key] = new SquadModel(_dataCenter.HeroesModel, kv.Value, kv.Key, OnSquadChanged);
			}
		}

		protected virtual void OnSquadChanged(SquadModel model)
		{
			if (SquadChanged != null)
				SquadChanged(model._id, model);
		}

		protected virtual void OnSquadItemChanged(int groundId, Squad squad)
		{
			SquadModel model = null;
			// A null squad means removal: the old model is disposed so it stops listening, and
			// SquadChanged is raised with a null model.
			if (squad == null)
			{
				if (Squads.ContainsKey(groundId))
				{
					Squads[groundId].Dispose();
				}

				Squads.Remove(groundId);
			}
			else
			{
				// A new model replaces any existing entry for the same ground id.
				Squads[groundId] = model = new SquadModel(_dataCenter.HeroesModel, squad, groundId, OnSquadChanged);
			}

			if (SquadChanged != null)
				SquadChanged(groundId, model);
		}
	}

}
