namespace Evtedor.Gui.Controllers
{
    // temporary solution to show both hero items and hero part items at once in select screen
    public enum HeroSelectType
    {
        /// <summary>
        /// Hero is zero, so an unset selection type reads as Hero.
        /// </summary>
        Hero,
        HeroPart,
        Consumable
    }
}
