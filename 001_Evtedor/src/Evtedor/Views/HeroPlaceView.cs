/*
 * Map view for a placed hero. Once the map object exists, it loads the hero model under the
 * EffectPoint child and tracks whether the hero has a ranged skill that needs a damage zone. While
 * selected it sends the hero's boosted items to the map view and lists defense set bonuses, and it
 * clears the boosts when deselected or destroyed. On our own carrier it works out whether the hero
 * is ours, which drives the name label and button text. Init subscribes to hero events; OnDestroy
 * removes them and stops loading.
 */
using System.Collections.Generic;
using System.Linq;

using Elravan.Common;
using Elravan.Locale;

using Assets.Scripts.Evtedor.Views;
using Evtedor.Battle.Visualization;
using Evtedor.Common;
using Evtedor.Fx;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;

using lanvetor.evtedor.client.queries;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

using UnityEngine.Events;
using UnityEngine;

namespace Evtedor.Views
{
    public class HeroPlaceView : MapItemView<HeroPlaceModel>
    {
        private HeroLoader _loader;
        /// <summary>
        /// Makes the hero load run once per view, even if OnMapObjectInited is called again.
        /// </summary>
        private bool _inited;
        /// <summary>
        /// Set in Init when the hero belongs to the local player on our carrier; it drives the user
        /// name label and the button text.
        /// </summary>
        private bool _isOurCarrierHero;
        /// <summary>
        /// Refreshed from the hero's skills whenever its abilities or skill slots change.
        /// </summary>
        private bool _hasRangeEffect;

        public override void SwitchState(bool clear = false)
        {
            base.SwitchState(clear);
            if(IsThisSelected)
            {
                // The damage zone exists only for heroes with a ranged skill effect.
                if(_hasRangeEffect)
                    CreateEffect(EffectType.DamageZone, OnRangeEffectCreated);
                UpdateMovingEffects();
                UpdateBonusIcon();
            }
            else
            {
                if(_hasRangeEffect)
                    DestroyEffect(EffectType.DamageZone);

                // Deselecting removes the boost highlights this hero put on other items.
                _dataCenter.MapView.ClearBoostedItems();
            }
            // Runs in both branches, so the name label follows the selection.
            UpdateUserName();
        }

        private void UpdateBonusIcon()
        {
            var effects = new List<MapItemMenuLabels.EffectData>();
            var bonuses = _model.Hero.GetAbilitySetBonuses();
            // Only bonuses whose def counts as defense are listed; each becomes an icon and text
            // pair stored in the current stats and in the menu.
            foreach(HeroAbilityBonusData bonus in bonuses)
            {
                HeroAbilitySetBonusDef def = _dataCenter.Defs.heroAbilitySetBonuses[bonus.id];
                if(DefTools.IsDefense(def))
                {
                    effects.Add(new MapItemMenuLabels.EffectData{Icon = def.icon, Text = def.name});
                }
            }

            _currentStats.Effects = effects;
            _menuManager.SetEffectData(effects);
        }

        private void UpdateUserName()
        {
            // Only our own carrier hero shows a user name, and the name is hidden while the hero
            // is selected.
            if(!_isOurCarrierHero)
                return;
            
            if(IsThisSelected)
                _menuManager.RemoveUserName();
            else
            {
                _menuManager.AddUserName();
            }
        }


        protected override void UpdateMovingEffects()
        {
            // Affected items are looked up from the hero's current position truncated to whole
            // cells, so a position of (3.7, 5.2) uses (3, 5).
            var statsCollect = _dataCenter.MapModel.HeroEffectManager.GetAffectedItems(_model.Hero, (int) _curPos.x, (int) _curPos.y);
            _dataCenter.MapView.SetBoostedItems(_model.HeroId, statsCollect);
        }

        /// <summary>
        /// The hero itself takes no boost effect, so these overrides leave the base hooks empty.
        /// </summary>
        public override void AddBoostedEffect(Dictionary<int, List<MapHeroEffectManager.IHeroEffect>> stats)
        {
        }

        public override void RemoveBoostedEffect()
        {
        }
        protected override void UpdateBoostEffect()
        {
        }

        public override void Destroy()
        {
            // A selected hero clears its boosted items before teardown, so the highlights do not
            // outlive it.
            if(IsThisSelected)
                _dataCenter.MapView.ClearBoostedItems();
            base.Destroy();
        }

        protected override string GetObjectLevelText()
        {
            return _model.GetObjectLevelText();
        }

        public override void Init(IMapItemModel model, ITickScheduler tickScheduler, IDataCenter dataCenter,
            IGuiManager guiManager, bool swappable, IDamageStateProxy damageProxy)
        {
            base.Init(model, tickScheduler, dataCenter, guiManager, swappable, damageProxy);
            // Computes the range flag once before subscribing, because the change events cover
            // only later changes.
            OnHeroSkillSlotsChanged(_model.Hero.Data.skillSlots);
            _model.Hero.Data.levelChanged += OnModelLevelChanged;
            _model.Hero.Data.fusionCounterChanged += OnFusionCounterChanged;
            _model.Hero.Data.skillSlotsChanged += OnHeroSkillSlotsChanged;
            _model.Hero.AbilitiesChanged += OnHeroAbilitiesChanged;

            if(GameStateTools.IsOurCarrier(GameStateManager.GameState))
            {
                // Finds the keys under which this hero sits among the location's heroes; the first
                // one, as a string, is compared with our player id.
                int[] keys = _dataCenter.HeroesModel.CurrentLocationHeroes
                    .Where(kvp => kvp.Value == _model.Hero)
                    .Select(kvp => kvp.Key).ToArray();

                if(keys.Length > 0)
                {
                    var key = keys[0].ToString();
                    if(key == _dataCenter.PlayerModel.PlayerId)
                    {
                        _isOurCarrierHero = true;
                    }

                }
            }
        }

        private void UpdateRangeEffect()
        {
            _hasRangeEffect = _model.Hero.HasRangedSkillEffect();
        }

        private void OnHeroAbilitiesChanged()
        {
            UpdateRangeEffect();
        }

        private void OnHeroSkillSlotsChanged(SlotSkillItem[] skillSlots)
        {
            UpdateRangeEffect();
        }

        private void OnModelLevelChanged(int level)
        {
            InitAndShowMenu();
        }
        private void OnFusionCounterChanged(int value)
        {
            InitAndShowMenu();
        }

        private void OnRangeEffectCreated(UnityEngine.GameObject effectObject)
        {
            CircleRange range = effectObject.GetComponent<CircleRange>();
            range.SetRange(0, _model.Hero.GetEffectRadius());
        }

        protected override void OnMapObjectInited()
        {
            base.OnMapObjectInited();

            // The loader and its Complete handler are created once; an existing _loader is reused.
            if(!_inited && _mapObject != null)
            {
                _inited = true;
                if(_loader == null)
                {
                    _loader = new HeroLoader(_dataCenter, transform.FindChild("EffectPoint"));
                    _loader.Complete += (hero) =>
                    {
                        // When the hero arrives, its render helper, searched among inactive
                        // children too, is stored. If this view is still selected, it creates the
                        // move effect sized to the item and, for ranged heroes, the damage zone.
                        _renderHelper = hero.GetComponentInChildren<RenderHelper>(true);
                        if(Selected == this && this.gameObject != null)
                        {
                            CreateEffect(EffectType.Move, (effect) =>
                            {
                                var moveEffect = effect.GetComponent<MoveEffect>();
                                if(moveEffect != null)
                                    moveEffect.SetSize(Size);
                            });
                            if(_hasRangeEffect)
                                CreateEffect(EffectType.DamageZone, OnRangeEffectCreated);
                        }
                    };
                }

                string heroId = _model.Hero.Data.defId;
                _loader.LoadHero(heroId);
            }
        }

        protected override string GetButtonText()
        {
            // Our own hero shows our name, and other heroes on our carrier show their clan
            // member's name. Null is returned off our carrier, when no key matches, or when the
            // cached clan lacks that member's info.
            if(_isOurCarrierHero)
                return _dataCenter.PlayerModel.Name;

            if(!GameStateTools.IsOurCarrier(GameStateManager.GameState))
                return null;

            int[] keys = _dataCenter.HeroesModel.CurrentLocationHeroes
                .Where(kvp => kvp.Value == _model.Hero)
                .Select(kvp => kvp.Key).ToArray();

            if(keys.Length == 0)
                return null;

            var key = keys[0].ToString();
            var clan = _dataCenter.ClanManager.GetCachedClanInfo(_dataCenter.ClanManager.OwnClan.id);
            if(clan == null || !clan.memberInfos.ContainsKey(key) || clan.memberInfos[key].playerInfo == null)
                return null;

            return clan.memberInfos[key].playerInfo.Name;
        }

        protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
        {
            buttons.Add(CanvasButtonType.Info, ViewInfo);
            
            // Boosting is offered only on the primary owned map, and moving to storage only when
            // the model marks the hero removable.
            if(_dataCenter.MapModel.IsPrimaryOwnedMap())
                buttons.Add(CanvasButtonType.BoostHero, Upgrade);

			if (_model.IsRemovable)
					buttons.Add(CanvasButtonType.Cancel, MoveToStorage);

        }

        protected override void InitMenu()
        {
            base.InitMenu();
            // Reapplied after the base menu is built, so the name label matches the selection
            // state.
            UpdateUserName();
        }

        private void Upgrade()
        {
            ReturnType_getMaxHeroLevel neededHeroLevel;

            var selection = BoostHeroDialog.DialogTab.Boost;

            // If boosting is not possible, the dialog opens on Fuse when fusion is available,
            // and otherwise stays on Boost.
            if(!_model.Hero.CanBoost(out neededHeroLevel))
				selection = _model.Hero.CanFuse() ? BoostHeroDialog.DialogTab.Fuse : BoostHeroDialog.DialogTab.Boost;
            // When TryCreate gives null, no dialog is initialised.
            var dialog = BoostHeroDialog.TryCreate(_dataCenter, _guiManager);

            if(dialog != null)
            {
                dialog.Init(_model.HeroId, selection);
            }
        }

		private void MoveToStorage()
		{
			_model.MoveToStorage();
            _guiManager.ShowAlert(Locale.TryGet("hero_place_remove_hint"));
		}

        private void ViewInfo()
        {
            IEnumerable<Hero> heroes = null;
            // On a carrier the dialog lists the clan heroes of this place's owner and passes the
            // own-hero flag; elsewhere it lists all of the player's heroes.
            if(GameStateTools.IsCarrier(GameStateManager.GameState))
            {
                heroes = _dataCenter.HeroesModel.ClanHeroes.Where(h => h.Key == _model.OwnerId).Select(h => h.Value.Data);
                _guiManager.ShowDialog<InfoHeroDialog>().Init(_model.Hero.Id, heroes.ToList(), _isOurCarrierHero);
            }
            else
            {
                heroes = _dataCenter.HeroesModel.Heroes.Select(h => h.Value.Data);
                _guiManager.ShowDialog<InfoHeroDialog>().Init(_model.HeroId, heroes, true, false, null, false);
            }
        }

        public override void OnDestroy()
        {
            if(_model != null)
            {
                _model.Hero.Data.levelChanged -= OnModelLevelChanged;
                _model.Hero.Data.fusionCounterChanged -= OnFusionCounterChanged;
                _model.Hero.Data.skillSlotsChanged -= OnHeroSkillSlotsChanged;
                _model.Hero.AbilitiesChanged -= OnHeroAbilitiesChanged;
            }

            if(_loader != null)
            {
                // Stopping the loader disposes any pending load and removes the placeholder along
                // with the view.
                _loader.StopLoadingHero();
            }

            base.OnDestroy();
        }
    }
}
