/*
 * Waits for every obstacle view on the map that is not yet loaded to report MapObjectInited, then
 * optionally static-batches the obstacles before completing. Start collects the pending obstacle
 * views and subscribes to each. Each handler removes its view, and the last one calls
 * OnViewsLoaded, which Start also calls directly when nothing is pending. Progress is the finished
 * share of the views collected at Start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using Elravan.Resources;
using Evtedor.Services.ModelServices;
using Evtedor.Views;
using Evtedor.Views.Common;

namespace Evtedor.Initialization.Tasks
{
    public class LoadMapItemViewsTask : ILoadingTask
    {
        /// <summary>
        /// Set by one constructor; when present, its DataCenter replaces _dataCenter at Start, so
        /// that task must have produced it by then.
        /// </summary>
        private readonly InitDataCenterTask _dataCenterTask;
        private readonly bool _batchObstacles;
        private IDataCenter _dataCenter;
        /// <summary>
        /// Views still waiting for MapObjectInited; its size against _viewCount drives Progress.
        /// </summary>
        private readonly List<IMapItemView> _viewsToInit = new List<IMapItemView>();
        private int _viewCount;

        public LoadMapItemViewsTask(InitDataCenterTask dataCenterTask, bool batchObstacles = true) : this(batchObstacles)
        {
            _dataCenterTask = dataCenterTask;
        }

        public LoadMapItemViewsTask(IDataCenter dataCenter, bool batchObstacles = true) : this(batchObstacles)
        {
            _dataCenter = dataCenter;
        }

        /// <summary>
        /// Shared by both public constructors, whose batching argument defaults to true.
        /// </summary>
        private LoadMapItemViewsTask(bool batchObstacles)
        {
            _batchObstacles = batchObstacles;
        }

        public Action<ILoadingTask> Complete { get; set; }
        public Action<ILoadingTask> Error { get; set; }

        public int Weight
        {
            get { return 100; }
        }

        public float Progress
        {
            get
            {
                // Returns -1 before Start, or when no view needed waiting for.
                if (_viewsToInit == null || _viewCount == 0)
                {
                    return -1;
                }
                // Example: 10 views collected with 4 still pending gives (10 - 4) / 10 = 0.6.
                return (float) (_viewCount - _viewsToInit.Count)/_viewCount;
            }
        }

        public string LoadingText
        {
            get { return null; }
        }

        public string ErrorMsg
        {
            get; private set;
        }
        

        public string ErrorCode
        {
            get { return "LMIV"; }
        }

        public bool SendLoadingEvent
        {
            get { return true; }
        }

        public void Start()
        {
            if (_dataCenterTask != null)
            {
                _dataCenter = _dataCenterTask.DataCenter;
            }
            // Only ObstacleView instances are considered; other map item views are ignored.
            var obstacles = _dataCenter.MapView.GetMapItemViews().Where(x => x is ObstacleView);
            _viewsToInit.Clear();
            foreach (IMapItemView itemView in obstacles)
            {
                if (itemView == null || itemView.Loaded)
                {
                    continue;
                }

                itemView.MapObjectInited += OnMapItemViewInited;
                _viewsToInit.Add(itemView);
            }
            // Taken once, so Progress divides by the starting count as views drop out.
            _viewCount = _viewsToInit.Count;

            if (_viewCount > 0)
            {
                return;
            }

            OnViewsLoaded();
        }

        public void Stop()
        {
            foreach (IMapItemView view in _viewsToInit)
            {
                view.MapObjectInited -= OnMapItemViewInited;
            }
            _viewsToInit.Clear();
        }

        private void OnMapItemViewInited(IMapItemView view)
        {
            view.MapObjectInited -= OnMapItemViewInited;
            _viewsToInit.Remove(view);

            if (_viewsToInit.Count != 0)
            {
                return;
            }

            OnViewsLoaded();
        }

        private void OnViewsLoaded()
        {
            if (_batchObstacles)
            {
                // Unused resources are released before the obstacles under their parent object are
                // batched, and Complete waits for the batcher's callback.
                ResourceStorage.Instance.UnloadUnused();
                StaticBatcher.Batch(GameObjectManager.Instance.GetParent(GoType.Obstacles),() =>
                {
                    if (Complete != null)
                    {
                        Complete(this);
                    }
                });
            }
            else if (Complete != null)
            {
                Complete(this);
            }
        }
    }
}
