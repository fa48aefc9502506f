/*
 * Shows a clan's chest event panel, with progress, level, countdown, a collect button or result
 * text, and the members ranked by chest points. Init stores the services and runs CleanUp to stop
 * pending work and clear the list. It then subscribes to chest state and GUI top changes and runs
 * InitProgress and InitRating; each chest state change runs both again. InitRating asks the player
 * info manager for the member top, which calls ShowMembers back. CollectReward sends the collect
 * command, refreshes, logs statistics and shows the reward. OnDestroy and Dispose set _destroyed
 * so late callbacks are ignored.
 */
using System.Collections.Generic;
using Elravan.Common;
using Elravan.Locale;
using Elravan.Network;
using Elravan.Server;
using Elravan.Utils;
using Evtedor.Clan;
using Evtedor.Clans.Data;
using Evtedor.Common;
using Evtedor.Fx.Chest;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Server;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Social;
using static Evtedor.Statistic.LogicListener;
using Evtedor.Tutorial;
using lanvetor;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
	public class ClanChestContent : MonoBehaviour
	{
		[SerializeField] private ClanMemberElement _clanMemberPrefab;
		[SerializeField] private ScrollRect _scroller;
		[SerializeField] private ResourceProgresBar _chestProgress;
		[SerializeField] private CountdownLabel _timer;
		[SerializeField] private Text _timerText;
		[SerializeField] private Text _notParticipating;
		[SerializeField] private Text _lastResult;
		[SerializeField] private Text _chestLevel;
		[SerializeField] private Text _noResultText;
		[SerializeField] private SpecialButton _collectButton;
		[SerializeField] private ButtonHelpTooltip _tooltip;
		/// <summary>
		/// Distance the content moves per frame in Update toward _targetScrollPosition; once it is
		/// closer than this, it snaps there.
		/// </summary>
		private const int _forceScrollStep = 15;

		/// <summary>
		/// Rows currently shown. ShowMembers destroys and rebuilds them, and OnTopChanged closes
		/// their dropdowns.
		/// </summary>
		private readonly List<ClanMemberElement> _members = new List<ClanMemberElement>();
		private PlayerInfoRequest<PlayerInfoResult> _infoRequest;
		private ISharedLogic _logic;
		private IDataCenter _dataCenter;
		private IGuiManager _guiManager;
		private IPlayerInfoManager _playerInfoManager;
		private ClanDataBase _clan;
		/// <summary>
		/// Null while no forced scroll is running; Update only moves the content while this has a
		/// value.
		/// </summary>
		private float? _targetScrollPosition;
		private TaskQueue<IRatingTask> _taskQueue;
		private ICancelable _getClanInfo;
		/// <summary>
		/// Zero-based current chest level, -1 until InitProgress fills it. The label, the tooltip
		/// and CollectReward read it.
		/// </summary>
		private int _clanChestLevel = -1;
		/// <summary>
		/// When true, InitRating forces a reload even for the viewer's own clan; ShowMembers resets
		/// it.
		/// </summary>
		private bool _forceUpdateMembers;
		private bool _destroyed;

		public void Init(ClanDataBase clan, ISharedLogic logic, IDataCenter dataCenter, IGuiManager guiManager, IPlayerInfoManager playerInfoManager)
		{
			_logic = logic;
			_clan = clan;
			_dataCenter = dataCenter;
			_guiManager = guiManager;
			_playerInfoManager = playerInfoManager;

			// CleanUp removes the TopChanged handler before it is added again below, so repeated
			// Init calls keep one subscription.
			CleanUp();

			// Removing first keeps exactly one UpdateContent handler across repeated Init calls.
			_dataCenter.ClanChestModel.ClanChestStateChanged -= UpdateContent;
			_dataCenter.ClanChestModel.ClanChestStateChanged += UpdateContent;

			_guiManager.TopChanged += OnTopChanged;

			InitProgress();
			InitRating();
		}

		private void UpdateContent()
		{
			InitProgress();
			InitRating();
		}

		private void InitProgress()
		{
			// Resets every optional widget to the default (timer and progress shown, the rest
			// hidden); the branches below turn on only what applies.
			_notParticipating.gameObject.SetActive(false);
			_lastResult.gameObject.SetActive(false);
			_collectButton.gameObject.SetActive(false);
			_noResultText.gameObject.SetActive(false);
			_timer.gameObject.SetActive(true);
			_chestProgress.gameObject.SetActive(true);

			int maxProgressValue;
			int curProgressValue;
			_dataCenter.ClanChestModel.GetCurChestInfo(_clan, out curProgressValue, out maxProgressValue, out _clanChestLevel);
			_chestProgress.SetCapacity(maxProgressValue);
			_chestProgress.SetValue(curProgressValue, true);
			// Shown one-based, e.g. level index 2 in a set of 5 gives "3/5".
			_chestLevel.text = $"{_clanChestLevel + 1}/{_dataCenter.ClanChestModel.CurrentChestSet(_clan).Length}";

			_tooltip.OnTooltipCreated += t =>
			{
				t.PositionCorrected += () =>
				{
					RectTransform rt = t.RectTransform();
					// Moves the pivot to the top-right corner without moving the rect: shift =
					// (pivot - (1,1)) * size. For pivot (0.5,0.5) and size 200x100, shift is
					// (-100,-50), so localPosition gains (100,50).
					Vector2 targetPivot =
						Vector2.one;

					Vector2 size = rt.rect.size;

					Vector2 delta = rt.pivot - targetPivot;

					Vector3 localShift =
						new Vector3(delta.x * size.x, delta.y * size.y);

					rt.pivot = targetPivot;
					rt.localPosition -= localShift;

					// Anchors the tail to the top-right corner, then restores its saved world
					// position so it does not jump.
					RectTransform tailrt = t.Tail.RectTransform();
					Vector3 curPos = tailrt.position;
					tailrt.anchorMin = tailrt.anchorMax = Vector2.one;
					tailrt.position = curPos;
				};

				// Reads _clanChestLevel when the tooltip is created, not when this handler was
				// added.
				t.GetTooltipBehaviour<ClanChestTooltip>().Init(_logic, _dataCenter.ClanChestModel, _clanChestLevel);
			};

			// The event counts as running only if it is enabled in defs and the model reports it
			// active for this clan.
			bool isCurInfoEvent = _logic.Defs.clanChest.enabled && _dataCenter.ClanChestModel.IsActive(_clan);
			if (isCurInfoEvent)
			{
				_timerText.text = Locale.TryGet("clan_chest_ends_in");

				_timer.Init(_logic.TimeProvider);
				_timer.SetEndTime(_clan.clanChest.endTime);

				// Only for the viewer's own clan: no entry under their user id in the chest
				// members means they are not taking part.
				if (_logic.Data.self.clanId == _clan.id && !_clan.clanChest.members.ContainsKey(_logic.Data.self.userId))
				{
					_notParticipating.gameObject.SetActive(true);
				}
			}
			else
			{
				// A pending reward shows only the collect button; returning here skips the result
				// text and timer setup.
				if (_dataCenter.ClanChestModel.IsRewardAvailable(_clan))
				{
					_collectButton.gameObject.SetActive(true);
					_timer.gameObject.SetActive(false);
					_chestProgress.gameObject.SetActive(false);

					return;
				}

				// Past chest data shows the last result text; without it, the no-result text is
				// shown.
				if (_clan.clanChest != null)
				{
					_lastResult.gameObject.SetActive(true);
					_chestProgress.gameObject.SetActive(false);
				}
				else
				{
					_noResultText.gameObject.SetActive(true);
				}

				_timerText.text = Locale.TryGet("clan_chest_starts_in");

				if (!_logic.Defs.clanChest.enabled)
				{
					// With the feature disabled there is no time source, so the timer shows "?".
					_timer.Init(null);
					_timer.SetText("?");

					_noResultText.gameObject.SetActive(true);
				}
				else
				{
					_timer.Init(_logic.TimeProvider);
					_timer.SetEndTime(_dataCenter.ClanChestModel.GetNextStartTime(_clan));
				}
			}
		}

		private void LoadMembers(bool forceUpdate)
		{
			// The queue is kept so CleanUp can stop it. The mapper looks up skipWarsState in
			// _clan.members by user id, and ShowMembers receives the finished list.
			_taskQueue = _playerInfoManager.GetClanMemberTop(
				_clan.id,
				_clan.members,
				forceUpdate,
				(data, clanMember) => new ClanMemberData(data, ClanMemberRole.Create(clanMember), _clan.members[data.UserId].skipWarsState, false),
				ShowMembers);
		}

		private void ClearContent()
		{
			// Destroys every child of the scroll content, including rows not tracked in _members.
			for (int i = _scroller.content.childCount - 1; i >= 0; i--)
			{
				Transform child = _scroller.content.GetChild(i);
				if (child != null && child.gameObject != null)
				{
					Destroy(child.gameObject);
				}
			}
		}

		private void InitRating()
		{
			// Forces a reload for any other clan, or for the own clan when _forceUpdateMembers is
			// set.
			LoadMembers(_clan.id != _logic.Data.self.clanId || _forceUpdateMembers);
		}

		private void Update()
		{
			if (_targetScrollPosition != null)
			{
				var scrollingTransform = (RectTransform)_scroller.content.transform;
				// Raises y by one step per frame, e.g. from 0 toward 40: 15, 30, then snaps to 40
				// and restores elastic movement.
				if (Mathf.Abs(scrollingTransform.anchoredPosition.y - _targetScrollPosition.Value) < _forceScrollStep)
				{
					scrollingTransform.anchoredPosition = new Vector2(scrollingTransform.anchoredPosition.x, _targetScrollPosition.Value);
					_targetScrollPosition = null;
					_scroller.movementType = ScrollRect.MovementType.Elastic;
				}
				else
				{
					scrollingTransform.anchoredPosition = new Vector2(scrollingTransform.anchoredPosition.x, scrollingTransform.anchoredPosition.y + _forceScrollStep);
				}
			}
		}

		private void OnTopChanged(IGuiView guiView)
		{
			// Closes open role dropdowns whenever another view becomes the top one.
			foreach (var member in _members)
			{
				member.HideRoleDropdownList();
			}
		}

		private void ShowMembers(List<ClanMemberData> members)
		{
			// Ignores a member list that arrives after OnDestroy or Dispose.
			if (_destroyed)
			{
				return;
			}
			_forceUpdateMembers = false;

			foreach (var member in _members)
			{
				if (member != null && member.gameObject != null)
				{
					Destroy(member.gameObject);
				}
			}
			_members.Clear();

			// Points come only from the chest data; a member with no entry keeps its existing
			// ClanChestPoints.
			bool hasChestData = (_clan.clanChest != null);

			members.ForEach(member =>
			{
				if (hasChestData && _clan.clanChest.members.ContainsKey(member.PlayerData.UserId))
				{
					member.ClanChestPoints = _clan.clanChest.members[member.PlayerData.UserId].points;
				}
			});

			// Sorts by points descending; ties use the reversed ClanMemberData comparison.
			members.Sort((m1, m2) =>
			{
				int comparation = -m1.ClanChestPoints.CompareTo(m2.ClanChestPoints);
				if (comparation == 0)
				{
					return -m1.CompareTo(m2);
				}

				return comparation;
			});

			for (int i = 0; i < members.Count; i++)
			{
				var member = members[i];
				// Because of the descending sort, every member with positive points comes first,
				// so the places given are 0, 1, 2… without gaps.
				if (member.ClanChestPoints <= 0) continue;

				member.Place = i;
				var memberElement = _clanMemberPrefab.gameObject.InstantiateInParent<ClanMemberElement>(_scroller.content, false);

				memberElement.SetEnvironment(_dataCenter, _guiManager, _logic);
				memberElement.SetUserRole(member.Role);
				memberElement.SetUserSkipWarsState(member.SkipClanWarsState);
				memberElement.SetPlaceVisible(false);
				memberElement.SetDonateLevelVisible(false);
				memberElement.SetRatingVisible(false);
				memberElement.SetClanChestPointsVisible(true);
				// The second argument is true only for the last entry of the whole sorted list.
				memberElement.Init(member, i >= members.Count - 1);
				memberElement.SetClanWarParticipationVisible(false);
				memberElement.SetClanHeadhuntingParticipationVisible(false);

				_members.Add(memberElement);
			}
		}

		private void OnDestroy()
		{
			if (_dataCenter != null)
			{
				_dataCenter.ClanChestModel.ClanChestStateChanged -= UpdateContent;
			}

			CleanUp();
			_destroyed = true;
		}

		/// <summary>
		/// Unsubscribes and forgets the rows without destroying them, marks the view destroyed, and
		/// cancels the clan info request.
		/// </summary>
		public void Dispose()
		{
			if (_dataCenter != null)
			{
				_dataCenter.ClanChestModel.ClanChestStateChanged -= UpdateContent;
			}

			_members.Clear();
			_destroyed = true;

			if (_getClanInfo != null)
			{
				_getClanInfo.Cancel();
				_getClanInfo = null;
			}
		}

		/// <summary>
		/// Cancels the clan info request, destroys the content rows, stops the info request and
		/// task queue, and removes the TopChanged handler.
		/// </summary>
		private void CleanUp()
		{
			if (_getClanInfo != null)
			{
				_getClanInfo.Cancel();
				_getClanInfo = null;
			}

			ClearContent();

			if (_infoRequest != null)
			{
				_infoRequest.Stop();
				_infoRequest = null;
			}

			if (_taskQueue != null)
			{
				_taskQueue.StopImmediately();
				_taskQueue = null;
			}

			if (_guiManager != null)
			{
				_guiManager.TopChanged -= OnTopChanged;
			}
		}

		public void CollectReward()
		{
			// Keeps the level and chest set being collected, so the reward definition below matches
			// the collected chest after the answer's changes and the refresh.
			int collectedLevel = _clanChestLevel;
			var collectedChests = _dataCenter.ClanChestModel.CurrentChestSet(_clan);
			// A null heroRewards is treated as a not-a-member error. The panel refreshes first in
			// both cases.
			_logic.ServerCommands.CollectClanChest(heroRewards =>
			{
				UpdateContent();
				if (heroRewards == null)
				{
					_guiManager.ShowWarning(Locale.TryGet("clan_command_error_NotAMember"), -1f);
					return;
				}

				var rewardDef = collectedChests[collectedLevel];
				// Logs the chest itself with source "ClanChest" and count 1, then each chest
				// inside its rewards with its own key and count.
				_dataCenter.StatisticsLogicListener.OnChestAdded(
					new RewardArgs($"ClanChestReward_{rewardDef.week}_{rewardDef.points}", null, null, null, "ClanChest", 1));

				var manager = new OpenChestManager(_logic, _guiManager, _dataCenter);
				manager.ShowCommonReward(rewardDef.rewards, heroRewards, null, null);

				if (rewardDef.rewards.chests != null)
				{
					foreach (var chest in rewardDef.rewards.chests)
					{
						_dataCenter.StatisticsLogicListener.OnChestAdded(
							new RewardArgs($"ClanChestReward_{rewardDef.week}_{rewardDef.points}", null, null, null, chest.Key, chest.Value));
					}
				}

				// Waits for the open-chest queue to finish; the handler removes itself, so the
				// message shows once per collect.
				_dataCenter.OpenChestQueue.Complete += ShowPlacedToStorageMessage;
			});
		}

		private void ShowPlacedToStorageMessage(IBattleEndRewardAnimationTask a)
		{
			_dataCenter.OpenChestQueue.Complete -= ShowPlacedToStorageMessage;
			_guiManager.ShowWarning(Locale.TryGet("clan_chest_items_received"), -1f);
			// Highlights the heroes button only if the local screen is open.
			var screenLocal = _guiManager.TryGet<ScreenLocal>();
			if (screenLocal != null)
			{
				screenLocal.HighlightHeroesButton(true);
			}
		}
	}
}
