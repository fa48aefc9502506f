/*
 * Row view model for a rival clan identified by ClanId. Points and place come from the headhunting
 * model, and the logo comes from the clan's rival-clan data. Setting a new ClanId refreshes
 * progress and re-announces the place, its visibility and the logo.
 */
using System;
using JetBrains.Annotations;
using Evtedor.Clans;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.clanData;

namespace Evtedor.Gui.Controllers.Clans.Headhunting.CompetitionInfo
{
    public class HeadhuntingCompetitionEnemyElementViewModel : HeadhuntingCompetitionElementViewModel
    {
        private string _clanId;

        public HeadhuntingCompetitionEnemyElementViewModel([NotNull] IViewModelFactory factory) : base(factory)
        {
        }

        public override int Points
        {
            get
            {
                // A row with no clan assigned yet counts as 0 points.
                return _clanId != null ? Use<IDataCenter>().HeadhuntingModel.GetPoints(_clanId) : 0;
            }
        }

        public string ClanId
        {
            get
            {
                return _clanId;
            }
            set
            {
                // Assigning the same id again skips all refresh work.
                if (_clanId == value)
                    return;

                _clanId = value;
                RefreshProgress();
                PropertyChanged(() => Place);
                PropertyChanged(() => PlaceIsVisible);
                PropertyChanged(() => CurrentClanLogoData);
            }
        }

        public override int Place
        {
            get
            {
                return Use<IDataCenter>().HeadhuntingModel.GetPlace(ClanId);
            }
        }

        public override ClanLogoData CurrentClanLogoData
        {
            get
            {
                // The clan definition comes from shared defs and is the same for every rival; only
                // the logo differs per clan.
                return new ClanLogoData(
                    (ClanLogo)GetFromInfo(x => x.logo), 
                    Use<ISharedLogic>().Defs.clan);
            }
        }

        private T GetFromInfo<T>(Func<ClanInfo, T> selector, T defaultValue = default(T))
        {
            ClanInfo info;
            // A null id, or an id absent from rivalClansData, returns defaultValue without calling
            // selector.
            if (_clanId != null && Use<ISharedLogic>().Clan.clanHeadhunting.rivalClansData.TryGetValue(_clanId, out info))
                return selector(info);

            return defaultValue;
        }
    }
}
