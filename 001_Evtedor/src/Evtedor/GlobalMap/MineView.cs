/*
 * Mine cell view built on the enemy-player view. When the mine's owner changes, it rebuilds the
 * menu and the bubble. Its menu swaps the enemy buttons for a go-to-mine button once the local
 * player owns the mine. It uses the mine-specific change-enemy period and opens the mine popup.
 */
using System;
using System.Collections.Generic;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.Events;
using Elravan.Common;
using Elravan.Audio;

namespace Evtedor.GlobalMap
{
    public class MineView : EnemyPlayerView
    {
        public override void Init(ISharedLogic logic, GlobalMapItem model, IDataCenter dataCenter, IGuiManager guiManager, ITickScheduler tickScheduler)
        {
            base.Init(logic, model, dataCenter, guiManager, tickScheduler);            
            _model.PlayerIdChanged += OnPlayerIdChanged;
        }

        private void OnPlayerIdChanged(string cellId, string playerId)
        {   
            // An owner change can switch the menu between enemy buttons and the go-to-mine button,
            // so both menu and bubble are rebuilt.
            InitAndShowMenu();
            UpdateBubble();
        }

        protected override double ChangePeriod
        {
            get { return _dataCenter.Defs.commonVariables.changeEnemyPeriodForMines; }
        }

        protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
        {
            // An unowned mine, or one owned by another player, gets the inherited enemy buttons.
            if (_model.PlayerId == null || _model.PlayerId != _dataCenter.PlayerModel.PlayerId)
            {
                base.AddMenuButtons(buttons);
            }
            else
            {
                buttons.Add(CanvasButtonType.GoHome, GoHome);
            }
        }

        public override void PlayEffect(Action<GameObject> completeCallback)
        {
            // Fireworks play once per queued request; the flag is cleared first, so a repeat call
            // does nothing.
            if(IsQueuedToPlayEffect)
            {
                IsQueuedToPlayEffect = false;
                CreateEffect(Evtedor.Fx.EffectType.Fireworks, completeCallback);
                PlaySound(AudioLibrary.Fireworks);
            }
        }  

        private void GoHome()
        {
            GameStateManager.GoToMine(_model.PlayerMapId, _model.CellId, null);
        }        

        protected override IPopupInitializer CreatePopupInitializer()
        {
            return new MineMapItemPopupInitializer(_model, _dataCenter);
        }

        public override void OnDestroy()
        {
            // Guarded because the handler is attached only once Init has set a model.
            if (_model != null) 
            {
                _model.PlayerIdChanged -= OnPlayerIdChanged;
            }
            base.OnDestroy();
        }
    }
}
