/*
 * Narrows a role's carrier permissions while a clan war runs: each check asks the wrapped
 * restriction first and then requires that the current war state lets the map be edited.
 */
using Evtedor.Extension;
using lanvetor.evtedor.clanData;

namespace Evtedor.Clan
{
    public class WarMapRestriction : IMapEditableRestriction
    {
        private readonly IMapEditableRestriction _role;
        private readonly ClanWarData _war;

        public WarMapRestriction(IMapEditableRestriction role, ClanWarData war)
        {
            _role = role;
            _war = war;
        }

        public bool CanEditCarrierItems()
        {
            return _role.CanEditCarrierItems() && NoWarOrFirstPeriod();
        }

        public bool CanMoveCarrierHeroes(bool isOwnHero)
        {
            return _role.CanMoveCarrierHeroes(isOwnHero) && NoWarOrFirstPeriod();
        }

        public bool CanRemoveCarrierHeroes(bool isOwnHero)
        {
            return _role.CanRemoveCarrierHeroes(isOwnHero) && NoWarOrFirstPeriod();
        }

        /// <summary>
        /// Editing is open with no war (null counts as none), during the war's first period, or
        /// once the clan's own carrier is destroyed.
        /// </summary>
        private bool NoWarOrFirstPeriod()
        {
            return _war == null || _war.IsFirstPeriod() || _war.ownCarrierDestroyed;
        }
    }
}
