/*
 * Shows the hero assigned to one training ground's squad as a map item, with a floating menu of
 * labels, buttons and a death timer. The owning TrainingGroundView creates it, calls Init and
 * InitViewWrapper, and then pushes the squad's hero through HeroId. Each HeroId change tears down
 * the previous hero's model, coroutine and event subscriptions, then loads the new hero and
 * rebuilds the buttons and labels. Hero and squad events after that only refresh the labels, the
 * buttons or the death progress bar. Selection changes go through SwitchState, which decides
 * whether boosting is grayed out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Elravan.Locale;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Heroes.Select;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.client.queries;
using Evtedor.Models;
using Evtedor.Gui.Canvases;

namespace Evtedor.Views
{
	internal class TrainingGroundHeroView : MapItemBase
	{
		public event Action<TrainingGroundHeroView> ObjectSelected;

        /// <summary>
        /// Combined with the training ground id to name the GameObject, so ground 7 gives
        /// "SquadHero-7".
        /// </summary>
        public const string HEROPLACE_NAME_PREFIX = "SquadHero-";

		protected override MapItemMenuManager MenuManager { get { return _menuManager; } }

		[SerializeField]
		private LocationMapItemMenuManager _menuManager;
		[SerializeField]
		private Transform _heroContainer;
		[SerializeField]
		private Vector3 _bottomGuiAnchor;
		[SerializeField]
		private Vector3 _topGuiAnchor;

		/// <summary>
		/// Owns the loaded hero model under _heroContainer and is emptied on every HeroId change.
		/// </summary>
		private HeroLoader _heroLoader;
		private IGuiManager _guiManager;
		private int _trainingGroundId;
		private TrainingGroundView _trainingGroundView;
		/// <summary>
		/// Holds the alert text shown instead of the boost dialog; SwitchState sets it only when
		/// the hero can neither boost nor fuse.
		/// </summary>
		private string _heroMaxLevelReason;
		private HeroModel _hero;
		/// <summary>
		/// Handle of the running TickHeroDeath loop, so it can be stopped before a new one starts
		/// or when the hero changes.
		/// </summary>
		private Coroutine _heroDeathCoroutine;
		/// <summary>
		/// Set by Unity's OnApplicationQuit, which runs before OnDestroy on shutdown, so OnDestroy
		/// can skip hero teardown.
		/// </summary>
		private bool _quitting;

		protected override void CreateMenuManager()
		{
			// not dynamically created
		}

		protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction> buttons)
		{
			// not needed
		}

		/// <summary>
		/// Must run before HeroId is assigned, because the setter uses _dataCenter, _heroLoader and
		/// _menuManager. It subscribes to squad changes, which OnDestroy unsubscribes.
		/// </summary>
		public void Init(int trainingGroundId, TrainingGroundView trainingGroundView, CommonMapItemSettings commonSettings, IDataCenter dataCenter, IGuiManager guiManager)
		{
			_moveable = false;
			_trainingGroundId = trainingGroundId;
			_trainingGroundView = trainingGroundView;
			_guiManager = guiManager;
			_dataCenter = dataCenter;
			_dataCenter.SquadsModel.SquadChanged += OnSquadChanged;

			gameObject.name = HEROPLACE_NAME_PREFIX + trainingGroundId;
			_heroLoader = new HeroLoader(dataCenter, _heroContainer, checkChild:false);
			
			_menuManager.Init(commonSettings, DynamicCanvas.Instance, gameObject.transform);
			_menuManager.SetTopGuiAnchor(_topGuiAnchor);
			_menuManager.SetBottomGuiAnchor(_bottomGuiAnchor);
			_menuManager.ShowMenu(IsThisSelected);
		}

		/// <summary>
		/// Copies the effect points from the child ViewData into _effectPoint. A key that already
		/// exists only takes the new position, and a new key is reparented under this view so it
		/// follows it.
		/// </summary>
		public void InitViewWrapper()
		{
			var viewData = GetComponentInChildren<Evtedor.Common.ViewData>(true);
			foreach (var pair in viewData.Links)
			{	
				if (_effectPoint.ContainsKey(pair.Key) && pair.Value.EffectPoint != null)
				{
					_effectPoint[pair.Key].transform.position = pair.Value.EffectPoint.transform.position;
				}
				else if (pair.Value.EffectPoint != null)
				{
					_effectPoint.Add(pair.Key, pair.Value.EffectPoint);
					_effectPoint[pair.Key].transform.parent = transform;
				}
			}
			ViewData = viewData;
		}

		/// <summary>
		/// Spawns the arrow effect and writes the angle into the shader's _Direction property, -90
		/// degrees unless a rotation is passed.
		/// </summary>
		public void CreateArrow(float rotation = -90f)
		{
			CreateEffect(Fx.EffectType.Arrow, (GameObject fx) =>
			{
				var renderer = fx.GetComponentInChildren<Renderer>();
				renderer.material.SetFloat("_Direction", rotation); 	// angle in degrees
			});
		}

		public int? HeroId
		{
			get { return _hero != null ? _hero.Id : null; }
			// Returns early only when a hero is already shown and the id is unchanged. Assigning
			// null, or any value while no hero is shown, always runs the full teardown and setup.
			set
			{
				if (HeroId.HasValue && HeroId == value)
					return;

				RemoveHero();

				_hero = _dataCenter.HeroesModel.GetHero(value);

				if (_hero != null)
				{
					string heroDefId = _dataCenter.Data.self.heroes[_hero.Id].defId;

					_heroLoader.LoadHero(heroDefId);
					UpdateDeathProgressBar(_hero);

					// Each handler added here is removed in RemoveHero; the two lists must stay in
					// step, or a replaced hero keeps calling into this view.
					_hero.Data.deathEndTimeChanged += OnHeroDeathEndTimeChanged;
					_hero.Data.levelChanged += OnHeroLevelChanged;
					_hero.Data.fusionCounterChanged += OnFusionCounterChanged;
					_hero.Data.rareSkillIdChanged += OnHeroRareSkillChanged;
					_hero.Data.skillSlotsChanged += OnHeroSkillSlotsChanged;
					_hero.AbilitiesChanged += OnAbilitiesChanged;
				}

				// Runs even when no hero is found, so the menu falls back to the "choose hero"
				// label and the lone ChangeHero button.
				SetupButtons(_hero);
				SetupLabels(_hero);
			}
		}

		private void SetupLabels(HeroModel hero)
		{
			if (hero == null)
			{
				_menuManager.SetupLabels(Locale.TryGet("choose_squad_hero"), null, null, null, null, null, null);
				return;
			}

			// Only attack skills are listed. A skill that boosts one specific unit type is listed
			// only when that type matches the unit defId of the squad at this ground.
			var effects = new List<string>();

			var abilitySkills = hero.GetAllSkillsList();
            for (int i=0; i< abilitySkills.Count; ++i)
            {
                var skillEntry = abilitySkills.ElementAt(i);
				var def = _dataCenter.Defs.heroSkills[skillEntry.Value];
				if (def.type != "attack")
					continue;

				var boost = def.effects.FirstOrDefault(s => s.unitBoost != null);
				if (boost != null && !string.IsNullOrEmpty(boost.unitBoost.unitId))
				{
					if (boost.unitBoost.unitId != _dataCenter.Data.self.squads[_trainingGroundId].units.defId)
						continue;
				}

                effects.Add( hero.GetSkillDescription(skillEntry.Value, true, skillEntry.Key) );
			}

			// Set bonuses go through the same attack filter, shown as icon and name pairs.
			var setSkills = new List<MapItemMenuLabels.EffectData>();
			foreach (var effect in hero.GetAbilitySetBonuses())
			{
				var setDef = _dataCenter.Defs.heroAbilitySetBonuses[effect.id];
				if (!setDef.IsAttack())
					continue;
				setSkills.Add(new MapItemMenuLabels.EffectData
				{
					Icon = setDef.icon,
					Text = setDef.name,
				});
			}
			
			_menuManager.SetupLabels(
				Locale.TryGet(hero.Def.name),
				Locale.TryGet("lvl_formatted", hero.Data.level + 1),
				hero.Data.fusionCounter,
				effects,
				null,
				null,
				setSkills);
		}

		private void SetupButtons(HeroModel hero)
		{
			// Stops any earlier death ticker so that rebuilding the buttons never leaves two loops
			// running.
			if (_heroDeathCoroutine != null)
			{
				StopCoroutine(_heroDeathCoroutine);
				_heroDeathCoroutine = null;
			}

			var buttons = new Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction>();

			if (hero != null)
			{
				buttons[CanvasButtonType.Info] = OnHeroInfoClick;

				// A dead hero gets SpeedUp and a live cost ticker instead of BoostHero. ChangeHero
				// is added in every case, even with no hero.
				if (hero.Dead)
				{
					buttons[CanvasButtonType.SpeedUp] = OnHeroDeathSpeedup;

					_heroDeathCoroutine = StartCoroutine(TickHeroDeath());
				}
				else
				{
					buttons[CanvasButtonType.BoostHero] = OnBoostHeroClick;
				}
			}

			buttons[CanvasButtonType.ChangeHero] = OnChangeSquadHeroClick;
			
			_menuManager.InitButtons(buttons);
		}


		private void UpdateSpeedupCost()
		{
			// Shows only the "real" resource part of the speed-up cost as the extra text on the
			// SpeedUp button.
			var speedCost = _hero.CalculateSpeedUpCost();
			var resCost = speedCost.GetResource("real");

			_menuManager.SetExtraButtonInfo(CanvasButtonType.SpeedUp, resCost.ToString());
		}

		/// <summary>
		/// Refreshes the speed-up cost once a second while the hero is dead, then clears its own
		/// handle when the loop ends.
		/// </summary>
		private IEnumerator TickHeroDeath()
		{
			while (_hero.Dead)
			{
				UpdateSpeedupCost();
				yield return new WaitForSeconds(1);
			}

			_heroDeathCoroutine = null;
		}

		private void OnHeroLevelChanged(int level)
		{
			SetupLabels(_hero);
		}

		private void OnFusionCounterChanged(int value)
		{
			SetupLabels(_hero);
		}

		private void OnHeroRareSkillChanged(string rareSkill)
		{
			SetupLabels(_hero);
		}
		
		private void OnHeroSkillSlotsChanged(SlotSkillItem[] skillSlots)
		{
			SetupLabels(_hero);
		}

		private void OnAbilitiesChanged()
		{
			SetupLabels(_hero);
		}

		/// <summary>
		/// Squad events for every ground arrive here, so any item id other than this ground's is
		/// ignored.
		/// </summary>
		private void OnSquadChanged(int itemId, SquadModel squad)
		{
			if (itemId != _trainingGroundId) return;

			SetupLabels(_hero);
		}

		private void OnHeroDeathSpeedup()
		{
			GuiManagerTools.ShowHeroSpeedupDialog(_guiManager, _hero);
		}

		private void OnBoostHeroClick()
		{
			// A stored reason means boosting is blocked, so the alert is shown instead of the
			// dialog.
			if (_heroMaxLevelReason != null)
			{
				_guiManager.ShowAlert(_heroMaxLevelReason);
			}
			else
			{
				var dialog = BoostHeroDialog.TryCreate(_dataCenter, _guiManager, false);
				if (dialog != null)
					dialog.Init(_hero.Id);
			}
		}

		private void OnHeroInfoClick()
		{
			var infoHeroDialog = _guiManager.ShowDialog<InfoHeroDialog>();
			infoHeroDialog.Init(_hero.Id, _dataCenter.HeroesModel.Heroes.Select(h => h.Value.Data)); 
		}

		private void OnChangeSquadHeroClick()
		{
			var heroSelectionScreen = _guiManager.ShowScreen<ScreenHeroSelect>();
			heroSelectionScreen.Init(new HeroActionData
			{
				Type = HeroActionType.Squad,
				SquadId = _trainingGroundId
			}, 
			false,	// keepSquadCross
			true, // allowSelectionCallback
			null, // selectionCallback
			true,	// allowRemove
			_dataCenter.HeroesModel.LockedInChainHeroDisabler);
		}

		/// <summary>
		/// Fetches the hero again by id and rebuilds both the bar and the buttons, so SpeedUp turns
		/// back into BoostHero when the death ends early.
		/// </summary>
		private void OnHeroDeathEndTimeChanged(double? _)
		{
			var hero = _dataCenter.HeroesModel.GetHero(_hero.Id);
			UpdateDeathProgressBar(hero);
			SetupButtons(hero);
		}

		private void UpdateDeathProgressBar(HeroModel hero)
		{
			if (hero.Dead)
			{
				AddDeathProgressBar(hero);
			}
			else
			{
				_menuManager.RemoveTimeProgressBar();
				// After the death ends, the units menu is shown if this hero view or its parent
				// training ground is selected.
				_guiManager.TryGet<ScreenLocal>(screen =>
				{
					screen.TrySetUnitsMenuVisible(IsThisSelected || _trainingGroundView.IsThisSelected);
				});
			}
		}

		private void AddDeathProgressBar(HeroModel hero)
		{
			double duration = hero.DeadDuration;
			int elapsed = hero.GetElapsedDeathTime();
			// A negative elapsed time is folded into the duration: duration 60 with elapsed -5
			// becomes duration 65 with elapsed 0. The duration is then truncated to int.
			if (elapsed < 0)
			{
				duration += -elapsed;
				elapsed = 0;
			}

			_menuManager.AddTimeProgressBar(
				(int)duration,
				elapsed,
				"hero",
				expireDurationProgress: true);
		}

		/// <summary>
		/// Unsubscribes before setting _hero to null, because the handlers can only be removed
		/// through the old model's events.
		/// </summary>
		private void RemoveHero()
		{
			_heroLoader.RemoveHero();
			_menuManager.RemoveTimeProgressBar();
			
			if (_heroDeathCoroutine != null)
			{
				StopCoroutine(_heroDeathCoroutine);
				_heroDeathCoroutine = null;
			}

			if (_hero != null)
			{
				_hero.Data.deathEndTimeChanged -= OnHeroDeathEndTimeChanged;
				_hero.Data.levelChanged -= OnHeroLevelChanged;
				_hero.Data.rareSkillIdChanged -= OnHeroRareSkillChanged;
				_hero.Data.skillSlotsChanged -= OnHeroSkillSlotsChanged;
				_hero.Data.fusionCounterChanged -= OnFusionCounterChanged;
				_hero.AbilitiesChanged -= OnAbilitiesChanged;
				_hero = null;
			}
		}

		public override void SwitchState(bool clear = false)
		{
			base.SwitchState(clear);

			// Notifies listeners after the base class has updated the selection, so IsThisSelected
			// already holds the new value.
			if (ObjectSelected != null)
				ObjectSelected(this);

			_guiManager.TryGet<ScreenLocal>(screen =>
			{
				screen.TrySetUnitsMenuVisible(IsThisSelected);
			});

			if (_hero != null)
			{
				_heroMaxLevelReason = null;
				// Boosting is grayed out when MercenaryCenterLevel is negative, or when the hero
				// can neither boost nor fuse. Only the second case records a reason for the alert.
				bool disabled = (_dataCenter.PlayerModel.MercenaryCenterLevel < 0);
				ReturnType_getMaxHeroLevel rate;
				if (!disabled && !_hero.CanBoost(out rate) && !_hero.CanFuse())
				{
					_heroMaxLevelReason = BoostHeroDialog.GetMaxHeroLevelReason(rate);
					disabled = true;
				}

				_menuManager.GrayOutButton(CanvasButtonType.BoostHero, disabled);
			}

			_menuManager.ShowMenu(IsThisSelected);
		}

		private void OnApplicationQuit()
		{
			_quitting = true;
		}

		public override void OnDestroy()
		{
			base.OnDestroy();

			_dataCenter.SquadsModel.SquadChanged -= OnSquadChanged;
			// On a normal destroy the hero, its coroutine and its subscriptions are released.
			// During application quit only the squad subscription is dropped.
			if (!_quitting)
				RemoveHero();
		}
	}
}
