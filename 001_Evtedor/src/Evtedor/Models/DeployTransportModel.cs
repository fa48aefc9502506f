/*
 * Model for the deploy transport map item, which follows the player's remaining clan war attacks
 * and the war stage. If no clan is loaded it waits for one. It then subscribes to the player's war
 * member record, the player's hero boost consumables and the clan's war or war stage, and turns
 * those changes into TransportsCountChanged and WarChanged. A cooldown strategy runs during the
 * first war period when no transports remain. Dispose detaches every subscription it made.
 */
using Elravan.Common;
using Evtedor.Extension;
using Evtedor.Models.MapItemTickStateStrategies;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Models
{
    public class DeployTransportModel : MapItemModel<DeployTransportDef, DeployTransportLevelDef>
    {
        /// <summary>
        /// Last count reported through TransportsCountChanged. It starts at 0, so the first nonzero
        /// count raises the event.
        /// </summary>
        private int _transportCount;
        private ClanData _clan;
        private ClanWarData _war;
        private ClanWarMember _warMember;
        private ClanMember _clanMember;

        public DeployTransportModel(MapItem item, DeployTransportDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler, ObstaclesController obstaclesController, IDataCenter dataCenter) 
            : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter) 
        {
            if (_sharedLogic.Clan == null)
            {
                _sharedLogic.ClanChanged += OnClanInited;
            }
            else
            {
                OnClanInited(_sharedLogic.Clan);
            }
        }

        public override bool IsBeyondMap => true;

        public event System.Action WarChanged;
        public event System.Action<int> TransportsCountChanged;

        /// <summary>
        /// Runs once a clan exists and then unsubscribes from ClanChanged. With no current war it
        /// waits for warChanged. With a war it sets up the cooldown strategy and follows the war's
        /// stage changes.
        /// </summary>
        private void OnClanInited(ClanData clan)
        {
            if (clan == null)
                return;

            _sharedLogic.ClanChanged -= OnClanInited;

            ClanWarMember member;
            ClanMember clanMember;
            string userId = _sharedLogic.Data.self.userId;

            if (_sharedLogic.Clan.war != null && _sharedLogic.Clan.war.members.TryGetValue(userId, out member))
            {
                member.attacksUsedChanged += OnAttacksUsedChanged;
                _warMember = member;
            }

            if (_sharedLogic.Clan.members.TryGetValue(userId, out clanMember) && clanMember.clanHeroBoostConsumables!=null)
            {
                clanMember.clanHeroBoostConsumables.ItemChanged += OnAttackMaterialsChanged;
                _clanMember = clanMember;
            }

            _clan = clan;

            if (clan.war == null)
            {
                clan.warChanged += OnClanWarChanged;
            }
            else
            {
                InitDeployCooldownStrategy();
                clan.war.stageChanged += OnClanWarStateChanged;
                _war = clan.war;
            }
        }

        /// <summary>
        /// Replaces any existing ticking strategy. A new DeployCooldownStrategy is created only
        /// when Available is true, the war is in its first period and no transports remain, using
        /// the firstPeriod stage duration. Otherwise no strategy is left in place.
        /// </summary>
        private void InitDeployCooldownStrategy()
        {
            DisposeTickingStateStrategy(ref _tickingStateStrategy);

            if (!Available) return;

            if (_sharedLogic.Clan.war.IsFirstPeriod() && TransportsCount <= 0)
            {
                _tickingStateStrategy = new DeployCooldownStrategy((int)_sharedLogic.Defs.clanWar.stageDurations["firstPeriod"], _sharedLogic);
            }
        }

        private void OnAttacksUsedChanged(int attacksUsed)
        {
            UpdateTransportCount();
        }

        private void OnAttackMaterialsChanged(string consumableId, int? count)
        {
            UpdateTransportCount();
        }

        /// <summary>
        /// Raises TransportsCountChanged only when the remaining attack count differs from the last
        /// reported one.
        /// </summary>
        private void UpdateTransportCount()
        {
            var newTransportCount = TransportsCount;

            if (_transportCount != newTransportCount)
            {
                _transportCount = newTransportCount;
                TransportsCountChanged?.Invoke(_transportCount);
            }
        }

        /// <summary>
        /// When a war appears, hooks its stage and the player's war member record, then rebuilds
        /// the cooldown strategy. WarChanged is raised even when the new war is null.
        /// </summary>
        private void OnClanWarChanged(ClanWarData war)
        {
            if (war != null)
            {
                war.stageChanged += OnClanWarStateChanged;
                _war = war;

                ClanWarMember member;
                if (war.members.TryGetValue(_sharedLogic.Data.self.userId, out member))
                {
                    member.attacksUsedChanged += OnAttacksUsedChanged;
                    _warMember = member;
                }

                InitDeployCooldownStrategy();
            }

            WarChanged?.Invoke();
        }

        private void OnClanWarStateChanged(ClanWarStage a)
        {
            InitDeployCooldownStrategy();
            
            WarChanged?.Invoke();
        }
        
        /// <summary>
        /// True only when there is a clan, a clan map and a current war, and the player is a member
        /// of that war.
        /// </summary>
        public bool Available => _sharedLogic.Clan != null && _sharedLogic.Clan.map != null && _sharedLogic.Clan.war != null && _sharedLogic.Clan.war.members.ContainsKey(_sharedLogic.Data.self.userId);

        public int TransportsCount => _dataCenter.ClanManager.GetRemainingAttacks(_sharedLogic.Data.self.userId);
        
        /// <summary>
        /// Clears both events and detaches each handler attached above, before the base disposal
        /// runs.
        /// </summary>
        public override void Dispose()
        {
            WarChanged = null;

            TransportsCountChanged = null;

            _sharedLogic.ClanChanged -= OnClanInited;

            if (_clan != null)
                _clan.warChanged -= OnClanWarChanged;

            if (_war != null)
                _war.stageChanged -= OnClanWarStateChanged;

            if (_warMember != null)
                _warMember.attacksUsedChanged -= OnAttacksUsedChanged;

            if (_clanMember != null && _clanMember.clanHeroBoostConsumables != null)
                _clanMember.clanHeroBoostConsumables.ItemChanged -= OnAttackMaterialsChanged;

            base.Dispose();
        }
    }
}
