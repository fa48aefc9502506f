/*
 * A window that lists the members of a given clan, apart from the viewing player, and reports the
 * user id of the row whose action button is pressed. Init stores the clan and callback, then
 * UpdateContent starts an asynchronous member-top request whose results OnLoaded sorts and feeds
 * to a carousel. Create builds each carousel row, and rows can reload the list or close all
 * windows.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using Elravan.Common;
using Elravan.Locale;

using Evtedor;
using Evtedor.Clan;
using Evtedor.Clans.Data;
using Evtedor.Common;
using Evtedor.Gui.Carousel;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Models;
using Evtedor.Social;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;

using lanvetor;
using lanvetor.evtedor.clanData;


namespace Evtedor
{
	namespace Gui.Controllers
	{
		[Resource("Gui/SelectClanMemberWindow")]
		public class SelectClanMemberWindow : GuiController, ICarouselFactory<ClanMemberData>
		{
			[SerializeField]
			private Text _title;
			[SerializeField]
			private GameObject _elementPrefab;
			[SerializeField]
			private CarouselVerticalScroller _scroller;

			private Action<string> _onSelect;
			private TaskQueue<IRatingTask> _taskQueue;
			private Carousel<ClanMemberData> _carousel;
			private ClanDataBase _clan;

			public void Init(ClanDataBase clan, string title, Action<string> onSelect)
			{
				_clan = clan;
				_onSelect = onSelect;
				_title.text = Locale.TryGet(title);
				UpdateContent();
			}

			private void UpdateContent()
			{
				// Stops any earlier request so a stale result cannot reach the new carousel.
				CleanUp();
				_scroller.Clear();
				_carousel = new Carousel<ClanMemberData>(_scroller, this);
				// Each loaded entry is wrapped with the member's role and skip-wars state, looked
				// up in _clan.members by the entry's user id.
				_taskQueue = _playerInfoManager.GetClanMemberTop(_clan.id, _clan.members, false, 
					(data, clanMember) => new ClanMemberData(data, ClanMemberRole.Create(clanMember), _clan.members[data.UserId].skipWarsState, false), OnLoaded);
			}

			private void CleanUp()
			{
				if(_taskQueue != null)
				{
					_taskQueue.StopImmediately();
					_taskQueue = null;
				}
			}

			protected override void OnDispose()
			{
				base.OnDispose();
				if(_taskQueue != null)
				{
					_taskQueue.StopImmediately();
					_taskQueue = null;
				}
			}

			private void OnLoaded(List<ClanMemberData> members)
			{
				// Negating CompareTo sorts members in descending order.
				members.Sort((m1, m2) => -m1.CompareTo(m2));
				foreach (ClanMemberData member in members)
				{
					// The viewing player is removed from the list, so they cannot pick themselves;
					// only the first match is removed.
					if (member.PlayerData.UserId == _logic.Data.self.userId)
					{
						members.Remove(member);
						break;
					}
				}
				_carousel.Init(members);
			}

			public ICarouselItem<ClanMemberData> Create(RectTransform parent)
			{
				ClanMemberElement member = _elementPrefab.gameObject.InstantiateInParent<ClanMemberElement>(parent, false);
				ClanMember clanMemberData = null;
				if(_clan != null)
				{
					_clan.members.TryGetValue(_logic.Data.self.userId, out clanMemberData);
				}
				member.SetEnvironment(_dataCenter, _guiManager, _logic);
				// Rows get UpdateContent to reload this list, and CloseAll to close every window.
				member.SetCallBacks(UpdateContent, _guiManager.CloseAll);
				member.SetPlaceVisible(false);
				member.SetRatingVisible(false);
				// The user id is read from member.Data when clicked, so it follows whatever data
				// the row holds at that moment.
				member.SetButtonActive("clan_leave_control_button", () => { _onSelect.Invoke(member.Data.PlayerData.UserId); } );
				return member;
			}
		}
	}
}
