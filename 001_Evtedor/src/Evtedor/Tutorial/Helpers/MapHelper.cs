/*
 * Tutorial helper for map items: start actions select, deselect and highlight items, and skip
 * handlers wait for taps or for an item to become available. Items are named either by a numeric
 * item id or by a DefId, which resolves to the first map item with that DefId. Each skip handler
 * subscribes to a tap provider, a view event or model/view creation events, then fires the skip
 * action and unsubscribes when the condition is met. The fields track these pending subscriptions,
 * and ClearSkipEvents removes whichever are still active.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Evtedor.SharedLogic;
using Evtedor.Views;
using Evtedor.Views.Common;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Gui.Controllers;
using Evtedor.Input;
using Evtedor.Models;
using Elravan.Log;
using UnityEngine;

namespace Evtedor.Tutorial.Helpers
{
    public class MapHelper : BaseHelper
    {
        private readonly TapProvider _tapProvider;
        
        /// <summary>
        /// View whose ObjectSelected event is subscribed for the ObjectTap skip; null when no tap
        /// is awaited.
        /// </summary>
        private IMapItemView _view;
        /// <summary>
        /// True while the tap provider holds TapHandler, so ClearSkipEvents knows to clear it.
        /// </summary>
        private bool _useTapHandler;
        /// <summary>
        /// DefId still awaited by ObjectAvailable; the creation handlers compare incoming items
        /// against it.
        /// </summary>
        private string _awatingObjectAvailable;
        /// <summary>
        /// Destroyed model whose DamageStateChanged event is subscribed; kept so the handler can be
        /// removed later.
        /// </summary>
        private IMapItemModel _awatingMapItem;

        public MapHelper(IDataCenter dataCenter, TapProvider tapProvider) : base(dataCenter)
        {
            _tapProvider = tapProvider;
        }

        [ActionHandler(TutorStartActionType.SelectObject)]
        protected void SelectObject(string value, Dictionary<string, string> additionalParams)
        {
            int id;
            // Tries value as an item id first, then as a DefId: "12" selects item 12, a
            // non-numeric DefId is looked up, and if both fail nothing happens.
            if (!Int32.TryParse(value, out id) && !TryGetMapItemId(value, out id)) return;
            var view = _dataCenter.MapView.GetMapItemView(id);
            view.SetSelected();
        }

        [ActionHandler(TutorStartActionType.ClearSelection)]
        protected void ClearSelection(string value, Dictionary<string, string> additionalParams)
        {
            MapItemBase.ClearSelection();
        }

        [ActionHandler(TutorStartActionType.HiglightObjectOn)]
        protected void HiglightObjectOn(string value, Dictionary<string, string> additionalParams)
        {
            int id;
            if (!Int32.TryParse(value, out id) && !TryGetMapItemId(value, out id)) return;
            // The resolved id is turned back into a string because HiglightMapItemOn parses its
            // value itself.
            HiglightMapItemOn(id.ToString(), additionalParams);
        }

        [ActionHandler(TutorStartActionType.HiglightObjectOff)]
        protected void HiglightObjectOff(string value, Dictionary<string, string> additionalParams)
        {
            int id;
            if (!Int32.TryParse(value, out id) && !TryGetMapItemId(value, out id)) return;
            HiglightMapItemOff(id.ToString(), additionalParams);
        }

        [ActionHandler(TutorStartActionType.HiglightMapItemOff)]
        public void HiglightMapItemOff(string value, Dictionary<string, string> additionalParams)
        {
            // Unlike HiglightObjectOff, this accepts only a numeric id; int.Parse throws on a
            // DefId.
            var id = int.Parse(value);
            _dataCenter.MapView.HideMapItemArrow(id);
            _dataCenter.MapView.HighlightMapItem(id, false);
        }

        [ActionHandler(TutorStartActionType.HiglightMapItemOn)]
        public void HiglightMapItemOn(string value, Dictionary<string, string> additionalParams)
        {
            var id = int.Parse(value);
            _dataCenter.MapView.ShowMapItemArrow(id);
            _dataCenter.MapView.HighlightMapItem(id, true);
        }

        [SkipHandler(TutorSkipActionType.AnyTap)]
        protected void AnyTap(string value, Dictionary<string, string> additionalParams)
        {
            _useTapHandler = true;
            _tapProvider.SetAction(TapHandler);
        }

        private void TapHandler()
        {
            // The flag and provider action are cleared before firing, so one tap skips only once.
            _useTapHandler = false;
            _tapProvider.ClearAction();
            FireSkipAction();
        }

        [SkipHandler(TutorSkipActionType.GroundTap)]
        protected void GroundTap(string value, Dictionary<string, string> additionalParams)
        {
            // Values are parsed with the invariant culture, so "1.5" reads the same on every
            // locale; a missing radius or center key throws.
            var radius = float.Parse(additionalParams["radius"], CultureInfo.InvariantCulture);
            var center = new Vector3(float.Parse(additionalParams["centerX"], CultureInfo.InvariantCulture),
                float.Parse(additionalParams["centerY"], CultureInfo.InvariantCulture),
                float.Parse(additionalParams["centerZ"], CultureInfo.InvariantCulture));
            _useTapHandler = true;
            _tapProvider.SetAction(TapHandler, center, radius);
        }

        private bool TryGetMapItemId(string defId, out int id)
        {
            // When several items share a DefId, the first one returned by GetMapItems wins.
            var find = _dataCenter.MapModel.GetMapItems().FirstOrDefault(m => m.DefId == defId);
            if (find != null)
            {
                id = find.ItemId;
                return true;
            }
            Tracer.LogError("Can't find any map item by value: " + defId, Elravan.Log.TagType.TUTORIAL);
            // On failure id is set to -1 and an error is logged under the tutorial tag.
            id = -1;
            return false;
        }

        [SkipHandler(TutorSkipActionType.ObjectTap)]
        protected void ObjectTap(string value, Dictionary<string, string> additionalParams)
        {
            int id;
            if (!Int32.TryParse(value, out id) && !TryGetMapItemId(value, out id)) return;
            _view = _dataCenter.MapView.GetMapItemView(id);
            // Stays subscribed until the object is selected or ClearSkipEvents runs.
            _view.ObjectSelected += ViewOnObjectSelected;
        }

        [SkipHandler(TutorSkipActionType.ObjectAvailable)]
        protected void ObjectAvailable(string value, Dictionary<string, string> additionalParams)
        {
            // An item counts as available once its model exists, is not destroyed and has a view.
            // Each waiting branch stores the DefId and subscribes to one event. That event's
            // handler resets the wait and calls this method again, so the check moves forward
            // stage by stage until the skip fires.
            var item = _dataCenter.MapModel.GetMapItems().FirstOrDefault(m => m.DefId == value);
            if (item == null)
            {
                _awatingObjectAvailable = value;
                _dataCenter.MapModel.MapItemModelCreated += MapModelOnMapItemModelCreated;
                return;
            }

            if (item.IsDestroyed)
            {
                _awatingObjectAvailable = value;
                _awatingMapItem = item;
                // Any damage state change triggers a recheck; if the item is still destroyed, the
                // wait is simply set up again.
                item.DamageStateChanged += MapItemOnDamageStateChanged;
                return;
            }

            var mapItemView = _dataCenter.MapView.GetMapItemView(item.ItemId);
            if (mapItemView == null)
            {
                _awatingObjectAvailable = value;
                _dataCenter.MapView.OnMapItemCreated += MapViewOnOnMapItemCreated;
            }
            else
            {
                FireSkipAction();
            }
        }

        private void MapItemOnDamageStateChanged(int i)
        {
            // Copied first because ObjectAvailableAwaitingReset nulls the field.
            var value = _awatingObjectAvailable;
            ObjectAvailableAwaitingReset();
            // Null parameters are fine because ObjectAvailable does not read additionalParams.
            ObjectAvailable(value, null);
        }

        private void MapViewOnOnMapItemCreated(IMapItemView mapItemView)
        {
            // Views created for other DefIds are ignored and the subscription stays.
            if (mapItemView.Model.DefId == _awatingObjectAvailable)
            {
                var value = _awatingObjectAvailable;
                ObjectAvailableAwaitingReset();
                ObjectAvailable(value, null);
            }
        }

        private void MapModelOnMapItemModelCreated(IMapItemModel mapItemModel, bool b)
        {
            if (mapItemModel.DefId == _awatingObjectAvailable)
            {
                var value = _awatingObjectAvailable;
                ObjectAvailableAwaitingReset();
                ObjectAvailable(value, null);
            }
        }

        /// <summary>
        /// Removes all three possible subscriptions at once, whichever stage set them up, and
        /// forgets the awaited DefId.
        /// </summary>
        private void ObjectAvailableAwaitingReset()
        {
            _dataCenter.MapModel.MapItemModelCreated -= MapModelOnMapItemModelCreated;
            _dataCenter.MapView.OnMapItemCreated -= MapViewOnOnMapItemCreated;
            if (_awatingMapItem != null)
            {
                _awatingMapItem.DamageStateChanged -= MapItemOnDamageStateChanged;
                _awatingMapItem = null;
            }
            _awatingObjectAvailable = null;
        }

        private void ViewOnObjectSelected(IMapItemView mapItemView)
        {            
            // Unsubscribes before firing, so a second selection does not skip again.
            _view.ObjectSelected -= ViewOnObjectSelected;
            _view = null;

            FireSkipAction();


        }

        public override void ClearSkipEvents()
        {
            if (_useTapHandler)
            {
                _tapProvider.ClearAction();
                _useTapHandler = false;
            }
            if (_view != null)
            {
                _view.ObjectSelected -= ViewOnObjectSelected;
                _view = null;
            }
            // Runs unconditionally, so it also tears down an ObjectAvailable wait that is still
            // pending.
            ObjectAvailableAwaitingReset();
        }
    }
}
