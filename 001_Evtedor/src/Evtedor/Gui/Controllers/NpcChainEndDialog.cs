/*
 * Modal dialog for a finished chain event reward record: it shows the player's final place, score
 * and progress or stage, sets up the reward item, and starts collecting the reward as soon as Init
 * runs. The statistics event is sent from the collect command's callback. The resources and their
 * overhead are kept so the take-reward button can play the receive effects before closing.
 */
using System.Collections.Generic;
using Elravan.Locale;
using Evtedor.Gui.Controllers.NpcChain;
using Evtedor.Statistic;
using Evtedor.Statistic.Events;
using Evtedor.Utils;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
	[Resource("Gui/NpcChain/NpcChainEndDialog")]
	public class NpcChainEndDialog : GuiController
	{
		[SerializeField] private Text _placeInTopValue;
		[SerializeField] private RectTransform _progressContainer;
		[SerializeField] private Text _progressValue;
		[SerializeField] private RectTransform _stageContainer;
		[SerializeField] private Text _stageValue;
		[SerializeField] private Text _scoreValue;

		[SerializeField] private MilestoneItem _milestoneItem;
		[SerializeField] private SpritesMap _spritesMap;
		[SerializeField] private RectTransform _rewardLostWarningContainer;

		private Dictionary<string, int> _resRewards;
		private Dictionary<string, int> _specialRewards;
		private Dictionary<string, int> _overhead;
		private int _rewardId;

		private void Awake()
		{
			IsModal = true;
		}

		public void Init(int rewardId)
		{
			_rewardId = rewardId;
			var data = _logic.Data.self.npcChainRewards[rewardId];

			InitProgress(data);
			_milestoneItem.Init(_logic, _spritesMap, data.reward, (float)data.rewardMultiplier, false,
				onResourceWillBeLostCallback: ShowResourceLostWarning);

			AddReward();
		}

		private void ShowResourceLostWarning()
		{
			_rewardLostWarningContainer.gameObject.SetActive(true);
			_rewardLostWarningContainer.SetAsLastSibling();
		}

		void InitProgress(NpcChainEventReward data)
		{
			// Position is stored from 0, so it is shown plus one.
			_placeInTopValue.text = $"{data.position + 1}";
			_scoreValue.text = data.points.ToString();

			// Stage text replaces the progress only for events without levels whose cells were all
			// completed and whose record stage differs from the current stage; otherwise the
			// containers are left as they are and only the progress text is filled.
			if (_logic.Defs.npcChains.events[data.eventId].levels == null && data.completedCellCount >= data.totalCellCount && data.stage != _logic.Queries.NpcChain.GetCurrentStageIndex(data.eventId))
			{
				_progressContainer.gameObject.SetActive(false);
				_stageContainer.gameObject.SetActive(true);
				_stageValue.text = Locale.TryGet("npcchain_end_dialog_stage_value", _logic.Queries.NpcChain.GetCurrentStageIndex(data.eventId) + 1);
			}
			else 
			{
				_progressValue.text = Locale.TryGet("current_max_format", data.completedCellCount, data.totalCellCount);
			}
		}

		void AddReward()
		{
			var eventData = _logic.Data.self.npcChainRewards[_rewardId];

			_resRewards = _logic.Defs.npcChains.rewards[eventData.reward].resources;
			// Overhead is computed before the collect command is sent, from the resource amounts
			// of the reward def.
			_overhead = _dataCenter.PlayerModel.GetResourcesOverhead(_resRewards);

			// eventData is read before the command and captured, so the callback reports the
			// record's values as they were at that point.
			_logic.Commands.CollectNpcChainReward(_rewardId.ToString(), () => {

				var npcChainFinishedEvent = StatisticSystem.CreateEvent<NpcChainFinishedEvent>(false);
				npcChainFinishedEvent.Difficulty = eventData.difficulty ?? "normal";
				npcChainFinishedEvent.Stage = eventData.stage.ToString() ?? "0";
				// Joins the chain set id (or none), the event type and the event id with
				// underscores.
				npcChainFinishedEvent.QuestId = (_logic.Defs.npcChains.events[eventData.eventId].chainsSetId ?? "none") + "_" + _dataCenter.NpcChainsModel.GetEvenTypeForStat(eventData.eventId) + "_" + eventData.eventId;
  				npcChainFinishedEvent.DefId = eventData.chainId;
  				npcChainFinishedEvent.UserScore = eventData.points;
  				npcChainFinishedEvent.Position = eventData.position;
  				npcChainFinishedEvent.Count = eventData.totalCellCount;
  				npcChainFinishedEvent.WinsCount = eventData.completedCellCount;
  				StatisticSystem.SendEvent(npcChainFinishedEvent);
			});
		}

		public void OnTakeRewardClicked()
		{
			EventEndResourceRecievedEffectsAndTransitionsHandler.Handle(_guiManager, _dataCenter, _resRewards, _overhead); 

			Close();
		}
	}
}
