/*
 * Fills a battle report info panel announcing a clan war started by an aggressor clan. After the
 * shared base setup, it turns on a pointer arrow chosen by the display mode, then shows the
 * aggressor's logo, name and three labelled stats read from the report. The scout action closes
 * the info panels on the main carrier screen. It then asks the clan manager for the aggressor
 * clan's info and opens a clan info dialog when that data arrives. All four posting flags are
 * false, so the shared posting helper classifies the report as a plain player battle.
 */
using System;
using System.Collections.Generic;
using Elravan.Locale;
using Evtedor.Clans;
using Evtedor.Gui.Controllers.Clans;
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
    public sealed class BattleReportClanWarBegin : BattleReportInfoBase
    {
        /// <summary>
        /// One label and value pair of text fields; Init writes entries 0 to 2, so the serialized
        /// list needs at least three entries.
        /// </summary>
        [Serializable]
        public class Stat
        {
            public Text text;
            public Text value;
        }

        [SerializeField]
        private GameObject _arrowLeft;

        [SerializeField]
        private GameObject _arrowDown;

        [SerializeField]
        private Text _clanName;

        [SerializeField]
        private ClanLogoRenderer _clanLogo;

        [SerializeField]
        private List<Stat> _stats;

        public override void Init(IGuiManager guiManager, BattleReport battleReport, ISharedLogic sharedLogic, IDataCenter dataCenter, TouchOutsideHandler touchOutsideHandler, BattleReportCell.CreateInfoMode mode)
        {
            base.Init(guiManager, battleReport, sharedLogic, dataCenter, touchOutsideHandler, mode);

            // Exactly one arrow is switched on: the downward one when the panel points at a map
            // item, and the left one for every other mode.
            if (this._mode == BattleReportCell.CreateInfoMode.PointAtMapItem)
            {
                this._arrowDown.SetActive(true);
            }
            else
            {
                this._arrowLeft.SetActive(true);
            }

            // A missing logo value falls back to the default of its underlying type before the
            // cast to ClanLogo.
            this._clanLogo.Init((ClanLogo) this._battleReport.aggressorLogo.GetValueOrDefault(), this._sharedLogic.Defs.clan);
            this._clanName.text = this._battleReport.aggressorName;

            this._stats[0].text.text = Locale.TryGet("stat_level");
            // The level computed from the aggressor's experience is shown one higher, so a
            // computed level of 0 reads as 1; missing experience counts as its default value.
            this._stats[0].value.text = (this._dataCenter.ClanManager.GetLevel(this._battleReport.aggressorExp.GetValueOrDefault()) + 1).ToString();

            this._stats[1].text.text = Locale.TryGet("stat_members_count");
            this._stats[1].value.text = this._battleReport.aggressorMembersCount.GetValueOrDefault().ToString();

            this._stats[2].text.text = Locale.TryGet("stat_rating");
            this._stats[2].value.text = this._battleReport.aggressorRating.ToString();
        }

        protected override void InitBattleReportPosting(out bool isNpc, out bool isAttack, out bool isRevenge, out bool isMine)
        {
            isNpc = isAttack = isRevenge = isMine = false;
        }

        public void OnScout()
        {
            this._guiManager.TryGet<ScreenCarrierMain>(screen =>
            {
                screen.CloseInfoPanels();
            });
            // The dialog opens only inside the callback, once info for the aggressor's clan id has
            // come back.
            this._dataCenter.ClanManager.GetClanInfo(this._battleReport.aggressorClanId, false, info =>
            {
                this._guiManager.ShowDialog<ClanInfoDialog>().Init(info.clanData, null, 0);
            });
        }
    }
}
