/*
 * Keeps the scene views for one map in step with its map model, and runs the tribute, builder and
 * subscription-pickup helpers that sit on top of them. Initialize builds fresh helper managers
 * that share one EffectsController. Init then picks a view factory and damage-state source and
 * subscribes to model events. Those events create and destroy item views in _mapItems, keyed by
 * item id, and slot views in _slots, keyed by slot id. Reset removes the subscriptions, destroys
 * every view and disposes the managers, so the expected cycle is Initialize, Init, then Reset.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Evtedor.Services.ViewServices;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using Elravan.Common;
using Elravan.Log;
using Evtedor.Common;
using Evtedor.Services.ViewServices.ViewModels;
using Elravan.Network;
using Elravan.Resources;
using Elravan.Locale;

using System.Linq;
using Assets.Scripts.Evtedor.Views;
using Evtedor.Views.Behaviours;

namespace Evtedor.Views.Common {
  public class MapView : ServiceBase, IViewService, IMapView {
    /// <summary>
    /// Base prefab for every item view, also handed to the slot factory; CreateMapItemView reads
    /// its Asset directly rather than through a load callback.
    /// </summary>
    public const string MainPrefabName = "Common/MapItemBase";
    /// <summary>
    /// Default value passed to Highlight(float) when storages are flagged after a storage fills.
    /// </summary>
    public const float DefaultHighlightTime = 3f;

    /// <summary>
    /// Raised only after the new view is stored in _mapItems and optionally selected; Initialize
    /// drops all subscribers.
    /// </summary>
    public event System.Action<IMapItemView> OnMapItemCreated;

    private EffectsController _effectsController;
    private IMapItemViewFactory _factory;

    private SubscriptionPickupView _subscriptionPickup;
    /// <summary>
    /// Keyed by model ItemId. A null value is a reserved id: set before the view is built, and left
    /// null when the preview factory skips an item.
    /// </summary>
    private Dictionary<int, IMapItemView> _mapItems = new Dictionary<int, IMapItemView>();
    private BuildersManager _buildersManager;
    private PickupsManager _pickupsManager;
    private BoatsManager _boatsManager;
    private TrucksManager _trucksManager;
    /// <summary>
    /// Filled only by OnLocationChanged on a primary owned, non-preview map, and afterwards by slot
    /// add and remove events.
    /// </summary>
    private Dictionary<string, MapSlotView> _slots = new Dictionary<string, MapSlotView>();
    private IMapSlotViewFactory _mapSlotViewFactory;

    /// <summary>
    /// User toggle; UpdateResourceEffects ANDs it with the location mode.
    /// </summary>
    private bool _showResourceEffects = true;
    
    /// <summary>
    /// Each access resolves IDataCenter again; no reference to the model is cached here.
    /// </summary>
    private Models.MapModel MapModel {
      get {return Use<IDataCenter>().MapModel;}
    }

    private IDataCenter DataCenter {
      get { return Use<IDataCenter>(); }
    }

    private ITickScheduler TickScheduler {
      get { return Use<ISharedLogic>().MapTicks; }
    }
    
    private IGuiManager GuiManager {
      get { return Use<IGuiManager>(); }
    }
    
    private IDamageStateProxy NoDamageFactoryMethod(Models.IMapItemModel model) {
      return new NoDamageProxy();
    }
    
    private IDamageStateProxy FullDamageFactoryMethod(Models.IMapItemModel model) {
      return new FullDamageProxy(model);
    }

    /// <summary>
    /// Uses health saved for the last opened NPC chain event: hero places are looked up by HeroId
    /// as a string, other items by ItemId.
    /// </summary>
    private IDamageStateProxy NpcChainSavedDamageFactoryMethod(Models.IMapItemModel model) {
      var onrId = DataCenter.NpcChainsModel.LastOpenedNpcChainEventId;
      var heroPlace = model as Models.HeroPlaceModel;
      if (heroPlace != null)
        return new SavedDamageProxy(DataCenter.NpcChainsModel.GetHeroHealthPercent(onrId, heroPlace.HeroId.ToString()));
      else
        return new SavedDamageProxy(DataCenter.NpcChainsModel.GetMapItemHealthPercent(onrId, model.ItemId));
    }

    /// <summary>
    /// Same lookup as the NPC chain variant, but against the informers model and with no event id.
    /// </summary>
    private IDamageStateProxy InformersBaseSavedDamageFactoryMethod(Models.IMapItemModel model) {
      var heroPlace = model as Models.HeroPlaceModel;
      if (heroPlace != null)
        return new SavedDamageProxy(DataCenter.InformersModel.GetHeroHealthPercent(heroPlace.HeroId.ToString()));
      else
        return new SavedDamageProxy(DataCenter.InformersModel.GetMapItemHealthPercent(model.ItemId));
    }

    /// <summary>
    /// Only hero places use saved health; every other item gets a FullDamageProxy, as with
    /// ItemState. Stored values are scaled by 10000, so 7500 becomes 0.75. A null map or a missing
    /// OwnerId key leaves health at 1.
    /// </summary>
    private IDamageStateProxy ClanWarDamageFactoryMethod(Models.IMapItemModel model) {
      var heroPlace = model as Models.HeroPlaceModel;
      if (heroPlace == null)
        return new FullDamageProxy(model);

      var heroKey = heroPlace.OwnerId.ToString();
      var health = 1f;
      var clan = DataCenter.ClanManager.TargetClanDataBase;
      if (clan.war.heroHealth != null && clan.war.heroHealth.ContainsKey(heroKey))
        health = clan.war.heroHealth[heroKey] / 10000f;

      return new SavedDamageProxy(health);
    }

    public MapView() {}

    /// <summary>
    /// Must run before Init. It clears the item and slot maps, drops OnMapItemCreated subscribers
    /// and creates new managers that all share one EffectsController. Reset disposes everything
    /// created here.
    /// </summary>
    public void Initialize() {
      OnMapItemCreated = null;
      _mapItems.Clear();
      _slots.Clear();
      _effectsController = new EffectsController();
      _showResourceEffects = true;
      _subscriptionPickup = null;
      _buildersManager = new BuildersManager();
      _pickupsManager = new PickupsManager(GuiManager, DataCenter, Use<ISharedLogic>(), TickScheduler, _effectsController);
      _boatsManager = new BoatsManager(DataCenter, _effectsController);
      _trucksManager = new TrucksManager(DataCenter, _effectsController);
      _mapSlotViewFactory = new MapSlotViewFactory(DataCenter, GuiManager);
    }
    
    /// <summary>
    /// Any DamageSource without a case throws. The chosen damage method reaches only the preview
    /// factory; the normal factory gets the tick scheduler and a carrier-move flag instead.
    /// </summary>
    public void Init(bool createPreviews = false, DamageSource damageSource = DamageSource.ItemState) {
      System.Func<Models.IMapItemModel, IDamageStateProxy> damageMethod;
      switch (damageSource) {
        case DamageSource.None: damageMethod = NoDamageFactoryMethod; break;
        case DamageSource.ItemState: damageMethod = FullDamageFactoryMethod; break;
        case DamageSource.NpcChain: damageMethod = NpcChainSavedDamageFactoryMethod; break;
        case DamageSource.EnemyClanBase: damageMethod = ClanWarDamageFactoryMethod; break;
        case DamageSource.InformersBase: damageMethod = InformersBaseSavedDamageFactoryMethod; break;
        default: throw new System.Exception("Unresolved DamageSource: " + damageSource);
      }

      if (createPreviews) {
        _factory = new Preview.PreviewFactory(DataCenter, GuiManager, damageMethod);
      } else {
        // Items can be moved by default. In the carrier game state, the player's own clan role
        // decides.
        var movableCarrier = true;
        if (GameStateTools.IsCarrier(GameStateManager.GameState))
          movableCarrier = DataCenter.ClanManager.GetSelfRole().CanEditCarrierItems();
        _factory = new MapItemViewFactory(TickScheduler, DataCenter, GuiManager, movableCarrier);
      }

      // All three managers report full storage to one handler, which highlights storages and shows
      // a combined alert.
      _pickupsManager.StorageFilled += OnStorageFilledForTribute;
      _boatsManager.StorageFilled += OnStorageFilledForTribute;
      _trucksManager.StorageFilled += OnStorageFilledForTribute;

      // Reset removes these subscriptions again.
      MapModel.OnMapItemsInited += UpdateTribute;
      MapModel.MapItemModelCreated += CreateMapItemView;
      MapModel.MapItemModelDestroyed += DestroyMapItemView;
      MapModel.BuildThreadsChanged += UpdateBuilders;
      MapModel.LocationChanged += OnLocationChanged;

      MapModel.SubscriptionChanged += UpdateSubscriptionPickup;

      DataCenter.LocationView.LocationModeChanged += OnLocationModeChanged;
    }

    /// <summary>
    /// Runs when map items finish initializing, and only on the primary owned map. Managers are
    /// marked Ready before any tribute request. Pickups also need the global map; if it is not
    /// ready yet, CheckGlobalMap covers them later.
    /// </summary>
    public void UpdateTribute() {
      if (!MapModel.IsPrimaryOwnedMap())
        return;

      _pickupsManager.Ready = true;
      _boatsManager.Ready = true;
      _trucksManager.Ready = true;

      _boatsManager.TryGetTribute();

      if (DataCenter.GlobalMapModel.Initialized)
        _pickupsManager.TryGetTribute();

      // The subscription pickup loads at most once: now if the level is loaded, otherwise on
      // LevelLoadDone.
      if (MapModel.IsSubscriptionAvailable() && _subscriptionPickup == null) {
        if (DataCenter.LocationView.Loaded)
          LoadSubscriptionPickup();
        else
          DataCenter.LocationView.LevelLoadDone += LoadSubscriptionPickup;
      }
    }

    private void LoadSubscriptionPickup() {
      // Unsubscribing first makes a deferred call run once; a direct call has nothing to remove,
      // and removing an absent handler is a no-op.
      DataCenter.LocationView.LevelLoadDone -= LoadSubscriptionPickup;

      // The prefab arrives through a callback. If the level has no "truckCollector" slot, an error
      // is logged and _subscriptionPickup stays null, so a later UpdateTribute tries again.
      ResourceStorage.Instance.Get<GameObject>("TruckCollector").GetAsset((prefab) => {
        var pos = DataCenter.LocationView.LevelData.GetSlotPosition("truckCollector");
        if (pos == null) {
          Tracer.LogError("No slot defined for truckCollector in " + DataCenter.LocationView.PrefabId);
          return;
        }

        var go = GameObject.Instantiate(prefab, pos.position, pos.rotation);
        _subscriptionPickup = go.GetComponent<SubscriptionPickupView>();
        UpdateSubscriptionPickup();
      });
    }

    /// <summary>
    /// Returns null until the pickup has been instantiated.
    /// </summary>
    public Vector3? GetSubscriptionPickupPos() {
      return _subscriptionPickup != null ? _subscriptionPickup.gameObject.transform.position : null;
    }

    /// <summary>
    /// Only the first resource type is tracked. Its amount is read before collecting so the GUI
    /// effect shows the gain, e.g. 120 before and 170 after shows 50. Effects start in the callback
    /// after MapModel collects.
    /// </summary>
    private void CollectSubscriptionReward(PickupView pickup, IEnumerable<string> resources) {
      var resTypes = _subscriptionPickup.ResourceTypes.ToList();
      var resType = resTypes.First();
      var prevValue = DataCenter.PlayerModel.GetResource(resType);
      MapModel.CollectSubscriptionReward(GuiManager, () => {
        _subscriptionPickup.ResourceEffectsController.CreateEffect(Fx.EffectType.GrabResource, resTypes, null);
        _subscriptionPickup.ResourceEffectsController.CreateEffect(Fx.EffectType.GrabResourceGui, resTypes, (go) => {
          ResourceEffectsController.PlayGrabResourceGuiEffect(go,
            _subscriptionPickup.ResourceEffectsController.ResourceEnumerator.Current,
            DataCenter.PlayerModel.GetResource(resType) - prevValue);
        });
      });
    }

    /// <summary>
    /// Does nothing until the pickup exists. When a reward is available it offers the daily
    /// resource types and attaches CollectSubscriptionReward; removing before adding keeps one
    /// subscription across repeated calls. Otherwise it marks the pickup collected, offers no types
    /// and detaches the handler.
    /// </summary>
    public void UpdateSubscriptionPickup() {
      if (_subscriptionPickup == null)
        return;

      if (MapModel.IsSubscriptionRewardAvailable()) {
        _subscriptionPickup.SetData(_effectsController, CanCollectSubscriptionReward, DataCenter.Data.self.subscription.dailyResources.Keys.ToArray());
        _subscriptionPickup.Collected = false;
        _subscriptionPickup.Collect -= CollectSubscriptionReward;
        _subscriptionPickup.Collect += CollectSubscriptionReward;
      } else {
        _subscriptionPickup.SetData(_effectsController, CanCollectSubscriptionReward, new string[0]);
        _subscriptionPickup.Collected = true;
        _subscriptionPickup.Collect -= CollectSubscriptionReward;
      }
    }

    /// <summary>
    /// Predicate handed to the pickup. Without an available reward it opens the subscription dialog
    /// and reports nothing collectable. Otherwise every daily resource type is collectable and none
    /// is overfilled.
    /// </summary>
    protected bool CanCollectSubscriptionReward(IEnumerable<string> resTypes, out IEnumerable<string> collectableResources, out IEnumerable<string> overfilledResources)
    {
      if (!MapModel.IsSubscriptionRewardAvailable()) {
        var newDialog = GuiManager.ShowDialog<Evtedor.Gui.Controllers.SubscriptionDialog>();
        newDialog.Init();
        collectableResources = overfilledResources = new List<string>();
        return false;
      }

      collectableResources = DataCenter.Data.self.subscription.dailyResources.Keys;
      overfilledResources = new List<string>();
      return true;
    }

    private void OnLocationChanged(lanvetor.evtedor.defData.LocationDef locationDef, bool reloadLocation) {
      // On a foreign map or in preview, slots are not built. Trucks fetch tribute only when the
      // shown clan map is the player's own clan.
      if (!DataCenter.MapModel.IsPrimaryOwnedMap() || GameStateTools.IsPreview(GameStateManager.GameState)) {
        if (DataCenter.ClanManager.OwnClan != null && DataCenter.MapModel.ClanMapId == DataCenter.ClanManager.OwnClan.id)
          _trucksManager.TryGetTribute();
        return;
      }
      
      // On the primary owned map: track slot changes, build views for existing slots, start boats,
      // then handle pickups through the global-map check.
      MapModel.SlotAdded += OnSlotAdded;
      MapModel.SlotRemoved += OnSlotRemoved;

      foreach (var slot in MapModel.Slots)
        CreateSlot(slot);

      _boatsManager.Init();

      CheckGlobalMap();
    }

    /// <summary>
    /// Toggles only views of type TType whose DefId matches and that implement IHighlightable;
    /// other views are skipped silently.
    /// </summary>
    public void SetHighlightOfAllItemsWithCertainDef<TType>(string storageDefId, bool enabled) where TType : class, IMapItemView {
      var items = GetMapItemViews<TType>();
      foreach (var item in items) {
        var mapItemView = item as IHighlightable;
        if (item.Model.DefId == storageDefId && mapItemView != null)
          mapItemView.Highlight(enabled);
      }
    }

    /// <summary>
    /// Timed variant of the toggle above; OnStorageFilledForTribute uses it with
    /// DefaultHighlightTime.
    /// </summary>
    public void SetHighlightOfAllItemsWithCertainDef<TType>(string storageDefId, float time = DefaultHighlightTime) where TType : class, IMapItemView {
      var items = GetMapItemViews<TType>();
      foreach (var item in items) {
        var itemView = item as IHighlightable;
        if (item.Model.DefId == storageDefId && itemView != null)
          itemView.Highlight(time);
      }
    }

    /// <summary>
    /// Pickup tribute runs now, or once after global map init: the handler removes itself, and
    /// Reset removes it as well.
    /// </summary>
    private void CheckGlobalMap() {
      if (DataCenter.GlobalMapModel.Initialized)
        HandleGlobalMapInitialized();
      else
        DataCenter.GlobalMapModel.GlobalMapInitialized += OnGlobalMapInitialized;
    }

    private void OnGlobalMapInitialized() {
      DataCenter.GlobalMapModel.GlobalMapInitialized -= OnGlobalMapInitialized;
      HandleGlobalMapInitialized();
    }

    private void HandleGlobalMapInitialized() {
      _pickupsManager.TryGetTribute();
    }

    private void CreateSlot(Models.MapSlotModel slot) {
      // The indexer replaces any earlier entry with the same slot id.
      _slots[slot.Id] = _mapSlotViewFactory.Create(slot, MainPrefabName);
    }

    private void OnSlotAdded(string slotId) {
      CreateSlot(MapModel.GetSlot(slotId));
    }

    private void OnSlotRemoved(string slotId) {
      // Unknown slot ids are ignored.
      if (!_slots.ContainsKey(slotId))
        return;

      GameObject.Destroy(_slots[slotId].gameObject);
      _slots.Remove(slotId);
    }

    /// <summary>
    /// Logs an error and returns null for an unknown id.
    /// </summary>
    public MapSlotView GetSlot(string id) {
      if (_slots.ContainsKey(id))
        return _slots[id];

      Tracer.LogError("cant find slot: " + id);
      return null;
    }
    
    /// <summary>
    /// Returns the first dock view in dictionary order, or null if there is none.
    /// </summary>
    public DockView GetDock() {
      var docks = GetMapItemViews<DockView>();
      return docks.FirstOrDefault();
    }

    public EffectsController GetEffectsController() {
      return _effectsController;
    }

    /// <summary>
    /// Undoes Init and Initialize: removes subscriptions, destroys the subscription pickup, item
    /// views and slot views, then disposes the effects controller and managers.
    /// </summary>
    public void Reset() {
      var cameraManager = CameraManager.Instance;
      if (cameraManager != null)
        cameraManager.Clear();
      _buildersManager.Dispose();
      DataCenter.LocationView.LevelLoadDone -= LoadSubscriptionPickup;

      MapModel.OnMapItemsInited -= UpdateTribute;
      MapModel.MapItemModelCreated -= CreateMapItemView;
      MapModel.MapItemModelDestroyed -= DestroyMapItemView;
      MapModel.BuildThreadsChanged -= UpdateBuilders;
      MapModel.LocationChanged -= OnLocationChanged;

      MapModel.SubscriptionChanged -= UpdateSubscriptionPickup;

      DataCenter.LocationView.LocationModeChanged -= OnLocationModeChanged;
      DataCenter.GlobalMapModel.GlobalMapInitialized -= OnGlobalMapInitialized;

      if (_subscriptionPickup != null) {
        _subscriptionPickup.Collect -= CollectSubscriptionReward;
        GameObject.Destroy(_subscriptionPickup.gameObject);
      }
      _subscriptionPickup = null;

      // Keys are copied because DestroyItem removes entries, which would break enumeration of the
      // live key collection.
      foreach (var id in new List<int>(_mapItems.Keys))
        DestroyItem(id, _mapItems);
      _mapItems.Clear();

      MapModel.SlotAdded -= OnSlotAdded;
      MapModel.SlotRemoved -= OnSlotRemoved;
      foreach (var slot in _slots.Values)
          GameObject.Destroy(slot.gameObject);
      _slots.Clear();
      _effectsController.Dispose();
      _pickupsManager.StorageFilled -= OnStorageFilledForTribute;
      _pickupsManager.Dispose();
      _boatsManager.StorageFilled -= OnStorageFilledForTribute;
      _boatsManager.Dispose();
      _trucksManager.StorageFilled -= OnStorageFilledForTribute;
      _trucksManager.Dispose();
    }

    /// <summary>
    /// Live value collection; it can include null reserved entries.
    /// </summary>
    public IEnumerable<IMapItemView> GetMapItemViews() {
      return _mapItems.Values;
    }

    /// <summary>
    /// Keeps only values of type T; null entries drop out because `as` yields null for them.
    /// </summary>
    public List<T> GetMapItemViews<T>() where T : class, IMapItemView {
      var items = new List<T>();
      foreach (var kvp in _mapItems) {
        var item = kvp.Value as T;
        if (item != null)
          items.Add(item);
      }
      return items;
    }

    /// <summary>
    /// A missing id logs a warning and returns null. A reserved id with a null view also returns
    /// null, but without a warning.
    /// </summary>
    public IMapItemView GetMapItemView(int id) {
      IMapItemView mapItemView = null;
      if (!_mapItems.TryGetValue(id, out mapItemView)) {
        Tracer.LogWarning("Can't get MapItemView with id : " + id);
      }
      return mapItemView;
    }

    /// <summary>
    /// Throws KeyNotFoundException for an unknown id.
    /// </summary>
    public Vector3 GetMapItemPosition(int id) {
      return ((Component)_mapItems[id]).transform.position;
    }

    private void CreateMapItemView(Models.IMapItemModel model, bool autoSelect) {
      // such id to update UpgradableMarker
      _mapItems.Add(model.ItemId, null);

      // Dictionary.Add throws on a duplicate ItemId. In preview, hero tombs and expired items keep
      // their null reservation and get no view.
      if (_factory is Preview.PreviewFactory) {
        if (model.MapItemDef is lanvetor.evtedor.defData.HeroTombDef || model.IsExpired())
          return;
      }

      IMapItemView view = CreateMapItemView(model);

      // On the primary owned map, the first builders base view initializes the builders manager,
      // and each new dock retries boat tribute.
      if (DataCenter.MapModel.IsPrimaryOwnedMap()) {
        if (model is Models.BuildersBaseModel && !_buildersManager.IsInitialized)
          _buildersManager.Init(view);

        if (model is Models.DockModel)
          _boatsManager.TryGetTribute();
      }

      _mapItems[model.ItemId] = view;
      if (autoSelect)
        view.SetSelected();

      if (OnMapItemCreated != null) {
        OnMapItemCreated(view);
      }
    }

    /// <summary>
    /// Instantiates the base prefab and parents it under obstacles or location, naming it
    /// DefId-ItemId, e.g. "farm-12"; the factory then builds the view. This overload does not
    /// register the view in _mapItems.
    /// </summary>
    public IMapItemView CreateMapItemView(Models.IMapItemModel model) {
      var prefab = ResourceStorage.Instance.Get<GameObject>(MainPrefabName).Asset;
      var go = GameObject.Instantiate(prefab);

      var worldPart = model is Models.ObstacleModel ? GoType.Obstacles : GoType.Location;
      GameObjectManager.Instance.MoveToParent(worldPart, go.transform);

      go.name = model.DefId + "-" + model.ItemId;
      return _factory.Create(go, model);
    }

    /// <summary>
    /// Throws for an id that has no entry.
    /// </summary>
    private void DestroyMapItemView(Models.IMapItemModel model) {
      if (_mapItems.ContainsKey(model.ItemId))
        DestroyItem(model.ItemId, _mapItems);
      else
        throw new System.Exception(string.Format("No such view ({0}) among map items", model.ItemId));
    }

    /// <summary>
    /// The entry is removed first; reserved null entries are removed without a Destroy call.
    /// </summary>
    private void DestroyItem(int itemId, Dictionary<int, IMapItemView> items) {
      var mapItemView = items[itemId];
      items.Remove(itemId);

      if (mapItemView != null)
        mapItemView.Destroy();
    }

    #region ResourceEffects methods

    /// <summary>
    /// Only acts when the value changes.
    /// </summary>
    public void ShowResourceEffects(bool show) {
      if (_showResourceEffects != show) {
        _showResourceEffects = show;
        UpdateResourceEffects();
      }
    }

    private void OnLocationModeChanged(LocationMode mode, Vector3 centerPoint) {
      UpdateResourceEffects();
    }

    /// <summary>
    /// Resource effects show only in Normal location mode with the toggle on. On the primary owned
    /// map, each view's upgradable marker follows the same flag, combined with CanUpgrade(true).
    /// </summary>
    private void UpdateResourceEffects() {
      if (_effectsController == null)
        return;

      var showEffects = DataCenter.LocationView.LocationMode == LocationMode.Normal && _showResourceEffects;
      _effectsController.ShowEffects(showEffects, Fx.EffectType.Resource);

      if (!DataCenter.MapModel.IsPrimaryOwnedMap())
        return;
      
      foreach (var item in _mapItems.Values) {
        if (item != null && item.ViewData != null)
          item.ViewData.SetUpgradableMarkerVisible(showEffects && item.Model.CanUpgrade(true));
      }
    }

    #endregion

    /// <summary>
    /// Visits every non-null view. Views listed in affectedItems get this hero's effects; all
    /// others lose their boost, including boosts from earlier calls.
    /// </summary>
    public void SetBoostedItems(int heroId, Dictionary<int, List<Models.MapHeroEffectManager.IHeroEffect>> affectedItems) {
      foreach (var kvp in _mapItems) {
        var item = kvp.Value;
        if (item == null)
          continue;

        List<Models.MapHeroEffectManager.IHeroEffect> heroEffects;
        if (affectedItems.TryGetValue(kvp.Key, out heroEffects)) {
          item.AddBoostedEffect(new Dictionary<int, List<Models.MapHeroEffectManager.IHeroEffect>> { { heroId, heroEffects } });
        } else {
          item.RemoveBoostedEffect();
        }
      }
    }

    public void ClearBoostedItems() {
      foreach (var item in _mapItems.Values) {
        if (item == null)
          continue;
        item.RemoveBoostedEffect();
      }
    }

    #region Builders

    /// <summary>
    /// A null model passes a null view; otherwise the indexer throws if the model's id has no
    /// entry.
    /// </summary>
    private void UpdateBuilders(int mapItemId, Models.IMapItemModel model) {
      var view = model != null ? _mapItems[model.ItemId] : null;
      _buildersManager.UpdateBuilders(mapItemId, view);
    }

    #endregion

    /// <summary>
    /// Throws instead of returning null when the id is missing or the view is not a MapItemBase.
    /// </summary>
    private MapItemBase GetItemViewBase(int id) {
      var itemBase = GetMapItemView(id) as MapItemBase;
      if (itemBase == null)
        throw new System.Exception("View must be MapItemBase");
      return itemBase;
    }

    public void ShowMapItemArrow(int id) {
      MapItemBase itemBase = GetItemViewBase(id);

      if (itemBase == null) {
        Tracer.LogError("cant find ItemViewBase with id: " + id);
        return;
      }

      itemBase.ShowArrow(-90.0f);
    }

    public void HideMapItemArrow(int id) {
      MapItemBase itemBase = GetItemViewBase(id);
      if (itemBase == null) {
        Tracer.LogError("cant find ItemViewBase with id: " + id);
        return;
      }

      itemBase.HideArrow();
    }

    /// <summary>
    /// Logs an error when the id is missing or the view is not IHighlightable.
    /// </summary>
    public void HighlightMapItem(int id, bool highlight) {
      var itemView = GetMapItemView(id) as IHighlightable;

      if (itemView != null)
        itemView.Highlight(highlight);
      else
        Tracer.LogError("cant find ItemViewBase with id: " + id);
    }

    #region Tribute
    
    /// <summary>
    /// Each resource type maps to a storage def pair: Key is the def id, Value is the def. The
    /// message is "resource_storage_filled" if that def exists on the map, else
    /// "resource_storage_unbuilt", localized with the storage name. Matching storages are
    /// highlighted. All messages go into one newline-joined alert, and empty input shows none.
    /// </summary>
    private void OnStorageFilledForTribute(IEnumerable<string> resTypes) {
      var messages = new List<string>();
      foreach (var resType in resTypes) {
        var storageDef = DataCenter.MapModel.GetStorageDefByResource(resType);
        var storageName = storageDef.Value != null ? storageDef.Value.name : null;
        var mes = DataCenter.MapModel.IsDefExist(storageDef.Key) ? "resource_storage_filled" : "resource_storage_unbuilt";
        
        SetHighlightOfAllItemsWithCertainDef<ResourceStorageView>(storageDef.Key, DefaultHighlightTime);
        messages.Add(Locale.TryGet(mes, Locale.TryGet(storageName)));
      }
      if (messages.Count > 0)
        GuiManager.ShowAlert(string.Join("\n", messages.ToArray()));
    }
    
    #endregion

    #region LayoutPreview

    /// <summary>
    /// Activates every item and slot and hides their menus. Items listed in the layout move to its
    /// coordinates; unlisted items keep their current position.
    /// </summary>
    public void SetLayoutPreview(lanvetor.evtedor.gameData.MapLayout layout) {
      foreach(var kvp in _mapItems) {
        var mapItem = _mapItems[kvp.Key] as MapItemBase;
        mapItem.gameObject.SetActive(true);
        var behaviour = mapItem.GetComponentInChildren<LocationMapItemMenuManager>();
        if (behaviour != null)
          behaviour.SetHidden(true);

        if (!layout.items.ContainsKey(kvp.Key))
          continue;

        _mapItems[kvp.Key].CurrentPosition = Evtedor.Utils.Converter.VectorToVector2(layout.items[kvp.Key]);
      }

      foreach (var kvp in _slots) {
        kvp.Value.gameObject.SetActive(true);
        var behaviour = kvp.Value.gameObject.GetComponentInChildren<LocationMapItemMenuManager>();
        if (behaviour != null)
          behaviour.SetHidden(true);
      }
    }

    public void SetEmptyLayoutPreview() {
      // An empty preview looks the same as the current layout.
      SetCurrentLayoutPreview();
    }

    /// <summary>
    /// Activates everything and hides menus. Items with no slot id snap back to their model
    /// coordinates, and slotted items are left alone.
    /// </summary>
    public void SetCurrentLayoutPreview() {
      foreach(var kvp in _mapItems) {
        var mapItem = _mapItems[kvp.Key] as MapItemBase;
        mapItem.gameObject.SetActive(true);
        var behaviour = mapItem.GetComponentInChildren<LocationMapItemMenuManager>();
        if (behaviour != null)
          behaviour.SetHidden(true);

        var slotId = kvp.Value.SlotId;
        if (!string.IsNullOrEmpty(slotId))
          continue;

        _mapItems[kvp.Key].CurrentPosition = MapModel.GetMapItem(kvp.Key).Coords;
      }

      foreach (var kvp in _slots) {
        kvp.Value.gameObject.SetActive(true);
        var behaviour = kvp.Value.gameObject.GetComponentInChildren<LocationMapItemMenuManager>();
        if (behaviour != null)
          behaviour.SetHidden(true);
      }
    }

    /// <summary>
    /// Same as SetCurrentLayoutPreview, except menus are shown again, which ends preview mode.
    /// </summary>
    public void DiscardLayoutPreview() {
      foreach (var kvp in _mapItems) {
        var mapItem = _mapItems[kvp.Key] as MapItemBase;
        mapItem.gameObject.SetActive(true);
        var behaviour = mapItem.GetComponentInChildren<LocationMapItemMenuManager>();
        if (behaviour != null)
          behaviour.SetHidden(false);

        var slotId = kvp.Value.SlotId;
        if (!string.IsNullOrEmpty(slotId))
          continue;

        _mapItems[kvp.Key].CurrentPosition = MapModel.GetMapItem(kvp.Key).Coords;
      }

      foreach (var kvp in _slots) {
        kvp.Value.gameObject.SetActive(true);
        var behaviour = kvp.Value.gameObject.GetComponentInChildren<LocationMapItemMenuManager>();
        if (behaviour != null)
          behaviour.SetHidden(false);
      }
    }

    #endregion

    /// <summary>
    /// Does nothing until the global map is initialized.
    /// </summary>
    public void RunPickups() {
      if (DataCenter.GlobalMapModel.Initialized)
        _pickupsManager.RunPickups();
    }
  }
}
