/*
 * Shows a hero-parts cell on the global map as an enemy-player style view. Its bubble advertises
 * the cell's reward and, while the cell cools down after a takeover, a reveal countdown.
 * UpdateBubble reads the open cell's reward, picks a hero or ability-card icon, and schedules a
 * one-shot global tick at the cooldown end. When that tick fires, RevealHeroPartsCellIcon redraws
 * the bubble and releases the tick. Dispose also releases any pending tick before handing off to
 * the base view.
 */
using System;
using System.Collections.Generic;
using Elravan.Common;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.defData;
using UnityEngine.Events;

namespace Evtedor.GlobalMap
{
    public class HeroCellView : EnemyPlayerView
    {
        /// <summary>
        /// Pending global tick that redraws the bubble when the cooldown ends; null when none is
        /// scheduled.
        /// </summary>
        private ITickEvent _revealHeroPartsCellIconTick;

        public override void Init(ISharedLogic logic, GlobalMapItem model, IDataCenter dataCenter, IGuiManager guiManager, 
            ITickScheduler tickScheduler)
        {
            // Set before base.Init so that overrides reached during base initialization can
            // already read it.
            _logic = logic;
            base.Init(logic, model, dataCenter, guiManager, tickScheduler);

            gameObject.SetActive(true);
        }

        protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
        {
            buttons.Add(CanvasButtonType.PreviewBase, Preview);
            buttons.Add(CanvasButtonType.StartBattle, StartBattle);
            if (_canChangeEnemy)
            {
                buttons.Add(CanvasButtonType.ChangeEnemy, ChangeEnemy);
            }
        }

        protected override IPopupInitializer CreatePopupInitializer()
        {
            return _model != null ? new GlobalMapItemHeroCellPopupInitializer(_model, _logic, _dataCenter) : null;
        }

        private void RevealHeroPartsCellIcon()
        {
            // This runs at the cooldown end, so UpdateBubble finds no remaining time and schedules
            // nothing new; the tick that just fired is then disposed.
            UpdateBubble();
            if (_revealHeroPartsCellIconTick != null)
            {
                _revealHeroPartsCellIconTick.Dispose();
            }
            _revealHeroPartsCellIconTick = null;
        }

        protected override string EnemyMapId
        {
            get
            {
                // The player map id takes priority over the NPC map id; a cell with neither cannot
                // be switched and throws.
                if (_model.PlayerMapId != null)
                {
                    return _model.PlayerMapId;
                }
                if (_model.NpcMapId != null)
                {
                    return _model.NpcMapId;
                }
                throw new Exception("no id to switch");
            }
        }

        public override void Dispose()
        {
            if (_revealHeroPartsCellIconTick != null)
            {
                _revealHeroPartsCellIconTick.Dispose();
            }
            _revealHeroPartsCellIconTick = null;
            base.Dispose();
        }

        public override void UpdateBubble()
        {
            if (_menuManager == null)
            {
                return;
            }

            if (_model == null)
            {
                return;
            }

            var cell = _dataCenter.GlobalMapModel.GetOpenCell(_model.CellId);

            if (_logic == null || !(_cellDef is GlobalMapCellHeroPartsDef) || cell.Reward == null || cell.Reward.heroCellReward == null)
            {
                return;
            }

            // A reward carrying hero parts shows that hero's small icon; otherwise the ability
            // card icon is used.
            var spriteId = cell.Reward.heroCellReward.parts != null
                ? _logic.Defs.heroes[cell.Reward.heroCellReward.parts.defId].smallIcon
                : _logic.Defs.heroAbilityCards[cell.Reward.heroCellReward.abilities.defId].icon;

            double endTime = -1d;

            if (_cellDef.cooldownTime != null)
            {
                // Times are in milliseconds, hence the division by 1000. Example: TakeoverTime
                // 10000, cooldown 5000 and now 12000 give an end of 15000 and 3 seconds left, so a
                // tick is scheduled at 15000 and timeLeft below is 3000. A cell never taken over
                // counts as zero remaining, so no timer is shown.
                double cooldownEndTime = _model.TakeoverTime + _cellDef.cooldownTime.Value;
                double remainingTimeInSeconds = _model.IsEverTakeover
                    ? (cooldownEndTime - _logic.TimeProvider.GetTime())/1000d
                    : 0d;
                if (remainingTimeInSeconds > 0d)
                {
                    endTime = cooldownEndTime;
                    _revealHeroPartsCellIconTick = _logic.GlobalTicks.AddAt(endTime, RevealHeroPartsCellIcon);
                }
            }

            var bubble = _menuManager.GetBubble();
            // -1 means no timer; the reveal flag passed below is true only while time remains.
            var timeLeft = endTime > 0d ? (long)(endTime - _logic.TimeProvider.GetTime()) : -1;
            bubble.InitHeroPartsCellBubble(
                (cell.Reward.heroCellReward.parts != null ? GlobalItemBubble.RewardType.HeroParts : GlobalItemBubble.RewardType.Abilities),
                spriteId, 
                (timeLeft > 0),
                GetCallbacksMap()
                );
            bubble.SetRevealTimer(timeLeft, 0);
        }
    }
}
