/*
 * Keeps a client-side view of one map item in step with its server-side MapItem. The constructor
 * copies the item's id, level, slot and coords, then subscribes to the item's state, damage,
 * coords and level events and to perk, player, resource, headquarters and sale changes. Each state
 * change disposes the current ticking strategy and picks a new one by state id, and each damage
 * change does the same for a separate damage strategy. Nearly every change ends in
 * CheckUpgradeStatusChanged, which raises UpgradeStatusChanged only when CanUpgrade flips.
 * Commands are sent to MapItemLocation by ItemId, and Dispose must be called to remove the
 * subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using Evtedor.Extension;
using Evtedor.Gui.Data.MapItemDetails;
using Evtedor.Models.MapItemTickStateStrategies;
using Evtedor.Perks;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using lanvetor;
using evtedor.battle;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.vector;
using UnityEngine;
using Locale = Elravan.Locale.Locale;
using Evtedor.Services.ModelServices;

namespace Evtedor.Models {
	/// <summary>
	/// model item:
	/// обеспечивает взаимодействие с мап итем данными на сервере
	/// обеспечивает движения во времени - стартует стратегию движений во времени и определяет когда надо ее остановить/перезапустить
	/// сообщает когда item.IsIdle - рассылает ивент, управляет проигрыванием анимаций
	/// устанавливает визуализацию - пока это простая связь с префабом который надо инстанциировать
	/// </summary>
	public abstract class MapItemModel<T, TLevel> : IMapItemModel, IDisposable where T : MapItemDef where TLevel : MapItemLevelDef {
		/// <summary>
		/// Raised with ItemId after State, StateDef and the ticking strategy have all been
		/// replaced.
		/// </summary>
		public event Action<int> StateChanged;

		/// <summary>
		/// Raised whenever the previous state was "building", whatever the new state is, and before
		/// the new strategy is created.
		/// </summary>
		public event Action<int> BuildingComplete;

		public event Action<int> DamageStateChanged;

		public event Action<Vector2> CoordsChanged;

		public event Action<int> LevelChanged;

		/// <summary>
		/// Carries the new CanUpgrade result; raised only when it differs from the last one seen.
		/// </summary>
		public event Action<Boolean> UpgradeStatusChanged;

		/// <summary>
		/// Raised only from SetObstacleController.
		/// </summary>
		public event Action BoundsChanged;

		public event Action BoostStatsChanged;

		/// <summary>
		/// Raised only when IsUpgradeDiscountAvailable actually flips.
		/// </summary>
		public event Action UpgradeDiscountChanged;

		public T Def { get; protected set; }

		public TLevel LevelDef {
			// Looked up by the current Level on every read, so it follows level changes; the
			// direct cast throws if the stored level def is not a TLevel.
			get { return (TLevel)Def.GetLevelDef(Level); }
		}

		public bool IsTemporary {
			// Depends only on the def, not on the current state; see IsExpired for the time check.
			get { return MapItemDef.expireDuration.HasValue; }
		}

		public MapItemDef MapItemDef {
			get { return Def; }
		}

		public MapItemLevelDef MapItemLevelDef {
			get { return LevelDef; }
		}

		public bool IsDestroyed {
			// Zero percent with endTime 0 means destroyed with no end; otherwise destroyed until
			// the clock reaches endTime, e.g. endTime 5000 is destroyed at 4000 but not at 5000.
			get {
				return DamageState != null && DamageState.startPercent == 0
						&& (DamageState.endTime == 0 || _sharedLogic.TimeProvider.GetTime() < DamageState.endTime);
			}
		}

		public bool IsDamaged {
			// Only partial damage with no endTime counts; a positive percent with an endTime set
			// is neither damaged nor destroyed here.
			get { return DamageState != null && DamageState.startPercent > 0 && DamageState.endTime == 0; }
		}

		public bool IsBuilding {
			// An upgrade counts as building too.
			get { return State.stateId == "building" || State.stateId == "upgrade"; }
		}

		public string DefId { get; private set; }

		public int ItemId { get; private set; }

		public Vector2 Coords { get; private set; }

		public string SlotId { get; private set; }

		public int Size { get; private set; }

		public int Level { get; private set; }

		public MapItemState State { get; protected set; }

		public MapItemStateDef StateDef { get; private set; }

		public MapItemDamageState DamageState { get; private set; }

		public virtual bool IsBeyondMap {
			get { return false; }
		}

		public Dictionary<string, int> TransientItemDebrisRemoveReward {
			get { return _sharedLogic.Defs.commonVariables.clearTransientMapItemDebrisValues.reward; }
		}

		public ITickingStateInfo TickingStateInfo {
			get { return _tickingStateStrategy; }
		}

		public ITickingStateInfo DamageStateInfo {
			get { return _damageStateStrategy; }
		}


		public virtual bool IsMovable {
			get { return _mapItemLocation.IsMovable(ItemId); }
		}


		protected readonly ITickScheduler _tickScheduler;
		protected readonly ISharedLogic _sharedLogic;
		protected ObstaclesController _obstaclesController;
		protected readonly IDataCenter _dataCenter;
		protected ITickEvent _stateTick;
		/// <summary>
		/// Null whenever the state has no timed behaviour, such as "idle" without an expiry, so
		/// every caller checks for null.
		/// </summary>
		protected ITickingStateStrategy _tickingStateStrategy;
		/// <summary>
		/// Exists only while DamageState is not null.
		/// </summary>
		protected ITickingStateStrategy _damageStateStrategy;
		protected readonly MapItemLocation _mapItemLocation;

		/// <summary>
		/// Cached perk boost, rebuilt lazily by GetPerksBoost when _perkBoostValid is false.
		/// </summary>
		private MapObjectStatsBoost _perkBoost;
		private bool _perkBoostValid;
		/// <summary>
		/// Starts false, so the first check raises UpgradeStatusChanged only if the item can
		/// already be upgraded.
		/// </summary>
		private bool _lastUpgradeStatus;

		/// <summary>
		/// Captured once from the game state at construction and handed to build and upgrade
		/// strategies.
		/// </summary>
		private readonly bool _isClanItem;
		private readonly MapItem _item;

		protected MapItemModel(MapItem item, T def, ISharedLogic sharedLogic, ITickScheduler tickScheduler
			, ObstaclesController obstaclesController, IDataCenter dataCenter) {
			_item = item;
			_sharedLogic = sharedLogic;
			_tickScheduler = tickScheduler;
			_obstaclesController = obstaclesController;
			_dataCenter = dataCenter;
			_isClanItem = GameStateTools.IsCarrier(GameStateManager.GameState);
			_mapItemLocation = MapItemLocation.Create(GameStateManager.GameState, _sharedLogic, _dataCenter);

			// Def and Level must be set before OnStateChanged below, because it reads LevelDef
			// through Level.
			Def = def;
			DefId = item.defId;
			Level = item.level;
			SlotId = item.slotId;
			ItemId = item.itemId;
			// Runs before anyone can subscribe, so the CoordsChanged it raises here reaches no
			// handler.
			InitializeCoords(Converter.VectorToVector2(item.coords));

			// State is still null here, so wasBuilding is false and no BuildingComplete is raised
			// for the initial state.
			OnStateChanged(item.state);
			OnDamageStateChanged(item.damageState);

			item.stateChanged += OnStateChanged;
			item.damageStateChanged += OnDamageStateChanged;
			item.coordsChanged += OnCoordsChanged;
			item.levelChanged += OnLevelChanged;

			// Only marks the cache stale; the boost is built on the first GetPerksBoost call.
			UpdatePerkBoost();
			_dataCenter.PerkManager.PerksSourceChanged += UpdatePerkBoost;

			_dataCenter.PlayerModel.LevelChanged += OnPlayerLevelChanged;
			// Upgrade checks react to either clan resource changes or player resource changes,
			// never both.
			if (GameStateTools.IsCarrier(GameStateManager.GameState) && _sharedLogic.Clan != null && _sharedLogic.Clan.resources != null) {
				_sharedLogic.Clan.resources.ItemChanged += OnResourceChanged;
			} else {
				_dataCenter.PlayerModel.ResourceChanged += OnResourceChanged;
			}
			_dataCenter.MapModel.HeadquartersLevelChanged += OnHeadquartersLevelChanged;
			_dataCenter.SalesModel.UpgradeSaleChanged += UpdateDiscountStatus;

			// IsUpgradeDiscountAvailable starts false, so this sets the first real value.
			UpdateDiscountStatus();
		}

		private void UpdatePerkBoost() {
			_perkBoostValid = false;
		}

		/// <summary>
		/// Available only when an active sale lists this DefId and uses remain, e.g. maxCount 3
		/// with usedCount 3 gives false.
		/// </summary>
		private void UpdateDiscountStatus() {
			Boolean was = IsUpgradeDiscountAvailable;
			var activeSale = _dataCenter.SalesModel.GetActiveUpgradeSale();
			IsUpgradeDiscountAvailable = activeSale != null &&
				activeSale.type.upgrades.mapItems.Contains(DefId) &&
				activeSale.type.upgrades.maxCount > activeSale.type.upgrades.usedCount;

			if (was != IsUpgradeDiscountAvailable && UpgradeDiscountChanged != null) {
				UpgradeDiscountChanged();
			}
		}

		private void OnUpgradesSaleChanged(SaleTypeData saleTypeData) {
			UpdateDiscountStatus();
		}

		/// <summary>
		/// The callback always runs: through MoveMapItem when the target is vacant, otherwise at
		/// once with no move.
		/// </summary>
		public void Move(int x, int y, Action callback) {
			if (_dataCenter.MapModel.IsVacantPlace(x, y, Size, Coords)) {
				_mapItemLocation.MoveMapItem(ItemId, x, y, callback);
			} else if (callback != null) {
				callback();
			}
		}

		public void FinishMapItemBuilding() {
			_mapItemLocation.FinishMapItemBuilding(ItemId);
		}

		public void FinishMapItemUpgrade() {
			_mapItemLocation.FinishMapItemUpgrade(ItemId);
		}

		public void AbortMapItemBuilding() {
			_mapItemLocation.AbortMapItemBuilding(ItemId);
		}

		/// <summary>
		/// Any energy gain penalty applies to every item; otherwise a health boost applies, and
		/// combat stats apply only to defense models.
		/// </summary>
		public bool IsSkillBoostApplicable(MapObjectStatsBoost boost) {
			if (boost.energyGainPenalty > 0) {
				return true;
			}
			var isDefense = this is IDefenseModel && (boost.damage > 0 || boost.shotDelay > 0 || boost.period > 0 ||
			                                          boost.burstReload > 0 || boost.duration > 0);
			return boost.health > 0 || isDefense;
		}

		public void RemoveExpiringMapItem() {
			// Items without an expire duration are left alone.
			if (!IsTemporary) return;
			_sharedLogic.Commands.RemoveExpiringMapItem(ItemId, null);
		}

		public void Abort() {
			if (_tickingStateStrategy == null) {
				return;
			}
			_tickingStateStrategy.Abort();
		}

		/// <summary>
		/// The callback runs in both branches, right after SpeedUp returns.
		/// </summary>
		public void SpeedUp(Action callback = null) {
			if (_tickingStateStrategy == null) {
				if (callback != null) {
					callback();
				}
				return;
			}
			_tickingStateStrategy.SpeedUp();

			if (callback != null) {
				callback();
			}
		}

		/// <summary>
		/// Does nothing when no timed state is running.
		/// </summary>
		public void SpeedUpClanMapItem(long time, bool freeSpeedup) {
			if (_tickingStateStrategy == null) {
				return;
			}
			_tickingStateStrategy.SpeedUpClanMapItem(time, freeSpeedup);
		}

		public void SetObstacleController(ObstaclesController controller) {
			_obstaclesController = controller;
			if (BoundsChanged != null) {
				BoundsChanged();
			}
		}

		protected void OnBoostStatsChanged() {
			if (BoostStatsChanged != null) {
				BoostStatsChanged();
			}
		}

		/// <summary>
		/// Takes the field by ref so it is nulled after Dispose, which makes a second call a no-op.
		/// </summary>
		protected void DisposeTickingStateStrategy(ref ITickingStateStrategy strategy) {
			if (strategy != null) {
				strategy.Dispose();
				strategy = null;
			}
		}

		public PlayerResources GetSpeedUpCost() {
			if (_tickingStateStrategy != null) {
				return _tickingStateStrategy.GetSpeedUpCost();
			}

			// Without a timed state there is nothing to speed up, so the cost is empty.
			return new PlayerResources();
		}

		public PlayerResources GetBuildCost() {
			// Mines price by the level stored in the research model; if that level entry is not a
			// MineLevelDef, the def's own buildCost is used.
			var defModel = _dataCenter.Defs.mapItems[DefId];
			var mineDef = defModel as MineDef;
			if (mineDef != null) {
				var mineLevel = _dataCenter.ResearchModel.GetMineLevel(DefId);
				var levelDef = mineDef.levels[mineLevel] as MineLevelDef;
				if (levelDef != null) {
					return PlayerResources.Create(levelDef.buildCost);
				}
			}

			return PlayerResources.Create(defModel.buildCost);
		}

		/// <summary>
		/// Always returns the base cost; resourcesCost stays null when the player can pay,
		/// otherwise it holds the price of just the missing part.
		/// </summary>
		public PlayerResources GetBuildCost(out PlayerResources resourcesCost, out PlayerResources deficitResources) {
			resourcesCost = null;

			var cost = GetBuildCost();
			if (_dataCenter.PlayerModel.Resources.IsEnough(cost, out deficitResources))
				return cost;

			resourcesCost = PlayerResources.Create(_sharedLogic.Queries.GetResourcesCost(deficitResources.GetData(), "building"));
			return cost;
		}

		public virtual List<Gui.Data.ItemDetailsEntry> GetDetailsInfo(Boolean upgrade) {
			var details = MapItemDetails<MapItemLevelDef>.Create(DefId, _sharedLogic, _dataCenter.PerkManager);

			if (upgrade) {
				// At the last level there is no next level, e.g. with 5 levels and Level 4 this
				// falls through to the current-level info.
				if (Level + 1 < Def.levels.Length) {
					return details.GetUpgradeDetails(Level + 1);
				}
			}

			return details.GetInfoDetails(Level, GetTotalHeroSkillStats(), GetPerksBoost());
		}

		public MapObjectStatsBoost CreateEmptyBoost() {
			return new MapObjectStatsBoost();
		}

		public MapObjectStatsBoost GetPerksBoost() {
			// Rebuilt only after PerksSourceChanged has cleared _perkBoostValid.
			if (_perkBoost == null || !_perkBoostValid) {
				_perkBoost = MakeClanBoost();
				_perkBoostValid = true;
			}

			return _perkBoost;
		}

		/// <summary>
		/// Perk values come back as fractions and are stored as whole percents, e.g. 0.2 becomes
		/// 20.
		/// </summary>
		private MapObjectStatsBoost MakeClanBoost() {
			var boost = CreateEmptyBoost();
			float healthPercent = 0f;
			float damagePercent = 0f;

			var provider = GetPerkProvider();
			PerkSource.GetPerksWithParam(Def.type, ref healthPercent, provider.getBuildingHealthPerk);
			PerkSource.GetPerksWithParam(Def.type, ref damagePercent, provider.getBuildingDamagePerk);

			boost.health = Mathf.RoundToInt(healthPercent * 100);
			boost.damage = Mathf.RoundToInt(damagePercent * 100);

			return boost;
		}

		protected virtual evtedor.modules.perks.IPerksProvider GetPerkProvider() {
			// Order matters: an expiring item gets the empty provider even on a carrier.
			var isMapItemExpiringType = Def.expireDuration.HasValue;
			if (isMapItemExpiringType) {
				return _dataCenter.PerkManager.GetEmptyPerkProvider();
			}

			if (GameStateTools.IsCarrier(GameStateManager.GameState)) {
				return _dataCenter.PerkManager.GetClanPerkProvider();
			}

			return _dataCenter.PerkManager.GetTargetPerkProvider();
		}

		/// <summary>
		/// Pairs each hero's name with its merged boost; heroes whose effects give no boost are
		/// left out.
		/// </summary>
		private List<KeyValuePair<string, MapObjectStatsBoost>> GetTotalHeroSkillStats() {
			var heroesStats = new List<KeyValuePair<string, MapObjectStatsBoost>>();
			foreach (var heroEffect in _dataCenter.MapModel.HeroEffectManager.GetHeroEffects(this)) {
				var boost = GetHeroStatsBoost(heroEffect.Value);
				if (boost != null) {
					heroesStats.Add(new KeyValuePair<string, MapObjectStatsBoost>(
							_dataCenter.HeroesModel.CurrentLocationHeroes[heroEffect.Key].Def.name, boost));
				}
			}
			return heroesStats;
		}

		public bool CanBeBoostedByHero() {
			// Only battle items without an expiry take hero boosts.
			return Def.IsBattle() && !Def.expireDuration.HasValue;
		}

		/// <summary>
		/// Returns null when the item can't be boosted or no effect yields a boost; later boosts
		/// are merged into the object returned by the first effect.
		/// </summary>
		public MapObjectStatsBoost GetHeroStatsBoost(List<MapHeroEffectManager.IHeroEffect> effects) {
			if (!CanBeBoostedByHero()) return null;
			MapObjectStatsBoost statsBoost = null;

			foreach (var heroEffect in effects) {
				var boost = heroEffect.GetStatsBoost(this);
				if (boost == null) continue;

				if (statsBoost == null) {
					statsBoost = boost;
				} else {
					statsBoost.merge(boost);
				}
			}
			return statsBoost;
		}

		protected virtual void OnLevelChanged(int level) {
			// Level is set before the event so handlers already read the new LevelDef.
			Level = level;
			if (LevelChanged != null) {
				LevelChanged(ItemId);
			}

			CheckUpgradeStatusChanged();
		}

		protected virtual void OnPlayerLevelChanged(int level) {
			CheckUpgradeStatusChanged();
		}

		protected virtual void OnHeadquartersLevelChanged(int level) {
			CheckUpgradeStatusChanged();
		}

		/// <summary>
		/// Both overloads only re-run the upgrade check, one for each resource event signature.
		/// </summary>
		protected virtual void OnResourceChanged(string name, int value) {
			CheckUpgradeStatusChanged();
		}

		private void OnResourceChanged(string name, Int32? value) {
			CheckUpgradeStatusChanged();
		}

		public virtual void Dispose() {
			// Strategies are disposed before the event sources are detached.
			DisposeTickingStateStrategy(ref _tickingStateStrategy);
			DisposeTickingStateStrategy(ref _damageStateStrategy);

			if (_item != null) {
				_item.stateChanged -= OnStateChanged;
				_item.damageStateChanged -= OnDamageStateChanged;
				_item.coordsChanged -= OnCoordsChanged;
				_item.levelChanged -= OnLevelChanged;
			}

			// Clears only these handlers; other events keep their subscribers.
			UpgradeDiscountChanged = null;
			StateChanged = null;
			DamageStateChanged = null;
			CoordsChanged = null;
			LevelChanged = null;

			_dataCenter.PerkManager.PerksSourceChanged -= UpdatePerkBoost;
			_dataCenter.PlayerModel.LevelChanged -= OnPlayerLevelChanged;
			_dataCenter.PlayerModel.ResourceChanged -= OnResourceChanged;
			_dataCenter.SalesModel.UpgradeSaleChanged -= UpdateDiscountStatus;

			if (_sharedLogic.Clan != null && _sharedLogic.Clan.resources != null) {
				_sharedLogic.Clan.resources.ItemChanged -= OnResourceChanged;
			}

			_dataCenter.MapModel.HeadquartersLevelChanged -= OnHeadquartersLevelChanged;

			_mapItemLocation.Dispose();
		}

		protected void OnStateChanged(MapItemState mapItemState) {
			// Captured before State is replaced, since InitTickingStrategy needs the old state.
			var wasBuilding = State != null && State.stateId == "building";

			State = mapItemState;
			StateDef = LevelDef.states[State.stateId];
			InitTickingStrategy(wasBuilding);

			if (StateChanged != null) {
				StateChanged(ItemId);
			}

			CheckUpgradeStatusChanged();
		}

		protected void InitTickingStrategy(bool wasBuilding) {
			// The old strategy is always disposed first, so the default branch leaves it null
			// unless the subclass hook sets one.
			DisposeTickingStateStrategy(ref _tickingStateStrategy);

			if (wasBuilding && BuildingComplete != null) {
				BuildingComplete(ItemId);
			}

			switch (State.stateId) {
				case "idle":
					if (Def.expireDuration.HasValue) {
						_tickingStateStrategy = new ExpiringStrategy(this, _sharedLogic, _dataCenter, _tickScheduler);
					} else {
						_tickingStateStrategy = null;
					}
					break;

				case "building":
						_tickingStateStrategy = new BuildStrategy(this, _sharedLogic, _dataCenter, _tickScheduler,
							Def.buildDuration.HasValue ? (long)Def.buildDuration.Value : 0, _isClanItem);
					break;

				case "upgrade":
						_tickingStateStrategy = new UpgradeStrategy(this, _sharedLogic, _dataCenter, _tickScheduler,
							(long)LevelDef.upgrade.duration, _isClanItem);
					break;

				default:
					// Subclasses handle states other than idle, building and upgrade here; the
					// base does nothing.
					InitSpecialStateStrategy(State);
					break;
			}
		}

		private void OnDamageStateChanged(MapItemDamageState damageState) {
			DamageState = damageState;

			// A null damage state leaves no damage strategy.
			DisposeTickingStateStrategy(ref _damageStateStrategy);
			if (damageState != null && _mapItemLocation != null) {
				_damageStateStrategy = _mapItemLocation.CreateDamageStrategy(this);
			}

			if (DamageStateChanged != null) {
				DamageStateChanged(ItemId);
			}

			CheckUpgradeStatusChanged();
		}

		protected virtual void InitSpecialStateStrategy(MapItemState mapItemState) {

		}

		/// <summary>
		/// Obstacle and "None" battle types are not moved on the battle map.
		/// </summary>
		public bool IsMapItemIgnoredInBattle() {
			var defType = Def.battleType;
			return (defType == "Obstacle" || defType == "None");
		}

		private void OnCoordsChanged(Vector coords) {
			var coords2 = Converter.VectorToVector2(coords);

			// The footprint at the old Coords must be removed before InitializeCoords overwrites
			// them.
			_obstaclesController.RemoveItemFromWorldMap(Coords, Size, true);
			_obstaclesController.AddItemToWorldMap(coords2, Size, true);

			if (!IsMapItemIgnoredInBattle()) {
				_dataCenter.MapModel.BattleMapHelper.moveItem(ItemId, coords.x, coords.y);
			}

			InitializeCoords(coords2);
		}

		private void InitializeCoords(Vector2 coords) {
			// Size is reloaded from the def on each coords change.
			Size = Def.size;
			Coords = coords;
			if (CoordsChanged != null) {
				CoordsChanged(Coords);
			}
		}

		public virtual string GetPrefabId() {
			// Reads the level def of the current Level and the prefab of the current state.
			return MapItemDef.GetLevelDef(Level).states[State.stateId].prefabId;
		}

		public virtual string GetExtraPrefabId() {
			return MapItemLevelDef.states[State.stateId].extraPrefabId;
		}

		public virtual string GetDestroyedPrefabId() {
			return MapItemDef.destroyedPrefabId;
		}

		public virtual string GetObjectNameText() {
			if (MapItemDef == null) {
				return string.Empty;
			}
			return MapItemDef.GetFormattedName();
		}

		public virtual string GetObjectImage() {
			return null;
		}

		/// <summary>
		/// Level is zero-based, so Level 0 is shown as 1; defs with a rank show no level text.
		/// </summary>
		public virtual string GetObjectLevelText() {
			// For places where there not levels
			if (MapItemDef.rank != null) {
				return null;
			}

			return Locale.TryGet("formated_level", Level + 1);
		}

		public virtual int? GetObjectFusionCount() {
			return null;
		}

		public virtual List<String> GetObjectBonusTexts() {
			return null;
		}

		public long GetElapsedStateTime() {
			if (_tickingStateStrategy != null) {
				return _tickingStateStrategy.GetElapsedTime();
			}
			// Without a strategy this is the time since State.startTime, or since 0 when there is
			// no state.
			return (long)(_sharedLogic.TimeProvider.GetTime() - (State != null ? State.startTime : 0));
		}

		public long GetRemainingStateTime() {
			// Both remaining and duration are 0 when no timed state is running.
			return _tickingStateStrategy != null ? _tickingStateStrategy.GetRemainingTime() : 0;
		}

		public long GetDurationStateTime() {
			return _tickingStateStrategy != null ? _tickingStateStrategy.GetDuration() : 0;
		}

		public PlayerResources GetUpgradeCost() {
			// An item with no upgrade def gets a cost built from null.
			return PlayerResources.Create((LevelDef.upgrade != null) ? LevelDef.upgrade.cost : null);
		}

		public PlayerResources GetInstantUpgradeCost() {
			Dictionary<String, Int32> instantUpgradeCost = null;
			if (LevelDef.upgrade != null) {
				// Copies the def's cost so adding "time" leaves the def unchanged, e.g. {wood:100}
				// with duration 60000 is priced as {wood:100,time:60000}.
				instantUpgradeCost = new Dictionary<string, int>(LevelDef.upgrade.cost);
				if (LevelDef.upgrade.duration > 0) {
					instantUpgradeCost.Add("time", (Int32)LevelDef.upgrade.duration);
				}
				// The whole cost, time included, is converted by the query, with a separate
				// category for the headquarters item.
				instantUpgradeCost = _sharedLogic.Queries.GetResourcesCost(instantUpgradeCost,
					_dataCenter.MapModel.HeadquartersModel.DefId == DefId ? "headquerters" : "building");
			}

			return PlayerResources.Create(instantUpgradeCost);
		}

		public PlayerResources GetUpgradeCost(out PlayerResources resourcesCost, out PlayerResources deficitResources) {
			resourcesCost = null;

			var cost = GetUpgradeCost();
			if (_dataCenter.PlayerModel.Resources.IsEnough(cost, out deficitResources))
				return cost;

			resourcesCost = PlayerResources.Create(_sharedLogic.Queries.GetResourcesCost(deficitResources.GetData(), "building"));
			return cost;
		}

		public bool IsUpgradable {
			// The last level can't be upgraded, e.g. with 3 levels Level 2 gives false.
			get { return Level < Def.levels.Length - 1 && Def.levels[Level].upgrade != null; }
		}

		public bool IsUpgradeDiscountAvailable { get; protected set; }

		public bool IsUpgrageRestrictedWithPlayerLevel() {
			RestrictionsDef restriction = null;
			if (MapItemLevelDef.upgrade != null) {
				restriction = MapItemLevelDef.upgrade.restriction;
			}

			// Restricted only when a player level is set and the player is below it.
			return restriction != null && restriction.playerLevel.HasValue && _dataCenter.PlayerModel.Level < restriction.playerLevel;
		}

		public bool IsUpgrageRestrictedWithClanLevel() {
			RestrictionsDef restriction = null;
			if (MapItemLevelDef.upgrade != null) {
				restriction = MapItemLevelDef.upgrade.restriction;
			}

			// A clan level requirement blocks the upgrade outright when there is no clan.
			if (restriction != null && restriction.clanLevel != null) {
				if (_sharedLogic.Clan == null) {
					return true;
				}
				return restriction.clanLevel.HasValue && _dataCenter.ClanManager.GetCurrentLevel() < restriction.clanLevel;
			}
			return false;
		}

		public bool IsUpgrageRestrictedWithHeadquartesLevel() {
			RestrictionsDef restriction = null;
			if (MapItemLevelDef.upgrade != null) {
				restriction = MapItemLevelDef.upgrade.restriction;
			}

			// With no headquarters model the level is -1, so any headquarters requirement blocks.
			var currentHqLevel = _dataCenter.MapModel.HeadquartersModel == null ? -1 : _dataCenter.MapModel.HeadquartersModel.Level;
			if (restriction != null && restriction.mapItems != null) {
				Int32 requiredHeadquartersLevel;
				// The "headquarters" key wins; "clanHeadquarters" is read only when it is absent.
				if (restriction.mapItems.TryGetValue("headquarters", out requiredHeadquartersLevel)
						|| restriction.mapItems.TryGetValue("clanHeadquarters", out requiredHeadquartersLevel)) {
					if (currentHqLevel < requiredHeadquartersLevel) {
						return true;
					}
				}
			}

			return false;
		}

		public bool IsUpgrageRestrictedWithAcademyLevel() {
			RestrictionsDef restriction = null;
			if (MapItemLevelDef.upgrade != null) {
				restriction = MapItemLevelDef.upgrade.restriction;
			}
			return restriction != null && restriction.IsRestrictedWithAcademy(_dataCenter.MapModel.GetAcademyLevel());
		}

		private bool IsUpgrageRestrictedWithResources() {
			// Outside a carrier the player's resources are checked; on a carrier the clan's.
			if (!GameStateTools.IsCarrier(GameStateManager.GameState))
				return !_dataCenter.PlayerModel.Resources.IsEnough(GetUpgradeCost());

			PlayerResources minusRes;
			return !_dataCenter.ClanManager.IsResourcesEnough(GetUpgradeCost(), out minusRes);
		}

		public bool IsUpgrageRestrictedWithPlayerRole() {
			// Player roles restrict only carrier items.
			if (!GameStateTools.IsCarrier(GameStateManager.GameState)) {
				return false;
			}

			return !_dataCenter.ClanManager.GetSelfRole().CanEditCarrierItems();
		}

		/// <summary>
		/// Allowed only in location or carrier states, on an idle, undestroyed item that passes
		/// every restriction; passing false skips only the resource check.
		/// </summary>
		public virtual bool CanUpgrade(bool checkEnoughResources = true) {
			return (GameStateTools.IsLocation(GameStateManager.GameState) || GameStateTools.IsCarrier(GameStateManager.GameState))
					&& IsUpgradable && State.stateId == "idle" && !IsDestroyed && !IsUpgrageRestrictedWithPlayerLevel()
					&& !IsUpgrageRestrictedWithClanLevel() && !IsUpgrageRestrictedWithHeadquartesLevel() && !IsUpgrageRestrictedWithAcademyLevel()
					&& !IsUpgrageRestrictedWithPlayerRole()
					&& (!checkEnoughResources || !IsUpgrageRestrictedWithResources());
		}

		/// <summary>
		/// Runs after nearly every change so the UI hears about flips without polling.
		/// </summary>
		protected void CheckUpgradeStatusChanged() {
			var status = CanUpgrade();
			if (status != _lastUpgradeStatus) {
				if (UpgradeStatusChanged != null) {
					UpgradeStatusChanged(status);
				}

				_lastUpgradeStatus = status;
			}
		}

		public virtual void Upgrade(bool instantly, bool spendReal, Action callback = null) {
			// save data before change level
			Int32 prevLevel = Level;

			PlayerResources upgradeCost = null;
			// On a carrier no cost is computed and no statistics are sent.
			if (!GameStateTools.IsCarrier(GameStateManager.GameState)) {
				if (instantly) {
					upgradeCost = GetInstantUpgradeCost();
				} else {
					upgradeCost = PlayerResources.Create(LevelDef.upgrade.cost);
					PlayerResources deficitResources;
					// A shortfall is swapped for its price, e.g. wood 100 with 60 held becomes
					// wood 60 plus the price of 40 wood.
					if (!_dataCenter.PlayerModel.Resources.IsEnough(upgradeCost, out deficitResources)) {
						upgradeCost = (upgradeCost - deficitResources) + PlayerResources.Create(_sharedLogic.Queries.GetResourcesCost(deficitResources.GetData(), "building"));
					}
				}
			}

			// Statistics and the caller's callback run only once MapItemLocation invokes this
			// callback.
			_mapItemLocation.StartMapItemUpgrade(ItemId, instantly, spendReal, () => {
				if (!GameStateTools.IsCarrier(GameStateManager.GameState)) {
					var ev = Statistic.StatisticSystem.CreateEvent<Statistic.Events.BuildingUpgradeEvent>(false);
					ev.BuildingName = DefId;
					ev.MarketType = Def.marketType;
					ev.CostProduct = upgradeCost.GetResource("product");
					ev.CostBucks = upgradeCost.GetResource("bucks");
					ev.CostWood = upgradeCost.GetResource("wood");
					ev.CostStone = upgradeCost.GetResource("stone");
					ev.CostIron = upgradeCost.GetResource("iron");
					ev.CostReal = upgradeCost.GetResource("real");
					ev.UpgradeTime = instantly ? 0 : (int)(LevelDef.upgrade.duration / 1000);
					ev.CurrentBuildingCount = _dataCenter.MapModel.GetMapItemsCountByType(Def.type);
					ev.MaxBuildingCount = _dataCenter.MapModel.GetMapItemsLimit(Def.type);
					ev.BuildingLevel = prevLevel + 1;
					Statistic.StatisticSystem.SendEvent(ev, null);
				}

				if (callback != null) {
					callback();
				}
			});
		}

		public bool IsExpired() {
			// Expired either by explicit state or by an idle item whose end time has been reached.
			return MapItemDef.expireDuration.HasValue && (State.stateId == "expired"
					|| State.stateId == "idle" && _sharedLogic.TimeProvider.GetTime() >= State.endTime);
		}

		protected MapItemStatModifier _statModifier {
			get { return _dataCenter.MapModel.StatModifier; }
		}

		public int GetBaseHealth() {
			// The cast truncates, e.g. health 150 with modifier 1.25 gives 187.
			return (int)(this.MapItemLevelDef.health * _statModifier.HealthModifier);
		}
	}
}
