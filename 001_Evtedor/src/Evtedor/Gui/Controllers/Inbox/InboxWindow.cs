/*
 * Window that lists inbox messages newest first and shows the selected message's body beside the
 * list. Init cleans old messages, subscribes to message changes, builds the rows and selects the
 * requested row or the first one. Each change destroys all rows and the selection group, rebuilds
 * them, and restores the previously selected message by id. Selecting a row marks it viewed and
 * replaces the body view, handing the message to the body's view model. Public actions such as
 * claiming rewards or opening offers are entry points for the bodies. Disposal unsubscribes and
 * releases the timer and group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using Elravan.Gui;
using Evtedor.Gui.Controllers.NpcChain;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using Evtedor.Common;

namespace Evtedor.Gui.Controllers.Inbox
{
	[Resource("Gui/InboxWindow/InboxWindow")]
	public class InboxWindow : GuiController
	{
		[SerializeField]
		private InboxListItem _inboxListItemPrefab;

		[SerializeField]
		private RectTransform _list;

		[SerializeField]
		private Transform _bodyContainer;

		private readonly List<InboxListItem> _listItems = new List<InboxListItem>();

		private IGuiView _body;

		private SelectableGroup _news;

		private Timer _timer;

		public void Init(string itemId = null)
		{
			_dataCenter.InboxModel.TryCleanOldMessages();

			_logic.Data.self.inboxMessages.ItemChanged += OnItemsChanged;

			// The group must exist before UpdateView, because UpdateView disposes it first.
			_news = new SelectableGroup();
			_news.Changed += OnNewsSelected;
			UpdateView();
			TrySelectItem(itemId);
		}

		protected override void OnDispose()
		{
			if (_timer != null)
			{
				Timer.DestroyTimer(ref _timer);
			}
			if (_news != null)
			{
				_news.Dispose();
				_news = null;
			}
			_listItems.Clear();
			_logic.Data.self.inboxMessages.ItemChanged -= OnItemsChanged;
			base.OnDispose();
		}

		private void TrySelectItem(string id)
		{
			InboxListItem inboxListItem = null;
			if (id != null)
			{
				// The row is matched by message id.
				inboxListItem = _listItems.FirstOrDefault((InboxListItem i) => i.InboxItemData.id == id);
			}
			if (inboxListItem != null)
			{
				_news.Select(inboxListItem);
			}
			else if (_listItems.Count > 0)
			{
				// The fallback selects the first row, which is the newest message.
				_news.Select(0);
			}
		}

		private void OnItemsChanged(string s, InboxMessage inboxMessage)
		{
			string id = null;
			// The selected id is captured before the rebuild destroys the rows that hold it.
			InboxListItem inboxListItem = _listItems.FirstOrDefault((InboxListItem i) => i.Selected);
			if (inboxListItem != null)
			{
				id = inboxListItem.InboxItemData.id;
			}
			UpdateView();
			TrySelectItem(id);
		}

		private void UpdateView()
		{
			foreach (InboxListItem current in _listItems)
			{
				// Unity destroys objects only at the end of the frame, so the row is detached
				// first to keep it out of this frame's layout.
				current.transform.SetParent(null);
				UnityEngine.Object.Destroy(current.gameObject);
			}
			_listItems.Clear();
			// The destroyed rows leave the selection group with the list.
			_news.Dispose();
			_news = new SelectableGroup();
			_news.Changed += OnNewsSelected;
			var list = _dataCenter.InboxModel.GetItems().OrderByDescending((InboxMessage z) => z.time).ToList();
			float height = 0f;
			float additionalHeight = 0f;
			// An empty inbox closes the window. The loop then adds nothing, and the list height
			// becomes 0.
			if (list.Count <= 0)
			{
				Close();
			}
			foreach (InboxMessage current2 in list)
			{
				var inboxListItem = _inboxListItemPrefab.gameObject.InstantiateInParent<InboxListItem>(_list, false);
				inboxListItem.Init(_dataCenter, current2);
				var layoutElement = inboxListItem.GetComponent<UnityEngine.UI.LayoutElement>();
				((RectTransform)inboxListItem.transform).anchoredPosition = -layoutElement.minHeight * Vector2.up * _listItems.Count;
				_news.Add(inboxListItem);
				_listItems.Add(inboxListItem);
				height = layoutElement.minHeight;
				// Each row overwrites these values, so the last row's extra height beyond
				// minHeight is what gets used.
				additionalHeight = inboxListItem.RectTransform().rect.height - height;
			}
			// For example, 3 rows with a minHeight of 100 and a row rect height of 120 give 3 *
			// 100 + 20 = 320.
			_list.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _listItems.Count * height + additionalHeight);
		}

		public void ShowOffer()
		{
			var offerDlg = _guiManager.ShowDialog<OfferDialog>();
			offerDlg.InitGlobal();
		}

		public void ShowNpcChainSelectDialog(string itemId)
		{
			Close();
			var npcChainWin = _guiManager.ShowScreen<NpcChainSelectScreen>();
			npcChainWin.Init(itemId);
		}

		public void ShowGoldChest()
		{
            var win = _guiManager.TryGetOrCreate<ScreenPlayerMarket>(DisplayMode.Screen);
            win.Init(MarketType.Premium, "goldChest");
		}

		public void HighlightEventMission()
		{
			var screenMain = _guiManager.TryGet<ScreenMain>();
			if (screenMain != null)
			{
				screenMain.OnTasksButtonClick();
				screenMain.TaskList.HighlightEventMission();
			}
		}

		private void OnNewsSelected(ISelectable selectable)
		{
			for (int i = 0; i < _listItems.Count; i++)
			{
				// Earlier, newer rows get later sibling indices and render on top. With 3 rows the
				// indices are 2, 1, 0, and the selected row is then moved last.
				_listItems[i].transform.SetSiblingIndex(_listItems.Count - (i + 1));
			}
			var item = selectable as InboxListItem;
			if (item != null)
			{
				_dataCenter.InboxModel.MarkInboxMessageAsViewed(item.InboxItemData);
				CreateBody(item);
				item.transform.SetAsLastSibling();
			}
		}

		public void ClaimReward(string id)
		{
			// Each chest result becomes an opening task, the messages are refreshed, and then the
			// tasks start as one queue.
			_logic.Commands.ClaimInboxMessageRewards(id, (OpenChestResultInfo[] results) =>
			{
				var queueList = new List<OpenChestTask>();
				foreach (var result in results)
				{
					var queueTask = new OpenChestTask(_logic, _guiManager, _dataCenter);
					queueTask.InitShowChestResult(result.chest, result.result);
					queueList.Add(queueTask);
				}
				_dataCenter.InboxModel.UpdateMessages();
				_dataCenter.OpenChestQueue.Start(queueList);
			});
		}

		public override void Close()
		{
			// The main screen's task count is refreshed, if that screen exists, before the window
			// closes.
			_guiManager.TryGet<ScreenMain>(z => z.TaskList.UpdateCount());

			base.Close();
		}

		private void CreateBody(InboxListItem item)
		{
			if (_body != null)
			{
				// Only one body exists at a time, so the previous one is closed first.
				_body.Close();
			}
			_body = this.Use<IGuiManager>().Show(item.ViewType, null, DisplayMode.Component, true, null, _bodyContainer);
			InboxBodyViewModelBase inboxBodyViewModelBase = _body.GetViewModel() as InboxBodyViewModelBase;
			if (inboxBodyViewModelBase != null)
			{
				// Setting Message gives the body its data, and a body whose view model is not an
				// InboxBodyViewModelBase receives no message.
				inboxBodyViewModelBase.Message = item.InboxItemData;
			}
		}
	}
}
