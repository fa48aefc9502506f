/*
 * Supplies the clan for clan event indicators. It defaults to the player's current clan unless
 * SetClan overrides it. The indicator is valid only when that clan is the one the player belongs
 * to.
 */
using Evtedor.SharedLogic;
using lanvetor.evtedor.clanData;

namespace Evtedor.Gui.Controllers.Clans
{
    public abstract class ClanEventStateIndicatorViewModelBase : EventStateIndicatorViewModel
    {
        protected ClanEventStateIndicatorViewModelBase(IViewModelFactory factory) : base(factory)
        {
        }

        private ClanDataBase _clan;

        protected ClanDataBase Clan
        {
            get { return _clan ?? Use<ISharedLogic>().Clan; }
        }

        protected override bool IsValid
        {
            get
            {
                var sl = Use<ISharedLogic>();
                return Clan != null && Clan.id == sl.Data.self.clanId;
            }
        }

        public void SetClan(ClanDataBase clan)
        {
            _clan = clan;
            // Notifies the icon and shine bindings so the view reads them again for the new clan.
            PropertyChanged(() => IconName);
            PropertyChanged(() => ShowShine);
        }
    }
}
