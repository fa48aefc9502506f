/*
 * Map view for an obstacle the player can clear. While the obstacle is selected, each state switch
 * checks the clear restriction and grays out the Clear button with a localized reason. Clicking
 * Clear shows that reason, or warns when the reward would exceed storage, or goes straight to a
 * confirmation showing the bucks cost. Confirming spends resources, plays the grab animation and
 * then clears the model. Tapping plays the select animation on a temporary copy of the view while
 * this view's renderer is hidden.
 */
using Evtedor.Audio;
using Evtedor.Extension;
using Evtedor.Fx;
using Evtedor.Gui.Controllers;
using Evtedor.Models;
using Evtedor.Tools;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;

using Elravan.Common;
using Elravan.EventSystems;
using Elravan.Gui;
using Elravan.Locale;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using System;
using System.Collections;
using System.Collections.Generic;

using System.Linq;

namespace Evtedor.Views
{
	public class ObstacleView : MapItemView<ObstacleModel>
	{
		/// <summary>
		/// Null while clearing is allowed; otherwise holds the localized text shown when Clear is
		/// pressed.
		/// </summary>
		private string _clearDisabledReason;
		/// <summary>
		/// Non-null while a tap copy plays its animation, which blocks further taps.
		/// </summary>
		private ObstacleView _tapObstacleCopy;

		/// <summary>
		/// Set to false on tap copies so they never spawn copies of their own.
		/// </summary>
		public bool IsTapable = true;

		protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
		{
			base.AddMenuButtons(buttons);
			buttons.Remove(CanvasButtonType.Info);

			if (_model.State.stateId == "idle")
			{
				// Indexer assignment replaces any Clear entry already present, where Add would
				// throw.
				buttons[CanvasButtonType.Clear] = OnClearClicked;
			}
		}

		public override void SwitchState(bool clear = false)
		{
			base.SwitchState(clear);

			if(IsThisSelected)
			{
				_clearDisabledReason = null;

				RestrictionFlags failType;
				// Headquarters level is tested before player level. A failure of any other kind
				// leaves the reason null and the button active. The shown level is levelRequired +
				// 1, so 4 gives 5.
				if (!_dataCenter.RestrictionManager.IsRestrictionSatisfied(_model.LevelDef.clear.restriction, out failType))
				{
					int levelRequired;
					if ((failType & RestrictionFlags.BuildingsLevel) == RestrictionFlags.BuildingsLevel && _model.LevelDef.clear.restriction.HasHeadquartersRestriction(out levelRequired))
					{
						_clearDisabledReason = Locale.TryGet("need_to_upgrade_headquarters", levelRequired + 1);
					}
					else if (((failType & RestrictionFlags.PlayerLevel)) != 0 && _model.LevelDef.clear.restriction.HasPlayerLevelRestriction(out levelRequired))
					{
						_clearDisabledReason = Locale.TryGet("need_player_level", levelRequired + 1);
					}
				}
				
				_menuManager.GrayOutButton(CanvasButtonType.Clear, _clearDisabledReason != null);
			}
		}

		void OnClearClicked()
		{
			if (_clearDisabledReason != null)
			{
				_guiManager.ShowAlert(_clearDisabledReason.Replace("\n", " "));
				return;
			}

			PlayerResources reward = PlayerResources.Create(_model.LevelDef.clear.reward);
			// The first reward entry decides which resource is checked, and an empty reward makes
			// First throw. Example: 900 held plus a 200 reward gives 1100 against a capacity of
			// 1000, so the overflow dialog appears and the flow continues only on OK.
			string resourceType = _model.LevelDef.clear.reward.First().Key;
			int resourceCount = reward[resourceType];
			int capacity = _dataCenter.PlayerModel.GetCapacity(resourceType);

			if (_dataCenter.PlayerModel.GetResource(resourceType) + resourceCount > capacity)
			{
				SimpleDialog simpleDialog = _guiManager.ShowDialog<SimpleDialog>();
				simpleDialog.InitOkDialog(
					"obstacle_reward_storage_overflow_title",
					Locale.TryGet("obstacle_reward_storage_overflow_text", Locale.TryGet(resourceType)),
					"ok_button");
				simpleDialog.OnOkCallback += OnOverflowConfirmed;
			}
			else
			{
				OnOverflowConfirmed();
			}
		}

		void OnOverflowConfirmed()
		{
			PlayerResources cost = PlayerResources.Create(_model.LevelDef.clear.cost);
			int bucksCost = cost.GetResource("bucks");
			SimpleDialog simpleDialog = _guiManager.ShowDialog<SimpleDialog>();
			// The bucks cost is passed in the slot where the overflow dialog passes its button
			// text key.
			simpleDialog.InitOkDialog(
				"obstacle_clear_confirm_title",
				"obstacle_clear_confirm_text",
				bucksCost.ToString());

			simpleDialog.InitResView(PlayerResources.Create(_model.LevelDef.clear.reward), "bucks");

			simpleDialog.OnOkCallback += () =>
				{
					// enough comes from the spend tool and is passed inverted to Clear after the
					// grab animation of the first reward entry.
					ResourceSpendTool.Process(cost, _guiManager, _dataCenter.PlayerModel.GetResourcesCost, _dataCenter.PlayerModel.Resources, (enough, extraResult) =>
					{
						KeyValuePair<string, int> firstPair = _model.LevelDef.clear.reward.First();
						StartCoroutine(DoAfterGrabAnimation(firstPair.Key, firstPair.Value, () =>
						{
							// The view can lose its model while the animation runs.
							if (_model != null)
							{
								_model.Clear(!enough);
							}
						}, true));
					});
				};
		}

		/// <summary>
		/// Both boost overrides are empty, so obstacles show no hero boost effect.
		/// </summary>
		public override void AddBoostedEffect(Dictionary<int, List<MapHeroEffectManager.IHeroEffect>> stats)
		{
		}

		public override void RemoveBoostedEffect()
		{
		}

		/// <summary>
		/// Obstacles show no level label.
		/// </summary>
		protected override string GetObjectLevelText()
		{
			return string.Empty;
		}

		public override void OnPointerUp(UnityEngine.EventSystems.BaseEventData eventData) 
		{
			// Taps are ignored on copies, while a copy is running, on inactive objects and on
			// views awaiting disposal.
			if (!IsTapable || _tapObstacleCopy != null || !this.gameObject.activeInHierarchy || _awaitingDisposal)
			{
				return;
			}
			base.OnPointerUp(eventData);
		
			// base.OnPointerUp has already run at this point, so only the copy animation is
			// skipped.
			if (Settings.SelectAnimation == null)
			{
				Elravan.Log.Tracer.LogWarning("no select animation for obstacle " + _model.DefId, Elravan.Log.TagType.Error);
				return;
			}

			_tapObstacleCopy = _dataCenter.MapView.CreateMapItemView(_model) as ObstacleView;
			_tapObstacleCopy.transform.position = this.gameObject.transform.position;
			_tapObstacleCopy.name = "TapObstacleCopy";
			_tapObstacleCopy.IsTapable = false;

			// Hides this view's renderer so only the copy's animation is visible.
			_renderHelper.SetActiveRendererObject(false);

			// The copy starts its select animation only after its own object has loaded.
			_tapObstacleCopy.OnObjectLoadedAction += () =>
				{
					_tapObstacleCopy.PlaySelectedAnimation();
				};

			_tapObstacleCopy.PlanDestroy(Settings.SelectAnimation.length, () =>
				{
					// If this view's renderer is gone, the copy reference stays set and the
					// renderer is left untouched.
					if (_renderHelper == null || _renderHelper.GetRenderer() == null)
					{
						return;
					}
					_tapObstacleCopy = null;
					_renderHelper.SetActiveRendererObject(true);
				});
		}

		/// <summary>
		/// Raised after the base has handled the loaded object.
		/// </summary>
		public event Action OnObjectLoadedAction;

		protected override void OnObjectLoaded(GameObject obj)
		{
			base.OnObjectLoaded(obj);
			if (OnObjectLoadedAction != null)
			{
				OnObjectLoadedAction();
			}
		}

		public void PlanDestroy(float delay, Action onDone)
		{
			StartCoroutine(DestroyTimer(delay, onDone));
		}

		/// <summary>
		/// onDone runs before the GameObject is destroyed.
		/// </summary>
		IEnumerator DestroyTimer(float delay, Action onDone)
		{
			yield return new WaitForSeconds(delay);

			if (onDone != null)
			{
				onDone();
			}
		
			Destroy(this.gameObject);
		}
	}
}
