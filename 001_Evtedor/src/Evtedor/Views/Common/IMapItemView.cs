/*
 * Declares what the map expects of one item's view: events for stopping, coordinate changes,
 * initialization and selection, an Init call that supplies the model and shared services, and
 * members for selection, hero boost effects, levitation and teardown.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Evtedor.Views;
using Elravan.Common;
using Elravan.Gui;
using Evtedor.Common;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using UnityEngine;
using Evtedor.Views.Common;

namespace Evtedor.Views.Common
{
    public interface IMapItemView
    {
        event Action StopMoving;
        event Action<Vector3> CoordsChanged;
        event Action<IMapItemView> MapObjectInited;
        event Action<IMapItemView> ObjectSelected;
        /// <summary>
        /// Receives the item model with the tick scheduler, data center, GUI manager and
        /// damage-state proxy, plus a flag for whether the item can be swapped.
        /// </summary>
        void Init(IMapItemModel model, ITickScheduler tickScheduler, IDataCenter dataCenter, IGuiManager guiManager, bool swappable, IDamageStateProxy damageProxy);
        bool Loaded { get; }
        void SetSelected();
        void AddBoostedEffect(Dictionary<int, List<MapHeroEffectManager.IHeroEffect>> stats);
        void RemoveBoostedEffect();
        int Size { get; }
        int ItemId { get; }
        bool IsBuilding { get; }
        string SlotId { get; }
        Vector3 Coords { get; }
        /// <summary>
        /// Unlike the read-only three-dimensional Coords, this two-dimensional position can also be
        /// assigned from outside.
        /// </summary>
        Vector2 CurrentPosition { get; set; }
        void Destroy();
        IMapItemModel Model { get; }
        void StartLevitation();
        void StopLevitation();
        ViewData ViewData { get; }
    }
}
