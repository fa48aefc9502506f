using System;
using System.Collections.Generic;
using Elravan.Server;
using Evtedor;
using Evtedor.Gui;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using lanvetor;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.defData;

namespace Evtedor.SharedLogic
{
	/// <summary>
	/// Базовый CommandAPI с доп. перезагрузками методов
	/// </summary>
	public class GameCommandAPI : CommandAPI
	{
		private ProcessingQueue _processing;
		private Action<IBattleEndRewardAnimationTask> _onOpenChestQueueComplete;

		public GameCommandAPI(Action<string, haxe.root.Array, Action<object>> executor) : base(executor)
		{
		}

		public void Init(ProcessingQueue processing)
		{
			_processing = processing;
		}


		/// <summary>
		/// After the server claims the chest, one OpenChestTask is queued and started, then the
		/// callback receives that task.
		/// </summary>
		public void ClaimFreeChest(
			ISharedLogic logic,
			IGuiManager guiManager,
			IDataCenter dataCenter,
			string chestId, 
			Action<OpenChestTask> callback = null)
		{
			ClaimFreeChest(
				delegate
				{
					OpenChestTask task = new OpenChestTask(logic, guiManager, dataCenter);
                    task.InitOpenChest(chestId);
					dataCenter.OpenChestQueue.Start(new List<OpenChestTask>() {task});
					// When the regular free chest total count is 2, local notifications are
					// registered once the open queue completes.
					if (logic.Data.self.freeChest.regular.totalCount == 2)
					{
						_onOpenChestQueueComplete =
							(sender) =>
							{
								dataCenter.OpenChestQueue.Complete -= _onOpenChestQueueComplete;
								Elravan.Notifications.LocalNotificationManager.Instance.RegisterForLocalNotification(false /*isNewPlayer*/);
							};
						dataCenter.OpenChestQueue.Complete += _onOpenChestQueueComplete;
					}
					
					if (callback != null)
					{
						callback(task);
					}
				});
		}
		
		public SendBatchTask TickTournamentEnd(Action callback)
		{
			return ExecuteAndSendBatch(delegate
			{
				base.TickTournamentEnd(callback);
			});
		}

		/// <summary>
		/// По простому — выполняет действие, и тут же отправляет, а батч результат возвращает наружу.
		/// Можно использовать комманды, которые шлют батч мимо.
		/// Пример 1 (связка команд):
		/// 	var batch = ExecuteAndSendBatch(command);
		///     batch.Complete += ...;
		/// Пример 2 (отправка одной команды):
		/// 	var batch = ExecuteAndSendBatch(() => tournamentCommandAPI.AquireTournamentInAppProducts(), true);
		/// 	batch.Complete += ...;
		/// </summary>
		/// <param name="command">действие, которое должно быть выполнено</param>
		/// <param name="single">флаг обозначающий, что необходимо перед выполнением действия отправить все документы до этого</param>
		/// <returns></returns>
		public SendBatchTask ExecuteAndSendBatch(Action command, bool single = false)
		{
			if (single)
			{
				_processing.SendBatch(false /*implicit*/, null);
			}

			// Auto-sending stays off while the command runs, so all documents it produces go out
			// in the one batch below.
			IDisposable disableAutoSendingToken = _processing.DisableAutoSending();

			// выполняем комманду
			command();

			SendBatchTask sendBatchTask = _processing.SendBatch(false /*implicit*/, null);

			// The token is disposed only after the explicit send, so auto-sending cannot split the
			// batch.
			disableAutoSendingToken.Dispose();

			return sendBatchTask;
		}
		
	}
}
