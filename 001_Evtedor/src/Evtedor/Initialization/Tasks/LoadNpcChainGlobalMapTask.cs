/*
 * Builds the NPC chain global map view for one chain id and raises Complete when CreateView calls
 * back. Nothing here raises Error or sets ErrorMsg, and SendLoadingEvent stays false because
 * nothing assigns it.
 */
using System;
using Elravan.Common;
using Evtedor.NpcChain;

namespace Evtedor.Initialization.Tasks
{
    public class LoadNpcChainGlobalMapTask : ILoadingTask
    {
        private NpcChainGlobalMapView _view;
        /// <summary>
        /// Passed unchanged to CreateView; the task itself does not inspect it.
        /// </summary>
        private string _chainId;
        
        public LoadNpcChainGlobalMapTask(string chainId, NpcChainGlobalMapView view)
        {
            _view = view;
            _chainId = chainId;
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
            _view.CreateView(_chainId, () =>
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
