/*
 * Ranks the clan war participants of both clans in a scrolling carousel, with one tab for both
 * clans together, one for the own clan and one for the enemy clan. Init must run before any tab
 * handler, because it fills the per-clan carrier health and the battle statistics that every row
 * is built from. Each tab handler stops any running load, rebuilds the carousel and asks the
 * player info manager for the member top. The manager turns each member into a row through
 * CreateWarMemberData and delivers the finished list to OnTopLoaded, which sorts it and fills the
 * carousel. Rows created through Create can reload the selected tab through UpdateContent.
 */
using System;
using System.Collections.Generic;
using Elravan.Auth;
using Elravan.Common;
using Elravan.Gui;
using Elravan.Log;
using Evtedor.Clan;
using Evtedor.Clans.Data;
using Evtedor.Gui.Carousel;
using Evtedor.Social;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
	[Resource("Gui/ClanWar/WarTopDialog")]
	public class WarTopDialog : GuiController, ICarouselFactory<WarMemberData>
	{
		[SerializeField]
		private DialogTabsManager _tabsManager;

		[SerializeField]
		private WarMemberElement _warMemberPrefab;

		[SerializeField]
		private CarouselVerticalScroller _scroller;

		private Carousel<WarMemberData> _carousel;

		private TaskQueue<IRatingTask> _taskQueue;

		private ClanDataBase _ownClan;

		private ClanDataBase _enemyClan;

		private Dictionary<string, PlayerBattlesStatistic> _playersBattlesStatistic;

		/// <summary>
		/// Full carrier health keyed by clan id, handed by reference to every row.
		/// </summary>
		private Dictionary<string, float> _carrierMaxHealth;

		/// <summary>
		/// Player data cache keyed by user id, shared with every row and kept across tab switches.
		/// </summary>
		private Dictionary<string, PlayerGameData> _playersData;

		/// <summary>
		/// Starts true so the first load is forced; the combined tab sets it again, and OnTopLoaded
		/// clears it after any load finishes.
		/// </summary>
		private bool _forceUpdate = true;

		/// <summary>
		/// Set once any scanned war member has dealt damage and never reset; it chooses the sort
		/// key in OnTopLoaded.
		/// </summary>
		private bool _damageDealt;

		public void Init(ClanDataBase ownClan, ClanDataBase enemyClan)
		{
			_playersData = new Dictionary<string, PlayerGameData>();
			_carrierMaxHealth = new Dictionary<string, float>();
			_ownClan = ownClan;
			_enemyClan = enemyClan;
			// The two clans need different ids, since Dictionary.Add throws on a duplicate key.
			_carrierMaxHealth.Add(_ownClan.id, GetCarrierFullHealth(_ownClan));
			_carrierMaxHealth.Add(_enemyClan.id, GetCarrierFullHealth(_enemyClan));
			_tabsManager.Init(0);
			// Statistics cover battles since the war start; players without an entry get a null
			// statistic in CreateWarMemberData.
			_playersBattlesStatistic = _dataCenter.BattleReportsManager.GetPlayersBattleReport(_dataCenter.ClanManager.GetWarStartTime());
		}

		/// <summary>
		/// Sums the health of each map item at its current level, so items of 300 and 200 give 500
		/// and an empty map gives 0.
		/// </summary>
		private float GetCarrierFullHealth(ClanDataBase clan)
		{
			float fullHealth = 0f;
			foreach (KeyValuePair<int, MapItem> item in clan.map.items)
			{
				fullHealth += _logic.Defs.mapItems[item.Value.defId].levels[item.Value.level].health;
			}
			return fullHealth;
		}

		public ICarouselItem<WarMemberData> Create(RectTransform parent)
		{
			WarMemberElement newWarMember = global::GameObjectExtensions.InstantiateInParent<WarMemberElement>(_warMemberPrefab.gameObject, parent, false);
			newWarMember.SetEnvironment(_dataCenter, _guiManager, _logic);
			// Rows get the reload and close callbacks so they can refresh the list or close the
			// dialog.
			newWarMember.SetCallBacks(UpdateContent, Close);
			return newWarMember;
		}

		[EventHandler]
		private void OnCommonClicked()
		{
			_forceUpdate = true;
			CleanUp();
			_scroller.Clear();
			_carousel = new Carousel<WarMemberData>(_scroller, this);
			// Merges both clans, own clan first, and skips enemy entries whose key is already
			// present.
			Dictionary<string, ClanWarMember> clanWarExistingMembers = GetClanWarExistingMembers(_ownClan);
			foreach (KeyValuePair<string, ClanWarMember> item in GetClanWarExistingMembers(_enemyClan))
			{
				if (!clanWarExistingMembers.ContainsKey(item.Key))
				{
					clanWarExistingMembers.Add(item.Key, item.Value);
				}
			}
			_taskQueue = _playerInfoManager.GetClanMemberTop(_ownClan.id, clanWarExistingMembers, _forceUpdate, CreateWarMemberData, OnTopLoaded);
		}

		/// <summary>
		/// Keeps only war members who are still listed in the clan's members, and also sets the
		/// damage flag as a side effect.
		/// </summary>
		private Dictionary<string, ClanWarMember> GetClanWarExistingMembers(ClanDataBase clanData)
		{
			Dictionary<string, ClanWarMember> existingMembers = new Dictionary<string, ClanWarMember>();
			foreach (KeyValuePair<string, ClanWarMember> warMember in clanData.war.members)
			{
				if (!_damageDealt && warMember.Value.warDamage > 0)
				{
					_damageDealt = true;
				}
				if (clanData.members.ContainsKey(warMember.Key))
				{
					existingMembers.Add(warMember.Key, warMember.Value);
				}
			}
			return existingMembers;
		}

		[EventHandler]
		private void OnOwnClanClicked()
		{
			// Stops the pending load before the carousel it would fill is replaced.
			CleanUp();
			_scroller.Clear();
			_carousel = new Carousel<WarMemberData>(_scroller, this);
			_taskQueue = _playerInfoManager.GetClanMemberTop(_ownClan.id, GetClanWarExistingMembers(_ownClan), _forceUpdate, CreateWarMemberData, OnTopLoaded);
		}

		[EventHandler]
		private void OnEnemyClanClicked()
		{
			CleanUp();
			_scroller.Clear();
			_carousel = new Carousel<WarMemberData>(_scroller, this);
			_taskQueue = _playerInfoManager.GetClanMemberTop(_enemyClan.id, GetClanWarExistingMembers(_enemyClan), _forceUpdate, CreateWarMemberData, OnTopLoaded);
		}

		private void UpdateContent()
		{
			// Tabs 0, 1 and 2 map to combined, own and enemy; any other index only refreshes the
			// damage top.
			_guiManager.TryGet<ScreenWar>().UpdateDamageTop();
			switch (_tabsManager.SelectedTab)
			{
			case 0:
				OnCommonClicked();
				break;
			case 1:
				OnOwnClanClicked();
				break;
			case 2:
				OnEnemyClanClicked();
				break;
			}
		}

		protected override void OnDispose()
		{
			base.OnDispose();
			CleanUp();
		}

		private void OnDisable()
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

		private WarMemberData CreateWarMemberData(PlayerGameData data, ClanWarMember clanMember)
		{
			// The first data received for a user stays in the cache.
			if (!_playersData.ContainsKey(data.UserId))
			{
				_playersData.Add(data.UserId, data);
			}
			return new WarMemberData(data, clanMember, _playersBattlesStatistic.ContainsKey(data.UserId) ? _playersBattlesStatistic[data.UserId] : null, _playersData, _carrierMaxHealth);
		}

		private void OnTopLoaded(List<WarMemberData> members)
		{
			// Sorts descending by the sign of the difference: if m1 has 50 damage and m2 has 80,
			// the difference is 30, the comparer returns 1 and m2 comes first. Equal values keep
			// no guaranteed order.
			members.Sort(delegate(WarMemberData m1, WarMemberData m2)
			{
				int difference;
				if (_damageDealt)
				{
					int damage = m2.Damage;
					int m1Damage = m1.Damage;
					difference = damage - m1Damage;
				}
				else
				{
					int rating = m2.PlayerData.Rating;
					int m1Rating = m1.PlayerData.Rating;
					difference = rating - m1Rating;
				}
				if (difference == 0)
				{
					return 0;
				}
				return (difference > 0) ? 1 : (-1);
			});
			for (int i = 0; i < members.Count; i++)
			{
				// Places are zero-based in sorted order.
				members[i].Place = i;
			}
			_carousel.Init(members);
			_forceUpdate = false;
		}
	}
}
