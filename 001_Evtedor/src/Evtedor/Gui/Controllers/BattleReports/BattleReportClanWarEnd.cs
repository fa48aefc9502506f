/*
 * Fills the panel shown when a clan war ends, comparing the two sides stored in the report's two
 * clan war info records. Awake maps resource keys to their text fields. Init then writes both war
 * scores, three side-by-side stats and the five resource amounts looked up by those keys, and
 * turns on one pointer arrow by mode. The posting flags mark the report as mine only when its
 * target map differs from the player's primary map. The goto action sends the player home through
 * the game state manager.
 */
using System;
using System.Collections.Generic;
using Elravan.Locale;
using Evtedor.Configuration;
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
    public sealed class BattleReportClanWarEnd : BattleReportInfoBase
    {
        /// <summary>
        /// One row holding the first side's value, a label and the second side's value; Init writes
        /// rows 0 to 2, so at least three are needed.
        /// </summary>
        [Serializable]
        public class Stat
        {
            public Text value1;
            public Text text;
            public Text value2;
        }

        [SerializeField]
        private Text _score1;

        [SerializeField]
        private Text _score2;

        [SerializeField]
        private Text _valueWood;

        [SerializeField]
        private Text _valueProduct;

        [SerializeField]
        private Text _valueBucks;

        [SerializeField]
        private Text _valueStone;

        [SerializeField]
        private Text _valueIron;

        [SerializeField]
        private GameObject _gotoButton;

        [SerializeField]
        private GameObject _arrowLeft;

        [SerializeField]
        private GameObject _arrowDown;

        [SerializeField]
        private List<Stat> _stats;

        /// <summary>
        /// Maps each resource key to the text that shows its amount; it is filled in Awake and
        /// walked in Init, so it must be built before Init runs.
        /// </summary>
        private Dictionary<string, Text> _resources;

        private BlockingOverlay _blockingOverlay;

        private void Awake()
        {
            this._resources = new Dictionary<string, Text>();
            this._resources["product"] = this._valueProduct;
            this._resources["bucks"] = this._valueBucks;
            this._resources["wood"] = this._valueWood;
            this._resources["stone"] = this._valueStone;
            this._resources["iron"] = this._valueIron;
        }
        
        public override void Init(IGuiManager guiManager, BattleReport battleReport, ISharedLogic sharedLogic, IDataCenter dataCenter, TouchOutsideHandler touchOutsideHandler, BattleReportCell.CreateInfoMode mode)
        {
            base.Init(guiManager, battleReport, sharedLogic, dataCenter, touchOutsideHandler, mode);
            this._score1.text = Formatter.SplitNumber(this._battleReport.clanWarInfo1.warPoint);
            this._score2.text = Formatter.SplitNumber(this._battleReport.clanWarInfo2.warPoint);
            this._stats[0].text.text = Locale.TryGet("stat_attacks_count");
            this._stats[0].value1.text = this._battleReport.clanWarInfo1.attackUsed.ToString();
            this._stats[0].value2.text = this._battleReport.clanWarInfo2.attackUsed.ToString();
            this._stats[1].text.text = Locale.TryGet("stat_damage_carrier");
            // The stored damage is divided by 100 and subtracted from 100; for example a
            // carrierDamage of 2500 gives 100 - 25 = 75, shown with a " %" suffix.
            this._stats[1].value1.text = Formatter.SplitNumber(100 - (this._battleReport.clanWarInfo1.carrierDamage/100)) + " %";
            this._stats[1].value2.text = Formatter.SplitNumber(100 - (this._battleReport.clanWarInfo2.carrierDamage/100)) + " %";
            this._stats[2].text.text = Locale.TryGet("stat_win_count");
            this._stats[2].value1.text = this._battleReport.clanWarInfo1.winRate.ToString();
            this._stats[2].value2.text = this._battleReport.clanWarInfo2.winRate.ToString();
            
            // Each of the five keys gets a value even when the report lacks it: a null dictionary
            // or a missing key leaves the amount at 0.
            foreach (var pair in this._resources)
            {
                var lostResourceValue = 0;
                if (this._battleReport.achieveResources != null && this._battleReport.achieveResources.ContainsKey(pair.Key))
                {
                    lostResourceValue = this._battleReport.achieveResources[pair.Key];
                }
                pair.Value.text = (lostResourceValue).ClipThousands();
            }

            if (this._mode == BattleReportCell.CreateInfoMode.PointAtMapItem)
            {
                this._arrowDown.SetActive(true);
            }
            else
            {
                this._arrowLeft.SetActive(true);
            }
        }

        protected override void InitBattleReportPosting(out bool isNpc, out bool isAttack, out bool isRevenge, out bool isMine)
        {
            isNpc = false;
            isAttack = false;
            isRevenge = false;
            // True whenever the report's target map is not the player's own primary map; the
            // posting helper turns this into the mine reason unless npc or revenge is also set.
            isMine = (this._battleReport.targetMapId != this._sharedLogic.Data.self.primaryMap);
        }

        public void OnGoto()
        {
            GameStateManager.ReturnHome();
        }
    }
}
