/*
 * Creates slot objects. It instantiates the named prefab from Resources, names the copy "Slot-"
 * plus the slot id and moves it under the location parent. It then adds a view component chosen by
 * slot id: "dock" gets DockMapSlotView, and any other id gets MapSlotView. Init runs last and may
 * hide the object until level data has loaded.
 */
using System;
using System.Collections.Generic;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using UnityEngine;

namespace Evtedor.Views.Common
{
    public class MapSlotViewFactory : IMapSlotViewFactory
    {
        private readonly IGuiManager _guiManager;
        private readonly IDataCenter _dataCenter;
        private Type _defaulType = typeof (MapSlotView);
        /// <summary>
        /// Keyed by the slot model's id string, not by its type.
        /// </summary>
        private readonly Dictionary<string, Type> _map = new Dictionary<string, Type>
        {
            {"dock", typeof (DockMapSlotView)}
        };

        public MapSlotViewFactory(IDataCenter dataCenter, IGuiManager guiManager)
        {
			_dataCenter = dataCenter;
            _guiManager = guiManager;
        }

        public MapSlotView Create(MapSlotModel model, string mainPrefabName)
        {
            var parent = MonoBehaviour.Instantiate(Resources.Load <GameObject>(mainPrefabName));
            parent.name = "Slot-" + model.Id;
            GameObjectManager.Instance.MoveToParent(GoType.Location, parent.transform);

            MapSlotView result = null;
            if (_map.ContainsKey(model.Id))
            {
                var viewType =  _map[model.Id];
                // The mapped type must derive from MapSlotView, or the cast throws.
                result = (MapSlotView)parent.AddComponent(viewType);
            }
            else
            {
                result = (MapSlotView) parent.AddComponent(_defaulType);
            }

            // Init runs after the component is attached, so the view can use its GameObject.
            result.Init(model, _dataCenter, _guiManager);
            return result;
        }
    }
}
