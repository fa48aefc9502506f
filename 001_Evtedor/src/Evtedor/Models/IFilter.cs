/*
 * Filter over T; contravariant in, so an IFilter<object> also serves as an IFilter<string>.
 */
namespace Evtedor.Models
{
    public interface IFilter<in T>
    {
        bool IsAvailable(T val);
    }
}
