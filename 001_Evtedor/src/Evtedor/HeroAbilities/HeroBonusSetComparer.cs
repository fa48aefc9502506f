using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Heroes.Select;
using Evtedor.Services.ModelServices;

namespace Evtedor.HeroAbilities
{
    /// <summary>
    /// Heroes for an ability bonus set: those the set can go to first.
    /// </summary>
    public class HeroBonusSetComparer : BoostHeroComparer
    {
        public HeroBonusSetComparer(IDataCenter dataCenter, HeroDisabler disabler) : base(id => disabler.IsDisabled(id))
        {
        }
    }
}
