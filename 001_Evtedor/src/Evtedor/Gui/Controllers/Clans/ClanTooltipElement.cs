/*
 * Gives a clan member row a tooltip with actions on that member: visiting their map, toggling
 * whether they take part in clan wars, and removing them from the clan. CreateButtons picks which
 * actions appear based on the viewer's own role and on whether the row's user is in the viewer's
 * clan. Role and war state come from the live shared logic clan when possible, and otherwise from
 * the values passed through SetUserRole and SetUserSkipWarsState. Each action confirms through a
 * dialog, sends a server command and, on completion, calls the refresh callback given to
 * SetCallBacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Gui.Data;
using Elravan.Auth;
using Elravan.Locale;
using static Evtedor.Models.ClanInfoManager;
using lanvetor.evtedor.clanData;
using Elravan.Server;
using UnityEngine.UI;
using Evtedor.Clans.Data;
using Evtedor.Clan;

namespace Evtedor.Gui.Controllers.Clans
{
	public abstract class ClanTooltipElement : GuiController
	{
		protected string OwnUserId { get { return _logic.Data.self.userId; } }
		
		[SerializeField]
		ButtonHelpTooltip _tooltip = null;
		
		private	Action _updateParentContent = null;
		private Action _closeParentDialog = null;

		private ClanMemberRole _userRole;
		private ClanMemberData.SkipWarsState _skipWarsState;

		/// <summary>
		/// If the viewer is not in the clan member map, member stays null, and that null is what
		/// ClanMemberRole.Create receives.
		/// </summary>
		protected ClanMemberRole GetOwnUserRole()
		{
			ClanMember member;
			_logic.Clan.members.TryGetValue(OwnUserId, out member);
			return ClanMemberRole.Create(member);
		}

		abstract public string GetMapId();
		abstract public string GetUserId();
		abstract public string GetName();

		[SerializeField]
		protected Image _slotImage;

		[SerializeField]
		protected SpritesMap _spritesMap;
		[SerializeField]
		protected ColorsMap _colorsMap;

		protected void SetColorScheme(string userId)
		{
			_slotImage.color = _logic.Data.self.userId == userId ? _colorsMap["self"] : _colorsMap["other"];
		}

		/// <summary>
		/// Returns true only when a clan is loaded and the row's user is in its member map. The
		/// found record, or null, is returned through OutUser.
		/// </summary>
		protected bool IsOwnClanMember(out ClanMember OutUser)
		{
			if (_logic.Clan == null) {
				OutUser = null;
				return false;
			}
			ClanMember member;
            _logic.Clan.members.TryGetValue(GetUserId(), out member);
			OutUser = member;
			return (member != null);
		}

		/// <summary>
		/// Members of the viewer's clan take their role from the live clan state; anyone else falls
		/// back to the role set through SetUserRole.
		/// </summary>
		protected ClanMemberRole GetElementUserRole()
		{
			ClanMember ownClanMember = null;
			if (IsOwnClanMember(out ownClanMember))
			{
				return ClanMemberRole.Create(ownClanMember);
			}
			return _userRole;
		}

		protected ClanMemberData.SkipWarsState GetElementUserSkipWarsState()
		{
			ClanMember ownClanMember = null;
			if (IsOwnClanMember(out ownClanMember))
			{
				return ClanMemberData.ParseSkipWarsState( ownClanMember.skipWarsState );
			}
			return _skipWarsState;
		}

		/// <summary>
		/// Participate and ParticipateNext both count as taking part; every other state counts as
		/// not taking part.
		/// </summary>
		private bool CheckClanWarsEnabled()
		{
			ClanMemberData.SkipWarsState currentSkipWarsState = GetElementUserSkipWarsState();
			return currentSkipWarsState == ClanMemberData.SkipWarsState.Participate || currentSkipWarsState == ClanMemberData.SkipWarsState.ParticipateNext;
		}

		/// <summary>
		/// Registers this controller and a fresh view-model factory with the data center, then
		/// attaches a GuiControllerViewModel built by that factory.
		/// </summary>
		public virtual void SetEnvironment(IDataCenter dataCenter, IGuiManager guiManager, ISharedLogic sharedLogic)
		{		
			dataCenter.ShareContainer(this);
			var container = new ViewModelFactory();
			dataCenter.ShareContainer(container);
			SetViewModel(container.CreateViewModel(typeof(GuiControllerViewModel)), true);
		}

		public void SetUserRole(ClanMemberRole userRole)
		{
			_userRole = userRole;
		}

		public void SetUserSkipWarsState(ClanMemberData.SkipWarsState skipWarsState)
		{
			_skipWarsState = skipWarsState;
		}

		public void SetCallBacks(Action updateParentContentAction, Action closeParentDialogAction)
		{
			_updateParentContent = updateParentContentAction;
			_closeParentDialog = closeParentDialogAction;
		}

		protected void CreateButtons()
		{
			if (_tooltip == null)
				return;

			// The tooltip stays enabled only if the row belongs to someone else and at least one
			// action button is added. The viewer's own row, and rows with no permitted actions,
			// end with the tooltip disabled.
			_tooltip.enabled = true;
			var user = _logic.Data.self;
			if (user.userId != this.GetUserId())
			{
				List<ButtonCallbackEntry> tooltipButtons = new List<ButtonCallbackEntry>();
				if (!String.IsNullOrEmpty(GetMapId()))
				{
					tooltipButtons.Add(new ButtonCallbackEntry(Locale.TryGet("chat_button_visit"), OnVisit));
				}

				ClanMember clanMember = null;
				if (IsOwnClanMember(out clanMember))
				{
					if (GetOwnUserRole().CanChangeSkipWarsState())
					{
						// The button offers the opposite of the current state, so a member who is
						// currently out of the wars gets the warring label and the last argument
						// is true.
						bool willParticipate = !CheckClanWarsEnabled();
						tooltipButtons.Add(new ButtonCallbackEntry(Locale.TryGet( willParticipate ? "clan_button_warring" : "clan_button_not_warring" ), OnChangeSkipWarsState, 
						                                           null, "orange", willParticipate));
					}					
				}				
				
				if (IsOwnClanMember(out clanMember))
				{
					if (GetOwnUserRole().CanRemove(GetElementUserRole()))
					{
						tooltipButtons.Add(new ButtonCallbackEntry(Locale.TryGet("clan_button_remove_member"), OnRemove, null, "red"));
					}
				}

				if (tooltipButtons.Count > 0)
				{
					// The buttons reach the tooltip only when it is created, through this handler.
					_tooltip.OnTooltipCreated += (HelpTooltip tooltip) => 
					{
						tooltip.GetTooltipBehaviour<ClanMemberTooltip>().Init(this.GetName(), null, tooltipButtons);
					};

					return;
				}

			}
			_tooltip.enabled = false;
		}

		private void OnChangeSkipWarsState()
		{
			if (_tooltip != null) {
				_tooltip.Close();
			}
			// The confirmation dialog opens only when the clan manager reports that the war state
			// can be changed now.
			if (_dataCenter.ClanManager.CheckCanChangeSkipWarState()) {
				DoTryChangeSkipWarsState();
			}
		}

		private void DoTryChangeSkipWarsState()
		{
			var dialog = _guiManager.ShowDialog<SimpleDialog>();

			// Computed before confirmation, so the same next state names both the confirmation
			// text and, after completion, the warning text.
			var nextSkipWarsState = ClanMemberData.GetNextSkipWarsState( _logic.Clan, _logic.TimeProvider, GetUserId(), CheckClanWarsEnabled() );


			ISharedLogic logic = _logic;
			IGuiManager gui = _guiManager;


			Action okCallback = () => {
				// Sends the participation flag as read at the moment of confirmation, together
				// with the current time, and blocks the UI until the command finishes.
				ServerCommandTask command = logic.ServerCommands.ChangeMemberSkipClanWarsValue(GetUserId(), CheckClanWarsEnabled(), logic.TimeProvider.GetTime());


				GuiManagerTools.ShowTaskBlockingOverlay(gui, command);
				command.Complete += (
					IProcessingTask processingTask) =>
				{
					OnMemberChanged(GetUserId(), null);
					gui.ShowWarning(Locale.TryGet("clan_war_member_" + nextSkipWarsState, GetName()));
				};
			};
			dialog.InitYesNoDialogWithArgs("attention", Locale.TryGet("clan_war_member_will_" + nextSkipWarsState.ToString(), GetName()), "continue_button", "cancel_button");
			dialog.OnYesCallback += okCallback;
		}




		void OnVisit()
		{
			if (_tooltip != null)
				_tooltip.Close();
			if (_closeParentDialog != null)
				_closeParentDialog();

			GameStateManager.MapVisitPreview(GetMapId(), GetUserId());
		}

		void OnRemove()
		{
			if (_tooltip != null)
				_tooltip.Close();

			Action callback = () => 
			{
				var task = _logic.ServerCommands.RemoveClanMember(GetUserId());
				task.Complete += (
					IProcessingTask processingTask) => 
				{
					OnMemberChanged(GetUserId(), null);
				};
				task.Error += OnClanCommandError;
			};

			var dialog = _guiManager.ShowDialog<SimpleDialog>();

			// For a member in the current war, the yes and no slots show cancel and continue, so
			// removal is attached to the no callback, which is the continue choice. Otherwise
			// removal follows the yes answer.
			ClanWarMember member;
			if (_logic.Clan.war != null && _logic.Clan.war.members.TryGetValue(GetUserId(), out member))
			{
				dialog.InitYesNoDialogWithArgs("clan_remove_member_warring_title", "clan_war_remove_member_warring_text", "cancel_button", "continue_button");
				dialog.OnNoCallback += callback;
			}
			else
			{
				dialog.InitYesNoDialog("clan_remove_member_warring_title", "clan_remove_member_warring_text", "yes_button", "no_button");
				dialog.OnYesCallback += callback;
			}
		}

		void OnMemberChanged(string userId, ClanMember member)
		{
			if (_updateParentContent != null)
				_updateParentContent();
		}

		void OnClanCommandError(IProcessingTask task)
		{
			// ClanRemoved closes the parent dialog. MinLevel, MinRating and MaxMembers fetch fresh
			// clan info and open the clan info dialog on its member list, with a close action that
			// leads to the clans top. Other codes are ignored.
			var errorCode = task.Result.Message;
			if (errorCode == "ClanRemoved") {
				if (_closeParentDialog != null)
					_closeParentDialog();
			}
			else if (errorCode == "MinLevel" || errorCode == "MinRating" || errorCode == "MaxMembers")
			{
				_dataCenter.ClanManager.GetClanInfo(_logic.Clan.id, false, (Evtedor.Models.ClanInfoManager.ClanInfo info) =>
				                    {
					_guiManager.TryGet<ClanInfoDialog>((ClanInfoDialog d) =>
						{
							d.Init(info.clanData, () => 
							{
								d.Close();
								TopDialog.ShowClansTop(_guiManager);
							});
							d.OnMembersClicked();
						});
				}, true);
			}
		}

		protected override void OnDispose()
		{
			// Dropping the callbacks keeps a disposed row from reaching back into its parent
			// window.
			base.OnDispose();
			_updateParentContent = null;
			_closeParentDialog = null;
		}
	}
}
