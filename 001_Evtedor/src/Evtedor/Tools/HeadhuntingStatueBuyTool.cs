/*
 * Buys a statue whose purchase is a server reward collection instead of a normal map purchase.
 * Accept checks the type's count against its limit. Below the limit it sends the command at once.
 * At the limit it asks through a yes/no dialog, where yes sends the same command and no closes the
 * tool. When the server reports the reward collected, the handler unsubscribes the creation
 * listener, records a purchase statistic and may open a plain BuyTool for another copy.
 */
using Elravan.SharedLogic;
using Evtedor.Common;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using Evtedor.Statistic;
using Evtedor.Statistic.Events;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.defData;
using UnityEngine;

namespace Evtedor.Tools
{
    public class HeadhuntingStatueBuyTool : BuyTool
    {
        private const string CantPlaceTextKey = "replace_statue_text";
        private const string CantPlaceTitleKey = "replace_statue_title";
        private const string YesButtonKey = "replace_button";
        private const string NoButtonKey = "cancel_button";


        /// <summary>
        /// Position captured in Accept, because the dialog's yes path calls Create later without
        /// any arguments.
        /// </summary>
        private Vector2 _pos;
        
        public HeadhuntingStatueBuyTool()
        {
           
        }

        /// <summary>
        /// The creation listener is attached before either path, so a statue created by the reward
        /// command gets its view preloaded. It is detached only in OnRewardCollected.
        /// </summary>
        protected override void Accept(bool spendReal, Vector2 pos)
        {
            _pos = pos;
            _dataCenter.MapModel.MapItemModelCreated += OnMapItemModelCreated;

            if (CanPlace)
            {
                Create();
            }
            else
            {
                var replaceStatueDialog = _guiManager.ShowDialog<SimpleDialog>();
                replaceStatueDialog.InitYesNoDialog(CantPlaceTitleKey, CantPlaceTextKey, YesButtonKey, NoButtonKey);
                replaceStatueDialog.OnYesCallback += Create;
                replaceStatueDialog.OnNoCallback += Close;
            }
        }

        /// <summary>
        /// The position is truncated to whole cells before it is sent, so 12.7 becomes 12.
        /// </summary>
        private void Create()
        {
             _logic.ServerCommands.CollectPersonalHeadhuntingFinalReward((int)_pos.x, (int)_pos.y, OnRewardCollected);
        }

        /// <summary>
        /// True while the count of this item type is strictly below its limit. At a limit of 1 with
        /// one statue placed, CanPlace is false and the dialog is shown.
        /// </summary>
        private bool CanPlace
        {
            get { return GetItemsCount() < GetItemsLimit(); }
        }

        private int GetItemsCount()
        {
            return _dataCenter.MapModel.GetMapItemsCountByType(_def.type);
        }

        private int GetItemsLimit()
        {
            return _dataCenter.MapModel.GetMapItemsLimit(_def.type);
        }
        
        

        /// <summary>
        /// Counts here are taken after the server has answered, so one is subtracted to report the
        /// count from before this purchase. Unlike the base Accept, no cost is attached to the
        /// statistic.
        /// </summary>
        private void OnRewardCollected()
        {
            _dataCenter.MapModel.MapItemModelCreated -= OnMapItemModelCreated;

            int buildingCount = _dataCenter.MapModel.GetMapItemsCountByType(_def.type);
            int buildingLimit = _dataCenter.MapModel.GetMapItemsLimit(_def.type);
            BuildingPurchaseEvent statEvent = StatisticSystem.CreateEvent<BuildingPurchaseEvent>();
            statEvent.BuildingName = _defId;
            statEvent.MarketType = _def.marketType;
            statEvent.BuildTime = _def.buildDuration.HasValue && _def.buildDuration.Value > 0 ? (int)(_def.buildDuration.Value / 1000) : 0;
            statEvent.CurrentBuildingCount = buildingCount - 1;
            statEvent.MaxBuildingCount = buildingLimit;
            StatisticSystem.SendEvent(statEvent);

            if (!_def.buildDuration.HasValue && buildingCount < buildingLimit)
            {
                BuyTool.Create<BuyTool>(_defId, _dataCenter, _logic, _guiManager);
            }
        }
       
        
    }
}
