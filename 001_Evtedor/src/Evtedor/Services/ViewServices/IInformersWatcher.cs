/*
 * A view service that is initialized with the game data through Init.
 */
using Evtedor.Tutorial;
using Elravan.Common;
using lanvetor.evtedor.gameData;

namespace Evtedor.Services.ViewServices
{
    public interface IInformersWatcher : IViewService
    {
        void Init(GameData data);
    }
}
