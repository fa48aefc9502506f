/*
 * A war-time dialog that lists the clan's war participants who are still clan members, ranked by
 * rating, along with each player's attacks since the war started. Init stores the clan, starts the
 * asynchronous member request through UpdateContent, and fetches battle statistics that the
 * per-member factory reads when results are built. OnTopLoaded sorts, numbers and scrolls to the
 * viewer. Disabling or disposing the dialog stops any pending request queue.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Elravan.Common;

using Evtedor;
using Evtedor.Clan;
using Evtedor.Clans.Data;
using Evtedor.Gui;
using Evtedor.Gui.Carousel;

using lanvetor;
using lanvetor.evtedor.clanData;

namespace Evtedor
{
	namespace Gui.Controllers.Clans
	{
		[Resource("Gui/ClanWar/WarAttackCounterDialog")]
		public class WarAttackCounterDialog : GuiController, ICarouselFactory<WarAttackCounterData>
		{
			[SerializeField]
			private WarAttackCounterElement _warAttackCounterPrefab;
			[SerializeField]
			private CarouselVerticalScroller _scroller;
			[SerializeField]
			private RectTransform _itemsContainer;

			private Carousel<WarAttackCounterData> _carousel;

			private TaskQueue<IRatingTask> _taskQueue;

			private ClanDataBase _ownClan;

			private Dictionary<string, PlayerBattlesStatistic> _playersBattlesStatistics;

			/// <summary>
			/// True only until the first load completes. Later reloads, such as those triggered
			/// from a row's callback, pass false to the request.
			/// </summary>
			private bool _forceUpdate = true;

			public void Init(ClanDataBase ownClan)
			{
				_ownClan = ownClan;
				UpdateContent();
				_playersBattlesStatistics = _dataCenter.BattleReportsManager.GetPlayersBattleReport(_dataCenter.ClanManager.GetWarStartTime());
			}

			public ICarouselItem<WarAttackCounterData> Create(RectTransform parent)
			{
				WarAttackCounterElement element = _warAttackCounterPrefab.gameObject.InstantiateInParent<WarAttackCounterElement>(parent, false);
				element.SetEnvironment(_dataCenter, _guiManager, _logic);
				element.SetCallBacks(UpdateContent, Close);
				return element;
			}

			/// <summary>
			/// War members who have left the clan are left out. Only keys also present in
			/// clanData.members are copied.
			/// </summary>
			private Dictionary<string, ClanWarMember> GetClanWarExistingMembers(ClanDataBase clanData)
			{
				Dictionary<string, ClanWarMember> result = new Dictionary<string, ClanWarMember>();
				foreach(KeyValuePair<string, ClanWarMember>  warMember in clanData.war.members )
				{
					if (clanData.members.ContainsKey(warMember.Key))
					{
						result.Add(warMember.Key, warMember.Value);
					}
				}
				return result;
			}

			private void UpdateContent()
			{
				CleanUp();

				_scroller.Clear();
				_carousel = new Carousel<WarAttackCounterData>(_scroller, this);
				Func<Evtedor.Social.PlayerGameData, ClanWarMember, WarAttackCounterData> CreateWarMemberData = 
					(data, clanMember) =>
                    {
                    	// Players with no statistics entry get null attacks instead of a
                    	// missing-key exception.
                    	List<PlayerBattleInfo> playerAttacks = _playersBattlesStatistics.ContainsKey(data.UserId) ? _playersBattlesStatistics[data.UserId].PlayerAttacks : null;

                    	return new WarAttackCounterData(data, clanMember, playerAttacks); 
					};
				_taskQueue = _playerInfoManager.GetClanMemberTop<ClanWarMember, WarAttackCounterData>(_ownClan.id, GetClanWarExistingMembers(_ownClan), _forceUpdate, CreateWarMemberData, OnTopLoaded);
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
				if(_taskQueue != null)
				{
					_taskQueue.StopImmediately();
					_taskQueue = null;
				}
			}

			private void OnTopLoaded(List<WarAttackCounterData> members)
			{
				// The comparator keeps only the sign of the rating difference, which puts the
				// highest rating first.
				members.Sort((m1, m2) => 
				{
					int diff = m2.PlayerData.Rating - m1.PlayerData.Rating;
					if(diff == 0)
					{
						return 0;
					}
					else
					{
						return diff > 0 ? 1 : -1;
					}
				});
				int index = 0;
				for(int i = 0; i < members.Count; ++i)
				{
					// Place is the zero-based position after sorting.
					members[i].Place = i;
					if(members[i].PlayerData.UserId == _logic.Data.self.userId)
					{
						index = i;
					}
				}
				
				// The carousel opens at the viewer's row. If the viewer is not listed, it opens at
				// index 0.
				_carousel.Init(members, null, index);
				_forceUpdate = false;
			}
		}
	}
}
