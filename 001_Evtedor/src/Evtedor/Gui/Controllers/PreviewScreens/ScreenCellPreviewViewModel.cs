/*
 * Fills the shared preview with a global map cell. Init finds the open cell, treats it as PvP when
 * the cell has a player, and passes name, level, rating and reward to the base Init. Rewards, clan
 * chest points and win rating are then computed per cell, and TryAttack starts the cell battle.
 */
using System;
using Evtedor.GlobalMap;
using Evtedor.Models;
using UnityEngine;
using Evtedor.Utils.GuiEffect;

namespace Evtedor.Gui.Controllers.PreviewScreens {
	public class ScreenCellPreviewViewModel : ScreenPreviewViewModel {
		/// <summary>
		/// Static, so all instances share the last cell id given to Init.
		/// </summary>
		private static string _cellId;
		private bool _isPvP;

		public ScreenCellPreviewViewModel(IViewModelFactory factory) 
			: base(factory)
		{
		}

		public void Init(string cellId, string id){
			CanRefreshBindings = true;
			_mapId = id;
			_cellId = cellId;

			BackType = BackButtonType.GlobalMap;

            GlobalMapItem cell = cellId != null ? DataCenter.GlobalMapModel.GetOpenCell(cellId) : null;

            // Throws both for a null id and for an id with no open cell.
            if (cell == null)
                throw new Exception("No cell with id = " + cellId + " for Preview!");

			int? rating = null;
			_isPvP = cell.PlayerId != null;

			if (_isPvP) {
				// Only PvP cells get a rating, taken from the owner player; other cells pass null.
				rating = Logic.Data.owner.player.rating;
			}

			Init(cell.Name, cell.Level, rating, cell.Reward);
			PropertyChanged(() => BackType);
		}

		protected override PlayerResources GetTotalResources(){
            return PlayerResources.Create(Logic.Queries.CalculateCellRewardWithBonus(_cellId, Logic.TimeProvider.GetTime()).resources);
        }

		public override void TryAttack(){
            // Attacking one's own cell throws instead of starting a battle.
            if(!DataCenter.GlobalMapModel.IsOurCell(_cellId))
                GameStateManager.StartCellBattle(_cellId, _mapId);
            else
                throw new Exception("Attempt to attack our cell!" + _cellId);
		}

		public override void Reinit(){
			Init(_cellId, _mapId);
		}

        protected override int GetClanChestRewardFromDef()
        {
            if (_isPvP){
                return Logic.Defs.clanChest.pointsPerWin.pvp;
            }
            return 0;
		}

        protected override int GetWinRating()
        {
            return Logic.Queries.GetWinRating(_cellId);
        }
	}
}
