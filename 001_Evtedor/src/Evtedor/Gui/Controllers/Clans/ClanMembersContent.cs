/*
 * Builds the scrolling clan view: a clan info header, then either a list of join requests (for
 * managers of the player's own clan) or a join/request form (for a clanless player viewing another
 * clan), then the ranked member list. Init always calls CleanUp first, which destroys the old
 * content, stops pending loads and unsubscribes every event, so Init can be called again for a
 * full rebuild. Requests and member data load asynchronously: the requester info request finishes
 * before members are loaded, and ShowMembers runs when the task queue delivers the member list.
 * Join, withdraw and role-change actions go through server commands. The resulting data changes
 * arrive as events that refresh the form or rebuild the members.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FyberPlugin;
using Elravan.Gui;
using Evtedor.Clan;
using Evtedor.Clans.Data;
using Evtedor.Extension;
using Evtedor.Gui;
using Evtedor.Gui.Controllers.Clans;
using static Evtedor.Models.ClanInfoManager;
using Evtedor.Common;
using Evtedor.Server;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Social;
using lanvetor;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.gameData;
using Elravan.Common;
using Elravan.Locale;
using Elravan.Server;
using Elravan.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
	public partial class ClanMembersContent : MonoBehaviour
	{
		/// <summary>
		/// Pixels the content moves per frame in Update while scrolling toward
		/// _targetScrollPosition; a gap smaller than this is closed in one snap.
		/// </summary>
		private const int _forceScrollStep = 15;

		[SerializeField]
		private ClanMemberElement _clanMemberPrefab;

		[SerializeField]
		private ClanInfoElement _clanInfoPrefab;

		[SerializeField]
		private ClanRequestsGroupElement _clanRequestsGroupPrefab;

		[SerializeField]
		private ClanRequestFormElement _clanRequestFormPrefab;

		[SerializeField]
		private ScrollRect _scroller;

		private readonly List<ClanMemberElement> _members = new List<ClanMemberElement>();
		private ClanRequestFormElement _requestForm;
		private ClanRequestsGroupElement _requestsGroup;
		private PlayerInfoRequest<Server.PlayerInfoResult> _infoRequest;
		private ISharedLogic _logic;
		private IDataCenter _dataCenter;
		private IGuiManager _guiManager;
		private lanvetor.evtedor.clanData.ClanDataBase _clan;
		private ClanInfoElement _clanInfo;
		/// <summary>
		/// Content y the view is being scrolled to; null when no scroll is pending.
		/// </summary>
		private float? _targetScrollPosition;
		private IPlayerInfoManager _playerInfoManager;
		private TaskQueue<IRatingTask> _taskQueue;
		private ICancelable _getClanInfo;

		/// <summary>
		/// Set by Init and UpdateContent so the next LoadMembers asks for fresh data; cleared once
		/// ShowMembers has run.
		/// </summary>
		private bool _forceUpdateMembers;
		/// <summary>
		/// Set on destroy or Dispose so a late ShowMembers callback does not build elements on a
		/// dead view.
		/// </summary>
		private bool _destroyed;

		public void Init(
			lanvetor.evtedor.clanData.ClanDataBase clan,
			ISharedLogic logic,
			IDataCenter dataCenter,
			IGuiManager guiManager,
			IPlayerInfoManager playerInfoManager)
		{
			// CleanUp runs before the fields are reassigned, so it unsubscribes from the previous
			// clan and logic objects rather than the new ones.
			CleanUp();
			_logic = logic;
			_clan = clan;

			_forceUpdateMembers = true;
            if (IsOwnClan)
            {
                _clan.members.ItemChanged += OnMemberChanged;
                foreach (var item in _clan.members)
                {
                    item.Value.roleChanged += OnClanMemberRoleChanged;
                }
            }
            else if (_logic.Data.self.clanId == null && _clan.members.ContainsKey(_logic.Data.self.userId))
            {
                GameStateManager.SendBatch(force: true);
            }

			_dataCenter = dataCenter;
			_guiManager = guiManager;
			_playerInfoManager = playerInfoManager;

			_guiManager.TopChanged += OnTopChanged;
			InitClanInfo();
			InitClanRequests();

            // If the requests dictionary exists, each item change triggers a rebuild. Otherwise
            // the code waits for requestsChanged, which passes the dictionary. Either way Reinit
            // re-runs Init with the current fields.
            if (_logic.Clan != null)
            {
                if (_logic.Clan.requests != null)
                {
                    _logic.Clan.requests.ItemChanged += Reinit;
                }
                else
                {
                    _logic.Clan.requestsChanged += Reinit;
                }
            }
		}

        /// <summary>
        /// Both overloads ignore their arguments and rebuild everything. The fields are read before
        /// CleanUp nulls _logic, so the values passed in are still valid.
        /// </summary>
        private void Reinit(string userId, ClanJoinRequest request)
        {
            Init(_clan, _logic, _dataCenter, _guiManager, _playerInfoManager);
        }

        private void Reinit(DispatchingDictionary<string, ClanJoinRequest, ClanJoinRequest> requests)
        {
            Init(_clan, _logic, _dataCenter, _guiManager, _playerInfoManager);
        }

		/// <summary>
		/// The viewer's role in this clan. TryGetValue leaves member null when the player is not a
		/// member, and that null is passed to ClanMemberRole.Create.
		/// </summary>
		private ClanMemberRole Role
		{
			get
            {
                lanvetor.evtedor.clanData.ClanMember member;
                _clan.members.TryGetValue(OwnUserId, out member);
                return ClanMemberRole.Create(member);
			}
		}

        private bool IsOwnClan { get { return _clan.id == _logic.Data.self.clanId; } }

		private string OwnUserId { get { return _logic.Data.self.userId; } }

		private void InitClanInfo()
		{
			_clanInfo = _clanInfoPrefab.gameObject.InstantiateInParent<ClanInfoElement>(_scroller.content, false);
			_clanInfo.Init(_clan, _logic.Defs.clan, _dataCenter.ClanManager.GetLevel);
			// The map button is wired only when the clan has a map. It closes the info dialog and
			// travels to the clan's carrier.
			System.Action mapCallback = null;
			if (_clan.map != null)
			{
				mapCallback = () =>
				{
					_guiManager.TryGet<ClanInfoDialog>(d => d.Close());
                    // When viewing the player's own clan, the live _logic.Clan object replaces the
                    // one held here, so GoToCarrier receives current data.
                    if (_logic.Clan != null && _clan.id == _logic.Clan.id)
                    {
                        _clan = _logic.Clan;
                    }
					GameStateManager.GoToCarrier(_clan, null);
				};
			}
            // For the player's own clan, the button is set only outside the carrier state. If
            // there is no map, it opens RestoreCarrierDialog instead. For other clans, the
            // callback stays null when there is no map.
            if (IsOwnClan)
            {
                if (!GameStateTools.IsCarrier(GameStateManager.GameState))
                {
                    if (mapCallback == null)
                    {
                        mapCallback = () =>
                        {
                            _guiManager.ShowDialog<RestoreCarrierDialog>().Init();
                        };
                    }
                    _clanInfo.SetButtonCallback(mapCallback);
                }
            }
            else
            {
                _clanInfo.SetButtonCallback(mapCallback);
            }
		}

		private void InitClanRequests()
		{
            if (IsOwnClan)
			{
                var clan = _clan as ClanData;
				var role = Role;
				// Request ids are gathered only when the viewer's role can manage requests and
				// _clan is a ClanData with a requests dictionary; otherwise ids is null.
				var ids = IsOwnClan && role.CanManageRequests() && clan != null && clan.requests != null ? clan.requests.Select(item => item.Key).ToArray() : null;
				if (ids != null && ids.Length > 0)
				{
					// The group stays hidden until OnRequestersLoaded has the requesters' player
					// info. Members are loaded after that, not here.
					_requestsGroup = _clanRequestsGroupPrefab.gameObject.InstantiateInParent<ClanRequestsGroupElement>(_scroller.content, false);
					_requestsGroup.gameObject.SetActive(false);
					_infoRequest = new PlayerInfoRequest<Server.PlayerInfoResult>(ids);
					_infoRequest.Complete += OnRequestersLoaded;
					_infoRequest.Error += OnRequestersError;
					_infoRequest.Start();
				}
				else
                {
                    // For the player's own clan, the first argument reduces to
                    // _forceUpdateMembers.
                    LoadMembers(!IsOwnClan || _forceUpdateMembers);
                }
			}
			else
			{
				if (string.IsNullOrEmpty(_logic.Data.self.clanId))
				{
					// The form shows one of three states: a pending request (cancel button), a
					// blocked join, or a join/send button.
					var isSent = IsRequestSent;
					var unavailableReason = GetUnavailableJoinReason();
					_requestForm = _clanRequestFormPrefab.gameObject.InstantiateInParent<ClanRequestFormElement>(_scroller.content, false);
					_requestForm.Init(_clan.open, isSent, unavailableReason);
					if (isSent)
					{
						_requestForm.InitButton(s => OnRequestWithdrawed(null), "clan_cancel_request", "cancel");
					}
					else if (_logic.Data.self.clanId != null && _logic.Data.self.clanId != _clan.id)
					{
						_requestForm.InitButton(s => _guiManager.ShowDialog<SimpleDialog>().InitOkDialog(
							"error_title",
							"clan_another_already_joined",
							"close_button",
							false), _clan.open ? "clan_join" : "clan_send_request", "disabled");
					}
					else
					{
						// A null callback is passed when GetUnavailableJoinReason returns a key,
						// leaving the button without an action.
						System.Action<string> joinCallback = null;
						if (string.IsNullOrEmpty(unavailableReason))
						{
							joinCallback = OnClanJoinClicked;
						}
						_requestForm.InitButton(joinCallback, _clan.open ? "clan_join" : "clan_send_request", "default");
					}
				}
                LoadMembers(!IsOwnClan || _forceUpdateMembers);
			}
		}

		/// <summary>
		/// Checks run in a fixed order and the first failure wins. For example, a player under
		/// minLevel gets the low-level key even if rating and member count also fail. A clan with
		/// 30 members and maxMembers 30 is full. Null means joining is allowed.
		/// </summary>
		private string GetUnavailableJoinReason()
		{
			if (_logic.Queries.GetLevel(_logic.Data.self.player.exp.Value) < _clan.minLevel)
			{
				return "clan_join_unavailable_low_level";
			}
			if (_logic.Data.self.player.rating.Value < _clan.minRating)
			{
				return "clan_join_unavailable_low_rating";
			}
			if (_clan.members.Count >= _logic.Defs.clan.maxMembers)
			{
				return "clan_join_unavailable_max_members";
			}
			return null;
		}

		private bool IsRequestSent { get { return _logic.Data.self.clanRequestId == _clan.id; } }

		private void LoadMembers(bool forceUpdate)
		{
			// The factory pairs each loaded player with its clan member entry; a null
			// skipHeadhunting becomes false. Each member id in data must still be present in
			// _clan.members, or the indexer throws.
			_taskQueue = _playerInfoManager.GetClanMemberTop(_clan.id, _clan.members, forceUpdate,
                (data, clanMember) => new ClanMemberData(data, ClanMemberRole.Create(clanMember), _clan.members[data.UserId].skipWarsState, _clan.members[data.UserId].skipHeadhunting ?? false), ShowMembers);
		}

		private void ClearContent()
		{
			// Destroys every child of the scroll content: info header, request form, requests
			// group and member elements. The tracking list and group reference are reset to match.
			for (var i = _scroller.content.childCount - 1; i >= 0; i--)
            {
                var child = _scroller.content.GetChild(i);
                if (child != null && child.gameObject != null)
				{
                    Destroy(child.gameObject);
				}
			}
			_members.Clear();
			_requestsGroup = null;
		}
		private void OnClanJoinClicked(string message)
		{
			// A dock is required before joining. The dialog closes the clan info and opens the
			// support market, after returning home first if the player is on a carrier.
			if (!_dataCenter.ClanManager.HasDock())
			{
				var dialog = _guiManager.ShowDialog<SimpleDialog>();
				dialog.InitOkDialogWithArgs("error_title", "clan_restore_dock_before_join", "continue_button",
					_logic.Defs.mapItems["dock"].name.TryGet());
				dialog.OnOkCallback += () =>
				{
					_guiManager.TryGet<ClanInfoDialog>(d => d.Close());
					System.Action continueCallback = () =>
					{
						_guiManager.TryGetOrCreate<ScreenPlayerMarket>(Elravan.Gui.DisplayMode.Screen).Init(MarketType.Support);
					};
					if (GameStateTools.IsCarrier(GameStateManager.GameState))
					{
						GameStateManager.ReturnHome(continueCallback);
					}
					else
					{
						continueCallback();
					}
				};
				return;
			}
			// Deserter cooldown: joining is refused while the current time is before the rejoin
			// expiry.
			if (_logic.Data.self.deserterRejoinExpireTime != null)
			{
				var deserterExpireTime = _logic.Data.self.deserterRejoinExpireTime;
				if (deserterExpireTime != null && _logic.TimeProvider.GetTime() < deserterExpireTime.Value)
				{
					_guiManager.ShowDialog<SimpleDialog>().InitOkDialog(
						"error_title",
						"clan_deserter_rejoin_cooldown_message",
						"ok_button",
						false);
					return;
				}
			}
			// Per-clan cooldown: a recorded expiry for this clan id that has not yet passed blocks
			// rejoining it.
			if (_logic.Data.self.clanJoinCooldowns != null && _logic.Data.self.clanJoinCooldowns.ContainsKey(_clan.id))
			{
				var data = _logic.Data.self.clanJoinCooldowns[_clan.id];
				if (data.time != null)
				{
					var expireTime = data.time;
					if (expireTime != null && _logic.TimeProvider.GetTime() < expireTime.Value)
					{
						_guiManager.ShowDialog<SimpleDialog>().InitOkDialog(
							"error_title",
							"clan_rejoin_cooldown_message",
							"ok_button",
							false);
						return;
					}
				}
			}
			// A pending request to a different clan must be withdrawn first. On yes, the join is
			// sent only after the withdraw task completes.
			if (!string.IsNullOrEmpty(_logic.Data.self.clanRequestId) && _logic.Data.self.clanRequestId != _clan.id)
			{
				var dialog = _guiManager.ShowDialog<SimpleDialog>();
				dialog.InitYesNoDialog("clan_request_title", "clan_second_resuest_confirm",
					"yes_button", "no_button");
				dialog.OnYesCallback += () => OnRequestWithdrawed(() => OnClanJoinConfirmed(message));
			}
			else
			{
				OnClanJoinConfirmed(message);
			}
		}

		private void OnClanJoinConfirmed(string message)
		{
            // Removing before adding keeps a single subscription when the join is sent more than
            // once.
            _logic.Data.self.clanRequestIdChanged -= OnClanRequestIdChangedWhileJoining;
            _logic.Data.self.clanRequestIdChanged += OnClanRequestIdChangedWhileJoining;
			var task = _logic.ServerCommands.JoinClan(_clan.id, message);
			task.Error += OnClanCommandError;
		}

		/// <summary>
		/// One-shot handler. For an open clan, a non-empty request id prompts fresh clan info to
		/// re-init the open ClanInfoDialog. The form then switches to its cancel state.
		/// </summary>
		private void OnClanRequestIdChangedWhileJoining(string requestId)
		{
			_logic.Data.self.clanRequestIdChanged -= OnClanRequestIdChangedWhileJoining;
			if (_clan.open && !string.IsNullOrEmpty(requestId))
			{
				_getClanInfo = _dataCenter.ClanManager.GetClanInfo(_clan.id, false, (info) => _guiManager.TryGet<ClanInfoDialog>(d => d.Init(info.clanData, null, 0)), true);
			}
			if (_requestForm != null)
			{
				_requestForm.Init(_clan.open, IsRequestSent, null);
				_requestForm.InitButton(s => OnRequestWithdrawed(null), "clan_cancel_request", "cancel");
			}
		}

		/// <summary>
		/// One-shot handler that restores the form to its send state, recomputing the unavailable
		/// reason.
		/// </summary>
		private void OnClanRequestIdChangedWhileWithdrawing(string requestId)
		{
			_logic.Data.self.clanRequestIdChanged -= OnClanRequestIdChangedWhileWithdrawing;
			if (_requestForm != null)
			{
				_requestForm.Init(_clan.open, IsRequestSent, GetUnavailableJoinReason());
				_requestForm.InitButton(OnClanJoinConfirmed, "clan_send_request", "default");
			}
		}

		private void OnRequestWithdrawed(System.Action doneCallback)
		{
			_logic.Data.self.clanRequestIdChanged -= OnClanRequestIdChangedWhileWithdrawing;
			_logic.Data.self.clanRequestIdChanged += OnClanRequestIdChangedWhileWithdrawing;
			var task = _logic.ServerCommands.WithdrawClanRequest();
			if (doneCallback != null)
			{
				// doneCallback runs only on success; on error only OnClanCommandError runs.
				task.Complete += (processingTask) => doneCallback();
			}
			task.Error += OnClanCommandError;
		}

		private void OnMemberChanged(string userId, lanvetor.evtedor.clanData.ClanMember member)
		{
			UpdateContent();
		}

		private void OnClanMemberRoleChanged(string role)
		{
			UpdateContent();
		}

		/// <summary>
		/// Called on member or role changes. It refreshes the header, enables request acceptance
		/// only while the clan is below maxMembers, and reloads members with forced data.
		/// </summary>
		private void UpdateContent()
		{
            _clanInfo.Init(_clan, _logic.Defs.clan, _dataCenter.ClanManager.GetLevel);
			if (_requestsGroup != null)
			{
				_requestsGroup.CanAcceptRequests = _clan.members.Count < _logic.Defs.clan.maxMembers;
			}
			_forceUpdateMembers = true;
			LoadMembers(true);
		}

		/// <summary>
		/// Waits until the end of the frame so layout sizes are final. Unrestricted movement lets
		/// Update place content beyond its normal bounds. Example: scroller height 800, content
		/// 600, group at 100 gives offset max(0, 800-600-100)=100 and target -200.
		/// </summary>
		private IEnumerator OnFrameEnded(RectTransform scrollerTransform, float requestsGroupPosition)
		{
			yield return new WaitForEndOfFrame();
			_scroller.movementType = ScrollRect.MovementType.Unrestricted;
			var offset = Mathf.Max(0, scrollerTransform.sizeDelta.y - ((RectTransform)_scroller.content.transform).sizeDelta.y - requestsGroupPosition);
			_targetScrollPosition = -offset - requestsGroupPosition;
		}

		private void Update()
		{
			// Moves content y up by 15 per frame; for example, 0 goes to 15 and then 30. When
			// within 15 of the target (30 vs 40), it snaps to 40, clears the target and restores
			// elastic scrolling.
			if (_targetScrollPosition != null)
			{
				var contentTransform = (RectTransform)_scroller.content.transform;
				if (Mathf.Abs(contentTransform.anchoredPosition.y - _targetScrollPosition.Value) < _forceScrollStep)
				{
					contentTransform.anchoredPosition = new Vector2(contentTransform.anchoredPosition.x, _targetScrollPosition.Value);
					_targetScrollPosition = null;
					_scroller.movementType = ScrollRect.MovementType.Elastic;
				}
				else
				{
					contentTransform.anchoredPosition = new Vector2(contentTransform.anchoredPosition.x, contentTransform.anchoredPosition.y + _forceScrollStep);
				}
			}
		}

		/// <summary>
		/// Shows the requests group with each requester's info and message, then loads the
		/// members below it.
		/// </summary>
		private void OnRequestersLoaded(HttpRequest task)
		{
			// A requester whose request is missing from clan.requests gets a null message.
			var clan = (ClanData)_clan;
			var requests = new Dictionary<string, ClanRequesterData>();
			foreach (var info in _infoRequest.PlayerInfos)
			{
				ClanJoinRequest request;
				clan.requests.TryGetValue(info.Key, out request);
				requests[info.Key] = new ClanRequesterData(new PlayerGameData(info.Key, info.Value), request != null ? request.message : null);
			}
			// The reference is cleared so CleanUp does not try to stop a finished request.
			_infoRequest = null;
			_requestsGroup.gameObject.SetActive(true);
			_requestsGroup.Init(requests, _dataCenter.ClanManager, OnVisitMember);
			LoadMembers(!IsOwnClan || _forceUpdateMembers);
		}

		private void OnRequestersError(HttpRequest task)
		{
			// The requests group stays hidden.
			_infoRequest = null;
		}

		/// <summary>
		/// Any change of the top GUI view closes open role dropdowns on all member elements.
		/// </summary>
		private void OnTopChanged(IGuiView guiView)
		{
			foreach (var member in _members)
			{
				member.HideRoleDropdownList();
			}
		}

		private void ShowMembers(List<ClanMemberData> members)
		{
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
			// The comparison is negated, giving descending order; Place is the zero-based index
			// after sorting.
			members.Sort((m1, m2) =>-m1.CompareTo(m2));
			for (int i = 0; i < members.Count; i++)
			{
				members[i].Place = i;
			}

			for (var i = 0; i < members.Count; i++)
			{
				var member = members[i];
                var memberElement = _clanMemberPrefab.gameObject.InstantiateInParent<ClanMemberElement>(_scroller.content, false);
				memberElement.SetEnvironment(_dataCenter, _guiManager, _logic);
				memberElement.SetUserRole(member.Role);
				memberElement.SetUserSkipWarsState(member.SkipClanWarsState);
				memberElement.SetCallBacks(UpdateContent, CloseParentDialog);
				memberElement.SetPlaceVisible(false);
				memberElement.SetDonateLevelVisible(true);
				// Role editing is offered only for members whose role the viewer's role can
				// remove.
				if (Role.CanRemove(member.Role))
				{
					memberElement.SetCanChangeRoles(member.Role, OnMemberRoleChanged);
				}
				// The second argument flags the last element in the list.
				memberElement.Init(member, i >= members.Count - 1);
				_members.Add(memberElement);
			}
		}

		private void OnMemberRoleChanged(string userId, ClanMemberRole newRole)
		{
			lanvetor.evtedor.clanData.ClanMember currentMember;
			_clan.members.TryGetValue(userId, out currentMember);
			var role = ClanMemberRole.Create(currentMember);
			// Nothing happens if the user is no longer a member or the role is unchanged.
			if (_clan.members.ContainsKey(userId) && role != newRole)
			{
				int limit;
				if (_logic.Defs.clan.maxRoles.TryGetValue(newRole.LimitGroupId, out limit))
				{
					// Counts members already in the new role's limit group. Moving between roles
					// in the same group is allowed even at the limit, because that group's count
					// does not grow.
					var membersCount = _clan.members.Values.Count(member => newRole.GetLimitGroup.Contains(member.role));
					if (membersCount >= limit && newRole.LimitGroupId != role.LimitGroupId)
					{
						var dialog = _guiManager.ShowDialog<SimpleDialog>();
						dialog.InitOkDialogWithArgs("clan_change_role_title", newRole.GetLimitGroup.Length > 1 ? "clan_change_role_limit_group_text" : "clan_change_role_text", "close_button",
							limit, newRole.GetLimitGroup.First().TryGet(), newRole.GetLimitGroup.Last().TryGet());
						// The element is re-initialized with its unchanged data so its role
						// display returns to the current role.
						for (var i = 0; i < _members.Count; i++)
						{
							var element = _members[i];
							if (element.Data.PlayerData.UserId == userId)
							{
								element.Init(element.Data, i >= _members.Count - 1);
								break;
							}
						}
						return;
					}
				}
				// During a clan war past its first period, a hero of the clan cannot be given a
				// role that cannot remove carrier heroes.
				if (_clan.war != null && !_clan.war.IsFirstPeriod() &&
					_clan.heroes != null && _clan.heroes.ContainsKey(userId) &&
					!newRole.CanRemoveCarrierHeroes(false))
				{
					var dialog = _guiManager.ShowDialog<SimpleDialog>();
					dialog.InitOkDialog("clan_change_role_title", "clan_change_role_unavailable_war",
						"close_button", false);
					return;
				}
				var task = _logic.ServerCommands.ChangeClanMemberRole(userId, newRole.ToString());
				task.Error += OnClanCommandError;
			}
		}

		private void OnVisitMember(string mapId, string userId)
		{
			CloseParentDialog();
			GameStateManager.MapVisitPreview(mapId, userId);
		}

		private void OnClanCommandError(IProcessingTask task)
		{
			// ClanRemoved closes the dialog. Level, rating or capacity failures trigger a clan
			// info fetch, and its callback closes the open ClanInfoDialog.
			var message = task.Result.Message;
			if (message == "ClanRemoved")
			{
				CloseParentDialog();
			}
			else if (message == "MinLevel" || message == "MinRating" || message == "MaxMembers")
			{
				_getClanInfo = _dataCenter.ClanManager.GetClanInfo(_clan.id, false, (info) => _guiManager.TryGet<ClanInfoDialog>(d => _guiManager.Close(d)), true);
			}
		}

		private void CloseParentDialog()
		{
			_guiManager.TryGet<ClanInfoDialog>(d => d.Close());
		}

		private void OnDestroy()
		{
			CleanUp();
			_destroyed = true;
		}

		/// <summary>
		/// Releases the clan logo and member elements and cancels a pending clan info fetch. Unlike
		/// CleanUp, it leaves event subscriptions and other content alone.
		/// </summary>
		public void Dispose()
		{
			if (_clanInfo != null)
			{
				_clanInfo.DisposeClanLogo();
			}
            _members.ForEach(m => Destroy(m.gameObject));
            _members.Clear();
			_destroyed = true;
            if (_getClanInfo != null)
            {
                _getClanInfo.Cancel();
                _getClanInfo = null;
            }
		}

		/// <summary>
		/// Each pending operation is cancelled or stopped and its field nulled, so calling CleanUp
		/// twice is harmless.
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
			if (_logic != null)
			{
                _logic.Data.self.clanRequestIdChanged -= OnClanRequestIdChangedWhileJoining;
                _logic.Data.self.clanRequestIdChanged -= OnClanRequestIdChangedWhileWithdrawing;
                if (_logic.Clan != null)
                {
                    // Mirrors Init's choice: it unsubscribes from whichever of the two events Init
                    // would pick given the current state of requests.
                    if (_logic.Clan.requests != null)
                    {
                        _logic.Clan.requests.ItemChanged -= Reinit;
                    }
                    else
                    {
                        _logic.Clan.requestsChanged -= Reinit;
                    }
                }
				_logic = null;
            }

            if (_clan != null)
            {
                _clan.members.ItemChanged -= OnMemberChanged;
                foreach (var item in _clan.members)
                {
                    item.Value.roleChanged -= OnClanMemberRoleChanged;
                }
            }

			if (_guiManager != null)
			{
				_guiManager.TopChanged -= OnTopChanged;
			}
		}
	}
}
