/*
 * Fills the panel for a report whose revenge succeeded, showing the enemy's level, rating and
 * name. Init always passes PointAtPanel to the base, so the stored mode is never PointAtMapItem
 * and the left arrow is the one shown. The posting flags mark it as a revenge attack.
 */
using System;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.battleReport;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.BattleReports
{
    public sealed class BattleReportInfoRevenged : BattleReportInfoBase
    {
        [SerializeField]
        private GameObject _arrowLeft;

        [SerializeField]
        private GameObject _arrowDown;

        [SerializeField]
        private Text _enemyLevel;

        [SerializeField]
        private Text _enemyRating;

        [SerializeField]
        private Text _enemyName;

        public override void Init(IGuiManager guiManager, BattleReport battleReport, ISharedLogic sharedLogic, IDataCenter dataCenter, TouchOutsideHandler touchOutsideHandler, BattleReportCell.CreateInfoMode mode)
        {
            base.Init(guiManager, battleReport, sharedLogic, dataCenter, touchOutsideHandler, BattleReportCell.CreateInfoMode.PointAtPanel);

            // A report without a successful revenge, or with that value missing, is rejected with
            // an exception before any text is filled.
            if (!this._battleReport.successfullRevenge.GetValueOrDefault())
            {
                throw new Exception("Revenge report must only be created when (successfullRevenge == true)");
            }

            if (this._mode == BattleReportCell.CreateInfoMode.PointAtMapItem)
            {
                this._arrowDown.SetActive(true);
            }
            else
            {
                this._arrowLeft.SetActive(true);
            }

            // The level is shown as stored, without adding one.
            this._enemyLevel.text = this._battleReport.aggressorLevel.ToString();
            this._enemyRating.text = this._battleReport.aggressorRating.ToString();
            this._enemyName.text = this._battleReport.aggressorName;
        }

        protected override void InitBattleReportPosting(out bool isNpc, out bool isAttack, out bool isRevenge, out bool isMine)
        {
            isNpc = false;
            isAttack = true;
            isRevenge = true;
            isMine = false;
        }
    }
}
