/*
 * Global-map item for the clan base; what it shows depends on whether the player's clan has a map.
 * The constructor either subscribes to clan changes while no clan is loaded, or inspects the
 * current clan at once. Either path leads to OnClanChanged, which raises ClanBaseCreated
 * immediately when the clan already has a map, or waits for that clan's map to change.
 */
using Elravan.Common;
using Evtedor.Services.ModelServices;
using Elravan.Log;
using Evtedor.SharedLogic;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.gameData;

namespace Evtedor.GlobalMap
{
    public class ClanBaseMapItem : GlobalMapItem
    {

        public ClanBaseMapItem(CarrierMapCell cell, ISharedLogic logic, IDataCenter dataCenter, ITickScheduler tickScheduler) : base(cell, logic, dataCenter, tickScheduler)
        {
            // Subscribes only while no clan is known; once a clan exists it is handled directly,
            // and ClanChanged is not watched.
            if (_logic.Clan == null)
            {
                _logic.ClanChanged += new System.Action<ClanData>(OnClanChanged);
            }
            else
            {
                OnClanChanged(_logic.Clan);
            }
        }

        public event System.Action ClanBaseCreated;

        public bool HasCarrier()
        {
            // A carrier exists only when a clan is loaded and that clan has a map.
            return _logic.Clan != null && _logic.Clan.map != null;
        }

        public int? ClanLogo
        {
            get
            {
                // Null when no clan is loaded, so the bubble can tell having no clan apart from
                // having a logo.
                return _logic.Clan == null ? null : _logic.Clan.logo;
            }
        }

        public int? ClanLevel
        {
            get
            {
                // The level comes from the clan manager rather than from the clan data; it is null
                // only when no clan is loaded.
                return _logic.Clan == null ? null : _dataCenter.ClanManager.GetCurrentLevel();
            }
        }

        public void GoToCarrier()
        {
            // Checks only that a clan exists, not that it has a map; HasCarrier is the stricter
            // test.
            if (_logic.Clan != null)
            {
                GameStateManager.GoToOurCarrier();
            }
            else
            {
                Tracer.LogError("No map - no carrier :(", TagType.Clans);
            }
        }

        private void OnClanChanged(ClanData clanData)
        {
            // Watches for the map only when it is still missing; a clan that already has a map
            // raises ClanBaseCreated at once.
            if (clanData != null && clanData.map == null)
            {
                clanData.mapChanged += OnClanMapChanged;
            }
            else if (clanData != null)
            {
                OnClanMapChanged(clanData.map);
            }
        }

        private void OnClanMapChanged(MapData map)
        {
            // The map argument is not used; subscribers learn only that a map arrived.
            if (ClanBaseCreated != null)
            {
                ClanBaseCreated();
            }
        }
    }
}
