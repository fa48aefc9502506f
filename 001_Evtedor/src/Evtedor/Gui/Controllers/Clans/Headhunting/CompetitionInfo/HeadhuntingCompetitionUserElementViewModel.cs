/*
 * Supplies the user's clan row with points, place and logo, read from the shared logic and the
 * headhunting model. Points come from loaded group points when any exist, otherwise from the
 * clan's own headhunting points, otherwise 0. At setup it subscribes to point changes and scrolls
 * the base model to the current points.
 */
using Evtedor.Models.Headhunting;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.clanData;

namespace Evtedor.Gui.Controllers.Clans.Headhunting.CompetitionInfo
{
    public class HeadhuntingCompetitionUserElementViewModel : HeadhuntingCompetitionElementViewModel
    {
        public HeadhuntingCompetitionUserElementViewModel(IViewModelFactory factory)
            : base(factory)
        {
        }

        private string ClanId
        {
            get { return Use<ISharedLogic>().Clan.id; }
        }

        public override int Points
        {
            get 
            {
                // Loaded group points take precedence; with an empty group map and clan
                // headhunting points of 120, the result is 120.
                if (Use<IDataCenter>().HeadhuntingModel.GroupPoints.Count > 0)
                    return Use<IDataCenter>().HeadhuntingModel.GetPoints(ClanId);

                var clanData = Use<ISharedLogic>().Clan;
                return clanData.HasHeadhunting()
                    ? clanData.clanHeadhunting.points 
                    : 0;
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
            get { return new ClanLogoData(Use<ISharedLogic>().Clan.logo, Use<ISharedLogic>().Defs.clan); }
        }

        public override void OnContainerSet()
        {
            base.OnContainerSet();

            Use<IDataCenter>().HeadhuntingModel.PointsChanged += OnPointsChanged;
            // Scrolls the base class's model to the current Points once, at setup.
            Model.ScrollToPoints(Points);
        }

        protected override void OnDispose()
        {
            base.OnDispose();

            Use<IDataCenter>().HeadhuntingModel.PointsChanged -= OnPointsChanged;
        }

    }
}
