/*
 * Downloads the definitions document and hands its text to the shared logic, together with the AB
 * groups from GetWorldTask. Start issues a GET through HttpRequest. The success handler passes the
 * response body to SetDefs and then raises Complete, while a failed request raises Error. Both
 * injected tasks are read only when the response arrives, so the shared logic and the world's AB
 * groups must exist by then.
 */
using System;
using Elravan.Common;
using Elravan.Network;
using Elravan.Server;


namespace Evtedor.Initialization.Tasks
{
    public class LoadDefinitionsTask : ILoadingTask
    {
        private readonly InitSharedLogicTask _initSharedLogicTask;
        private readonly GetWorldTask _getWorldTask;

        private HttpRequest _request;

        public LoadDefinitionsTask(InitSharedLogicTask initSharedLogicTask, GetWorldTask getWorldTask)
        {
            _initSharedLogicTask = initSharedLogicTask;
            _getWorldTask = getWorldTask;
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
            get { return "LDT"; }
        }

        public bool SendLoadingEvent
        {
            get { return true; }
        }

        public void Start()
        {
            LoadRemoteDefs();
        }

        public void Stop()
        {
            if (_request != null)
            {
                _request.Stop();
            }

            // Cleared so that a later Stop does not stop the same request again.
            _request = null;
        }

        private void LoadRemoteDefs()
        {
            _request = new HttpRequest(UrlType.Defsets, "definitions", "GET");
            _request.PrintLoadedData = false;
            _request.Complete += RequestOnComplete;
            _request.Error += RequestOnError;
            _request.Start();
        }

        private void RequestOnError(HttpRequest a)
        {
            // Detaches through the field rather than the argument; both are the request created in
            // LoadRemoteDefs.
            _request.Complete -= RequestOnComplete;
            _request.Error -= RequestOnError;

            if (Error != null)
            {
                Error(this);
            }
        }

        private void RequestOnComplete(HttpRequest a)
        {
            _request.Complete -= RequestOnComplete;
            _request.Error -= RequestOnError;

            // Definitions are applied before Complete, so any task started after this one
            // completes already sees them.
            SetDefs(_request.ResponseBody, _getWorldTask.AbGroup);

            if (Complete != null)
            {
                Complete(this);
            }
        }

        private void SetDefs(string defs, string[] groups)
        {
            _initSharedLogicTask.Logic.SetDefs(defs, groups);
        }
    }
}
