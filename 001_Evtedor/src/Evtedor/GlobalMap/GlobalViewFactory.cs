/*
 * Builds the view component for a global map cell by adding it to the cell's GameObject. A table
 * from def type to view type picks the component. Cells with a live GlobalMapItem model get a
 * fully initialized interactive view, while cells without a model get a static view initialized
 * from the def alone. Enemy-style cells are resolved into a player or NPC view from the model at
 * creation time.
 */
using System;
using System.Collections.Generic;
using Elravan.Common;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using UnityEngine;

namespace Evtedor.GlobalMap
{
    public class GlobalViewFactory
    {
        private readonly IDataCenter _dataCenter;
        private readonly IGuiManager _guiManager;
        private readonly ITickScheduler _tickScheduler;
        private ISharedLogic _logic;

        /// <summary>
        /// Keyed on the exact runtime def type, so a subclass of a listed def is not matched and
        /// Create throws for it. EnemyView is never added as is; GetViewType replaces it.
        /// </summary>
        private readonly Dictionary<Type, Type> _map = new Dictionary<Type, Type>
        {
            {typeof (GlobalMapCellPlayerBaseDef), typeof (HomeView)},
            {typeof (GlobalMapCellZoneDef), typeof (EnemyView)},
            {typeof (GlobalMapCellMissionDef), typeof (EnemyView)},
            {typeof (GlobalMapCellMineDef), typeof (MineView)},
            {typeof (GlobalMapCellStoryDef), typeof (EnemyView)},
            {typeof (GlobalMapCellClanBaseDef), typeof (ClanBaseView)},
            {typeof(GlobalMapCellNpcChainDef), typeof(NpcChainView)},
            {typeof(GlobalMapCellHeroPartsDef), typeof(HeroCellView)},
            {typeof(GlobalMapCellInformersBaseDef), typeof(InformersGlobalMapItemView)},
            {typeof(GlobalMapCellTemporaryBuffDef), typeof(TemporaryBuffCellView)}
        };

        public GlobalViewFactory(ISharedLogic logic, IDataCenter dataCenter, IGuiManager guiManager, ITickScheduler tickScheduler)
        {
            _logic = logic;
            _dataCenter = dataCenter;
            _guiManager = guiManager;
            _tickScheduler = tickScheduler;
        }

        public GlobalMapItemView Create(GameObject parent, GlobalMapCellDef cellDef, GlobalMapItem model)
        {
            var defType = cellDef.GetType();

            if (!_map.ContainsKey(defType))
            {
                throw new Exception(string.Format("No view type specified for {0}. Check GlobalViewFactory",
                    cellDef.type));
            }

            GlobalMapItemView view = null;

            if (model != null)
            {
                Type viewType = GetViewType(defType, model);

                view = (GlobalMapItemView)parent.AddComponent(viewType);
                view.Init(_logic, model, _dataCenter, _guiManager, _tickScheduler);

                // Only views backed by a model are moved to the Interactive layer; static cells
                // keep the parent's current layer.
                parent.layer = LayerMask.NameToLayer("Interactive");
            }
            else
            {
                if (cellDef is GlobalMapCellTemporaryBuffDef)
                {
                    // A null model is fine here because the buff def maps to
                    // TemporaryBuffCellView, and GetViewType reads the model only when the mapped
                    // type is EnemyView.
                    Type viewType = GetViewType(defType, model);
                    view = (GlobalMapItemView)parent.AddComponent(viewType);
                }
                else
                {
                    view = parent.AddComponent<GlobalMapItemView>();
                }

                view.Init(_logic, cellDef, _dataCenter);
            }

            return view;
        }

        private Type GetViewType(Type defType, GlobalMapItem model)
        {
            Type viewType = _map[defType];
            if (viewType == typeof(EnemyView))
            {
                // Example: a zone, mission or story cell whose model has a non-empty PlayerMapId
                // becomes EnemyPlayerView; with a null or empty PlayerMapId it becomes NpcView.
                viewType = !string.IsNullOrEmpty(model.PlayerMapId) ? typeof(EnemyPlayerView) : typeof(NpcView);
            }
            return viewType;
        }
    }
}
