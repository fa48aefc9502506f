namespace Evtedor.Clan
{
    // allow a derived class to restrict what can be edited on the map
    public interface IMapEditableRestriction
    {
        /// <summary>
        /// The isOwnHero flag lets move and remove rules differ between a player's own heroes and
        /// others.
        /// </summary>
        bool CanEditCarrierItems();
        bool CanMoveCarrierHeroes(bool isOwnHero);
        bool CanRemoveCarrierHeroes(bool isOwnHero);
    }
}
