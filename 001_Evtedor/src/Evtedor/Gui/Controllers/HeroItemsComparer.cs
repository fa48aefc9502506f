using Evtedor.Services.ModelServices;
using Evtedor.Utils;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// The order of the player's heroes in hero lists: new heroes first, then free ones, then
    /// those in squads, bases or mines; among equals the most fused first. Callers may put their
    /// own rule first.
    /// </summary>
    public class HeroItemsComparer : MetaComparer<int>
    {
        public HeroItemsComparer(IDataCenter dataCenter)
        {
            AddChildComparer(new NewHeroesItemComparer(dataCenter));
            AddChildComparer(new InactiveHeroesItemComparer(dataCenter));
            AddChildComparer(new SquadHeroesItemComparer(dataCenter));
            AddChildComparer(new BasesMinesHeroesItemComparer(dataCenter));
            AddChildComparer(new FuseHeroesItemComparer(dataCenter));
        }
    }
}
