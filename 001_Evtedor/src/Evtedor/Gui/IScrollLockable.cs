/*
 * Something whose scrolling a bool locks or unlocks.
 */
namespace Evtedor.Gui
{
    public interface IScrollLockable
    {
        void LockScroll(bool locked);
    }
}
