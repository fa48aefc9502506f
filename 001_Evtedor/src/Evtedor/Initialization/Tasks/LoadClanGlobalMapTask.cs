/*
 * Builds the clan global map view and raises Complete when the view's CreateView callback fires.
 * Nothing here raises Error or sets ErrorMsg, and SendLoadingEvent is never assigned, so it reads
 * false.
 */
using System;
using Elravan.Common;
using Evtedor.GlobalMap;

namespace Evtedor.Initialization.Tasks
{
    public class LoadClanGlobalMapTask : ILoadingTask
    {
        private ClanGlobalMapView _view;
        
        public LoadClanGlobalMapTask(ClanGlobalMapView view)
        {
            _view = view;
        }

        public Action<ILoadingTask> Complete { get; set; }
        public Action<ILoadingTask> Error { get; set; }

        public int Weight
        {
            get { return 10; }
        }

        public float Progress
        {
            get { return -1; }
        }

        public string LoadingText
        {
            get { return null; }
        }

        public string ErrorMsg {
            get; private set;
        }

        public string ErrorCode
        {
            get { return "LCGMT"; }
        }


        public bool SendLoadingEvent { get; private set; }

        public void Start()
        {
            // If CreateView calls back synchronously, Complete is raised before Start returns.
            _view.CreateView(() =>
            {
                if (Complete != null)
                {
                    Complete(this);
                }
            });
        }
        public void Stop()
        {

        }
    }
}
