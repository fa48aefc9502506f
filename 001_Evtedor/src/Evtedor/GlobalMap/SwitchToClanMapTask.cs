using System;
using Evtedor.Initialization;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Views.Common;
using lanvetor.evtedor.clanData;

namespace Evtedor.GlobalMap
{
    /// <summary>
    /// Loading step that shows a clan's base: the clan becomes the target clan, the map is set up
    /// for the location and filled from the clan's own map data.
    /// </summary>
    public class SwitchToClanMapTask : ILoadingTask
    {
        private readonly IDataCenter _dataCenter;
        private readonly ClanDataBase _clanData;
        private readonly string _location;
        private readonly bool _readonlyMode;
        private readonly DamageSource _damageSource;

        public SwitchToClanMapTask(IDataCenter dataCenter, ClanDataBase clanData, string location, bool readonlyMode, DamageSource damageSource)
        {
            _dataCenter = dataCenter;
            _clanData = clanData;
            _location = location;
            _readonlyMode = readonlyMode;
            _damageSource = damageSource;
        }

        public Action<ILoadingTask> Complete { get; set; }
        public Action<ILoadingTask> Error { get; set; }
        public int Weight { get { return 1; } }
        public float Progress { get { return -1f; } }
        public string LoadingText { get { return null; } }
        public bool SendLoadingEvent { get; private set; }
        public string ErrorMsg { get; private set; }
        public string ErrorCode { get { return "SCM"; } }

        public void Start()
        {
            // The target clan is set first, because the map's capacities and perks read it.
            _dataCenter.ClanManager.InitTargetClanData(_clanData);
            _dataCenter.InitializeMap(_location, _readonlyMode, _damageSource, MapItemStatModifier.Default);
            _dataCenter.MapModel.InitClanMap(_clanData);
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
