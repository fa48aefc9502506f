/*
 * Classifies a battle report for social sharing and prepares story data for it. The constructor
 * stores the report and flags, creates a replay story data provider for the report and builds the
 * explicit event data once, choosing a single battle reason from the flags. ShareReplay picks the
 * story text and a default icon from the same flags. It then hands them, with the battle id and
 * the player's name, to FacebookOpenGraph.PostReplayStory. The isAttack argument is accepted but
 * not stored.
 */
using Evtedor.SharedLogic;
using Evtedor.Social;
using lanvetor.evtedor.battleReport;
using UnityEngine;
using ExplicitData = Evtedor.Social.FacebookOpenGraph.ExplicitData;

namespace Evtedor.Gui.Controllers.BattleReports
{
    public class BattleReportPosting
    {
        private readonly ISharedLogic _sharedLogic;
        private readonly BattleReport _battleReport;
        private readonly ReplayStoryDataProvider _storyDataProvider;
        private readonly bool _isNpc;
        private readonly bool _isRevenge;
        private readonly bool _isMine;
        /// <summary>
        /// Built once in the constructor from the flags and never reassigned.
        /// </summary>
        public readonly ExplicitData ExplicitData;

        public BattleReportPosting(ISharedLogic sharedLogic, BattleReport battleReport, bool isNpc, bool isAttack, bool isRevenge, bool isMine)
        {
            this._battleReport = battleReport;
            this._sharedLogic = sharedLogic;
            this._isMine = isMine;
            this._isNpc = isNpc;
            this._isRevenge = isRevenge;

            this._storyDataProvider = new ReplayStoryDataProvider(this._sharedLogic, null, this._battleReport);

            this.ExplicitData = this.CreateExplicitEventData();
        }

        private ExplicitData CreateExplicitEventData()
        {
            ExplicitData.BattleReasonType reason;
            // The flags are checked in priority order: npc beats revenge, revenge beats mine, and
            // a report with none of them set is a player battle.
            if (this._isNpc)
            {
                reason = ExplicitData.BattleReasonType.npc;
            }
            else if (this._isRevenge)
            {
                reason = ExplicitData.BattleReasonType.revenge;
            }
            else if (this._isMine)
            {
                reason = ExplicitData.BattleReasonType.mine;
            }
            else
            {
                reason = ExplicitData.BattleReasonType.player;
            }

            return new ExplicitData
            {
                UI = ExplicitData.UIType.battle_report,
                Reason = reason.ToString()
            };
        }

        public void TryPost()
        {
            Debug.LogError("ShareDialog NotImplemented");
        }

        private void ShareReplay(string userMessage)
        {
            ReplayStoryData data;
            var isDefence = false;
            if (this._isNpc)
            {
                data = this._storyDataProvider.GenerateNpcDesc();
            }
            else if (this._isRevenge)
            {
                data = this._storyDataProvider.GenerateRevengeDesc();
            }
            else
            {
                isDefence = true;
                data = this._isMine ? this._storyDataProvider.GenerateMineDesc() : this._storyDataProvider.GeneratePlayerDesc(false);
            }

            // Example: a revenge report gets default_attack, an npc report gets
            // default_npc_attack, and a mine or player report gets default_defence.
            var iconName = this._isNpc ? "default_npc_attack" : isDefence ? "default_defence" : "default_attack";
            FacebookOpenGraph.PostReplayStory(data.ActionName, data.ObjectName, data.Title, data.Description, data.Icon, iconName, this._battleReport.battleId, this._sharedLogic.Data.self.player.name, this.ExplicitData, userMessage);
        }
    }
}
