/*
 * Declares the map view service and two supporting types: a bundle of stats and effect entries for
 * an item's menu, and the placement modes an item can be in. The interface covers setup and reset,
 * lookup of items, slots, the dock and the effects controller, creation of item views,
 * highlighting and arrows, hero boost display, and previews of map layouts.
 */
using System;
using System.Collections.Generic;
using Elravan.Common;
using Evtedor.Common;
using Evtedor.Models;
using Evtedor.Views.Behaviours;
using UnityEngine;
using lanvetor.evtedor.gameData;

namespace Evtedor.Views.Common
{
    public struct MapItemViewBattleStats
    {
        public Dictionary<MapItemMenuLabels.StatKey, float> Stats;
        public List<MapItemMenuLabels.EffectData> Effects;
    }

    public enum LocationMode
    {
        Buying,
        Moving,
        Normal,
        /// <summary>An item held over a position where it cannot be placed.</summary>
        Prohibited
    }

    public interface IMapView : IServiceBase, IContainerDependent, IDisposable
    {
        event Action<IMapItemView> OnMapItemCreated;


        /// <summary>
        /// Both parameters are optional and default to no previews and DamageSource.ItemState.
        /// </summary>
        void Init(bool createPreviews = false, DamageSource damageSource = DamageSource.ItemState);
        void Initialize();
        void UpdateTribute();

        /// <summary>
        /// The return type is nullable, so an implementation can report that there is no pickup
        /// position.
        /// </summary>
        System.Nullable<Vector3> GetSubscriptionPickupPos();

        void UpdateSubscriptionPickup();

        /// <summary>
        /// One overload switches the highlight on or off with a flag, and the other takes a time
        /// that defaults to 3. In both, TType must be a class type that implements IMapItemView.
        /// </summary>
        void SetHighlightOfAllItemsWithCertainDef<TType>(string storageDefId, bool enabled) where TType : class, IMapItemView;

        void SetHighlightOfAllItemsWithCertainDef<TType>(string storageDefId, float time = 3) where TType : class, IMapItemView;

        void Reset();

        MapSlotView GetSlot(string id);

        DockView GetDock();

        EffectsController GetEffectsController();

        IEnumerable<IMapItemView> GetMapItemViews();
        List<T> GetMapItemViews<T>() where T : class, IMapItemView;

        IMapItemView GetMapItemView(int id);

        Vector3 GetMapItemPosition(int id);

        IMapItemView CreateMapItemView(IMapItemModel model);

        void ShowResourceEffects(bool show);

        void SetBoostedItems(int heroId, Dictionary<int, List<MapHeroEffectManager.IHeroEffect>> affectedItems);
        void ClearBoostedItems();

        void ShowMapItemArrow(int id);
        void HideMapItemArrow(int id);

        void HighlightMapItem(int id, bool highlight);

        /// <summary>
        /// There are three ways to set a layout preview: a given layout, an empty layout or the
        /// current layout. DiscardLayoutPreview is declared alongside them.
        /// </summary>
        void SetLayoutPreview(MapLayout layout);
        void SetEmptyLayoutPreview();
        void SetCurrentLayoutPreview();
        void DiscardLayoutPreview();
        void RunPickups();
    }
}
