/*
 * Presents a gift by id. It shows the gift's localized description and an icon taken from the
 * first reward kind present, sends an open-window statistic, and blocks tutorial offers while
 * open. Collecting sends the receive command. The chest results, plus one open task per chest
 * count in the gift def, then go to the shared open-chest queue. Tutorial offers unblock when the
 * queue completes or fails, or when the dialog closes.
 */
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using Elravan.Common;
using Elravan.SharedLogic;
using Elravan.Log;
using Elravan.Locale;
using Elravan.Common.Resources;
using Elravan.Resources;
using System.Collections.Generic;
using System.Linq;
using Evtedor.Statistic;
using Evtedor.Statistic.Events;
using Evtedor.Tutorial;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
	[Resource("Gui/GiftDialog")]
	public class GiftDialog : GuiController
	{
		[SerializeField] private Image _chestImage;
		[SerializeField] private Button _closeButton;
		[SerializeField] private Button _okButton;
		[SerializeField] private Text _description;

		private string _giftId;
		private GiftDef _reward;

		public void Init(string giftId)
		{
			BlockAllTutors();

			_closeButton.onClick.AddListener(Close);
			_okButton.onClick.AddListener(CollectGift);

			_giftId = giftId;
			_reward = _logic.Defs.gifts[giftId];
			_description.text = Locale.TryGet(_reward.locale);

			var imageName = GetImageFromReward(_reward);
			if (imageName != null)
			{
				SetImageFromResourceStorage(imageName);
			}

			SendStatistics();
		}

		private void SendStatistics()
		{
			// The statistic's subtype is the source value stored in player data under this gift
			// id.
			var sourceType = _logic.Data.self.gifts[_giftId];

			var @event = StatisticSystem.CreateEvent<OpenWindowEvent>(false);
			@event.ReasonType = "ReturnReward";
			@event.ReasonSubType = sourceType;

			StatisticSystem.SendEvent(@event);
		}

		private void SetImageFromResourceStorage(string spriteName)
		{
			IResource<Sprite> res = ResourceStorage.Instance.Get<Sprite>(spriteName);
			if (res != null)
			{
				// The sprite arrives through a callback; a null sprite leaves the current image in
				// place.
				res.GetAsset((s) =>
				{
					if (s != null)
					{
						_chestImage.sprite = s;
					}
				});
			}
			else
			{
				Tracer.LogWarning("No sprite with name: " + spriteName, TagType.GUI);
			}
		}

		/// <summary>
		/// Checks reward kinds in a fixed order (chests, consumables, hero parts, heroes) and uses
		/// the first entry of the first non-null one; a gift with none keeps the default image.
		/// </summary>
		private string GetImageFromReward(CommonRewardDef reward)
		{
			if (reward.chests != null)
				return _logic.Defs.chests[reward.chests.Keys.First()].icon;
			if (reward.consumables != null)
				return _logic.Defs.heroBoostConsumables[reward.consumables.Keys.First()].icon;
			if (reward.heroParts != null)
				return _logic.Defs.heroes[reward.heroParts.Keys.First()].smallIcon;
			if (reward.heroes != null)
				return _logic.Defs.heroes[reward.heroes.First().defId].dailyRewardIcon;

			return null;
		}

		public void CollectGift()
		{
			// Listeners are removed first, so a second tap cannot send the receive command again.
			_okButton.onClick.RemoveAllListeners();
			_logic.Commands.RecieveGift(_giftId, ShowEffects);
		}

		private void ShowEffects(OpenChestResult[] results)
		{
			List<OpenChestTask> resultsTasks = new List<OpenChestTask>();

			if (_reward.chests != null)
			{
				foreach (var chest in _reward.chests)
				{
					// A chest entry with value 2 adds two open tasks for that chest id; these come
					// before the result tasks.
					for (int i = 0; i < chest.Value; i++)
					{
						OpenChestTask resultTask = new OpenChestTask(_logic, _guiManager, _dataCenter);
						resultTask.InitOpenChest(chest.Key);

						resultsTasks.Add(resultTask);
					}
				}
			}

			foreach (var result in results)
			{
				OpenChestTask resultTask = new OpenChestTask(_logic, _guiManager, _dataCenter);
				resultTask.InitShowChestResult(null, new[] { result });

				resultsTasks.Add(resultTask);
			}

			_dataCenter.OpenChestQueue.Start(resultsTasks);
			// UnblockAllTutors removes both of these handlers itself, so whichever event fires
			// first unblocks once.
			_dataCenter.OpenChestQueue.Complete += UnblockAllTutors;
			_dataCenter.OpenChestQueue.Error += UnblockAllTutors;

			_guiManager.Close(this);
		}

		public override void Close()
		{
			UnblockAllTutors(null);
			base.Close();
		}

		private void BlockAllTutors()
		{
			_dataCenter.Tutorial.OfferLock = true;
		}

		private void UnblockAllTutors(IBattleEndRewardAnimationTask a)
		{
			// Unsubscribing first keeps a later run of the shared queue from calling this again.
			_dataCenter.OpenChestQueue.Complete -= UnblockAllTutors;
			_dataCenter.OpenChestQueue.Error -= UnblockAllTutors;

			_dataCenter.Tutorial.OfferLock = false;
			_dataCenter.Tutorial.ShowSkippedTutorStages();
		}
	}
}
