/*
 * Wraps game hero data in HeroModel objects for three sets: the player's own heroes, the heroes of
 * the current map owner, and the heroes of a clan. It keeps these sets in step with game data
 * events. The constructor only subscribes to events. DataInited builds Heroes and OwnerHeroes, and
 * ClanChanged builds ClanHeroes, so Heroes is null until DataInited has fired. Item-change events
 * rebuild single entries and raise OnHeroesChanged. CurrentLocationHeroes decides which set
 * GetHero searches. Dispose unsubscribes and disposes the wrappers the sets hold.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Log;
using lanvetor;
using lanvetor.evtedor;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.gameData;
using Evtedor.Gui.Data.Heroes;
using Elravan.Locale;
using Evtedor.SharedLogic;
using lanvetor.evtedor.modules.npcChains;
using npcChainQueries = lanvetor.evtedor.modules.npcChains.npcChainQueries;
using lanvetor.evtedor.client.queries;

namespace Evtedor.Models
{
	public class HeroesModel : IDisposable
	{
		private readonly ISharedLogic                      _logic;
		private readonly Evtedor.Services.ModelServices.IDataCenter _dataCenter;
		private          ClanDataBase                      _clanData;

		public HeroesModel(ISharedLogic logic, Evtedor.Services.ModelServices.IDataCenter dataCenter)
		{
			_logic      = logic;
			_dataCenter = dataCenter;
			_logic.DataInited += OnInit;
			_logic.ClanChanged += InitClan;
		}

		public event Action<HeroModel> HeroMapIdChanged;

		public virtual Dictionary<int, HeroModel> Heroes          { get; private set; }
		public virtual Dictionary<int, HeroModel> OwnerHeroes     { get; private set; }
		public virtual Dictionary<int, HeroModel> ClanHeroes      { get; private set; }
		/// <summary>
		/// In carrier game state this is the clan set. Otherwise it is the player's own set when
		/// the map owner id equals the player's user id, and the owner's set when it does not.
		/// </summary>
		public         Dictionary<int, HeroModel> CurrentLocationHeroes
		{
			get
			{
				if (GameStateTools.IsCarrier(GameStateManager.GameState))
				{
					return ClanHeroes;
				}
				else
				{
					return _logic.Data.map.owner == _logic.Data.self.userId ? Heroes : OwnerHeroes;
				}
			}
		}

		public event Action OnHeroesChanged;

		public void Dispose()
		{
			_logic.DataInited -= OnInit;
			_logic.ClanChanged -= InitClan;
			_logic.Data.ownerChanged -= OnOwnerChanged;
			_logic.Data.self.heroes.ItemChanged -= OnHeroChanged;
			HeroMapIdChanged = null;
			if (Heroes != null)
			{
				foreach (var hero in Heroes.Values)
				{
					hero.Dispose();
				}
				Heroes.Clear();
				Heroes = null;
			}

			if (OwnerHeroes != null)
			{
				foreach (var hero in OwnerHeroes.Values)
				{
					hero.Dispose();
				}
				OwnerHeroes.Clear();
				OwnerHeroes = null;
			}

			DisposeClanHeroes();
			DisposeClanData();
		}

		private void DisposeClanData()
		{
			if (_clanData != null)
			{
				_clanData.heroesChanged -= OnClanHeroesChanged;
				if (_clanData.heroes != null)
				{
					_clanData.heroes.ItemChanged -= OnClanHeroChanged;
				}
			}
		}

		private void DisposeClanHeroes()
		{
			if (ClanHeroes != null)
			{
				foreach (var hero in ClanHeroes.Values)
				{
					hero.Dispose();
				}
				ClanHeroes.Clear();
				ClanHeroes = null;
			}
		}

		public HeroModel GetHero(int? heroId)
		{
			// Returns null for a null id, a set that is not built yet, or an id that is not in the
			// set.
			if (heroId.HasValue && CurrentLocationHeroes != null && CurrentLocationHeroes.ContainsKey(heroId.Value))
			{
				return CurrentLocationHeroes[heroId.Value];
			}
			return null;
		}

		public HeroModel GetOwnHero(int? heroId)
		{
			// Needs OnInit to have run first, because Heroes is null until then.
			if (heroId.HasValue && Heroes.ContainsKey(heroId.Value))
			{
				return Heroes[heroId.Value];
			}
			return null;
		}

		public bool IsInNpcChain(int? heroId)
		{
			HeroModel hero = GetOwnHero(heroId);
			if (hero != null)
			{
				return !string.IsNullOrEmpty(hero.Data.npcChainId);
			}
			return false;
		}

		public bool CheckRareHero(string defId, bool checkExistance)
		{
			return _logic.Queries.Heroes.CheckRareHero(defId, checkExistance);
		}

		public HeroActionData GetHeroAction(int? heroId)
		{
			// The result starts as Free and is returned unchanged for a null id or an id that is
			// not one of the player's heroes.
			HeroActionData actionData = new HeroActionData { Type = HeroActionType.Free };
			if(heroId == null)
			{
				return actionData;
			}
				
			if (!Heroes.ContainsKey(heroId.Value))
			{
				return actionData;
			}

			HeroModel heroModel = Heroes[heroId.Value];
			npcChainQueries.ChainHeroStatus heroChainStatus = _logic.Queries.NpcChain.GetHeroStatus(heroId.Value);

			// The checks run in priority order: npc chain, then map placement, then squad. A chain
			// counts only when it has a def id and its event is not completed.
			if (!string.IsNullOrEmpty(heroChainStatus.chainDefId) && !heroChainStatus.eventCompleted)
			{
				actionData.Type = HeroActionType.NpcChain;
				actionData.NpcChainSlotId = heroModel.Data.npcChainId;
				actionData.SquadId = heroChainStatus.squadId;
			}
			else if (heroModel.Data.mapItemId != null)
			{
				if (heroModel.Data.mapId == _logic.Data.self.primaryMap)
				{
					actionData.Type = HeroActionType.Base;
				}
				else if (_logic.Clan != null && _logic.Clan.heroes != null && _logic.Clan.heroes.Any(h => (h.Key == _dataCenter.PlayerModel.PlayerId) && (h.Value.mapItemId.GetValueOrDefault() == heroModel.Data.mapItemId.GetValueOrDefault()) && (h.Value.mapItemId != null) == (heroModel.Data.mapItemId != null)))
				{
					actionData.Type = HeroActionType.Carrier;
				}
				else
				{
					actionData.Type = HeroActionType.Mine;
				}

				actionData.MapItemId = heroModel.Data.mapItemId;
				actionData.MapId = heroModel.Data.mapId;
			}
			else
			{
				// Otherwise the squads are scanned for one whose hero is this hero, and the first
				// match wins. If none matches, the result stays Free.
				foreach (var key in _dataCenter.SquadsModel.Squads)
				{
					if (key.Value.heroId != null && key.Value.heroId == heroId.Value)
					{
						actionData.Type = HeroActionType.Squad;
						actionData.SquadId = key.Key;
						break;
					}
				}
			}

			return actionData;
		}

		public String LockedInChainHeroDisabler(HeroData hero)
		{
			if (hero != null)
			{
				// Returns localized text when the hero is locked in an npc chain, and null when it
				// is not or when hero is null.
				if (_logic.Queries.NpcChain.IsHeroLocked(hero.HeroId.ToString()))
				{
					return Locale.TryGet("hero_used_in_npc_chain");
				}
			}
			return null;
		}

		public String EmptyHeroDisabler(HeroData hero)
		{
			return null;
		}

		public ReturnType_calculateHeroStats CalculateHeroStats(string defId, int level, int fusion, int expertiseLevel)
		{
			return _logic.Queries.CalculateHeroStats(defId, level, fusion, expertiseLevel);
		}

		/// <summary>
		/// A map id change raises HeroMapIdChanged with this wrapper. A change to a pending slot
		/// skill or rare skill raises OnHeroesChanged.
		/// </summary>
		private void UpdateListeners(HeroModel heroModel, Hero heroData)
		{
			heroData.mapIdChanged += (id) =>
			{
				if (HeroMapIdChanged != null)
				{
					HeroMapIdChanged(heroModel);
				}
			};
			heroData.notAppliedSlotSkillChanged += (item) =>
			{
				if (OnHeroesChanged != null)
				{
					OnHeroesChanged();
				}
			};
			heroData.notAppliedRareSkillChanged += (item) =>
			{
				if (OnHeroesChanged != null)
				{
					OnHeroesChanged();
				}
			};
		}

		protected void OnHeroChanged(int heroId, Hero heroData)
		{
			HeroModel oldHeroModel;
			// The old wrapper is disposed and removed first. A null heroData therefore acts as a
			// deletion, and a non-null one as a replacement by a new wrapper marked as the
			// player's own.
			if (Heroes.TryGetValue(heroId, out oldHeroModel))
			{
				oldHeroModel.Dispose();
				Heroes.Remove(heroId);
			}
			if (heroData != null)
			{
				HeroModel newHeroModel = new HeroModel(heroData, _logic, _dataCenter, true, heroId);
				Heroes[heroId] = newHeroModel;
				UpdateListeners(newHeroModel, heroData);
			}
			if (OnHeroesChanged != null)
			{
				OnHeroesChanged();
			}
		}

		private void OnInit(GameData gameData)
		{
			gameData.ownerChanged += OnOwnerChanged;
			// Subscribing before the dictionary is assigned means OnHeroChanged relies on Heroes
			// being set before any item event arrives.
			gameData.self.heroes.ItemChanged += OnHeroChanged;
			Heroes = new Dictionary<int, HeroModel>();
			foreach (var kvp in gameData.self.heroes)
			{
				int heroId = kvp.Key;
				Hero heroData = kvp.Value;
				HeroModel heroModel = new HeroModel(heroData, _logic, _dataCenter, true, heroId);
				Heroes[heroId] = heroModel;
				UpdateListeners(heroModel, heroData);
			}
			// Passing null makes OwnerHeroes the same dictionary as Heroes until a real owner is
			// set.
			OnOwnerChanged(null);
		}

		public void InitClan(ClanDataBase clanData)
		{
			// The previous clan's wrappers and subscriptions are dropped first, so a clan switch
			// never mixes heroes from two clans.
			DisposeClanHeroes();
			DisposeClanData();

			if (clanData != null)
			{
				_clanData = clanData;
				if (_clanData.heroes != null)
				{
					// If the clan's heroes are already loaded they are wrapped now. Otherwise
					// heroesChanged is awaited, but only for the player's own clan.
					OnClanHeroesChanged(clanData.heroes);
				}
				else
				{
					if (IsOwnClan())
					{
						_clanData.heroesChanged += OnClanHeroesChanged;
					}
				}
			}
		}

		private bool IsOwnClan()
		{
			return (_logic.Clan != null) && (_clanData != null) && (_clanData.id == _logic.Clan.id);
		}

		public bool IsOwnClanHero(int heroPlaceId)
		{
			if (IsOwnClan())
			{
				// ClanHeroes keys are parsed owner ids, so the player's string user id is parsed
				// to match them. The final null check keeps an unplaced hero, whose id defaults to
				// 0, from matching heroPlaceId 0.
				int selfUserId = int.Parse(_logic.Data.self.userId);
				return (ClanHeroes.ContainsKey(selfUserId) && (ClanHeroes[selfUserId].Data.mapItemId.GetValueOrDefault() == heroPlaceId) && (ClanHeroes[selfUserId].Data.mapItemId != null));
			}
			return false;
		}

		private void OnClanHeroesChanged(Dictionary<string, Hero> heroes)
		{
			if (heroes != null)
			{
				// Keys are owner ids parsed from strings. Wrappers are built with the own-hero
				// flag false.
				ClanHeroes = heroes.ToDictionary(
					kvp => int.Parse(kvp.Key),
					kvp => new HeroModel(kvp.Value, _logic, _dataCenter, false, int.Parse(kvp.Key))
				);

				if (IsOwnClan())
				{
					// Per-item updates are subscribed only for the player's own clan.
					_clanData.heroes.ItemChanged += OnClanHeroChanged;
				}
			}
		}

		private void OnClanHeroChanged(string ownerId, Hero hero)
		{
			int id = int.Parse(ownerId);
			// A null hero means the owner's entry is deleted. A missing entry only logs a warning.
			if (hero == null)
			{
				if (ClanHeroes.ContainsKey(id))
				{
					ClanHeroes.Remove(id);
				}
				else
				{
					Tracer.LogWarning("Trying delete hero of unexisting owner: " + ownerId, TagType.MODEL);
				}
			}
			else
			{
				if (ClanHeroes == null)
				{
					ClanHeroes = new Dictionary<int, HeroModel>();
				}
				// The own-hero flag is true when the hero id is among the player's own heroes. The
				// entry is added or replaced.
				HeroModel heroModel = new HeroModel(hero, _logic, _dataCenter, _logic.Data.self.heroes.ContainsKey(hero.heroId), id);
				if (!ClanHeroes.ContainsKey(id))
				{
					ClanHeroes.Add(id, heroModel);
				}
				else
				{
					ClanHeroes[id] = heroModel;
				}
			}
		}

		private void OnOwnerChanged(OwnerData owner)
		{
			// The previous owner's wrappers are disposed unless OwnerHeroes is the alias of
			// Heroes, whose wrappers must stay alive.
			if (OwnerHeroes != null && OwnerHeroes != Heroes)
			{
				foreach (var hero in OwnerHeroes.Values)
				{
					hero.Dispose();
				}
			}

			// A null owner makes OwnerHeroes alias Heroes. Otherwise the owner's heroes get new
			// wrappers marked as not the player's own.
			OwnerHeroes = (owner != null) ? owner.heroes.ToDictionary(kvp => kvp.Key, kvp => new HeroModel(kvp.Value, _logic, _dataCenter, false, kvp.Key)) : Heroes;
		}

		public bool IsNewHero(int heroId)
		{
			var hero = GetOwnHero(heroId);

			if (hero == null)
				return false;

			return hero.IsNew();
		}

		public void MarkHeroesAsViewed()
		{
			foreach (var hero in Heroes.Values)
			{
				hero.View();
			}
		}

		public int GetNewCount(bool showChests = true)
		{
			// New heroes plus chests. For example, 2 new heroes and 3 chests give 5, or 2 when
			// showChests is false.
			int count = Heroes.Values.Count(hero => hero.IsNew());
			if (showChests && _logic.Data.self.chests != null)
			{
				count += _logic.Data.self.chests.Count;
			}

			return count;
		}
	}
}
