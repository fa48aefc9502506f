/*
 * Map view for the mercenary center. It offers hero boost and rare hero menu buttons and keeps one
 * tooltip over the building. Init subscribes to boost status, skill rerandom sales, tutorial stage
 * changes and selection, and OnDestroy removes the same four handlers. Sale and tutorial changes
 * rebuild the menu, while boost status changes only raise a flag that Update turns into a tooltip
 * refresh. The tooltip comes from checks run in priority order: a pending slot skill, then a
 * pending rare skill, then whether any hero can be boosted or fused.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Events;

using Elravan.Common;
using Elravan.Gui;
using Elravan.Locale;

using Evtedor.Gui.Controllers;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Tools;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;

using Assets.Scripts.Evtedor.Views;

using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.client;
using lanvetor.evtedor.client.queries;


using Evtedor.Extension;

namespace Evtedor.Views
{
	public class MercenaryCenterView : MapItemView<MercenaryCenterModel>
	{
		/// <summary>
		/// Set by the model's boost event and cleared in Update, so several events in one frame
		/// lead to a single tooltip refresh.
		/// </summary>
		private bool _updateBoostStatus;

		public override void Init(
			IMapItemModel model, 
			ITickScheduler tickScheduler,
			IDataCenter dataCenter,
			IGuiManager guiManager, 
			bool swappable,
			IDamageStateProxy damageProxy)
		{
			base.Init(model, tickScheduler, dataCenter, guiManager, swappable, damageProxy);

			_model.UpdateBoostStatus += OnUpdateBoostStatus;
			_dataCenter.SalesModel.SkillRerandomSaleChanged += OnSaleChanged;
			_dataCenter.Data.self.tutorialStageChanged += OnTutorStageChanged;

			ObjectSelected += OnMercenaryCenterSelected;
		}

		private void OnTutorStageChanged(string stage)
		{
			OnSaleChanged();
		}

		private void OnSaleChanged()
		{
			InitMenuButtons();
		}

		private void OnMercenaryCenterSelected(IMapItemView a)
		{
			TryStartHeroCraftTutorial();
		}

		protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
		{
			base.AddMenuButtons(buttons);

			// Both buttons appear only in the idle and upgrade states.
			if (_model.State.stateId == "idle" || _model.State.stateId == "upgrade")
			{
				// The discount variant needs no active tutor, no current tutorial stage and no
				// queued stages. Otherwise the plain boost button is added, with the same handler.
				bool areTutorialStagesEmpty = !_dataCenter.Tutorial.IsTutorActive
					&& _dataCenter.Data.self.tutorialStage == null
					&& _dataCenter.Data.self.tutorialStageQueue == null;
				if (_model.IsSkillRerandomDiscountAvailable() && areTutorialStagesEmpty)
				{
					buttons.Add(CanvasButtonType.BoostHeroDiscount, OnBoostHero);
				}
				else
				{
					buttons.Add(CanvasButtonType.BoostHero, OnBoostHero);
				}
				buttons.Add(CanvasButtonType.RareHero, OnRareHero);
			}
		}

		/// <summary>
		/// First tooltip refresh, made once the map object is ready.
		/// </summary>
		protected override void OnMapObjectInited()
		{
			base.OnMapObjectInited();
			UpdateBoostTooltip();
		}

		public override void OnDestroy()
		{
			_dataCenter.SalesModel.SkillRerandomSaleChanged -= OnSaleChanged;
			_dataCenter.Data.self.tutorialStageChanged -= OnTutorStageChanged;
			_model.UpdateBoostStatus -= OnUpdateBoostStatus;
			ObjectSelected -= OnMercenaryCenterSelected;
			// Handlers are removed before the base teardown and match the subscriptions made in
			// Init.
			base.OnDestroy();

		}

		private void OnUpdateBoostStatus()
		{
			_updateBoostStatus = true;
		}

		/// <summary>
		/// Applies the flag raised by OnUpdateBoostStatus.
		/// </summary>
		public override void Update()
		{
			if (_updateBoostStatus)
			{
				UpdateBoostTooltip();

				_updateBoostStatus = false;
			}
		}

		void OnBoostHero()
		{
			_guiManager.ShowDialog<BoostHeroDialog>().Init(null, BoostHeroDialog.DialogTab.Boost);
		}

		private void OnRareHero()
		{
			GuiManagerTools.ShowRareHeroDefSelectionScreen(_guiManager, _dataCenter);
		}

		/// <summary>
		/// Refreshes the tooltip after each state change, because its visibility depends on the
		/// idle state.
		/// </summary>
		public override void SwitchState(bool clear = false)
		{
			base.SwitchState(clear);
			UpdateBoostTooltip();
		}

		/// <summary>
		/// Does nothing until the menu manager exists. Each check shows or hides the tooltip itself
		/// and returns true only when it showed one, which ends the chain. When no check applies,
		/// the last one leaves the tooltip hidden. Example: no hero has a pending slot skill but
		/// one has a rare skill, so the first check hides the tooltip and the second shows
		/// new_rare_skill.
		/// </summary>
		private void UpdateBoostTooltip()
		{
			if (_menuManager == null)
			{
				return;
			}

			bool isTutor = _dataCenter.Data.self.tutorialStage != null;

			if (isTutor || _model.State.stateId != "idle" || IsThisSelected) // не показываем тултип над казармами или если на казармах открыто меню 
			{
				_menuManager.HideTooltip();
			}
			else
			{
				if (CanApplySlotSkillCheck()) return;
				if (CanApplyRareSkillCheck()) return;
				if (CanBoostCheck()) return;
			}
		}

		private bool CanApplySlotSkillCheck()
		{
			bool hasSkillToApply = false;
			// Stops at the first hero that has an unapplied slot skill.
			foreach (KeyValuePair<int, HeroModel> pair in _dataCenter.HeroesModel.Heroes)
			{
				if (pair.Value.Data.notAppliedSlotSkill != null)
				{
					hasSkillToApply = true;
					break;
				}
			}

			if (hasSkillToApply)
			{
				_menuManager.ShowTooltip(Locale.TryGet("new_talant"));
			}
			else
			{
				_menuManager.HideTooltip();
			}

			return hasSkillToApply;
		}

		private bool CanApplyRareSkillCheck()
		{
			bool hasRareSkillToApply = false;
			foreach (KeyValuePair<int, HeroModel> pair in _dataCenter.HeroesModel.Heroes)
			{
				if (pair.Value.Data.notAppliedRareSkill != null)
				{
					hasRareSkillToApply = true;
					break;
				}
			}
			
			if (hasRareSkillToApply)
			{
				_menuManager.ShowTooltip(Locale.TryGet("new_rare_skill"));
			}
			else
			{
				_menuManager.HideTooltip();
			}

			return hasRareSkillToApply;
		}

		private bool CanBoostCheck()
		{
			bool showTooltip = false;
			// With no consumable data, the tooltip is hidden and the method returns false.
			if (_dataCenter.Data.self.heroBoostConsumables != null)
			{
				bool hasMedals = false;
				bool hasMaterials = false;
				// Only consumables with a positive count mark medals or materials as owned. One
				// consumable may count as both.
				foreach (var consumable in _dataCenter.Data.self.heroBoostConsumables)
				{
					if (consumable.Value > 0)
					{
						HeroBoostConsumableDef consumableDef = _dataCenter.Defs.heroBoostConsumables[consumable.Key];
						if (consumableDef.IsMedal())
						{
							hasMedals = true;
						}
						if (consumableDef.IsMaterial())
						{
							hasMaterials = true;
						}
					}
				}

				foreach (var heroModel in _dataCenter.HeroesModel.Heroes)
				{
					ReturnType_getMaxHeroLevel maxHeroLevel;
					// CanBoost is evaluated first for each hero, so its out value is assigned
					// before the fuse branch reads it. Boosting needs medals and fusing needs
					// materials.
					if (heroModel.Value.CanBoost(out maxHeroLevel) && hasMedals)
					{
						showTooltip = true;
						break;
					}
					else if (maxHeroLevel != null && heroModel.Value.CanFuse() && hasMaterials && IsEnoughMaterials(heroModel.Value.Data))
					{
						showTooltip = true;
						break;
					}
				}
			}

			if (showTooltip)
			{
				_menuManager.ShowTooltip(Locale.TryGet("boost_tooltip"));
			}
			else
			{
				_menuManager.HideTooltip();
			}

			return showTooltip;
		}

		private bool IsEnoughMaterials(Hero hero)
		{
			// Uses the fuse level after the hero's current fusion count, so counter 2 reads level
			// 3. The material list is chosen by the skill type of the hero def's skill. Returns
			// false at the first material that is missing from the player's consumables or short
			// of the required count, e.g. 2 owned against 3 needed.
			HeroFuseLevelDef heroFuseLevelDef = _dataCenter.Defs.heroFuses[hero.fusionCounter + 1];

			string skillType = _dataCenter.Defs.heroSkills[_dataCenter.Defs.heroes[hero.defId].skillId].type;

			foreach (KeyValuePair<string, int> material in heroFuseLevelDef.materials[skillType])
			{
				int count = 0;
				if (!_dataCenter.Data.self.heroBoostConsumables.TryGetValue(material.Key, out count) || count < material.Value)
				{
					return false;
				}
			}

			return true;
		}

		private void TryStartHeroCraftTutorial()
		{
			_model.TryStartHeroCraftTutorial();
		}
	}
}
