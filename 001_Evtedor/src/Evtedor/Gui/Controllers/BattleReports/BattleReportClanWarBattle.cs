/*
 * Fills the detail panel for a clan war battle report: both sides' levels and names, a result
 * icon, colours that depend on whether the player's clan attacked, the squad list, and the damage
 * and points stats. For base battles, the defender's name and level arrive later from an
 * asynchronous clan info request. SetupDefenderClanInfo handles that reply and first checks that
 * the panel still exists. The replay button shows a blocking overlay and starts an HTTP request;
 * both the completion and error handlers remove the overlay before watching the replay or showing
 * an error.
 */
using System.Collections.Generic;
using Elravan.Locale;
using Elravan.Server;
using Evtedor;
using Evtedor.Battle.Initialization;
using Evtedor.Gui;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.SharedLogic;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Extension;
using Evtedor.Utils;
using Evtedor.Views.Behaviours;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.BattleReports
{
    public sealed class BattleReportClanWarBattle : BattleReportInfoBase
    {
        [SerializeField]
        private Text _attackerLevel;

        [SerializeField]
        private Text _attackerName;

        [SerializeField]
        private Text _defenderLevel;

        [SerializeField]
        private Text _defenderName;

        [SerializeField]
        private Text _attackedTitle;

        [SerializeField]
        private Text _squadsTitle;

        [SerializeField]
        private GameObject _squadReportCellPrefab;

        [SerializeField]
        private GameObject _squadReportCellContainer;

        [SerializeField]
        private Image _resultIcon;

        [SerializeField]
        private Image _attackerSlot;

        [SerializeField]
        private Image _defenderSlot;

        [SerializeField]
        private GameObject _revengeBlock;

        [SerializeField]
        private GameObject _replayButton;

        [SerializeField]
        private FacebookButton _shareButton;

        [SerializeField]
        private GameObject _arrowLeft;

        [SerializeField]
        private GameObject _arrowDown;

        [SerializeField]
        private RectTransform _unfinishedBlock;

        private BlockingOverlay _blockingOverlay;

        [SerializeField]
        private List<Stat> _stats;

        [SerializeField]
        private SpritesMap _spritesMap;

        [SerializeField]
        private ColorsMap _colorMap;

        protected override void OnDestroy()
        {
            this._shareButton.Dispose();
            base.OnDestroy();
        }

        private void InitUnfinished()
        {
            // Unfinished battles show a placeholder block in place of the squads and the revenge
            // option.
            this._unfinishedBlock.gameObject.SetActive(true);
            this._squadReportCellContainer.gameObject.SetActive(false);
            this._revengeBlock.gameObject.SetActive(false);
        }

        public override void Init(IGuiManager guiManager, lanvetor.evtedor.battleReport.BattleReport battleReport, ISharedLogic sharedLogic, IDataCenter dataCenter, TouchOutsideHandler touchOutsideHandler, BattleReportCell.CreateInfoMode mode)
        {
            // Must run first, because the code below reads this._battleReport, _sharedLogic,
            // _dataCenter and _mode rather than the parameters.
            base.Init(guiManager, battleReport, sharedLogic, dataCenter, touchOutsideHandler, mode);
            // Levels are stored from zero and shown from one: a stored level of 4 displays as 5.
            this._attackerLevel.text = (this._battleReport.aggressorLevel + 1).ToString();
            this._attackerName.text = this._battleReport.aggressorName;
            bool isOurClanAggressor = this._battleReport.aggressorClanId == this._sharedLogic.Clan.id;
            // A report for which IsCarrierBattle returns true shows the success icon whatever
            // success holds.
            if (this._battleReport.success || this._battleReport.IsCarrierBattle())
            {
                this._resultIcon.sprite = this._spritesMap["succesResult"];
            }
            else
            {
                this._resultIcon.sprite = this._spritesMap["failResult"];
            }
            this.SetColorScheme(isOurClanAggressor);
            if (this._battleReport.type == "clanWarBattleCarrier")
            {
                this._defenderName.text = "carrier".TryGet();
                this._defenderLevel.text = (this._battleReport.targetLevel + 1).ToString();
            }
            else if (this._battleReport.type == "clanWarBattleBase")
            {
                // The defender's clan is the target clan when our clan attacked, and otherwise our
                // own clan, since we were the ones attacked.
                string clanId = isOurClanAggressor ? this._battleReport.targetClanId : this._sharedLogic.Clan.id;
                if (!string.IsNullOrEmpty(clanId))
                {
                    this._dataCenter.ClanManager.GetClanInfo(clanId, true, new System.Action<Models.ClanInfoManager.ClanInfo>(this.SetupDefenderClanInfo), false);
                }
                else
                {
                    // With no clan id to query, the defender slot is hidden; report types other
                    // than the two handled here keep the prefab's defender texts.
                    this._defenderSlot.gameObject.SetActive(false);
                }
            }
            this._revengeBlock.SetActive(this._battleReport.canRevenge);
            this._replayButton.SetActive(this._battleReport.battleId != null);
            // Returning here leaves the squads, arrows, stats and squads title unset for
            // unfinished battles.
            if (battleReport.unfinished != null && battleReport.unfinished.Value)
            {
                this.InitUnfinished();
                return;
            }
            foreach (lanvetor.evtedor.battleReport.SquadReport squadReport in this._battleReport.squads)
            {
                SquadReportCell squadReportCell = this._squadReportCellPrefab.InstantiateInParent<SquadReportCell>(this._squadReportCellContainer.transform, false);
                squadReportCell.Init(squadReport, this._dataCenter, this._sharedLogic);
            }
            // The arrow matches the placement chosen by BattleReportCell: down when the panel sits
            // above a map item, left when it sits beside the row.
            if (this._mode == BattleReportCell.CreateInfoMode.PointAtMapItem)
            {
                this._arrowDown.SetActive(true);
            }
            else
            {
                this._arrowLeft.SetActive(true);
            }
            // _stats needs at least two entries: index 0 is damage and index 1 is points. A
            // missing value shows as 0, with digits grouped by SplitNumber.
            this._stats[0].text.text = "stat_damage".TryGet();
            this._stats[0].image.sprite = this._spritesMap.GetSprite("damage");
            this._stats[0].value.text = Formatter.SplitNumber((long)this._battleReport.damage.GetValueOrDefault());
            this._stats[1].text.text = "stat_points".TryGet();
            this._stats[1].image.sprite = this._spritesMap.GetSprite("points");
            this._stats[1].value.text = Formatter.SplitNumber((long)this._battleReport.points.GetValueOrDefault());
            if (isOurClanAggressor)
            {
                this._squadsTitle.text = "battle_report_info_squads_title_2".TryGet();
            }
        }

        private void SetupDefenderClanInfo(Models.ClanInfoManager.ClanInfo victimClanInfo)
        {
            // The clan info callback can arrive after the panel is destroyed. Unity's overloaded
            // == treats destroyed objects as null, so the method returns in that case.
            if (this == null || base.gameObject == null || this._battleReport == null || this._defenderName == null)
            {
                return;
            }
            Models.ClanInfoManager.ClanMemberInfo clanMemberInfo = null;
            // If the target id is empty or not a member of that clan, the defender fields keep
            // whatever Init or the prefab set.
            if (!string.IsNullOrEmpty(this._battleReport.targetId) && victimClanInfo.memberInfos.ContainsKey(this._battleReport.targetId))
            {
                clanMemberInfo = victimClanInfo.memberInfos[this._battleReport.targetId];
            }
            if (clanMemberInfo != null)
            {
                // The level comes from the member's experience through the shared queries, then is
                // shifted by one like the other levels.
                this._defenderLevel.text = (this._sharedLogic.Queries.GetLevel(clanMemberInfo.playerInfo.Experience) + 1).ToString();
                this._defenderName.text = clanMemberInfo.playerInfo.Name;
            }
        }

        private void SetColorScheme(bool isOurClanAggressor)
        {
            // Our side is always coloured as allies and the other side as enemies. The title and
            // stat labels use the positive colour only when our clan attacked.
            this._attackerSlot.color = (isOurClanAggressor ? this._colorMap["allies"] : this._colorMap["enemies"]);
            this._defenderSlot.color = (isOurClanAggressor ? this._colorMap["enemies"] : this._colorMap["allies"]);
            this._attackedTitle.color = (isOurClanAggressor ? this._colorMap["positiveEvent"] : this._colorMap["nagativeEvent"]);
            foreach (Stat stat in this._stats)
            {
                stat.text.color = (isOurClanAggressor ? this._colorMap["positiveEvent"] : this._colorMap["nagativeEvent"]);
            }
        }

        protected override void InitBattleReportPosting(out bool isNpc, out bool isAttack, out bool isRevenge, out bool isMine)
        {
            isNpc = false;
            isAttack = false;
            isRevenge = false;
            // Never an NPC, attack or revenge post; isMine is true only when the target map is not
            // the player's primary map.
            isMine = (this._battleReport.targetMapId != this._sharedLogic.Data.self.primaryMap);
        }

        public void OnReplayClicked()
        {
            if (!string.IsNullOrEmpty(this._battleReport.battleId))
            {
                // The overlay blocks input until OnReplayLoaded or OnError hides it.
                this._blockingOverlay = BlockingOverlay.ShowConnecting(this._guiManager);
                LoadReplayRequest loadReplayRequest = new LoadReplayRequest(this._battleReport.battleId);
                loadReplayRequest.Complete += this.OnReplayLoaded;
                loadReplayRequest.Error += this.OnError;
                loadReplayRequest.Start();
            }
            else
            {
                // A report without a battle id gets an OK dialog instead of a request.
                SimpleDialog simpleDialog = this._guiManager.ShowDialog<SimpleDialog>(true, false, null, null);
                simpleDialog.InitOkDialog("clan_war_units_badreplay_title", "clan_war_units_badreplay_text", "ok_button", false);
            }
        }

        public void OnPreviewClicked()
        {
            // id.Value throws InvalidOperationException if the report has no id.
            Evtedor.GameStateManager.MapBattleReportPreview(this._battleReport.id.Value, this._battleReport.aggressorMapId);
        }

        private void OnReplayLoaded(HttpRequest request)
        {
            // Both handlers are detached on either outcome, so neither fires again for this
            // request.
            request.Complete -= this.OnReplayLoaded;
            request.Error -= this.OnError;
            if (this._blockingOverlay != null)
            {
                BlockingOverlay.Hide(this._guiManager, false);
            }
            this._blockingOverlay = null;
            IReplayDataProvider replayDataProvider;
            // A returned dialog ends the flow here; only a null result, with replayDataProvider
            // filled, starts the replay.
            SimpleDialog simpleDialog = this._guiManager.DeserializeReplayOrShowDialog(request.ResponseBody, out replayDataProvider);
            if (simpleDialog == null)
            {
                GameStateManager.WatchReplay(this._battleReport, replayDataProvider, null, null, false);
            }
        }

        private void OnError(HttpRequest request)
        {
            request.Complete -= this.OnReplayLoaded;
            request.Error -= this.OnError;
            if (this._blockingOverlay != null)
            {
                BlockingOverlay.Hide(this._guiManager, false);
            }
            this._blockingOverlay = null;
            // The reload-app dialog combines the replay error code with the request's own error
            // code.
            GameStateManager.ReloadAppDialog(new ComplexErrorCode(GameErrorCode.ReplayError, request.ErrorCode), false);
        }

        [System.Serializable]
        public class Stat
        {
            public Text text;

            public Image image;

            public Text value;
        }
    }
}
