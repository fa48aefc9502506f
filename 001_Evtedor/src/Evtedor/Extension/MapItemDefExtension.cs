using Elravan.Locale;
using Evtedor.Models;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Extension
{
    /// <summary>
    /// What the client reads off map item defs and states.
    /// </summary>
    public static class MapItemDefExtension
    {
        public static MapItemLevelDef GetLevelDef(this MapItemDef def, int level)
        {
            return def.levels[level];
        }

        /// <summary>
        /// Items of battle type "None" take no part in battle (the battle converter skips them).
        /// </summary>
        public static bool IsBattle(this MapItemDef def)
        {
            return def.battleType != "None";
        }

        public static string GetFormattedName(this MapItemDef def)
        {
            return Locale.TryGet(def.name);
        }

        /// <summary>
        /// Mines cost what their level asks; other items cost the def's build cost.
        /// </summary>
        public static PlayerResources GetBuildCost(this MapItemDef def, int level)
        {
            var mineDef = def as MineDef;
            var mineLevelDef = mineDef != null ? mineDef.levels[level] as MineLevelDef : null;
            return PlayerResources.Create(mineLevelDef != null ? mineLevelDef.buildCost : def.buildCost);
        }

        /// <summary>
        /// What the clan pays, from clan resources, to build the item or to raise it from the given level.
        /// </summary>
        public static PlayerResources GetClanBuildCost(this MapItemDef def)
        {
            return PlayerResources.Create(def.buildCost);
        }

        public static PlayerResources GetClanUpgradeCost(this MapItemDef def, int level)
        {
            var upgrade = def.levels[level].upgrade;
            return PlayerResources.Create(upgrade != null ? upgrade.cost : null);
        }

        /// <summary>
        /// Every defence that shoots (towers, flame guns, rocket launchers...) is a TowerDef.
        /// </summary>
        public static bool IsTurret(this MapItemDef def)
        {
            return def is TowerDef;
        }

        public static bool IsBuilding(this MapItemState state)
        {
            return state.stateId == "building";
        }

        public static bool IsUpgrading(this MapItemState state)
        {
            return state.stateId == "upgrade";
        }

        public static bool IsIdle(this MapItemState state)
        {
            return state.stateId == MapModel.IdleStateId;
        }

        public static bool IsExpired(this MapItemState state)
        {
            return state.stateId == MapModel.ExpiredStateId;
        }

        public static bool IsCrafting(this MapItemState state)
        {
            return state.stateId == MapModel.CraftingStateId;
        }

        public static bool IsTraining(this MapItemState state)
        {
            return state.stateId == MapModel.TrainingStateId;
        }

        public static bool IsFirstPeriod(this ClanWarData war)
        {
            return war.stage.id == "firstPeriod";
        }

        public static bool IsSecondPeriod(this ClanWarData war)
        {
            return war.stage.id == "secondPeriod";
        }

        public static bool IsWarMember(this ClanWarData war, string userId)
        {
            return war.members != null && war.members.ContainsKey(userId);
        }

        /// <summary>
        /// The end of the current stage plus the durations of the stages after it.
        /// </summary>
        public static long GetWarEndTime(this ClanWarData war, ClanWarDef def)
        {
            var end = (long)war.stage.endTime;
            for (var i = ClanManager.WAR_STAGES.IndexOf(war.stage.id) + 1; i < ClanManager.WAR_STAGES.Count; ++i)
                end += (long)def.stageDurations[ClanManager.WAR_STAGES[i]];
            return end;
        }
    }
}
