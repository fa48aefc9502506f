/*
 * Obtains the bundle manifest as raw JSON text in Manifest. With the Resources or Local loader no
 * request is made: Manifest is set to an empty builder and Complete fires inside Start. Otherwise
 * the "manifest" document is fetched, and it counts as loaded only if it deserializes as a
 * BundleInfo array. A body that does not is logged and reported through the same path as a failed
 * request.
 */
using System;
using System.Text;
using Elravan.Network;
using Elravan.Evtedor.Resources;
using JsonFx.Json;
using Elravan.Common;
using Elravan.Log;
using Elravan.Resources;
using Elravan.Server;

namespace Evtedor.Initialization.Tasks
{
    public class LoadManifestTask : ILoadingTask
    {
        private HttpRequest _request;

        public LoadManifestTask()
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

        public string ErrorMsg
        {
            get; private set;
        }

        public string ErrorCode
        {
            get { return "LMT"; }
        }

        public bool SendLoadingEvent
        {
            get { return true; }
        }

        /// <summary>
        /// Holds the body text, not the parsed array. It is assigned before validation, so after a
        /// parse error it still holds the rejected body.
        /// </summary>
        public StringBuilder Manifest { get; private set; }
        public void Start()
        {   
            if (Configuration.Config.Instance.ResourceLoaderType == ResourceLoaderType.Resources ||
                Configuration.Config.Instance.ResourceLoaderType == ResourceLoaderType.Local)
            {
                Manifest = new StringBuilder(string.Empty);
                if (Complete != null)
                {
                    Complete(this);
                }
            }
            else
            {
                _request = new HttpRequest(UrlType.Bundles,"manifest", "GET");
                _request.PrintLoadedData = false;
                _request.Complete += RequestOnComplete;
                _request.Error += RequestOnError;
                _request.Start();
            }
        }

        private void RequestOnError(HttpRequest task)
        {
            task.Complete -= RequestOnComplete;
            task.Error -= RequestOnError;

            if (Error != null)
            {
                Error(this);
            }
        }

        private void RequestOnComplete(HttpRequest task)
        {
            Manifest = new StringBuilder(_request.ResponseBody);
            task.Complete -= RequestOnComplete;
            task.Error -= RequestOnError;
            try
            {
                // The parsed array is discarded; the call is there only to throw for a body that
                // is not a BundleInfo array.
                JsonReader.Deserialize<BundleInfo[]>(Manifest.ToString()); // Check json valid
            }
            catch (Exception ex)
            {
                Tracer.LogWarning(string.Format("Parse manifest error:{0}", ex), TagType.Critical);
                // Reuses the error handler, so Error is raised and the return skips Complete.
                RequestOnError(task);
                return;
            }
            
            if (Complete != null)
            {
                Complete(this);
            }
        }

        public void Stop()
        {
            if (_request != null)
            {
                _request.Stop();
            }
        }
    }
}
