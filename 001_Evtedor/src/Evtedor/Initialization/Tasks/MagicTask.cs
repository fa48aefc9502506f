/*
 * Forces repeated garbage collection and asks Unity to unload unused assets, then completes
 * synchronously inside Start. It reports a weight of 0 and no progress.
 */
using System;
using Elravan.Common;
using UnityEngine;

namespace Evtedor.Initialization.Tasks
{
    public class MagicTask : ILoadingTask
    {

	    public MagicTask()
        {
        }

        public Action<ILoadingTask> Complete { get; set; }
        public Action<ILoadingTask> Error { get; set; }

        public int Weight
        {
            get { return 0; }
        }

        public float Progress
        {
            get { return -1; }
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
            get { return "AHALAIMAHALAI"; }
        }

        public bool SendLoadingEvent
        {
            get { return true; }
        }

        public void Start()
        {
            // Eight back-to-back collections run first. UnloadUnusedAssets returns an
            // AsyncOperation that is not waited on here, so Complete fires before the unloading
            // finishes.
            GC.Collect();
            GC.Collect();
            GC.Collect();
            GC.Collect();
            GC.Collect();
            GC.Collect();
            GC.Collect();
            GC.Collect();
            UnityEngine.Resources.UnloadUnusedAssets();

            if (Complete != null)
            {
                Complete(this);
            }
        }

        public void Stop()
        {

        }
    }
}
