/*
 * Base for map item previews. Init stores the model, services and damage proxy, then builds the
 * prefab, using the destroyed variant when the proxy reports destruction. It positions the object
 * in one of two ways: by following the model's coordinates, or by a named level slot, waiting for
 * level data when it has not loaded yet. When the menu is built, the labels get name, level,
 * fusion count, bonus texts and battle stats that combine base health, damage state, active hero
 * effects and perks. Selecting removes the health bar and applies the boost material while hero
 * effects are active; deselecting reverses both. Subclasses override the stats, level text and
 * selection hooks.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Evtedor.Views;
using Elravan.Common;
using Elravan.Log;
using Evtedor.Fx;
using Evtedor.Models;
using static Evtedor.Models.MapHeroEffectManager;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Utils;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;
using evtedor.battle;
using Evtedor.Extension;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace Evtedor.Views.Preview
{
    public abstract class MapItemPreview<T> : MapItemBase, IMapItemView
							   where T : IMapItemModel
    {
	    protected T _model;
		protected IGuiManager _guiManager;
		private string _currentPrefabId;
		protected LocationMapItemMenuManager _menuManager;
		protected IDamageStateProxy _damageProxy;

	    public event Action StopMoving;
	    public event Action<Vector3> CoordsChanged;
	    public event Action<IMapItemView> MapObjectInited;
		public event Action<IMapItemView> ObjectSelected;

        public Vector3 Coords { get { return transform.position; } }
        public Vector2 CurrentPosition
	    {
			get
			{
				return Converter.Vector3ToVector2(transform.position);
			}
			set
			{
			}
		}
		public bool IsBuilding { get { return _model.IsBuilding; } }
	    public string SlotId { get { return _model.SlotId; } }
	    public int ItemId { get { return _model.ItemId; } }
		public IMapItemModel Model { get { return _model; } }

        #region ViewMenuModel
        protected override MapItemMenuManager MenuManager
		{
            get { return _menuManager; }
		}

		protected override void CreateMenuManager()
		{
			_menuManager = GetComponentInChildren<LocationMapItemMenuManager>();
		}

		protected virtual MapItemViewBattleStats GetObjectStats()
		{
			// Starts null and becomes the first non-null boost; later boosts are merged into that
			// same object, so the first boost the model returned is mutated.
			MapObjectStatsBoost unitStatsBoost = null;

			//get hero boosts
			var activeHeroesEffect = _dataCenter.MapModel.HeroEffectManager.GetHeroEffects(_model);
			foreach (var heroEffect in activeHeroesEffect.Values)
			{
				var boost = _model.GetHeroStatsBoost(heroEffect);
				if (boost != null)
				{
					if (unitStatsBoost == null)
					{
						unitStatsBoost = boost;
					}
					else
					{
						unitStatsBoost.merge(boost);
					}
				}
			}

			int health = _model.GetBaseHealth();

			// Rounded up, e.g. 1000 base health at 0.3335 gives 334.
			if (_damageProxy.IsDamaged)
			{
				health = (int)Math.Ceiling(health * _damageProxy.HealthPercent);
			}

			var perksBoost = _model.GetPerksBoost();
			
			var stats = new Dictionary<MapItemMenuLabels.StatKey, float>()
			{
				{ MapItemMenuLabels.StatKey.Health, health },
				{ MapItemMenuLabels.StatKey.HealthBonus, health * (((unitStatsBoost == null ? 0 : unitStatsBoost.health) + perksBoost.health) / 100f) }
			};

			// Only defence models get damage entries; other items show health alone.
			var defModel = _model as IDefenseModel;
			if (defModel != null)
			{
				// Unboosted DPS; the bonus is the hero-boosted DPS minus this plus the perk share,
				// e.g. 100 plain, 120 boosted, perks 10% gives 20 + 10 = 30.
				var dps = defModel.CalculateDPS(null);
				var dpsBonus = dps * (perksBoost.damage / 100f);

				stats[MapItemMenuLabels.StatKey.Damage] = dps;
				stats[MapItemMenuLabels.StatKey.DamageBonus] = defModel.CalculateDPS(unitStatsBoost) - dps + dpsBonus;
			}

			return new MapItemViewBattleStats()
			{
				Effects = MapItemView<IMapItemModel>.GetEffectData(activeHeroesEffect.Values),
				Stats = stats
			};
		}
#endregion

	    public int Size { get { return _model.Size; } }
        
		public virtual void Init(IMapItemModel model, ITickScheduler scheduler, IDataCenter dataCenter, IGuiManager guiManager, bool swappable, IDamageStateProxy damageProxy)
		{
			// Throws InvalidCastException if the model is not a T.
			_model = (T)model;
			_guiManager = guiManager;
		    _damageProxy = damageProxy;
            _moveable = false;
			
			SetDataCenter(dataCenter);
			
			// The prefab is created before positioning, so positioning applies to the built
			// object.
			UpdatePrefab();

		    // Slotless items follow the model: subscribe, then apply the current coords at once;
		    // OnDestroy unsubscribes.
		    if (_model.SlotId == null)
		    {
		        _model.CoordsChanged += OnCoordsChanged;
		        OnCoordsChanged(_model.Coords);
		    }
		    else
		        PlaceInSlot();

            Init(model.MapItemDef);
        }

	    public void Destroy()
	    {
			Destroy(gameObject);
	    }

	    private void OnCoordsChanged(Vector2 coords)
	    {
	        transform.position = Converter.Vector2ToVector3(coords);
	    }

	    private void PlaceInSlot()
	    {
	        // Hidden until the level loads; the handler re-shows or keeps hiding it depending on
	        // the slot.
	        if (_dataCenter.LocationView.LevelData == null)
	        {
	            gameObject.SetActive(false);
	            _dataCenter.LocationView.LevelLoadDone += OnLevelDataLoaded;
	        }
	        else 
	            OnLevelDataLoaded();
	    }

	    private void OnLevelDataLoaded()
	    {
	        // The handler unsubscribes itself so it runs once per load wait; on the direct call
	        // there is nothing to remove, which is harmless.
	        _dataCenter.LocationView.LevelLoadDone -= OnLevelDataLoaded;

	        var slot = _dataCenter.LocationView.LevelData.GetSlotPosition(_model.SlotId);
            
            // An unknown slot id hides the item and logs rather than leaving it at the origin.
            if (slot == null)
            {
                Tracer.Log("No slot defined for slot " + _model.SlotId + ", hiding map item " + gameObject.name, TagType.ALL);
                gameObject.SetActive(false);
            }
            else
            {
                gameObject.SetActive(true);
                gameObject.transform.position = slot.position;
            }
	    }

		protected override void OnMapObjectInited()
		{
			base.OnMapObjectInited();

			if (MapObjectInited != null)
			{
				MapObjectInited(this);
			}
		}

        protected override void InitMenu()
		{
			base.InitMenu();

			if (_menuManager != null)
			{
				ShowHealthBar();
				// Stats are gathered only when a menu manager was found among the children.
				MapItemViewBattleStats battleStats = GetObjectStats();
				_menuManager.SetupLabels(GetObjectNameText(), GetObjectLevelText(), GetObjectFusionCount(), GetObjectBonusTexts(), GetButtonsText(), battleStats.Stats, battleStats.Effects);
			}
		}

	    protected virtual string GetButtonsText()
	    {
	        return null;
	    }

        protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction> buttons)
		{
		}

		protected string GetCurrentPrefabId()
		{
			return _damageProxy.IsDestroyed ? _model.GetDestroyedPrefabId() : _model.GetPrefabId();
		}

		private void UpdatePrefab()
		{
			var id = GetCurrentPrefabId();
			// The object is rebuilt only when the id changes; a null or empty id keeps the old
			// object and id, while the extra prefab is still refreshed.
			if (_currentPrefabId != id)
			{
				if (!String.IsNullOrEmpty(id))
				{
					_currentPrefabId = id;
					CreateObject(id);
				}

				UpdateExtraPrefab(_model.GetExtraPrefabId());
			}
		}

		public override void SwitchState(bool clear = false)
		{
            // Reset before the base runs so the base sees a fixed item.
            _moveable = false;
            base.SwitchState(clear);
            
			if (IsThisSelected)
			{
				if (_menuManager != null)
				{
					// While selected, the health bar gives way to the boost material when hero
					// effects apply.
					_menuManager.RemoveHealthProgressBar();
				}
                
                var heroesEffect = _dataCenter.MapModel.HeroEffectManager.GetHeroEffects(_model);
                AddBoostedEffect(heroesEffect);
			}
			else
			{
				// When deselected, the health bar returns if the item is damaged, and the boost
				// material is turned off.
				ShowHealthBar();
				RemoveBoostedEffect();
			}
        }

		private void ShowHealthBar()
		{
			if (_menuManager != null && _damageProxy.IsDamaged)
			{
				_menuManager.AddHealthProgressBar(_damageProxy);
			}
		}

        public override void OnDestroy()
        {
            // Dropping all subscribers keeps listeners from holding references to this destroyed
            // view.
            MapObjectInited = null;
            if (_model != null)
            {
                _model.CoordsChanged -= OnCoordsChanged;
            }
            base.OnDestroy();
        }
        
        public void AddBoostedEffect(Dictionary<int, List<IHeroEffect>> heroes)
        {
            // No active hero effects is handled the same as removing the boost.
            if (heroes.Count == 0)
            {
                RemoveBoostedEffect();
                return;
            }

            if (_renderHelper != null)
            {
                _renderHelper.UseExtraMaterial(GetBoostMaterial(), true);
            }
        }
        
        public void RemoveBoostedEffect()
        {
            if (_renderHelper != null)
            {
                _renderHelper.UseExtraMaterial(GetBoostMaterial(), false);
            }
        }

		protected string GetObjectNameText()
		{
			return _model.GetObjectNameText();
		}

		protected string GetObjectImage()
		{
			return _model.GetObjectImage();
		}

        protected virtual string GetObjectLevelText()
        {
            return _model.GetObjectLevelText();
        }

		protected virtual int? GetObjectFusionCount()
		{
			return _model.GetObjectFusionCount();
		}

        protected virtual List<string> GetObjectBonusTexts()
        {
            return _model.GetObjectBonusTexts();
        }

        /// <summary>
        /// Throws when the settings component or its material is missing; callers reach it only
        /// when a render helper exists.
        /// </summary>
        public Material GetBoostMaterial()
        {
            var settings = GetComponent<LocationMapItemSettings>();
            if (settings == null)
            {
                throw new NullReferenceException("MapItemPreview :: " + GetType() + " requires LocationMapItemSettings");
            }
            var mat = settings.BoostedMaterial;
            if (mat == null)
            {
                throw new NullReferenceException("MapItemPreview :: " + GetType() +
                                                 " LocationMapItemSettings.BoostedMaterial is null.");
            }
            return mat;
        }
    }
}
