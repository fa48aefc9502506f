/*
 * Event type with no data, routed by EventDispatcher by its exact type.
 */
namespace Evtedor.Services.ModelServices.Events
{
    public class ClanWarPanalExpanding : IEvent
    {
    }
}
