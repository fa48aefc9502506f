/*
 * Turns the world data fetched by GetWorldTask into running shared-logic state, then starts
 * statistics. Start gives the clan data to the shared logic, picks the services list out of the
 * services response, and passes both, with the world state and platform, to InitState. The data
 * center, when one was supplied, is told before that call and again in the InitState callback.
 * Complete is raised only from that callback, so InitSharedLogicTask and GetWorldTask must already
 * hold their results when Start runs.
 */
using System;
using Elravan.Common;
using Elravan.Server;
using Evtedor.SharedLogic;
using Evtedor.Statistic;

namespace Evtedor.Initialization.Tasks
{
    public class InitWorldTask : ILoadingTask
    {
        private readonly InitSharedLogicTask _sharedLogicTask;
        /// <summary>
        /// May be null; every use is guarded, so the task also runs without a data center.
        /// </summary>
        private readonly InitDataCenterTask _dataCenterTask;
        private readonly GetWorldTask _getWorldTask;

        public InitWorldTask(InitSharedLogicTask sharedLogicTask, InitDataCenterTask dataCenterTask,
            GetWorldTask getWorldTask)
        {
            _getWorldTask = getWorldTask;
            _sharedLogicTask = sharedLogicTask;
            _dataCenterTask = dataCenterTask;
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
            get { return "IWT"; }
        }

        public bool SendLoadingEvent
        {
            get { return true; }
        }

        public void Start()
        {
            if (_dataCenterTask != null)
            {
                _dataCenterTask.DataCenter.BeforeSharedLogicInited();
            }
            // ClanData is JSON text; a null value is passed on as null instead of being parsed.
            _sharedLogicTask.Logic.SetClanData(_getWorldTask.ClanData == null
                ? null
                : haxe.Json.parse(_getWorldTask.ClanData));

            // Empty JSON array used when there is no services task, no response, or no "services"
            // key; otherwise that entry is serialized back to JSON text.
            var services = "[]";
            var servicesTask = _getWorldTask.ServicesTask;
            if (servicesTask != null
                && servicesTask.Response != null
                && servicesTask.Response.ContainsKey("services"))
            {
                services = global::JsonFx.Json.JsonWriter.Serialize(servicesTask.Response["services"]);
            }

            _sharedLogicTask.Logic.InitState(_getWorldTask.WorldState, services,
                Configuration.Config.Instance.Platform,
                OnSharedLogicInited);
        }

        private void OnSharedLogicInited()
        {
            if (_dataCenterTask != null)
            {
                _dataCenterTask.DataCenter.AfterSharedLogicInited();
            }
            // Runs after the data center's post-init hook; the data center argument is null when
            // none was given.
            StatisticSystem.InitWithData(_sharedLogicTask.Logic, _dataCenterTask != null ? _dataCenterTask.DataCenter : null, _getWorldTask.AbGroup);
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
