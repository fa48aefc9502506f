/*
 * Loads the clan's headhunting leaderboard. OnShow subscribes to EventPeriodChanged and calls
 * UpdateContent. UpdateContent starts an asynchronous member fetch through IPlayerInfoManager,
 * unless the no-result label applies. The fetch's completion callback, SortMembers, attaches each
 * member's headhunting points, sorts the list and announces ShowMembers. OnHide stops the pending
 * fetch. OnDispose sets `_destroyed`, so a late callback does nothing.
 */
using System;
using System.Collections.Generic;
using Elravan.Common;
using JetBrains.Annotations;
using Evtedor.Clan;
using Evtedor.Clans.Data;
using Evtedor.SharedLogic;
using Evtedor.Social;
using lanvetor.evtedor.clanData;
using Locale = Elravan.Locale.Locale;

namespace Evtedor.Gui.Controllers.Clans.Headhunting
{
	public class ClanHeadhantingTopViewModel : ViewModelBase
	{
		/// <summary>
		/// The running fetch returned by GetClanMemberTop. It is kept so OnHide can stop it
		/// immediately.
		/// </summary>
		private TaskQueue<IRatingTask> _taskQueue;
		private List<ClanMemberData> _members = new List<ClanMemberData>();
		private bool _forceUpdateMembers;
		private bool _destroyed;

		public ClanHeadhantingTopViewModel(IViewModelFactory factory) : base(factory)
		{
			
		}

		public void OnShow()
		{
			DataCenter.HeadhuntingModel.EventPeriodChanged -= UpdateContent;
			DataCenter.HeadhuntingModel.EventPeriodChanged += UpdateContent;
			UpdateContent();
		}

		public void OnHide()
		{
			if (DataCenter != null) {
				DataCenter.HeadhuntingModel.EventPeriodChanged -= UpdateContent;
			}
			if (_taskQueue != null) {
				_taskQueue.StopImmediately();
				_taskQueue = null;
			}
		}

		[UsedImplicitly]
		public bool NoResultTextVisible {
			get {
				return !DataCenter.HeadhuntingModel.IsActive(Logic.Clan)
					|| DataCenter.HeadhuntingModel.IsMembersAbsent();
			}
		}

		[UsedImplicitly]
		public string NoResultText {
			get {
				var key = !DataCenter.HeadhuntingModel.IsActive(Logic.Clan) ? "clan_hh_event_not_active" : "clan_hh_no_members_in_event";
				return Locale.TryGet(key);
			}
		}

		private void UpdateContent()
		{
			InitRating();
			PropertyChanged(() => NoResultTextVisible);
			PropertyChanged(() => NoResultText);
		}
		private void LoadMembers(bool forceUpdate)
		{
			// The factory lambda wraps each fetched player and clan member into ClanMemberData.
			// SortMembers receives the finished list.
			_taskQueue = PlayerInfoManager.GetClanMemberTop(Logic.Clan.id, Logic.Clan.members, forceUpdate, (data, clanMember) =>
				new ClanMemberData(data, ClanMemberRole.Create(clanMember)), SortMembers);
		}

		private void InitRating()
		{
			// No fetch starts without clan headhunting data, or while the event is inactive or has
			// no members.
			if (Logic.Clan != null && Logic.Clan.clanHeadhunting != null && !NoResultTextVisible)
            {
                // The fetch is forced for any clan other than the player's own, or when
                // `_forceUpdateMembers` is set.
                LoadMembers(Logic.Clan.id != Logic.Data.self.clanId || _forceUpdateMembers);
            }
		}

		private void SortMembers(List<ClanMemberData> members)
		{
			// The callback can arrive after disposal, and this return keeps it from touching
			// cleared state or raising change notifications.
			if (_destroyed) { return; }
			_members = members;
			_forceUpdateMembers = false;
			var hasHeadhuntingData = Logic.Clan.clanHeadhunting != null;
			_members.ForEach(member => {
			    if (hasHeadhuntingData && Logic.Clan.clanHeadhunting.members.ContainsKey(member.PlayerData.UserId)) {
			        member.ClanChestPoints = Logic.Clan.clanHeadhunting.members[member.PlayerData.UserId].points;
			    } else {
			        // −1 marks members absent from the headhunting member map. The view skips
			        // those rows.
			        member.ClanChestPoints = -1;
			    }
			});
			_members.Sort((m1, m2) => {
				// Points are sorted in descending order. For example, members with 30, −1 and 10
				// end up ordered 30, 10, −1. Ties fall back to the reversed result of
				// ClanMemberData's own CompareTo.
				var result = -m1.ClanChestPoints.CompareTo(m2.ClanChestPoints);
				if (result == 0) {
					return -m1.CompareTo(m2);
				}
				return result;
			});
			PropertyChanged(() => ShowMembers);
		}

		[UsedImplicitly]
		public List<ClanMemberData> ShowMembers
		{
			get { return _members; }
		}

		protected override void OnDispose()
		{
			base.OnDispose();
			OnHide();
			_members.Clear();
			_destroyed = true;
		}

		private IPlayerInfoManager PlayerInfoManager
		{
			get { return Use<IPlayerInfoManager>(); }
		}
	}
}
