/*
 * Drives one cell of an NPC chain event on the global map: it answers the popup's questions about
 * the cell (name, reward points, streak bonus, restriction text) and wires menu buttons to
 * preview, attack, or reset and attack. Init must run before anything else, because it stores the
 * logic, data and GUI services, looks up the chain event record by id and configures the menu
 * manager. Selection goes through SwitchState, which shows or hides the menu and subscribes to the
 * camera's drag while selected, so that a drag closes the menu. Highlighting tints the render
 * helper, and a coroutine can clear the tint after a timeout.
 */
using Evtedor.Common;
using Evtedor.Gui.Controllers;
using Evtedor.Input;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Views.Behaviours;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Evtedor.Common;

namespace Evtedor.GlobalMap
{
    public class NpcChainItem : EventProvider, IHighlightable
    {
        /// <summary>
        /// Init, SwitchState and OnDragStarted call this without a null check, so it has to be
        /// assigned in the inspector; only SetBubbleInteractable tolerates null.
        /// </summary>
        [SerializeField]
        protected NpcChainGlobalMapItemMenuManager _menuManager;

        [SerializeField]
        protected ViewData _viewData;

        [SerializeField]
        protected Fx.RenderHelper _renderHelper;

        [SerializeField]
        protected CommonMapItemSettings _settings;

        NpcChainCell _npcChainCell;
        /// <summary>
        /// The player's record for this chain event, fetched once in Init by _chainEventId;
        /// streakCount, completedCells and the progress fields are all read through this reference.
        /// </summary>
        ChainEvent _chainEvent;

        int _chainMapCellId;
        string _chainEventId;

        DefData _defs;
        ISharedLogic _sharedLogic;
        IDataCenter _dataCenter;
        IGuiManager _guiManager;

        public int ChainMapCellId { get { return _chainMapCellId; } }

        public bool IsEventStarted
        {
            get { return _sharedLogic.Queries.NpcChain.IsEventStarted(_chainEventId); }
        }

        /// <summary>
        /// A player name on the cell's NPC wins; otherwise the localized event name gets the cell
        /// id plus one as its argument, so cell 2 is shown as 3.
        /// </summary>
        public string CellName {
            get {
                if (_npcChainCell.npc.playerName != null)
                {
                    return _npcChainCell.npc.playerName;
                }
                else
                {
                    return Elravan.Locale.Locale.TryGet(_defs.npcChains.events[_chainEvent.eventDefId].name, _chainMapCellId + 1);
                }
            }
        }

        /// <summary>
        /// Services are stored first because the _chainEvent lookup needs _sharedLogic, and _defs
        /// is set before Setup because CreatePopupInitializer passes _defs to the popup
        /// initializer.
        /// </summary>
        public void Init(int chainMapCellId, NpcChainCell cell, string chainEventId, DefData defs, ISharedLogic logic, IDataCenter dataCenter, IGuiManager guiManager)
        {
            _guiManager = guiManager;
            _chainEventId = chainEventId;
            _sharedLogic = logic;
            _dataCenter = dataCenter;

            _chainEvent = _sharedLogic.Data.self.npcChains[_chainEventId];

            _npcChainCell = cell;
            _chainMapCellId = chainMapCellId;
            
            _defs = defs;
            _menuManager.SetParent(gameObject);
            _menuManager.Init(_settings, Gui.Canvases.DynamicCanvas.Instance, transform);
            _menuManager.SetTopGuiAnchor(_viewData.TopGuiAnchor);
            _menuManager.SetBottomGuiAnchor(_viewData.BottomGuiAnchor);
            _menuManager.Setup(CreatePopupInitializer());
            _menuManager.InitButtons(GetMenuButtons());
        }

        public int GetRewardPoints()
        {
            return _npcChainCell.rewardPoints;
        }

        /// <summary>
        /// Returns the points of the next streak milestone only if one more win reaches it, and
        /// null otherwise. Example: table keys 3, 5 and 10, a stored streakCount of 2 and an active
        /// streak of 2 give milestone 3; 3 &lt;= 2 + 1, so that reward's points are returned. With
        /// an active streak of 1, 3 &lt;= 2 fails and the result is null.
        /// </summary>
        public int? GetStreakRewardPoints()
        {
            var currentDifficulty = _sharedLogic.Queries.NpcChain.GetCurrentDifficulty(_chainEventId);
            int? streakRewardPoints = null;
            // First below throws when nothing matches, so this Any check returns null first when
            // no milestone key exceeds the stored streak count.
            if ( _sharedLogic.Defs.npcChains.rewardTables[currentDifficulty.streakMilestones].Any(z => z.Key > _chainEvent.streakCount) == false)
            {
                return streakRewardPoints;
            }

            // Takes the first matching entry in the table's enumeration order, which is not
            // necessarily the smallest key. The search uses the stored streakCount, but the reach
            // test below uses the model's active streak.
            var nextMilestone = _sharedLogic.Defs.npcChains.rewardTables[currentDifficulty.streakMilestones].First(z => z.Key > _chainEvent.streakCount);
            if (nextMilestone.Key <= GetStreakCount() + 1)
            {
                streakRewardPoints = _sharedLogic.Defs.npcChains.rewards[nextMilestone.Value].points;
            }
            return streakRewardPoints;
        }

        public int GetStreakCount() {
            return _dataCenter.NpcChainsModel.GetActiveStreak(_chainEventId);
        }

        /// <summary>
        /// The checks run in order and the first match wins; null means the cell has no
        /// restriction. The last-cell text is returned when the completed-cell count equals the
        /// cell count of the current stage's chain, before this cell's own state is checked.
        /// </summary>
        public string GetActiveRestriction()
        {
            var stage = _sharedLogic.Queries.NpcChain.GetCurrentStage(_chainEventId);
            if (_sharedLogic.Defs.npcChains.chains[stage.chain].Count == _chainEvent.completedCells.Length)
            {
                return Elravan.Locale.Locale.TryGet("npcchain_cell_popup_last_cell");
            }
            if (_sharedLogic.Queries.NpcChain.IsCellComplete(_chainEventId, _chainMapCellId.ToString()))
            {
                return Elravan.Locale.Locale.TryGet("npcchain_cell_popup_already_defeated");
            }
            if (_sharedLogic.Queries.NpcChain.IsCellAvailable(_chainEventId, _chainMapCellId.ToString()) == false)
            {
                return Elravan.Locale.Locale.TryGet("npcchain_cell_popup_not_available");
            }
            return null;
        }

        /// <summary>
        /// True when any of the four progress fields holds a value, meaning some battle progress is
        /// recorded for the event.
        /// </summary>
        public bool CheckIfProgressAvailable() {
            if (_chainEvent.energy !=  null || _chainEvent.heroDamage != null || _chainEvent.actionCastCount != null || _chainEvent.mapItemDamage != null)
            {
                return true;
            }
            return false;
        }

        public void SetBubbleInteractable(bool value)
        {
            if (_menuManager != null)
            {
                _menuManager.SetBubbleInteractable(value);
            }
        }

        /// <summary>
        /// Subscribed only while this item is selected; a camera drag closes the menu.
        /// </summary>
        void OnDragStarted()
        {
            _menuManager.ShowMenu(false);
        }

        /// <summary>
        /// Called once from Init. Subclasses can override it to supply a different popup.
        /// </summary>
        protected virtual IPopupInitializer CreatePopupInitializer()
        {
            return new NpcChainGlobalMapItemPopupInitializer(this, _defs, _dataCenter);
        }

        protected Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction> GetMenuButtons() {
            return new Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction>() { 
                { CanvasButtonType.PreviewBase, Preview}, 
                { CanvasButtonType.StartBattle, Attack}, 
                { CanvasButtonType.Reset, ResetProgressAndAttack}
            };
        }

        /// <summary>
        /// Clears the highlight, which also stops a pending clear coroutine, and unsubscribes from
        /// drag. Removing a handler that was never added is a no-op for C# events.
        /// </summary>
        public override void OnDestroy()
        {
            Highlight(false);
            CameraManager.Instance.ActiveGameCamera.DragStarted -= OnDragStarted;
            base.OnDestroy();
        }

        /// <summary>
        /// Another selected provider is switched off first, so at most one item's menu stays open.
        /// IsThisSelected is read only after the base call has run.
        /// </summary>
        public override void SwitchState(bool clear = false)
        {
            if (Evtedor.Views.Behaviours.EventProvider.Selected != null && Evtedor.Views.Behaviours.EventProvider.Selected != this)
            {
                Evtedor.Views.Behaviours.EventProvider.Selected.SwitchState(false);
            }
            base.SwitchState(clear);
            _menuManager.ShowMenu(IsThisSelected);
            if (IsThisSelected)
            {
                EventSystemManager.SetClickedObject(gameObject);
                CameraManager.Instance.ActiveGameCamera.DragStarted += OnDragStarted;
                PlaySelectedAnimation();
            }
            else
            {
                CameraManager.Instance.ActiveGameCamera.DragStarted -= OnDragStarted;
            }
        }

        public void PlaySelectedAnimation() {
            // Quality level 0 skips the select animation entirely.
            if(QualitySettings.GetQualityLevel() == 0) {
                return;
            }
            if (_renderHelper != null) {
                _renderHelper.PlaySelectAnimation(_settings);
            }
        }

        void Preview()
        {
            GameStateManager.NpcChainEnemyMapPreview(_chainMapCellId);
        }

        /// <summary>
        /// A locked event gets a warning only. Otherwise a yes/no dialog opens, and on yes the map
        /// id is read before the reset command runs. The battle starts inside the command's
        /// completion callback, so it begins only after the command calls back.
        /// </summary>
        void ResetProgressAndAttack()
        {
            if (_sharedLogic.Queries.NpcChain.IsEventLocked(_chainEventId))
            {
                _guiManager.ShowWarning(Elravan.Locale.Locale.TryGet("npcchain_units_dialog_subtitle_hint"), -1);
                return;
            }

            var desc = _guiManager.ShowDialog<SimpleDialog>(true);
            desc.InitYesNoDialog("npc_chain_reset_progress_title", "npc_chain_reset_progress_desc", "yes_button", "no_button");

            desc.OnYesCallback += () =>
            {
                var mapId = _dataCenter.NpcChainsModel.GetChainCellMapId(_chainMapCellId);

                _sharedLogic.Commands.ResetNpcChainCellBattleProgress(_chainEventId, () =>
                {
                    GameStateManager.StartNpcChainBattle(_chainMapCellId, mapId);
                });           
            };


        }

        /// <summary>
        /// If the event has not started, no battle begins: unready squads open the units dialog,
        /// and ready squads ask ScreenNpcChain to start the event. A started but locked event shows
        /// a warning. Only a started, unlocked event looks up the cell's map id and starts the
        /// battle.
        /// </summary>
        void Attack()
        {
            if (_sharedLogic.Queries.NpcChain.IsEventStarted(_chainEventId) == false)
            {
                if (_sharedLogic.Queries.NpcChain.AllSquadsIsReady(_chainEventId) == false)
                {
                    _guiManager.ShowDialog<NpcChainUnitsDialog>(true).Init(() =>
                    {                        
                    });
                }
                else
                {
                    _guiManager.TryGet<ScreenNpcChain>((z) =>
                    {
                        z.OnStartEventClicked();
                    });
                }
                return;
            }
            
            if (_sharedLogic.Queries.NpcChain.IsEventLocked(_chainEventId))
            {
                _guiManager.ShowWarning(Elravan.Locale.Locale.TryGet("npcchain_units_dialog_subtitle_hint"), - 1);
                return;
            }

            var mapId = _dataCenter.NpcChainsModel.GetChainCellMapId(_chainMapCellId);
            GameStateManager.StartNpcChainBattle(_chainMapCellId, mapId);
        }

        /// <summary>
        /// true starts a colour animation on the render helper. false stops any pending timed clear
        /// and restores the default material. Without a render helper, it logs an error and changes
        /// nothing.
        /// </summary>
        public virtual void Highlight(bool highlight)
        {
            if (_renderHelper != null)
            {
                if (highlight)
                {
                    _renderHelper.AnimateColors(new Color(1, 1, 1, 1), new Color(1.3f, 1.3f, 2, 1), 0.7f, true);
                }
                else
                {
                    if (_highlightCoroutine != null)
                    {
                        StopCoroutine(_highlightCoroutine);
                    }
                    _renderHelper.SetDefaultMaterial();
                }
            }
            else
            {
                Elravan.Log.Tracer.LogError("no _renderHelper for map item: ", Elravan.Log.TagType.GLOBAL_MAP);
            }
        }

        /// <summary>
        /// Every call restarts the timer, so only the latest timeout clears the highlight. Example:
        /// Highlight(2) and then Highlight(5) one second later clear at six seconds, not at two.
        /// </summary>
        public virtual void Highlight(float time)
        {
            Highlight(true);
            if (_highlightCoroutine != null)
            {
                StopCoroutine(_highlightCoroutine);
            }
            _highlightCoroutine = ClearHighlightAfterSeconds(time);
            StartCoroutine(_highlightCoroutine);
        }

        /// <summary>
        /// Holds the pending timed clear so that a later Highlight call can stop it.
        /// </summary>
        IEnumerator _highlightCoroutine;

        IEnumerator ClearHighlightAfterSeconds(float time)
        {
            yield return new WaitForSeconds(time);
            Highlight(false);
        }

    }
}
