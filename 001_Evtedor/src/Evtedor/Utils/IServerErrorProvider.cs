/*
 * Exposes a read-only ServerError from the server library namespace.
 */
using Elravan.Server;

using Evtedor.Utils;

namespace Evtedor.Utils
{
    public interface IServerErrorProvider
    {
        ServerError ServerError { get; }
    }
}
