/*
 * Loads the "clanmarket" bundle and records that in a static flag shared by every instance. A
 * later Start while the flag is set completes at once without asking ResourceStorage again. Stop
 * clears the flag and unloads the bundle, so the next Start loads it afresh.
 */
using System;
using Elravan.Common;
using Elravan.Resources;

namespace Evtedor.Initialization.Tasks
{
    public class LoadClanMarketTask : ILoadingTask
    {
        private const string _bundleName = "clanmarket";
        /// <summary>
        /// Static, so it spans all instances; it is set in OnBundleLoaded and cleared in Stop.
        /// </summary>
        private static bool _isLoaded;

        public LoadClanMarketTask()
        {
            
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
            get { return "LCMT"; }
        }


        public bool SendLoadingEvent { get; private set; }

        public void Start()
        {
            if (!_isLoaded)
            {
                ResourceStorage.Instance.LoadBundle(_bundleName,OnBundleLoaded,null);
            }
            else
            {
                // On this path Complete is raised before Start returns.
                OnBundleLoaded(_bundleName);
            }
        }

        private void OnBundleLoaded(string bundle)
        {
            _isLoaded = true;
            if (Complete != null)
            {
                Complete(this);
            }
        }

        public void Stop()
        {
            _isLoaded = false;
            ResourceStorage.Instance.UnLoadBundle(_bundleName);
        }
    }
}
