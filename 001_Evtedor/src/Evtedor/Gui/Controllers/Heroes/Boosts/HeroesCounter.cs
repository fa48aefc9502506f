using Evtedor.Gui.Controllers.Elements;
using Evtedor.Services.ModelServices;

namespace Evtedor.Gui.Controllers.Heroes.Boosts
{
    /// <summary>
    /// The count of the player's new heroes, as on the heroes button of the local screen.
    /// </summary>
    public class HeroesCounter : StretchCounter
    {
        public void Init(IDataCenter dataCenter)
        {
            SetValue(dataCenter.HeroesModel.GetNewCount(true));
        }
    }
}
