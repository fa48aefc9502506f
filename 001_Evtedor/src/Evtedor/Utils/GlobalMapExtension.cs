/*
 * Type checks on global map cell definitions, plus a walk back through the buyRestriction openCell
 * chain to find the nearest story cell before a given cell.
 */
using Elravan.Evtedor.Resources;
using lanvetor.evtedor.defData;
using UnityEngine;

namespace Evtedor.Utils {
    public static class GlobalMapExtension {
        public static bool IsMission(this GlobalMapCellDef cell) {
            return cell is GlobalMapCellMissionDef;
        }

        public static bool IsZone(this GlobalMapCellDef cell) {
            return cell is GlobalMapCellZoneDef;
        }

        public static bool IsStory(this GlobalMapCellDef cell) {
            return cell is GlobalMapCellStoryDef;
        }

        public static bool IsMine(this GlobalMapCellDef cell) {
            return cell is GlobalMapCellMineDef;
        }

        public static bool IsHeroPartCell(this GlobalMapCellDef cell) {
            return cell is GlobalMapCellHeroPartsDef;
        }

        public static bool IsClanBase(this GlobalMapCellDef cell) {
            return cell is GlobalMapCellClanBaseDef;
        }

        public static bool IsPlayerBase(this GlobalMapCellDef cell) {
            return cell is GlobalMapCellPlayerBaseDef;
        }

        public static bool IsNpcChain(this GlobalMapCellDef cell) {
            return cell is GlobalMapCellNpcChainDef;
        }

        /// <summary>
        /// Mine, player base, hero part and temporary buff cells count as always displayable; of
        /// these, only hero part and temporary buff cells also count as displayable when locked.
        /// </summary>
        public static bool IsAlwaysDisplayable(this GlobalMapCellDef cell) {
            return cell.IsMine() || cell.IsPlayerBase() || cell.IsHeroPartCell() ||
                   cell is GlobalMapCellTemporaryBuffDef;
        }

        public static bool IsDisplayableWhenLocked(this GlobalMapCellDef cell) {
            return cell.IsHeroPartCell() || cell is GlobalMapCellTemporaryBuffDef;
        }

        /// <summary>
        /// Follows the openCell id of each cell's buy restriction and recurses through cells that
        /// are not story cells. Example: A needs zone B and B needs story C, so A returns C. An id
        /// missing from the map is returned as it is. A chain that ends at a cell with no
        /// restriction returns null.
        /// </summary>
        public static string GetNearestPrevStoryCell(this GlobalMapCellDef cellDef, DefData defs) {
            string currentId = null;
            if (cellDef.buyRestriction != null &&
                cellDef.buyRestriction.openCell != null &&
                cellDef.buyRestriction.openCell.id != null) {
                currentId = cellDef.buyRestriction.openCell.id;
            }

            if (currentId != null && defs.globalMap.cells.ContainsKey(currentId)) {
                GlobalMapCellDef prev = defs.globalMap.cells[currentId];
                if (!(prev is GlobalMapCellStoryDef))
                    return prev.GetNearestPrevStoryCell(defs);
            }

            return currentId;
        }
    }
}
