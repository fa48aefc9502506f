/*
 * Builds a clan member ranking that can be ordered by donated experience, speed-up value or clan
 * war damage. Once Init has run, ClanTopContent asks the player info manager for member data.
 * OnTopLoaded then reads each member's counters from the shared logic clan state, and SortAndShow
 * orders the list, numbers the places and hands it to the carousel, which creates rows through
 * Create. Changing the sort reuses the cached list without reloading, and disabling or destroying
 * the component stops any pending load.
 */
using System;
using System.Collections.Generic;
using Elravan.Server;
using Evtedor.Clan;
using Evtedor.Clans.Data;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using lanvetor.evtedor.clanData;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Social;
using Evtedor.Gui;
using Evtedor.Gui.Carousel;
using System.Linq;

namespace Evtedor.Gui.Controllers.Clans
{
	/// <summary>
	/// Place is inherited and is set by SortAndShow after sorting. The three metrics stay zero
	/// until OnTopLoaded fills them.
	/// </summary>
	public class ClanTopMemberData : ClanMemberData
	{	
		public ClanTopMemberData(Evtedor.Social.PlayerGameData playerData, ClanMemberRole role) : base(playerData, role) {}

		public long DonateExp { get; set; }

		public long SpeedUpValue { get; set; }

		public long ClanWarDamage { get; set; }

		public override string ToString()
		{
			return "[ClanTopMemberData] DonateExp: " + DonateExp + " SpeedUpValue: " + SpeedUpValue + " ClanWarDamage: " + ClanWarDamage;
		}
	}




	public class ClanTopContent : MonoBehaviour, ICarouselFactory<ClanTopMemberData>
	{
		[SerializeField]
		private ClanTopMemberElement _clanMemberPrefab;

		[SerializeField]
		private CarouselVerticalScroller _scroller;

		[SerializeField]
		private TopButton _donateExp;
		[SerializeField]
		private TopButton _speedUpValue;
		[SerializeField]
		private TopButton _clanWarDamage;

		private Carousel<ClanTopMemberData> _carousel;

		private ClanData _clan;

		private IPlayerInfoManager _playerInfoManager;

		private GuiController _window;

		private TaskQueue<IRatingTask> _taskQueue;

		private IDataCenter _dataCenter;
		private IGuiManager _guiManager;
		private ISharedLogic _sharedLogic;


		/// <summary>
		/// The carousel calls this for each row it needs. Every row gets UpdateContent as its
		/// refresh callback, so removing a member or changing their war state reloads the whole
		/// ranking; the window's Close is the row's close callback.
		/// </summary>
		public ICarouselItem<ClanTopMemberData> Create(RectTransform parent)
		{
			var element = _clanMemberPrefab.gameObject.InstantiateInParent<ClanTopMemberElement>(parent.transform);
			element.SetEnvironment(_dataCenter, _guiManager, _sharedLogic);
			element.SetCallBacks(UpdateContent, _window.Close);
			return element;
		}

		List<ClanTopMemberData> _topPlayers;

		enum ClanTopSortingType
		{
			DonateExp,
			SpeedUpValue,
			ClanWarDamage,
		}
		/// <summary>
		/// Starts at its default, DonateExp, and survives UpdateContent reloads, so a refresh keeps
		/// the chosen order.
		/// </summary>
		ClanTopSortingType _currentSort;

		Dictionary<ClanTopSortingType, TopButton> _topButtons;

		public void Init(ClanData clan, IPlayerInfoManager playerInfoManager, ISharedLogic logic, IDataCenter dataCenter, IGuiManager guiManager, GuiController window)
		{
			_clan = clan;
			_playerInfoManager = playerInfoManager;
			_sharedLogic = logic;
			_guiManager = guiManager;
			_dataCenter = dataCenter;
			_window = window;

			_topButtons = new Dictionary<ClanTopSortingType, TopButton>()
			{
				{ClanTopSortingType.DonateExp, _donateExp},
				{ClanTopSortingType.SpeedUpValue, _speedUpValue},
				{ClanTopSortingType.ClanWarDamage, _clanWarDamage},
			};
			foreach (var type in _topButtons.Keys)
			{
				_topButtons[type].Selected = (type == _currentSort);
			}

			UpdateContent();
		}

		private void UpdateContent()
		{
			// Stops any load still running before a new one starts; the carousel is then rebuilt
			// on a cleared scroller so no rows from the previous list remain.
			CleanUp();
			_scroller.Clear();
			_carousel = new Carousel<ClanTopMemberData>(_scroller, this);
			// The factory turns each loaded player and clan member record into plain member data,
			// and the finished list arrives in OnTopLoaded.
			_taskQueue = _playerInfoManager.GetClanMemberTop(_clan.id, _clan.members, false,
			                                                 (PlayerGameData data, ClanMember clanMember) =>
			{
				ClanMemberData element = new ClanMemberData(data, ClanMemberRole.Create(clanMember));
				return element;
			},
				OnTopLoaded);

		}

		void OnDestroy()
		{
			CleanUp();
		}

		void OnDisable()
		{
			CleanUp();
		}

		private void CleanUp()
		{
			if (_taskQueue != null)
			{
				_taskQueue.StopImmediately();
				_taskQueue = null;
			}
		}

		void OnTopLoaded(List<ClanMemberData> members)
		{
			Dictionary<string, ClanTopMemberData> topPlayers = new Dictionary<string, ClanTopMemberData>();
			foreach (ClanMemberData member in members)
			{
				ClanTopMemberData topMember = new ClanTopMemberData(member.PlayerData, member.Role);
				// Every loaded member must also exist in the shared logic clan state, because the
				// ranking counters are read only from there. A missing member aborts the whole
				// load with an exception.
				if (!_sharedLogic.Clan.members.ContainsKey(member.PlayerData.UserId))
				{
					throw new Exception("Cant find user with ID " + member.PlayerData.UserId + " in clan state ");
				}

				lanvetor.evtedor.clanData.ClanMember clanMember = _sharedLogic.Clan.members[(member.PlayerData.UserId)];
				// Missing counters count as zero, and donations are converted to experience
				// through the shared queries rather than shown raw.
				topMember.DonateExp = clanMember.donateCount != null ? _sharedLogic.Queries.ClanDonateResourcesToExp (clanMember.donateCount) : 0;
				topMember.SpeedUpValue = clanMember.speedupCount.HasValue ? (long)clanMember.speedupCount.Value : 0;
				topMember.ClanWarDamage = clanMember.damageCount.HasValue ? (long)clanMember.damageCount.Value : 0;

				// Keyed by user id, so a member returned twice appears once, and the later entry
				// is kept.
				topPlayers[member.PlayerData.UserId] = topMember;
			}

			_topPlayers = topPlayers.Values.ToList();
			SortAndShow(_currentSort);
		}

		void SortAndShow(ClanTopSortingType sortType)
		{
			_currentSort = sortType;
			if (_topPlayers == null)
				return;

			// Each comparer sorts by the chosen metric in descending order and breaks ties by name
			// in ascending order. For example, damage values 900 and 400 order as 900 then 400,
			// and two members with 400 order as Ann before Bob.
			switch (_currentSort)
			{
				case ClanTopSortingType.DonateExp:
				{
					_topPlayers.Sort((ClanTopMemberData m1, ClanTopMemberData m2) => 
					                 {
						var result = -m1.DonateExp.CompareTo(m2.DonateExp);
						return result == 0 ? m1.PlayerData.Name.CompareTo(m2.PlayerData.Name) : result;
					});
					break;
				}
				case ClanTopSortingType.SpeedUpValue:
				{
					_topPlayers.Sort((ClanTopMemberData m1, ClanTopMemberData m2) => 
					{
						var result = -m1.SpeedUpValue.CompareTo(m2.SpeedUpValue);
						return result == 0 ? m1.PlayerData.Name.CompareTo(m2.PlayerData.Name) : result;
					});
					break;
				}
				case ClanTopSortingType.ClanWarDamage:
				{
					_topPlayers.Sort((ClanTopMemberData m1, ClanTopMemberData m2) => 
					                 {
						var result = -m1.ClanWarDamage.CompareTo(m2.ClanWarDamage);
						return result == 0 ? m1.PlayerData.Name.CompareTo(m2.PlayerData.Name) : result;
					});
					break;
				}
			}
			// Places are zero-based here, and the row displays Place + 1.
			for(int i = 0; i < _topPlayers.Count; i++)
			{
				_topPlayers[i].Place = i;
			}

			_carousel.Init(_topPlayers);
		}

		public void OnTopSwitch(string type)
		{
			// The string must exactly match an enum member name, otherwise Enum.Parse throws.
			var newType = (ClanTopSortingType)Enum.Parse(typeof(ClanTopSortingType), type);
			if (newType == _currentSort)
			{
				return;
			}

			// Only the other buttons are deselected here; this method does not set the pressed
			// button's own Selected state.
			foreach (var oldType in _topButtons.Keys)
			{
				if (oldType == newType)
					continue;
				_topButtons[oldType].Selected = false;
			}

			// Before the first load finishes, only the sort is recorded and the pending load keeps running.
			if (_topPlayers == null)
			{
				SortAndShow(newType);
				return;
			}

			// Stops any pending load and rebuilds the carousel, so the cached list is re-sorted
			// and shown without requesting member data again.
			CleanUp();
			_scroller.Clear();
			_carousel = new Carousel<ClanTopMemberData>(_scroller, this);

			SortAndShow(newType);
		}
	}	
}
