/*
 * Fills the detailed panel for a player battle report: the attacker's level, name and rating, the
 * lost rating, one losses block, one squad cell per squad, and a pointer arrow chosen by mode. A
 * replay button appears when the report has a battle id. Pressing it starts an HTTP request for
 * the replay under a connecting overlay. The complete and error handlers each detach both events
 * and hide the overlay, then either start replay playback or show a reload-app dialog. A preview
 * action opens the attacker's map for this report, and the posting flags depend only on whether
 * the target map is the player's primary map.
 */
using System;
using System.Collections.Generic;
using Elravan.Locale;
using Elravan.Server;
using Evtedor.Battle.Initialization;
using Evtedor.Configuration;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Social;
using Evtedor.Utils;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.battleReport;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.BattleReports
{
    public sealed class BattleReportInfo : BattleReportInfoBase
    {
        [SerializeField]
        private Text _level;

        [SerializeField]
        private Text _name;

        [SerializeField]
        private Text _rating;

        [SerializeField]
        private GameObject _squadReportCellPrefab;

        [SerializeField]
        private GameObject _squadReportCellContainer;

        /// <summary>
        /// Every text in this array receives the same lost rating string.
        /// </summary>
        [SerializeField]
        private Text[] _lostRatingTexts;

        [SerializeField]
        private Text _lostWood;

        [SerializeField]
        private Text _lostProduct;

        [SerializeField]
        private Text _lostBucks;

        [SerializeField]
        private Text _lostStone;

        [SerializeField]
        private Text _lostIron;

        [SerializeField]
        private GameObject _lossesExistsBlock;

        [SerializeField]
        private GameObject _lossesRatingBlock;

        [SerializeField]
        private GameObject _lossesNoneBlock;

        [SerializeField]
        private GameObject _lossesShieldProtectionBlock;

        [SerializeField]
        private GameObject _revengeBlock;

        [SerializeField]
        private GameObject _replayButton;

        [SerializeField]
        private GameObject _arrowLeft;

        [SerializeField]
        private GameObject _arrowDown;

        /// <summary>
        /// Maps each resource key to the text that shows how much of it was lost; it is built in
        /// Awake and read by Init.
        /// </summary>
        private Dictionary<string, Text> _lostResources;

        private BlockingOverlay _blockingOverlay;

        private void Awake()
        {
            this._lostResources = new Dictionary<string, Text>();
            this._lostResources["product"] = this._lostProduct;
            this._lostResources["bucks"] = this._lostBucks;
            this._lostResources["wood"] = this._lostWood;
            this._lostResources["stone"] = this._lostStone;
            this._lostResources["iron"] = this._lostIron;
        }
        
        public override void Init(IGuiManager guiManager, BattleReport battleReport, ISharedLogic sharedLogic, IDataCenter dataCenter, TouchOutsideHandler touchOutsideHandler, BattleReportCell.CreateInfoMode mode)
        {
            base.Init(guiManager, battleReport, sharedLogic, dataCenter, touchOutsideHandler, mode);
            // The stored level is shown one higher; for example, a stored 4 reads as 5.
            this._level.text = (this._battleReport.aggressorLevel + 1).ToString();
            this._name.text = this._battleReport.aggressorName;
            this._rating.text = Formatter.SplitNumber(this._battleReport.aggressorRating);
            var lostRatingText = this._battleReport.lostRating.ToString();
            this._lostRatingTexts.ForEach(element => element.text = lostRatingText);
            this._revengeBlock.SetActive(this._battleReport.canRevenge);
            // Only a null id hides the button; with an empty id the button still shows, and
            // OnReplayClicked answers with the bad replay dialog instead of sending a request.
            this._replayButton.SetActive(this._battleReport.battleId != null);
            // The branches are checked in order, and exactly one losses block is activated.
            // Resource losses win over a negative lost rating, which wins over a successful attack
            // saved by the shield; anything else shows the no-losses block.
            if (battleReport.lostResources != null && this._battleReport.lostResources.Count > 0)
            {
                this._lossesExistsBlock.SetActive(true);
                foreach (var pair in this._lostResources)
                {
                    var lostResourceValue = 0;
                    // A key missing from the report's losses shows as 0, so each of the five
                    // fields gets a value.
                    if (battleReport.lostResources.ContainsKey(pair.Key))
                    {
                        lostResourceValue = battleReport.lostResources[pair.Key];
                    }
                    pair.Value.text = (lostResourceValue).ClipThousands();
                }
            }
            else if (battleReport.lostRating.HasValue && battleReport.lostRating.Value < 0)
            {
                this._lossesRatingBlock.SetActive(true);
            }
            else if (battleReport.shieldSave.GetValueOrDefault() && battleReport.success)
            {
                this._lossesShieldProtectionBlock.SetActive(true);
            }
            else
            {
                this._lossesNoneBlock.SetActive(true);
            }

            // A new cell is instantiated under the container for each squad; existing cells are
            // not cleared, so calling Init again would add a second set.
            foreach (var squad in this._battleReport.squads)
            {
                var squadReport = this._squadReportCellPrefab.InstantiateInParent<SquadReportCell>(this._squadReportCellContainer.transform, false);
                squadReport.Init(squad, this._dataCenter, this._sharedLogic);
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
            isMine = (this._battleReport.targetMapId != this._sharedLogic.Data.self.primaryMap);
        }

        public void OnReplayClicked()
        {
            if (!String.IsNullOrEmpty(this._battleReport.battleId))
            {
                // The overlay reference is kept so the handlers can tell whether there is an
                // overlay to hide.
                this._blockingOverlay = BlockingOverlay.ShowConnecting(this._guiManager);
                var replayRequest = new LoadReplayRequest(this._battleReport.battleId);
                // Both handlers are attached before Start, so either outcome reaches this panel.
                replayRequest.Complete += OnReplayLoaded;
                replayRequest.Error += OnError;
                replayRequest.Start();
            }
            else
            {
                var dialog = this._guiManager.ShowDialog<SimpleDialog>();
                dialog.InitOkDialog("clan_war_units_badreplay_title", "clan_war_units_badreplay_text", "ok_button", false);
            }
        }

        public void OnPreviewClicked()
        {
            GameStateManager.MapBattleReportPreview(this._battleReport.id.Value, this._battleReport.aggressorMapId);
        }

        private void OnReplayLoaded(HttpRequest request)
        {
            // Both events are detached, so the finished request keeps no reference back to this
            // panel.
            request.Complete -= OnReplayLoaded;
            request.Error -= OnError;

            if (this._blockingOverlay != null)
            {
                BlockingOverlay.Hide(this._guiManager);
            }
            this._blockingOverlay = null;

            IReplayDataProvider replayData;
            // A fallback dialog is returned when the response cannot be turned into replay data;
            // playback starts only when no dialog comes back.
            var errorFallbackDialog = this._guiManager.DeserializeReplayOrShowDialog(request.ResponseBody, out replayData);
            if (errorFallbackDialog == null)
            {
                GameStateManager.WatchReplay(this._battleReport, replayData);
            }
        }

        private void OnError(HttpRequest request)
        {
            request.Complete -= OnReplayLoaded;
            request.Error -= OnError;

            if (this._blockingOverlay != null)
            {
                BlockingOverlay.Hide(this._guiManager);
            }
            this._blockingOverlay = null;

            // The reload dialog carries both the replay error category and the request's own error
            // code.
            GameStateManager.ReloadAppDialog(new ComplexErrorCode(GameErrorCode.ReplayError, request.ErrorCode));
        }
    }
}
