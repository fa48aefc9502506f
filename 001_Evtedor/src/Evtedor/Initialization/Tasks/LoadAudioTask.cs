/*
 * Loads one audio bundle through the shared EvtedorAudioBundleLoader and raises Complete from the
 * loader's callback. Nothing here raises Error or sets ErrorMsg.
 */
using System;

using Elravan.Audio;
using Elravan.Common;

namespace Evtedor.Initialization.Tasks
{
    public class LoadAudioTask : ILoadingTask
    {
        private EvtedorAudioBundleLoader.Bundle _bundle;

        public LoadAudioTask(EvtedorAudioBundleLoader.Bundle bundle)
        {
            _bundle = bundle;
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

        /// <summary>
        /// Nothing assigns this, so it keeps its default value of false.
        /// </summary>
        public bool SendLoadingEvent { get; private set; }

        public string ErrorMsg
        {
            get; 
            private set;
        }

        public string ErrorCode
        {
            get { return "LAT"; }
        }


        public void Start()
        {
            // Complete is read when the callback runs, not when Start is called.
            EvtedorAudioBundleLoader.Instance.Load(_bundle, () =>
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
