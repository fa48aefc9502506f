/*
 * Global map model for a mine cell: its level follows the mine cell's own level and change event,
 * and its display name depends on ownership.
 */
using Elravan.Common;
using Elravan.Locale;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.gameData;

namespace Evtedor.GlobalMap
{
    public class MineMapItem : GlobalMapItem
    {
        public MineMapItem(MineMapCell cell, ISharedLogic logic,IDataCenter dataCenter, ITickScheduler tickScheduler) 
            : base(cell, logic, dataCenter, tickScheduler)
        {
        }

        protected override void InitLevel()
        {
            var cell = _cell as MineMapCell;

            // Subscribed here and removed in Dispose; each change updates Level and then raises
            // the item's level change.
            Level = cell.mineLevel;
            cell.mineLevelChanged += OnMineLevelChanged;
        }

        public override void Dispose()
        {
            ((MineMapCell)_cell).mineLevelChanged -= OnMineLevelChanged;
            base.Dispose();
        }

        private void OnMineLevelChanged(int? level)
        {
            Level = level;
            InvokeLevelChanged();
        }

        public override string Name
        {
            get
            {
                // An owned mine with a player name uses that name. Otherwise the cell's stored
                // name is used, and with neither, the def's prefab id is localized as the name.
                if (IsOwn && !string.IsNullOrEmpty(_dataCenter.PlayerModel.Name))
                {
                    return Locale.TryGet("players_mine_name", _dataCenter.PlayerModel.Name);
                }
                if (!string.IsNullOrEmpty(_cell.name))
                {
                    return Locale.TryGet("players_mine_name", _cell.name);
                }
                return Locale.TryGet(Def.prefabId);
            }
        }
    }
}
