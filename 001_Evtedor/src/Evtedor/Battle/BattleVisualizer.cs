/*
 * Turns battle simulation callbacks into Unity scene objects, animations and effects, tracking
 * spawned views in dictionaries keyed by the numeric ids the simulation uses. Map items, their
 * prepared wreck instances, extra decorations and units are each kept in their own dictionary, and
 * most handlers look an id up and forward the event to the view or to the effect manager. Many
 * effects receive the shared `_mapItems` and `_units` dictionaries so they can find their targets
 * by id. The constructor stores the prefab tables and effect manager, and `Init` must then be
 * called with a `BattleTool` so that action selection and execution drive squad highlighting,
 * deploy zones and touch effects. `Uninit` disposes the loaders, destroys every spawned object,
 * clears the dictionaries and detaches from the tool and the camera.
 */
using System;
using System.Collections.Generic;
using Elravan.Common;
using Elravan.Common.Resources;
using Evtedor.Battle.Fx;
using Evtedor.Battle.Initialization;
using Evtedor.Battle.View;
using Evtedor.Battle.Visualization;
using Evtedor.Common;
using evtedor.battle;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using Action = System.Action;
using Array = haxe.root.Array;
using Object = UnityEngine.Object;
using System.Linq;
using Elravan.Common;
using Elravan;
using Elravan.Log;
using Tracer = Elravan.Log.Tracer;
using TagType = Elravan.Log.TagType;

namespace Evtedor.Battle
{
    /// <summary>
    /// Implements `IEventHandler`, so the battle simulation reports object, unit, effect-state and
    /// FX events here, and the handlers translate them into view calls.
    /// </summary>
    public class BattleVisualizer : IEventHandler
    {
        /// <summary>
        /// Raised by `EndBattle` after every unit animation is stopped and battle actions are
        /// locked.
        /// </summary>
        public event Action BattleEnded;

        /// <summary>
        /// Receives the wreck-free definition id of the destroyed map item and its object id;
        /// raised as the last step of `ObjectDestroy`.
        /// </summary>
        public event Action<string, int> OnObjectDestroyed;

        /// <summary>
        /// Built in `Init` from `MapDef.deploy` and set back to null by `DestroyDeployZones`, so
        /// every reader checks it for null first.
        /// </summary>
        private Visualization.ActionZone _deployZones;
        /// <summary>
        /// Creates and stops all effects; its GameObject is destroyed in `Uninit` and the field
        /// nulled.
        /// </summary>
        private BattleEffectManager _effectManager;
        private BattleTool _battleTool;

        /// <summary>
        /// Squad ids parsed from the last `ActionSelected` arguments; reset to null by every
        /// `ActionExecuted`, and read by `UnitCreate` so units spawning during a selection get the
        /// same highlight.
        /// </summary>
        private List<int> _selectedSquadIds;
        /// <summary>
        /// Simulation time recorded when pausing; on unpause `_endPauseTime` becomes this plus the
        /// sleep duration, e.g. pause at 1000 with sleep 500 gives 1500, which `UnitMove` then
        /// compares against each move's start time.
        /// </summary>
        private int _startPauseTime;
        private int _endPauseTime;

        /// <summary>
        /// Set as the last step of `Init`; until then `ObjectDestroy` skips the explosion effect
        /// and passes false to `MapItem.Dead`.
        /// </summary>
        private bool _initializationDone;

        public BattleTool BattleTool
        {
            get { return _battleTool; }
        }


        private readonly string _locationId;

        /// <summary>
        /// Prefab sets keyed by object definition id, then level, then state id; `ObjectCreate`
        /// needs all three keys present to spawn anything.
        /// </summary>
        private readonly Dictionary<string, Dictionary<int, Dictionary<string, MapItemPrefabs>>> _mapItemPrefabs;
        /// <summary>
        /// Resources held by id; each is disposed and the dictionary cleared in `Uninit`.
        /// </summary>
        private readonly Dictionary<int, IResource<UnityEngine.Object>> _loaders = new Dictionary<int, IResource<UnityEngine.Object>>();

        /// <summary>
        /// Object id to view. An entry can be null: `ObjectCreate` reserves the id with null before
        /// loading, so it stays null when prefabs are missing, and after `ObjectDestroy` it holds
        /// the wreck view or null.
        /// </summary>
        private readonly Dictionary<int, View.MapItem> _mapItems = new Dictionary<int, View.MapItem>();

        /// <summary>
        /// Wreck instances created inactive in `ObjectCreate`, activated by `ObjectDestroy` when
        /// their object dies.
        /// </summary>
        private readonly Dictionary<int, View.MapItem> _deadMapItems =
            new Dictionary<int, View.MapItem>();

        /// <summary>
        /// Decoration objects spawned with a map item and destroyed together with it in
        /// `ObjectDestroy`.
        /// </summary>
        private readonly Dictionary<int, GameObject> _extraMapObjects = new Dictionary<int, GameObject>();
        /// <summary>
        /// Unit id to view; a null entry reserves the id until instantiation succeeds, and entries
        /// are removed when the unit dies or retreats.
        /// </summary>
        private readonly Dictionary<int, View.UnitView> _units = new Dictionary<int, View.UnitView>();

        // Юниты из одного отряда создаются в одном экшне, создай звук только для первого юнита
        private List<int> _squadCreateSoundPlayed = new List<int>();


        /// <summary>
        /// Lazily filled cache behind the `MapDef` property.
        /// </summary>
        private MapDef _mapDef;
        /// <summary>
        /// Maps a projectile type to the one `StartFX` actually launches; types without an entry
        /// are launched unchanged.
        /// </summary>
        private Dictionary<BattleProjectileType, BattleProjectileType> _projectileTypesSubstitutions;

        /// <summary>
        /// Position of the `LockedArea` object set in `CreateObject`; stays `Vector3.zero` until
        /// such an object is created.
        /// </summary>
        public Vector3 LockedAreaPosition { get { return _lockedAreaPosition; } }

        /// <summary>
        /// Looks up the map definition by `_locationId` on first use and caches it; a null lookup
        /// is not cached, so the next access tries again.
        /// </summary>
        private MapDef MapDef
        {
            get
            {
                if (_mapDef == null)
                    _mapDef = State.instance.defs.maps.get(_locationId) as MapDef;
                return _mapDef;
            }
        }

        /// <summary>
        /// Only stores dependencies and tells the effect manager the location; scene objects for
        /// deploy zones and tool subscriptions come later from `Init`.
        /// </summary>
        public BattleVisualizer(string locationId,
            Dictionary<string, Dictionary<int, Dictionary<string, MapItemPrefabs>>> mapItemPrefabs,
            BattleEffectManager effectManager, Dictionary<BattleProjectileType, BattleProjectileType> projectileTypesSubstitutions)
        {
            _projectileTypesSubstitutions = projectileTypesSubstitutions;
            _locationId = locationId;
            _mapItemPrefabs = mapItemPrefabs;
            _effectManager = effectManager;
            _effectManager.SetLocation(locationId);
        }

        /// <summary>
        /// Subscribes to the tool's selection and execution events, creates the deploy zone visuals
        /// from the map's deploy area with its two materials, then marks initialization done.
        /// </summary>
        public void Init(BattleTool battleTool)
        {
            _battleTool = battleTool;
            _battleTool.ActionSelected += OnBattleToolSelected;
            _battleTool.ActionExecuted += OnActionExecuted;
            _deployZones = Visualization.ActionZone.Create(MapDef.deploy, Elravan.Resources.ResourceStorage.Instance.Get<Material>("Materials/DeployZone").Asset, Elravan.Resources.ResourceStorage.Instance.Get<Material>("Materials/DeployZoneBorder").Asset);
            // The pulse is started only after the zone reports it has finished initializing,
            // pulsing between white and 60% white over 0.8.
            _deployZones.Initialized += () =>
            {
                _deployZones.Pulse(Color.white, Color.white * 0.6f, 0.8f);
            };

            _initializationDone = true;
        }

        /// <summary>
        /// On pause stores the current simulation time; on unpause derives the end of the pause
        /// from the stored start plus `sleepDuration`, then forwards the same flag and duration to
        /// every tracked unit.
        /// </summary>
        public void Pause(bool pause, int sleepDuration)
        {
            if (pause)
                _startPauseTime = State.instance.time;
            else
                _endPauseTime = _startPauseTime + sleepDuration;

            if (_units != null)
            {
                // A null placeholder in `_units` would be reached here too, since values are not
                // filtered.
                foreach (View.UnitView unit in _units.Values)
                    unit.Pause(pause, sleepDuration);
            }
        }

        /// <summary>
        /// Tears down everything created by `Init`, `ObjectCreate` and `UnitCreate`; Unity destroys
        /// are deferred to the end of the frame, while the dictionaries are cleared at once.
        /// </summary>
        public void Uninit()
        {
            foreach (KeyValuePair<int, IResource<UnityEngine.Object>> resource in _loaders)
            {
                resource.Value.Dispose();
            }
            _loaders.Clear();

            // Deploy zones are destroyed immediately here rather than faded.
            DestroyDeployZones();

            // Entries can be null placeholders or wrecks already swapped in, so each is
            // null-checked before destroying.
            foreach (KeyValuePair<int, View.MapItem> keyValuePair in _mapItems)
            {
                if (keyValuePair.Value != null)
                    Object.Destroy(keyValuePair.Value.gameObject);
            }
            foreach (KeyValuePair<int, View.UnitView> keyValuePair in _units)
            {
                // Detaches the animator's LOD handler from the camera before the unit is
                // destroyed, so the camera no longer calls into a removed view.
                if (keyValuePair.Value != null && keyValuePair.Value.Animator != null)
                    CameraManager.Instance.GetCamera(Evtedor.Common.CameraType.LocalIsland).SwithToLow -= keyValuePair.Value.Animator.SwitchToLow;
                if (keyValuePair.Value != null)
                    Object.Destroy(keyValuePair.Value.gameObject);
            }
            foreach (GameObject extraObject in _extraMapObjects.Values)
            {
                if (extraObject != null)
                    Object.Destroy(extraObject);
            }

            foreach (View.MapItem deadMapItem in _deadMapItems.Values)
            {
                if (deadMapItem != null)
                    Object.Destroy(deadMapItem.gameObject);
            }
            _deadMapItems.Clear();

            _mapItems.Clear();
            _units.Clear();
            _extraMapObjects.Clear();

            // After this, any handler that creates an effect needs a new visualizer, because the
            // manager reference is gone.
            if (_effectManager != null)
            {
                Object.Destroy(_effectManager.gameObject);
                _effectManager = null;
            }

            // Unsubscribing mirrors the two subscriptions made in `Init`.
            if (_battleTool != null)
            {
                _battleTool.ActionSelected -= OnBattleToolSelected;
                _battleTool.ActionExecuted -= OnActionExecuted;
                _battleTool = null;
            }
        }

        /// <summary>
        /// Rebuilds the selection from `args` by parsing each argument's string form as an int and
        /// skipping anything that fails, e.g. `{"3", 5, "x"}` gives squads 3 and 5. Units are
        /// highlighted only when the action is "flare" and their squad is in the list; any other
        /// action with ids clears every highlight. If no id parses, the list is left empty and
        /// highlights are untouched.
        /// </summary>
        private void OnBattleToolSelected(string action, object[] args)
        {
            _selectedSquadIds = new List<int>();
            int squadId = -1;
            foreach (object id in args)
            {
                if (int.TryParse(id.ToString(), out squadId))
                    _selectedSquadIds.Add(squadId);

            }
            if (_selectedSquadIds.Count > 0)
                foreach (View.UnitView unitView in _units.Values)
                {
                    unitView.Select(action == "flare" && _selectedSquadIds.Contains(unitView.SquadId));
                }
        }

        /// <summary>
        /// Clears the selection, runs per-action visuals for "retreat", "flare" and "deploy", then
        /// for any touchable action that succeeded shows a touch effect at the clicked coordinates.
        /// </summary>
        private void OnActionExecuted(BattleAction action, BattleActionClickResult result, int arg)
        {
            _selectedSquadIds = null;

            if (action.Name == "retreat")
            {
                // Анимация при инициации Retreat
                for (int i = 0; i < State.instance.squads.length; i++)
                {
                    // Squads are read from the simulation's array by index without bounds checks,
                    // relying on the loop limit.
                    Squad squad = (Squad)State.instance.squads.__unsafe_get(i);
                    // Если отступает не задеплоинный отряд
                    if (squad.deadCount == squad.totalCount)
                        StartFX("retreat", -1, null, null, new haxe.root.Array(new object[] { squad.id }));
                }
            }
            else if (action.Name == "flare")
            {
                // Ends the flare highlight started in `OnBattleToolSelected`.
                foreach (View.UnitView unitView in _units.Values)
                {
                    unitView.Select(false);
                }
            }
            else if (action.Name == "deploy")
            {
                // Only a successful deploy changes the zones: once every squad reports deployed
                // they fade after 5 seconds, otherwise they return to their default look.
                if (result == BattleActionClickResult.Success)
                {
                    bool allDeployed = true;

                    for (int i = 0; i < State.instance.squads.length; i++)
                    {
                        Squad squad = (Squad)State.instance.squads.__unsafe_get(i);
                        if (!squad.deployed)
                        {
                            allDeployed = false;
                            break;
                        }
                    }

                    if (allDeployed)
                        Timer.Create(5f, FadeDeployZones, false);
                    else
                        _deployZones.SetDefault();
                }
            }

            if (action.Touchable && result == BattleActionClickResult.Success)
            {
                if (action.Coords != null)
                {
                    // A fresh "touch" action supplies the effect type, while the executed action
                    // supplies the boost range as the single effect argument.
                    var battleAction = BattleAction.Create("touch");
                    var args = new Array(new object[] { action.BoostRange });
                    var effect = _effectManager.CreateBattleEffect(battleAction.Effect, Evtedor.Utils.Converter.Vector2ToVector3(action.Coords.Value), State.instance, null, null, args, null);
                    effect.StartEffect();
                }
            }
        }

        /// <summary>
        /// Reserves the id, resolves the prefab set by definition, level and state, spawns the live
        /// object, and prepares the wreck and any extra decoration at the same ground position.
        /// </summary>
        public void ObjectCreate(string def, int objId, int level, string stateId, Vec2f pos)
        {
            // Duplicate ids are rejected so a second create cannot orphan the first view.
            if (_mapItems.ContainsKey(objId))
                throw new ArgumentException("building already created id: " + objId);

            // The null placeholder keeps the id reserved even when no prefab is found below;
            // handlers that read `_mapItems` must cope with null.
            _mapItems.Add(objId, null);

            // Checked key by key so a missing definition, level or state is logged instead of
            // throwing from the nested indexers.
            if (!_mapItemPrefabs.ContainsKey(def) || !_mapItemPrefabs[def].ContainsKey(level) || !_mapItemPrefabs[def][level].ContainsKey(stateId))
            {
                Elravan.Log.Tracer.LogError("No prefabs for def=" + def + ", level=" + level + ", state=" + stateId, TagType.Content);
                return;
            }




            MapItemPrefabs prefabs = _mapItemPrefabs[def][level][stateId];
            // The `as` cast leaves `@object` null for non-`MapObjectDef` results; `CreateObject`
            // then names the object with "destroyed" and skips the battle-type checks.
            MapObjectDef @object = State.instance.defs.objects.get(def) as MapObjectDef;

            CreateObject(objId, prefabs.PrefabId, @object, level, stateId, ToVector3(pos));

            // The wreck is instantiated now but kept inactive, so `ObjectDestroy` only has to
            // switch it on; its position maps the 2D `pos` onto x and z with y at 0.
            if (prefabs.DestroyedPrefabId != null)
            {
                UnityEngine.Object destroyedPrefab = Elravan.Resources.ResourceStorage.Instance.Get<UnityEngine.Object>(prefabs.DestroyedPrefabId).Asset;
                if (destroyedPrefab != null)
                {
                    GameObject destroyedObj = Object.Instantiate(destroyedPrefab, new Vector3((float)pos.x, 0, (float)pos.y), Quaternion.identity) as GameObject;
                    // Reuses a `MapItem` already on the prefab, otherwise adds one so every wreck
                    // can be handled like a map item.
                    View.MapItem destroyedMapItem = destroyedObj.GetComponent<View.MapItem>() ??
                                          destroyedObj.AddComponent<View.MapItem>();
                    _deadMapItems[objId] = destroyedMapItem;

                    GameObjectManager.Instance.MoveToParent(GoType.Battle, destroyedObj.transform);
                    destroyedObj.SetActive(false);
                }
            }

            // Extra decoration, if configured, lives beside the object and is tracked by the same
            // id for removal on destruction.
            if (prefabs.ExtraPrefabId != null)
            {
                GameObject extraPrefab = Elravan.Resources.ResourceStorage.Instance.Get<GameObject>(prefabs.ExtraPrefabId).Asset;
                if (extraPrefab != null)
                {
                    GameObject extraObject = Object.Instantiate(extraPrefab,
                        new Vector3((float)pos.x, 0, (float)pos.y), Quaternion.identity);
                    _extraMapObjects[objId] = extraObject;
                    GameObjectManager.Instance.MoveToParent(GoType.Battle, extraObject.transform);
                }
            }
        }

        /// <summary>
        /// Swaps the live view for its wreck: the wreck is activated and given the intact view's
        /// ground plane, the live view is told it died, and the dictionary entry then points at the
        /// wreck, or at null when there is none. The indexer throws for ids never created.
        /// </summary>
        public void ObjectDestroy(int objId)
        {
            View.MapItem building = _mapItems[objId];
            View.MapItem destroyedBuilding = _deadMapItems.ContainsKey(objId) ? _deadMapItems[objId] : null;

            if (destroyedBuilding != null)
            {
                destroyedBuilding.gameObject.SetActive(true);

                destroyedBuilding.ViewData.UpdatePlane(building.ViewData.GroundPlane, true);
            }
            // Passing `_initializationDone` lets the view distinguish deaths before `Init` from
            // those during play.
            building.Dead(_initializationDone);
            // From here on, later events for this id reach the wreck view, and health updates skip
            // a null entry.
            _mapItems[objId] = destroyedBuilding;

            GameObject extraObj;
            if (_extraMapObjects.TryGetValue(objId, out extraObj))
            {
                // Decorations have no destroyed form, so they are removed outright along with
                // their dictionary entry.
                Object.Destroy(extraObj);
                _extraMapObjects.Remove(objId);
            }

            if (_initializationDone)
            {
                // The explosion uses the old view's position and receives both dictionaries so it
                // can find nearby items and units by id.
                BattleEffect deathFx = _effectManager.CreateBattleEffect(BattleEffectType.MapItemExplosion, building.gameObject.transform.position, null, _mapItems, _units, null, null);
                deathFx.StartEffect();
            }

            if (OnObjectDestroyed != null)
                OnObjectDestroyed.Invoke(building.Definition.defId, objId);

        }

        Vector3 _lockedAreaPosition;

        /// <summary>
        /// Instantiates the prefab, makes sure it has a `MapItem`, registers it under `objId`, then
        /// sets name, position rules, terrain, health bar, deploy edges, layer and parent. A prefab
        /// that fails to load returns early and leaves the null placeholder in `_mapItems`.
        /// </summary>
        private void CreateObject(int objId, string prefabId, MapObjectDef def, int level, string stateId, Vector3 position)
        {
            GameObject objectPrefab = Elravan.Resources.ResourceStorage.Instance.Get<GameObject>(prefabId).Asset;

            if (objectPrefab == null)
                return;

            GameObject buildingObject = Object.Instantiate(objectPrefab, position, Quaternion.identity);

            if (buildingObject == null)
                throw new Exception("Can't instantiate object");

            View.MapItem building =
                buildingObject.GetComponent<View.MapItem>() ?? buildingObject.AddComponent<View.MapItem>();
            _mapItems[objId] = building;

            building.ObjectId = objId;

            // For example battle type "Tower" and id 12 give "Tower_12"; a null definition gives
            // "destroyed_12".
            building.name = (def != null ? def.battleType : "destroyed") + "_" + objId;

            // A locked area ignores its spawn position and is moved to the map contour's real
            // minimum x at z 0; that position is exposed through `LockedAreaPosition`.
            if (def != null && def.battleType == "LockedArea")
            {
                buildingObject.transform.position = new Vector3((float)MapDef.contour.getRealMin().x, 0, 0);
                _lockedAreaPosition = buildingObject.transform.position;
            }
            // The terrain type is set before `LoadTerrain` is called, which receives null.
            building.ViewData.SetTerrainType(MapDef.terrainType);

            building.ViewData.LoadTerrain(null);

            // Views that link a health bar get one spawned at the link's effect point and parented
            // to it, and are then initialized with the effect manager and that bar; all others get
            // the shorter `Init(def, level)`.
            if (building.ViewData.Links.ContainsKey(Evtedor.Fx.EffectType.Healthbar))
            {

                var resource = Elravan.Resources.ResourceStorage.Instance.Get<GameObject>(building.ViewData.Links[Evtedor.Fx.EffectType.Healthbar].EffectPrefabName.Name);
                GameObject healthbar = Object.Instantiate(resource.Asset, building.ViewData.Links[Evtedor.Fx.EffectType.Healthbar].EffectPoint.transform.position, Quaternion.identity);
                healthbar.transform.parent = building.ViewData.Links[Evtedor.Fx.EffectType.Healthbar].EffectPoint.transform;

                Evtedor.Fx.HealthBar healthbarScript = healthbar.GetComponent<Evtedor.Fx.HealthBar>();
                _mapItems[objId].Init(_effectManager, healthbarScript, def, level, stateId, true);
            }
            else
                building.Init(def, level);


            // Defense items receive the deploy zone's left and right edges only while the zones
            // still exist, so items created after the zones are destroyed get no edges.
            if (_deployZones != null)
                if (building is DefenseMapItem)
                {
                    (building as DefenseMapItem).SetDeployEdges(_deployZones.LeftEdge, _deployZones.RightEdge);
                }

            buildingObject.layer = LayerMask.NameToLayer("Default");

            // Obstacles are parented under the obstacle group; every other object, including those
            // with a null definition, goes under the battle group.
            GameObjectManager.Instance.MoveToParent(def != null && def.battleType == "Obstacle"
                ? GoType.Obstacles
                : GoType.Battle,
                buildingObject.transform);

        }

        /// <summary>
        /// A negative `unitId` clears the target; an unknown or placeholder unit id leaves the
        /// previous target in place.
        /// </summary>
        public void ObjectTarget(int objId, int unitId)
        {
            View.MapItem building = _mapItems[objId];
            if (unitId < 0)
                building.SetTarget(null);
            else if (_units.ContainsKey(unitId) && _units[unitId] != null)
                building.SetTarget(_units[unitId].transform);
        }

        public void ObjectAttack(int objId, int unitId)
        {
        }

        public void ObjectFireStart(int objId)
        {
        }

        public void ObjectFireEnd(int objId)
        {
        }

        /// <summary>
        /// Fires only when both the unit and the object are tracked; the object view is cast to
        /// `DefenseMapItem`, so the object is expected to be a defense item.
        /// </summary>
        public void ObjectShotOn(int objId, int unitId, int hitDelay)
        {
            View.UnitView target;
            if (_units.TryGetValue(unitId, out target) && _mapItems.ContainsKey(objId))
            {
                DefenseMapItem building = (DefenseMapItem)_mapItems[objId];
                building.MakeShot(target.gameObject, BattleEffectDamageType.Unit, hitDelay);
            }
        }

        /// <summary>
        /// Same as `ObjectShotOn`, but aimed at a ground point converted by `ToVector3` instead of
        /// a unit.
        /// </summary>
        public void ObjectShotAt(int objId, Vec2f pos, int hitDelay)
        {
            if (_mapItems.ContainsKey(objId))
            {
                DefenseMapItem building = (DefenseMapItem)_mapItems[objId];
                building.MakeShot(ToVector3(pos), BattleEffectDamageType.Ground, hitDelay);
            }
        }

        /// <summary>
        /// The miss effect appears at the shooting object's position, not at `pos`.
        /// </summary>
        public void ObjectMiss(int objId, Vec2f pos)
        {
            if (_mapItems.ContainsKey(objId))
            {
                View.MapItem building = _mapItems[objId];
                BattleEffect effect = _effectManager.CreateBattleEffect(BattleEffectType.Miss, building.transform.position, null, null, null, null, null);
                effect.StartEffect();
            }
        }

        /// <summary>
        /// Health arrives as a double and is stored as a float; null placeholders and wreck-less
        /// destroyed ids are skipped.
        /// </summary>
        public void ObjectHealthChange(int objId, double health)
        {
            if (_mapItems.ContainsKey(objId) && _mapItems[objId] != null)
            {
                View.MapItem building = _mapItems[objId];
                building.Health = (float)health;
            }
        }

        /// <summary>
        /// Reserves the id, resolves the definition from units or heroes, instantiates its prefab
        /// at `pos`, and on success wires LOD switching, create sound, selection, parenting and a
        /// possible hero fade-in.
        /// </summary>
        public void UnitCreate(string defId, int unitId, Vec2f pos, int extSquadId)
        {
            if (_units.ContainsKey(unitId))
                throw new ArgumentException("building already created id: " + unitId);

            _units.Add(unitId, null);

            Defs defs = State.instance.defs;
            // A definition id missing from units is looked up among heroes; both results go
            // through the same `UnitDef` cast.
            bool isUnit = defs.units.exists(defId);

            UnitDef unitdef = (isUnit ? defs.units.get(defId) : defs.heroes.get(defId)) as UnitDef;

            UnityEngine.Object prefab = Elravan.Resources.ResourceStorage.Instance.Get<UnityEngine.Object>(unitdef.prefab).Asset;
            // The `as` cast yields null when the asset is not a `GameObject`, in which case the
            // whole setup below is skipped and the null placeholder stays.
            GameObject unitObj = Object.Instantiate(prefab, ToVector3(pos), Quaternion.identity) as GameObject;

            if (unitObj != null)
            {
                unitObj.name = defId + "_" + unitId;
                unitObj.layer = LayerMask.NameToLayer("Default");

                View.UnitView unit = unitObj.GetComponent<View.UnitView>();
                _units[unitId] = unit;

                // The current LOD is applied at once and the animator then follows later camera
                // LOD changes; `DestroyUnit` and `Uninit` remove this subscription.
                if (unit.Animator != null)
                {
                    GameCamera cam = CameraManager.Instance.GetCamera(Evtedor.Common.CameraType.LocalIsland);
                    unit.Animator.SwitchToLow(!cam.IsHiLod);
                    cam.SwithToLow += unit.Animator.SwitchToLow;
                }

                Squad squad = this.GetSquad(extSquadId);


                // A sound plays for a unit with a real squad id that is not the squad's hero, and
                // only for the first such unit of the squad. Example: squad 7 spawns its hero and
                // then two soldiers, so the hero is silent, the first soldier plays and the second
                // does not. The list is never cleared, so a squad id sounds once per visualizer.
                bool playCreateSound = extSquadId != -1
                    && (squad == null || squad.hero == null || squad.hero.def != defId) // Звук не надо - это герой
                    && !_squadCreateSoundPlayed.Contains(extSquadId);

                if (playCreateSound)
                    _squadCreateSoundPlayed.Add(extSquadId);

                unit.Init(_effectManager, defId, extSquadId, unitId, playCreateSound);

                // Units spawning while a selection is active are highlighted or cleared to match
                // it.
                if (_selectedSquadIds != null && _selectedSquadIds.Count > 0)
                    unit.Select(_selectedSquadIds.Contains(extSquadId));

                GameObjectManager.Instance.MoveToParent(GoType.Battle, unitObj.transform);

                // Если создался герой отряда - аматырь, то надо сделать фейдин из под земли.
                bool heroSpawn = squad != null && squad.hero != null && squad.hero.def == defId;
                // The fade-in length is the deploy action's delay converted from milliseconds to
                // seconds, e.g. 1500 gives 1.5.
                if (heroSpawn && squad.selfdeployed)
                {
                    ActionDef deployActionDef = (defs.actions.get("deploy") as ActionDef);
                    if (deployActionDef != null)
                        unit.FadeIn(deployActionDef.delay / 1000f);
                }
            }
        }

        /// <summary>
        /// Linear search over the simulation squads by external id; returns null when none matches,
        /// including for -1 when no squad uses that id.
        /// </summary>
        private Squad GetSquad(int extSquadId)
        {
            for (int i = 0; i < State.instance.squads.length; i++)
            {
                Squad tempSquad = State.instance.squads[i] as Squad;
                if (tempSquad.extId == extSquadId)
                    return tempSquad;
            }
            return null;
        }

        /// <summary>
        /// Death and retreat share `DestroyUnit`; only the flag passed to `UnitView.Dead` differs.
        /// </summary>
        public void UnitDestroy(int unitId)
        {
            DestroyUnit(unitId, false);
        }

        public void UnitRetreat(int unitId)
        {
            DestroyUnit(unitId, true);
        }

        /// <summary>
        /// Unknown ids are logged and ignored. Otherwise the camera LOD handler is detached, the
        /// view plays its death or retreat, and the id is removed so later guarded handlers skip
        /// it.
        /// </summary>
        private void DestroyUnit(int unitId, bool retreat)
        {
            View.UnitView unit;
            if (!_units.TryGetValue(unitId, out unit))
            {
                Elravan.Log.Tracer.LogError("Try to destroy bad unit : " + unitId + " retreat : " + retreat, TagType.Content);
                return;
            }

            if (unit.Animator != null)
            {
                GameCamera cam = CameraManager.Instance.GetCamera(Evtedor.Common.CameraType.LocalIsland);
                cam.SwithToLow -= unit.Animator.SwitchToLow;
            }

            unit.Dead(retreat);
            _units.Remove(unitId);
        }

        /// <summary>
        /// Passes the move duration `endAt - startAt` and the offset from the move start to the end
        /// of the last pause. Example: start 2000, end 2600, pause ending at 1500 gives 600 and
        /// -500.
        /// </summary>
        public void UnitMove(int unitId, Vec2f start, int startAt, Vec2f end, int endAt)
        {
            if (_units.ContainsKey(unitId) && _units[unitId] != null)
            {
                View.UnitView unit = _units[unitId];
                unit.Move(ToVector3(start), ToVector3(end), endAt - startAt, _endPauseTime - startAt);
            }
        }

        /// <summary>
        /// The stop also receives the centre of the first deploy zone, or the origin once the zones
        /// are destroyed.
        /// </summary>
        public void UnitStop(int unitId, Vec2f at)
        {
            if (_units.ContainsKey(unitId) && _units[unitId] != null)
            {
                View.UnitView unit = _units[unitId];
                unit.Stop(ToVector3(at), _deployZones != null ? _deployZones.GetCenterOfFirstDeployZone() : Vector3.zero);
            }
        }

        /// <summary>
        /// Both units must be tracked and non-null; the true flag marks a unit target, while
        /// `UnitTargetObject` passes false for a map item.
        /// </summary>
        public void UnitTargetUnit(int unitId, int targetId)
        {
            View.UnitView unit, target;
            if (_units.TryGetValue(unitId, out unit) && unit != null && _units.TryGetValue(targetId, out target) &&
                target != null)
                unit.SetTarget(target.transform, true);
        }

        public void UnitTargetObject(int unitId, int targetId)
        {
            View.UnitView unit;
            View.MapItem target;

            if (_units.TryGetValue(unitId, out unit) && unit != null && _mapItems.TryGetValue(targetId, out target) &&
                target != null)
                unit.SetTarget(target.transform, false);
        }

        public void UnitCancelTarget(int unitId)
        {
            View.UnitView unit;
            if (_units.TryGetValue(unitId, out unit) && unit != null)
                unit.CancelTarget();
        }

        /// <summary>
        /// Unlike its neighbours this uses the indexer directly, so the id must be tracked and
        /// non-null.
        /// </summary>
        public void UnitAttack(int unitId)
        {
            _units[unitId].BeginAttack();
        }

        public void UnitFireStart(int objId)
        {
        }

        /// <summary>
        /// After firing, the unit switches to its after-burst idle animation without a callback.
        /// </summary>
        public void UnitFireEnd(int unitId)
        {
            if (_units.ContainsKey(unitId) && _units[unitId] != null)
                _units[unitId].Animator.PlayAnimation(AnimationType.AfterBurstIdle, null, false);
        }

        /// <summary>
        /// The target id is tried as a unit first and only then as a map item, so an id present in
        /// both is treated as a unit. A critical hit adds a crit effect at the shooter.
        /// </summary>
        public void UnitShotOn(int unitId, int targetId, int hitDelay, bool crit)
        {
            if (!_units.ContainsKey(unitId)) return;

            View.UnitView unit = _units[unitId];

            View.UnitView target;
            if (_units.TryGetValue(targetId, out target))
            {
                unit.MakeShot(target.gameObject, BattleEffectDamageType.Unit, hitDelay);
            }
            else
            {
                View.MapItem building;
                if (_mapItems.TryGetValue(targetId, out building))
                {
                    unit.MakeShot(building.gameObject, BattleEffectDamageType.Building, hitDelay);
                }
            }

            if (crit)
            {
                BattleEffect effect = _effectManager.CreateBattleEffect(BattleEffectType.Crit, unit.transform.position, null, null, null, null, null);
                effect.StartEffect();
            }
        }

        /// <summary>
        /// Ground shots go to the converted position with ground damage type.
        /// </summary>
        public void UnitShotAt(int unitId, Vec2f pos, int hitDelay)
        {
            if (_units.ContainsKey(unitId))
            {
                View.UnitView unit = _units[unitId];
                unit.MakeShot(ToVector3(pos), BattleEffectDamageType.Ground, hitDelay);
            }
        }

        /// <summary>
        /// Like the following evade, reflect and splash handlers, spawns one effect at the unit's
        /// current position while the unit is still tracked.
        /// </summary>
        public void UnitMiss(int unitId, Vec2f pos)
        {
            if (_units.ContainsKey(unitId))
            {
                View.UnitView unit = _units[unitId];
                BattleEffect effect = _effectManager.CreateBattleEffect(BattleEffectType.Miss, unit.transform.position, null, null, null, null, null);
                effect.StartEffect();
            }
        }

        public void UnitReflectDamage(int unitId)
        {
            if (_units.ContainsKey(unitId))
            {
                View.UnitView unit = _units[unitId];
                BattleEffect effect = _effectManager.CreateBattleEffect(BattleEffectType.ReflectDamage, unit.transform.position, null, null, null, null, null);
                effect.StartEffect();
            }
        }

        public void UnitEvade(int unitId)
        {
            if (_units.ContainsKey(unitId))
            {
                View.UnitView unit = _units[unitId];
                BattleEffect effect = _effectManager.CreateBattleEffect(BattleEffectType.Evade, unit.transform.position, null, null, null, null, null);
                effect.StartEffect();
            }
        }

        public void UnitSplash(int unitId)
        {
            if (_units.ContainsKey(unitId))
            {
                View.UnitView unit = _units[unitId];
                BattleEffect effect = _effectManager.CreateBattleEffect(BattleEffectType.Splash, unit.transform.position, null, null, null, null, null);
                effect.StartEffect();
            }
        }


        /// <summary>
        /// Health is passed on as a float to the view.
        /// </summary>
        public void UnitHealthChange(int unitId, double health)
        {
            if (_units.ContainsKey(unitId))
            {
                View.UnitView unit = _units[unitId];
                unit.SetHealth((float)health);
            }
        }

        /// <summary>
        /// The coefficient scales only the walk animation speed.
        /// </summary>
        public void UnitMoveSpeedup(int unitId, double coef)
        {
            if (_units.ContainsKey(unitId))
            {
                View.UnitView unit = _units[unitId];
                unit.Animator.SetAnimationSpeed(AnimationType.Walk, (float)coef);
            }
        }

        /// <summary>
        /// One coefficient is applied to all firing animations, including the preparation and the
        /// after-burst idle.
        /// </summary>
        public void UnitAttackSpeedup(int unitId, double coef)
        {
            if (_units.ContainsKey(unitId))
            {
                View.UnitView unit = _units[unitId];
                var animSpeed = (float) coef;
                unit.Animator.SetAnimationSpeed(AnimationType.Fire, animSpeed);
                unit.Animator.SetAnimationSpeed(AnimationType.FirePrepare, animSpeed);
                unit.Animator.SetAnimationSpeed(AnimationType.FireLeft, animSpeed);
                unit.Animator.SetAnimationSpeed(AnimationType.FireRight, animSpeed);
                unit.Animator.SetAnimationSpeed(AnimationType.FireBack, animSpeed);
                unit.Animator.SetAnimationSpeed(AnimationType.AfterBurstIdle, animSpeed);
            }
        }

        /// <summary>
        /// Plays a resurrect effect at the caster, then a heal effect with flag true for each
        /// healed unit and map item, and one second later the same effects with flag false. Each
        /// heal effect gets only the dictionary matching its target kind. Nothing happens, heals
        /// included, if the caster is not tracked.
        /// </summary>
        public void UnitResurrect(int unitId, Array healedUnits, Array healedMapItems)
        {
            if (_units.ContainsKey(unitId))
            {
                View.UnitView unit = _units[unitId];
                BattleEffect resurrectFx = _effectManager.CreateBattleEffect(BattleEffectType.Resurrect,
                    unit.transform.position, null, null, null, null, null);
                resurrectFx.StartEffect();
                int healedUnit;
                for (int i = 0; i < healedUnits.length; i++)
                {
                    healedUnit = (int)healedUnits[i];
                    BattleEffect healingFx = _effectManager.CreateBattleEffect(BattleEffectType.ResurrectHeal,
                        Vector3.zero, null, null, _units,
                        new Array(new object[] { healedUnit, true }), null);
                    healingFx.StartEffect();
                }
                int healedMapItem;
                for (int i = 0; i < healedMapItems.length; i++)
                {
                    healedMapItem = (int)healedMapItems[i];
                    BattleEffect healingFx = _effectManager.CreateBattleEffect(BattleEffectType.ResurrectHeal,
                        Vector3.zero, null, _mapItems, null,
                        new Array(new object[] { healedMapItem, true }), null);
                    healingFx.StartEffect();
                }

                // The timer closure reuses the arrays and the `healedUnit` and `healedMapItem`
                // locals captured here.
                Timer.Create(1f, () =>
                {
                    for (int i = 0; i < healedUnits.length; i++)
                    {
                        healedUnit = (int)healedUnits[i];
                        BattleEffect healingFx = _effectManager.CreateBattleEffect(BattleEffectType.ResurrectHeal,
                            Vector3.zero, null, null, _units,
                            new Array(new object[] { healedUnit, false }), null);
                        healingFx.StartEffect();
                    }
                    for (int i = 0; i < healedMapItems.length; i++)
                    {
                        healedMapItem = (int)healedMapItems[i];
                        BattleEffect healingFx = _effectManager.CreateBattleEffect(BattleEffectType.ResurrectHeal,
                            Vector3.zero, null, _mapItems, null,
                            new Array(new object[] { healedMapItem, false }), null);
                        healingFx.StartEffect();
                    }
                }, false);
            }
        }

        public void DoAction(string actionName, Vec2f pos, int arg, int cdEnd)
        {
        }

        /// <summary>
        /// Builds an effect for a named action at `pos`, launching a projectile first when the
        /// action defines one, and tags the effect with `id`. Empty names, unknown actions and
        /// actions without an effect do nothing.
        /// </summary>
        public void StartFX(string actionName, int id, evtedor.battle.actions.Action battleAction, Vec2f pos,
            Array args)
        {
            if (string.IsNullOrEmpty(actionName))
                return;

            var action = BattleAction.Create(actionName);

            if (action == null || action.Effect == BattleEffectType.None)
                return;

            int time = 0;
            // The projectile delay comes from the simulation action's definition, or 0 when there
            // is no simulation action.
            if (battleAction != null)
                time = battleAction.def.delay;

            Vector3 position = ToVector3(pos);

            if (action.Projectile != BattleProjectileType.None)
            {
                // Example: with a substitution from type A to type B, an action using A launches
                // B; a type without an entry is used as is.
                var projectileType = _projectileTypesSubstitutions.ContainsKey(action.Projectile) ? _projectileTypesSubstitutions[action.Projectile] : action.Projectile;
                // Projectiles start from `Vector3.right * 100`, that is (100, 0, 0), and travel to
                // the effect position with ground damage type.
                _effectManager.LaunchProjectile(Vector3.right * 100, position, time, projectileType, BattleEffectDamageType.Ground, args);
            }

            BattleEffect effect = _effectManager.CreateBattleEffect(action.Effect, position, State.instance, _mapItems, _units, args, battleAction);
            // The caller's id is stored on the effect; `StopFX` later hands an id of the same kind
            // to the effect manager.
            effect.Id = id;
            effect.StartEffect();
        }

        public void StopFX(int id)
        {
            _effectManager.StopEffect(id);
        }

        public void BattleEnd()
        {
            EndBattle();
        }

        /// <summary>
        /// Stops every unit's animator, locks further battle actions through the tool, then
        /// notifies `BattleEnded` subscribers.
        /// </summary>
        private void EndBattle()
        {

            foreach (View.UnitView unitView in _units.Values)
            {
                unitView.Animator.StopAnimation();
            }

            _battleTool.LockBattleActions = true;

            if (BattleEnded != null)
                BattleEnded.Invoke();
        }

        /// <summary>
        /// Maps the simulation's 2D point onto the ground plane, x to x and y to z with height 0,
        /// e.g. (3.5, 7) becomes (3.5, 0, 7); null gives the origin.
        /// </summary>
        private Vector3 ToVector3(Vec2f vec2)
        {
            return vec2 != null ? new Vector3((float)vec2.x, 0, (float)vec2.y) : Vector3.zero;
        }

        /// <summary>
        /// Fades the zones over 1.5 seconds and destroys them when the fade completes.
        /// </summary>
        private void FadeDeployZones()
        {
            if (_deployZones != null)
                _deployZones.Fade(1.5f, DestroyDeployZones);
        }

        /// <summary>
        /// Destroys the zone object if present and always clears the field, which the null checks
        /// in other methods rely on.
        /// </summary>
        private void DestroyDeployZones()
        {
            if (_deployZones != null && _deployZones.gameObject != null)
                Object.Destroy(_deployZones.gameObject);

            _deployZones = null;
        }

        /// <summary>
        /// The single tutorial arrow currently shown; `ShowArrow` replaces it.
        /// </summary>
        GameObject _arrow;

        /// <summary>
        /// Removes any previous arrow, spawns a new one from Resources at `position`, writes
        /// `rotation` into the material's `_Direction` value (default -90), and parents it under
        /// the battle group.
        /// </summary>
        public void ShowArrow(Vector3 position, float rotation = -90)
        {
            HideArrow();

            var arrowPrefab = UnityEngine.Resources.Load<GameObject>("Prefabs/Tutorial/BuildingTutorialArrow/BuildingTutorialArrow");
            var arrow = Object.Instantiate(arrowPrefab, position, Quaternion.identity);
            var renderer = arrow.GetComponentInChildren<Renderer>();
            renderer.material.SetFloat("_Direction", rotation);

            GameObjectManager.Instance.MoveToParent(GoType.Battle, arrow.transform);
            _arrow = arrow;
        }

        /// <summary>
        /// The field keeps the reference after destroying, and Unity's overloaded null check treats
        /// the destroyed object as null afterwards.
        /// </summary>
        public void HideArrow()
        {
            if (_arrow != null)
                Object.Destroy(_arrow);
        }

        /// <summary>
        /// Toggles the item's highlight for any tracked id; untracked ids are ignored.
        /// </summary>
        public void HighlightMapItem(int id, bool value)
        {
            if (_mapItems.ContainsKey(id))
                if (value)
                    _mapItems[id].Hilight();
                else
                    _mapItems[id].Unhilight();
        }

        /// <summary>
        /// Returns the origin once the deploy zones have been destroyed.
        /// </summary>
        public Vector3 GetCenterOfFirstDeployZone()
        {
            if (_deployZones != null)
                return _deployZones.GetCenterOfFirstDeployZone();
            else
                return Vector3.zero;
        }



        #region States

        /// <summary>
        /// Unit and object state effects differ only in the dictionary passed and the bool in the
        /// args: true starts the state visual and false ends it, with the id as first argument.
        /// </summary>
        private void AddUnitStateEffect(int unitId, BattleEffectType effectType)
        {
            _effectManager.CreateBattleEffect(effectType, Vector3.zero, State.instance, null, _units,
                new Array(new object[] { unitId, true }), null).StartEffect();
        }

        private void RemoveUnitStateEffect(int unitId, BattleEffectType effectType)
        {
            _effectManager.CreateBattleEffect(effectType, Vector3.zero, State.instance, null, _units,
                new Array(new object[] { unitId, false }), null).StartEffect();
        }


        private void AddObjectStateEffect(int objId, BattleEffectType effectType)
        {
            _effectManager.CreateBattleEffect(effectType, Vector3.zero, State.instance, _mapItems, null,
                new Array(new object[] { objId, true }), null).StartEffect();
        }

        private void RemoveObjectStateEffect(int objId, BattleEffectType effectType)
        {
            _effectManager.CreateBattleEffect(effectType, Vector3.zero, State.instance, _mapItems, null,
                new Array(new object[] { objId, false }), null).StartEffect();
        }

        /// <summary>
        /// Maps a simulation effect state to its unit visual for untracked-safe ids; `HitHealban`
        /// maps to `HitHeal` and the redefinition states to increase or decrease effects. States
        /// without a unit mapping, such as the shield states, are logged as unhandled.
        /// </summary>
        public void UnitEnterEffectState(int unitId, EffectState state)
        {
            if (!_units.ContainsKey(unitId))
                return;

            switch (state)
            {
                case EffectState.FreezeStun:
                    AddUnitStateEffect(unitId, BattleEffectType.FreezeStun);
                    break;
                case EffectState.Burn:
                    AddUnitStateEffect(unitId, BattleEffectType.Burn);
                    break;
                case EffectState.Healing:
                    AddUnitStateEffect(unitId, BattleEffectType.Healing);
                    break;
                case EffectState.Shock:
                    AddUnitStateEffect(unitId, BattleEffectType.Shock);
                    break;
                case EffectState.HitHealban:
                    AddUnitStateEffect(unitId, BattleEffectType.HitHeal);
                    break;
                case EffectState.ArmorRedefinitionBonus:
                    AddUnitStateEffect(unitId, BattleEffectType.ArmorIncrease);
                    break;
                case EffectState.ArmorRedefinitionMalus:
                    AddUnitStateEffect(unitId, BattleEffectType.ArmorDecrease);
                    break;
                case EffectState.DamageStun:
                    AddUnitStateEffect(unitId, BattleEffectType.DamageStun);
                    break;
                case EffectState.MissChance:
                    AddUnitStateEffect(unitId, BattleEffectType.MissChance);
                    break;
                case EffectState.ResurrectActive:
                    AddUnitStateEffect(unitId, BattleEffectType.ResurrectActive);
                    break;
                case EffectState.AttackRedefinitionBonus:
                    AddUnitStateEffect(unitId, BattleEffectType.AttackIncrease);
                    break;
                case EffectState.AttackRedefinitionMalus:
                    AddUnitStateEffect(unitId, BattleEffectType.AttackDecrease);
                    break;

                // Not used
                case EffectState.DamageBoosted:
                case EffectState.DamageReduced:
                    break;
                default:
                    Elravan.Log.Tracer.LogError("Unhandled effect state: " + state, TagType.Content);
                    break;
            }
        }

        /// <summary>
        /// Mirrors `UnitEnterEffectState` case by case, so every state started there is ended with
        /// the same effect type.
        /// </summary>
        public void UnitLeaveEffectState(int unitId, EffectState state)
        {
            if (!_units.ContainsKey(unitId))
                return;

            switch (state)
            {
                case EffectState.FreezeStun:
                    RemoveUnitStateEffect(unitId, BattleEffectType.FreezeStun);
                    break;
                case EffectState.Burn:
                    RemoveUnitStateEffect(unitId, BattleEffectType.Burn);
                    break;
                case EffectState.Healing:
                    RemoveUnitStateEffect(unitId, BattleEffectType.Healing);
                    break;
                case EffectState.Shock:
                    RemoveUnitStateEffect(unitId, BattleEffectType.Shock);
                    break;
                case EffectState.HitHealban:
                    RemoveUnitStateEffect(unitId, BattleEffectType.HitHeal);
                    break;
                case EffectState.ArmorRedefinitionBonus:
                    RemoveUnitStateEffect(unitId, BattleEffectType.ArmorIncrease);
                    break;
                case EffectState.ArmorRedefinitionMalus:
                    RemoveUnitStateEffect(unitId, BattleEffectType.ArmorDecrease);
                    break;
                case EffectState.DamageStun:
                    RemoveUnitStateEffect(unitId, BattleEffectType.DamageStun);
                    break;
                case EffectState.MissChance:
                    RemoveUnitStateEffect(unitId, BattleEffectType.MissChance);
                    break;
                case EffectState.ResurrectActive:
                    RemoveUnitStateEffect(unitId, BattleEffectType.ResurrectActive);
                    break;
                case EffectState.AttackRedefinitionBonus:
                    RemoveUnitStateEffect(unitId, BattleEffectType.AttackIncrease);
                    break;
                case EffectState.AttackRedefinitionMalus:
                    RemoveUnitStateEffect(unitId, BattleEffectType.AttackDecrease);
                    break;

                // Not used
                case EffectState.DamageBoosted:
                case EffectState.DamageReduced:
                    break;
                default:
                    Elravan.Log.Tracer.LogError("Unhandled effect state: " + state, TagType.Content);
                    break;
            }
        }

        /// <summary>
        /// Object version with no tracking check; it adds the shield and action-armor states,
        /// silently ignores `Healing` and `Shock`, and logs `ResurrectActive` as unhandled because
        /// it has no object case.
        /// </summary>
        public void ObjectEnterEffectState(int objId, EffectState state)
        {
            switch (state)
            {
                case EffectState.FreezeStun:
                    AddObjectStateEffect(objId, BattleEffectType.FreezeStun);
                    break;
                case EffectState.Burn:
                    AddObjectStateEffect(objId, BattleEffectType.Burn);
                    break;
                case EffectState.HitHealban:
                    AddObjectStateEffect(objId, BattleEffectType.HitHeal);
                    break;
                case EffectState.ShieldActivation:
                    AddObjectStateEffect(objId, BattleEffectType.BuildingShield);
                    break;
                case EffectState.ReadyToGenerateShield:
                    AddObjectStateEffect(objId, BattleEffectType.BuildingShieldActive);
                    break;
                case EffectState.ArmorRedefinitionBonus:
                    AddObjectStateEffect(objId, BattleEffectType.ArmorIncrease);
                    break;
                case EffectState.ArmorRedefinitionMalus:
                    AddObjectStateEffect(objId, BattleEffectType.ArmorDecrease);
                    break;
                case EffectState.DamageStun:
                    AddObjectStateEffect(objId, BattleEffectType.DamageStun);
                    break;
                case EffectState.MissChance:
                    AddObjectStateEffect(objId, BattleEffectType.MissChance);
                    break;
                case EffectState.ActionArmorRedefinitionBonus:
                    AddObjectStateEffect(objId, BattleEffectType.ActionArmorIncrease);
                    break;
                case EffectState.AttackRedefinitionBonus:
                    AddObjectStateEffect(objId, BattleEffectType.AttackIncrease);
                    break;
                case EffectState.AttackRedefinitionMalus:
                    AddObjectStateEffect(objId, BattleEffectType.AttackDecrease);
                    break;

                // Not used
                case EffectState.Healing:
                case EffectState.Shock:
                case EffectState.DamageBoosted:
                case EffectState.DamageReduced:
                    break;
                default:
                    Elravan.Log.Tracer.LogError("Unhandled effect state: " + state, TagType.Content);
                    break;
            }
        }

        /// <summary>
        /// Mirrors `ObjectEnterEffectState` case by case with the end flag.
        /// </summary>
        public void ObjectLeaveEffectState(int objId, EffectState state)
        {
            switch (state)
            {
                case EffectState.FreezeStun:
                    RemoveObjectStateEffect(objId, BattleEffectType.FreezeStun);
                    break;
                case EffectState.Burn:
                    RemoveObjectStateEffect(objId, BattleEffectType.Burn);
                    break;
                case EffectState.HitHealban:
                    RemoveObjectStateEffect(objId, BattleEffectType.HitHeal);
                    break;
                case EffectState.ShieldActivation:
                    RemoveObjectStateEffect(objId, BattleEffectType.BuildingShield);
                    break;
                case EffectState.ReadyToGenerateShield:
                    RemoveObjectStateEffect(objId, BattleEffectType.BuildingShieldActive);
                    break;
                case EffectState.ArmorRedefinitionBonus:
                    RemoveObjectStateEffect(objId, BattleEffectType.ArmorIncrease);
                    break;
                case EffectState.ArmorRedefinitionMalus:
                    RemoveObjectStateEffect(objId, BattleEffectType.ArmorDecrease);
                    break;
                case EffectState.DamageStun:
                    RemoveObjectStateEffect(objId, BattleEffectType.DamageStun);
                    break;
                case EffectState.MissChance:
                    RemoveObjectStateEffect(objId, BattleEffectType.MissChance);
                    break;
                case EffectState.ActionArmorRedefinitionBonus:
                    RemoveObjectStateEffect(objId, BattleEffectType.ActionArmorIncrease);
                    break;
                case EffectState.AttackRedefinitionBonus:
                    RemoveObjectStateEffect(objId, BattleEffectType.AttackIncrease);
                    break;
                case EffectState.AttackRedefinitionMalus:
                    RemoveObjectStateEffect(objId, BattleEffectType.AttackDecrease);
                    break;

                // Not used
                case EffectState.Healing:
                case EffectState.Shock:
                case EffectState.DamageBoosted:
                case EffectState.DamageReduced:
                    break;
                default:
                    Elravan.Log.Tracer.LogError("Unhandled effect state: " + state, TagType.Content);
                    break;
            }
        }

        #endregion
    }
}
