/*
 * Drives the clan war matchmaking panel: it reads the clan's incoming invitation, sent invitation
 * and enemy-search time, and shows one of three button layouts. Init stores the clan, time source,
 * war definition and data center, subscribes to clan changes and server command errors, and works
 * out the user's role. Each of those events calls Reset, which rebuilds the label, the buttons and
 * the pending yes and no actions. The click methods check the role first and then run the pending
 * action, which clears itself after use, so a second click does nothing until the next Reset.
 * Dispose drops every handler and subscription.
 */
using System;
using System.Linq;
using Elravan.Common;
using Locale = Elravan.Locale;
using Evtedor.Clan;
using Evtedor.Clans.Data;
using Evtedor.Gui;
using Evtedor.Services.ModelServices;
using Evtedor.Utils.GuiEffect;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    public class ScreenCarrierMainMatchmakingPanel : MonoBehaviour, IDisposable
    {
        [SerializeField]
        private Text _label;
        [SerializeField]
        private Button _yesButton;
        [SerializeField]
        private Text _yesButtonLabel;
        [SerializeField]
        private Button _noButton;
        [SerializeField]
        private Text _noButtonLabel;

        /// <summary>
        /// Pending click actions set by Reset; null means the click does nothing. Each one clears
        /// itself through InvokeOnce after it raises its event.
        /// </summary>
        private Action _yesAction;
        private Action _noAction;

        private ClanData _clan;
        private ClanMemberRole _role;
        private TimeProvider _timeProvider;
        private lanvetor.evtedor.defData.ClanWarDef _warDef;
        private IDataCenter _dataCenter;

        public event Action NotEnoughMembers;
        public event Action NotEnoughRole;
        public event Action StartMatchmakingClick;
        public event Action StopMatchmakingClick;

        public void Init(ClanData clan, 
                         TimeProvider timeProvider, 
                         string userId, 
                         ClanWarDef warDef, 
                         IDataCenter dataCenter)
        {
            _clan = clan;
            _timeProvider = timeProvider;
            _warDef = warDef;
            _dataCenter = dataCenter;

            // Removing before adding keeps a single subscription per handler when Init runs again
            // on the same clan.
            _clan.findingEnemyChanged -= OnFindingEnemyChanged;
            _clan.findingEnemyChanged += OnFindingEnemyChanged;
            _clan.warInvitationChanged -= OnClanWarInvitationChanged;
            _clan.warInvitationChanged += OnClanWarInvitationChanged;
            _clan.sentWarInvitationChanged -= OnClanWarInvitationChanged;
            _clan.sentWarInvitationChanged += OnClanWarInvitationChanged;

            _dataCenter.ServerCommandsManager.OnError -= OnServerCommandError;
            _dataCenter.ServerCommandsManager.OnError += OnServerCommandError;

            // If userId is not among the members, TryGetValue leaves member null and the role is
            // created from null.
            ClanMember member = null;
            _clan.members.TryGetValue(userId, out member);
            _role = ClanMemberRole.Create(member);

            Reset();
        }

        private void OnClanWarInvitationChanged(ClanWarInvitation a)
        {
            Reset();
        }

        private void OnFindingEnemyChanged(double? a)
        {
            Reset();
        }

        private void OnServerCommandError(string error)
        {
            Reset();
        }

        /// <summary>
        /// Picks a layout by priority: an incoming invitation that has not expired wins, then an
        /// active enemy search or a pending sent invitation, and otherwise the idle start layout.
        /// The time comparisons are strict, so at exactly the expiry time the invitation counts as
        /// expired.
        /// </summary>
        private void Reset()
        {
            // Both actions are cleared first, so each layout offers only the actions it sets
            // below.
            _noAction = _yesAction = null;

            _label.text = Locale.Locale.TryGet("clan_war_title");

            var currentTime = _timeProvider.GetTime();

            if (_clan.warInvitation != null && currentTime < _clan.warInvitation.expireTime)
            {
                // Incoming invitation: yes raises StartMatchmakingClick and no raises
                // StopMatchmakingClick, and the label keeps the war title.
                _yesButton.gameObject.SetActive(true);
                _yesAction = () => InvokeOnce(StartMatchmakingClick, ref _yesAction);
                _yesButtonLabel.text = Locale.Locale.TryGet("yes_button");
                _noButton.gameObject.SetActive(true);
                _noAction = () => InvokeOnce(StopMatchmakingClick, ref _noAction);
                _noButtonLabel.text = Locale.Locale.TryGet("no_button");
            }
            else if ((_clan.findingEnemy.HasValue && currentTime < _clan.findingEnemy.Value) ||
                (_clan.sentWarInvitation != null && currentTime < _clan.sentWarInvitation.expireTime))
            {
                // Search or sent invitation in progress: only a cancel button is shown, and it
                // raises StopMatchmakingClick.
                _label.text = Locale.Locale.TryGet("clan_matchmaking_hint");
                _yesButton.gameObject.SetActive(false);
                _noButton.gameObject.SetActive(true);
                _noButtonLabel.text = Locale.Locale.TryGet("cancel_button");
                _noAction = () => InvokeOnce(StopMatchmakingClick, ref _noAction);
            }
            else
            {
                _noButton.gameObject.SetActive(false);
                _yesButton.gameObject.SetActive(true);
                _yesButtonLabel.text = Locale.Locale.TryGet("start_button");
                // The member count is taken at click time, not at Reset: members whose skip-wars
                // state is Participate or SkipNext count. For example, 3 Participate, 1 SkipNext
                // and 2 others give 4; with minMembersCount 5 the click raises NotEnoughMembers,
                // and the action stays set so the user can retry.
                _yesAction = () => {
                    var membersCount = _clan.members.Count(z => 
                        ClanMemberData.ParseSkipWarsState(z.Value.skipWarsState) == ClanMemberData.SkipWarsState.Participate
                        || ClanMemberData.ParseSkipWarsState(z.Value.skipWarsState) == ClanMemberData.SkipWarsState.SkipNext);
                    if (membersCount >= _warDef.minMembersCount)
                        InvokeOnce(StartMatchmakingClick, ref _yesAction);
                    else
                        if (NotEnoughMembers != null) NotEnoughMembers();
                };
            }

            UpdateButton(_yesButton.gameObject);
            UpdateButton(_noButton.gameObject);
        }

        /// <summary>
        /// Greys out an active button when too few members qualify or the role cannot manage war,
        /// using the same count as the start action. Hidden buttons are left alone.
        /// </summary>
        private void UpdateButton(GameObject button)
        {
            if (!button.activeSelf)
                return;

            var membersCount = _clan.members.Count(z => 
                        ClanMemberData.ParseSkipWarsState(z.Value.skipWarsState) == ClanMemberData.SkipWarsState.Participate
                        || ClanMemberData.ParseSkipWarsState(z.Value.skipWarsState) == ClanMemberData.SkipWarsState.SkipNext);
            if (membersCount < _warDef.minMembersCount)
                GuiEffect.Desaturate(button, this);
            else if (_role.CanManageWar())
                GuiEffect.Reset(button, this);
            else
                GuiEffect.Desaturate(button, this);
        }

        /// <summary>
        /// Raises cb if anyone is subscribed, then clears the given action field, so the action
        /// runs at most once per Reset.
        /// </summary>
        private void InvokeOnce(Action cb, ref Action link)
        {
            if (cb != null)
                cb();
            link = null;
        }

        /// <summary>
        /// The role check comes before the action, so a user without war rights gets NotEnoughRole
        /// even when the member count is also too low.
        /// </summary>
        public void YesButtonClick()
        {
            if (!_role.CanManageWar())
            {
                if (NotEnoughRole != null) NotEnoughRole();
                return;
            }

            if (_yesAction != null) _yesAction();
        }

        public void NoButtonClick()
        {
            if (!_role.CanManageWar())
            {
                if (NotEnoughRole != null) NotEnoughRole();
                return;
            }

            if (_noAction != null) _noAction();
        }

        /// <summary>
        /// The null checks let Dispose run even if Init never ran. Clearing the events drops all
        /// outside subscribers.
        /// </summary>
        public void Dispose()
        {
            _yesAction = null;
            _noAction = null;

            NotEnoughRole = null;
            NotEnoughMembers = null;
            StartMatchmakingClick = null;
            StopMatchmakingClick = null;

            if (_dataCenter != null)
            {
                _dataCenter.ServerCommandsManager.OnError -= OnServerCommandError;
            }
            
            if (_clan != null)
            {
                _clan.findingEnemyChanged -= OnFindingEnemyChanged;
                _clan.warInvitationChanged -= OnClanWarInvitationChanged;
                _clan.sentWarInvitationChanged -= OnClanWarInvitationChanged;
            }
        }

    }
}
