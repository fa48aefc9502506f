/*
 * Drives one reward card on the battle-end NPC chain popup, set up either as a streak reward
 * through InitStreak or as a points reward through InitPoints. When the reward was received, both
 * paths pass the reward id and a multiplier to the shared MilestoneItem through InitRewardDetails,
 * and points rewards also replay hero-part gains through an OpenChestManager. When it was not
 * received, the card previews the next milestone instead: it writes the streak or points still
 * needed into _titleAchievedValue, then swaps the title block for a localized hint that formats
 * that same text. The Init methods store _dataCenter, and the preview helpers read it, so an Init
 * call must come first.
 */
using Evtedor.Common;
using Evtedor.Fx.Chest;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.NpcChain;
using Evtedor.Gui.Data;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using System.Linq;
using Locale = Elravan.Locale.Locale;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
	public class BattleEndDialogNpcChainRightPopupRewardElement : MonoBehaviour
	{
		[SerializeField]
		RectTransform _titleAchievedContainer;
		[SerializeField]
		Text _titleAchievedValue;
		[SerializeField]
		Text _titleAchievedLabel;
		[SerializeField]
		Text _bottomTitle;
		[SerializeField]
		RectTransform _rewardContainer;
		[SerializeField]
		RectTransform _previewContainer;
		[SerializeField]
		RectTransform _timerContainer;
		[SerializeField]
		TimeProgressBar _timeLeftValue;
		[SerializeField]
		SpritesMap _spritesMap;
		[SerializeField]
		Image _pointsIcon;
		[SerializeField]
		NpcScreenRewardsPreview _npcScreenRewardPreview;
		[SerializeField]
		MilestoneItem _milestoneItem;
		[SerializeField]
		Text _previewHint;
		[SerializeField]
		RectTransform _previewHintContainer;
		[SerializeField]
		Image _previewHintPointsIcon;

		/// <summary>
		/// Streak preview hint key; the points preview uses its own key inline in InitPreviewHints.
		/// </summary>
		const string hintKeyMessage = "battle_end_preview_left_hint";

		/// <summary>
		/// Set by InitStreak and InitPoints, then read by the preview and reward helpers.
		/// </summary>
		IDataCenter _dataCenter;

		public void InitStreak(ISharedLogic logic, IDataCenter dataCenter, string rewardDefId, string eventId, string streakValue, bool recieved, System.Action onRewardLostCallback)
		{
			_dataCenter = dataCenter;
			_pointsIcon.gameObject.SetActive(false);
			_titleAchievedValue.text = streakValue;
			// A received reward shows its real details with the event's reward multiplier;
			// otherwise the achieved label is hidden and a preview with a hint is shown.
			if (recieved)
			{
				InitRewardDetails(logic, rewardDefId, _dataCenter.NpcChainsModel.GetRewardMultiplier(eventId), onRewardLostCallback);
			}
			else
			{
				_titleAchievedLabel.gameObject.SetActive(false);
				ShowStreakRewardPreview(logic, eventId, onRewardLostCallback);
				// Runs after the preview so the hint formats the needed-streak count just written;
				// if no milestone is available, the hint shows the streakValue passed in.
				InitPreviewHints(false);
			}
		}

		private void ShowStreakRewardPreview(ISharedLogic logic, string eventId, System.Action onRewardLostCallback, string hintKey = null)
		{
			// The bottom title is hidden even when the method returns early with no milestone.
			_bottomTitle.gameObject.SetActive(false);

			var difficulty = logic.Queries.NpcChain.GetCurrentDifficulty(eventId);
			var streakRewards = logic.Defs.npcChains.rewardTables[difficulty.streakMilestones];

			if (!_dataCenter.NpcChainsModel.StreakMilestoneAvailable(eventId))
				return;

			var nextMilestone = _dataCenter.NpcChainsModel.GetNextStreakMilestone(eventId);
			// Example: next milestone 10 with an active streak of 7 gives 3, the streak still
			// needed.
			var needStreak = nextMilestone - _dataCenter.NpcChainsModel.GetActiveStreak(eventId);
			_titleAchievedValue.text = needStreak.ToString();

			// Previews pass checkResourceCapacity false, while received rewards use the default
			// true.
			InitRewardDetails(logic, streakRewards[nextMilestone], _dataCenter.NpcChainsModel.GetRewardMultiplier(eventId), onRewardLostCallback, false);
		}

		public void ShowMilestoneRewardPreview(ISharedLogic logic, string eventId, System.Action onRewardLostCallback, string hintKey = null)
		{
			var currentPoints = logic.Data.self.npcChainScores[eventId].points;
			var difficulty = logic.Queries.NpcChain.GetCurrentDifficulty(eventId);
			var pointMilestones = logic.Defs.npcChains.rewardTables[difficulty.pointMilestones];
			// Returns with nothing changed when every milestone key is at or below the current
			// points, so the bottom title stays visible.
			if (!pointMilestones.Any(z => z.Key > currentPoints))
				return;

			_bottomTitle.gameObject.SetActive(false);

			// Takes the first key above the points in the table's own order, so it is the nearest
			// only when keys are listed ascending. Example: 250 points with keys 100, 300, 500
			// picks 300, and 50 is shown as the points still needed.
			var nearestMilestone = pointMilestones.First(z => z.Key > currentPoints);
			var pointsNeed = nearestMilestone.Key - currentPoints;
			_titleAchievedValue.text = pointsNeed.ToString();

			InitRewardDetails(logic, nearestMilestone.Value, _dataCenter.NpcChainsModel.GetRewardMultiplier(eventId), onRewardLostCallback, false);
		}

		public void InitPoints(IGuiManager guiManager, ISharedLogic logic, IDataCenter dataCenter, string rewardDefId, float resourceRewardMultiplier, string eventId, string pointsValue, bool recieved, System.Action onRewardLostCallback)
		{
			_dataCenter = dataCenter;
			_titleAchievedLabel.gameObject.SetActive(false);
			// Moves the value text after its siblings, so it is drawn and laid out last.
			_titleAchievedValue.transform.SetAsLastSibling();
			_titleAchievedValue.text = pointsValue;
			// Unreceived points rewards show a preview and a hint and skip the receive effects.
			if (!recieved)
			{
				ShowMilestoneRewardPreview(logic, eventId, onRewardLostCallback);
				InitPreviewHints(true);
				return;
			}

			InitRewardDetails(logic, rewardDefId, resourceRewardMultiplier, onRewardLostCallback);
			ShowRecieveEffects(logic, guiManager, rewardDefId);
		}

		/// <summary>
		/// For each hero part in the reward def whose granted count is above what the player holds
		/// now, shows a chest-open result built from a fake add-hero-parts result.
		/// </summary>
		private void ShowRecieveEffects(ISharedLogic logic, IGuiManager guiManager, string rewardDefId)
		{
			var rewardDef = logic.Defs.npcChains.rewards[rewardDefId];
			var openChestManager = new OpenChestManager(logic, guiManager, _dataCenter);

			if (rewardDef.heroParts != null)
			{
				foreach (var part in rewardDef.heroParts)
				{
					var partType = part.Key;
					// A missing heroParts dictionary or a missing key counts as 0 held.
					var currentCount = logic.Data.self.heroParts != null && logic.Data.self.heroParts.ContainsKey(partType) ?
						logic.Data.self.heroParts[partType] :
						0;
					// Example: holding 2 with a reward value of 3 shows the effect; holding 3
					// skips it.
					var isNew = currentCount < part.Value;

					if (!isNew)
						continue;

					openChestManager.ShowChestResult(new OpenChestResult[]
						{
							new OpenChestResult(new CollectHeroPartsResult(logic.Queries.GetFakeAddHeroPartsClientResult(partType,part.Value,isNew)))
						});
				}
			}
		}

		/// <summary>
		/// Hides the achieved block and shows the hint block; the points icon appears only for
		/// points, and the hint formats the current _titleAchievedValue text.
		/// </summary>
		private void InitPreviewHints(bool isPoints)
		{
			_titleAchievedContainer.gameObject.SetActive(false);
			_previewHintContainer.gameObject.SetActive(true);

			_previewHintPointsIcon.gameObject.SetActive(isPoints);
			_previewHint.text = Locale.TryGet(isPoints ? "battle_end_preview_left_hint_points" : hintKeyMessage, _titleAchievedValue.text);
		}

		/// <summary>
		/// Makes the milestone item visible and initializes it with the sprites map, multiplier,
		/// two fixed flags, the lost-reward callback and the capacity check flag.
		/// </summary>
		private void InitRewardDetails(ISharedLogic logic, string rewardDefId, float resourceRewardMultiplier, System.Action onRewardLostCallback, bool checkResourceCapacity = true)
		{
			_milestoneItem.gameObject.SetActive(true);
			_milestoneItem.Init(logic, _spritesMap, rewardDefId, resourceRewardMultiplier,
				false, true, onRewardLostCallback, checkResourceCapacity);
		}

		/// <summary>
		/// Shows the timer block and starts ticking from elapsed toward total.
		/// </summary>
		public void ShowTimer(long total, long elapsed = 0)
		{
			_timerContainer.gameObject.SetActive(true);
			_timeLeftValue.StartTick(total, elapsed);
		}

		void OnDestroy()
		{
			Dispose();
		}

		public void Dispose()
		{
		}

	}
}
