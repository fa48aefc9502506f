/*
 * Renders one row of a clan speedup history: who used a speedup, how long ago, how much, and on
 * what. SpeedupLogUserData bundles the log entry with the member's name, map id and user id, and
 * Init turns that bundle's log type and target into a localized description. SetEnvironment must
 * run before Init, because Init reads the time provider that SetEnvironment stores. The tooltip
 * overrides give the base ClanTooltipElement the bundle's map id, the log's own userId and the
 * name.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using lanvetor;
using FyberPlugin;
using Elravan.SharedLogic;
using Elravan.Gui;
using Elravan.Common;
using Evtedor.Utils;
using Evtedor.Services.ModelServices;
using Evtedor.Gui.Controllers.Clans;


namespace Evtedor.Gui.Controllers
{
    public class SpeedupLogUserData
    {
        public string UserId;
        public string Name;
        public string MapId;
        public lanvetor.evtedor.clanData.SpeedupLog SpeedupLog;

        public SpeedupLogUserData(string name, string mapId, string userId, lanvetor.evtedor.clanData.SpeedupLog speedupLog)
        {
            UserId = userId;
            Name = name;
            MapId = mapId;
            SpeedupLog = speedupLog;
        }
    }

    public class SpeedupHistoryElement : ClanTooltipElement, ICarouselItem<SpeedupLogUserData>, IDisposable
    {
        [SerializeField]
        private Text _name;

        [SerializeField]
        private Text _time;

        [SerializeField]
        private Text _description;

        [SerializeField]
        private Text _amount;

        private TimeProvider _timeProvider;

        public override string GetMapId()
        {
            return Data.MapId;
        }

        public override string GetUserId()
        {
            // Taken from the log entry itself, while SetColorScheme in Init uses the bundle's
            // UserId.
            return Data.SpeedupLog.userId;
        }

        public override string GetName()
        {
            return Data.Name;
        }

        public override void SetEnvironment(IDataCenter dataCenter, Evtedor.Services.ViewServices.IGuiManager guiManager, Evtedor.SharedLogic.ISharedLogic sharedLogic)
        {
            base.SetEnvironment(dataCenter, guiManager, sharedLogic);
            _timeProvider = _logic.TimeProvider;
        }

        public SpeedupLogUserData Data { get; private set; }

        public RectTransform Rect
        {
            get { return transform as RectTransform; }
        }

        public void Init(SpeedupLogUserData data)
        {
            Data = data;
            var log = Data.SpeedupLog;

            _name.text = Data.Name;
            // Elapsed time is the current provider time minus log.time, formatted by
            // MsToFormatedStringShort.
            _time.text = Converter.MsToFormatedStringShort(_timeProvider.GetTime() - log.time);
            _amount.text = Converter.MsToFormatedString(log.amount, false);

            SetColorScheme(data.UserId);

            // A type not listed here leaves _description unchanged.
            if (log.type == "Produce")
            {
                _description.text = Elravan.Locale.Locale.TryGet("speedup_log_iso");
            }
            else if (log.type == "MapItemBuilding")
            {
                _description.text = Elravan.Locale.Locale.TryGet("speedup_log_building") + " " + Elravan.Locale.Locale.TryGet(_logic.Defs.mapItems[log.target].name);
            }
            else if (log.type == "MapItemUpgrade")
            {
                _description.text = Elravan.Locale.Locale.TryGet("speedup_log_upgrade") + " " + Elravan.Locale.Locale.TryGet(_logic.Defs.mapItems[log.target].name);
            }
            else if (log.type == "Perk")
            {
                // Perk targets take the form tree/pack; for example, "a/b" looks up tree "a" in
                // clanPerksTrees and then pack "b" inside it. A target with no '/' makes parts[1]
                // throw.
                var parts = log.target.Split('/');
                var tree = _logic.Defs.clanPerksTrees[parts[0]];
                var pack = tree.packs[parts[1]];
                _description.text = Elravan.Locale.Locale.TryGet("speedup_log_perk") + " " + Elravan.Locale.Locale.TryGet(pack.title);
            }

            CreateButtons();
        }

        public void Clear()
        {

        }
    }
}
