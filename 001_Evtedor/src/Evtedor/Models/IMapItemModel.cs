/*
 * Declares the contract for one placed item on a base map: its definition and level data, grid
 * position and size, a state with timers, a damage state, and the build, upgrade, move, speed-up
 * and abort operations. Consumers read the properties and subscribe to the events to learn of
 * changes. The int, Vector2 and bool event payloads carry the new state, coordinates, level or
 * upgrade flag. Move, Upgrade and SpeedUp report completion only through the parameterless Action
 * they receive. The interface extends IDisposable, so whoever owns an instance must dispose it.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using evtedor.battle;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.defData;

namespace Evtedor.Models
{
    public interface IMapItemModel : IDisposable
    {
        // Events //////////////////////////////////////////////////////////////

        event Action<int> StateChanged;
        event Action<int> BuildingComplete;
        event Action<int> DamageStateChanged;

        event Action<Vector2> CoordsChanged;
        event Action<int> LevelChanged;
        event Action<bool> UpgradeStatusChanged;
        event Action BoundsChanged;
        event Action BoostStatsChanged;
        event Action UpgradeDiscountChanged;

        // Properties //////////////////////////////////////////////////////////

        bool IsDestroyed { get; }
        bool IsDamaged { get; }
        bool IsBuilding { get; }
        bool IsTemporary { get; }

        string DefId { get; }
        MapItemDef MapItemDef { get; }
        MapItemLevelDef MapItemLevelDef { get; }

        int ItemId { get; }

        Vector2 Coords { get; }
        int Size { get; }

        int Level { get; }

        string SlotId { get; }

        MapItemState State { get; }
        MapItemStateDef StateDef { get; }

        MapItemDamageState DamageState { get; }

        // Public methods //////////////////////////////////////////////////////

        void FinishMapItemBuilding();
        void FinishMapItemUpgrade();
        void AbortMapItemBuilding();

        /// <summary>
        /// Move takes integer grid coordinates, while Coords and CoordsChanged use a Vector2. The
        /// callback has no parameters, so it cannot carry a success flag.
        /// </summary>
        void Move(int x, int y, Action callback);

        /// <summary>
        /// Upgrade returns nothing, so its result reaches the caller only when the parameterless
        /// callback is invoked.
        /// </summary>
        void Upgrade(bool instantly, bool spendReal, Action callback);

        bool IsUpgradable { get; }
        bool IsUpgradeDiscountAvailable { get; }
        bool IsMovable { get; }

        /// <summary>
        /// This ticking info and DamageStateInfo share the ITickingStateInfo contract but are
        /// exposed as two separate members, so state timing and damage timing are read
        /// independently.
        /// </summary>
        ITickingStateInfo TickingStateInfo { get; }

        ITickingStateInfo DamageStateInfo { get; }

        bool IsMapItemIgnoredInBattle();
        void RemoveExpiringMapItem();
        
        void Abort();
        void SpeedUp(Action callback);
        void SpeedUpClanMapItem(long time, bool freeSpeedup);
        void SetObstacleController(ObstaclesController controller);

        /// <summary>
        /// The reward is exposed as a mutable Dictionary from string keys to int amounts, so any
        /// holder of the reference can change its contents.
        /// </summary>
        Dictionary<string, int> TransientItemDebrisRemoveReward { get;}

        PlayerResources GetBuildCost();
        int GetBaseHealth();
        PlayerResources GetUpgradeCost();
        PlayerResources GetInstantUpgradeCost();
        /// <summary>
        /// Besides returning a cost, this overload fills resourcesCost and deficitResources. C#
        /// requires every implementation to assign both out values before returning.
        /// </summary>
        PlayerResources GetBuildCost(out PlayerResources resourcesCost, out PlayerResources deficitResources);
        PlayerResources GetUpgradeCost(out PlayerResources resourcesCost, out PlayerResources deficitResources);

        List<Gui.Data.ItemDetailsEntry> GetDetailsInfo(bool upgrade);
        string GetPrefabId();
        string GetExtraPrefabId();

        string GetDestroyedPrefabId();
        string GetObjectNameText();
        string GetObjectImage();
        string GetObjectLevelText();

        /// <summary>
        /// The return type is nullable, so an implementation may return null instead of a count,
        /// and callers must check HasValue before use.
        /// </summary>
        int? GetObjectFusionCount();
        List<string> GetObjectBonusTexts();
        bool IsUpgrageRestrictedWithPlayerLevel();
        bool IsUpgrageRestrictedWithClanLevel();
        bool IsUpgrageRestrictedWithHeadquartesLevel();
        MapObjectStatsBoost GetHeroStatsBoost(List<MapHeroEffectManager.IHeroEffect> effects);
        /// <summary>
        /// checkEnoughResources defaults to true, so a call that omits it gets that value.
        /// </summary>
        bool CanUpgrade(bool checkEnoughResources = true);
        long GetElapsedStateTime();
        long GetRemainingStateTime();
        long GetDurationStateTime();
        MapObjectStatsBoost GetPerksBoost();
        MapObjectStatsBoost CreateEmptyBoost();
        bool IsExpired();
        bool CanBeBoostedByHero();
        bool IsSkillBoostApplicable(MapObjectStatsBoost boost);
    }
}
