/*
 * Loading task that walks a battle's initial state and defs to collect the ids to preload: unit
 * defs, heroes, actions, the map's deploy transport, battle types and ability effects. Start does
 * all the work synchronously, fills the public collections and then calls Complete. Stop does
 * nothing, and this class never raises Error, so a missing map def shows up as a thrown exception
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using Evtedor.Battle;
using Evtedor.Initialization;
using hxce = haxe.root;

namespace Evtedor.Battle.Initialization
{
	public class ExtractPreloadDataTask : ILoadingTask
	{
		readonly IBattleDataProvider _battleDataProvider;

		public Action<ILoadingTask> Complete { get; set; }
		public Action<ILoadingTask> Error { get; set; }

		public int Weight { get; private set; }
		public string ErrorMsg { get; private set; }
		public float Progress		{ get { return -1; } }
		public string LoadingText	{ get { return null; } }
		public bool SendLoadingEvent { get; private set; }
		public string ErrorCode { get { return "ExPD"; } }

		public IEnumerable<string> Transports { get; private set; }
		public IEnumerable<string> UnitDefIds { get; private set; }
		public IEnumerable<string> HeroDefIds { get; private set; }
		public IEnumerable<string> ActionDefIds { get; private set; }
		public IEnumerable<string> BattleTypes { get; private set; }
		public IEnumerable<string> HeroAbilityEffects { get; private set; }

		public ExtractPreloadDataTask(IBattleDataProvider battleDataProvider)
		{
			_battleDataProvider = battleDataProvider;
		}

		public void Start()
		{
			// Dictionaries keyed by id act as sets; only their Keys are exposed.
			var unitDefDict = new Dictionary<string, bool>();
			var heroList = new List<string>();
			var battleTypeDict = new Dictionary<string, bool>();
			var heroAbilityEffectsDict = new Dictionary<string, bool>();

			// Each squad adds its unit's battle type and ability effects, and its hero's def,
			// battle type and effects. A squad without a def or a hero skips that part.
			for (int i = 0; i < _battleDataProvider.InitState.squads.length; ++i)
			{
				var squadState = (evtedor.battle.SquadState)_battleDataProvider.InitState.squads.__unsafe_get(i);
				if (squadState.def != null)
				{
					var unitDef = _battleDataProvider.Defs.units.get(squadState.def) as evtedor.battle.UnitDef;
					battleTypeDict[unitDef.battleType] = true;
					if (unitDef.abilityEffects != null)
					{
						for (int j = 0; j < unitDef.abilityEffects.length; ++j)
							heroAbilityEffectsDict[(string)unitDef.abilityEffects[j]] = true;
					}
				}

				if (squadState.hero != null)
				{
					// Using a list with Contains keeps hero ids unique, in the order they are
					// first seen.
					if (!heroList.Contains(squadState.hero.def))
						heroList.Add(squadState.hero.def);
					var unitDef = _battleDataProvider.Defs.heroes.get(squadState.hero.def) as evtedor.battle.UnitDef;
					battleTypeDict[unitDef.battleType] = true;
					for (int j = 0; j < squadState.hero.abilityEffects.length; ++j)
						heroAbilityEffectsDict[(string)squadState.hero.abilityEffects[j]] = true;
				}
			}

			// Standalone heroes are merged into the same hero list without duplicates.
			for (int i = 0; i < _battleDataProvider.InitState.heroes.length; ++i)
			{
				var heroState = (evtedor.battle.HeroState)_battleDataProvider.InitState.heroes[i];
				var heroDefId = heroState.def;

				if (!heroList.Contains(heroDefId))
					heroList.Add(heroDefId);

				var unitDef = _battleDataProvider.Defs.heroes.get(heroDefId) as evtedor.battle.UnitDef;
				battleTypeDict[unitDef.battleType] = true;
				for (int j = 0; j < heroState.abilityEffects.length; ++j)
					heroAbilityEffectsDict[(string)heroState.abilityEffects[j]] = true;
			}

			var actionNameList = new List<string>();

			// The as-cast gives null for any other iterator type, and then no actions are
			// collected.
			var actionIt = _battleDataProvider.InitState.actions.keys() as haxe.ds._StringMap.StringMapKeyIterator;
			if (actionIt != null)
				while (actionIt.hasNext())
					actionNameList.Add(actionIt.next());

			var locationDefId = _battleDataProvider.InitState.mapId;
			var locationDef = _battleDataProvider.Defs.maps.get(locationDefId) as evtedor.battle.MapDef;
			if (locationDef == null)
				throw new System.Exception("Отсутствует деф локации " + locationDefId);

			var transportIds = new List<string>() { locationDef.deployTransport };

			// Every unit def in Defs is collected, not only the units the squads use.
			var unitDefIt = (haxe.ds._StringMap.StringMapKeyIterator)_battleDataProvider.Defs.units.keys();
			while (unitDefIt.hasNext())
				unitDefDict[unitDefIt.next()] = true;

			Transports = transportIds;
			UnitDefIds = unitDefDict.Keys;
			HeroDefIds = heroList;
			ActionDefIds = actionNameList;
			BattleTypes = battleTypeDict.Keys;
			HeroAbilityEffects = heroAbilityEffectsDict.Keys;

			// Complete is raised synchronously from Start when it is set.
			if (Complete != null)
				Complete(this);
		}

		public void Stop() { }
	}
}
