/*
 * Builds the RawCdnAssetsUriProvider for the active CDN URL from a string-to-integer map. Only the
 * Rambler resource loader fetches the "assetsManifest" document over HTTP; every other loader type
 * gets a provider with an empty map and completes synchronously inside Start. A body that fails to
 * parse also yields an empty map and still completes, so Error is raised only when the request
 * itself fails.
 */
using System;
using System.Collections.Generic;
using JsonFx.Json;
using Elravan.Common;
using Elravan.Network;
using Elravan.Evtedor.Resources;
using Elravan.Server;

namespace Evtedor.Initialization.Tasks
{
    public class LoadAssetsManifestTask : ILoadingTask
    {
        private HttpRequest _request;

        public LoadAssetsManifestTask()
        {
        }

        public Action<ILoadingTask> Error { get; set; }
        public Action<ILoadingTask> Complete { get; set; }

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
            get;
            private set;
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
        /// Null until the task completes; it stays null if the request reports an error.
        /// </summary>
        public RawCdnAssetsUriProvider AssetsUriProvider { get; private set; }

        public void Start()
        {
            if (Configuration.Config.Instance.ResourceLoaderType == ResourceLoaderType.Rambler)
            {
                _request = new HttpRequest(
                    UrlType.Cdn, 
                    "assetsManifest",
                    "GET"
                    );
                _request.PrintLoadedData = false;
                _request.Complete += RequestOnComplete;
                _request.Error += RequestOnError;
                _request.Start();
            }
            else
            {
                AssetsUriProvider = new RawCdnAssetsUriProvider(Configuration.Config.Instance.ActiveCdnUrl, new Dictionary<string, int>());
                if (Complete != null)
                {
                    Complete(this);
                }
            }
        }

        private void RequestOnError(HttpRequest task)
        {
            // Detaches both handlers so neither runs again for this request.
            task.Complete -= RequestOnComplete;
            task.Error -= RequestOnError;

            if (Error != null)
            {
                Error(this);
            }
        }

        private void RequestOnComplete(HttpRequest task)
        {
            task.Complete -= RequestOnComplete;
            task.Error -= RequestOnError;

            Dictionary<string, int> directUris;

            try
            {
                // Reads _request rather than the argument; both are the request created in Start.
                directUris = JsonReader.Deserialize<Dictionary<string, int>>(_request.ResponseBody);
            }
            catch (Exception)
            {
                directUris = new Dictionary<string, int>();
            }

            AssetsUriProvider = new RawCdnAssetsUriProvider(Configuration.Config.Instance.ActiveCdnUrl, directUris);

            if (Complete != null)
            {
                Complete(this);
            }
        }

        public void Stop()
        {
            // _request stays null on the non-Rambler path, so Stop has nothing to cancel there.
            if (_request != null)
            {
                _request.Stop();
            }
        }
    }
}
