/*
 * Fills the panel for a battle against an NPC cell: the lost rating, the current attack price and
 * a pointer arrow chosen by mode. When the cell was taken over through a successful revenge, a
 * notice replaces the price, preview and attack controls. The attack price is refreshed on each
 * player level change through a subscription made in Init and dropped in OnDestroy. Scouting and
 * attacking both look up the target cell's map id among the player's open global map cells and
 * pass it to the game state manager. The posting flags mark the report as an NPC attack.
 */
using Elravan.Locale;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.battleReport;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.BattleReports
{
    public sealed class BattleReportInfoNpc : BattleReportInfoBase
    {
        [SerializeField]
        private Text _ratingLost;

        [SerializeField]
        private Text _attackPriceButtonText;

        [SerializeField]
        private GameObject _previewButton;

        [SerializeField]
        private GameObject _attackButton;

        [SerializeField]
        private GameObject _arrowLeft;

        [SerializeField]
        private GameObject _arrowDown;

        [SerializeField]
        private Text _takeoverNotice;

        public override void Init(IGuiManager guiManager, BattleReport battleReport, ISharedLogic sharedLogic, IDataCenter dataCenter, TouchOutsideHandler touchOutsideHandler, BattleReportCell.CreateInfoMode mode)
        {
            base.Init(guiManager, battleReport, sharedLogic, dataCenter, touchOutsideHandler, mode);
            this._ratingLost.text = this._battleReport.lostRating.ToString();

            // Called once directly so the price shows before any level change happens.
            this.OnPlayerLevelChanged(this._dataCenter.PlayerModel.Level);
            this._dataCenter.PlayerModel.LevelChanged += OnPlayerLevelChanged;
            if (this._mode == BattleReportCell.CreateInfoMode.PointAtMapItem)
            {
                this._arrowDown.SetActive(true);
            }
            else
            {
                this._arrowLeft.SetActive(true);
            }

            // A missing value counts as false, so the attack controls stay visible.
            if (this._battleReport.successfullRevenge.GetValueOrDefault())
            {
                this._attackPriceButtonText.gameObject.SetActive(false);
                this._previewButton.SetActive(false);
                this._attackButton.SetActive(false);
                this._takeoverNotice.gameObject.SetActive(true);
                this._takeoverNotice.text = Locale.TryGet("npc_takeovered");
            }
        }

        /// <summary>
        /// Prefers the cell's player map id and falls back to its NPC map id when the player map id
        /// is null.
        /// </summary>
        private string GetTargetMapId(string cellId)
        {
            var cell = this._sharedLogic.Data.self.globalMap.openCells[cellId];
            return cell.playerMapId != null ? cell.playerMapId : cell.npcMapId;
        }

        public void OnScouting()
        {
            GameStateManager.MapCellPreview(this._battleReport.targetCellId, GetTargetMapId(this._battleReport.targetCellId));
        }

        public void OnAttack()
        {
            GameStateManager.StartCellBattle(this._battleReport.targetCellId, GetTargetMapId(this._battleReport.targetCellId));
        }

        protected override void InitBattleReportPosting(out bool isNpc, out bool isAttack, out bool isRevenge, out bool isMine)
        {
            isNpc = true;
            isAttack = true;
            isRevenge = false;
            isMine = false;
        }

        /// <summary>
        /// The level argument is unused; the price is read fresh from the player model's
        /// AttackCost.
        /// </summary>
        private void OnPlayerLevelChanged(int level)
        {
            this._attackPriceButtonText.text = Formatter.SplitNumber(this._dataCenter.PlayerModel.AttackCost);
        }

        protected override void OnDestroy()
        {
            // Unsubscribes before the base cleanup, so the player model no longer calls into this
            // destroyed panel.
            this._dataCenter.PlayerModel.LevelChanged -= OnPlayerLevelChanged;
            base.OnDestroy();
        }
    }
}
