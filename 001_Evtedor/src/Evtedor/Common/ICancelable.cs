/*
 * Something that can be cancelled and can report whether it was.
 */
namespace Evtedor.Common
{
    public interface ICancelable
    {
        bool Canceled { get; }
        void Cancel();
    }
}
