using System;
using lanvetor.evtedor.gameData;

namespace Evtedor.Models
{
	/// <summary>
	/// Mirrors one Squad with its units and hero, and reports every change through the onChange
	/// callback.
	/// </summary>
	public class SquadModel : IDisposable
	{
		internal readonly int _id;
		private Action<SquadModel> _onChange;
		public int? heroId;
		private HeroesModel _heroes;

		public SquadModel(HeroesModel heroes, Squad squad, int id, Action<SquadModel> onChange)
		{
			_heroes = heroes;

			_id = id;
			_onChange = onChange;

			Squad = squad;
			SetUnits(squad.units);
			heroId = squad.heroId;

			// These subscriptions are removed in Dispose; the unit count subscriptions made in
			// SetUnits are not.
			squad.unitsChanged += OnUnitsChanged;
			squad.heroIdChanged += OnHeroChanged;
		}

		public Squad Squad { get; private set; }
		public string defId { get; private set; }
		public int count { get; private set; }
		public int? trainingCount { get; private set; }

		private void OnUnitsChanged(SquadUnits value)
		{
			
			SetUnits(value);
			if (_onChange != null)
				_onChange(this);
		}

		private void OnHeroChanged(int? _heroId)
		{
			heroId = _heroId;
			if (_onChange != null)
				_onChange(this);
		}

		private void OnUnitTrainingCountChanged(int? value)
		{
			trainingCount = value;
			if (_onChange != null)
				_onChange(this);
		}
		
		private void OnUnitCountChanged(int value)
		{
			count = value;
			if (_onChange != null)
				_onChange(this);
		}

		/// <summary>
		/// Null units reset the squad to empty: no def id, zero count, no training count.
		/// </summary>
		public void SetUnits(SquadUnits units)
		{
			if (units != null)
			{
				defId = units.defId;
				count = units.count;
				trainingCount = units.trainingCount;

				// Each call adds subscriptions again, so units passed in repeatedly raise their
				// events more than once.
				units.countChanged += OnUnitCountChanged;
				units.trainingCountChanged += OnUnitTrainingCountChanged;
			}
			else
			{
				defId = null;
				count = 0;
				trainingCount = null;
			}
		}

		/// <summary>
		/// A squad is non-empty if it has a unit def with count above zero, or a hero that is
		/// alive.
		/// </summary>
		public bool IsEmpty()
		{
			if (defId != null && count > 0)
				return false;

			if (heroId.HasValue)
			{
				// The indexer throws if heroId is not present in the heroes dictionary.
				var heroModel = _heroes.Heroes[heroId.Value];
				if (!heroModel.Dead)
					return false;
			}

			return true;
		}

        public void Dispose()
        {
            _onChange = null;
            Squad.unitsChanged -= OnUnitsChanged;
            Squad.heroIdChanged -= OnHeroChanged;
        }
    }
}
