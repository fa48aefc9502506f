/*
 * Something whose toggles a bool locks or unlocks.
 */
namespace Evtedor.Gui
{
    public interface ITogglesLockable
    {
        void LockToggles(bool locked);
    }
}
